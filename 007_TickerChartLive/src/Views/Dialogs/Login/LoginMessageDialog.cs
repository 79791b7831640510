/*
 * Shows a modal prompt that asks the user to sign in or sign up, and reports the choice through
 * LoginMessageDialogResult alongside the standard DialogResult. The constructor records the mode
 * and a default result, then builds the form in a fixed order: base size, controls, translated
 * text, and finally right-to-left mirroring. Each of the three click handlers sets the result,
 * sets DialogResult and closes the form. LoginMessageDialogMode only changes the close button's
 * width and caption.
 */
using Common;
using System;
using System.Windows.Forms;
using System.Drawing;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.Forms;
using TickerChartLive.Views.Controls.Login;
using TickerChartLive.Views.Dialogs.Login;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Login
{
    public class LoginMessageDialog : FlatDialog
    {
        //Locals
        #region Locals
        private LoginMessageDialogResult _loginMessageDialogResult;
        private LoginMessageDialogMode _loginMessageDialogMode;
        #endregion

        //Properties
        #region Properties
        public LoginMessageDialogResult LoginMessageDialogResult
        {
            get
            {
                return this._loginMessageDialogResult;
            }
            private set
            {
                this._loginMessageDialogResult = value;
            }
        }

        public LoginMessageDialogMode LoginMessageDialogMode
        {
            get
            {
                return this._loginMessageDialogMode;
            }
            private set
            {
                this._loginMessageDialogMode = value;
            }
        }
        #endregion

        //Constructors
        #region Constructor
        public LoginMessageDialog(LoginMessageDialogMode loginMessageDialogMode)
        {
            this.TitleBackColor = System.Drawing.Color.Transparent;
            this.LoginMessageDialogMode = loginMessageDialogMode;
            // Cancelled is the default and is only replaced by a click handler, so closing the
            // form any other way reports Cancelled rather than one of the click results.
            this.LoginMessageDialogResult = LoginMessageDialogResult.Cancelled;

            this.ShowTiltleBorder = false;
            this.AllowDragging = false;
            // Order matters: InitializeComponent sets ClientSize before InitDesinger reads
            // this.Width for label widths and button centring, SetControlsText needs the controls
            // to exist, and UpdateLayout must run after every control has its final position.
            InitializeComponent();
            this.InitDesinger();
            this.SetControlsText();
            this.UpdateLayout();
        }
        #endregion

        #region  Methods

        private void InitDesinger()
        {
            this.lbl_Message1 = new CustomLabel();

            this.lbl_Message2 = new CustomLabel();

            // Each option control receives a theme image plus a translated title and subtitle; its
            // Click event is wired below to choose the matching result.
            this.loginOptionsControl_SignIn = new LoginOptionsControl(ObtaRia.Main.CurrentTheme.SiginIn, TcTextTranslation.ArabizingFormText("Sign In", 2), TcTextTranslation.ArabizingFormText("use your username and password", 3));

            this.loginOptionsControl_SignUp = new LoginOptionsControl(ObtaRia.Main.CurrentTheme.SiginUp, TcTextTranslation.ArabizingFormText("Sign Up", 4), TcTextTranslation.ArabizingFormText("create username", 5));

            this.btn_Close = new CustomFlatButton();

            this.SuspendLayout();

            // 
            // lbl_Message1
            // 
            lbl_Message1.BackColor = Color.Transparent;
            // Controls are stacked by chaining off the previous control's Bottom, so moving or
            // resizing one control shifts everything placed after it.
            this.lbl_Message1.Location = new System.Drawing.Point(0, 45);
            // The width of Width - 20 from x = 0 leaves a 20 px gap on the right, which becomes a
            // left gap when UpdateLayout mirrors positions.
            this.lbl_Message1.Size = new System.Drawing.Size(this.Width - 20, 21);
            this.lbl_Message1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Message1.SetFont(ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont);
            lbl_Message1.NonResizableFont = true;
            // 
            // lbl_Message2
            // 
            lbl_Message2.BackColor = Color.Transparent;
            this.lbl_Message2.Location = new System.Drawing.Point(0, this.lbl_Message1.Bottom + 40);
            this.lbl_Message2.Size = new System.Drawing.Size(this.Width - 20, 21);
            this.lbl_Message2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Message2.SetFont(ObtaRia.Main.CurrentTheme.XLargeFont.NonResizableFont);
            lbl_Message2.NonResizableFont = true;

            // 
            // loginOptionsControl_SignIn
            // 
            this.loginOptionsControl_SignIn.BackColor = System.Drawing.Color.Transparent;
            this.loginOptionsControl_SignIn.Location = new System.Drawing.Point(45, this.lbl_Message2.Bottom + 50);
            this.loginOptionsControl_SignIn.Click += LoginByUserNameAndPassword_Click;

            // 
            // loginOptionsControl_SignUp
            // 
            this.loginOptionsControl_SignUp.BackColor = System.Drawing.Color.Transparent;
            // Sign Up sits on the same row as Sign In, 30 px to the right of its right edge.
            this.loginOptionsControl_SignUp.Location = new System.Drawing.Point(this.loginOptionsControl_SignIn.Right + 30, this.loginOptionsControl_SignIn.Top);
            this.loginOptionsControl_SignUp.Click += LoginByCreateAccount_Click;

            // 
            // btn_Close
            // 
            this.btn_Close.Size = new Size(this.LoginMessageDialogMode == LoginMessageDialogMode.LoginOptional ? 150 : 90, 23);
            // Centred horizontally: with a form width of 700, a 150 px button (LoginOptional) gets
            // Left 275 and a 90 px button gets Left 305.
            this.btn_Close.Location = new System.Drawing.Point(this.Width / 2 - this.btn_Close.Width / 2, this.loginOptionsControl_SignUp.Bottom + 40);
            this.btn_Close.NonResizableFont = true;
            this.btn_Close.TabStop = false;
            this.btn_Close.Click += BtnClose_Click;

            // Adding To dialog Controls

            this.Controls.Add(this.lbl_Message1);
            this.Controls.Add(this.lbl_Message2);
            this.Controls.Add(this.loginOptionsControl_SignIn);
            this.Controls.Add(this.loginOptionsControl_SignUp);
            this.Controls.Add(this.btn_Close);

            // Layout was suspended before the controls were added so that they are all arranged in
            // one pass here.
            this.ResumeLayout();
        }

        private void SetControlsText()
        {
            //AddLogin_LoginMessageDialog
            this.Text = string.Empty;
            this.lbl_Message1.Text = TcTextTranslation.ArabizingFormText("AddLogin_LoginMessageDialog_Info", 0);
            this.lbl_Message2.Text = TcTextTranslation.ArabizingFormText("AddLogin_LoginMessageDialog_Question", 1);
            // A mode not listed here leaves the close button without text.
            switch (this.LoginMessageDialogMode)
            {
                case LoginMessageDialogMode.LoginOptional:
                    this.btn_Close.Text = TcTextTranslation.ArabizingFormText("NotNow", 7);
                    break;
                case LoginMessageDialogMode.LoginRequiredForNotifications:
                case LoginMessageDialogMode.LoginRequiredForPreferencesSettings:
                    this.btn_Close.Text = TcTextTranslation.ArabizingFormText("Cancel", 6);
                    break;
            }
        }

        private void UpdateLayout()
        {
            // For non-Arabic UI the left-to-right positions from InitDesinger are kept unchanged.
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
            foreach (Control ctrl in this.Controls)
            {
                // Mirrors each control across the vertical axis: new Left = Width - ctrl.Width -
                // old Left. With a width of 700, Sign In at Left 45 ends with its right edge 45 px
                // from the right edge, and the labels move from Left 0 to Left 20.
                ctrl.Location = new Point((this.Width - ctrl.Width) - ctrl.Left, ctrl.Top);
            }
        }

        /// <summary>
        /// Both option handlers end with DialogResult.OK; callers read LoginMessageDialogResult to
        /// tell a login from an account creation.
        /// </summary>
        private void LoginByCreateAccount_Click(object sender, EventArgs e)
        {
            this.LoginMessageDialogResult = LoginMessageDialogResult.CreateAccount;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void LoginByUserNameAndPassword_Click(object sender, EventArgs e)
        {
            this.LoginMessageDialogResult = LoginMessageDialogResult.Login;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // CloseClicked differs from the default Cancelled, so callers can tell an explicit Not
            // Now/Cancel click from any other way of closing; DialogResult is Cancel in both
            // cases.
            this.LoginMessageDialogResult = LoginMessageDialogResult.CloseClicked;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region  Code Behind
        private CustomLabel lbl_Message1;
        private CustomLabel lbl_Message2;

        private LoginOptionsControl loginOptionsControl_SignIn;
        private LoginOptionsControl loginOptionsControl_SignUp;

        private CustomFlatButton btn_Close;

        #region Member Vars
        private System.ComponentModel.IContainer _components = null;
        #endregion

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base form releases its
        /// own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed 700x427 client size with scaling off; InitDesinger computes its positions
        /// from this size.
        /// </summary>
        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(700, 427);
        }
        #endregion
    }
}
