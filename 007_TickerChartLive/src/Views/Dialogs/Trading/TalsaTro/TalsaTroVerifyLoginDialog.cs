/*
 * A modal dialog that asks for a one-time verification code sent to the mobile number held by
 * TalsaTroService, checks it in the background and reports the outcome through Response and
 * DialogResult. The constructor builds the controls by hand, fills in translated text, mirrors
 * positions for Arabic and starts a one-second timer. The timer counts down to the service's
 * resend expiry and then swaps the countdown label for a Resend button. Verify and resend requests
 * run asynchronously, and their results are passed back to the UI thread through the main form's
 * BeginInvoke. A loading flag shared by the verify path and the timer keeps the countdown label
 * showing while a verification is in progress.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Trading.TalsaTro;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive_Properties;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    public class TalsaTroVerifyLoginDialog : CustomForm
    {
        #region Private Attributes

        /// <summary>
        /// Backing field for Response. It holds the latest verification result and is replaced only
        /// by VerifyOtpCallBack, never by a resend.
        /// </summary>
        private TalsaTroResponse _response;
        private PictureBox _pictureBox;
        private LabelWithLineHeightControl _lblSignInConfirmation;
        private CustomLabel lblVerifyCode;
        private CustomTextBox txtVerifyCode;
        private CustomLabel lblResendIn;
        private CustomButton _btnResend;
        private CustomButton _btnVerify;
        private CustomButton _btnExit;
        private System.Windows.Forms.Timer _resendOtpTimer;
        /// <summary>
        /// True from StartLoadingState until EndLoadingState. ResendOtpTimer_Tick reads it to
        /// decide whether the Resend button may appear.
        /// </summary>
        private bool _isInLoadingState;

        /// <summary>
        /// Both gradient colours are captured from the theme once, at construction, and DrawBody
        /// uses them on every repaint.
        /// </summary>
        private Color _gradientColor1;
        private Color _gradientColor2;

        #endregion Private Attributes

        #region Public Attributes

        /// <summary>
        /// The caller reads this after the dialog closes. It can be null if the service returned
        /// null for the last verification.
        /// </summary>
        public TalsaTroResponse Response
        {
            get => _response;
            private set => _response = value;
        }

        #endregion Public Attributes

        #region Constructors

        public TalsaTroVerifyLoginDialog()
        {
            RightToLeft = (GlobalFlags.IsArabic) ? RightToLeft.Yes : RightToLeft.No;
            AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            _gradientColor1 = CurrentTheme.MessageBox_BodyBackColor1;
            _gradientColor2 = CurrentTheme.MessageBox_BodyBackColor2;

            // Starts as a failed result with an Undefined error code, so a dialog cancelled before
            // any attempt still reports failure rather than null.
            Response = new TalsaTroResponse(false, null, TalsaTroErrorCode.Undefined);
            // Must run before InitDesigner, which positions controls from Width and Bottom. Those
            // values come from the 370x380 size set here.
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            // Runs after every control has been added, so the Arabic mirroring covers all of them.
            UpdateLayout();

            // The timer starts only after the controls exist, because each tick writes to
            // lblResendIn and _btnResend.
            InitResendOTPTimer();

            txtVerifyCode.Select();
        }

        #endregion Constructors

        #region Designer

        private void InitDesigner()
        {
            _pictureBox = new PictureBox();
            _lblSignInConfirmation = new LabelWithLineHeightControl();
            lblVerifyCode = new CustomLabel();
            txtVerifyCode = new CustomTextBox();
            lblResendIn = new CustomLabel();
            _btnResend = new CustomButton();
            _btnVerify = new CustomButton();
            _btnExit = new CustomButton();

            SuspendLayout();

            //Logo
            _pictureBox.BackColor = Color.Transparent;
            _pictureBox.CausesValidation = false;
            _pictureBox.Image = (GlobalFlags.IsArabic) ? CurrentTheme.TalsaTroImage_Wide_Arabic : CurrentTheme.TalsaTroImage_Wide_English;
            // The dialog's theme must provide the logo image, since its Size is read directly
            // here.
            _pictureBox.Size = _pictureBox.Image.Size;
            _pictureBox.SizeMode = PictureBoxSizeMode.Normal;
            _pictureBox.ForeColor = SystemColors.ActiveCaptionText;
            // Centres the logo horizontally. For example, a 370-wide form and a 200-wide image
            // give x = 185 - 100 = 85.
            _pictureBox.Location = new Point(Width / 2 - _pictureBox.Width / 2, 50);

            //Message
            _lblSignInConfirmation.BackColor = Color.Transparent;
            _lblSignInConfirmation.Location = new Point(20, _pictureBox.Bottom + 25);
            _lblSignInConfirmation.Size = new Size(Width - 40, 45);
            _lblSignInConfirmation.TextFont = CurrentTheme.NormalFont.NonResizableFont;
            _lblSignInConfirmation.TextColor = CurrentTheme.LabelForeColor;
            _lblSignInConfirmation.LineHeight = 21;

            //Enter verification code Label
            lblVerifyCode.BackColor = Color.Transparent;
            lblVerifyCode.Location = new Point(25, _lblSignInConfirmation.Bottom + 15);
            lblVerifyCode.Size = new Size(Width - 50, 18);
            lblVerifyCode.NonResizableFont = true;

            //verification code
            txtVerifyCode.HideSelection = true;
            txtVerifyCode.Location = new Point(25, lblVerifyCode.Bottom + 5);
            txtVerifyCode.MyTabStop = true;
            txtVerifyCode.Size = new Size(Width - 50, 24);
            txtVerifyCode.NonResizableFont = true;
            txtVerifyCode.TextBox_TextChanged += TxtVerifyCode_TextChanged;

            //verification code expire timer
            lblResendIn.LabelForeColor = CurrentTheme.LabelHintForeColor;
            lblResendIn.BackColor = Color.Transparent;
            lblResendIn.Location = new Point(25, txtVerifyCode.Bottom + 15);
            lblResendIn.Size = new Size(Width - 50, 24);
            lblResendIn.NonResizableFont = true;

            //resend code
            _btnResend.Location = new Point(25, lblResendIn.Top - 6);
            _btnResend.Size = new Size(GlobalFlags.IsArabic ? 140 : 100, 26);
            _btnResend.NonResizableFont = true;
            _btnResend.Visible = false;
            _btnResend.Click += BtnResend_Click;

            //verify
            _btnVerify.Size = new Size(75, 26);
            // With the form at its initial 370x380 size this gives x = 185 - 75 - 11 = 99 and y =
            // 380 - 26 - 20 = 334. The Verify button then ends 11 px left of centre.
            _btnVerify.Location = new Point((Width / 2 - _btnVerify.Width) - 11, (Bottom - _btnVerify.Height) - 20);
            _btnVerify.NonResizableFont = true;
            _btnVerify.Click += BtnVerify_Click;

            //cancel
            _btnExit.DialogResult = DialogResult.Cancel;
            // Starts 22 px after Verify's right edge (174 + 22 = 196), 11 px right of centre, so
            // the pair is symmetric around the middle.
            _btnExit.Location = new Point((_btnVerify.Right + 22), _btnVerify.Top);
            _btnExit.Size = new Size(75, 26);
            _btnExit.NonResizableFont = true;

            // Escape triggers the exit button, which closes the dialog with Cancel, and Enter
            // triggers Verify.
            CancelButton = _btnExit;
            AcceptButton = _btnVerify;

            Controls.Add(_pictureBox);
            Controls.Add(_lblSignInConfirmation);
            Controls.Add(lblVerifyCode);
            Controls.Add(txtVerifyCode);
            Controls.Add(lblResendIn);
            Controls.Add(_btnResend);
            Controls.Add(_btnVerify);
            Controls.Add(_btnExit);

            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.IntroduceYourOTPCode, 0);
            // The translated message is used as a format string, with the service's mobile number
            // substituted for {0}.
            _lblSignInConfirmation.LabelText = String.Format(TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.IntroduceYourOTPCodeMessage, 10), TalsaTroService.Instance.MobileNumber);
            lblVerifyCode.Text = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.EnterVerificationCode, 11);
            lblResendIn.Text = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.ResendIn, 9);
            _btnResend.Text = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.ResendCode, 4);
            _btnVerify.Text = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.Verify, 5);
            _btnExit.Text = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.Cancel, 6);
        }

        #endregion Designer

        #region UI

        public void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                foreach (Control ctrl in Controls)
                {
                    // Mirrors each control's left edge across the form width. For example, a
                    // 140-wide resend button at left 25 moves to 370 - 140 - 25 = 205.
                    ctrl.Location = new Point(Width - ctrl.Width - ctrl.Left, ctrl.Top);
                }
            }
        }

        private void ResendOtpTimer_Tick(object sender, EventArgs eventArgs)
        {
            // Remaining time is recalculated from the service's expiry on every tick, so irregular
            // timer ticks do not make the countdown drift.
            TimeSpan timeSpan = TalsaTroService.Instance.OTPResendExpiryTime - DateTime.Now;

            double totalSeconds = timeSpan.TotalSeconds;

            // Once under one second, the label stays shown and the timer keeps running while
            // loading. The Resend button can then appear on a later tick after loading ends. When
            // not loading, the button is shown and the timer stops.
            if (totalSeconds < 1)
            {
                lblResendIn.Visible = _isInLoadingState;
                _btnResend.Visible = !_isInLoadingState;

                if (!_isInLoadingState)
                    _resendOtpTimer.Stop();

                return;
            }

            // The cast binds before the division. For example, 125.7 seconds becomes 125, giving 2
            // minutes and 5 seconds, shown as "02:05".
            int minute = (int)totalSeconds / 60;
            int second = (int)totalSeconds % 60;

            lblResendIn.Text = string.Format(TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.ResendCodeMessage, 3), string.Format("{0}:{1}", minute.ToString("00"), second.ToString("00")));
        }

        private void TxtVerifyCode_TextChanged(object sender, EventArgs e)
        {
            // Verify is enabled only while the box holds something other than whitespace.
            _btnVerify.Enabled = !String.IsNullOrEmpty(txtVerifyCode.Text.Trim());
        }

        private void BtnVerify_Click(object sender, EventArgs e)
        {
            string verifyCode = txtVerifyCode.Text.Trim();

            // Guards against an empty trimmed code reaching the service. It shows an error and
            // leaves the loading state untouched.
            if (String.IsNullOrEmpty(verifyCode))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    (TcTextTranslation.ArabizingFormText(@"Error", 0)), 
                    "", 
                    (TcTextTranslation.ArabizingFormText(@"Missing verification code. Please enter your verification code.", 8)
                    )), this, false);

                return;
            }

            // Verify is disabled before the request starts, so a second click cannot start a
            // concurrent verification.
            StartLoadingState();
            // VerifyOtp runs off the UI thread through the delegate's BeginInvoke, with no
            // completion callback and no EndInvoke.
            new Action<string>(VerifyOtp).BeginInvoke(verifyCode, null, null);
        }

        private void VerifyOtp(string verifyCode)
        {
            // This call blocks its thread, which is why it runs in the background. The result must
            // go back to the UI thread because only that thread may touch the controls.
            TalsaTroResponse response = TalsaTroService.Instance.VerifyOtpOnThisThread(verifyCode);

            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                delegate ()
                {
                    VerifyOtpCallBack(response);
                }
                ));
        }

        /// <summary>
        /// Runs on the UI thread and has four outcomes. Success sets OK and closes the dialog. A
        /// null result shows a generic error and ends loading. A blocked number shows a message and
        /// sets Cancel. Any other failure lets the service show the error and ends loading so the
        /// user can retry.
        /// </summary>
        private void VerifyOtpCallBack(TalsaTroResponse response)
        {
            Response = response;

            if (Response != null && Response.IsSuccess)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            if (Response == null)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            (TcTextTranslation.ArabizingFormText("Error", 0)),
                        "",
                                    (TcTextTranslation.ArabizingFormText("Unkown error. Please try again.", 6)
                    )), this, false);
                EndLoadingState();
                return;
            }

            if (!Response.IsSuccess)
            {
                if (Response.ErrorCode == TalsaTroErrorCode.MobileNumberIsBlocked)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                          (TcTextTranslation.ArabizingFormText("Error", 0)),
                        "",
                                    (TcTextTranslation.ArabizingFormText("Mobile number is blocked. Please contact your broker.", 6)
                    )), this, false);

                    // Setting DialogResult on a modal form closes it. Loading is deliberately left
                    // on, since the dialog is going away.
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                TalsaTroService.Instance.ShowErrorMessage(this, Response);
                EndLoadingState();
            }
        }

        #region Loading

        private void StartLoadingState()
        {
            _isInLoadingState = true;

            _btnVerify.Enabled = false;
        }

        private void EndLoadingState()
        {
            _isInLoadingState = false;

            // Instead of simply re-enabling Verify, this recomputes it from the current text,
            // matching the TextChanged rule.
            _btnVerify.Enabled = !String.IsNullOrEmpty(txtVerifyCode.Text.Trim());
        }

        #endregion Loading

        #region Resend OTP

        private void ResendOTP()
        {
            // Runs ResendOTP_Helper asynchronously, in the same way as the verify path.
            new MethodInvoker(ResendOTP_Helper).BeginInvoke(null, null);
        }

        private void ResendOTP_Helper()
        {
            // This local shadows the _response field, so a resend never changes Response.
            TalsaTroResponse _response = TalsaTroService.Instance.ResendOTPOnThisThread();
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                delegate ()
                {
                    // The request may finish after the dialog is gone, so the callback returns if
                    // the form is disposed. A null timer is treated the same way.
                    if (IsDisposed || _resendOtpTimer == null)
                        return;
                    // The Resend button is re-enabled in every outcome, so a failed resend can be
                    // retried at once.
                    _btnResend.Enabled = true;

                    // On either failure branch the timer stays stopped and the Resend button stays
                    // visible.
                    if (_response == null)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                (TcTextTranslation.ArabizingFormText("Error", 0)),
                            "",
                                        (TcTextTranslation.ArabizingFormText("Unkown error. Please try again.", 6)
                        )), this, false);
                    }
                    else if (!_response.IsSuccess)
                    {
                        TalsaTroService.Instance.ShowErrorMessage(this, _response);
                    }
                    else
                    {
                        // On success the countdown resets and the timer restarts. The next tick
                        // reads the new expiry from the service.
                        lblResendIn.Text = TcTextTranslation.ArabizingFormText(SharedResources.TcSharedStrings.ResendIn, 9);
                        lblResendIn.Visible = true;
                        _btnResend.Visible = false;

                        _resendOtpTimer.Start();
                        EndLoadingState();
                    }
                }
                ));
        }
        #endregion Resend OTP

        #endregion UI

        #region Events

        private void BtnResend_Click(object sender, EventArgs e)
        {
            // Disabling the button and stopping the timer keeps ticks from toggling the label and
            // button while the resend request is outstanding.
            _btnResend.Enabled = false;
            _resendOtpTimer.Stop();
            ResendOTP();
        }

        private void TalsaTroVerifyLoginDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the timer, detaches it and drops the reference. The resend callback treats a
            // null timer as a sign to do nothing.
            if (_resendOtpTimer != null)
            {
                _resendOtpTimer.Enabled = false;
                _resendOtpTimer.Tick -= ResendOtpTimer_Tick;
                _resendOtpTimer = null;
            }
        }

        #endregion Events

        private void InitResendOTPTimer()
        {
            _resendOtpTimer = new System.Windows.Forms.Timer();

            _resendOtpTimer.Tick += ResendOtpTimer_Tick;
            // One tick per second matches the second-level resolution of the mm:ss countdown.
            _resendOtpTimer.Interval = 1000;

            _resendOtpTimer.Start();
        }

        #region Paint Dialog

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting goes through DrawingUtils.paintMe instead of base.OnPaint.
            DrawingUtils.paintMe(this, e);
        }

        public override void DoPaintMe(PaintEventArgs e)
        {
            base.DoPaintMe(e);

            // Get graphics from paint event.
            Graphics g = e.Graphics;

            DrawBody(g);
        }

        private void DrawBody(Graphics g)
        {
            // Fills the client rectangle with a vertical gradient, with the first theme colour at
            // the top and the second at the bottom.
            Rectangle rectangle1 = ClientRect;

            // Fill client area.
            using (LinearGradientBrush backColorBrush = new LinearGradientBrush(new System.Drawing.Point(rectangle1.X, rectangle1.Top), new System.Drawing.Point(rectangle1.X, rectangle1.Bottom), _gradientColor1, _gradientColor2))
            {
                g.FillRectangle(backColorBrush, rectangle1);
            }
        }

        #endregion Paint Dialog

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(370, 380);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        #endregion Component Designer generated code
    }
}
