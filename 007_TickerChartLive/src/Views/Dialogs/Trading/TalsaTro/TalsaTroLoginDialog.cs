/*
 * Shows a login form for a trading service that collects a member id and password and signs in in
 * two steps without blocking the UI. Connect disables the inputs, fetches an encryption key on a
 * background delegate and marshals the result onto the main form's thread; if that succeeds, the
 * login itself runs the same way and is followed by a modal verification dialog. Failures, the
 * verified result and cancellation all end in HandleResponse_CallBack, which re-enables the
 * inputs, closes with OK on success and hands the response to the service's AfterLogin. Cancelling
 * sets a shared flag that makes both callbacks drop results that arrive later. Positions are
 * computed for left-to-right and then mirrored for Arabic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Loaders.Trading.TalsaTro;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    public class TalsaTroLoginDialog : CustomForm
    {
        #region Fields

        private CustomLabel lblMemberId;
        private CustomTextBox txtMemberId;
        private CustomLabel lblPassword;
        private CustomTextBox txtPassword;
        private CustomLinkLabel lblHowToConnect;
        private CustomButton btnConnect;
        private CustomButton btnCancel;
        private PictureBox pbGALDATRO;
        /// <summary>
        /// Top and bottom colours of the body gradient in DrawBody, read from the theme once here,
        /// so a later theme change does not reach an open dialog.
        /// </summary>
        private readonly Color _mColor1;
        private readonly Color _mColor2;

        /// <summary>
        /// While false, FormClosing cancels the close. The constructor sets it to true, and the
        /// handler resets it to true after every close attempt, so a close can be blocked at most
        /// once per reset.
        /// </summary>
        private bool droppingFromDropDownButton;

        // Set once the user cancels, so results arriving afterwards are ignored.
        private bool loginCancelled;

        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region C'Tor / D'Tor

        /// <summary>
        /// Order matters here. InitializeComponent sets a width of 576, and the width is then fixed
        /// at 373 before InitDesigner, because InitDesigner centres the picture on the current
        /// Width. UpdateLayout must come after InitDesigner, since it mirrors the positions
        /// computed there.
        /// </summary>
        public TalsaTroLoginDialog()
        {
            droppingFromDropDownButton = true;

            _mColor1 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
            _mColor2 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;

            InitializeComponent();
            Size = new Size(373, 235);
            InitDesigner();

            if (GlobalFlags.IsArabic)
                RightToLeft = RightToLeft.Yes;

            AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            AcceptButton = btnConnect;
            CancelButton = btnCancel;
            InitControls();
            SetControlsText();
            UpdateLayout();
            txtMemberId.Select();

            FormClosing += TalsaTroLoginDialog_FormClosing;
        }

        #endregion C'Tor / D'Tor

        #region Methods

        #region Init / Lang

        private void InitDesigner()
        {
            // 
            // label1
            // 
            lblMemberId = new CustomLabel();

            // 
            // txtMemberId
            // 
            txtMemberId = new CustomTextBox();


            // 
            // label2
            // 
            lblPassword = new CustomLabel();

            // 
            // txtPassword
            // 
            txtPassword = new CustomTextBox();

            // 
            // label3
            // 
            lblHowToConnect = new CustomLinkLabel();

            lblHowToConnect.LinkClicked += lblHowToConnect_LinkClicked;

            // 
            // btnOk
            // 
            btnConnect = new CustomButton();

            // 
            // btnCancel
            // 
            btnCancel = new CustomButton();

            // 
            // pbGALDATRO
            // 
            pbGALDATRO = new PictureBox();
            SuspendLayout();

            // 
            // pbGALDATRO
            // 
            pbGALDATRO.BackColor = Color.Transparent;
            pbGALDATRO.CausesValidation = false;
            // Picks the wide theme image for the current language. The PictureBox is then sized to
            // the image's own pixels, so with SizeMode Normal it is drawn unscaled.
            pbGALDATRO.Image = GlobalFlags.IsArabic ? ObtaRia.Main.CurrentTheme.TalsaTroImage_Wide_Arabic : ObtaRia.Main.CurrentTheme.TalsaTroImage_Wide_English;
            pbGALDATRO.Size = new Size(pbGALDATRO.Image.Width, pbGALDATRO.Image.Height);
            pbGALDATRO.SizeMode = PictureBoxSizeMode.Normal;
            pbGALDATRO.ForeColor = SystemColors.ActiveCaptionText;
            // Centres the image horizontally using integer division. For example, with Width 373
            // and an image 300 wide, 373/2 - 300/2 = 186 - 150 = 36.
            pbGALDATRO.Location = new Point(Width / 2 - pbGALDATRO.Width / 2, 45);
            pbGALDATRO.Name = "pbGALDATRO";
            Controls.Add(pbGALDATRO);
            
            // 
            // label1
            // 
            lblMemberId.AutoSize = true;
            lblMemberId.BackColor = Color.Transparent;
            // Each control below is placed relative to the Bottom of the one above it, so changing
            // one height or gap shifts everything beneath it.
            lblMemberId.Location = new Point(26, pbGALDATRO.Bottom + 40);
            lblMemberId.Name = "lblUserName";
            lblMemberId.Size = new Size(74, 18);
            lblMemberId.NonResizableFont = true;
            lblMemberId.Text = "&User Name".ArabizingFormText();
            Controls.Add(lblMemberId);
            

            // 
            // txtMemberId
            // 
            txtMemberId.HideSelection = true;
            txtMemberId.Location = new Point(lblMemberId.Left, lblMemberId.Bottom);
            txtMemberId.MyTabIndex = 1;
            txtMemberId.MyTabStop = true;
            txtMemberId.Name = "txtUserName";
            txtMemberId.Size = new Size(300, 24);
            txtMemberId.TabIndex = 0;
            txtMemberId.NonResizableFont = true;
            txtMemberId.TextBox_TextChanged += TxtUserName_TextChanged;
            Controls.Add(txtMemberId);
            

            // 
            // label2
            // 
            lblPassword.AutoSize = true;
            lblPassword.BackColor = Color.Transparent;
            lblPassword.Location = new Point(26, txtMemberId.Bottom + 20);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(71, 18);
            lblPassword.NonResizableFont = true;
            lblPassword.Text = "&Password".ArabizingFormText();
            Controls.Add(lblPassword);

            // 
            // txtPassword
            //
            txtPassword.HideSelection = true;
            txtPassword.Location = new Point(lblPassword.Left, lblPassword.Bottom);
            txtPassword.MyTabIndex = 3;
            txtPassword.MyTabStop = true;
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(300, 24);
            txtPassword.TabIndex = 1;
            txtPassword.NonResizableFont = true;
            txtPassword.TextPasswordChart = '*';
            txtPassword.TextBox_TextChanged += TxtPassword_TextChanged;

            Controls.Add(txtPassword);

            // 
            // label3
            // 
            lblHowToConnect.AutoSize = true;
            lblHowToConnect.BackColor = Color.Transparent;
            lblHowToConnect.LinkBehavior = LinkBehavior.NeverUnderline;
            lblHowToConnect.Location = new Point(26, txtPassword.Bottom + 30);
            lblHowToConnect.Name = "lblHowToConnect";
            lblHowToConnect.Size = new Size(125, 19);
            lblHowToConnect.TabIndex = 10;
            lblHowToConnect.TabStop = true;
            lblHowToConnect.NonResizableFont = true;
            lblHowToConnect.Text = "&How to open an Account?".ArabizingFormText();
            Controls.Add(lblHowToConnect);
            

            // 
            // btnOk
            // 
            btnConnect.Location = new Point(100,
                                          lblHowToConnect.Bottom + 30);
            btnConnect.Name = "btnOk";
            btnConnect.Size = new Size(75, 26);
            btnConnect.TabIndex = 3;
            btnConnect.NonResizableFont = true;
            btnConnect.Click += BtnConnect_Click;
            Controls.Add(btnConnect);
            

            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(btnConnect.Right + 23,
                                           btnConnect.Top);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 26);
            btnCancel.TabIndex = 4;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;
            Controls.Add(btnCancel);
            

            // Sizes the form to end 20 pixels below the button row, replacing the height of 235
            // set in the constructor.
            Height = btnCancel.Bottom + 20;

            CancelButton = btnCancel;
            AcceptButton = btnConnect;
            ResumeLayout(false);
            PerformLayout();
        }

        private void InitControls()
        {
            // Connect starts disabled until both text handlers see text in both boxes.
            btnConnect.Enabled = false;
        }

        private void SetControlsText()
        {
            TitleText = "Login".ArabizingFormText();

            btnConnect.Text = "Connect".ArabizingFormText();
            btnCancel.Text = "Cancel".ArabizingFormText();
        }

        /// <summary>
        /// Mirrors each control horizontally with newX = Width - controlWidth - oldX. With Width
        /// 373, Connect at 100 (width 75) moves to 198 and Cancel at 198 moves to 100, so the
        /// buttons swap sides. Calling it a second time mirrors everything back, and it does
        /// nothing unless the language is Arabic.
        /// </summary>
        public void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            btnConnect.Location = new Point(Width - btnConnect.Size.Width - btnConnect.Location.X, btnConnect.Location.Y);
            btnCancel.Location = new Point(Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
            lblPassword.Location = new Point(Width - lblPassword.Size.Width - lblPassword.Location.X, lblPassword.Location.Y);
            lblMemberId.Location = new Point(Width - lblMemberId.Size.Width - lblMemberId.Location.X, lblMemberId.Location.Y);
            txtPassword.Location = new Point(Width - txtPassword.Size.Width - txtPassword.Location.X, txtPassword.Location.Y);
            txtMemberId.Location = new Point(Width - txtMemberId.Size.Width - txtMemberId.Location.X, txtMemberId.Location.Y);
            lblHowToConnect.Location = new Point(Width - lblHowToConnect.Size.Width - lblHowToConnect.Location.X, lblHowToConnect.Location.Y);
            pbGALDATRO.Location = new Point(Width - pbGALDATRO.Size.Width - pbGALDATRO.Location.X, pbGALDATRO.Location.Y);
        }

        #endregion Init / Lang

        #region Connecting Mode

        /// <summary>
        /// Called when a request finishes or fails. Connect is re-enabled here without rechecking
        /// the text boxes.
        /// </summary>
        private void ExitConnectingMode()
        {
            // Exit Connecting Mode
            btnCancel.Enabled = true;
            btnConnect.Enabled = true;
            txtMemberId.Enabled = true;
            txtPassword.Enabled = true;
            lblHowToConnect.Links[0].Enabled = true;
        }

        /// <summary>
        /// Cancel is left enabled so the user can still abandon a request in flight. Links[0] is
        /// the label's first link region.
        /// </summary>
        private void EnterConnectingMode()
        {
            // Enter Connecting Mode
            btnConnect.Enabled = false;
            txtMemberId.Enabled = false;
            txtPassword.Enabled = false;
            lblHowToConnect.Links[0].Enabled = false;
        }

        #endregion Connecting Mode

        #region Control Events

        private void TxtUserName_TextChanged(object sender, EventArgs e)
        {
            // IsNullOrEmpty treats whitespace as text, so a single space in each box is enough to
            // enable Connect.
            btnConnect.Enabled = !string.IsNullOrEmpty(txtMemberId.Text) && !string.IsNullOrEmpty(txtPassword.Text);
        }

        private void TxtPassword_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the member id handler, so editing either box re-evaluates both.
            btnConnect.Enabled = !string.IsNullOrEmpty(txtMemberId.Text) && !string.IsNullOrEmpty(txtPassword.Text);
        }
        #endregion Control Events

        #region Buttons Events

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // The flag must be set before anything else, so that key or login results still in
            // flight are ignored when their callbacks run.
            loginCancelled = true;
            // Reports an undefined failure with showToUser false, so AfterLogin learns the attempt
            // ended without showing anything to the user.
            HandleResponse_CallBack(new TalsaTroResponse(false, null, TalsaTroErrorCode.Undefined), false);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnConnect_Click(object sender, EventArgs e)
        {
            EnterConnectingMode();
            txtMemberId.Text.Trim();
            txtPassword.Text.Trim();

            // Fire-and-forget asynchronous delegate call with no completion callback. The result
            // comes back only through the BeginInvoke inside GetLoginEncryption.
            new Action(GetLoginEncryption).BeginInvoke(null, null);
        }

        private void GetLoginEncryption()
        {
            // Runs off the UI thread, so this blocking call does not freeze the dialog.
            var loginEncryptionKeyResponse = TalsaTroService.Instance.GetEncryptionKeyOnThisThread();
            // Queues the callback onto the main form's thread rather than touching the dialog's
            // controls from the worker thread.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => GetLoginEncryption_CallBack(loginEncryptionKeyResponse)));
        }

        private void GetLoginEncryption_CallBack(TalsaTroResponse response)
        {
            // Drops the key response if the user cancelled while it was being fetched.
            if (loginCancelled)
                return;

            if (response == null || !response.IsSuccess)
            {
                // A null response is replaced by an undefined-error failure, so
                // HandleResponse_CallBack always receives a non-null response and the error is
                // shown to the user.
                HandleResponse_CallBack(response ?? new TalsaTroResponse(false, null, TalsaTroErrorCode.Undefined), true);
                ExitConnectingMode();
                return;
            }

            // The trimmed text is read on the UI thread and passed as arguments, so the worker
            // thread never reads the text boxes itself.
            string username = txtMemberId.Text.Trim();
            string password = txtPassword.Text.Trim();

            // start Login
            new Action<string, string>(Login).BeginInvoke(username, password, null, null);
        }

        private void Login(string username, string password)
        {
            // Blocking login call, made on the background delegate started by
            // GetLoginEncryption_CallBack.
            var loginResponse = TalsaTroService.Instance.LoginOnThisThread(username, password);
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => Login_CallBack(loginResponse)));
        }

        private void Login_CallBack(TalsaTroResponse response)
        {
            // Late login results are ignored after cancellation, as with the key callback.
            if (loginCancelled)
                return;

            bool showToUser = true;
            // A failed login is shown to the user. HandleResponse_CallBack keeps the dialog open
            // and re-enables the inputs.
            if (!response.IsSuccess)
            {
                HandleResponse_CallBack(response, showToUser);
                return;
            }

            var verifyForm = new TalsaTroVerifyLoginDialog();

            // Blocks this callback until verification ends. Cancelling that dialog suppresses the
            // user message but still reports its response.
            if (verifyForm.ShowDialog(this) == DialogResult.Cancel)
                showToUser = false;


            // From here the verification dialog's response, not the login response, decides
            // whether this form closes with OK.
            response = verifyForm.Response;

            HandleResponse_CallBack(response, showToUser);
        }

        /// <summary>
        /// Public and guarded by IsHandleCreated and !IsDisposed, so it can be reached after the
        /// form has closed. In that case only AfterLogin runs.
        /// </summary>
        public void HandleResponse_CallBack(TalsaTroResponse response, bool showToUser)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ExitConnectingMode();

                if (response.IsSuccess)
                {
                    // Setting DialogResult on a modal form already ends ShowDialog, and Close also
                    // ends the form when it is shown modelessly.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            // Runs on every call, whether or not the form is still alive, so the service is told
            // of each outcome, including cancellation.
            TalsaTroService.Instance.AfterLogin(response, showToUser, true);
        }
        
        /// <summary>
        /// Sends the title-bar close through the cancel path, so in-flight results are dropped and
        /// AfterLogin gets the cancellation too.
        /// </summary>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            BtnCancel_Click(null, null);
        }

        #endregion Buttons Events

        #endregion Methods

        private void lblHowToConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the info URL from the app configuration directly in the browser.
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.TalsaTro_InfoUrl);
        }

        private void TalsaTroLoginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!droppingFromDropDownButton)
                e.Cancel = true;

            droppingFromDropDownButton = true;
        }

        #region DoPaintMe
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is delegated to DrawingUtils.paintMe instead of base.OnPaint.
            DrawingUtils.paintMe(this, e);
        }
        public override void DoPaintMe(PaintEventArgs e)
        {
            // The base drawing runs first, and the body gradient is then painted over the client
            // rectangle.
            base.DoPaintMe(e);

            // call our default implementation
            DrawBody(e.Graphics);
        }
        private void DrawBody(Graphics g)
        {
            Rectangle rect = base.ClientRect;
            // Vertical gradient from _mColor1 at the top to _mColor2 at the bottom. Both points
            // share rect.X, so the colour changes only with height. The using block disposes the
            // brush after each paint.
            using (System.Drawing.Drawing2D.LinearGradientBrush grBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                 new Point(rect.X, rect.Top), new Point(rect.X, rect.Bottom), _mColor1, _mColor2))
                g.FillRectangle(grBrush, rect);
        }
        #endregion
        #region 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is created in InitializeComponent, so the null check matters only if
                // disposal happens before construction finished.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(576, 235);

            this.MinimizeBox = false;
            this.ControlBox = false;
            this.MaximizeBox = false;

        }
		#endregion
    }
}
