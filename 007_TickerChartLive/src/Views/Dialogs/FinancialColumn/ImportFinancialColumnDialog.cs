/*
 * Imports a single financial column from file content supplied through the base dialog's
 * FileContent and FileExtension properties. Once the dialog is shown, empty content is reported at
 * once. Otherwise the progress bar is set to 60 and the content is parsed according to the
 * extension. The parsed column is exposed through ImportedFinancialColumn. The outcome, including
 * a thrown exception, is reported through HandleFinishingImporting, which decides the dialog
 * result the Close button returns.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ImportExport;

namespace TickerChartLive.Views.Dialogs.FinancialColumn
{
    public class ImportFinancialColumnDialog : ImportFileDialog
    {
        #region Private Fields
        /// <summary>
        /// Null until an import assigns it. The XML path assigns it only when at least one column
        /// was parsed.
        /// </summary>
        private FinancialColumnInfo importedFinancialColumn;
        #endregion

        #region Protected Properties
        /// <summary>
        /// Read by the base constructor through SetControlsText before this class's constructor
        /// body runs, so it must not depend on instance fields.
        /// </summary>
        protected override string InitialMessage
        {
            get { return TcTextTranslation.ArabizingFormText("import_financial_column_initial_message", 6); }
        }

        protected override string SuccessMessage
        {
            get { return TcTextTranslation.ArabizingFormText("import_financial_column_success_message", 7); }
        }
        #endregion

        #region Public Properties
        public FinancialColumnInfo ImportedFinancialColumn
        {
            get { return importedFinancialColumn; }
            set { importedFinancialColumn = value; }
        }
        #endregion

        #region Constructors
        public ImportFinancialColumnDialog()
        {
            InitializeComponent();
            SetControlsText();
            // Importing starts from Shown rather than the constructor, so the caller can assign
            // FileContent and FileExtension after construction and the dialog is visible while the
            // bar advances.
            Shown += ImportFinancialColumnDialog_Shown;
        }
        #endregion

        #region Design Methods
        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("import_financial_column_title", 17);
        }
        #endregion

        #region Methods
        void HandleFinancialColumnImporting()
        {
            try
            {
                switch (FileExtension)
                {
                    case FileExtension.Xml:
                        // The XML content may hold several columns. Only the first is used, and an
                        // empty list counts as an invalid file.
                        List<FinancialColumnInfo> financialColumns =
                            FinancialColumnService.Instance.GetFinancialColumnsFromXmlContent(FileContent, false);
                        if (financialColumns.Count == 0)
                        {
                            HandleFinishingImporting(ImportFileDialogResult.InvalidFile);
                            return;
                        }
                        ImportedFinancialColumn = financialColumns[0];
                        // Gives the column a fresh ID so the ID stored in the file is not reused.
                        // The caption is then passed through InsureUniqueName together with that
                        // new ID.
                        ImportedFinancialColumn.Id = FinancialColumnService.Instance.GetNewID();
                        ImportedFinancialColumn.Caption = FinancialColumnService.Instance.InsureUniqueName(ImportedFinancialColumn.Caption, ImportedFinancialColumn.Id);
                        break;
                    case FileExtension.Json:
                        // The JSON result is assigned as ImportExportHandler returns it, without
                        // the ID and caption steps of the XML branch.
                        ImportedFinancialColumn = ImportExportHandler.ImportFinancialColumn(FileContent);
                        break;
                }
                HandleFinishingImporting(ImportFileDialogResult.Success);
            }
            catch (Exception ex)
            {
                // Any parse failure is logged and shown to the user as an invalid file.
                ServerLogger.Instance.LogError(ex);
                HandleFinishingImporting(ImportFileDialogResult.InvalidFile);
            }
        }
        #endregion

        #region Event Handlers
        void ImportFinancialColumnDialog_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FileContent))
            {
                HandleFinishingImporting(ImportFileDialogResult.EmptyFile);
                return;
            }

            ProgressValue = 60;

            HandleFinancialColumnImporting();
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
