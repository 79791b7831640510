/*
 * Downloads and installs a video-recording plugin in a small always-on-top dialog with a status
 * label, a progress bar and a Cancel button. When the form loads, it removes the recorder folder
 * and a temporary folder, then builds a DownloadFilesHelper with a new CancellationTokenSource and
 * four callbacks. The download callback extracts the archive into the recorder folder, checks the
 * files and loads them. Success goes through CompletedProgress to btnOk_Click, which closes with
 * OK, while a failure shows an error text. Apart from Dispose and InitializeComponent, each method
 * logs and swallows its own exceptions through ServerLogger.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.DownloadFiles;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Dialogs.Recorder
{
    public class GetRecorderDllsDialog : CustomDialogBox
    {
        #region Construction Income

        /// <summary>
        /// InitializeComponent must run first. It sets the 550×196 client size, and InitDesigner
        /// reads the resulting Width to centre Cancel. It also subscribes the Load handler that
        /// starts the download.
        /// </summary>
        public GetRecorderDllsDialog()
        {
            try
            {
                #region Comps Objects Initializer
                InitializeComponent();
                #endregion


                InitDesigner();

                #region User Defined
                IsResizable = false;
                // With the close box hidden, the Cancel button, or Esc through CancelButton, is
                // the user's way out.
                ShowCloseButton = false;
                ShowMaxButton = false;
                ShowMinButton = false;

                ShowInTaskbar = true;
                #endregion

                TopMost = true;
                // CancelButton makes Esc click _btnCancel, so Esc also goes through
                // btnCancel_Click and requests cancellation.
                CancelButton = _btnCancel;

                SetControlsDirection();
                SetControlsText();
                UpdateLayout();
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region Comps Objects Initializer

        internal CustomLabel _lblInformation;
        internal CustomButton _btnCancel;
        internal CustomProgressBar _pgbPercentage;

        /// <summary>
        /// Places the label directly above the progress bar, both at x 40, and centres Cancel below
        /// them at y 162.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                #region _lblInformation

                this._lblInformation = new CustomLabel();

                this._lblInformation.BackColor = Color.Transparent;
                this._lblInformation.Location = new Point(40, 65);
                this._lblInformation.Name = "_lblInformation";
                this._lblInformation.Size = new Size(460, 23);
                this._lblInformation.TabIndex = 1;
                this._lblInformation.Text = "";

                #endregion

                #region _btnCancel

                this._btnCancel = new CustomButton();
                this._btnCancel.Size = new Size(98, 22);
                // Centres the button: with form width W, x = W/2 − 98/2 = W/2 − 49.
                this._btnCancel.Location = new Point(Width / 2 - this._btnCancel.Width / 2, 162);
                this._btnCancel.Name = "_btnCancel";
                this._btnCancel.TabIndex = 2;
                this._btnCancel.Text = "Cancel";
                this._btnCancel.Click += btnCancel_Click;

                #endregion

                #region _pgbPercentage

                this._pgbPercentage = new CustomProgressBar();
                this._pgbPercentage.BackColor = Color.Transparent;
                this._pgbPercentage.Location = new Point(40, 91);
                this._pgbPercentage.MaximumValue = 100;
                this._pgbPercentage.MinimumValue = 0;
                this._pgbPercentage.Name = "_pgbPercentage";
                // This design value of 20 is reset to 0 by StartUpdate before any download starts.
                this._pgbPercentage.ProgressBarValue = 20;
                this._pgbPercentage.RightToLeft = RightToLeft.No;
                this._pgbPercentage.Size = new Size(470, 25);
                this._pgbPercentage.TabIndex = 4;

                #endregion

                #region Global

                SuspendLayout();

                this.Controls.Add(_pgbPercentage);
                this.Controls.Add(_btnCancel);
                this.Controls.Add(_lblInformation);

                ResumeLayout(false);

                #endregion
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region Controls Required Functions

        #region SetControlsDirection

        /// <summary>
        /// Only in Arabic mode, shows the icon and switches the form and each child control to
        /// right-to-left.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    ShowIcon = true;
                    this.RightToLeft = RightToLeft.Yes;
                    _lblInformation.RightToLeft = RightToLeft.Yes;
                    _pgbPercentage.RightToLeft = RightToLeft.Yes;
                    _btnCancel.RightToLeft = RightToLeft.Yes;

                }
            }
            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }
        #endregion

        #region SetControlsText

        private void SetControlsText()
        {
            try
            {
                // Text is the window text, TitleText the custom title bar, and the label stays
                // blank until the first status arrives.
                this.Text = TcTextTranslation.ArabizingFormText("Message_Downloading_Plugin", 0);
                TitleText = TcTextTranslation.ArabizingFormText("Download_Plugin", 0);
                this._lblInformation.Text = "";
                this._btnCancel.Text = TcTextTranslation.ArabizingFormText("Button_Cancel_Text", 1);
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region UpdateLayout

        /// <summary>
        /// In Arabic mode, mirrors each child across the form so x becomes Width − width − x. For
        /// example, the label at x 40 with width 460 moves to Width − 500. Cancel is then
        /// re-centred because integer halving can leave the mirrored position one pixel off. For
        /// example, with Width 551 the centred x 226 mirrors to 227.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    foreach (Control ctrl in Controls)
                        ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);

                    this._btnCancel.Location = new Point(Width / 2 - this._btnCancel.Width / 2, _btnCancel.Top);
                }
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion
        #endregion

        #region Events

        #region FRM_Get_Ticker_RecorderDlls_Load

        /// <summary>
        /// Occours when the Form is loading.
        /// Clears the recorder folder and starts downloading the plugin.
        /// </summary>
        public void frm_GetRecorderDlls_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, so each showing of the dialog starts a fresh download.
            try
            {
                #region Prepare files for download

                // Removes the recorder folder so the archive is extracted into a fresh folder.
                FileUtils.DeleteDirectoryRecursive(FilesPaths.PATH_VideoRecording_Dlls);

                #endregion

                StartUpdate();
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region Functions

        #region StartUpdate

        /// <remarks>
        /// Downloads the recorder plugin.
        /// </remarks>
        private void StartUpdate()
        {
            try
            {
                #region Prepare Variables

                // Resets the label and bar and creates a new token source for this run.
                _lblInformation.Text = "";
                _pgbPercentage.ProgressBarValue = 0;
                _mCTS = new CancellationTokenSource();

                #endregion

                #region Prepare Recorder Files

                // The temporary destination is PATH_TMP, the platform separator and a fixed folder
                // name. It is deleted first so the run starts from an empty folder.
                string pathDestinationTemp = FilesPaths.PATH_TMP + System.IO.Path.DirectorySeparatorChar + "videoRecording_dlls";
                FileUtils.DeleteDirectoryRecursive(pathDestinationTemp);

                string fileLink = Common.AppConfiguration.GetInstance.Links.Link_Video_ffmbeg_Plugin;

                #endregion

                #region Download plugin

                // The helper receives the form, the four callbacks, the temporary destination, the
                // configured link and the token source. Apart from CancelRequest, this class makes
                // no further call on it.
                _mDownloadFilesHelper = new DownloadFilesHelper(this,
                                                                StatusChanged,
                                                                RequestCancelled,
                                                                ErrorOccured,
                                                                DownloadingDllsCallBack,
                                                                pathDestinationTemp,
                                                                fileLink,
                                                                _mCTS);

                #endregion
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region CancelRequest

        /// <remarks>
        /// Cancell downloading operation
        /// </remarks>
        public void CancelRequest()
        {
            try
            {
                // The helper is null until StartUpdate has created it; in that case nothing is
                // cancelled.
                if (_mDownloadFilesHelper != null)
                    _mDownloadFilesHelper.CancelRequest();
            }
            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region btnCancel_Click

        /// <summary>
        /// Occours when _btnCancel Clicked
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Requests cancellation before closing with the Cancel result.
                CancelRequest();
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region btnOk_Click

        /// <summary>
        /// Checks that the plugin is in place and loaded, then closes the dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Private and reached only from CompletedProgress, after DownloadingDllsCallBack
                // has already passed the same existence and load checks; both are run again here
                // before OK is returned.
                if (AppUtils.AreVideoRecording_Dlls_Exist() && TickerChartMedia.Wrapper.Loader.Load(FilesPaths.PATH_VideoRecording_Dlls))
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // On failure, sets the result to Cancel and shows the update error text in the
                    // label.
                    this.DialogResult = DialogResult.Cancel;

                    _lblInformation.Text = TcTextTranslation.ArabizingFormText("Error_While_Updating_Data", 5);
                }
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #endregion

        #region Delegated Functions

        #region CompletedProgress

        private void CompletedProgress(string message)
        {
            try
            {
                // These callbacks update controls, so they do nothing while the form has no window
                // handle, either before it is created or after it is destroyed.
                if (IsHandleCreated)
                {
                    _lblInformation.Text = message;
                    _pgbPercentage.ProgressBarValue = 100;

                    // DoEvents pumps pending messages so the full bar and the message are painted
                    // before btnOk_Click closes the form.
                    Application.DoEvents();

                    btnOk_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region ErrorOccured

        private void ErrorOccured()
        {
            try
            {
                if (IsHandleCreated)
                {
                    _lblInformation.Text = TcTextTranslation.ArabizingFormText("Error_While_Updating_Data", 5);
                    // Filling the bar to MaximumValue marks the attempt as finished. The dialog
                    // stays open with the error text, and Cancel is the way out.
                    _pgbPercentage.ProgressBarValue = _pgbPercentage.MaximumValue;
                    Application.DoEvents();
                }
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region RequestCancelled

        private void RequestCancelled()
        {
            try
            {
                if (IsHandleCreated)
                {
                    // A cancelled request closes the dialog with the Cancel result, the same as
                    // the Cancel button.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region StatusChanged

        private void StatusChanged(DownloadFilesHelper.DownloadFilesStatus downloadFilesStatus)
        {
            try
            {
                if (IsHandleCreated)
                {
                    // Only the DOWNLOADING status changes the label; any other status just pumps
                    // messages.
                    if (downloadFilesStatus == DownloadFilesHelper.DownloadFilesStatus.DOWNLOADING)
                        _lblInformation.Text = TcTextTranslation.ArabizingFormText("Connecting_To_Server", 3);

                    Application.DoEvents();
                }
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #region DownloadingDllsCallBack

        /// <remarks>
        /// Extracts the downloaded archive into the recorder folder and loads it.
        /// </remarks>
        private void DownloadingDllsCallBack(string downloadedFileLocation)
        {
            try
            {
                // If the downloaded file is missing, neither ErrorOccured nor CompletedProgress
                // runs, and the dialog stays on its last status.
                if (File.Exists(downloadedFileLocation))
                {
                    // The checks short-circuit in order: extraction must succeed before the files
                    // are checked, and the files must exist before Load is attempted. The first
                    // failure goes to ErrorOccured.
                    if ( !FileUtils.ExtractZipArchive(downloadedFileLocation, FilesPaths.PATH_VideoRecording_Dlls)
                        || !AppUtils.AreVideoRecording_Dlls_Exist()
                        || !TickerChartMedia.Wrapper.Loader.Load(FilesPaths.PATH_VideoRecording_Dlls))
                    {
                        ErrorOccured();
                    }
                    else
                    {
                        CompletedProgress(TcTextTranslation.ArabizingFormText("PluginDllsPluginDownloadedChecked", 4));
                    }
                }
            }

            catch (Exception exception)
            { ServerLogger.Instance.LogError(exception); }
        }

        #endregion

        #endregion

        #endregion

        #region Deconstruction

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, when present, before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Fields

        /// <summary>
        /// Null until StartUpdate creates it, which is why CancelRequest checks for null. _mCTS is
        /// replaced on each StartUpdate.
        /// </summary>
        private DownloadFilesHelper _mDownloadFilesHelper;
        private CancellationTokenSource _mCTS;
        private System.ComponentModel.Container components = null;

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Subscribing Load here ties the start of the download to the form's Load event. The
        /// client size set here fixes the Width that InitDesigner and UpdateLayout use for
        /// positioning.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(frm_GetRecorderDlls_Load);
            this.ClientSize = new System.Drawing.Size(550, 196);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
