/*
 * Runs a cloud "save as" for a given title and description as soon as the dialog is shown, and
 * reports progress and the outcome before the user closes it. The constructor builds the controls.
 * The Shown handler then disables the OK button and passes the title, description, a cancellation
 * source and two callbacks to the cloud service. The status callback steps the label and progress
 * bar. The completion callback either closes the dialog at once on an expired session, or shows
 * success or error text and re-enables the button.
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
    public class SaveAsCloudWorkSpaceDialog : CustomDialogBox
    {
        //data
        public string _Title;
        public string _Description;
        //components
        CustomLabel lblStatus;
        CustomProgressBar progressBar;
        CustomButton btnOk;
        //Local Members
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Outcome read by btnOk_Click. It starts as Cancel and becomes OK only in the success
        /// branch of SaveWorkSpace_CallBack.
        /// </summary>
        private DialogResult SaveResult = DialogResult.Cancel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// initialize the dialog
        /// </summary>
        public SaveAsCloudWorkSpaceDialog(string title, string description)
        {
            _Title = title;
            _Description = description;
            // InitializeComponent runs first because it sets ClientSize, which InitDesigner reads
            // through this.Width to centre the button. The direction, text and mirroring steps
            // that follow all need the controls that InitDesigner creates.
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
            

            this.btnOk.Size = new Size(100,22);
            // Centres the button: half the dialog width minus half the 100-pixel button width puts
            // the button's midpoint on the form's midpoint.
            this.btnOk.Location = new Point( this.Width/2-this.btnOk.Width/2 , 162);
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
            // Any outcome other than OK requests cancellation through the token source, if one
            // exists. A successful save leaves the token source untouched.
            if (SaveResult != DialogResult.OK)
                if (cancellationTokenSource != null)
                    cancellationTokenSource.Cancel();
            this.Close();
        }

        void frm_SaveAsWorkSpace_Shown(object sender, EventArgs e)
        {
            // Stays disabled while the save runs. Only SaveWorkSpace_CallBack re-enables it, on
            // success or error.
            btnOk.Enabled = false;
            // save workspace
            SaveCloudWorkSpace();
        }

        private void SaveCloudWorkSpace()
        {
            lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 9);
            progressBar.MinimumValue = 0;
            // The bar runs from 0 to 10. The status callback sets steps 1 and 2, and the
            // completion callback jumps to 10.
            progressBar.MaximumValue = 10;
            progressBar.ProgressBarValue = 0;
            // Processes pending window messages so the new text and the empty bar are painted
            // before the service call starts.
            Application.DoEvents();
            // start save workspace
            cancellationTokenSource = new CancellationTokenSource();
            WorkSpaceOnCloudService.Instance.SaveAsWorkSpace(_Title, _Description, cancellationTokenSource, SaveWorkSpace_UpdateStatus, SaveWorkSpace_CallBack);

        }

        public void SaveWorkSpace_UpdateStatus(EnumUploadWorkSpaceStatus savingStatus)
        {
            // Statuses not listed here leave the label and bar unchanged.
            switch (savingStatus)
            {
                case EnumUploadWorkSpaceStatus.Preparing:
                    lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 3);
                    progressBar.ProgressBarValue = 1;
                    break;
                case EnumUploadWorkSpaceStatus.Uploading:
                    lblStatus.Text = TcTextTranslation.ArabizingFormText(ChartLargeTaskCommand.TopToDown(), 4);
                    progressBar.ProgressBarValue = 2;
                    break;
            }
        }

        private void SaveWorkSpace_CallBack(CloudWorkSpacesResponse<string> response)
        {
            progressBar.ProgressBarValue = progressBar.MaximumValue;

            // if session expired
            if (response.IsSessionExpired)
            {
                // An expired session closes the dialog immediately with Cancel, without a message
                // and without waiting for the button.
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
            this.Shown += new System.EventHandler(this.frm_SaveAsWorkSpace_Shown);
        }

    }
}
