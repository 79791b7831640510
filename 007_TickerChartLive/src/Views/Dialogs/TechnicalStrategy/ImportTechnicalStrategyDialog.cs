/*
 * Runs a dialog that turns file content already held by the base import dialog into a single
 * technical strategy and reports the outcome through HandleFinishingImporting. Nothing happens
 * until the form is shown. Empty content finishes at once as EmptyFile; otherwise the progress bar
 * is set and the work is dispatched by FileExtension. JSON content is handed to
 * ImportExportHandler, which reports back through a callback. XML content is parsed here, the
 * first strategy is given a fresh id and a unique caption, and it is stored in
 * ImportedTechnicalStrategy for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ImportExport;

namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
    public class ImportTechnicalStrategyDialog : ImportFileDialog
    {
        #region Fields

        /// <summary>
        /// Set by the XML branch or by the JSON callback; stays null until one of them runs.
        /// </summary>
        private TechnicalStrategyInfo importedTechnicalStrategy;
        private IContainer components;

        #endregion

        #region Properties

        protected override string InitialMessage => TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(896650702 ^ 896596824), 10);

        protected override string SuccessMessage => TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096080278), 11);

        public TechnicalStrategyInfo ImportedTechnicalStrategy
        {
            get { return importedTechnicalStrategy; }

            set { importedTechnicalStrategy = value; }
        }

        #endregion

        #region Constructors

        public ImportTechnicalStrategyDialog()
        {
            bw.ajz.adtl();
            InitializeComponent();

            SetControlsText();
            // The import is started from Shown rather than in the constructor, so it runs once the
            // dialog is on screen.
            Shown += ImportTechnicalStrategyDialog_Shown;
        }

        #endregion

        #region Form

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(102178807 ^ 102115681), 19);
        }

        #endregion

        #region Methods

        private void HandleTechnicalStrategyImporting()
        {
            switch (FileExtension)
            {
                case FileExtension.Json:
                    // The JSON result arrives through AfterImportFreeColumnsCallBack, not a return
                    // value, so finishing happens there.
                    ImportExportHandler.ImportTechnicalStrategy(FileContent, AfterImportFreeColumnsCallBack);
                    break;
                case FileExtension.Xml:
                    List<TechnicalStrategyInfo> freeColumns = TechnicalStrategyService.Instance.GetTechnicalStrategiesFromXmlContent(FileContent, false);
                    // An XML file yielding no strategies ends as InvalidFile; the return keeps
                    // freeColumns[0] from being read on an empty list.
                    if (freeColumns.Count == 0)
                    {
                        HandleFinishingImporting(ImportFileDialogResult.InvalidFile);
                        return;
                    }

                    // Only the first parsed strategy is kept; any further ones are ignored.
                    ImportedTechnicalStrategy = freeColumns[0];
                    // The new id is assigned before the caption check because InsureUniqueName
                    // receives that id.
                    ImportedTechnicalStrategy.Id = TechnicalStrategyService.Instance.GetStrategy_NewID();
                    ImportedTechnicalStrategy.Caption = TechnicalStrategyService.Instance.InsureUniqueName(ImportedTechnicalStrategy.Caption, ImportedTechnicalStrategy.Id);

                    HandleFinishingImporting(ImportFileDialogResult.Success);
                    break;
            }
        }

        private void AfterImportFreeColumnsCallBack(ImportFileDialogResult errorType, TechnicalStrategyInfo technicalStrategyInfo)
        {
            // The strategy is stored whatever errorType says, so a failed import may still leave a
            // value here.
            ImportedTechnicalStrategy = technicalStrategyInfo;
            HandleFinishingImporting(errorType);
        }

        #endregion

        #region Events handlers

        private void ImportTechnicalStrategyDialog_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FileContent))
            {
                HandleFinishingImporting(ImportFileDialogResult.EmptyFile);
            }
            else
            {
                // Partial progress is shown before the import work starts.
                ProgressValue = 30;
                HandleTechnicalStrategyImporting();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
