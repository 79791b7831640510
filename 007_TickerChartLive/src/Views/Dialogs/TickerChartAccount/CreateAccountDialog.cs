/*
 * Runs account creation as a three-step wizard inside one dialog: user name and password, then
 * personal information, then mobile verification. Each step is a child control placed at (0,
 * TitleHeight) and hidden at first; the step controls raise events, and the handlers here switch
 * which one is visible and point AcceptButton at the visible step's button. After the mobile is
 * verified, the collected data is sent to TickerChartAccountService on a background thread while a
 * loading panel shows, and the result is handled back on the UI thread through the main form.
 * Cancel from any step closes with Cancel; a successful creation stores the credentials in the
 * login settings and closes with OK.
 */
namespace TickerChartLive.Views.Dialogs.TickerChartAccount
{
    using Common;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.Forms;
    using TickerChartLive;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Controls.TickerChartAccount;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.TickerChartAccount;

    /// <summary>
    /// This Dialog will appear to allow the User to create a Ticker Chart Account
    /// </summary>
    public class CreateAccountDialog : FlatDialog
    {
        #region Fields
        private CustomLoadingPanel _loadingPanel;
        private AddUserNameAndPasswordDetailsControl _AddUserNameAndPasswordDetailsControl;
        private AddPersonalInformationControl _AddPersonalInfoControl;
        private VerifyMobilControl _VerifyMobileControl;
        private IContainer components;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateAccountDialog"/> class.
        /// </summary>
        public CreateAccountDialog()
        {
            #region TickerChart_Auto_Obfuscation

            TickerChart_Auto_Obfuscation_Code.Black_TickerChart_Auto_Obfuscation();

            #endregion
            InitializeComponent();
            InitDesinger();
            SetControlsText();
            UpdateLayout();
            // The first step becomes visible only when the dialog is shown, not in the
            // constructor.
            Shown += CreateAccountDialog_Shown;
        }
        

        #endregion

        #region Method
        private void InitDesinger()
        {
            // loadingPanel
            _loadingPanel = new CustomLoadingPanel();
            // loadingPanel

            // _AddUserNameAndPasswordDetailsControl
            _AddUserNameAndPasswordDetailsControl = new AddUserNameAndPasswordDetailsControl();
            _AddUserNameAndPasswordDetailsControl.BackColor = System.Drawing.Color.Transparent;
            _AddUserNameAndPasswordDetailsControl.Location = new System.Drawing.Point(0, TitleHeight);
            // All three steps start hidden; the event handlers below decide which one shows.
            _AddUserNameAndPasswordDetailsControl.Visible = false;
            _AddUserNameAndPasswordDetailsControl.RegisterDataRequested += AddUserNameAndPasswordDetailsControl_RegisterDataRequested;
            _AddUserNameAndPasswordDetailsControl.CancelRequested += AddUserNameAndPasswordDetailsControl_CancelRequested;
            // _AddUserNameAndPasswordDetailsControl

            // _AddPersonalInfoControl
            _AddPersonalInfoControl = new AddPersonalInformationControl();
            _AddPersonalInfoControl.BackColor = System.Drawing.Color.Transparent;
            _AddPersonalInfoControl.Location = new System.Drawing.Point(0, TitleHeight);
            _AddPersonalInfoControl.Visible = false;
            _AddPersonalInfoControl.CancelRequested += AddPersonalInfoControl_CancelRequested;
            _AddPersonalInfoControl.VerifiedDataRequested += AddPersonalInfoControl_VerifiedDataRequested;
            // _AddPersonalInfoControl

            // VerifyMobileControl
            _VerifyMobileControl = new VerifyMobilControl(VerfiyMobileOwner.CreateAccount);
            _VerifyMobileControl.BackColor = System.Drawing.Color.Transparent;
            _VerifyMobileControl.Location = new System.Drawing.Point(0, TitleHeight);
            _VerifyMobileControl.Visible = false;
            _VerifyMobileControl.EditMobileRequested += VerifyMobileControl_EditMobileRequested;
            // Besides verification and cancel, this control raises EditMobileRequested, which
            // sends the user back to the personal-information step.
            _VerifyMobileControl.MobileVerifiedRequested += VerifyMobileControl_VerifiedDataRequested;
            _VerifyMobileControl.CancelRequested += VerifyMobileControl_CancelRequested;
            // VerifyMobileControl

            SuspendLayout();

            // loadingPanel
            _loadingPanel.Location = new System.Drawing.Point(0, TitleHeight);
            // Fixed 550x240 area below the title bar, covering the step region while a request
            // runs.
            _loadingPanel.Size = new System.Drawing.Size(550, 240);
            // loadingPanel


            Controls.Add(_loadingPanel);
            Controls.Add(_AddUserNameAndPasswordDetailsControl);
            Controls.Add(_AddPersonalInfoControl);
            Controls.Add(_VerifyMobileControl);


            // ResumeLayout(false) resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText(enTxt_TickerChartAccount.CreateTcAccount.GetDescription(), 0);
        }

        /// <summary>
        /// Update the layout for all components by calling the method updating Controls Location
        /// </summary>
        private void UpdateLayout()
        {
          // Mirrors each child horizontally: X becomes Width − control width − X, so the steps
          // placed at X = 0 move against the right edge.
          if (!GlobalFlags.IsArabic) return;

          foreach (Control control in Controls)
            control.Location = new System.Drawing.Point(Width - control.Width - control.Left, control.Top);

        }
        #endregion

        #region Events
        /// <summary>
        /// Ccreate Account Dialog Shown
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The event args.</param>
        private void CreateAccountDialog_Shown(object sender, EventArgs e)
        {
            _AddUserNameAndPasswordDetailsControl.Visible = true;
            // Pressing Enter then clicks the visible step's accept button.
            AcceptButton = _AddUserNameAndPasswordDetailsControl.AcceptButton;
        }

        /// <summary>
        /// AddUserNameAndPasswordDetails Register Data Request.
        /// </summary>
        private void AddUserNameAndPasswordDetailsControl_RegisterDataRequested()
        {
            _AddUserNameAndPasswordDetailsControl.Visible = false;
            _AddPersonalInfoControl.Visible = true;
            // Step 1 to step 2; the user-name control is only hidden and keeps its values, which
            // are read at the end.
            AcceptButton = _AddPersonalInfoControl.AcceptButton;
        }

        /// <summary>
        /// AddUserNameAndPasswordDetails Cancel Request.
        /// </summary>
        private void AddUserNameAndPasswordDetailsControl_CancelRequested()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// AddPersonalInfo Verified Data Request.
        /// </summary>
        /// <param name="resendOTPTimeout">The resend OTP timeout.</param>
        /// <param name="countryCode">The country code.</param>
        /// <param name="mobile">The mobile.</param>
        private void AddPersonalInfoControl_VerifiedDataRequested(int resendOTPTimeout, string countryCode, string mobile)
        {
            // Step 2 to step 3; the verify control receives the resend timeout, country code and
            // mobile carried by the event.
            _AddUserNameAndPasswordDetailsControl.Visible = false;
            _AddPersonalInfoControl.Visible = false;
            _VerifyMobileControl.Visible = true;
            _VerifyMobileControl.ResendOTPTimeout = resendOTPTimeout;
            _VerifyMobileControl.MobileNumber = mobile;
            _VerifyMobileControl.CountryCode = countryCode;
            AcceptButton = _VerifyMobileControl.AcceptButton;
        }

        /// <summary>
        /// AddPersonalInfo Cancel Request.
        /// </summary>
        private void AddPersonalInfoControl_CancelRequested()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// VerifyMobileControl Verified Data Request.
        /// </summary>
        private void VerifyMobileControl_VerifiedDataRequested()
        {
            // All input is read from the step controls here on the UI thread, before the
            // background work starts, because the worker delegate does not touch controls.
            string _username = _AddUserNameAndPasswordDetailsControl.GetUserName();
            string _password = _AddUserNameAndPasswordDetailsControl.GetPassword();
            string _email = _AddPersonalInfoControl.GetEmail();
            string _fullName = _AddPersonalInfoControl.GetFullName();
            string _address = _AddPersonalInfoControl.GetSelectedCountry();
            // The mobile is converted to the server's format from the country code and number
            // entered in step 2.
            string _mobile = TickerChartAccountService.Instance.GetServerFormattedMobile( _AddPersonalInfoControl.GetCountryCode(), _AddPersonalInfoControl.GetMobile());
            // Shown before the request and hidden first thing in the UI callback, whatever the
            // result.
            _loadingPanel.ShowLoadingImage();
            MethodInvoker _invoker = delegate
            {
                // Runs on a thread-pool thread because the delegate is started with BeginInvoke;
                // the call itself is synchronous on that thread.
                var _createAccountResult = TickerChartAccountService.Instance.AddUserOnCurrentThread(_username, _password, _email, _fullName, _address, _mobile);
                // Marshals back to the UI thread through the main form before any control or
                // DialogResult is touched.
                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                {
                    _loadingPanel.HideLoadingImage();
                    if (!TickerChartAccountService.Instance.ValidateResponse(_createAccountResult, this, true))
                    {
                        // On a failed response that is not an expired session, the dialog stays
                        // open on the verification step so the user can try again.
                        if (!_createAccountResult.IsSessionExpired)
                            return;

                        // An expired session closes the dialog with Cancel.
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return;
                    }

                    // On success the new user name and password become the stored login
                    // credentials before the dialog closes with OK.
                    ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName = _username;
                    ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = _password;
                    DialogResult = DialogResult.OK;

                });
            };
            // Starts the delegate asynchronously with no completion callback; the continuation is
            // the MainForm.BeginInvoke call inside it.
            _invoker.BeginInvoke(null, null);
        }

        /// <summary>
        /// VerifyMobileControl Edit Mobile Request.
        /// </summary>
        private void VerifyMobileControl_EditMobileRequested()
        {
            // Back from step 3 to step 2 so the mobile number can be edited; step 2 then resubmits
            // through VerifiedDataRequested.
            _AddUserNameAndPasswordDetailsControl.Visible = false;
            _VerifyMobileControl.Visible = false;
            _AddPersonalInfoControl.Visible = true;
            AcceptButton = _AddPersonalInfoControl.AcceptButton;
        }

        /// <summary>
        /// VerifyMobileControl Cancel Request.
        /// </summary>
        private void VerifyMobileControl_CancelRequested()
        {
            // Cancel at the verification step closes before any account request is made.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region "CodeSpit DesignerHelper"


        /// <summary>
        /// Releases the component container from InitializeComponent on explicit disposal, then the
        /// base form's resources.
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
        /// Sets the 500x300 client size; the Width read by UpdateLayout follows from it, so this
        /// runs before the layout steps.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(500, 300);
        }
        #endregion
    }
}
