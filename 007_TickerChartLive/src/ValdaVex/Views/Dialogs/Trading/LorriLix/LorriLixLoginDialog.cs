/*
 * Shows a modal sign-in dialog with user name and password boxes, a help link and Connect and
 * Cancel buttons, painted over a vertical theme gradient and mirrored for Arabic. Connect is
 * enabled only while both boxes hold text. Clicking it locks the inputs, runs the login on a
 * thread-pool thread, and passes the result back to the main form's UI thread through
 * Login_CallBack. If a one-time code is needed, a verification dialog is shown before the final
 * response is handled. Every path, including Cancel and the close button, ends in
 * HandleResponse_CallBack, which reports to LorriLixService.AfterLogin.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Windows.Forms.Design;

using System.Drawing.Drawing2D;

using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services.Trading.LorriLix;
using Common;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    public class LorriLixLoginDialog : FenvoVo.CustomControls.CustomForm
    {
        private FenvoVo.CustomControls.CustomLabel lblUserName;
        private FenvoVo.CustomControls.CustomTextBox txtUserName;
        private FenvoVo.CustomControls.CustomLabel lblPassword;
        private FenvoVo.CustomControls.CustomTextBox txtPassword;
        private FenvoVo.CustomControls.CustomLinkLabel lblHowToConnect;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnConnect;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        private System.Windows.Forms.PictureBox pbxLorriLixLogo;
        /// <summary>
        /// Read by the FormClosing handler: while false, a closing attempt is cancelled; the
        /// handler sets it back to true after every attempt.
        /// </summary>
        bool closeFromCrossButton;

        /// <summary>
        /// Top and bottom gradient colours for DrawBody; both are read from the theme once in the
        /// constructor, so a theme change after that does not repaint with new colours.
        /// </summary>
        private readonly Color DialogColor1;
        private readonly Color DialogColor2;
        //********************************
        public LorriLixLoginDialog()
        {
            bw.ajz.adtl();
            closeFromCrossButton = true;
            // Both colours must be set here because readonly fields can only be assigned in the
            // constructor.
            DialogColor1 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
            DialogColor2 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;

            InitializeComponent();

            // The width must be set before InitDesigner, because the logo is centred from
            // this.Width there; this replaces the 576 width set by InitializeComponent.
            Size = new Size(373, 235);
            InitDesigner();

            if (GlobalFlags.IsArabic)
                this.RightToLeft = RightToLeft.Yes;

            this.AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // Enter triggers Connect and Escape triggers Cancel; InitDesigner also assigns both.
            AcceptButton = btnConnect;
            CancelButton = btnCancel;

            // Order matters: the controls must exist (InitDesigner) before they are disabled,
            // given text, and mirrored by UpdateLayout.
            InitControls();
            SetControlsText();
            UpdateLayout();
            txtUserName.Select();

            this.FormClosing += LorriLixLoginDialog_FormClosing;
        }

        //********************************
        #region ------InitDesigner------
        private void InitDesigner()
        {
            // 
            // lblUserName
            // 
            this.lblUserName = new FenvoVo.CustomControls.CustomLabel();
            // 
            // txtUserName
            // 
            this.txtUserName = new FenvoVo.CustomControls.CustomTextBox();
            // 
            // lblPassword
            // 
            this.lblPassword = new FenvoVo.CustomControls.CustomLabel();
            // 
            // txtPassword
            // 
            this.txtPassword = new FenvoVo.CustomControls.CustomTextBox();
            // 
            // lblHowToConnect
            // 
            this.lblHowToConnect = new FenvoVo.CustomControls.CustomLinkLabel();
            // Wired here because this is where the link label is created; the remaining properties
            // are set further down.
            this.lblHowToConnect.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblHowToConnect_LinkClicked);
            // 
            // btnConnect
            // 
            this.btnConnect = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // 
            // btnCancel
            // 
            this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();

            // 
            // pbxLorriLixLogo
            // 
            this.pbxLorriLixLogo = new System.Windows.Forms.PictureBox();

            // Layout is suspended while the controls are stacked and resumed at the end of the
            // method, so the form lays out once.
            this.SuspendLayout();

            // 
            // pbxLorriLixLogo
            // 
            this.pbxLorriLixLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbxLorriLixLogo.CausesValidation = false;
            this.pbxLorriLixLogo.Image = ObtaRia.Main.CurrentTheme.LorriLixImage_Wide_English;
            // The picture box takes the image's own size, and SizeMode Normal draws it unscaled.
            this.pbxLorriLixLogo.Size = new Size(this.pbxLorriLixLogo.Image.Width, this.pbxLorriLixLogo.Image.Height);
            this.pbxLorriLixLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;

            this.pbxLorriLixLogo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            // Centred horizontally: with the 373 width set earlier, the logo's left edge is 186
            // minus half the image width.
            this.pbxLorriLixLogo.Location = new System.Drawing.Point(this.Width / 2 - this.pbxLorriLixLogo.Width / 2, 45);
            this.pbxLorriLixLogo.Name = bv.ajj.tE1kD1vbB(757968624 ^ 757958734);
            this.Controls.Add(this.pbxLorriLixLogo);


            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            // Each control below is placed relative to the bottom of the one above it, so resizing
            // one shifts everything under it.
            this.lblUserName.Location = new System.Drawing.Point(26, this.pbxLorriLixLogo.Bottom + 40);
            this.lblUserName.Name = bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994532319);
            this.lblUserName.Size = new System.Drawing.Size(74, 18);
            this.lblUserName.NonResizableFont = true;
            this.lblUserName.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(784771252 ^ 784740184), 1);
            this.Controls.Add(this.lblUserName);
            // 
            // txtUserName
            // 
            this.txtUserName.HideSelection = true;
            this.txtUserName.Location = new System.Drawing.Point(this.lblUserName.Left, this.lblUserName.Bottom);
            this.txtUserName.MyTabIndex = 1;
            this.txtUserName.MyTabStop = true;
            this.txtUserName.Name = bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457636558);
            this.txtUserName.Size = new System.Drawing.Size(300, 24);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.NonResizableFont = true;
            this.txtUserName.TextBox_TextChanged += new System.EventHandler(this.TxtUserName_TextChanged);
            this.Controls.Add(this.txtUserName);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Location = new System.Drawing.Point(26, this.txtUserName.Bottom + 20);
            this.lblPassword.Name = bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768172718);
            this.lblPassword.Size = new System.Drawing.Size(71, 18);
            this.lblPassword.NonResizableFont = true;
            this.lblPassword.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402069610), 2);
            this.Controls.Add(this.lblPassword);
            // 
            // txtPassword
            // 
            this.txtPassword.HideSelection = true;
            this.txtPassword.Location = new System.Drawing.Point(this.lblPassword.Left, this.lblPassword.Bottom);
            this.txtPassword.MyTabIndex = 3;
            this.txtPassword.MyTabStop = true;
            this.txtPassword.Name = bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997962222);
            this.txtPassword.Size = new System.Drawing.Size(300, 24);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.NonResizableFont = true;
            // Typed characters are shown as '*'.
            this.txtPassword.TextPasswordChart = '*';
            this.txtPassword.TextBox_TextChanged += new System.EventHandler(this.TxtPassword_TextChanged);
            this.Controls.Add(this.txtPassword);
            // 
            // lblHowToConnect
            // 
            this.lblHowToConnect.AutoSize = true;
            this.lblHowToConnect.BackColor = System.Drawing.Color.Transparent;
            this.lblHowToConnect.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lblHowToConnect.Location = new System.Drawing.Point(26, this.txtPassword.Bottom + 30);
            this.lblHowToConnect.Name = bv.ajj.tE1kD1vbB(~-688718323 ^ 688659538);
            this.lblHowToConnect.Size = new System.Drawing.Size(125, 19);
            this.lblHowToConnect.TabIndex = 10;
            this.lblHowToConnect.TabStop = true;
            this.lblHowToConnect.NonResizableFont = true;
            this.lblHowToConnect.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083876460), 11);
            this.Controls.Add(this.lblHowToConnect);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(100, this.lblHowToConnect.Bottom + 30);
            this.btnConnect.Name = bv.ajj.tE1kD1vbB(-1522168350 ^ -1522229816);
            this.btnConnect.Size = new System.Drawing.Size(75, 26);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.NonResizableFont = true;
            this.btnConnect.Click += new System.EventHandler(this.BtnConnect_Click);
            this.Controls.Add(this.btnConnect);

            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(this.btnConnect.Right + 23, this.btnConnect.Top);
            this.btnCancel.Name = bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675606094);
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            this.Controls.Add(this.btnCancel);

            // The form height follows the last row: 20 pixels below the bottom of the Cancel
            // button.
            this.Height = btnCancel.Bottom + 20;
            this.CancelButton = this.btnCancel;
            this.AcceptButton = this.btnConnect;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //********************************
        #endregion
        #region ------Methods------
        //********************************
        private void InitControls()
        {
            // Connect starts disabled because both boxes start empty; the TextChanged handlers
            // enable it later.
            btnConnect.Enabled = false;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24397486), 0);
            btnConnect.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280015627), 3);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290880847), 4);
        }

        //********************************
        public void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                // Mirrors each control across the form width with newX = Width - controlWidth -
                // oldX. For example, Connect at x 100 and width 75 on a 373-wide form moves to 373
                // - 75 - 100 = 198. Applying the formula twice at the same width restores the
                // original position, so this should run only once per layout.
                btnConnect.Location = new Point(this.Width - btnConnect.Size.Width - btnConnect.Location.X, btnConnect.Location.Y);
                btnCancel.Location = new Point(this.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);

                lblPassword.Location = new Point(this.Width - lblPassword.Size.Width - lblPassword.Location.X, lblPassword.Location.Y);
                lblUserName.Location = new Point(this.Width - lblUserName.Size.Width - lblUserName.Location.X, lblUserName.Location.Y);

                txtPassword.Location = new Point(this.Width - txtPassword.Size.Width - txtPassword.Location.X, txtPassword.Location.Y);
                txtUserName.Location = new Point(this.Width - txtUserName.Size.Width - txtUserName.Location.X, txtUserName.Location.Y);

                lblHowToConnect.Location = new Point(this.Width - lblHowToConnect.Size.Width - lblHowToConnect.Location.X, lblHowToConnect.Location.Y);


                pbxLorriLixLogo.Location = new Point(this.Width - pbxLorriLixLogo.Size.Width - pbxLorriLixLogo.Location.X, pbxLorriLixLogo.Location.Y);
            }
        }
        //********************************
        private void ExitConnectingMode()
        {
            // Re-enables every input locked by EnterConnectingMode, so the user can try again
            // after a failed or cancelled attempt.
            btnCancel.Enabled = !false;
            btnConnect.Enabled = true;
            txtUserName.Enabled = true;
            txtPassword.Enabled = true;
            // Links[0] is the label's single link; while it is disabled, clicks do not open the
            // help page.
            lblHowToConnect.Links[0].Enabled = true;
        }
        //********************************
        private void EnterConnectingMode()
        {
            // Locks the inputs so the user name and password cannot change while the background
            // login is running.
            btnConnect.Enabled = false;
            txtUserName.Enabled = false;
            txtPassword.Enabled = false;
            lblHowToConnect.Links[0].Enabled = !true;
        }

        //********************************
        #endregion
        #region ------Events------
        //********************************
        private void TxtUserName_TextChanged(object sender, EventArgs e)
        {
            // Connect is enabled only when both boxes are non-empty. A value of spaces passes this
            // check, but BtnConnect_Click trims it to an empty string before sending.
            btnConnect.Enabled = !string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text);
        }
        //********************************
        private void TxtPassword_TextChanged(object sender, EventArgs e)
        {
            btnConnect.Enabled = !string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text);
        }
        //********************************
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Sends a failed response with no result and no error code, with showToUser false, so
            // AfterLogin is told the login did not happen without showing a message to the user.
            HandleResponse_CallBack(new LorriLixResponse(false, null, TickerChartLive_Properties.LorriLixErrorCode.NoErrorCode), false);
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        //********************************
        private void BtnConnect_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread. It locks the inputs and reads both boxes here, because the
            // controls should not be touched from the worker thread.
            EnterConnectingMode();

            string username = txtUserName.Text.Trim();
            string password = txtPassword.Text.Trim();

            // Delegate BeginInvoke queues Login on a thread-pool thread and returns at once. There
            // is no completion callback or state, so nothing waits for the result here; it comes
            // back through Login_CallBack.
            new Action<string, string>(Login).BeginInvoke(username, password, null, null);
        }
        //********************************
        private void Login(string username, string password)
        {
            // Called on the worker thread, so the dialog stays responsive while the service call
            // waits.
            var response = LorriLixService.Instance.LoginOnThisThread(username, password);

            // Hands the response to Login_CallBack through the main form's BeginInvoke, so it runs
            // on that form's thread and not on the worker.
            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods
                .MainForm.BeginInvoke((MethodInvoker)delegate()
                {
                    Login_CallBack(response);
                });
        }

        private void Login_CallBack(LorriLixResponse response)
        {
            // Stays true unless the user cancels one-time-code verification. In that case the
            // final response is passed to AfterLogin without being shown.
            bool showToUser = true;

            // A failed login, or a success with no one-time code required, is final and is handled
            // immediately.
            if (!response.IsSuccess)
            {
                HandleResponse_CallBack(response, showToUser);
                return;
            }

            // On success, Result is expected to hold a LorriLixLoginInfo.
            var info = (LorriLixLoginInfo)response.Result;
            if (!info.IsOTPRequired)
            {
                HandleResponse_CallBack(response, showToUser);
                return;
            }

            // Passes the untrimmed user name text and the last four mobile digits from the login
            // info, and blocks in a modal dialog owned by this one.
            var dlg = new LorriLixVerifyLoginDialog(txtUserName.Text, info.MobileNumberLastFourDigits);
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
            {
                showToUser = false;
            }

            // The verification dialog's response replaces the first login response, whether it was
            // completed or cancelled.
            response = dlg.Response;

            HandleResponse_CallBack(response, showToUser);
        }

        public void HandleResponse_CallBack(LorriLixResponse response, bool showToUser)
        {
            // The dialog may already be closed or disposed when the response arrives; in that case
            // only the service is notified below.
            if (IsHandleCreated && !IsDisposed)
            {
                ExitConnectingMode();
                if (response.IsSuccess)
                {
                    // A successful response closes the dialog with OK; on failure it stays open
                    // with the inputs re-enabled.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }

            // Runs on every path, even when the dialog is gone, so the service always receives the
            // outcome.
            LorriLixService.Instance.AfterLogin(response, showToUser, true);
        }

        //********************************
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            // Routes the form's own close button through the same path as Cancel, so the service
            // is told the login was abandoned.
            BtnCancel_Click(null, null);
        }

        //********************************
        private void lblHowToConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help URL comes from the application configuration, not from this dialog.
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LorriLix_InfoUrl);
        }

        //********************************
        private void LorriLixLoginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only while the flag is false. It is reset to true afterwards,
            // so the next attempt is allowed.
            if (!closeFromCrossButton)
                e.Cancel = true;
            closeFromCrossButton = true;
        }



        //********************************
        #endregion
        //********************************
        #region ------PaintEvent------
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting goes through DrawingUtils.paintMe, not the base OnPaint.
            DrawingUtils.paintMe(this, e);
        }
        //********************************
        public override void DoPaintMe(PaintEventArgs e)
        {
            // Base painting is done first, then the gradient body is drawn over it.
            base.DoPaintMe(e);
            DrawBody(e.Graphics);
        }

        //********************************
        private void DrawBody(Graphics g)
        {
            Rectangle rect = ClientRect;
            // The brush runs from the top to the bottom of ClientRect at a fixed x, giving a
            // vertical blend from DialogColor1 to DialogColor2. The using block disposes it after
            // the fill.
            using (LinearGradientBrush br = new LinearGradientBrush(new Point(rect.X, rect.Top), new Point(rect.X, rect.Bottom), DialogColor1, DialogColor2))
            {
                g.FillRectangle(br, rect);
            }
        }
        //********************************
        #endregion
        //********************************
        #region ------Dispose------
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent only when called from
            // Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets the base form properties: font scaling, no control box, and no minimize or
        /// maximize. The constructor then overrides the size to 373 wide.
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
        //********************************
        #endregion
    }
}
