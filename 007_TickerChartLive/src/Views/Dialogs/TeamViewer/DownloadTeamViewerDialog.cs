/*
 * Downloads a support program to a fixed file path while showing a progress bar, and closes with
 * OK when the download is no longer needed. On Load, StartUpdate clears any old file and hands
 * this form, four callbacks, the path, the configured link and a cancellation source to
 * DownloadFilesHelper. From then on StatusChanged, ErrorOccured, RequestCancelled and CallBack
 * update the label, bar and DialogResult. btnCancel asks the helper to stop and closes at once, so
 * the helper and token source are kept in fields shared by StartUpdate and the click handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.DownloadFiles;
using TickerChartLive.Services.TextTranslation;
using Common;

namespace TickerChartLive.Views.Dialogs.TeamViewer
{
    public class DownloadTeamViewerDialog : CustomDialogBox
    {
        #region Constructor
        public DownloadTeamViewerDialog()
            : base()
        {
            InitializeComponent();
            InitDesigner();

            #region Base Settings

            this.IsResizable = false;
            // With the close box hidden, btnCancel (also the Escape key) is the way out, and it
            // always passes through the helper's cancel request.
            this.ShowCloseButton = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.ShowInTaskbar = true;
            this.TopMost = true;
            this.CancelButton = btnCancel;

            #endregion

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
        }
        #endregion
        #region Control Declarations

        internal CustomLabel lblProgress;
        internal CustomButton btnCancel;
        internal CustomProgressBar pbProgress;

        #endregion

        #region Private Fields

        /// <summary>
        /// Assigned in StartUpdate on Load; until then it is null, which is why btnCancel_Click
        /// checks it.
        /// </summary>
        DownloadFilesHelper _helper;
        CancellationTokenSource _cancellationTokenSource;
        #endregion

        #region InitDesigner

        void InitDesigner()
        {
            this.lblProgress = new CustomLabel();
            this.btnCancel = new CustomButton();
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.pbProgress = new CustomProgressBar();
            this.SuspendLayout();
            //
            // lblProgress
            //
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Location = new System.Drawing.Point(40, 65);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(460, 23);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "lblProgress";

            this.btnCancel.Size = new Size(98, 22);
            // Centred on the form width at this moment: Width / 2 - 98 / 2.
            this.btnCancel.Location = new Point(this.Width / 2 - btnCancel.Width / 2, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";

            this.pbProgress.BackColor = Color.Transparent;
            this.pbProgress.Location = new Point(40, 91);
            this.pbProgress.MaximumValue = 100;
            this.pbProgress.MinimumValue = 0;
            this.pbProgress.Name = "pbProgress";
            // StartUpdate sets the bar back to 0 when the form loads.
            this.pbProgress.ProgressBarValue = 20;
            this.pbProgress.RightToLeft = RightToLeft.No;
            this.pbProgress.Size = new Size(470, 25);
            this.pbProgress.TabIndex = 4;

            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProgress);
            this.ResumeLayout(false);
        }
        #endregion
        #region Arabic Support

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.ShowIcon = true;
            this.RightToLeft = RightToLeft.Yes;
            this.lblProgress.RightToLeft = RightToLeft.Yes;
            this.pbProgress.RightToLeft = RightToLeft.Yes;
            this.btnCancel.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("DownloadTeamViewerDialog", 0);
            // The form Text and the visible TitleText come from different translation keys.
            this.TitleText = TcTextTranslation.ArabizingFormText("DownloadUpdate", 0);

            this.lblProgress.Text = "";
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("CustomDialogs", 1);

        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Mirrors every control horizontally: new x = Width - control width - old x.
            foreach (Control c in this.Controls)
                c.Location = new Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y);

            // Recomputes the centred position after mirroring; with an odd width, integer division
            // can otherwise leave the mirrored button one pixel off centre.
            this.btnCancel.Location = new Point(Width / 2 - btnCancel.Width / 2, btnCancel.Top);
        }
        #endregion

        #region Form Events
        public void frm_DownloadTeamViewer_Load(object sender, EventArgs e)
        {
            StartUpdate();
        }
        #endregion

        #region StartUpload

        private void StartUpdate()
        {
            lblProgress.Text = "";
            pbProgress.ProgressBarValue = 0;
            _cancellationTokenSource = new CancellationTokenSource();

            // Any file from an earlier run is removed first, so none is left at the destination
            // when the helper starts.
            string destination = FilesPaths.PATH_SUPPORT_PROGRAM;
            if (File.Exists(destination))
                File.Delete(destination);
            string url = AppConfiguration.GetInstance.Links.Link_DownloadTeamViewer;
            // The four methods passed here are how the download reports back to this dialog.
            _helper = new DownloadFilesHelper(this, StatusChanged,
                RequestCancelled, ErrorOccured, CallBack,
                destination, url, _cancellationTokenSource);
        }

        #endregion

        #region Helper Files Callbacks

        #region btnCancelOnClick

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //  Canceling
            if (_helper != null)
            {
                _helper.CancelRequest();
            }

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region ErrorOccured

        private void ErrorOccured()
        {
            // Callbacks can arrive after the dialog has closed, for example after btnCancel;
            // without a window handle the controls are not touched.
            if (!IsHandleCreated)
                return;
            // A failure fills the bar and shows the error text. The dialog stays open until the
            // user presses btnCancel.
            pbProgress.ProgressBarValue = pbProgress.MaximumValue;
            lblProgress.Text = TcTextTranslation.ArabizingFormText("CustomDialogs", 5);
        }

        #endregion

        #region RequestCancelled

        private void RequestCancelled()
        {
            // The partial file is deleted before the handle check, so it is removed even when the
            // dialog is already gone.
            string destination = FilesPaths.PATH_SUPPORT_PROGRAM;

            if (File.Exists(destination))
                File.Delete(destination);

            if (!IsHandleCreated)
                return;

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region StatusChanged

        void StatusChanged(DownloadFilesHelper.DownloadFilesStatus downloadFilesStatus)
        {
            if (!IsHandleCreated)
                return;
            if (downloadFilesStatus == DownloadFilesHelper.DownloadFilesStatus.Downloading)
            {
                lblProgress.Text = TcTextTranslation.ArabizingFormText("DownloadTeamViewerDialog", 3);
            }
        }

        #endregion

        #region CallBack

        /// <summary>
        /// After a completed download, AppUtils.NeedToDownloadTeamViewer is checked again. If it
        /// still reports true, the dialog stays open with Cancel as its result and the error text
        /// shown; otherwise it closes with OK.
        /// </summary>
        private void CallBack(string downloadedFileLocation)
        {
            lblProgress.Text = TcTextTranslation.ArabizingFormText("DownloadTeamViewerDialog", 4);
            pbProgress.ProgressBarValue = 100;
            // Forces the label and bar to repaint before the check below.
            this.Refresh();

            if (AppUtils.NeedToDownloadTeamViewer)
            {
                DialogResult = DialogResult.Cancel;
                lblProgress.Text = TcTextTranslation.ArabizingFormText("CustomDialogs", 5);
            }
            else
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion

        #endregion

        #region Designer Functions
        private IContainer components;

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
            this.ClientSize = new System.Drawing.Size(550, 196);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.Load += new EventHandler(this.frm_DownloadTeamViewer_Load);
            this.Text = "";
        }

        #endregion
    }

}
