/*
 * Shows a fixed-size, top-most dialog that downloads the WebView2 runtime bootstrapper and then
 * installs it silently. Opening the dialog fires Load, which clears any earlier bootstrapper file
 * and creates a DownloadFilesHelper wired to four callbacks on this form. When the file is
 * present, CallBack switches to a waiting animation and runs the install on a background thread.
 * That thread writes and runs a hidden PowerShell script, then posts AfterInstallWebView2Runtime
 * back to the main form's thread. There the dialog closes with OK if WebView2 is now detected, or
 * stays open showing a failure message.
 */
using Common;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using static TickerChartLive.Services.DownloadFiles.DownloadFilesHelper;
using Common.ServerLogger;
using TickerChartLive.Services.DownloadFiles;
using TickerChartLive.Services.TextTranslation;
using System.IO;
using System.Diagnostics;
using System.Net.Http;

namespace TickerChartLive.Views.Dialogs.WebView2
{
    public class WebView2DownloaderDialog : CustomDialogBox
    {

        internal CustomLabel lblMessage;
        internal CustomButton btnCancel;
        internal CustomProgressBar prgbUpdateDownload;
        private PictureBox imgWaiting;
        private DownloadFilesHelper _downloadFilesHelper;
        /// <summary>
        /// Created anew on each StartUpdate and handed to the download helper, so Cancel can stop
        /// the current download.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private IContainer components;

        #region Constructor and Initialization

        public WebView2DownloaderDialog()
        {
            // InitializeComponent must run first because it sets ClientSize, and InitDesigner
            // centers the button and the animation using this.Width.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowCloseButton = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            ShowInTaskbar = true;
            TopMost = true;
            // Pressing Escape clicks btnCancel, so it takes the same cancel-and-close path as a
            // mouse click.
            CancelButton = btnCancel;

            // Direction is set before UpdateLayout, which mirrors positions only in the Arabic
            // layout.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

        }

        private void InitDesigner()
        {
            this.lblMessage = new CustomLabel();
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += this.btnCancel_Click;
            this.prgbUpdateDownload = new CustomProgressBar();
            this.imgWaiting = new PictureBox();
            this.SuspendLayout();

            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.Location = new Point(40, 65);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(460, 23);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Download Progress Message";

            this.btnCancel.Size = new Size(98, 22);
            // Centering depends on the form width at this point; UpdateLayout centers the button
            // again after mirroring.
            this.btnCancel.Location = new Point(this.Width / 2 - this.btnCancel.Width / 2, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.prgbUpdateDownload.BackColor = Color.Transparent;
            this.prgbUpdateDownload.Location = new Point(40, 91);
            this.prgbUpdateDownload.MaximumValue = 100;
            this.prgbUpdateDownload.MinimumValue = 0;
            this.prgbUpdateDownload.Name = "prgbUpdateDownload";
            this.prgbUpdateDownload.ProgressBarValue = 20;
            this.prgbUpdateDownload.RightToLeft = RightToLeft.No;
            this.prgbUpdateDownload.Size = new Size(470, 25);
            this.prgbUpdateDownload.TabIndex = 4;

            // The animation is hidden until the download finishes, then takes the progress bar's
            // place during installation.
            imgWaiting.Image = ObtaRia.Main.CurrentTheme.ChartWaitingAnimatedImage;
            imgWaiting.Size = new Size(200, 10);
            imgWaiting.Location = new Point(this.Width / 2 - imgWaiting.Width / 2, 106);
            imgWaiting.Padding = new Padding(0, 0, 0, 0);
            imgWaiting.SizeMode = PictureBoxSizeMode.CenterImage;
            imgWaiting.Visible = false;
            this.Controls.Add(imgWaiting);

            this.Controls.Add(this.prgbUpdateDownload);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMessage);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Does nothing unless GlobalFlags.IsArabic is set; otherwise the form and its four
        /// controls are switched to right-to-left.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            ShowIcon = true;

            this.RightToLeft = RightToLeft.Yes;
            this.lblMessage.RightToLeft = RightToLeft.Yes;
            this.prgbUpdateDownload.RightToLeft = RightToLeft.Yes;
            this.imgWaiting.RightToLeft = RightToLeft.Yes;
            this.btnCancel.RightToLeft = RightToLeft.Yes;

        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("Downloader", 0);
            TitleText = TcTextTranslation.ArabizingFormText("WebView2 Runtime Installation", 0);
            // The label starts empty and is filled later by the download and install callbacks.
            lblMessage.Text = "";
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 1);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Each control is mirrored horizontally: the new X is Width minus the control's width
            // minus its old X. If Width were 550, lblMessage (X 40, width 460) would move to 550 -
            // 460 - 40 = 50.
            foreach (Control item in Controls)
            {
                item.Location = new Point(Width - item.Size.Width - item.Location.X, item.Location.Y);
            }

            // Re-centers the button so integer rounding in the mirror cannot shift it. With Width
            // 550 and button width 98, both formulas give 226.
            btnCancel.Location = new Point(this.Width / 2 - this.btnCancel.Width / 2, btnCancel.Top);
        }

        #endregion

        public void WebView2DownloaderDialog_Load(object sender, EventArgs e)
        {
            StartUpdate();
        }

        /// <summary>
        /// Resets the label and the progress bar, then starts a fresh download attempt with a new
        /// cancellation source.
        /// </summary>
        private void StartUpdate()
        {
            lblMessage.Text = "";
            prgbUpdateDownload.ProgressBarValue = 0;

            cancellationTokenSource = new System.Threading.CancellationTokenSource();

            string bootStrapperOutputPath = FilesPaths.PATH_WEBVIEW2_BOOTSTRAPPER;
            // A stale file is removed first, so CallBack's File.Exists check can only be satisfied
            // by this download.
            if (File.Exists(bootStrapperOutputPath))
                File.Delete(bootStrapperOutputPath);

            string bootStrapperDownloadLink = AppConfiguration.GetInstance.Links.Link_DownloadWebView2Runtime;
            // Passes the dialog, the status, cancel, error and completion callbacks, the target
            // path, the download link and the token source to the helper.
            _downloadFilesHelper = new DownloadFilesHelper(this, StatusChanged, RequestCancelled, ErrorOccured, CallBack,
                                                           bootStrapperOutputPath, bootStrapperDownloadLink, cancellationTokenSource);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The helper is null until Load has run StartUpdate.
            if (_downloadFilesHelper != null)
                _downloadFilesHelper.CancelRequest();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ErrorOccured()
        {
            // Callbacks can arrive when the window has no handle, for example after it has closed;
            // the controls are not touched then.
            if (!IsHandleCreated)
                return;

            // Filling the bar to its maximum marks the attempt as finished even though it failed.
            prgbUpdateDownload.ProgressBarValue = prgbUpdateDownload.MaximumValue;
            lblMessage.Text = TcTextTranslation.ArabizingFormText("Downloading failed!", 5);
        }

        private void RequestCancelled()
        {
            // The partial file is deleted before the handle check, so the cleanup still happens
            // when the dialog is already gone.
            string bootStrapperOutputPath = FilesPaths.PATH_WEBVIEW2_BOOTSTRAPPER;
            if (File.Exists(bootStrapperOutputPath))
                File.Delete(bootStrapperOutputPath);

            if (!IsHandleCreated)
                return;

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void StatusChanged(DownloadFilesStatus downloadFilesStatus)
        {
            if (!IsHandleCreated)
                return;

            // Only StartDownloadingFile changes the text; every other status is ignored.
            switch (downloadFilesStatus)
            {
                case DownloadFilesStatus.StartDownloadingFile:
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("Downloading WebView2 runtime bootstrapper...", 3);

                    break;
                default:
                    break;
            }
        }

        private void CallBack(string downloadedFileLocation)
        {
            if (!IsHandleCreated || IsDisposed)
                return;

            // Success is judged by whether the file exists at the fixed bootstrapper path, not by
            // the location argument.
            if (File.Exists(FilesPaths.PATH_WEBVIEW2_BOOTSTRAPPER))
            {
                lblMessage.Text = TcTextTranslation.ArabizingFormText("WebView2 runtime bootstrapper is downloaded.", 6);
                prgbUpdateDownload.ProgressBarValue = 100;
                 
                prgbUpdateDownload.Visible = false;
                imgWaiting.Visible = true;

                // Repaints at once, so the animation and the new message appear before the install
                // starts.
                this.Refresh();
                // Cancel stays disabled while the installer runs and is enabled again in
                // AfterInstallWebView2Runtime.
                btnCancel.Enabled = false;

                // Runs the install asynchronously, so the UI thread keeps painting while the
                // installer process is awaited.
                new Action(InstallWebView2Runtime).BeginInvoke(null, null);
            }
            else
            {
                lblMessage.Text = TcTextTranslation.ArabizingFormText("Downloading bootstrapper of WebView2 runtime failed!", 5);
                prgbUpdateDownload.ProgressBarValue = 100;
            }
        }

        public void InstallWebView2Runtime()
        {
            try
            {
                string bootstrapperOutputPath = Path.GetTempFileName() + ".ps1";
                Path.GetTempFileName();


                // Doubled braces are String.Format escapes for literal PowerShell braces, and {0}
                // inserts the bootstrapper path in two places. The script reads the installed
                // version from the registry and continues only when it is below the minimum. It
                // then chooses the machine TEMP folder, falling back to the user TEMP folder, runs
                // the bootstrapper with /silent /install, and deletes a setup executable from that
                // folder if one is found.
                string script = String.Format(
                               "$webView2BootstrapperPath = \"{0}\"" + "\n" +
                               "$runtimeVersionTooOld = $false" + "\n" +
                               "$WebView2RuntimeVersion = [version](Get-Item (Get-ItemProperty \"HKLM:\\SOFTWARE\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}\").pv).VersioninfoProductVersion" + "\n" +
                               "[version] $MinRuntimeVersion = \"98\"" + "\n\n" +
                               "If ($WebView2RuntimeVersion -lt $MinRuntimeVersion)" + "\n\n" +
                               "{{ $runtimeVersionTooOld = $true }}" + "\n" +
                               "else" + "\n\n" +
                               "{{ Write-Output \"Installed WebView2 meets minimum version requirement of $MinRuntimeVersion.\" }}" + "\n" +
                               "If ($runtimeVersionTooOld)" + "\n\n" +
                               "{{" + "\n" +

                               "$Temp = [System.Environment]::GetEnvironmentVariable('TEMP','Machine')" + "\n" +
                               "if (-Not (Test-Path -Path \"$Temp\")) {{" + "\n" +
                               "Write-Output \"Path :[$Temp] not found \"" + "\n" +
                               "$Temp = [System.Environment]::GetEnvironmentVariable('TEMP','User')" + "\n" +
                               "}}" + "\n\n" +

                               "{0} /silent /install" + "\n" +
                               "Write-Output \"WebView2 runtime installed\"" + "\n\n" +
                               "$offlineInstaller = (Get-ChildItem $Temp).Name -like \"MicrosoftEdgeWebview2Setup.exe\"" + "\n" +
                               "if ($offlineInstaller)" + "\n\n" +

                               "{{" + "\n" +
                               "Write-Output \"MicrosoftEdgeWebview2Setup.exe found in [$Temp]. Deleting...\"" + "\n" +
                               "Remove-Item \"$Temp\\MicrosoftEdgeWebview2Setup.exe\"" + "\n" +
                               "}}" + "\n" +


                               "}}"
                              , FilesPaths.PATH_WEBVIEW2_BOOTSTRAPPER);


                // The script is written to a temporary .ps1 file so PowerShell can run it with
                // -File.
                File.WriteAllText(bootstrapperOutputPath, script);

                // Runs hidden and without a profile, with the execution policy bypassed for this
                // process only, so the script runs without the user seeing a console.
                var startinfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    WorkingDirectory = Path.GetDirectoryName(bootstrapperOutputPath),
                    FileName = "powershell.exe",
                    Arguments = "-NoProfile -ExecutionPolicy Bypass -File \"" + bootstrapperOutputPath + "\""
                };

                var proc = new Process();
                proc.StartInfo = startinfo;
                proc.Start();

                // Blocks this background thread until the script ends; the exit code is not read,
                // and success is decided later by OsUtils.
                proc.WaitForExit();



                // The dialog's controls belong to the UI thread, so the follow-up is marshalled
                // there through the main form.
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods
                               .MainForm.BeginInvoke(new Action(AfterInstallWebView2Runtime));


            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // The follow-up is posted on failure too, so the dialog leaves the waiting state
                // and reports the outcome.
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods
                               .MainForm.BeginInvoke(new Action(AfterInstallWebView2Runtime));
            }
        }

        private void AfterInstallWebView2Runtime()
        {
            if (!IsHandleCreated || IsDisposed)
                return;

            btnCancel.Enabled = true;
            imgWaiting.Visible = false;
            prgbUpdateDownload.Visible = true;
            prgbUpdateDownload.ProgressBarValue = 100;

            // The installed flag is reset before it is read, so the result reflects the state
            // after the script has run.
            OsUtils.ResetIsWebViewInstalledFlag();
            if (!OsUtils.IsWebViewInstalled)
            {
                lblMessage.Text = TcTextTranslation.ArabizingFormText("WebView2 runtime installation failed!", 7);
            }
            else
            {
                // Closing with OK tells the caller the runtime is now available; on failure the
                // dialog stays open with Cancel enabled.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #region Designer Code

        /// <summary>
        /// Releases the components container along with the base dialog's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 550 by 196 client area and hooks Load, which starts the download.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 196);
            this.MaximumSize = new System.Drawing.Size(1920, 1080);
            this.Load += new System.EventHandler(this.WebView2DownloaderDialog_Load);

        }
        #endregion
    }
}
