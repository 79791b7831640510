/*
 * Imports one custom column from file content already loaded by the base import dialog, starting
 * only when the dialog is shown. Empty content finishes at once with EmptyFile; otherwise progress
 * is set to 30 and the file extension picks the parser. XML is parsed here synchronously, while
 * JSON goes to ImportExportHandler, whose callback stores the column and finishes with its result.
 * Extensions other than XML and JSON return without finishing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ImportExport;

namespace TickerChartLive.Views.Dialogs.CustomColumn
{
    public class ImportCustomColumnDialog : ImportFileDialog
    {
        /// <summary>
        /// Holds the column from the last import, and stays null until an import or caller sets it.
        /// </summary>
        private CustomColumnInfo importedCustomColumn;
        private IContainer components;

        protected override string InitialMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567868133), 12);
            }
        }

        protected override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(138115654 ^ 138038480), 13);
            }
        }

        public CustomColumnInfo ImportedCustomColumn
        {
            get
            {
                return this.importedCustomColumn;
            }
            set
            {
                this.importedCustomColumn = value;
            }
        }

        public ImportCustomColumnDialog()
        {
            bw.ajz.adtl();
            this.InitializeComponent();
            this.SetControlsText();
            // Importing hangs on Shown rather than the constructor, so it starts only once the
            // dialog is visible.
            this.Shown += new EventHandler(this.ImportCustomColumnDialog_Shown);
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103273041), 20);
        }

        private void HandleCustomColumnImporting()
        {
            FileExtension fileExtension = this.FileExtension;
            if (fileExtension != FileExtension.Xml)
            {
                if (fileExtension != FileExtension.Json)
                    return;
                ImportExportHandler.ImportCustomColumn(this.FileContent, new ImportExportHandler.DelegateImportCustomColumnCallBack(this.HandleImportedCustomColumn_CallBack));
            }
            else
            {
                // Only the first parsed column is kept, even if the XML holds several, and an
                // empty list is reported as InvalidFile.
                List<CustomColumnInfo> columnsFromXmlContent = CustomColumnService.Instance.GetCustomColumnsFromXmlContent(this.FileContent, false);
                if (columnsFromXmlContent.Count == 0)
                {
                    this.HandleFinishingImporting(ImportFileDialogResult.InvalidFile);
                }
                else
                {
                    this.ImportedCustomColumn = columnsFromXmlContent[0];
                    // The new id is assigned before the caption check because InsureUniqueName
                    // receives that id along with the caption.
                    this.ImportedCustomColumn.Id = CustomColumnService.Instance.GetCustomColumn_NewID();
                    this.ImportedCustomColumn.Caption = CustomColumnService.Instance.InsureUniqueName(this.ImportedCustomColumn.Caption, this.ImportedCustomColumn.Id);
                    this.HandleFinishingImporting(ImportFileDialogResult.Success);
                }
            }
        }

        /// <summary>
        /// Stores the column exactly as the handler passed it, whatever the result, then finishes
        /// with the handler's result.
        /// </summary>
        private void HandleImportedCustomColumn_CallBack(ImportFileDialogResult errorType, CustomColumnInfo customColumnInfo)
        {
            this.ImportedCustomColumn = customColumnInfo;
            this.HandleFinishingImporting(errorType);
        }

        private void ImportCustomColumnDialog_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.FileContent))
            {
                this.HandleFinishingImporting(ImportFileDialogResult.EmptyFile);
            }
            else
            {
                this.ProgressValue = 30;
                this.HandleCustomColumnImporting();
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent only on an explicit dispose, not
        /// during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
