/*
 * Shows a modal dialog that, once on screen, asks the cloud workspace service to download the
 * latest update of the current workspace and open it. While that runs, a label and progress bar
 * track each reported stage. The constructor builds the controls and, in Arabic mode, mirrors
 * their direction and positions. The Shown handler disables OK and starts the download with a new
 * cancellation token source and two callbacks. The completion callback either closes at once with
 * Cancel, or shows a final message, records the outcome and enables OK. Pressing OK returns the
 * recorded outcome, and cancels the token if that outcome is not OK.
 */
using System;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class UpdateCurrentWorkSpaceFromCloudDialog : CustomDialogBox
    {
        internal CustomLabel lbl;
        internal CustomProgressBar pgb;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        /// <summary>
        /// Result handed back when OK is pressed. It becomes OK only after the downloaded workspace
        /// opens successfully, so any other ending reports Cancel.
        /// </summary>
        DialogResult downloadingOperationStatus;
        /// <summary>
        /// Stays null until the Shown handler starts a download, which is why btnOk_Click checks it
        /// before cancelling.
        /// </summary>
        System.Threading.CancellationTokenSource cancellationTokenSource;

        public UpdateCurrentWorkSpaceFromCloudDialog()
        {
            downloadingOperationStatus = DialogResult.Cancel;

            InitializeComponent();
            // InitDesigner reads this.Width to centre the button, so it must run after
            // InitializeComponent has set ClientSize.
            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            // The mirroring in UpdateLayout flips each X position, so it must run only once: a
            // second call would put every control back where it started.
            UpdateLayout();
        }

        void InitDesigner()
        {
            this.lbl = new CustomLabel();
            this.pgb = new CustomProgressBar();
            this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.SuspendLayout();
            // 
            // lbl
            // 
            this.lbl.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Location = new System.Drawing.Point(57, 65);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(619, 23);
            this.lbl.TabIndex = 1;
            this.lbl.NonResizableFont = true;
            // 
            // pgb
            // 
            this.pgb.BackColor = System.Drawing.Color.Transparent;
            this.pgb.Location = new System.Drawing.Point(57, 91);
            this.pgb.MaximumValue = 100;
            this.pgb.MinimumValue = 0;
            this.pgb.Name = "pgb";
            this.pgb.ProgressBarValue = 0;
            this.pgb.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pgb.Size = new System.Drawing.Size(560, 25);
            this.pgb.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Size = new System.Drawing.Size(100, 22);
            // Centres the button horizontally, using half the form width minus half the button
            // width; a 675-wide form gives 337 - 50 = 287.
            this.btnOk.Location = new System.Drawing.Point(this.Width / 2 - btnOk.Width / 2, 162);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 5;
            this.btnOk.NonResizableFont = true;

            // 
            // frm_UpdateCurrentWorkSpaceFromCloud
            // 
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pgb);
            this.Controls.Add(this.lbl);

            this.ResumeLayout(false);
        }

        void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            this.ShowIcon = true;

            this.RightToLeft = RightToLeft.Yes;
            lbl.RightToLeft = RightToLeft.Yes;
            pgb.RightToLeft = RightToLeft.Yes;
            btnOk.RightToLeft = RightToLeft.Yes;
        }

        void SetControlsText()
        {
            this.Text = this.TitleText = TcTextTranslation.ArabizingFormText(": Update Current WorkSpace", (int)TextResourcesKey.WorkSpaceLoaderTitle);
            this.btnOk.Text = TcTextTranslation.ArabizingFormText("OK", (int)TextResourcesKey.OK);
            // The label stays blank until the Shown handler writes the first status.
            this.lbl.Text = string.Empty;
        }

        void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in this.Controls)
                ctrl.Location = new System.Drawing.Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = downloadingOperationStatus;
            // Any outcome other than OK cancels the token handed to the service, provided a
            // download was started.
            if (downloadingOperationStatus != DialogResult.OK && cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
            this.Close();
        }

        private void frm_UpdateCurrentWorkSpaceFromCloud_Shown(object sender, EventArgs e)
        {
            // OK stays disabled until the completion callback re-enables it, so the dialog cannot
            // be dismissed with OK mid-run.
            this.btnOk.Enabled = false;
            UpdateCurrentWorkSpaceFromCloud();
        }

        void UpdateCurrentWorkSpaceFromCloud()
        {
            pgb.MinimumValue = 0;
            // The status values 1, 2, 3 and 8 are positions on this 0–10 scale, and completion
            // fills the bar to 10.
            pgb.MaximumValue = 10;
            pgb.ProgressBarValue = 0;
            lbl.Text = TcTextTranslation.ArabizingFormText("Updating WorkSplace...", (int)TextResourcesKey.UpdatingWorkSpace);
            // Lets pending paint messages run, so the new label text is visible before the
            // download call starts.
            Application.DoEvents();

            cancellationTokenSource = new System.Threading.CancellationTokenSource();
            WorkSpaceOnCloudService.Instance.DownloadLatestWorkSpaceUpdate(cancellationTokenSource, DownloadWorkSpace_UpdateStatus, DownloadWorkSpace_CallBack);
        }

        public void DownloadWorkSpace_UpdateStatus(EnumDownloadWorkSpaceStatus downloadingStatus)
        {
            // Preparing maps to 1 and checking to 2, so the bar order differs from the order of
            // the cases. Statuses without a case leave both the label and the bar unchanged.
            switch (downloadingStatus)
            {
                case EnumDownloadWorkSpaceStatus.CheckingLastUpdateDate:
                    lbl.Text = TcTextTranslation.ArabizingFormText("Checking latest update...", (int)TextResourcesKey.CheckingLatestUpdate);
                    this.pgb.ProgressBarValue = 2;
                    break;
                case EnumDownloadWorkSpaceStatus.Preparing:
                    lbl.Text = TcTextTranslation.ArabizingFormText("Preparing...", (int)TextResourcesKey.Preparing);
                    this.pgb.ProgressBarValue = 1;
                    break;
                case EnumDownloadWorkSpaceStatus.Downloading:
                    lbl.Text = TcTextTranslation.ArabizingFormText("Downloading...", (int)TextResourcesKey.Downloading);
                    this.pgb.ProgressBarValue = 3;
                    break;
                case EnumDownloadWorkSpaceStatus.OpeningWorkSpace:
                    lbl.Text = TcTextTranslation.ArabizingFormText("Opening...", (int)TextResourcesKey.Opening);
                    this.pgb.ProgressBarValue = 8;
                    break;
                default:
                    break;
            }
            // Pumps messages so each label and bar change is painted as it is reported.
            System.Windows.Forms.Application.DoEvents();
        }

        public void DownloadWorkSpace_CallBack(CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> response)
        {
            // An expired session closes the dialog straight away with Cancel, without showing a
            // message.
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            if (response.IsSuccess)
            {
                var workSpace = response.Data;

                bool isTickerAlreadyExist;
                // The same status callback is passed in, so the opening stage shows as 8 on the
                // bar. The out flag reports whether the ticker already exists.
                bool isOpeningSucceed = WorkSpaceOnCloudService.Instance.OpenDownloadedCloudWorkSpace(workSpace.WorkSpaceName, workSpace.DownloadPath, true, DownloadWorkSpace_UpdateStatus, out isTickerAlreadyExist);

                // This is checked before the open result, so an existing ticker always closes
                // silently with Cancel, even if opening reported success.
                if (isTickerAlreadyExist)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // The bar is filled to its maximum on both success and failure, before the final
                // message is set.
                this.pgb.ProgressBarValue = this.pgb.MaximumValue;
                if (isOpeningSucceed)
                {
                    lbl.Text = TcTextTranslation.ArabizingFormText("Checking latest update...", (int)TextResourcesKey.UpdateWorkSpaceFinished);
                    // Recording OK here makes the OK button return OK and skip the cancellation.
                    this.downloadingOperationStatus = DialogResult.OK;

                }
                else
                {
                    lbl.Text = TcTextTranslation.ArabizingFormText("An error occurred while updating, try again later", (int)TextResourcesKey.UpdateWorkSpaceFailed);
                    this.downloadingOperationStatus = DialogResult.Cancel;
                }
            }
            else
            {
                // A cancellation reported by the service closes the dialog silently, like an
                // expired session.
                if (response.CloudWorkSpacesErrorCode == CloudWorkSpacesErrorCode.ERROR_DOWNLOAD_THIS_WORKSPACE_LAST_UPDATE_USER_CANCELED)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                this.pgb.ProgressBarValue = this.pgb.MaximumValue;
                // The service turns the error code into the text shown to the user.
                lbl.Text = WorkSpaceOnCloudService.GetErrorMessageAccordingToErrorCode(response.CloudWorkSpacesErrorCode);
                this.downloadingOperationStatus = DialogResult.Cancel;
            }

            // Reached only on paths that did not close the dialog, so the user can now dismiss it
            // with the recorded outcome.
            this.btnOk.Enabled = true;
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components only holds the container created in InitializeComponent.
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
            this.ClientSize = new System.Drawing.Size(675, 196);
            this.Shown += new System.EventHandler(frm_UpdateCurrentWorkSpaceFromCloud_Shown);
        }


    }
}
