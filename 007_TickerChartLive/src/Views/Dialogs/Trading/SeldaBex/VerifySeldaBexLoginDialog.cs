/*
 * Asks a trader for a verification code and checks it against the SeldaBex service. On Load it
 * fetches a security question ID on a thread-pool thread and posts the result back through the
 * main form's BeginInvoke. The ID is then kept in _securiryQuestionId. Sign-in sends that ID with
 * the typed code on another background call. Its callback either shows an error and leaves the
 * dialog open, or closes it with DialogResult.OK. Cancel and a failed question fetch close the
 * dialog with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Common;
using ObtaRia;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Trading.SeldaBex;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    /// <summary>
    /// A fixed-size form painted with a vertical theme gradient, with every control mirrored
    /// horizontally when the application runs in Arabic.
    /// </summary>
    public class VerifySeldaBexLoginDialog : FenvoVo.CustomControls.CustomForm
    {
        internal FenvoVo.CustomControls.CustomLabel lblSecurityQuestion;
        internal FenvoVo.CustomControls.CustomLabel lblSecretQuestion;
        internal System.Windows.Forms.PictureBox pctIntro;
        internal FenvoVo.CustomControls.CustomTextBox txtVerificationCode;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnSignIn;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        internal FenvoVo.CustomControls.CustomLoadingPanel _LoadingPanel;

        /// <summary>
        /// Question ID from the last successful fetch. VerifyLogin sends it with the code. It stays
        /// null until GetRandomSecurityQuestionCallBack stores one.
        /// </summary>
        private string _securiryQuestionId;

        /// <summary>
        /// Gradient end colours for DrawBody, read once from the current theme. A theme change
        /// after construction is not picked up by this dialog.
        /// </summary>
        private Color _topColor;
        private Color _bottomColor;

        private IContainer components;

        #region " Constructors "
        /// <summary>
        /// The order matters. InitDesigner must create the controls before the size, accept/cancel
        /// buttons and texts are applied, and UpdateLayout must run after Size is fixed because it
        /// mirrors positions against Width.
        /// </summary>
        public VerifySeldaBexLoginDialog()
        {
            TickerChartLive.Services.Misc.Misc.EnableLiveVersionFeatureThroughReflection();
            _topColor = Main.CurrentTheme.MessageBox_BodyBackColor1;
            _bottomColor = Main.CurrentTheme.MessageBox_BodyBackColor2;

            //This call is required by the designer.
            InitializeComponent();
            InitDesigner();

            if ((GlobalFlags.IsArabic))
            {
                RightToLeft = RightToLeft.Yes;
            }

            AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Replaces the ClientSize set in InitializeComponent; UpdateLayout below mirrors
            // against the resulting Width of 566.
            Size = new Size(566, 235);
            AcceptButton = btnSignIn;
            CancelButton = btnCancel;

            InitControls();
            // Overwrites the label texts hard-coded in InitDesigner with translated ones.
            SetCtrlText();
            UpdateLayout();
            // The question fetch is started from Load rather than from the constructor.
            Load += frm_VerifySeldaBexLogin_Load;
        }
        #endregion

        #region " Initialize Designer "
        //Control
        private void InitDesigner()
        {
            //Control Controls.txtVerificationCode
            txtVerificationCode = default(FenvoVo.CustomControls.CustomTextBox);
            // Each handler is attached right after its control is created, before any of the
            // control's properties are set.
            txtVerificationCode = new FenvoVo.CustomControls.CustomTextBox();
            txtVerificationCode.TextBox_TextChanged += txtVerificationCode_TextChanged;
            //Control Controls.btnSignIn
            this.btnSignIn = default(CustomButton);
            this.btnSignIn = new CustomButton();
            this.btnSignIn.Click += btnSignIn_Click;
            //Control Controls.btnCancel
            this.btnCancel = default(CustomButton);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += btnCancel_Click;
            //Control Controls.lblSecurityQuestion
            lblSecurityQuestion = default(FenvoVo.CustomControls.CustomLabel);
            lblSecurityQuestion = new FenvoVo.CustomControls.CustomLabel();

            // lblSecretQuestion
            lblSecretQuestion = default(FenvoVo.CustomControls.CustomLabel);
            lblSecretQuestion = new FenvoVo.CustomControls.CustomLabel();

            // _LoadingPanel
            this._LoadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();

            // pctIntro
            this.pctIntro = new System.Windows.Forms.PictureBox();
            // Layout is suspended while properties are set and controls are added, then resumed
            // and run once at the end.
            SuspendLayout();
            this.pctIntro.BackColor = System.Drawing.Color.Transparent;
            this.pctIntro.CausesValidation = false;
            this.pctIntro.Size = new System.Drawing.Size(150, 88);
            this.pctIntro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctIntro.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            // Placed 30 pixels in from the right edge using the form's Width at this moment, which
            // is before the constructor sets the final Size.
            this.pctIntro.Location = new Point(this.Width - this.pctIntro.Width - 30, 60);
            this.pctIntro.Name = "pctIntro";
            this.pctIntro.Image = null;
            this.pctIntro.TabIndex = 0;

            //Control Controls._LoadingPanel
            this._LoadingPanel.Location = new System.Drawing.Point(0, 0);
            // Docked to fill, the loading panel spans the whole form. It is added to Controls
            // before the input controls.
            this._LoadingPanel.Dock = DockStyle.Fill;

            //Control Controls.txtVerificationCode
            txtVerificationCode.HideSelection = true;
            txtVerificationCode.Location = new System.Drawing.Point(130, 118);
            txtVerificationCode.MyTabIndex = 0;
            txtVerificationCode.MyTabStop = true;
            txtVerificationCode.Name = "txtVerificationCode";
            txtVerificationCode.SelectedText = "";
            txtVerificationCode.SelectionLength = 0;
            txtVerificationCode.SelectionStart = 0;
            txtVerificationCode.Size = new System.Drawing.Size(150, 24);
            txtVerificationCode.TabIndex = 3;
            txtVerificationCode.NonResizableFont = true;

            //Control Controls.btnSignIn
            btnSignIn.Location = new System.Drawing.Point(170, 188);
            btnSignIn.Name = "btnSignIn";
            btnSignIn.Size = new System.Drawing.Size(75, 26);
            btnSignIn.TabIndex = 0;
            btnSignIn.NonResizableFont = true;

            //Control Controls.btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(262, 188);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.NonResizableFont = true;

            //Control Controls.lblSecurityQuestion
            lblSecurityQuestion.AutoSize = false;
            lblSecurityQuestion.BackColor = System.Drawing.Color.Transparent;
            lblSecurityQuestion.Location = new System.Drawing.Point(36, 70);
            lblSecurityQuestion.Name = "lblSecurityQuestion";
            lblSecurityQuestion.Size = new System.Drawing.Size(320, 20);
            lblSecurityQuestion.TabIndex = 7;
            lblSecurityQuestion.Text = "رقم التحقق :";
            lblSecurityQuestion.NonResizableFont = true;

            // lblSecretQuestion
            lblSecretQuestion.AutoSize = true;
            lblSecretQuestion.BackColor = System.Drawing.Color.Transparent;
            lblSecretQuestion.Location = new System.Drawing.Point(36, 120);
            lblSecretQuestion.Name = "lblSecretQuestion";
            lblSecretQuestion.Size = new System.Drawing.Size(71, 18);
            lblSecretQuestion.TabIndex = 7;
            lblSecretQuestion.Text = "ملاحظة";
            lblSecretQuestion.NonResizableFont = true;

            CancelButton = btnCancel;
            AcceptButton = btnSignIn;
            Controls.Add(pctIntro);
            Controls.Add(_LoadingPanel);

            Controls.Add(this.txtVerificationCode);
            Controls.Add(this.lblSecretQuestion);
            Controls.Add(lblSecurityQuestion);
            Controls.Add(btnSignIn);
            Controls.Add(this.btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Methods
        private void InitControls()
        {
            // Sign-in stays disabled until either a non-blank code is typed or the question fetch
            // returns.
            btnSignIn.Enabled = false;
            pctIntro.Image = Main.CurrentTheme.LoginForm_CybenixLogo;
        }

        private void SetCtrlText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("تسجيل دخول المتداول", 0);
            lblSecurityQuestion.Text = TcTextTranslation.ArabizingFormText("رمز التحقق :", 1);
            lblSecretQuestion.Text = TcTextTranslation.ArabizingFormText("حتى تتوقف عن اعادة ادخال رمز التحقق\n\nبمناسبة كل عملية تداول، نرجو ادخال رمز الحماية في خانة الهاتف المتحرك الموجودة في صفحة بياناتك المالية في موقع التداول، ثم الضغط على زر اعداد رقم التحقق تحت عناوين \"جميع المعاملات المالية تقوم على هذه الوسيلة\"", 2);
            btnSignIn.Text = TcTextTranslation.ArabizingFormText("دخول", 3);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("الغاء", 6);
        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic using new X = Width - control width - old
        /// X. For btnSignIn at X 170 with width 75 and a form Width of 566, that gives 566 - 75 -
        /// 170 = 321. The mapping is its own inverse, so a second call with the same Width restores
        /// the left-to-right positions. In non-Arabic mode it changes nothing.
        /// </summary>
        public void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            //Sign In button
            btnSignIn.Location = new Point(Width - btnSignIn.Size.Width - btnSignIn.Location.X, btnSignIn.Location.Y);
            //cancel button
            btnCancel.Location = new Point(Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
            //secret question label
            lblSecretQuestion.Location = new Point(Width - lblSecretQuestion.Size.Width - lblSecretQuestion.Location.X, lblSecretQuestion.Location.Y);
            //security question label
            lblSecurityQuestion.Location = new Point(Width - lblSecurityQuestion.Size.Width - lblSecurityQuestion.Location.X, lblSecurityQuestion.Location.Y);



            //textbox for verification code
            txtVerificationCode.Location = new Point(Width - txtVerificationCode.Size.Width - txtVerificationCode.Location.X, txtVerificationCode.Location.Y);
            //logo picture
            pctIntro.Location = new Point(Width - pctIntro.Size.Width - pctIntro.Location.X, pctIntro.Location.Y);
        }

        private void frm_VerifySeldaBexLogin_Load(object sender, EventArgs e)
        {
            try
            {
                _LoadingPanel.ShowLoadingImage();
                MethodInvoker invoker = GetRandomSecurityQuestion;
                // BeginInvoke on the delegate runs GetRandomSecurityQuestion on a thread-pool
                // thread and returns immediately, so Load does not wait for the service.
                invoker.BeginInvoke(null, null);
            }
            finally
            {
                _LoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Runs off the UI thread, so it must not touch controls. The service result goes to the UI
        /// thread through the main form's BeginInvoke, and the callback treats a null result as a
        /// failed fetch.
        /// </summary>
        private void GetRandomSecurityQuestion()
        {
            string _securityQuestion = SeldaBexService.Instance.GetRandomSecurityQuestion();
            TcAppSharedMethods.MainForm.BeginInvoke(new GetRandomSecurityQuestion_CallBack(this.GetRandomSecurityQuestionCallBack), _securityQuestion);
        }

        private delegate void GetRandomSecurityQuestion_CallBack(string questionId);

        private void GetRandomSecurityQuestionCallBack(string questionId)
        {
            // The dialog may have been closed while the request was in flight. Without this check,
            // the callback would touch disposed controls.
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            txtVerificationCode.Enabled = true;
            btnSignIn.Enabled = true;
            // A null ID means no question was obtained. After the error box, the dialog closes
            // with Cancel instead of waiting for a code it could not check.
            if (questionId == null)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("فشل في الحصول على رقم التحقق", 5)), this, false);

                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                _securiryQuestionId = questionId;
                txtVerificationCode.Focus();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting goes through DrawingUtils.paintMe instead of the base OnPaint.
            DrawingUtils.paintMe(this, e);
        }

        public override void DoPaintMe(PaintEventArgs e)
        {
            // The base drawing runs first, and DrawBody then fills the client area with the
            // gradient.
            base.DoPaintMe(e);
            DrawBody(e.Graphics);
        }

        private void DrawBody(Graphics g)
        {
            Rectangle rec = ClientRect;
            // Both gradient points share rec.X, so the colour changes only vertically, from
            // _topColor at rec.Top to _bottomColor at rec.Bottom. The brush is disposed after the
            // single fill.
            using (LinearGradientBrush brs = new LinearGradientBrush(new Point(rec.X, rec.Top), new Point(rec.X, rec.Bottom), _topColor, _bottomColor))
                g.FillRectangle(brs, rec);
        }

        private void txtVerificationCode_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, because the text is trimmed before the
            // comparison.
            if (txtVerificationCode.Text.Trim() == "" || txtVerificationCode.Text.Trim() == "")
            {
                btnSignIn.Enabled = false;
            }
            else
            {
                btnSignIn.Enabled = true;
            }
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            // The code is read and trimmed here on the UI thread and captured by the delegate, so
            // the background call never reads the text box.
            string verificationCode = txtVerificationCode.Text.Trim();

            // Both inputs stay disabled until VerifyLoginCallBack re-enables them, which blocks a
            // second submission while one is pending.
            btnSignIn.Enabled = false;
            txtVerificationCode.Enabled = false;

            MethodInvoker invoker = delegate
            {
                VerifyLogin(verificationCode);
            };
            invoker.BeginInvoke(null, null);
        }

        private delegate void VerifyLogin_CallBack(SeldaBexResponse response);

        private void VerifyLogin(string verificationCode)
        {
            // Runs on a thread-pool thread and pairs the stored question ID with the typed code.
            // The response, which may be null, is marshalled back to the UI thread through the
            // main form.
            SeldaBexResponse result = SeldaBexService.Instance.VerifyRandomSecurityQuestionAnswer(_securiryQuestionId, verificationCode);
            TcAppSharedMethods.MainForm.BeginInvoke(new VerifyLogin_CallBack(this.VerifyLoginCallBack), result);
        }

        private void VerifyLoginCallBack(SeldaBexResponse response)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            // Input is re-enabled first so the user can retry after either error case below.
            txtVerificationCode.Enabled = true;
            btnSignIn.Enabled = true;

            if (response == null)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("فشل في تحقق المتداول", 5)), this, false);
                return;
            }

            if (!response.IsSuccess)
            {
                // On failure the service's Result is converted to text and shown as the error
                // message.
                string error = ConversionUtils.ToString(response.Result);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", error), this, false);
                return;
            }

            //ok
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Buttons Callbacks
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Same result as pressing Esc: the dialog closes with Cancel, and no server call is
            // made.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base form releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Base form settings: no control box, maximize or minimize, and a size capped at
        /// 1920x1040. The ClientSize set here is replaced when the constructor sets Size.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "";
            ClientSize = new Size(556, 246);
            ControlBox = false;
            MaximizeBox = false;
            MaximumSize = new Size(1920, 1040);
            MinimizeBox = false;
        }

    }
}
