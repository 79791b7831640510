/*
 * Runs one step of a forgot-password flow in which the user enters a mobile number and the control
 * confirms it with the account service before an OTP is sent. Continue first checks the number
 * locally, then asks the server on a background thread whether the number exists, then requests
 * the OTP with a second background call. Each server result is marshalled back to the UI thread
 * through the main form's BeginInvoke, and the loading panel covers each wait. Success raises
 * VerifiedDataRequested, while Cancel or an expired session raises CancelRequested. Child
 * positions are fixed pixel values derived from the 500x260 size and are mirrored once for Arabic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.TickerChartAccount.Response;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartAccount;
using TickerChartLive.Views.Controls.CountryCodeAndMobileNumber;


namespace TickerChartLive.Views.Controls.Login
{
    public class ForgetPasswordEnterMobileNumberControl : UserControl
    {
        /// <summary>
        /// Raised only after both the existence check and the OTP request succeed; the first
        /// argument is the resend timeout from the OTP response.
        /// </summary>
        public delegate void VerifiedDataEventHandler(int resendOTPTimeout, String countryCode, String mobile);
        public event VerifiedDataEventHandler VerifiedDataRequested;

        /// <summary>
        /// Raised both by the Cancel button and when either server response reports an expired
        /// session.
        /// </summary>
        public delegate void CancelEventHandler();
        public event CancelEventHandler CancelRequested;

        private CustomLoadingPanel _CustomLoadingPanel;
        private CustomLabel _ForgetPasswordLable;
        private CustomLabel _LabelMobile;
        private CountryCodeAndMobileNumberControl _MobileNumberControl;
        private CustomFlatButton _ButtonContinue;
        CustomFlatButton _ButtonCancel;

        private IContainer components;

        /// <summary>
        /// Exposes the Continue button to callers, typed as Button.
        /// </summary>
        public Button AcceptButton
        {
            get
            {
                return this._ButtonContinue;
            }
        }

        #region Forget Password Enter Mobile Number Control

        /// <summary>
        /// The order matters: InitDesign derives positions from the size set by
        /// InitializeComponent, and UpdateLayout mirrors those positions, so it must run last.
        /// </summary>
        public ForgetPasswordEnterMobileNumberControl()
        {
            InitializeComponent();
            InitDesign();
            SetControlsText();
            UpdateLayout();
        }

        #endregion

        #region Initialization

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(500, 260);
        }

        private void InitDesign()
        {
            // The loading panel is docked to fill the control and is shown only while a server
            // call is pending.
            this._CustomLoadingPanel = new CustomLoadingPanel();

            this._ForgetPasswordLable = new CustomLabel();
            this._LabelMobile = new CustomLabel();
            this._MobileNumberControl = new CountryCodeAndMobileNumberControl(false);
            this._ButtonContinue = new CustomFlatButton();
            this._ButtonCancel = new CustomFlatButton();

            this.SuspendLayout();

            this._CustomLoadingPanel.Dock = DockStyle.Fill;

            this._ForgetPasswordLable.Location = new Point(10, 10);
            // With the 500-pixel width, the heading is 480 wide and spans from x 10 to 490.
            this._ForgetPasswordLable.Size = new Size(this.Width - 20, 40);
            this._ForgetPasswordLable.NonResizableFont = true;
            this._ForgetPasswordLable.Padding = new Padding(7);
            this._ForgetPasswordLable.BackColor = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this._ForgetPasswordLable.TextAlign = ContentAlignment.MiddleLeft;

            this._LabelMobile.BackColor = Color.Transparent;
            this._LabelMobile.Size = new Size(125, 18);
            // The heading's bottom is 10 + 40 = 50, so this label sits at y 110.
            this._LabelMobile.Location = new Point(this.Location.X + 30, this._ForgetPasswordLable.Bottom + 60);
            this._LabelMobile.NonResizableFont = true;

            this._MobileNumberControl.Size = new Size(300, 24);
            // Vertically centres the input on the label: 110 + 18/2 - 24/2 = 107, with x placed 2
            // pixels past the label's right edge.
            this._MobileNumberControl.Location = new Point(this._LabelMobile.Right + 2, this._LabelMobile.Top + this._LabelMobile.Height / 2 - this._MobileNumberControl.Height / 2);

            this._ButtonContinue.Size = new Size(75, 23);
            // At the default location of 0,0, Right is 500 and Bottom is 260, so x = 500 - 75 - 75
            // - 20 = 330 and y = 260 - 33 = 227.
            this._ButtonContinue.Location = new Point(this.Right - this._ButtonContinue.Width - this._ButtonContinue.Width - 20, this.Bottom - (this._ButtonContinue.Height + 10));
            this._ButtonContinue.NonResizableFont = true;
            this._ButtonContinue.Click += this.BtnContinue_Click;
            //
            this._ButtonCancel.Size = new Size(70, 23);
            // Cancel sits 10 pixels right of Continue, at x 415 on the same row.
            this._ButtonCancel.Location = new Point(this._ButtonContinue.Right + 10, this._ButtonContinue.Top);
            this._ButtonCancel.NonResizableFont = true;
            this._ButtonCancel.Click += this.BtnCancel_Click;

            // Added first, the panel is at index 0 of Controls, which is the front of the z-order.
            this.Controls.Add(this._CustomLoadingPanel);

            this.Controls.Add(this._ForgetPasswordLable);
            this.Controls.Add(this._LabelMobile);
            this.Controls.Add(this._MobileNumberControl);
            this.Controls.Add(this._ButtonContinue);
            this.Controls.Add(this._ButtonCancel);

            this.ResumeLayout(false);
        }

        private void SetControlsText()
        {
            // Each caption comes from the translation helper, which takes an Arabic source text
            // and a numeric key.
            this._ForgetPasswordLable.Text = TcTextTranslation.ArabizingFormText("نسيت كلمة المرور", 17);
            this._LabelMobile.Text = TcTextTranslation.ArabizingFormText("موبايل", 18);
            this._ButtonContinue.Text = TcTextTranslation.ArabizingFormText("التالى", 20);
            this._ButtonCancel.Text = TcTextTranslation.ArabizingFormText("إلغاء", 4);
        }

        private void UpdateLayout()
        {
            // Runs only from the constructor, so a later language change does not re-mirror the
            // layout.
            if (Common.GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
                foreach (Control control in this.Controls)
                {
                    // Reflects each x across the width: the mobile label at x 30 and width 125
                    // moves to 500 - 125 - 30 = 345.
                    control.Location = new Point(this.Width - control.Size.Width - control.Location.X, control.Location.Y);
                }
            }
        }

        #endregion

        /// <summary>
        /// Called on the UI thread after the existence check. All control values, the MD5 of the
        /// server-formatted mobile and the timestamp are read here, so the worker never touches
        /// controls.
        /// </summary>
        private void RequestOTP()
        {
            String countryCode = this._MobileNumberControl.CountryCode;
            String mobileNumber = this._MobileNumberControl.MobileNumber;
            String server_mobileInfo = TickerChartAccountService.Instance.GetServerFormattedMobile(countryCode, mobileNumber);
            String mobileMd5 = CryptographyUtils.ComputeMD5(server_mobileInfo);
            String timestamp = TickerChartAccountService.Instance.TimeStampInSeconds;
            //
            this._CustomLoadingPanel.ShowLoadingImage();
            //
            MethodInvoker threadMethod = delegate ()
            {
                // Blocks the worker thread until the server answers.
                TickerChartAccountRespone respone = TickerChartAccountService.Instance.ForgetPasswordSendOTPOnCurrentThread(false, server_mobileInfo, mobileMd5, timestamp);
                //
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    this._CustomLoadingPanel.HideLoadingImage();
                    //
                    if (TickerChartAccountService.Instance.ValidateResponse(respone, this, true) == false)
                    {
                        if (respone.IsSessionExpired && this.CancelRequested != null)
                            this.CancelRequested.Invoke();
                        return;
                    }
                    //
                    int timeout = ((SendOTPResponse)respone.Data).ResendTimeout;
                    // Only the value passed to the event is cleared for this fixed country name;
                    // the server call above already used the original code.
                    if (countryCode == "السعودية")
                        countryCode = "";
                    //
                    if (this.VerifiedDataRequested != null)
                        this.VerifiedDataRequested.Invoke(timeout, countryCode, mobileNumber);
                }));
            };
            // Starts the worker asynchronously and returns at once, so the UI stays responsive
            // while the panel shows.
            threadMethod.BeginInvoke(null, null);
        }

        #region Actions and Events

        /// <summary>
        /// An invalid number shows an error and makes no server call.
        /// </summary>
        private void BtnContinue_Click(object sender, EventArgs e)
        {
            if (this._MobileNumberControl.IsValidMobileNumber() == false)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("رقم الموبايل غير صحيح", 54)), this, false);
                return;
            }
            String countryCode = this._MobileNumberControl.CountryCode;
            // The formatted mobile is computed on the UI thread and captured by the worker
            // delegate.
            String mobileInfo = TickerChartAccountService.Instance.GetServerFormattedMobile(countryCode, this._MobileNumberControl.MobileNumber);
            //
            this._CustomLoadingPanel.ShowLoadingImage();
            //
            MethodInvoker checkExistingMobileInvoker = delegate ()
            {
                TickerChartAccountRespone respone = TickerChartAccountService.Instance.CheckMobileIfAlreadyUsedOnCurrentThread(mobileInfo);
                //
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    this._CustomLoadingPanel.HideLoadingImage();
                    //
                    if (TickerChartAccountService.Instance.ValidateResponse(respone, this, true) == false)
                    {
                        if (respone.IsSessionExpired && this.CancelRequested != null)
                            this.CancelRequested.Invoke();
                        return;
                    }
                    //
                    if (((CheckIfExistResponse)respone.Data).IsExist == false)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("رقم الموبايل غير موجود", 19)), this, false);
                        return;
                    }
                    // Starts the second server round trip, which shows the loading panel again.
                    this.RequestOTP();
                }));
            };
            checkExistingMobileInvoker.BeginInvoke(null, null);
        }

        /// <summary>
        /// No state is reset here; the host decides what cancel does.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (this.CancelRequested != null)
                this.CancelRequested.Invoke();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the components container; the base Dispose handles the child controls in
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
