/*
 * Shows a one-time-code step for a CYVIVEL login: it displays the phone number the code went to,
 * lets the user type the code, and runs verify or resend calls on a background thread. Each call's
 * result comes back to the UI thread through the main form's BeginInvoke. A one-second timer
 * counts down until Resend is allowed and updates the status label each tick. The label text also
 * records whether the countdown has finished. The dialog closes with DialogResult.OK only when the
 * service reports success, and Response holds the last result it received.
 */
namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Common;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.Forms.MessageBox.Service;
    using TickerChartLive.Loaders.Trading.CYVIVEL;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.Trading.CYVIVEL;
    using static ObtaRia.Main;
    using TickerChartLive.Services.TextTranslation;

    public class CYVIVELVerifyLoginDialog : CustomForm
    {
        /// <summary>
        /// Starts as an unsuccessful response with the Unknown error code, so reading Response
        /// after Cancel never looks like success; VerifyCallBack may later replace it, even with
        /// null.
        /// </summary>
        private CYVIVELResponse response;
        private string username;
        private string password;
        private Timer timer;

        private IContainer components;

        private PictureBox pctBoxCYVIVELLogo;
        private CustomLabel lblXPhoneNumber;
        private CustomLabel lblPhoneNumber;
        private CustomLabel lblPhoneNumberTag;
        private CustomTextBox txtVerifyCode;
        private CustomLabel lblResendStatus;
        private CustomButton btnResend;
        private CustomButton btnVerify;
        private CustomButton btnCancel;

        /// <summary>
        /// Ticks counted since the countdown last started; the resend callback sets it to -1 so the
        /// next tick brings it back to zero.
        /// </summary>
        private int second;
        /// <summary>
        /// True from a verify click until its callback fails; while set, the finishing tick leaves
        /// Resend disabled.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Captured once at construction from the current theme; DrawBody uses the pair as the top
        /// and bottom gradient colors.
        /// </summary>
        private Color bodyBackColor1;
        private Color bodyBackColor2;

        public CYVIVELResponse Response
        {
            get { return this.response; }
            private set { this.response = value; }
        }

        public CYVIVELVerifyLoginDialog(string username, string password)
        {
            bodyBackColor1 = CurrentTheme.MessageBox_BodyBackColor1;
            bodyBackColor2 = CurrentTheme.MessageBox_BodyBackColor2;

            // Default failure result, kept if the dialog is cancelled before any verify call
            // returns.
            this.Response = new CYVIVELResponse(false, null, TickerChartLive_Properties.CYVIVELErrorCode.Unknown);
            this.username = username;
            this.password = password;

            // Must run before InitDesigner, which reads base.Width to center the logo and the
            // button pair.
            InitializeComponent();
            InitDesigner();

            if (Common.GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }

            this.AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            InitControls();
            // Mirrors the positions InitDesigner computed, so it has to come after them; it does
            // nothing unless the Arabic flag is set.
            UpdateLayout();
            // Setting the resend status text here resizes the auto-sized label, and its
            // SizeChanged handler then places the Resend button beside it.
            SetCtrlText();

            timer = new Timer();
            timer.Tick += _ResendOtpTimer_Tick;
            timer.Interval = 1000;
            // Started last, after all controls exist, because the first tick writes to
            // lblResendStatus and btnResend.
            timer.Start();

            txtVerifyCode.Select();
        }

        private void InitDesigner()
        {
            this.pctBoxCYVIVELLogo = new System.Windows.Forms.PictureBox();
            this.lblXPhoneNumber = new FenvoVo.CustomControls.CustomLabel();
            this.lblPhoneNumberTag = new FenvoVo.CustomControls.CustomLabel();
            this.lblPhoneNumber = new FenvoVo.CustomControls.CustomLabel();
            this.txtVerifyCode = new FenvoVo.CustomControls.CustomTextBox();
            this.lblResendStatus = new FenvoVo.CustomControls.CustomLabel();
            this.btnResend = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnVerify = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.SuspendLayout();
            // 
            // pctBoxCYVIVELLogo
            // 
            this.pctBoxCYVIVELLogo.BackColor = System.Drawing.Color.Transparent;
            this.pctBoxCYVIVELLogo.CausesValidation = false;
            // The logo's size is taken from the image itself, so the centering on the next lines
            // depends on the chosen theme image.
            this.pctBoxCYVIVELLogo.Image = Common.GlobalFlags.IsArabic 
                ? CurrentTheme.CYVIVELImage_Wide_Arabic 
                : CurrentTheme.CYVIVELImage_Wide_English;
            this.pctBoxCYVIVELLogo.Size = pctBoxCYVIVELLogo.Image.Size;
            this.pctBoxCYVIVELLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pctBoxCYVIVELLogo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            // Centered horizontally with base.Width / 2 - Width / 2; vertical offsets of later
            // controls build on this control's Bottom.
            this.pctBoxCYVIVELLogo.Location = new Point(base.Width / 2 - pctBoxCYVIVELLogo.Width / 2, 45);
            this.pctBoxCYVIVELLogo.TabIndex = 0;
            base.Controls.Add(this.pctBoxCYVIVELLogo);
            // 
            // lblXPhoneNumber
            // 
            this.lblXPhoneNumber.AutoSize = true;
            this.lblXPhoneNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblXPhoneNumber.Location = new System.Drawing.Point(10, pctBoxCYVIVELLogo.Bottom + 40);
            this.lblXPhoneNumber.Size = new System.Drawing.Size(320, 20);
            this.lblXPhoneNumber.FontMapper = CurrentTheme.SmallFont;
            this.lblXPhoneNumber.NonResizableFont = true;
            this.lblXPhoneNumber.Text = "OTP sent to".ArabizingFormText(1);
            base.Controls.Add(this.lblXPhoneNumber);
            this.lblXPhoneNumber.Invalidate();
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.BackColor = System.Drawing.Color.Transparent;
            // Placed directly after the "OTP sent to" label, so its X depends on that label's
            // auto-sized width.
            this.lblPhoneNumber.Location = new System.Drawing.Point(this.lblXPhoneNumber.Right, lblXPhoneNumber.Top);
            this.lblPhoneNumber.Size = new System.Drawing.Size(320, 20);
            this.lblPhoneNumber.FontMapper = CurrentTheme.SmallNumberFont;
            this.lblPhoneNumber.NonResizableFont = true;
            this.lblPhoneNumber.Text = CYVIVELService.Instance.MobileNumber;
            base.Controls.Add(this.lblPhoneNumber);
            //
            // lblPhoneNumberTag
            //
            lblPhoneNumberTag.BackColor = Color.Transparent;
            lblPhoneNumberTag.Location = new Point(10, lblPhoneNumber.Bottom + 40);
            lblPhoneNumberTag.Size = new Size(100, 18);
            lblPhoneNumberTag.NonResizableFont = true;
            this.Controls.Add(lblPhoneNumberTag);
            // 
            // txtVerifyCode
            // 
            this.txtVerifyCode.HideSelection = true;
            this.txtVerifyCode.Location = new System.Drawing.Point(lblPhoneNumberTag.Left + 120, lblPhoneNumberTag.Top - 2);
            this.txtVerifyCode.MyTabIndex = 0;
            this.txtVerifyCode.MyTabStop = true;
            this.txtVerifyCode.Size = new System.Drawing.Size(150, 24);
            this.txtVerifyCode.NonResizableFont = true;
            // Each edit of the code re-evaluates whether Verify may be enabled.
            this.txtVerifyCode.TextBox_TextChanged += txtVerifyCode_TextChanged;

            this.Controls.Add(txtVerifyCode);
            // 
            // lblResendStatus
            // 
            this.lblResendStatus.AutoSize = true;
            this.lblResendStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblResendStatus.Location = new System.Drawing.Point(10, txtVerifyCode.Bottom + 40);
            this.lblResendStatus.Size = new System.Drawing.Size(20, 20);
            this.lblResendStatus.NonResizableFont = true;
            // The label auto-sizes as the countdown text changes, and this handler keeps Resend
            // next to it.
            this.lblResendStatus.SizeChanged += LblResendStatus_SizeChanged;
            this.Controls.Add(lblResendStatus);
            // 
            // btnResend
            // 
            this.btnResend.Location = new System.Drawing.Point(310, lblResendStatus.Top - 4);
            this.btnResend.Size = new System.Drawing.Size(75, 26);
            this.btnResend.TabIndex = 1;
            this.btnResend.NonResizableFont = true;
            // Disabled until the countdown first reaches the service's resend timeout.
            this.btnResend.Enabled = false;
            this.btnResend.Click += new System.EventHandler(this.btnResend_Click);
            this.Controls.Add(btnResend);
            // 
            // btnVerify
            // 
            this.btnVerify.Size = new System.Drawing.Size(75, 26);
            // Verify sits 11 pixels left of center and Cancel 22 pixels to its right, so the pair
            // is centered on the form.
            this.btnVerify.Location = new Point(base.Width / 2 - this.btnVerify.Width - 11, btnResend.Bottom + 40);
            this.btnVerify.TabIndex = 2;
            this.btnVerify.NonResizableFont = true;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            this.Controls.Add(btnVerify);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(btnVerify.Right + 22, btnVerify.Top);
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.NonResizableFont = true;
            this.Controls.Add(btnCancel);
            //
            // CYVIVELVerifyLoginDialog
            //
            this.Height = btnCancel.Bottom + 20;

            this.CancelButton = btnCancel;
            // Enter triggers btnVerify_Click, which is why that handler still checks for an empty
            // code.
            this.AcceptButton = btnVerify;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void LblResendStatus_SizeChanged(object sender, System.EventArgs e)
        {
            if (Common.GlobalFlags.IsArabic)
            {
                // In Arabic the label is pinned 10 pixels from the right edge and the button sits
                // 2 pixels to its left; otherwise the label stays at X 10 and the button 10 pixels
                // to its right.
                lblResendStatus.Left = Width - lblResendStatus.Width - 10;
                btnResend.Left = lblResendStatus.Left - btnResend.Width - 2;
            }
            else
            {
                lblResendStatus.Left = 10;
                btnResend.Left = lblResendStatus.Right + 10;
            }
        }

        private void InitControls()
        {
            // Verify stays disabled until txtVerifyCode_TextChanged sees non-blank text.
            btnVerify.Enabled = false;
        }

        private void SetCtrlText()
        {
            TitleText = "CYVIVEL_OTP_LoginConfirmation".ArabizingFormText(0);
            lblPhoneNumberTag.Text = "Phone_Number_TB".ArabizingFormText(2);
            lblResendStatus.Text = "CYVIVEL_OTP_ResendMsg".ArabizingFormText(3);
            this.btnResend.Text = "Resend".ArabizingFormText(4);
            this.btnVerify.Text = "Verify".ArabizingFormText(5);
            this.btnCancel.Text = "Cancel".ArabizingFormText(6);
        }

        public void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            // The phone number keeps left-to-right order even though the form is right-to-left.
            this.lblPhoneNumber.RightToLeft = RightToLeft.No;
            // Each X is mirrored as Width - control width - old X; with a 373-pixel form, the code
            // box at X 130 and 150 wide moves to 373 - 150 - 130 = 93.
            pctBoxCYVIVELLogo.Location = new Point(base.Width - pctBoxCYVIVELLogo.Size.Width - pctBoxCYVIVELLogo.Location.X,
                pctBoxCYVIVELLogo.Location.Y);
            lblXPhoneNumber.Location = new Point(base.Width - lblXPhoneNumber.Size.Width - lblXPhoneNumber.Location.X,
                lblXPhoneNumber.Location.Y);
            lblPhoneNumber.Location = new Point(base.Width - lblPhoneNumber.Size.Width - lblPhoneNumber.Location.X,
                lblPhoneNumber.Location.Y);
            lblPhoneNumberTag.Location = new Point(base.Width - lblPhoneNumberTag.Size.Width - lblPhoneNumberTag.Location.X,
                lblPhoneNumberTag.Location.Y);
            txtVerifyCode.Location = new Point(base.Width - txtVerifyCode.Size.Width - txtVerifyCode.Location.X,
                txtVerifyCode.Location.Y);
            lblResendStatus.Location = new Point(base.Width - lblResendStatus.Size.Width - lblResendStatus.Location.X, 
                lblResendStatus.Location.Y);
            btnResend.Location = new Point(base.Width - btnResend.Size.Width - btnResend.Location.X, btnResend.Location.Y);
            btnVerify.Location  = new Point(base.Width - btnVerify.Size.Width - btnVerify.Location.X, btnVerify.Location.Y);
            btnCancel.Location = new Point(base.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
        }

        private void _ResendOtpTimer_Tick(object sender, EventArgs eventArgs)
        {
            // With a timeout of 60, a fresh countdown shows 59 after the first tick and finishes
            // on the 60th tick.
            second++;

            if (second >= CYVIVELService.Instance.OTPResendTimeout)
            {
                second = 0;
                // If a verify call is still running, the button stays disabled; EndLoadingState
                // enables it later because the label then shows the finished text.
                btnResend.Enabled = !isLoading;
                // This variant of the text is what EndLoadingState compares against to decide
                // whether Resend may be enabled.
                this.lblResendStatus.Text = "CYVIVEL_OTP_ResendMsg".ArabizingFormText(7);
                this.timer.Stop();
                return;
            }

            this.lblResendStatus.Text = "CYVIVEL_OTP_ResendMsg".ArabizingFormText(3) + (CYVIVELService.Instance.OTPResendTimeout - second);
        }

        private void txtVerifyCode_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty.
            btnVerify.Enabled = !string.IsNullOrEmpty(txtVerifyCode.Text.Trim());
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            string verifyCode = txtVerifyCode.Text.Trim();
            if (string.IsNullOrEmpty(verifyCode))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0),
                    "", "CYVIVEL_Input_VerificationCode_Empty".ArabizingFormText(8)), this);

                return;
            }

            // Verify is disabled before the background call starts, so a second click cannot send
            // a parallel request.
            StartLoadingState();
            var asyncCaller = new Action<string, string, string>(this.Verify);
            // The delegate's BeginInvoke runs Verify off the UI thread; no callback is given, so
            // completion is reported only through VerifyCallBack.
            asyncCaller.BeginInvoke(username, password, verifyCode, null, null);
        }

        private void Verify(string username, string password, string verifyCode)
        {
            // Blocks the worker thread until the service answers.
            CYVIVELResponse response = CYVIVELService.Instance.VerifyOnThisThread(username, password, verifyCode);

            // Control updates must happen on the UI thread, so the result is marshalled through
            // the main form's message loop.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => VerifyCallBack(response)));
        }

        private void VerifyCallBack(CYVIVELResponse response)
        {
            this.Response = response;

            // A null result shows a generic error, restores the buttons and keeps the dialog open.
            if (this.Response == null)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams("Error".ArabizingFormText(0), "",
                        "Please_Contact_Your_Backoffice_Administration".ArabizingFormText(6)), this);
                EndLoadingState();
                return;
            }

            if (!this.Response.IsSuccess)
            {
                CYVIVELService.Instance.ShowErrorMessage(this, this.Response);
                EndLoadingState();
                return;
            }

            // Only a successful result closes the dialog with OK.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void StartLoadingState()
        {
            isLoading = true;

            btnVerify.Enabled = false;
        }

        private void EndLoadingState()
        {
            isLoading = false;

            // Verify's state is recomputed from the current text instead of restored, since the
            // user may have edited the code while waiting.
            btnVerify.Enabled = !string.IsNullOrEmpty(txtVerifyCode.Text.Trim());
            // Resend is enabled only when the label shows the finished-countdown text set by the
            // timer.
            btnResend.Enabled = lblResendStatus.Text == "CYVIVEL_OTP_ResendMsg".ArabizingFormText(7);
        }

        private void btnResend_Click(object sender, EventArgs e)
        {
            // Zeroing the counter and stopping the timer freezes the countdown while the request
            // is in flight; isLoading is not set for resend.
            second = 0;
            btnResend.Enabled = false;
            timer.Stop();
            var asyncCaller = new Action<string, string>(this.ResendOTP);
            asyncCaller.BeginInvoke(username, password, null, null);
        }

        private void ResendOTP(string username, string password)
        {
            CYVIVELResponse response = CYVIVELService.Instance.ResendVerificationCodeOnThisThread(username, password);

            // As with Verify, the callback is run on the UI thread through the main form.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => ResendOTP_CallBack(response)));
        }

        /// <summary>
        /// Runs on the UI thread; after any error message it restarts the countdown whether or not
        /// the resend succeeded.
        /// </summary>
        private void ResendOTP_CallBack(CYVIVELResponse response)
        {
            if (response == null)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "Please_Contact_Your_Backoffice_Administration".ArabizingFormText(6)), this);
            }
            else if (!response.IsSuccess)
            {
                CYVIVELService.Instance.ShowErrorMessage(this, response);
            }

            // Shows the full timeout right away, for example "...60" for a timeout of 60.
            this.lblResendStatus.Text = "CYVIVEL_OTP_ResendMsg".ArabizingFormText(3) + CYVIVELService.Instance.OTPResendTimeout;
            // Set to -1 so the first tick after restart raises it to 0 and shows the full timeout
            // again, matching the text just written; the countdown then finishes on the 61st tick.
            second = -1;
            timer.Start();
            // Runs after the label update so that Resend, whose state depends on the label text,
            // stays disabled.
            EndLoadingState();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        public override void DoPaintMe(PaintEventArgs e)
        {
            // The base paint runs first, so the gradient is drawn afterwards over ClientRect.
            base.DoPaintMe(e);
            this.DrawBody(e.Graphics);
        }

        private void DrawBody(Graphics g)
        {
            Rectangle rct = this.ClientRect;
            // Vertical gradient from the top to the bottom of ClientRect, from bodyBackColor1 to
            // bodyBackColor2.
            LinearGradientBrush linearGradientBrush =
                new LinearGradientBrush(new Point(rct.X, rct.Top), new Point(rct.X, rct.Bottom), bodyBackColor1, bodyBackColor2);
            try
            {
                g.FillRectangle(linearGradientBrush, rct);
            }
            finally
            {
                // The brush is disposed in finally so a failed fill does not leave a GDI object
                // behind.
                linearGradientBrush?.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is the container created in InitializeComponent; it is disposed only on
            // explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(373, 250);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
    }
}
