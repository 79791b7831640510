/*
 * Turns the content of a chosen file into a ConditionalFormattingInfo, relying on the
 * ImportFileDialog base for the file content, extension, progress and result display. The work
 * runs when the dialog is shown. Empty content ends it with EmptyFile and a parse failure ends it
 * with InvalidFile. A parsed rule gets a fresh ID and a name made unique before the dialog ends
 * with Success. The caller reads ImportedFormat afterwards; it is null after either failure.
 */
using System;
using System.ComponentModel;

using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ImportExport;

namespace TickerChartLive.Views.Dialogs.ConditionalFormatting
{
    public class ImportConditionalFormattingDialog : ImportFileDialog
    {
        #region Members & Properties

        private ConditionalFormattingInfo importedFormat;

        /// <summary>
        /// Supplies the text the base dialog shows while importing; SuccessMessage below supplies
        /// its text for a successful import.
        /// </summary>
        protected override string InitialMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("يستورد ويبحث عن ملف صالح التنسيق", 1);
            }
        }

        protected override string SuccessMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText("يستورد ويبحث عن ملف صالح التنسيق", 3);
            }
        }

        public ConditionalFormattingInfo ImportedFormat
        {
            get { return importedFormat; }
            set { importedFormat = value; }
        }

        #endregion Members & Properties

        #region Public Methods

        public ImportConditionalFormattingDialog()
        {
            this.InitializeComponent();
            this.SetControlsText();
            this.Shown += ImportConditionalFormattingDialog_Shown;
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("تفاصيل الاستيراد", 16);
        }

        /// <summary>
        /// The ID is replaced before InsureUniqueName because that call receives the new ID along
        /// with the name; any ID from the parsed file is discarded.
        /// </summary>
        private void ImportConditionalFormattingDialog_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FileContent))
            {
                this.HandleFinishingImporting(ImportFileDialogResult.EmptyFile);
                return;
            }

            this.ProgressValue = 60;
            this.ImportedFormat = ConditionalFormattingService.Instance.ParseExportedConditionalFormatFileContent(FileContent, FileExtension);
            if (this.ImportedFormat == null)
            {
                this.HandleFinishingImporting(ImportFileDialogResult.InvalidFile);
                return;
            }
            this.ImportedFormat.ID = ConditionalFormattingService.Instance.GetNewID();
            this.ImportedFormat.Name = ConditionalFormattingService.Instance.InsureUniqueName(this.ImportedFormat.Name, this.ImportedFormat.ID);
            this.HandleFinishingImporting(ImportFileDialogResult.Success);
        }

        #endregion Public Methods

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion Component Designer generated code
    }
}
