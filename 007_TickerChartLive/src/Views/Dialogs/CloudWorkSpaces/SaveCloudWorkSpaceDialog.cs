/*
 * Saves the current workspace to the cloud as soon as the dialog is shown, either overwriting a
 * workspace already on the cloud or creating a new one. It reads the local cloud workspace info
 * file. When that info exists and the service confirms the workspace is on the cloud, it calls
 * SaveWorkSpace; otherwise it calls SaveAsWorkSpace with the current workspace name and an empty
 * description. Both paths share one status callback, which steps the label and progress bar, and
 * one completion callback, which records the outcome in SaveResult or closes the dialog at once.
 * The OK button stays disabled until a completion that shows a message, and clicking it turns
 * SaveResult into the dialog result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using System.Resources;
using Newtonsoft.Json;
using System.Net.Http;
using ObtaRia;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.CloudWorkSpaces;
using System.Threading;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class SaveCloudWorkSpaceDialog : CustomDialogBox
    {
        //components
        CustomLabel lblStatus;
        CustomProgressBar progressBar;
        CustomButton btnOk;
        //members
        private DialogResult SaveResult = DialogResult.Cancel;
        //Local
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Outcome read by btnOk_Click. It becomes OK only in the success branch of
        /// SaveWorkSpace_CallBack.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// initialize the dialog
        /// </summary>
        public SaveCloudWorkSpaceDialog()
        {
            SaveResult = DialogResult.Cancel;
            // InitializeComponent must come before InitDesigner, because it sets ClientSize, which
            // the button centring reads through this.Width. The direction, text and mirroring
            // steps need the controls that InitDesigner creates.
            InitializeComponent();

            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            this.SetControlsDirection();
            this.SetControlsText();
            UpdateLayout();
        }
        //methods

        void InitDesigner()
        {
            lblStatus = new CustomLabel();
            progressBar = new CustomProgressBar();
            btnOk = new CustomButton();

            this.SuspendLayout();
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(57, 65);
            this.lblStatus.Name = "lblMessage";
            this.lblStatus.Size = new System.Drawing.Size(619, 23);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.NonResizableFont = true;

            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.Location = new System.Drawing.Point(57, 91);
            this.progressBar.MaximumValue = 100;
            this.progressBar.MinimumValue = 0;
            this.progressBar.Name = "ProgressBar";
            this.progressBar.ProgressBarValue = 0;
            this.progressBar.RightToLeft = RightToLeft.No;
            this.progressBar.Size = new System.Drawing.Size(560, 25);
            this.progressBar.TabIndex = 4;


            this.btnOk.Size = new Size(100, 22);
            // Centres the 100-pixel button: half the dialog width minus half the button width.
            this.btnOk.Location = new Point(this.Width / 2 - this.btnOk.Width / 2, 162);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 5;
            this.btnOk.NonResizableFont = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblStatus);
            this.ResumeLayout(false);
        }
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
                return;

            this.ShowIcon = true;
            this.RightToLeft = RightToLeft.Yes;
            this.lblStatus.RightToLeft = RightToLeft.Yes;
            this.progressBar.RightToLeft = RightToLeft.Yes;
            this.btnOk.RightToLeft = RightToLeft.Yes;

        }
        private void SetControlsText()
        {
            this.Text = this.TitleText = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 0);
            btnOk.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 1);
            
            this.lblStatus.Text = "";
        }

        /// <summary>
        /// mirror all controls of the dialog if it's in Arabic mode
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
                return;

            foreach (Control ctr in this.Controls)
                ctr.Location = new Point(this.Width - ctr.Size.Width - ctr.Location.X, ctr.Location.Y);
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = SaveResult;
            // Any outcome other than OK requests cancellation through whichever token source the
            // last save created, if there is one.
            if (SaveResult != DialogResult.OK)
                if (cancellationTokenSource != null)
                    cancellationTokenSource.Cancel();
            this.Close();
        }

        void frm_SaveCloudWorkSpace_Shown(object sender, EventArgs e)
        {
            // Disabled while the save runs. SaveWorkSpace_CallBack re-enables it only for success
            // or a displayed error.
            btnOk.Enabled = false;
            // save workspace
            SaveCloudWorkSpace();
        }

        private void SaveCloudWorkSpace()
        {
            progressBar.MinimumValue = 0;
            // Scale of 0 to 10: the status steps use 1, 2 and 3, and completion jumps to 10.
            progressBar.MaximumValue = 10;
            progressBar.ProgressBarValue = 0;
            lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 9);
            // Processes pending window messages so the reset bar and the status text are painted
            // before the info file is read and the save starts.
            Application.DoEvents();

            var localCloudWorkSpaceFileInfo = WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile();
            // if workspace is already existed on cloud then save it
            if (localCloudWorkSpaceFileInfo != null && WorkSpaceOnCloudService.Instance.IsWorkSpaceExistOnCloud(localCloudWorkSpaceFileInfo))
            {

                // start save workspace
                cancellationTokenSource = new CancellationTokenSource();
                // Overwrites the cloud workspace described by the info file. Each branch creates
                // its own token source first, so btnOk_Click can cancel either kind of save.
                WorkSpaceOnCloudService.Instance.SaveWorkSpace(localCloudWorkSpaceFileInfo, cancellationTokenSource, SaveWorkSpace_UpdateStatus, SaveWorkSpace_CallBack);
            }
            // if workspace doesn't existed on cloud then save as workspace on cloud
            else
            {

                // start save workspace
                string workSpaceName = Services.WorkSpace.WorkSpaceService.Manager.GetCurrentWorkSpaceName();
                cancellationTokenSource = new CancellationTokenSource();
                // Creates a new cloud workspace named after the current local workspace, with an
                // empty description.
                WorkSpaceOnCloudService.Instance.SaveAsWorkSpace(workSpaceName,"" , cancellationTokenSource, SaveWorkSpace_UpdateStatus, SaveWorkSpace_CallBack);
            }            
            
        }

        public void SaveWorkSpace_UpdateStatus(EnumUploadWorkSpaceStatus savingStatus)
        {
            // Uploading and ReUploading share the same text and step 3. Statuses not listed leave
            // the label and bar unchanged.
            switch (savingStatus)
            {
                case EnumUploadWorkSpaceStatus.CheckingLastUpdateDate:
                    lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 2);
                    progressBar.ProgressBarValue = 1;
                    break;
                case EnumUploadWorkSpaceStatus.Preparing:
                    lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 3);
                    progressBar.ProgressBarValue = 2;
                    break;
                case EnumUploadWorkSpaceStatus.Uploading:
                case EnumUploadWorkSpaceStatus.ReUploading:
                    lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 4);
                    progressBar.ProgressBarValue = 3;
                    break;
            }

        }

        private void SaveWorkSpace_CallBack(CloudWorkSpacesResponse<string> response)
        {
            // Fills the bar to its maximum, 10, whatever the outcome.
            progressBar.ProgressBarValue = progressBar.MaximumValue;

            // if session expired
            if (response.IsSessionExpired)
            {
                // An expired session closes the dialog immediately with Cancel and shows no
                // message.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            // if success
            else if (response.IsSuccess)
            {
                lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 7);
                this.SaveResult = DialogResult.OK;
            }
            // if error
            else
            {
                // A user-cancelled upload is handled like an expired session: the dialog closes
                // with Cancel, and no error text is shown and no button click is needed.
                if (response.CloudWorkSpacesErrorCode == CloudWorkSpacesErrorCode.ERROR_UPLOADING_WORKSPACE_USER_CANCELED)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // The text comes from the service's mapping of the error code. SaveResult stays
                // Cancel, so clicking OK returns Cancel.
                lblStatus.Text = WorkSpaceOnCloudService.GetErrorMessageAccordingToErrorCode(response.CloudWorkSpacesErrorCode);
                this.SaveResult = DialogResult.Cancel;
            }
            // enable button
            btnOk.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent before deferring to the base
            // class.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 196);
            this.Shown += new System.EventHandler(this.frm_SaveCloudWorkSpace_Shown);
        }

    }
}
