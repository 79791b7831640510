/*
 * Collects a full name, email and mobile number for a new account, checks them locally, and then
 * asks the account service whether the email and mobile are already in use before requesting a
 * one-time password. Clicking Forward runs the three validators in order. It then runs both
 * existence checks on a background thread and marshals the results back to the main form. If both
 * are free, RequestOTP makes a second background call. On success it raises VerifiedDataRequested
 * with the resend timeout. Cancel, or an expired session in any response, raises CancelRequested
 * instead. The layout is built in code in the constructor and mirrored for Arabic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartAccount;
using TickerChartLive.Views.Controls.CountryCodeAndMobileNumber;

namespace TickerChartLive.Views.Controls.TickerChartAccount
{
    public class AddPersonalInformationControl : UserControl
    {
        #region Events
        /// <summary>
        /// Raised by the Cancel button and whenever a server response reports an expired session;
        /// always raised on the UI thread.
        /// </summary>
        public event CancelEventHandler CancelRequested;
        /// <summary>
        /// Raised only after the email and mobile are both reported unused and the OTP request
        /// succeeds.
        /// </summary>
        public event VerifiedDataEventHandler VerifiedDataRequested;
        #endregion
        #region Delegates
        public delegate void CancelEventHandler();
        /// <summary>
        /// countryCode is passed as an empty string when the selector held "+000"; mobile is the
        /// number without its country code.
        /// </summary>
        public delegate void VerifiedDataEventHandler(int resendOTPTimeout, string countryCode, string mobile);
        #endregion
        #region Fields
        private CustomLoadingPanel customLoadingPanel1;
        private CustomLabel lblSubTitle;
        private CustomLabel lblName;
        private CustomTextBox txtName;
        private CustomLabel lblEmail;
        private CustomTextBox txtEmail;
        private CustomLabel lblMobile;
        private CountryCodeAndMobileNumberControl countryCodeAndMobileNumberControl1;
        private CustomFlatButton btnForward;
        private CustomFlatButton btnCancel;
        private IContainer components;
        #endregion
        #region Properties
        /// <summary>
        /// Exposes the Forward button so a container can make it the default button, which routes
        /// Enter to BtnOk_Click.
        /// </summary>
        public Button AcceptButton { get { return btnForward; } }
        #endregion
        #region Init
        public AddPersonalInformationControl()
        {
            // Must run first: it sets Size to 500x260, and InitDesigner reads Width and Height to
            // size the loading panel and place the buttons.
            InitializeComponent();
            InitDesigner();
            this.SetControlsText();
            // Runs last so it mirrors the final positions set by InitDesigner.
            this.UpdateLayout();
        }


        private void InitDesigner()
        {
            this.customLoadingPanel1 = new CustomLoadingPanel();

            this.lblSubTitle = new CustomLabel();

            this.lblName = new CustomLabel();
            this.txtName = new CustomTextBox();

            this.lblEmail = new CustomLabel();
            this.txtEmail = new CustomTextBox();

            this.lblMobile = new CustomLabel();
            this.countryCodeAndMobileNumberControl1 = new CountryCodeAndMobileNumberControl(false);

            this.btnForward = new CustomFlatButton();
            this.btnCancel = new CustomFlatButton();

            this.SuspendLayout();

            this.customLoadingPanel1.Location = new Point(0, 0);
            // Covers the whole control; because it is added to Controls first, it sits at the
            // front of the z-order over the inputs.
            this.customLoadingPanel1.Size = new System.Drawing.Size(Width, Height);

            this.lblSubTitle.BackColor = Color.Transparent;
            this.lblSubTitle.Location = new Point(15, 20);
            this.lblSubTitle.Size = new Size(Width - 20, 21);
            this.lblSubTitle.NonResizableFont = true;

            //Full Name
            this.lblName.BackColor = Color.Transparent;
            // Rows stack with 30px gaps: subtitle top 20 (bottom 41), name label top 71 (bottom
            // 92), email label top 122 (bottom 143), mobile label top 173.
            this.lblName.Location = new Point(this.lblSubTitle.Left + 10, this.lblSubTitle.Bottom + 30);
            this.lblName.Size = new Size(100, 21);
            this.lblName.NonResizableFont = true;

            this.txtName.BackColor = Color.Transparent;
            // Each input sits 2px above its label so the 24px-high box lines up with the 21px
            // label; the name label spans x 25 to 125, so the box starts at 135.
            this.txtName.Location = new Point(this.lblName.Right + 10, this.lblName.Top - 2);
            // 500 - 125 - 30 = 345 wide, the same width the mobile control is given below.
            this.txtName.Size = new Size(Width - this.lblName.Right - 30, 24);
            this.txtName.NonResizableFont = true;

            //Email
            this.lblEmail.BackColor = Color.Transparent;
            this.lblEmail.Location = new Point(this.lblSubTitle.Left + 10, this.lblName.Bottom + 30);
            this.lblEmail.Size = new Size(100, 21);
            this.lblEmail.NonResizableFont = true;

            this.txtEmail.BackColor = Color.Transparent;
            this.txtEmail.Location = new Point(this.txtName.Left, this.lblEmail.Top - 2);
            // lblEmail.Right equals lblName.Right (125), so this box is also 345 wide.
            this.txtEmail.Size = new Size(Width - this.lblEmail.Right - 30, 24);
            this.txtEmail.NonResizableFont = true;

            //Mobile
            this.lblMobile.BackColor = Color.Transparent;
            this.lblMobile.Location = new Point(this.lblSubTitle.Left + 10, this.lblEmail.Bottom + 30);
            this.lblMobile.Size = new Size(100, 21);
            this.lblMobile.NonResizableFont = true;

            this.countryCodeAndMobileNumberControl1.BackColor = Color.Transparent;
            this.countryCodeAndMobileNumberControl1.Location = new Point(this.txtEmail.Left, this.lblMobile.Top - 2);
            this.countryCodeAndMobileNumberControl1.Size = new Size(345, 26);

            //BtnForward
            this.btnForward.Size = new Size(70, 23);
            // At construction Location is (0,0), so Right is 500 and Bottom is 260. X = 500 - 70 -
            // 70 - 20 = 340 and Y = 260 - 23 - 10 = 227, leaving room for Cancel to its right.
            this.btnForward.Location = new Point(Right - this.btnForward.Width - this.btnForward.Width - 20,
                Bottom - this.btnForward.Height - 10);
            this.btnForward.NonResizableFont = true;
            this.btnForward.Click += new EventHandler(this.BtnOk_Click);


            //BtnCancel
            this.btnCancel.Size = new Size(70, 23);
            // Cancel lands at x 420, so its right edge is 490.
            this.btnCancel.Location = new Point(this.btnForward.Right + 10, this.btnForward.Top);
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);

            this.Controls.Add(this.customLoadingPanel1);
            this.Controls.Add(this.lblSubTitle);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.countryCodeAndMobileNumberControl1);
            this.Controls.Add(this.btnForward);
            this.Controls.Add(this.btnCancel);
            // Passing false applies the pending layout without forcing an immediate layout pass.
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Texts are resolved once, at construction, through the translation service.
        /// </summary>
        private void SetControlsText() {
            this.lblSubTitle.Text = TcTextTranslation.ArabizingFormText(TcCompositionTexts.PleaseCompleteYourInformation, 5);

            this.lblName.Text = TcTextTranslation.ArabizingFormText(TcCompositionTexts.FullName, 6);
            this.lblEmail.Text = TcTextTranslation.ArabizingFormText(TcCompositionTexts.Email, 7);
            this.lblMobile.Text = TcTextTranslation.ArabizingFormText(TcCompositionTexts.Mobile, 8);

            this.btnForward.Text = TcTextTranslation.ArabizingFormText(TcCompositionTexts.Forward, 9);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText(TcCompositionTexts.Cancel, 10);
        }

        private void UpdateLayout()
        {
            // Only in Arabic mode: each child is mirrored horizontally with newX = Width - width -
            // oldX. For example, txtName at 135 (width 345) moves to 20. Forward moves from 340 to
            // 90 and Cancel from 420 to 10, so Cancel ends up on the left.
            if (!Common.GlobalFlags.IsArabic) {
                return;
            }

            foreach (Control control in this.Controls) {
                control.Location = new Point(this.Width - control.Width - control.Left, control.Top);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Trims before both checks, so "  Al " becomes "Al" (length 2) and fails with
        /// NameIsTooSmall. The message stays empty on success.
        /// </summary>
        private bool IsValidFullName(out string message) {
            message = string.Empty;
            string fullName = this.txtName.Text.Trim();

            if (string.IsNullOrEmpty(fullName)) {
                message = TcTextTranslation.ArabizingFormText(TcCompositionTexts.PleaseEnterFullName, 35);
                return false;
            }

            if (fullName.Length < 4) {
                message = TcTextTranslation.ArabizingFormText(TcCompositionTexts.NameIsTooSmall, 38);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty input gets its own message; the format check itself is left to ValidatorUtils.
        /// </summary>
        private bool IsValidEmail(out string message) {
            message = string.Empty;
            string email = this.txtEmail.Text.Trim();

            if (string.IsNullOrEmpty(email)) {
                message = TcTextTranslation.ArabizingFormText(TcCompositionTexts.PleaseEnterEmail, 36);
                return false;
            }

            if (!Common.ValidatorUtils.IsValidEmail(email)) {
                message = TcTextTranslation.ArabizingFormText(TcCompositionTexts.InvalidEmail, 16);
                return false;
            }
            return true;
        }
        /// <summary>
        /// The mobile number is not trimmed here, unlike name and email.
        /// </summary>
        private bool IsValidMobile(out string message) {
            message = string.Empty;
            string mobile = this.countryCodeAndMobileNumberControl1.MobileNumber;

            if (string.IsNullOrEmpty(mobile)){
                message = TcTextTranslation.ArabizingFormText(TcCompositionTexts.PleaseEnterMobileNumber, 37);
                return false;
            }

            string countryCode = this.countryCodeAndMobileNumberControl1.CountryCode;
            string mobileMSISD = mobile;
            // "+000" skips the prefix, so the number is validated as entered. Otherwise "+962" and
            // "791234567" become "962791234567" before the check.
            if (countryCode != "+000")
            {
                mobileMSISD = string.Format("{0}{1}", countryCode.TrimStart('+'), mobile);
            }
            if (!Common.ValidatorUtils.IsValidMobileNumberWithCountryCode(mobileMSISD))
            {
                message = TcTextTranslation.ArabizingFormText(TcCompositionTexts.InvalidMobileNumber, 18);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the selector values on the UI thread before starting the background work. The
        /// server-formatted mobile, its MD5 hash and a timestamp in seconds are passed to the
        /// send-OTP call.
        /// </summary>
        private void RequestOTP()
        {
            string countryCode = this.countryCodeAndMobileNumberControl1.CountryCode;
            string mobile = this.countryCodeAndMobileNumberControl1.MobileNumber;
            string mobileServer = TickerChartAccountService.Instance.GetServerFormattedMobile(countryCode, mobile);
            string mobileMD5 = Common.CryptographyUtils.ComputeMD5(mobileServer);
            string timeStamp = TickerChartAccountService.Instance.TimeStampInSeconds;

            this.customLoadingPanel1.ShowLoadingImage();
            // The MethodInvoker's BeginInvoke runs the blocking service call off the UI thread;
            // the inner MainForm.BeginInvoke brings the result back before any control is touched.
            new MethodInvoker(() =>
            {
                var result = TickerChartAccountService.Instance.CreateAccoundSendOTPOnCurrentThread(false, mobileServer, mobileMD5, timeStamp);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    this.customLoadingPanel1.HideLoadingImage();
                    // On a failed response the loading panel is already hidden; only an expired
                    // session goes further and closes the flow through CancelRequested.
                    if (!TickerChartAccountService.Instance.ValidateResponse(result, this,true)){
                        if (result.IsSessionExpired) {
                            if (this.CancelRequested != null) {
                                this.CancelRequested();
                            }
                        }

                        return;
                    }

                    // Assumes a successful response carries a SendOTPResponse in Data.
                    int resendOTPTimeout = ((Loaders.TickerChartAccount.Response.SendOTPResponse) result.Data).ResendTimeout;
                    // The captured local is changed only for the event, so subscribers receive an
                    // empty code rather than "+000".
                    if (countryCode == "+000") {
                        countryCode = "";
                    }
                    
                    if (this.VerifiedDataRequested != null)
                    {
                        this.VerifiedDataRequested(resendOTPTimeout, countryCode, mobile);
                    }
                }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Name and email getters return trimmed text, matching what the validators checked.
        /// </summary>
        public string GetEmail() {
            return this.txtEmail.Text.Trim();
        }
        public string GetFullName()
        {
            return this.txtName.Text.Trim();
        }


        /// <summary>
        /// Mobile and country code come straight from the selector control, untrimmed.
        /// </summary>
        public string GetMobile(){
            return this.countryCodeAndMobileNumberControl1.MobileNumber;
        }
        public string GetCountryCode()
        {
            return this.countryCodeAndMobileNumberControl1.CountryCode;
        }

        /// <summary>
        /// Maps a dial code to a two-letter lowercase code, e.g. "+962" gives "jo". Any code not
        /// listed, including "+000", falls through to "uk".
        /// </summary>
        public string GetSelectedCountry()
        {
            var countryCode = this.GetCountryCode();
            switch (countryCode) {
                case "+218":
                    {
                        return "ly";
                    }

                case "+249":
                    {
                        return "sd";
                    }
                case "+213":
                    {
                        return "dz";
                    }
                case "+964":
                    {
                        return "iq";
                    }
                case "+961":
                    {
                        return "lb";
                    }
                case "+962":
                    {
                        return "jo";
                    }
                case "+963":
                    {
                        return "sy";
                    }
            }
            return "uk";
        }

        #endregion

        #region Events Handling
        /// <summary>
        /// Validation stops at the first failure, so only one message is shown: name, then email,
        /// then mobile.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            string message;
            if (!this.IsValidFullName(out message))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcCompositionTexts.ValidationError, 0), "", message), this);
                return;
            }

            if (!this.IsValidEmail(out message)) {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcCompositionTexts.ValidationError, 0), "", message), this);
                return;
            }

            if (!this.IsValidMobile(out message)) {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcCompositionTexts.ValidationError, 0), "", message), this);
                return;
            }

            // The loading image stays up across both existence checks and is shown again by
            // RequestOTP.
            this.customLoadingPanel1.ShowLoadingImage();
            var countryCode = this.GetCountryCode();
            string mobileServer = TickerChartAccountService.Instance.GetServerFormattedMobile(countryCode, this.GetMobile());
            string email = this.txtEmail.Text.Trim();
            
            new MethodInvoker(() =>
            {
                var emailResult =
                    TickerChartAccountService.Instance.CheckEmailIfAlreadyUsedOnCurrentThread(
                        email);
                // Stays null when the email check does not succeed, because the mobile check is
                // then never sent.
                Loaders.TickerChartAccount.Response.TickerChartAccountRespone mobileResult = null;
                if (emailResult.IsSuccess)
                {
                    mobileResult = TickerChartAccountService.Instance.CheckMobileIfAlreadyUsedOnCurrentThread(mobileServer);
                }
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    this.customLoadingPanel1.HideLoadingImage();
                    // The email response is validated before the mobile one, and each failure
                    // returns early.
                    if (!TickerChartAccountService.Instance.ValidateResponse(emailResult,this, true)) {
                        if (emailResult.IsSessionExpired) {
                            if (this.CancelRequested != null) {
                                this.CancelRequested();
                            }
                        }

                        return;
                    }

                    if (!TickerChartAccountService.Instance.ValidateResponse(mobileResult,this, true)) {
                        if (mobileResult.IsSessionExpired) {
                            if (this.CancelRequested != null) {
                                this.CancelRequested();
                            }
                        }
                        return;
                    }

                    // Email is checked before mobile, so when both already exist only the email
                    // message appears.
                    if (((Loaders.TickerChartAccount.Response.CheckIfExistResponse)emailResult.Data).IsExist)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcCompositionTexts.ValidationError, 0), "", TcTextTranslation.ArabizingFormText(TcCompositionTexts.EmailIsReplicated, 17)), this);
                        return;
                    }

                    if (((Loaders.TickerChartAccount.Response.CheckIfExistResponse)mobileResult.Data).IsExist)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcCompositionTexts.ValidationError, 0), "", TcTextTranslation.ArabizingFormText(TcCompositionTexts.MobileIsReplicated, 19)), this);
                        return;
                    }

                    // Starts the OTP request, which re-reads the values from the controls rather
                    // than reusing the ones captured above.
                    this.RequestOTP();
                }));
            }).BeginInvoke(null, null);
        }

        private void BtnCancel_Click(object sender, EventArgs e) {
            if (this.CancelRequested != null) {
                this.CancelRequested();
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the components container. The child controls in Controls are disposed by the
        /// base UserControl.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 500x260 size set here is the reference size for every position computed in
        /// InitDesigner and UpdateLayout.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 260);
        }
        #endregion
    }
}
