/*
 * Shows a modal progress dialog that downloads one flat-file archive per market in the given list,
 * then extracts those archives and imports them into the local historical database. The Shown
 * event clears the download folder and starts a chain in which each market gets its own
 * DownloadFilesHelper, whose callbacks update the label, report errors and move on to the next
 * market. After the last archive arrives, UpdateFlatFilesData runs off the UI thread: it unpacks
 * each zip and the tar inside it, inserts each market's master and split scripts through
 * HistoricalDataService, and copies exchange folders into the flat database path. The worker sends
 * UI updates back with Invoke or BeginInvoke. All three phases share numOfCurrentMarketDownloaded
 * as a cursor, and each phase resets it to -1 before starting.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive.Properties;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Database.FlatFiles;
using TickerChartLive.Services.DownloadFiles;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.FlatFiles;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Dialogs.FlatFiles
{
    /// <summary>
    /// Holds the state for a single run; the counter and step fields are changed by both the UI
    /// thread and the background worker, one phase at a time.
    /// </summary>
    public class DownloadFlatFilesDialog: FenvoVo.CustomControls.Forms.FlatDialog
    {
        #region Class Members
        /// <summary>
        /// List order matters: labels and progress in every phase index this list by the counter,
        /// so in the extraction and import phases a name is taken by the position of the file or
        /// folder on disk, not from its name.
        /// </summary>
        private List<MarketRowInfo> marketsThatNeedsNewFlatFiles;
        private CustomLabel lblMain;
        private CustomProgressBar progressBar;
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btnClose;
        /// <summary>
        /// Starts at -1 so that the first increment in DownloadNextMarket lands on index 0.
        /// </summary>
        private int numOfCurrentMarketDownloaded =  -1;
        /// <summary>
        /// Selects the progress band: it is 1 while downloading and 2 while extracting, and
        /// extraction progress starts at 33 * (stepNumber - 1), which is 33.
        /// </summary>
        private int stepNumber;
        /// <summary>
        /// Replaced for each market, so BtnCloseClick can only cancel the helper for the market
        /// that is currently downloading.
        /// </summary>
        private DownloadFilesHelper dFilesHelper;
        private CancellationTokenSource cancellationToken;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Ctor
        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="marketsThatNeedsNewFlatFiles">Markets that we need to update their flat files</param>
        public DownloadFlatFilesDialog(List<MarketRowInfo> marketsThatNeedsNewFlatFiles)
        {
            this.marketsThatNeedsNewFlatFiles = marketsThatNeedsNewFlatFiles;
            InitializeComponent();
            InitDesigner();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowCloseButton = false;
            SetControlsText();
            UpdateLayout();
            // The download starts from Shown and not from the constructor, so the window handle
            // exists before any helper callback checks IsHandleCreated.
            this.Shown+=DownloadFlatFilesDialog_Shown;
        }
        #endregion

        #region Methods
        #region InitializationMethods

        private void InitDesigner()
        {
            this.lblMain = new CustomLabel();
            this.progressBar = new CustomProgressBar();
            this.btnClose = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            SuspendLayout();
            //
            // lblMain
            //
            this.lblMain.BackColor = Color.Transparent;
            // Places the label 15 px below the base dialog's title area, with a 20 px left margin.
            this.lblMain.Location = new Point(20, TitleHeight +15);
            // Width minus twice the left margin gives equal margins on both sides; this relies on
            // InitializeComponent having already set the 605-wide client size.
            this.lblMain.Size = new Size(Width - lblMain.Left * 2, 18);
            this.lblMain.NonResizableFont = true;
            //
            // progressBar
            //
            this.progressBar.BackColor = Color.Transparent;
            this.progressBar.Location = new Point(this.lblMain.Left, this.lblMain.Bottom + 5);
            this.progressBar.MaximumValue = 100;
            this.progressBar.MinimumValue = 0;
            this.progressBar.ProgressBarValue = 0;
            this.progressBar.Size = new Size(this.lblMain.Width, 25);
            //
            // btnClose
            //
            this.btnClose.Size = new Size(98, 24);
            // Centres the button horizontally and places it 20 px above the form's Bottom value at
            // construction time.
            this.btnClose.Location = new Point(Width / 2 - this.btnClose.Width / 2, Bottom - this.btnClose.Height - 20);
            this.btnClose.NonResizableFont = true;
            this.btnClose.TabStop = false;
            this.btnClose.Click +=BtnCloseClick;
            Controls.Add(this.lblMain);
            Controls.Add(this.progressBar);
            Controls.Add(this.btnClose);
            ResumeLayout(false);
        }
        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_SetControlsText_Downloading, 0);
            this.btnClose.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_SetControlsText_Hide, 9);
        }
        private void UpdateLayout()
        {
            // Only Arabic mode changes the layout; the progress bar is left out of the mirrored
            // set and keeps its position.
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;

            ControlMirroringUtils.MirrorControls(new Control[] { this.lblMain, this.btnClose });
        }
        #endregion
        private void StartDownloading()
        {
            // Clearing the folder first matters because ExtractFlatFiles and UpdateFlatFilesData
            // process every file and folder found there, not only the ones from this run.
            FileUtils.DeleteDirectoryRecursive(MarketFlatFilesDetails.DownloadFolder);
            DownloadNextMarket();
        }
        /// <summary>
        /// Valid only while the counter is between 0 and Count - 1; reading it before the first
        /// increment or after the end throws.
        /// </summary>
        private MarketRowInfo CurrentMarket { get { return this.marketsThatNeedsNewFlatFiles[this.numOfCurrentMarketDownloaded]; } }
        private void DownloadNextMarket()
        {
            // With two markets the counter goes 0, then 1, then 2; 2 >= 2 ends the chain. With an
            // empty list the first call goes from -1 to 0 and moves straight to extraction.
            numOfCurrentMarketDownloaded++;
            if(numOfCurrentMarketDownloaded >= this.marketsThatNeedsNewFlatFiles.Count)
            {
                AfterFlatFilesDownloaded();
                return;
            }

            // A null entry stops the whole chain in the error state, so the markets after it are
            // not attempted.
            if (this.CurrentMarket == null)
            {
                DownloadFlatFiles_ErrorOccured();
                return;
            }
            DownloadMarketFlatFiles(this.CurrentMarket);
        }
        private void DownloadMarketFlatFiles(MarketRowInfo marketInfo)
        {
            this.stepNumber = 1;
            this.cancellationToken = new CancellationTokenSource();
            // Only the constructor is called here; progress arrives through the four callbacks,
            // and CancelRequest in BtnCloseClick is the only other call made on the helper.
            this.dFilesHelper = new DownloadFilesHelper(this, DownloadFlatFiles_StatusChanged, DownloadFlatFiles_RequestCancelled, DownloadFlatFiles_ErrorOccured, DownloadFlatFiles_CallBack, marketInfo.FlatFilesDetails.DownloadPath, marketInfo.FlatFilesDetails.Url, this.cancellationToken);
        }
        private void DownloadFlatFiles_StatusChanged(DownloadFilesHelper.DownloadFilesStatus downloadFilesStatus)
        {
            // Ignores status updates that arrive when the form has no window handle.
            if (!IsHandleCreated)
                return;

            switch (downloadFilesStatus)
            {
                case  DownloadFilesHelper.DownloadFilesStatus.Preparing :
                    this.lblMain.Text = string.Format(TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_DownloadFlatFilesDialog_Preparing, 4), CurrentMarket.Name);
                    break;
                case  DownloadFilesHelper.DownloadFilesStatus.Downloading :
                    this.lblMain.Text = string.Format(TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_DownloadFlatFilesDialog_DownloadingFlatFilesMarket, 8), CurrentMarket.Name);
                    break;
            }
        }
        private void DownloadFlatFiles_RequestCancelled()
        {
            if (!IsHandleCreated)
                return;

            // Setting DialogResult on a form shown with ShowDialog closes it.
            DialogResult = DialogResult.Cancel;
        }
        private void DownloadFlatFiles_ErrorOccured()
        {
            if (!IsHandleCreated)
                return;

            // In the error state the button is re-enabled and relabelled Close, and the bar is
            // filled, so the user can dismiss a run that has stopped.
            this.btnClose.Enabled = true;
            this.btnClose.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_SetControlsText_Close, 15);
            this.progressBar.ProgressBarValue = this.progressBar.MaximumValue;
            this.lblMain.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_DownloadFlatFiles_ErrorOccured_ErrorOccured, 6);
        }
        private void DownloadFlatFiles_CallBack(string downloadedFileLocation)
        {
            // A missing file is treated as a failed download and ends the chain; no further
            // markets are requested.
            if (!File.Exists(downloadedFileLocation))
            {
                DownloadFlatFiles_ErrorOccured();
                return;
            }
            // Uses the same end test as DownloadNextMarket, but it finishes directly on the last
            // market, which leaves the counter at the last index.
            if (numOfCurrentMarketDownloaded + 1 < this.marketsThatNeedsNewFlatFiles.Count)
            {
                DownloadNextMarket();
                return;
            }
            AfterFlatFilesDownloaded();
        }
        private void AfterFlatFilesDownloaded()
        {
            // Runs UpdateFlatFilesData asynchronously, without a completion callback, so that
            // method must catch its own exceptions.
            Action d = UpdateFlatFilesData;
            d.BeginInvoke(null, null);
        }

        private void UpdateFlatFilesData()
        {
            try
            {
                ExtractFlatFiles();
                this.numOfCurrentMarketDownloaded = -1;
                // One folder per archive is expected here, created by ExtractFlatFiles.
                string[] marketFolders = Directory.GetDirectories(MarketFlatFilesDetails.DownloadFolder);
                HandleExtractedFlatFiles(marketFolders);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // Marshals to the UI only while the handle exists and the form is not disposed,
                // because BeginInvoke on a control with no handle throws.
                if ((this.IsHandleCreated) && (!this.IsDisposed))
                    BeginInvoke(new MethodInvoker(DownloadFlatFiles_ErrorOccured));
            }
        }

        public void HandleExtractedFlatFilesStarted()
        {
            // BeginInvoke lets the worker go on without waiting; disabling the button stops the
            // user from cancelling during the database import.
            BeginInvoke(new MethodInvoker(() => this.btnClose.Enabled = false));
        }
        public void BeforeInsertFlatFilesMarketScript(int curIndex)
        {
            // Invoke is synchronous, so the worker waits until the label and bar are updated
            // before it inserts that market's scripts.
            Invoke(new MethodInvoker(
                () =>
                    {
                        this.lblMain.Text = string.Format(TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_ExtractFlatFiles_Inserting_market_history_data_to_database, 12), this.marketsThatNeedsNewFlatFiles[curIndex].Name);
                        // Integer division: with 2 markets the step is 100/6 = 16, so the import
                        // for index 0 shows 66 and for index 1 shows 82. With more than 33 markets
                        // the step is 0 and the bar stays at 66.
                        int progressValueStep = (100/((this.marketsThatNeedsNewFlatFiles.Count)*3));
                        int progressValue = 66 + (curIndex)*progressValueStep;
                        this.progressBar.ProgressBarValue = progressValue;
                        this.lblMain.Invalidate();
                        this.progressBar.Invalidate();
                    }
                )
            );
        }
        public void BeforeCopyFlatFilesMarketFolder(int curIndex)
        {
            Invoke(new MethodInvoker(
                () =>
                    {
                        int progressValueStep = (100/((this.marketsThatNeedsNewFlatFiles.Count)*3));
                        int progressValue = 66 + (curIndex)*progressValueStep;
                        // Adds half a step to mark the copy stage: with 2 markets, index 0 shows
                        // 66 + 8 = 74 and index 1 shows 82 + 8 = 90.
                        progressValue += progressValueStep/2;
                        this.progressBar.ProgressBarValue = progressValue;
                        this.progressBar.Invalidate();
                    }
                )
            );
        }
        
        public void HandleExtractedFlatFilesFinished()
        {
            // Runs HandleFinishing on the UI thread without making the worker wait.
            Action d = HandleFinishing;
            BeginInvoke(d);
        }

        private void ExtractFlatFiles()
        {
            // Resets the cursor so that each matching archive advances it by one, starting from
            // list index 0.
            this.numOfCurrentMarketDownloaded = -1;
            this.stepNumber = 2;
            string[] marketFiles = Directory.GetFiles(MarketFlatFilesDetails.DownloadFolder);
            for (int i = 0; i < marketFiles.Length; i++)
            {
                string marketFile = marketFiles[i];
                var fi = new FileInfo(marketFile);
                string extension = Path.GetExtension(marketFile);
                // Path.GetExtension includes the dot, and string.Equals is an exact ordinal match,
                // so the extension must match DataZipExtension exactly, including case.
                if ((!string.IsNullOrEmpty(extension)) && (extension.Equals(ZipFilesControl.DataZipExtension)))
                {
                    this.numOfCurrentMarketDownloaded++;
                    Invoke(new MethodInvoker(
                        () =>
                            {
                                this.lblMain.Text = string.Format(TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_ExtractFlatFiles_Extracting, 11), CurrentMarket.Name);
                                int progressValueStep = (100/((this.marketsThatNeedsNewFlatFiles.Count)*3));
                                // With 2 markets the step is 16, so the archives show 33 and then
                                // 49, inside the band between 33 and 66.
                                int progressValue = 33 * (this.stepNumber - 1) + (numOfCurrentMarketDownloaded)*progressValueStep;
                                this.progressBar.ProgressBarValue = progressValue;
                                this.lblMain.Invalidate();
                                this.progressBar.Invalidate();
                            }
                        )
                    );
                    
                    // Example: for ".../X" followed by the zip extension, the archive is extracted
                    // into ".../X". The tar inside, named after the archive with the tar
                    // extension (".../X/X.trd"), is then extracted into ".../X/X".
                    string extractFolder = marketFile.Replace(ZipFilesControl.DataZipExtension, string.Empty);
                    string flatFilesFolder = extractFolder + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(extractFolder);
                    string unZippedFile = extractFolder + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(marketFile) + FilesPaths.TAR_EXTENSION;
                    if (!FileUtils.ExtractZipArchive(marketFile, extractFolder))
                    {
                        // This runs off the UI thread, so the failure is thrown and
                        // UpdateFlatFilesData shows the error on the UI thread and skips the import.
                        throw new InvalidOperationException("Could not extract " + marketFile);
                    }
                    if (!FileUtils.ExtractTARArchive(unZippedFile, flatFilesFolder))
                    {
                        throw new InvalidOperationException("Could not extract " + unZippedFile);
                    }
                }
            }
        }
        private void HandleFinishing()
        {
            // The service is told that flat-file maintenance is finished before the dialog reports
            // success and closes with OK.
            HistoricalDataService.Instance.FinishMaintainingFlatFiles();
            this.btnClose.Enabled = true;
            this.btnClose.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_SetControlsText_Close, 15);
            lblMain.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.DownloadFlatFilesDialog_HandleFinishing_Download_Completed, 13);
            progressBar.ProgressBarValue = progressBar.MaximumValue;
            this.Invalidate();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void DownloadFlatFilesDialog_Shown(object sender,EventArgs e)
        {
            StartDownloading();
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            // The helper is null before the first market starts, and when the list is empty or its
            // first entry is null; in those cases only the dialog closes.
            if (this.dFilesHelper != null)
                 this.dFilesHelper.CancelRequest();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Called on the worker thread; for each folder the scripts are inserted before its
        /// exchange folders are copied, and each step is preceded by a progress update.
        /// </summary>
        public void HandleExtractedFlatFiles(string[] marketsFolders)
        {
            HandleExtractedFlatFilesStarted();
            this.numOfCurrentMarketDownloaded = -1;
            foreach (string folder in marketsFolders)
            {
                this.numOfCurrentMarketDownloaded++;
                BeforeInsertFlatFilesMarketScript(this.numOfCurrentMarketDownloaded);
                // Rebuilds the inner folder that ExtractFlatFiles extracted the tar into: ".../X"
                // becomes ".../X/X".
                string flatFilesFolderPath = folder + ConversionUtils.ToString(Path.DirectorySeparatorChar) + Path.GetFileNameWithoutExtension(folder);
                InsertFlatFilesScripts(flatFilesFolderPath);
                BeforeCopyFlatFilesMarketFolder(this.numOfCurrentMarketDownloaded);
                CopyFlatFilesFolders(flatFilesFolderPath);
            }
            HandleExtractedFlatFilesFinished();
        }
        /// <summary>
        /// Insert the market and splits script files of a flat files folder
        /// </summary>
        private void InsertFlatFilesScripts(string flatFilesFolderPath)
        {
            //Try resolving script file path
            string mdFilePath = flatFilesFolderPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + FlatFilesUtils.MD5("Master_");
            // Both script file names come from FlatFilesUtils.MD5 applied to fixed strings, so the
            // extracted archive must use those hashed names.
            HistoricalDataService.Instance.InsertMarketFile(mdFilePath);
            string splitsFilePath = flatFilesFolderPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + FlatFilesUtils.MD5("SPLIT");
            HistoricalDataService.Instance.InsertSplitsFile(splitsFilePath);

        }

        /// <summary>
        /// Walks two levels, key folders and then the exchange folders inside them; files that sit
        /// directly in a key folder are not copied.
        /// </summary>
        private void CopyFlatFilesFolders(string flatFilesFolderPath)
        {
            string[] sourceKeyFolders = Directory.GetDirectories(flatFilesFolderPath);
            foreach (string sourceFolder in sourceKeyFolders)
            {
                var sourceFolderInfo = new DirectoryInfo(sourceFolder);
                string[] sourceKeyExchangeFolders = Directory.GetDirectories(sourceFolder);
                foreach (string sourceKeyExchangeFolder in sourceKeyExchangeFolders)
                {
                    var sourceKeyExchangeFolderInfo = new DirectoryInfo(sourceKeyExchangeFolder);
                    string localFilesFolder = sourceKeyExchangeFolderInfo.FullName;
                    string destinationFolder = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + sourceFolderInfo.Name + Path.DirectorySeparatorChar + sourceKeyExchangeFolderInfo.Name;
                    if (Directory.Exists(destinationFolder))
                    {
                        // Deleting first replaces the whole exchange folder, which removes stale
                        // files and keeps File.Copy from failing on a destination that already
                        // exists.
                        Directory.Delete(destinationFolder, true);
                    }
                    CopyFiles(localFilesFolder, destinationFolder);
                }
            }


        }

        private void CopyFiles(string fromFolder, string toFolder)
        {
            string[] allFiles = FileUtils.GetAllFiles(fromFolder);
            foreach (string file in allFiles)
            {
                string fromPath = file;
                // Swaps the source prefix for the destination prefix, which keeps subfolders:
                // "src/a/b.dat" copied from "src" to "dst" becomes "dst/a/b.dat".
                string toPath = file.Replace(fromFolder, toFolder);
                var fi = new FileInfo(toPath);
                if (!Directory.Exists(fi.Directory.FullName))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(fi.Directory.FullName);
                }
                File.Copy(fromPath, toPath);
            }
        }
        /// <summary>
        /// Disposes only the components container; the controls added to Controls are disposed by
        /// the base form.
        /// </summary>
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            
            this.ClientSize = new System.Drawing.Size(605, 173);
        }
        #endregion
    }
}
