/*
 * A progress dialog that starts work once it is shown. It saves the current workspace, downloads
 * the chosen cloud workspace and opens it, reporting each stage through a status label and a
 * progress bar running 0 to 10. WorkSpaceOnCloudService reports stages through
 * DownloadWorkSpace_UpdateStatus and the outcome through DownloadWorkSpace_CallBack. The single
 * button reads Cancel and stays disabled until the callback finishes; pressing it applies the
 * result held in DialogResult_Temp, which becomes OK only after the workspace opens. An expired
 * session, a cancelled save step or a pending user switch close the dialog at once with Cancel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.WorkSpace;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class OpenCloudWorkSpaceDialog : CustomDialogBox
    {
        /// <summary>
        /// The workspace to download; it is passed unchanged to DownloadWorkSpace.
        /// </summary>
        private CloudWorkSpaceInfo _workSpaceInfo;

        #region Fields

        internal CustomLabel workSpaceStatus;
        internal CustomProgressBar workSpaceDownloadProgressBar;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        private IContainer components;
        /// <summary>
        /// The result to apply when the button is pressed. It starts as Cancel and is kept apart
        /// from DialogResult because, in WinForms, assigning DialogResult on a modally shown form
        /// closes it.
        /// </summary>
        private DialogResult DialogResult_Temp;
        /// <summary>
        /// This stays null until OpenCloudWorkSpace starts a download, which is why btnOk_Click
        /// checks it before cancelling.
        /// </summary>
        CancellationTokenSource cancellationTokenSource;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// InitializeComponent must run before InitDesigner, because the button is centered on the
        /// form width that the client size sets. It also hooks the Shown event that starts the
        /// work.
        /// </summary>
        public OpenCloudWorkSpaceDialog(CloudWorkSpaceInfo workSpaceInfo)
        {
            DialogResult_Temp = DialogResult.Cancel;
            _workSpaceInfo = workSpaceInfo;
            InitializeComponent();
            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();

            UpdateLayout();
        }

        #endregion Constructors

        #region Methods

        private void InitDesigner()
        {
            this.workSpaceStatus = new FenvoVo.CustomControls.CustomLabel();
            this.workSpaceDownloadProgressBar = new FenvoVo.CustomControls.CustomProgressBar();
            this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            SuspendLayout();
            // workSpaceStatus
            this.workSpaceStatus.BackColor = System.Drawing.Color.Transparent;
            this.workSpaceStatus.Location = new System.Drawing.Point(57, 65);
            this.workSpaceStatus.Name = "workSpaceStatus";
            this.workSpaceStatus.Size = new System.Drawing.Size(619, 23);
            this.workSpaceStatus.TabIndex = 1;
            this.workSpaceStatus.NonResizableFont = true;
            // workSpaceDownloadProgressBar
            this.workSpaceDownloadProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.workSpaceDownloadProgressBar.Location = new System.Drawing.Point(57, 91);
            this.workSpaceDownloadProgressBar.MaximumValue = 100;
            this.workSpaceDownloadProgressBar.MinimumValue = 0;
            this.workSpaceDownloadProgressBar.Name = "workSpaceDownloadProgressBar";
            this.workSpaceDownloadProgressBar.ProgressBarValue = 0;
            this.workSpaceDownloadProgressBar.RightToLeft = RightToLeft.No;
            this.workSpaceDownloadProgressBar.Size = new System.Drawing.Size(560, 25);
            this.workSpaceDownloadProgressBar.TabIndex = 4;
            // btnOk
            this.btnOk.Size = new System.Drawing.Size(100, 22);
            // The button is centered horizontally: half the form width minus half its own 100
            // pixels. A 675-pixel-wide form, for example, puts it at x 287.
            this.btnOk.Location = new System.Drawing.Point(this.Width / 2 - btnOk.Width / 2, 162);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 5;
            this.btnOk.NonResizableFont = true;
            // OpenCloudWorkSpaceDialog
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.workSpaceDownloadProgressBar);
            this.Controls.Add(this.workSpaceStatus);
            ResumeLayout(false);
        }

        /// <summary>
        /// Unlike the other dialogs, this one sets RightToLeft on each child explicitly. This
        /// matters because InitDesigner forces the progress bar to RightToLeft.No.
        /// </summary>
        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                ShowIcon = true;
                this.RightToLeft = RightToLeft.Yes;
                this.workSpaceStatus.RightToLeft = RightToLeft.Yes;
                this.workSpaceDownloadProgressBar.RightToLeft = RightToLeft.Yes;
                this.btnOk.RightToLeft = RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            // Both the window Text and the custom TitleText get the same translated caption.
            this.Text = this.TitleText = TcTextTranslation.ArabizingFormText("Open_Resource", 0);
            btnOk.Text = TcTextTranslation.ArabizingFormText("Button_Cancel", 1);
            // The status stays empty until OpenCloudWorkSpace writes the first stage.
            this.workSpaceStatus.Text = "";
        }

        /// <summary>
        /// Arabic mode mirrors each control as Width - controlWidth - X. For example, the 560-wide
        /// progress bar at x 57 moves to Width - 617.
        /// </summary>
        private void UpdateLayout()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                IEnumerator enumerator = this.Controls.GetEnumerator();
                {
                    while (enumerator.MoveNext())
                    {
                        Control con = (Control)enumerator.Current;
                        con.Location = new Point(this.Width - con.Size.Width - con.Location.X, con.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Cancellation is signalled only if the stored result is not OK and a download was
        /// actually started.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult_Temp;

            if (DialogResult_Temp != DialogResult.OK && cancellationTokenSource != null)
            {
                cancellationTokenSource.Cancel();
            }

            this.Close();
        }

        /// <summary>
        /// The button is disabled so the dialog cannot be closed with this button while saving and
        /// downloading are under way.
        /// </summary>
        private void frm_OpenCloudWorkSpace_Shown(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            OpenCloudWorkSpace();
        }

        /// <summary>
        /// The bar range is reset to 0..10, and stages map to fixed values: 1 while saving, 2 while
        /// downloading, 8 while opening, and 10 at the end.
        /// </summary>
        private void OpenCloudWorkSpace()
        {
            workSpaceDownloadProgressBar.MinimumValue = 0;
            workSpaceDownloadProgressBar.MaximumValue = 10;
            workSpaceDownloadProgressBar.ProgressBarValue = 0;
            workSpaceStatus.Text = TcTextTranslation.ArabizingFormText("ContextMenu_OpenWorkSpaseOnCloudDialog_1", 10);
            workSpaceDownloadProgressBar.ProgressBarValue = 1;
            // The current workspace is saved before anything is downloaded or switched.
            WorkSpaceService.Manager.SaveCurrentWorkSpace();

            bool isDocumentSwitchingCanceled;
            WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out isDocumentSwitchingCanceled);

            // When the save step reports cancellation, no download is started, so
            // cancellationTokenSource stays null.
            if (isDocumentSwitchingCanceled)
            {
                //Close Dialog Box
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // Pumps pending messages so the status text and bar repaint before the download call
            // begins.
            System.Windows.Forms.Application.DoEvents();

            // A new token source is created for each run and handed to the service, so the button
            // can stop this download.
            cancellationTokenSource = new CancellationTokenSource();
            WorkSpaceOnCloudService.Instance.DownloadWorkSpace(_workSpaceInfo, cancellationTokenSource, DownloadWorkSpace_UpdateStatus, DownloadWorkSpace_CallBack);
        }

        /// <summary>
        /// Both the download service and OpenDownloadedCloudWorkSpace call this. Statuses other
        /// than the two handled leave the label and bar unchanged, and DoEvents then repaints
        /// whatever was set.
        /// </summary>
        public void DownloadWorkSpace_UpdateStatus(EnumDownloadWorkSpaceStatus downloadingStatus)
        {
            switch (downloadingStatus)
            {
                case EnumDownloadWorkSpaceStatus.Downloading:
                    this.workSpaceStatus.Text = TcTextTranslation.ArabizingFormText("ContextMenu_OpenWorkSpaseOnCloudDialog_2", 2);
                    this.workSpaceDownloadProgressBar.ProgressBarValue = 2;
                    break;
                case EnumDownloadWorkSpaceStatus.OpeningWorkSpace:
                    this.workSpaceStatus.Text = TcTextTranslation.ArabizingFormText("ContextMenu_OpenWorkSpaseOnCloudDialog_3", 3);
                    this.workSpaceDownloadProgressBar.ProgressBarValue = 8;
                    break;
            }

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// The response can arrive after the dialog is closed or disposed; in that case nothing is
        /// touched.
        /// </summary>
        public void DownloadWorkSpace_CallBack(CloudWorkSpacesResponse<DownloadCloudWorkSpaceResponseInfo> response)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }

            // The bar is filled as soon as any response arrives, before the outcome is checked.
            this.workSpaceDownloadProgressBar.ProgressBarValue = this.workSpaceDownloadProgressBar.MaximumValue;

            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            if (response.IsSuccess)
            {
                DownloadCloudWorkSpaceResponseInfo respActualData = response.Data;

                bool isWillSwitchUserReload;
                // This opens the downloaded file and reports through its out parameter whether the
                // dialog should close at once.
                bool isOpenWorkSpaceSuccessfully = WorkSpaceOnCloudService.Instance.OpenDownloadedCloudWorkSpace(respActualData.WorkSpaceName, respActualData.DownloadPath, false, DownloadWorkSpace_UpdateStatus, out isWillSwitchUserReload);

                //Close Dialog Box
                if (isWillSwitchUserReload)
                {
                    // In that case the dialog closes with Cancel and shows no outcome text.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // Filled again because opening reports the OpeningWorkSpace stage, which sets the
                // bar back to 8.
                this.workSpaceDownloadProgressBar.ProgressBarValue = this.workSpaceDownloadProgressBar.MaximumValue;

                if (isOpenWorkSpaceSuccessfully)
                {
                    this.workSpaceStatus.Text = TcTextTranslation.ArabizingFormText("ContextMenu_OpenWorkSpaseOnCloudDialog_5", 5);
                    // OK is only stored here; it takes effect when the user presses the button.
                    DialogResult_Temp = DialogResult.OK;
                }
                else
                {
                    this.workSpaceStatus.Text = TcTextTranslation.ArabizingFormText("ContextMenu_OpenWorkSpaseOnCloudDialog_6", 6);
                    DialogResult_Temp = DialogResult.Cancel;
                }
            }
            else
            {
                // A download failure is shown in the status label from its error code, not in a
                // message box.
                this.workSpaceStatus.Text = WorkSpaceOnCloudService.GetErrorMessageAccordingToErrorCode(response.CloudWorkSpacesErrorCode);
                DialogResult_Temp = DialogResult.Cancel;
            }

            // Re-enabled on every path that does not close the dialog, so the user always has a
            // way to dismiss it.
            btnOk.Enabled = true;
        }

        #endregion Methods

        #region Inherited Methods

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
            this.ClientSize = new System.Drawing.Size(675, 196);
            this.Shown += new System.EventHandler(this.frm_OpenCloudWorkSpace_Shown);
        }

        #endregion Inherited Methods
    }
}
