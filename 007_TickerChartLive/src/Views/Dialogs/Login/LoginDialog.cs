/*
 * Shows a login dialog that takes a user name and password, filled in from the saved login
 * settings, and hands the login to LoginService along with callbacks that drive the dialog's
 * state. The connect button starts a login. HandleLoginStarted locks the inputs and saves the
 * credentials, HandleLoginFinished closes the dialog with OK, and HandleLoginCancelled unlocks the
 * inputs and counts the failure. After more than two failures, a one-second timer keeps the
 * connect button disabled for a pause that grows with each failure. The flags _isConnecting,
 * _canClose and _forceClose are shared by the button handlers, the callbacks and FormClosing, and
 * they decide whether a close request cancels the running login or closes the dialog.
 */
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObtaRia;

using Common;

using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;

using TickerChartLive.Loaders.Http;
using TickerChartLive.Services;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;

using FenvoVo.CustomControls.Forms;
using TickerChartLive.Views.Dialogs.ApplicationSettings;

using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Login
{
    public class LoginDialog : FlatDialog
    {
        #region Properties

        /// <summary>
        /// Number of failed logins tolerated before a pause. HandleLoginCancelled pauses only when
        /// _failedAttempts exceeds it, so the third failure is the first one that pauses.
        /// </summary>
        private const int AllowedFailureAttempts = 2;
        /// <summary>
        /// Seconds of pause added for each failure beyond the allowed count. The third failure
        /// gives (3 - 2) * 3 = 3 seconds and the fourth gives 6.
        /// </summary>
        private const int BaseLoginPauseDuration = 3;

        /// <summary>
        /// Set only in LoginDialog_FormClosing when the dialog closes without OK. It is true unless
        /// GlobalFlags.LoginType is Full.
        /// </summary>
        bool _needToLoginToVisitor;
        public bool NeedToLoginToVisitor
        {
            get { return _needToLoginToVisitor; }
            set { _needToLoginToVisitor = value; }
        }

        /// <summary>
        /// Set to true together with the visitor login when the original workspace tar path is not
        /// the visitor workspace path. Nothing in this class sets it back to false.
        /// </summary>
        bool _needToSwitchToVisitorWorkSpace;
        public bool NeedToSwitchToVisitorWorkSpace
        {
            get { return _needToSwitchToVisitorWorkSpace; }
            set { _needToSwitchToVisitorWorkSpace = value; }
        }

        /// <summary>
        /// True from HandleLoginStarted until the login finishes or is cancelled. BtnCancel_Click
        /// uses it to choose between cancelling the login and closing the dialog.
        /// </summary>
        bool _isConnecting;

        bool _canClose;  // indicate that the login dialog cancel the whole process , 
                         //       instead of canceling some line of the process
                         // the cancel button sets it to true , and we set it to false when 
                         //    starting the login method

        bool _forceClose;    // to indicate that the dialog is closed and no need to react, because we forced the close


        CustomLabel _userNameLabel;
        CustomTextBox _userNameTextBox;
        CustomLabel _passwordLabel;
        CustomTextBox _passwordTextBox;
        FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton _connectButton;
        FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton _cancelButton;
        CustomLinkLabel _resetPasswordLinkLabel;
        CustomLabel _statusLabel;

        /// <summary>
        /// Created by EnterPauseLoginMode, then disposed and set to null by Timer_Tick when the
        /// pause ends. ValidateBtnConnect treats a non-null, enabled timer as a pause in progress.
        /// </summary>
        System.Windows.Forms.Timer _pauseTimer;
        /// <summary>
        /// Counts every HandleLoginCancelled(false) call, including the invalid-credentials path.
        /// It is never reset here, so each later failure makes the pause longer.
        /// </summary>
        int _failedAttempts;
        /// <summary>
        /// Seconds already elapsed in the current pause. They are subtracted from the pause length
        /// and reset to 0 when the pause ends.
        /// </summary>
        int _pauseTicks;


        #endregion

        #region Constructors

        /// <summary>
        /// _canClose starts as true so the dialog can close normally before any login. InitDesigner
        /// must create the controls before the later steps read or set them.
        /// </summary>
        public LoginDialog()
        {
            _canClose = true;
            InitializeComponent();
            // Set before InitDesigner because the reset link and the status label are placed from
            // this.Width.
            this.Size = new System.Drawing.Size(400, 250);
            InitDesigner();

            if (GlobalFlags.IsArabic)
                this.RightToLeft = RightToLeft.Yes;

            this.AutoSize = false;
            this.AcceptButton = _connectButton;
            this.CancelButton = _cancelButton;

            InitControls();
            SetCtrlText();
            // Runs after InitDesigner has added the controls, since it moves every control in
            // this.Controls.
            UpdateLayout();
            AddSettingsButton();

            this.FormClosing += new FormClosingEventHandler(LoginDialog_FormClosing);
            this.Load += new EventHandler(LoginDialog_Load);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each edit in either text box re-checks whether the connect button should be enabled.
        /// </summary>
        void TxtUserName_TextChanged(object sender, EventArgs e)
        {
            ValidateBtnConnect();
        }

        void TxtPassword_TextChanged(object sender, EventArgs e)
        {
            ValidateBtnConnect();
        }

        void InitControls()
        {
            _passwordTextBox.HideSelection = true;
            _passwordTextBox.TextPasswordChart = '*';

            // Arabic keeps the status label's default font, and only other languages switch it to
            // the theme's small font.
            if (GlobalFlags.IsArabic)
                return;

            _statusLabel.FontMapper = ObtaRia.Main.CurrentTheme.SmallFont;
        }

        void SetCtrlText()
        {
            this.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodPasswordResetDialog_Title.GetText(), 0);
            _userNameLabel.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodLoginFormUIttl_UserNameLabel.GetText(), 1);
            _passwordLabel.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodLoginFormUIttl_PasswordLabel.GetText(), 2);
            _statusLabel.Text = "";
            _connectButton.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodLoginFormUIttl_ConnectButtonbtn.GetText(), 3);
            _cancelButton.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodLoginFormUIttl_CancelButtonbtn.GetText(), 4);
            _resetPasswordLinkLabel.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodForgetPasswordDialog_ResetPasswordLinkLabel.GetText(), 7);
        }

        /// <summary>
        /// For Arabic, mirrors each control horizontally by setting its Left to Width -
        /// control.Width - old Left. For example, a 100-wide label at Left 25 in a 400-wide form
        /// moves to 275.
        /// </summary>
        void UpdateLayout()
        {
            if(GlobalFlags.IsArabic == false)
                return;

            foreach (Control control in this.Controls)
            {
                control.Location = new System.Drawing.Point(this.Width - control.Width - control.Left, control.Top);
            }
        }

        /// <summary>
        /// Adds a title-bar button that opens the application settings on the InternetSettings tab.
        /// </summary>
        void AddSettingsButton()
        {
            TitleButton titleBtn = new TitleButton(
              ObtaRia.Main.CurrentTheme.InternetSettingsButton_IdleImage
            , ObtaRia.Main.CurrentTheme.InternetSettingsButton_HoverImage
            , TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_InternetSettingsButtonTtp.GetText()
            , 8), new EventHandler(SettingsButton_Clicked));

            AddTitleButton(titleBtn);
        }

        void LoginDialog_Load(object sender, EventArgs e)
        {
            _statusLabel.Text = "";

            // The saved user name is shown in lower case, while HandleLoginStarted saves it
            // trimmed but with its case unchanged.
            _userNameTextBox.Text = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.ToLower();
            _passwordTextBox.Text = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword;
            // Runs after both fields are filled, so the connect button starts enabled only if both
            // hold non-blank text.
            ValidateBtnConnect();

            _userNameTextBox.Select();
        }

        void LoginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A forced close from HandleLoginCancelled(true) skips all of this, so the visitor
            // flags are not set.
            if (_forceClose)
                return;

            // While _canClose is false, every close request is refused. This covers the time
            // during a login and the time between pressing cancel mid-login and
            // HandleLoginCancelled running.
            e.Cancel = !_canClose;

            if (_canClose == false)
                return;

            // Only a close without OK works out the visitor fallback. HandleLoginFinished closes
            // with OK, so a successful login leaves both flags unchanged.
            if (base.DialogResult != DialogResult.OK)
            {
                this.NeedToLoginToVisitor = !(GlobalFlags.LoginType == AppLoginType.Full);
                if (this.NeedToLoginToVisitor && WorkSpaceUtils.GetOriginalTarPath != FilesPaths.PATH_VISITORWORKSPACE_TAR)
                {
                    this.NeedToSwitchToVisitorWorkSpace = true;
                }
            }
        }

        void BtnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled first so that a second click cannot start another login while this one
                // is set up. The catch block turns it back on if anything here throws.
                _connectButton.Enabled = false;

                // Any current connection is dropped before the new login starts.
                LoginService.Instance.Disconnect(TickerChartLive.Services.Login.DisconnectReason.ManualLoginConnectButton);

                // LoginDialog_FormClosing later compares LoginType with Full to decide the visitor
                // fallback.
                GlobalFlags.LoginType = AppLoginType.Silent;

                ServerLogger.Instance.LogAction(ServerLogMessageType.ManualLoginButtonPress, "", "");

                // The rest of the dialog's state changes happen through these callbacks, not in
                // this method.
                LoginService.Instance.Login(new DelLoginStarted(HandleLoginStarted), new DelLoginStatusChanged(HandleLoginStatusChanged), new DelInvalidCredentials(HandleInvalidCredentials)
                    , new DelShowMessage(HandleShowMessage), new DelShowMessageWithAction(HandleShowMessageWithAction)
                    , new DelLoginCancelled(HandleLoginCancelled), new DelLoginFinished(HandleLoginFinished));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                _connectButton.Enabled = true;
            }
        }

        void BtnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling mid-login sets _canClose to false. The button's DialogResult of Cancel
            // would otherwise close the modal dialog, and FormClosing refuses that close until
            // HandleLoginCancelled sets _canClose back to true.
            if (_isConnecting)
            {
                _isConnecting = false;

                _canClose = false;

                // Disabled so the user cannot press cancel twice while LoginService is cancelling.
                _cancelButton.Enabled = false;
                LoginService.Instance.CancelLogin();
            }
            else
            {
                // When no login is running, the dialog closes with Cancel and FormClosing works
                // out the visitor flags.
                _canClose = true;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        void ResetPasswordLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ForgetPasswordDialog forgetPasswordDialog = new ForgetPasswordDialog();

            // If the reset succeeds, the new password goes into the field, and its TextChanged
            // handler re-checks the connect button.
            if (forgetPasswordDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                _passwordTextBox.Text = forgetPasswordDialog.Password;
            }
        }

        void SettingsButton_Clicked(object sender, EventArgs e)
        {
            TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.InternetSettings);
        }

        /// <summary>
        /// The title-bar close goes through the same cancel logic, so closing during a login
        /// cancels the login instead of closing the dialog.
        /// </summary>
        protected override void CloseClicked(object sender, EventArgs e)
        {
            BtnCancel_Click(sender, e);
        }

        #endregion

        #region LoginHandlers

        void HandleLoginCancelled(bool loginAlreadyInProgress)
        {
            // If a login is already in progress elsewhere, the dialog closes at once with
            // _forceClose set, which bypasses the close guard and the visitor logic in
            // FormClosing.
            if (loginAlreadyInProgress)
            {
                _forceClose = true;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                _canClose = true; // set as soon as the login is cancelled, so the flag is set even if ExitConnectingMode raises an exception

                _isConnecting = false;

                TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.Stop();
                // Must run before EnterPauseLoginMode, because ExitConnectingMode re-enables the
                // connect button and pause mode then disables it again.
                ExitConnectingMode();

                _failedAttempts++;
                if (_failedAttempts > AllowedFailureAttempts)
                    EnterPauseLoginMode();
            }
        }

        /// <summary>
        /// The flags are reset before the handle check, so they hold even if the form is already
        /// gone. Closing with OK makes FormClosing skip the visitor fallback.
        /// </summary>
        void HandleLoginFinished()
        {
            _isConnecting = false;
            _canClose = true;

            if (this.IsHandleCreated == false || this.IsDisposed)
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void HandleLoginStarted()
        {
            if (this.IsHandleCreated == false || this.IsDisposed)
                return;

            _isConnecting = true;
            _canClose = false;

            // Cancel stays disabled until HandleLoginStatusChanged receives the Offline status.
            _cancelButton.Enabled = false;
            EnterConnectingMode();

            // The trimmed credentials are stored in the application properties and written out at
            // once, so Load fills them in next time.
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName = _userNameTextBox.Text.Trim();
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = _passwordTextBox.Text.Trim();

            clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);

            ServerLogger.Instance.Application_UserName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
            ServerLogger.Instance.Application_Language = GlobalFlags.ApplicationLanguageString;
            ServerLogger.Instance.Application_Version = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationVersion;

            // Processes pending window messages so the locked state is painted before the login
            // goes on.
            Application.DoEvents();
        }

        /// <summary>
        /// Undoes EnterConnectingMode and hides the status row by setting the height back to 250.
        /// The connect button comes back only if both fields are non-blank, and the pause timer is
        /// not checked here.
        /// </summary>
        void ExitConnectingMode()
        {
            ApplicationStateService.Instance.IsConnectedToInternet = false;
            _userNameTextBox.Enabled = true;
            _passwordTextBox.Enabled = true;
            _statusLabel.Text = "";

            _connectButton.Enabled = IsValidInput();

            _cancelButton.Enabled = true;
            _resetPasswordLinkLabel.Links[0].Enabled = true;
            this.Height = 250;

            Application.DoEvents();
        }

        /// <summary>
        /// Locks the inputs and grows the form to 280 so the status label, placed below the
        /// buttons, becomes visible.
        /// </summary>
        void EnterConnectingMode()
        {
            ApplicationStateService.Instance.IsConnectedToInternet = true;
            _userNameTextBox.Enabled = false;
            _passwordTextBox.Enabled = false;
            _statusLabel.Text = TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsPlayBrowseTtl.GetText(), 7);
            _connectButton.Enabled = false;
            _resetPasswordLinkLabel.Links[0].Enabled = false;
            this.Height = 280;

            Application.DoEvents();
        }

        void EnterPauseLoginMode()
        {
            // The translated text is used as a format string, with the remaining seconds as its
            // only argument.
            _statusLabel.Text = string.Format(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AutoUpdatesSettingBtnChk.GetText(), 26), CalculatePauseDurationInSeconds());
            _connectButton.Enabled = false;
            this.Height = 280;

            Application.DoEvents();

            // Ticks once a second, and each tick shortens the remaining pause by one second.
            _pauseTimer = new System.Windows.Forms.Timer();
            _pauseTimer.Interval = 1000;
            _pauseTimer.Tick += new EventHandler(Timer_Tick);
            _pauseTimer.Enabled = true;
        }

        /// <summary>
        /// On the fourth failure the pause is 6 seconds, so ticks 1 to 5 show 5 down to 1. Tick 6
        /// gives 0, which stops and disposes the timer, resets _pauseTicks and unlocks the inputs.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            _pauseTicks++;

            int intTimeLeft = CalculatePauseDurationInSeconds();
            if (intTimeLeft < 1)
            {
                _pauseTimer.Enabled = false;

                _pauseTimer.Tick -= new EventHandler(Timer_Tick);
                _pauseTimer.Dispose();
                _pauseTimer = null;
                _pauseTicks = 0;

                ExitConnectingMode();
                return;
            }

            _statusLabel.Text = string.Format(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AutoUpdatesSettingBtnChk.GetText(), 26), intTimeLeft);

            Application.DoEvents();
        }

        int CalculatePauseDurationInSeconds()
        {
            // (_failedAttempts - 2) * 3 - _pauseTicks. For example, 3 failures and 1 tick gives 3
            // - 1 = 2 seconds left.
            int seconds = (_failedAttempts - AllowedFailureAttempts) * BaseLoginPauseDuration - _pauseTicks;
            return seconds;
        }

        void HandleLoginStatusChanged(string msg)
        {
            if (this.IsHandleCreated == false || this.IsDisposed)
                return;

            // The Offline status text is not shown. It only enables cancel again, which
            // HandleLoginStarted had disabled. Every other status text is shown in the status
            // label.
            if (msg == LoginStatus.Offline.ToString())
            {
                _cancelButton.Enabled = true;
            }
            else
            {
                _statusLabel.Text = msg;
                Application.DoEvents();
            }
        }

        void HandleInvalidCredentials()
        {
            // Clears the saved password in memory and in the field, so the connect button stays
            // disabled until a new password is typed.
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = "";
            _passwordTextBox.Text = "";

            WrongPasswordMessageDialog dlg = new WrongPasswordMessageDialog(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodCommonMessagesttl.GetText(), 25));
            // The wrong-password dialog is owned by the main form, and choosing OK opens the
            // forgot-password dialog.
            if (dlg.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
            {
                ForgetPasswordDialog forgetPasswordDialog = new ForgetPasswordDialog();
                forgetPasswordDialog.ShowDialog(this);
            }

            // An invalid password counts as a failed attempt and can start the pause.
            HandleLoginCancelled(false);
        }

        void HandleShowMessage(string msg, MessageBoxType msgType)
        {
            if (this.IsHandleCreated == false || this.IsDisposed)
                return;

            // Each message type gets the same translated title, and any type not listed here shows
            // nothing.
            switch (msgType)
            {
                case MessageBoxType.Error:
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsOnCheckedTtl.GetText(), 11), "", msg), this, false);
                    break;
                case MessageBoxType.Warning:
                    MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsOnCheckedTtl.GetText(), 11), "", msg), this, false);
                    break;
                case MessageBoxType.Question:
                    MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsOnCheckedTtl.GetText(), 11), "", msg), this, false);
                    break;
                case MessageBoxType.YesNoQuestion:
                    MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsOnCheckedTtl.GetText(), 11), "", msg), this, false);
                    break;
                case MessageBoxType.Success:
                    MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsOnCheckedTtl.GetText(), 11), "", msg), this, false);
                    break;
                default:
                    break;
            }
        }

        void HandleShowMessageWithAction(string message, string btnText, string link)
        {
            if (this.IsHandleCreated == false || this.IsDisposed)
                return;

            // Shows a yes/no box with the given button text. The link is opened only if the user
            // chooses Yes and BaseHttp.FormatUrl returns a non-empty URL.
            DialogResult result = MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertsOnCheckedTtl.GetText(), 11), "", message, btnText, TcTextTranslation.ArabizingFormText(TextUIChart.TBC_HoodMainSettings_AlertSpecialSettings.GetText(), 9)), this, false);

            string url = BaseHttp.FormatUrl(link);

            if (string.IsNullOrEmpty(url) == false && result == DialogResult.Yes)
            {
                OpenLinkInBrowserService.Instance.OpenLinkDirectly(url);
            }
        }
        #endregion

        #region Validations

        void ValidateBtnConnect()
        {
            // While a pause is running, the connect button stays disabled whatever the input.
            bool timerIsOn = (_pauseTimer != null && _pauseTimer.Enabled);
            if (timerIsOn)
                _connectButton.Enabled = false;
            else
            {
                _connectButton.Enabled = IsValidInput();
            }
        }

        /// <summary>
        /// Both fields are trimmed first, so a password of only spaces counts as empty and keeps
        /// the connect button disabled.
        /// </summary>
        bool IsValidInput()
        {
            string userName = _userNameTextBox.Text.Trim();
            string password = _passwordTextBox.Text.Trim();

            bool userNameIsValid = !string.IsNullOrEmpty(userName);
            bool passwordIsValid = !string.IsNullOrEmpty(password);

            return (userNameIsValid && passwordIsValid);
        }
        #endregion

        #region Designer Generated Code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so the base class still cleans up if
            // components.Dispose throws.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LoginPanel
            // 
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(556, 246);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Creates the controls and places each one relative to the one above it. The user name
        /// text box is 24 below its label, the password label is 10 below that box, and the buttons
        /// are 40 below the password box.
        /// </summary>
        void InitDesigner()
        {
            _userNameLabel = new CustomLabel();
            _userNameTextBox = new CustomTextBox();
            _passwordLabel = new CustomLabel();
            _passwordTextBox = new CustomTextBox();
            _connectButton = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            _cancelButton = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            _resetPasswordLinkLabel = new CustomLinkLabel();
            _statusLabel = new CustomLabel();
            this.SuspendLayout();

            // 
            // _userNameLabel
            // 
            _userNameLabel.AutoSize = true;
            _userNameLabel.BackColor = System.Drawing.Color.Transparent;
            _userNameLabel.Location = new System.Drawing.Point(25, base.TitleHeight + 20);
            _userNameLabel.NonResizableFont = true;
            // 
            // _userNameTextBox
            // 
            _userNameTextBox.Location = new System.Drawing.Point(_userNameLabel.Left, _userNameLabel.Top + 24);
            _userNameTextBox.Size = new System.Drawing.Size(350, 24);
            _userNameTextBox.NonResizableFont = true;
            _userNameTextBox.TextBox_TextChanged += new EventHandler(TxtUserName_TextChanged);
            // 
            // _passwordLabel
            // 
            _passwordLabel.AutoSize = true;
            _passwordLabel.BackColor = Color.Transparent;
            _passwordLabel.Location = new System.Drawing.Point(_userNameLabel.Left, _userNameTextBox.Bottom + 10);
            _passwordLabel.NonResizableFont = true;
            // 
            // _passwordTextBox
            // 
            _passwordTextBox.Location = new System.Drawing.Point(_userNameLabel.Left, _passwordLabel.Top + 24);
            _passwordTextBox.Size = _userNameTextBox.Size;
            _passwordTextBox.NonResizableFont = true;
            _passwordTextBox.TextBox_TextChanged += new EventHandler(TxtPassword_TextChanged);
            // 
            // _connectButton
            // 
            _connectButton.Location = new System.Drawing.Point(_userNameLabel.Left, _passwordTextBox.Bottom + 40);
            _connectButton.Size = new System.Drawing.Size(75, 26);
            _connectButton.NonResizableFont = true;
            _connectButton.Click += new EventHandler(BtnConnect_Click);
            // 
            // _cancelButton
            // 
            _cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _cancelButton.Location = new System.Drawing.Point(_connectButton.Right + 10, _connectButton.Top);
            _cancelButton.Size = _connectButton.Size;
            _cancelButton.NonResizableFont = true;
            _cancelButton.Click += new EventHandler(BtnCancel_Click);
            // 
            // _resetPasswordLinkLabel
            // 
            _resetPasswordLinkLabel.AutoSize = false;
            _resetPasswordLinkLabel.BackColor = Color.Transparent;
            _resetPasswordLinkLabel.LinkBehavior = LinkBehavior.NeverUnderline;
            _resetPasswordLinkLabel.Size = new System.Drawing.Size((GlobalFlags.IsArabic? 120: 145), 20);
            // Right-aligned from the form width set in the constructor. For a non-Arabic form 400
            // wide, this gives 400 - 25 - 145 = 230.
            _resetPasswordLinkLabel.Location = new System.Drawing.Point(this.Width - 25 - _resetPasswordLinkLabel.Width, _cancelButton.Top + 4);
            _resetPasswordLinkLabel.NonResizableFont = true;
            _resetPasswordLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(ResetPasswordLinkLabel_LinkClicked);
            // 
            // _statusLabel
            // 
            _statusLabel.BackColor = Color.Transparent;
            _statusLabel.Location = new System.Drawing.Point(25, _cancelButton.Bottom + 15);
            // The status label spans the form with a 25-pixel margin on each side, so it is 400 -
            // 50 = 350 wide.
            _statusLabel.Size = new System.Drawing.Size(Width - _statusLabel.Location.X * 2, 18);
            _statusLabel.NonResizableFont = true;
            //
            //LoginDialog
            //
            this.AcceptButton = _connectButton;
            this.CancelButton = _cancelButton;
            this.Controls.Add(_userNameLabel);
            this.Controls.Add(_userNameTextBox);
            this.Controls.Add(_passwordLabel);
            this.Controls.Add(_passwordTextBox);
            this.Controls.Add(_connectButton);
            this.Controls.Add(_cancelButton);
            this.Controls.Add(_statusLabel);
            this.Controls.Add(_resetPasswordLinkLabel);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
