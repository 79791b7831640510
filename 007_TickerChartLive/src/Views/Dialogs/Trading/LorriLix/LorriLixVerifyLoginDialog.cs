/*
 * Shows the second step of a LorriLix login, where the user types a one-time code sent to their
 * mobile number, and exposes the service's answer through Response. The constructor builds the
 * controls, mirrors them for Arabic, and starts a one-second countdown timer whose deadline is set
 * when the form is first shown. Verify and Resend each call LorriLixService on a background thread
 * and marshal the result back to the UI through TcAppSharedMethods.MainForm.BeginInvoke. The
 * Processing flag links the verify request to the countdown, so the resend link does not appear
 * while a verification is still pending.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    public class LorriLixVerifyLoginDialog : CustomForm
    {
        /// <summary>
        /// Starts as a failed response with the Default error code, so a caller that reads Response
        /// after Cancel still sees a result that is not a success.
        /// </summary>
        private LorriLixResponse response;

        public LorriLixResponse Response
        {
            get { return response; }
            private set { response = value; }
        }

        /// <summary>
        /// Passed to both the verify and the resend service calls. MobileNumber is only used to
        /// show its last four characters in the title.
        /// </summary>
        private string UserName;
        private string MobileNumber;
        // Form Components
        private PictureBox logo;
        private LabelWithLineHeightControl lblTitle;
        private CustomLabel lblOtpCode;
        private CustomTextBox txtVerifyCode;
        private CustomLabel lblCode;
        private CustomLabel lblTimer;
        private CustomLinkLabel lblOTPSent;
        private CustomButton btnVerify;
        private CustomButton btnCancel;
        /// <summary>
        /// Deadline of the current code, one minute after the form is shown or after a successful
        /// resend. ResendOtpTimer_Tick counts down against it.
        /// </summary>
        private DateTime otpExpireDateTime;
        private Timer resendOtpTimer;
        /// <summary>
        /// True from a Verify click until a failed callback calls EndLoadingState. While it is
        /// true, an expired countdown keeps the timer running instead of showing the resend link.
        /// </summary>
        private bool Processing;
        private Color topColor;
        private Color bottomColor;
        private IContainer components;

        /// <summary>
        /// The call order matters. InitializeComponent sets the 370x380 size that InitDesigner uses
        /// to place controls, and UpdateLayout must run after every control has been added so that
        /// it can mirror them all.
        /// </summary>
        public LorriLixVerifyLoginDialog(string userName, string mobileNumber)
        {
            UserName = userName;
            MobileNumber = mobileNumber;

            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // Body color back
            topColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
            bottomColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;

            Response = new LorriLixResponse(false, null, LorriLixErrorCode.Default);

            // Init and set Designer Components
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();

            // Init Timers
            InitResendOTPTimer();

            txtVerifyCode.Select();

            FormClosed += LorriLixVerifyLoginDialog_FormClosed;

            Shown += LorriLixVerifyLoginDialog_Shown;
        }

        /// <summary>
        /// Controls are placed top to bottom, each one relative to the Bottom of the previous one,
        /// so changing one height shifts everything below it. All positions are left-to-right here
        /// and are flipped afterwards by UpdateLayout for Arabic.
        /// </summary>
        private void InitDesigner()
        {
            logo = new PictureBox();
            lblTitle = new LabelWithLineHeightControl();
            lblOtpCode = new CustomLabel();
            txtVerifyCode = new CustomTextBox();
            lblCode = new CustomLabel();
            lblTimer = new CustomLabel();
            lblOTPSent = new CustomLinkLabel();
            btnVerify = new CustomButton();
            btnCancel = new CustomButton();
            SuspendLayout();

            logo.BackColor = Color.Transparent;
            logo.CausesValidation = false;
            logo.Image = ObtaRia.Main.CurrentTheme.LorriLixImage_Wide_English;
            logo.Size = logo.Image.Size;
            logo.SizeMode = PictureBoxSizeMode.Normal;
            logo.ForeColor = SystemColors.ActiveCaptionText;
            // Centres the logo on the 370-wide form. For example, a 200-wide image gets x = 185 -
            // 100 = 85.
            logo.Location = new Point(Width / 2 - logo.Width / 2, 50);

            lblTitle.BackColor = Color.Transparent;
            lblTitle.Location = new Point(20, logo.Bottom + 25);
            lblTitle.Size = new Size(Width - 40, 45);
            lblTitle.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            lblTitle.TextColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            lblTitle.LineHeight = 21;

            lblOtpCode.BackColor = Color.Transparent;
            lblOtpCode.Location = new Point(25, lblTitle.Bottom + 20);
            lblOtpCode.Size = new Size(Width - 50, 18);
            lblOtpCode.NonResizableFont = true;

            txtVerifyCode.HideSelection = true;
            txtVerifyCode.Location = new Point(25, lblOtpCode.Bottom + 5);
            txtVerifyCode.MyTabStop = true;
            txtVerifyCode.Size = new Size(Width - 50, 24);
            txtVerifyCode.NonResizableFont = true;
            txtVerifyCode.TextBox_TextChanged += TxtVerifyCode_TextChanged;

            lblCode.BackColor = Color.Transparent;
            lblCode.Location = new Point(25, txtVerifyCode.Bottom + 15);
            lblCode.Size = new Size(GlobalFlags.IsArabic ? 140 : 110, 24);
            lblCode.NonResizableFont = true;

            lblTimer.BackColor = Color.Transparent;
            // The timer label starts just after the "didn't get SMS" label, and the resend link
            // takes the same spot. Only one of the two is visible at a time.
            lblTimer.Location = new Point(lblCode.Right - 2, lblCode.Top);
            lblTimer.Size = new Size(200, 24);
            lblTimer.LabelForeColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            lblTimer.NonResizableFont = true;

            lblOTPSent.Location = new Point(lblCode.Right, lblTimer.Top);
            lblOTPSent.Size = new Size(140, 24);
            lblOTPSent.NonResizableFont = true;
            lblOTPSent.Visible = false;
            lblOTPSent.Click += BtnResend_Click;

            btnVerify.Size = new Size(75, 26);
            // The pair is centred around the middle of the form. With Width 370 this gives x = 185
            // - 75 - 11 = 99, and Cancel then starts at 99 + 75 + 22 = 196.
            btnVerify.Location = new Point(Width / 2 - btnVerify.Width - 11, Bottom - btnVerify.Height - 20);
            btnVerify.NonResizableFont = true;
            btnVerify.Click += BtnVerify_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(btnVerify.Right + 22, btnVerify.Top);
            btnCancel.Size = new Size(75, 26);
            btnCancel.NonResizableFont = true;

            CancelButton = btnCancel;
            AcceptButton = btnVerify;

            Controls.Add(logo);
            Controls.Add(lblTitle);
            Controls.Add(lblOtpCode);
            Controls.Add(txtVerifyCode);
            Controls.Add(lblCode);
            Controls.Add(lblTimer);
            Controls.Add(lblOTPSent);
            Controls.Add(btnVerify);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }

        #region Base

        private void SetControlsText()
        {
            TitleText = "otp.Connectingtoquatalin".ArabizingFormText();
            // Requires MobileNumber to have at least four characters, otherwise Substring throws
            // an ArgumentOutOfRangeException.
            lblTitle.LabelText = string.Format("otp.checkyourmail".ArabizingFormText(), MobileNumber.Substring(MobileNumber.Length - 4));
            lblOtpCode.Text = "otp.entercode".ArabizingFormText();
            lblCode.Text = "otp.didnotgetsms".ArabizingFormText();
            lblTimer.Text = string.Format("otp.resendby".ArabizingFormText(), "01:00");
            lblOTPSent.Text = "otp.resend".ArabizingFormText();
            btnVerify.Text = "otp.verify".ArabizingFormText();
            btnCancel.Text = "common.lblCancel".ArabizingFormText();
        }

        /// <summary>
        /// Mirrors each control horizontally by keeping its distance from the opposite edge. For
        /// example, lblCode at Left 25 and Width 140 on the 370-wide form moves to 370 - 140 - 25 =
        /// 205. It runs only once, so calling it a second time would flip the controls back.
        /// </summary>
        public void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control ctrl in Controls)
                ctrl.Location = new Point(Width - ctrl.Width - ctrl.Left, ctrl.Top);
        }

        #endregion Base

        #region Events

        /// <summary>
        /// The countdown is measured from the moment the dialog appears, not from when it is built,
        /// so the time spent constructing the form does not shorten the window.
        /// </summary>
        private void LorriLixVerifyLoginDialog_Shown(object sender, EventArgs e) { otpExpireDateTime = DateTime.Now.AddMinutes(1); }

        /// <summary>
        /// Runs every second. When less than one second remains, it either keeps the timer label up
        /// while Processing or swaps in the resend link and stops the timer. Otherwise it shows the
        /// whole seconds left: 42.7 seconds truncates to 42 and is shown as "42".
        /// </summary>
        private void ResendOtpTimer_Tick(object sender, EventArgs eventArgs)
        {
            var differenceTime = otpExpireDateTime - DateTime.Now;
            var remainingTime = differenceTime.TotalSeconds;
            if (remainingTime < 1)
            {
                lblTimer.Visible = Processing;
                lblOTPSent.Visible = !Processing;
                if (!Processing)
                    resendOtpTimer.Stop();
                return;
            }
            var seconds = (int)remainingTime % 60;
            lblTimer.Text = string.Format("otp.resendby".ArabizingFormText(), seconds.ToString("00"));
        }

        /// <summary>
        /// Keeps Verify disabled while the box is empty or only whitespace.
        /// </summary>
        private void TxtVerifyCode_TextChanged(object sender, EventArgs e)
        {
            btnVerify.Enabled = !string.IsNullOrEmpty(txtVerifyCode.Text.Trim());
        }

        /// <summary>
        /// The empty check repeats the TextChanged rule because AcceptButton lets Enter trigger the
        /// click. The request runs on a pool thread so that the UI stays responsive.
        /// </summary>
        private void BtnVerify_Click(object sender, EventArgs e)
        {
            var verifyCode = txtVerifyCode.Text.Trim();

            if (string.IsNullOrEmpty(verifyCode))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("common.Error".ArabizingFormText(), "", "otp.plzenterotpcode".ArabizingFormText()), this);
                return;
            }

            StartLoadingState();
            Task.Factory.StartNew(() => VerifyOtp(verifyCode));
        }

        /// <summary>
        /// Stops the countdown before the request is sent. ResendOTP restarts it and resets the
        /// deadline only when the resend succeeds.
        /// </summary>
        private void BtnResend_Click(object sender, EventArgs e)
        {
            lblTimer.Visible = true;
            lblTimer.Text = string.Format("otp.resendby".ArabizingFormText(), "01:00");
            lblOTPSent.Visible = false;

            resendOtpTimer.Stop();

            ResendOTP();
        }

        /// <summary>
        /// Disables, unhooks and clears the timer. A null timer is the signal that the pending
        /// resend callback checks in order to drop results that arrive after the form has closed.
        /// </summary>
        private void LorriLixVerifyLoginDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (resendOtpTimer != null)
            {
                resendOtpTimer.Enabled = false;
                resendOtpTimer.Tick -= ResendOtpTimer_Tick;
                resendOtpTimer = null;
            }
        }

        #endregion Events

        #region Timers

        private void InitResendOTPTimer()
        {
            resendOtpTimer = new Timer();
            resendOtpTimer.Tick += ResendOtpTimer_Tick;
            resendOtpTimer.Interval = 1000;
            resendOtpTimer.Start();
        }

        #endregion Timers

        #region Requests

        /// <summary>
        /// Runs on a background thread. The blocking service call finishes there, and the result is
        /// posted to the UI thread because the callback touches controls.
        /// </summary>
        private void VerifyOtp(string verifyCode)
        {
            var response = LorriLixService.Instance.VerifyOtpOnThisThread(UserName, verifyCode);
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => VerifyOtpCallBack(response)));
        }

        /// <summary>
        /// Success sets DialogResult to OK and closes the form. A locked account shows an error and
        /// sets DialogResult to Cancel, which ends a dialog shown with ShowDialog. Any other
        /// failure shows the service's error message and re-enables input so that the user can try
        /// again.
        /// </summary>
        private void VerifyOtpCallBack(LorriLixResponse response)
        {
            Response = response;
            if (Response != null && Response.IsSuccess)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (Response.ErrorCode == LorriLixErrorCode.AccountIsLocked)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("common.Error"),
                        "",
                        "TC5007.text".ArabizingFormText()),
                    this);
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                LorriLixService.Instance.ShowErrorMessage(this, Response);
                EndLoadingState();
            }
        }

        #endregion Requests

        #region Loading State

        /// <summary>
        /// Disabling Verify stops the same code from being submitted twice while a request is in
        /// flight.
        /// </summary>
        private void StartLoadingState()
        {
            Processing = true;
            btnVerify.Enabled = false;
        }

        private void EndLoadingState()
        {
            Processing = false;
            // Verify is re-enabled only if the box still holds text, which matches the TextChanged
            // rule.
            btnVerify.Enabled = !string.IsNullOrEmpty(txtVerifyCode.Text.Trim());
        }

        #endregion Loading State

        /// <summary>
        /// Runs the blocking resend call asynchronously through the delegate's BeginInvoke, then
        /// applies the result on the UI thread.
        /// </summary>
        private void ResendOTP()
        {
            MethodInvoker method = delegate
            {
                var response = LorriLixService.Instance.ResendOTPOnThisThread(UserName);
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    // Skips the update if the dialog was closed or disposed while the request was
                    // running.
                    if (IsDisposed || resendOtpTimer == null)
                        return;
                    // On failure, the resend link comes back at once so that the user can retry,
                    // and the countdown stays stopped.
                    if (!response.IsSuccess)
                    {
                        lblOTPSent.Visible = true;
                        lblOTPSent.Enabled = true;
                        lblTimer.Visible = false;
                        LorriLixService.Instance.ShowErrorMessage(this, response);
                    }
                    else
                    {
                        lblTimer.Text = string.Format("otp.resendby".ArabizingFormText(), "01:00");
                        lblTimer.Visible = true;
                        lblOTPSent.Visible = false;
                        lblOTPSent.Enabled = true;
                        resendOtpTimer.Start();
                        // A successful resend gives the new code a fresh one-minute window, and
                        // the restarted timer counts down toward it.
                        otpExpireDateTime = DateTime.Now.AddMinutes(1);
                        EndLoadingState();
                    }
                }));
            };
            method.BeginInvoke(null, null);
        }

        #region Drawing

        protected override void OnPaint(PaintEventArgs e) { DrawingUtils.paintMe(this, e); }

        public override void DoPaintMe(PaintEventArgs e)
        {
            base.DoPaintMe(e);
            DrawBody(e.Graphics);
        }

        /// <summary>
        /// Fills the whole client area with a vertical gradient from the theme's first message-box
        /// body colour at the top to its second at the bottom.
        /// </summary>
        private void DrawBody(Graphics g)
        {
            var rc = ClientRect;

            using (var backgroundBrush = new LinearGradientBrush(new Point(rc.X, rc.Top), new Point(rc.X, rc.Bottom),
                topColor, bottomColor))
                g.FillRectangle(backgroundBrush, rc);
        }

        #endregion Drawing

        /// <summary>
        /// Disposes only the components container created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(370, 380);
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
