/*
 * Runs the download of an analysis's chart file through DownloadFilesHelper while showing
 * progress, then closes with OK once the file exists or with Cancel. The Load handler prepares the
 * target folder and deletes any older copy. It then calls StartUpdate, which hands the helper the
 * path, the chart URL, a fresh cancellation token source and four callbacks. Those callbacks
 * update the label and bar or close the form, and each checks IsHandleCreated before touching the
 * UI. ChartFilePath is recomputed on every access from the analysis name.
 */
namespace TickerChartLive.Views.Dialogs.Community.Analysis
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using Common;
    using Services.Community.Analysis;
    using Services.TextTranslation;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.DownloadFiles;

    public class DownloadAnalysisChartFileDialog : CustomDialogBox
    {
        #region Fields (7)

        /// <summary>
        /// Supplies the name used in ChartFilePath and the URL given to the helper.
        /// </summary>
        private AnalysisInfo mAnalysisInfo;
        internal CustomLabel lblDescription;
        internal CustomButton btnCancel;
        internal CustomProgressBar pbDownloadFile;
        private DownloadFilesHelper mDownloadingHelper;
        /// <summary>
        /// Created anew in each StartUpdate and passed to the helper; CancelRequest goes through
        /// the helper, not through this source.
        /// </summary>
        private System.Threading.CancellationTokenSource mCancellationToken;
        private IContainer components;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// The download does not start here; it waits for the Load event wired in
        /// InitializeComponent.
        /// </summary>
        public DownloadAnalysisChartFileDialog(AnalysisInfo analysisInfo)
        {
            mAnalysisInfo = analysisInfo;
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowCloseButton = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            ShowInTaskbar = true;
            TopMost = true;
            // The close button is hidden above, so Escape, through CancelButton, and the button
            // itself are how the user stops the download.
            CancelButton = btnCancel;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// The name is first made file-name-safe and then inserted into the FilesPaths pattern.
        /// Load, StartUpdate and DownloadingCallBack each read this separately, so it must yield
        /// the same path every time.
        /// </summary>
        public string ChartFilePath
        {
            get
            {
                return string.Format(FilesPaths.PATH_TMP_ANALYSIS_DOWNLOAD_CHART_FILE_PATH,
                    FileUtils.FormulateValidFileName(mAnalysisInfo.Name));
            }
        }

        #endregion Properties

        private void InitDesigner()
        {
            this.lblDescription = new CustomLabel();
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += this.btnCancel_Click;
            this.pbDownloadFile = new CustomProgressBar();
            this.SuspendLayout();

            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Location = new System.Drawing.Point(40, 65);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(460, 23);
            this.lblDescription.TabIndex = 1;

            this.btnCancel.Size = new System.Drawing.Size(98, 22);
            this.btnCancel.Location = new System.Drawing.Point(this.Width / 2 - this.btnCancel.Width / 2, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.pbDownloadFile.BackColor = System.Drawing.Color.Transparent;
            this.pbDownloadFile.Location = new System.Drawing.Point(40, 91);
            this.pbDownloadFile.MaximumValue = 100;
            this.pbDownloadFile.MinimumValue = 0;
            this.pbDownloadFile.Name = "pbDownloadFile";
            // Starting value only; StartUpdate resets the bar to 0.
            this.pbDownloadFile.ProgressBarValue = 20;
            this.pbDownloadFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pbDownloadFile.Size = new System.Drawing.Size(470, 25);
            this.pbDownloadFile.TabIndex = 4;

            Controls.Add(this.pbDownloadFile);
            Controls.Add(this.btnCancel);
            Controls.Add(this.lblDescription);
            this.ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;
            ShowIcon = true;
            RightToLeft = RightToLeft.Yes;
            lblDescription.RightToLeft = RightToLeft.Yes;
            pbDownloadFile.RightToLeft = RightToLeft.Yes;
            btnCancel.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText(Name, 0);
            TitleText = TcTextTranslation.ArabizingFormText("btnCancel", 0);
            lblDescription.Text = "";
            btnCancel.Text = TcTextTranslation.ArabizingFormText("btnCancel", 1);
        }

        /// <summary>
        /// Mirrors each control in Arabic mode, then recenters the button because integer halving
        /// shifts the mirrored center. With a hypothetical Width of 551, the centered X is 275 - 49
        /// = 226, but the mirrored X is 551 - 98 - 226 = 227.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            foreach (var control in Controls)
            {
                var item = (Control)control;
                item.Location = new System.Drawing.Point(Width - item.Size.Width - item.Location.X, item.Location.Y);
            }
            btnCancel.Location = new System.Drawing.Point(this.Width / 2 - this.btnCancel.Width / 2, this.btnCancel.Top);
        }

        #region EventHandlers (2)

        /// <summary>
        /// FileInfo.DirectoryName is null for a root path; in that case only the message is shown
        /// and StartUpdate is never called.
        /// </summary>
        private void DownloadAnalysisChartFileDialog_Load(object sender, EventArgs e)
        {
            FileInfo tempFile = new FileInfo(ChartFilePath);
            if (tempFile.DirectoryName == null)
            {
                lblDescription.Text = TcTextTranslation.ArabizingFormText("MsgWasNotAbleToFindFilePath", 6);
                return;
            }
            if (!Directory.Exists(tempFile.DirectoryName))
            {
                Directory.CreateDirectory(tempFile.DirectoryName);
            }
            // Removing an earlier copy means the File.Exists check in DownloadingCallBack reflects
            // this download only.
            if (File.Exists(ChartFilePath))
            {
                File.Delete(ChartFilePath);
            }
            StartUpdate();
        }

        /// <summary>
        /// Asks the helper to stop, then closes with Cancel directly instead of waiting for
        /// RequestCancelled.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelRequest();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        
        #endregion EventHandlers

        #region DownloadFile
        
        private void StartUpdate()
        {
            lblDescription.Text = "";
            pbDownloadFile.ProgressBarValue = 0;
            mCancellationToken = new System.Threading.CancellationTokenSource();
            mDownloadingHelper = new DownloadFilesHelper(this,
                new DownloadFilesHelper.DelegateStatusChanged(StatusChanged),
                new DownloadFilesHelper.DelegateRequestCancelled(RequestCancelled),
                new DownloadFilesHelper.DelegateErrorOccured(ErrorOccured),
                new DownloadFilesHelper.DelegateCallBack(DownloadingCallBack),
                ChartFilePath,
                mAnalysisInfo.ChartFileUrl,
                mCancellationToken);
        }

        /// <summary>
        /// Does nothing before StartUpdate has created the helper.
        /// </summary>
        public void CancelRequest()
        {
            if (mDownloadingHelper == null) return;
            mDownloadingHelper.CancelRequest();
        }

        private void ErrorOccured()
        {
            // Callbacks can arrive after the window handle is gone; in that case the update is
            // skipped.
            if (!IsHandleCreated) return;
            lblDescription.Text = TcTextTranslation.ArabizingFormText("MsgRequestHasFailed", 5);
            // A full bar marks the attempt as finished; the dialog stays open showing the failure
            // text.
            pbDownloadFile.ProgressBarValue = pbDownloadFile.MaximumValue;
            Invalidate();
        }

        private void RequestCancelled()
        {
            if (!IsHandleCreated) return;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void StatusChanged(DownloadFilesHelper.DownloadFilesStatus downloadFilesStatus)
        {
            if (!IsHandleCreated) return;
            // Only the Downloading status changes the label; other statuses just repaint.
            if (downloadFilesStatus == DownloadFilesHelper.DownloadFilesStatus.Downloading)
            {
                lblDescription.Text = TcTextTranslation.ArabizingFormText("TitleDownloadingCharts", 3);
            }
            Invalidate();
        }

        private void DownloadingCallBack(string downloadedFileLocation)
        {
            // The file check comes before the handle check. A missing file is routed to
            // ErrorOccured, which applies its own handle guard.
            if (!File.Exists(ChartFilePath))
            {
                ErrorOccured();
                return;
            }
            if (!IsHandleCreated) return;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #endregion DownloadFile

        #region Designer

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
            this.Text = "DownloadAnalysisChartFileDialog";
            this.Load += new System.EventHandler(this.DownloadAnalysisChartFileDialog_Load);
            this.ClientSize = new System.Drawing.Size(550, 196);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
        }

        #endregion Designer
    }
}
