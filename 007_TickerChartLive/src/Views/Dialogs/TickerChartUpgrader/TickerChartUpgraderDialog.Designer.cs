namespace TickerChartLive.Views.Dialogs.TickerChartUpgrader
{
    using global::Common;
    using global::Common.ServerLogger;
    using global::Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using TickerChartLive.Loaders;
    using TickerChartLive.Loaders.Http;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.TextTranslation;
    using ObtaRia;

    [DesignerGenerated]
    public class TickerChartUpgraderDialog : CustomForm
    {
        // Fields
        private Container components;
        private Color fframeColor;
        private static TickerChartUpgraderDialog finstance;
        private CustomLabel flabelAppName;
        private CustomLabel flabelVersion;
        private CustomLabel flabelActionStatus;
        private PictureBox fpbWaiting;
        private CustomButton fsbtnClose;
        private UpdateActionDelegate fstrCheckForNewUpdateDelegate;
        private UpgraderState fstrCurrentState;
        private string fstrLastActionsFile;

        // Methods
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.ClientSize = new Size(0x27e, 0x163);
            base.Name = "TickerChartUpgraderDialog";
            this.Text = "TickerChartUpgraderDialog";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public static TickerChartUpgraderDialog Instance
        {
            get
            {
                if (finstance == null)
                {
                    finstance = new TickerChartUpgraderDialog();
                    finstance.FormClosing += new FormClosingEventHandler(finstance.frm_TickerChartUpgrader_FormClosing);
                    finstance.Paint += new PaintEventHandler(finstance.frm_TickerChartUpgrader_Paint);
                }
                return finstance;
            }
        }

        private TickerChartUpgraderDialog()
        {
            this.fstrLastActionsFile = "";
            this.fframeColor = ObtaRia.Main.CurrentTheme.ChartCenter_WatchList_BackColor;
            try
            {
                this.InitializeComponent();
                this.InitDesigner();
                base.IsResizable = false;
                base.ShowMaxButton = false;
                base.ShowMinButton = false;
                if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage == ApplicationLanguage.Arabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    this.RightToLeft = RightToLeft.No;
                }
                base.Size = new Size(450, 320);
                base.TitleText = TcTextTranslation.ArabizingFormText("TickerChart", 0);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitDesigner()
        {
            try
            {
                this.flabelAppName = new CustomLabel();
                this.flabelAppName.AutoSize = true;
                this.flabelAppName.Text = TcTextTranslation.ArabizingFormText("TickerChart", 1);
                this.flabelAppName.NonResizableFont = true;
                this.flabelAppName.FontMapper = ObtaRia.Main.CurrentTheme.Header2Font;
                this.flabelAppName.Font = this.flabelAppName.FontMapper.Font;
                this.flabelAppName.Top = 60;
                base.Controls.Add(this.flabelAppName);
                this.flabelVersion = new CustomLabel();
                this.flabelVersion.AutoSize = true;
                this.flabelVersion.Text = ApplicationStateService.Instance.ApplicationVersion;
                this.flabelVersion.NonResizableFont = true;
                this.flabelVersion.FontMapper = ObtaRia.Main.CurrentTheme.Header1Font;
                this.flabelVersion.Font = this.flabelVersion.FontMapper.Font;
                this.flabelVersion.Top = 110;
                base.Controls.Add(this.flabelVersion);
                this.flabelActionStatus = new CustomLabel();
                this.flabelActionStatus.AutoSize = true;
                this.flabelActionStatus.Text = "";
                this.flabelActionStatus.NonResizableFont = true;
                this.flabelActionStatus.FontMapper = ObtaRia.Main.CurrentTheme.LargeFont;
                this.flabelActionStatus.Font = this.flabelActionStatus.FontMapper.Font;
                this.flabelActionStatus.Top = 180;
                base.Controls.Add(this.flabelActionStatus);
                this.fpbWaiting = new PictureBox();
                this.fpbWaiting.Image = ObtaRia.Main.CurrentTheme.ChartWaitingAnimatedImage;
                this.fpbWaiting.Size = new Size(200, 10);
                this.fpbWaiting.Top = 220;
                this.fpbWaiting.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                this.fpbWaiting.SizeMode = PictureBoxSizeMode.CenterImage;
                base.Controls.Add(this.fpbWaiting);
                this.fsbtnClose = new CustomButton();
                this.fsbtnClose.Top = 270;
                this.fsbtnClose.Text = TcTextTranslation.ArabizingFormText("Close", 14);
                this.fsbtnClose.Click += new EventHandler(this.btnClose_Click);
                base.Controls.Add(this.fsbtnClose);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frm_TickerChartUpgrader_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                e.Cancel = true;
                base.Hide();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void SilentCheckForNewUpdate()
        {
            if (!base.IsHandleCreated)
            {
                this.CreateHandle();
            }
            if (this.fstrCheckForNewUpdateDelegate == null)
            {
                this.fstrCheckForNewUpdateDelegate = new UpdateActionDelegate(this.OnSilentCheckForNewUpdate);
                this.fstrCheckForNewUpdateDelegate.BeginInvoke(null, null);
            }
        }

        private void OnSilentCheckForNewUpdate()
        {
            try
            {
                Thread.Sleep(600000);
                while (true)
                {
                    UpdateActionDelegate invokeMethod = new UpdateActionDelegate(this.CheckForNewUpdate);
                    base.Invoke(invokeMethod);
                    Thread.Sleep(0x36ee80);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void CheckForNewUpdate()
        {
            try
            {
                switch (this.fstrCurrentState)
                {
                    case UpgraderState.None:
                    case UpgraderState.UpToDate:
                    case UpgraderState.Fail:
                    case UpgraderState.Fail_Auth:
                        this.StartNewState(UpgraderState.Checking);
                        break;

                    case UpgraderState.Checking:
                        break;

                    case UpgraderState.Downloading:
                        break;

                    case UpgraderState.UpgradedAndWaitingRestart:
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void StartNewState(UpgraderState newState)
        {
            try
            {
                this.fpbWaiting.Visible = true;
                this.fstrCurrentState = newState;
                switch (newState)
                {
                    case UpgraderState.Checking:
                        if (!base.Controls.Contains(this.fpbWaiting))
                        {
                            base.Controls.Add(this.fpbWaiting);
                        }
                        this.flabelActionStatus.Text = TcTextTranslation.ArabizingFormText("Checking for the latest update", 2);
                        this.flabelActionStatus.Top = 180;
                        if (Directory.Exists(FilesPaths.PATH_NEW_UPDATERS_FOLDER))
                        {
                            Directory.Delete(FilesPaths.PATH_NEW_UPDATERS_FOLDER, true);
                        }
                        this.fstrLastActionsFile = "";
                        new UpdateActionDelegate(this.OnCheckForNewUpdate).BeginInvoke(null, null);
                        break;

                    case UpgraderState.UpToDate:
                        if (base.Controls.Contains(this.fpbWaiting))
                        {
                            base.Controls.Remove(this.fpbWaiting);
                        }
                        this.flabelActionStatus.Text = TcTextTranslation.ArabizingFormText("No updates available", 4);
                        this.flabelActionStatus.Top = 200;
                        break;

                    case UpgraderState.Downloading:
                        if (!base.Controls.Contains(this.fpbWaiting))
                        {
                            base.Controls.Add(this.fpbWaiting);
                        }
                        this.flabelActionStatus.Text = TcTextTranslation.ArabizingFormText("Downloading", 6);
                        this.flabelActionStatus.Top = 180;
                        new DownloadUpdateDelegate(this.OnDownloadingNewUpdate).BeginInvoke(this.fstrLastActionsFile, null, null);
                        break;

                    case UpgraderState.UpgradedAndWaitingRestart:
                        if (base.Controls.Contains(this.fpbWaiting))
                        {
                            base.Controls.Remove(this.fpbWaiting);
                        }
                        this.flabelActionStatus.Text = TcTextTranslation.ArabizingFormText("New Update is Available", 13);
                        this.flabelActionStatus.Top = 200;
                        break;

                    case UpgraderState.Fail:
                        if (base.Controls.Contains(this.fpbWaiting))
                        {
                            base.Controls.Remove(this.fpbWaiting);
                        }
                        this.flabelActionStatus.Text = TcTextTranslation.ArabizingFormText("Update Failed", 10);
                        this.flabelActionStatus.Location = new Point((base.ClientRect.Width - this.flabelActionStatus.Width) / 2, 200);
                        break;

                    case UpgraderState.Fail_Auth:
                        if (base.Controls.Contains(this.fpbWaiting))
                        {
                            base.Controls.Remove(this.fpbWaiting);
                        }
                        this.flabelActionStatus.Text = TcTextTranslation.ArabizingFormText("Failed Authenticating Update", 11);
                        this.flabelActionStatus.Location = new Point((base.ClientRect.Width - this.flabelActionStatus.Width) / 2, 200);
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_TickerChartUpgrader_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                SolidBrush brush = new SolidBrush(this.fframeColor);
                try
                {
                    e.Graphics.FillRectangle(brush, base.ClientRect);
                }
                finally
                {
                    if (brush != null)
                    {
                        ((IDisposable)brush).Dispose();
                    }
                }
                this.SetControlsLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsLayout()
        {
            try
            {
                this.flabelAppName.Location = new Point((base.ClientRect.Width - this.flabelAppName.Width) / 2, this.flabelAppName.Top);
                this.flabelVersion.Location = new Point((int)((base.ClientRect.Width - this.flabelVersion.Width) / 2.0), this.flabelVersion.Top);
                this.flabelActionStatus.Location = new Point((int)((base.ClientRect.Width - this.flabelActionStatus.Width) / 2.0), this.flabelActionStatus.Top);
                this.fpbWaiting.Location = new Point((int)((base.ClientRect.Width - this.fpbWaiting.Width) / 2.0), this.fpbWaiting.Top);
                this.fsbtnClose.Location = new Point((int)((base.ClientRect.Width - this.fsbtnClose.Width) / 2.0), this.fsbtnClose.Top);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void OnCheckForNewUpdate()
        {
            try
            {
                string contents = File.ReadAllText(FilesPaths.PATH_HASH_FILE);
                if (contents.Trim().Length < 1)
                {
                    base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Fail_Auth });
                }
                else
                {
                    if (AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath.Trim() == "")
                    {
                        base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Fail });
                    }
                    else
                    {
                        string actionsFileContent = TcDataLoader.GetActionsFileContent(contents);
                        if (string.IsNullOrEmpty(actionsFileContent))
                        {
                            base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Fail });
                        }
                        else
                        {
                            if (actionsFileContent != "!UpgradeNow")
                            {
                                ServerLogger.Instance.LogInfoLocally("Actions File is:" + actionsFileContent);
                                if ((actionsFileContent == "") || (actionsFileContent == "DoNotUpgradeRightNow!"))
                                {
                                    base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Fail_Auth });
                                }
                                else
                                {
                                    this.fstrLastActionsFile = actionsFileContent;
                                    if (actionsFileContent.Trim().ToUpper().Contains("UPGRADEVERSION"))
                                    {
                                        Thread.Sleep(0x7d0);
                                        base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.UpToDate });
                                    }
                                    else
                                    {
                                        base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Downloading });
                                    }
                                }
                            }
                            else
                            {
                                base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.UpToDate });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                try
                {
                    base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Fail });
                }
                catch (Exception ex2)
                {
                    ServerLogger.Instance.LogError(ex2);
                }
            }
        }

        private void OnDownloadingNewUpdate(string strActions)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UpgradingBegin, "", "");
                OrderedDictionary dictionary = AppUtils.ConvertActionsFileToCommands(strActions);
                bool downloadFailed = false;
                IEnumerator enumerator = dictionary.Keys.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        string commandKey = (string)enumerator.Current;
                        Hashtable hashtable = (Hashtable)dictionary[commandKey];
                        // A line's file (D, as the updater reads it) is downloaded from its address (U).
                        if (hashtable.ContainsKey("U"))
                        {
                            string sourcePath = ConversionUtils.ToString(hashtable["U"]);
                            string destPath = FilesPaths.PATH_NEW_UPDATERS_FOLDER + Path.DirectorySeparatorChar + ConversionUtils.ToString(hashtable["D"]);
                            if (!IsInsideFolder(FilesPaths.PATH_NEW_UPDATERS_FOLDER, destPath) || !this.Download(sourcePath, destPath))
                            {
                                downloadFailed = true;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                if (downloadFailed)
                {
                    base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.Fail_Auth });
                    return;
                }
                File.WriteAllText(FilesPaths.PATH_ACTIONS_FILE, strActions);
                ServerLogger.Instance.LogAction(ServerLogMessageType.UpgradingEnd, "", "");
                base.Invoke(new StartNewStateDelegate(this.StartNewState), new object[] { UpgraderState.UpgradedAndWaitingRestart });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string baseFull = Path.GetFullPath(folder + Path.DirectorySeparatorChar);
                string fullPath = Path.GetFullPath(path);
                return fullPath.Length > baseFull.Length && fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        private bool Download(string url, string destPath)
        {
            try
            {
                HttpDataRequest request1 = new HttpDataRequest();
                request1.BaseURL = url;
                if (File.Exists(destPath))
                {
                    File.Delete(destPath);
                }
                FileInfo info = new FileInfo(destPath);
                if (!Directory.Exists(info.DirectoryName))
                {
                    Directory.CreateDirectory(info.DirectoryName);
                }
                request1.TimeOut = 0x5265c00;
                return request1.Download(destPath);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        private delegate void UpdateActionDelegate();

        private delegate void StartNewStateDelegate(UpgraderState newState);

        private delegate void DownloadUpdateDelegate(string strActions);

        private enum UpgraderState
        {
            None = 0,
            Checking = 1,
            UpToDate = 2,
            Downloading = 3,
            UpgradedAndWaitingRestart = 4,
            Fail = 5,
            Fail_Auth = 6
        }
    }
}
