/*
 * Shows a login form for the CYVIVEL trading account, collects a username and password, and runs a
 * multi-step sign-in through CYVIVELService. A Connect click locks the inputs. The flow then
 * alternates between thread-pool work and UI-thread callbacks: it fetches the encryption key, logs
 * in, optionally runs CYVIVELVerifyLoginDialog, checks the TILA expiry and registers the ALNORA
 * capital user. Each chain ends in HandleResponse_CallBack, which restores the inputs, closes the
 * dialog with OK on success and passes the outcome to CYVIVELService.AfterLogin. Cancelling
 * reports a failed, silent response through the same path, and in Arabic the hand-placed controls
 * are mirrored horizontally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Http;
using System.Windows.Forms;
using Common;
using Newtonsoft.Json.Linq;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive_Properties;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// Login dialog for the CYVIVEL trading account. Network work runs on thread-pool threads, and
    /// every result is marshalled back through the main form's BeginInvoke before any control is
    /// touched.
    /// </summary>
    public class CYVIVELLoginDialog : CustomForm
    {
        #region Attributes
        internal CustomLabel lblUsername;
        internal CustomLabel lblInfo;
        internal CustomTextBox txtUsername;
        internal CustomLabel lblPassword;
        internal CustomTextBox txtPassword;
        internal CustomLinkLabel lblHowToConnect;
        internal CustomButton.CustomButton btnConnect;
        internal CustomButton.CustomButton btnCancel;
        internal PictureBox CYVIVEL_Image;
        /// <summary>
        /// One-shot veto read by FormClosing. It is set false when the user declines the cancel
        /// prompt, and FormClosing sets it back to true after checking it.
        /// </summary>
        private bool CancellationAllowed;
        /// <summary>
        /// The body gradient colours are read from the current theme once, at construction, so a
        /// theme change while the dialog is open does not recolour it.
        /// </summary>
        private readonly Color ColorStart;
        private readonly Color ColorEnd;

        #endregion

        #region Construction
        private IContainer components;
        public CYVIVELLoginDialog()
        {
            CancellationAllowed = true;
            ColorStart = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
            ColorEnd = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;

            InitializeComponent();
            // The width must be set before InitDesigner, which centres the image against
            // this.Width. InitializeComponent makes the form 576 wide, this narrows it to 373, and
            // InitDesigner recomputes the height from the button row.
            Size = new Size(373, 235);

            InitDesigner();

            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
            }

            AutoSize = false;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            AcceptButton = btnConnect;
            CancelButton = btnCancel;

            // Connect starts disabled because both boxes are empty; the TextChanged handlers
            // enable it.
            this.InitControls();
            SetControlsText();

            // This must run after InitDesigner has set the final Height and every location,
            // because each flip mirrors a control against the current Width.
            UpdateLayout();

            txtUsername.Select();

            this.FormClosing += new FormClosingEventHandler(CYVIVELLoginDialog_FormClosing);
        }

        private void InitDesigner()
        {
            lblUsername = new CustomLabel();
            lblInfo = new CustomLabel();
            txtUsername = new CustomTextBox();
            lblPassword = new CustomLabel();
            txtPassword = new CustomTextBox();
            lblHowToConnect = new CustomLinkLabel();
            lblHowToConnect.LinkClicked += new LinkLabelLinkClickedEventHandler(lblHowToConnect_LinkClicked);
            btnConnect = new CustomButton.CustomButton();
            btnCancel = new CustomButton.CustomButton();
            CYVIVEL_Image = new PictureBox();
            this.SuspendLayout();

            CYVIVEL_Image.BackColor = Color.Transparent;
            CYVIVEL_Image.CausesValidation = false;
            CYVIVEL_Image.Image =
                GlobalFlags.IsArabic
                ? ObtaRia.Main.CurrentTheme.CYVIVELImage_Wide_Arabic
                : ObtaRia.Main.CurrentTheme.CYVIVELImage_Wide_English;
            // The picture box takes the size of whichever language bitmap the theme supplies.
            CYVIVEL_Image.Size = new Size(CYVIVEL_Image.Image.Width, CYVIVEL_Image.Image.Height);
            CYVIVEL_Image.SizeMode = PictureBoxSizeMode.Normal;
            CYVIVEL_Image.ForeColor = SystemColors.ActiveCaptionText;
            // The image is centred horizontally, for example with Width 373 and an image 200 wide,
            // X = 186 - 100 = 86.
            CYVIVEL_Image.Location = new Point(this.Width / 2 - CYVIVEL_Image.Width / 2, 45);
            CYVIVEL_Image.Name = "CYVIVEL_Image";
            this.Controls.Add(CYVIVEL_Image);

            // lblUsername
            lblUsername.AutoSize = true;
            lblUsername.BackColor = Color.Transparent;
            // The vertical layout is chained: each control's Y comes from the Bottom of the
            // control above it, so changing one gap shifts everything below.
            lblUsername.Location = new Point(26, CYVIVEL_Image.Bottom + 40);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new Size(74, 18);
            lblUsername.NonResizableFont = true;
            lblUsername.Text = TextTranslationService.ArabizeString(1);
            this.Controls.Add(lblUsername);

            // lblInfo

            lblInfo.AutoSize = true;
            lblInfo.BackColor = Color.Transparent;
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(74, 18);
            lblInfo.NonResizableFont = true;
            lblInfo.Text = TextTranslationService.ArabizeString(9);
            this.Controls.Add(lblInfo);
            // The info label sits just right of the username label with its bottom aligned to that
            // label's bottom: Top + (username height - info height).
            lblInfo.Location = new Point(lblUsername.Right, lblUsername.Top + (lblUsername.Height - lblInfo.Height));

            // txtUsername
            txtUsername.HideSelection = true;
            txtUsername.Location = new Point(lblUsername.Left, lblUsername.Bottom);
            txtUsername.MyTabIndex = 1;
            txtUsername.MyTabStop = true;
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(300, 24);
            txtUsername.TabIndex = 0;
            txtUsername.NonResizableFont = true;
            txtUsername.TextBox_TextChanged += new EventHandler(this.TxtUserName_TextChanged);
            this.Controls.Add(txtUsername);

            //  lblPassword
            lblPassword.AutoSize = true;
            lblPassword.BackColor = Color.Transparent;
            lblPassword.Location = new Point(26, txtUsername.Bottom + 20);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(71, 18);
            lblPassword.NonResizableFont = true;
            lblPassword.Text = TextTranslationService.ArabizeString(2);
            this.Controls.Add(lblPassword);

            // txtPassword
            txtPassword.HideSelection = true;
            txtPassword.Location = new Point(lblPassword.Left, lblPassword.Bottom);
            txtPassword.MyTabIndex = 3;
            txtPassword.MyTabStop = true;
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(300, 24);
            txtPassword.TabIndex = 1;
            txtPassword.NonResizableFont = true;
            txtPassword.TextPasswordChart = '*';
            txtPassword.TextBox_TextChanged += new EventHandler(this.TxtPassword_TextChanged);
            this.Controls.Add(txtPassword);

            // lblHowToConnect
            lblHowToConnect.AutoSize = true;
            lblHowToConnect.BackColor = Color.Transparent;
            lblHowToConnect.LinkBehavior = LinkBehavior.NeverUnderline;
            lblHowToConnect.Location = new Point(26, txtPassword.Bottom + 30);
            lblHowToConnect.Name = "lblHowToConnect";
            lblHowToConnect.Size = new Size(125, 19);
            lblHowToConnect.TabIndex = 10;
            lblHowToConnect.TabStop = true;
            lblHowToConnect.NonResizableFont = true;
            lblHowToConnect.Text = TextTranslationService.ArabizeString(11);
            this.Controls.Add(lblHowToConnect);

            // btnConnect
            btnConnect.Location = new Point(100, lblHowToConnect.Bottom + 30);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(75, 26);
            btnConnect.TabIndex = 3;
            btnConnect.NonResizableFont = true;
            btnConnect.Click += new EventHandler(this.BtnConnect_Click);
            this.Controls.Add(btnConnect);

            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(btnConnect.Right + 23, btnConnect.Top);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 26);
            btnCancel.TabIndex = 4;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.Controls.Add(btnCancel);

            // The form height follows the button row plus a 20-pixel margin.
            Height = btnCancel.Bottom + 20;

            CancelButton = btnCancel;
            AcceptButton = btnConnect;

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Methods
        private void InitControls()
        {
            // btn connect
            btnConnect.Enabled = false;
        }

        private void SetControlsText()
        {
            // Form Text
            TitleText = TextTranslationService.ArabizeString(0);

            // Connect Button
            btnConnect.Text = TextTranslationService.ArabizeString(3);

            // Cancel Button
            btnCancel.Text = TextTranslationService.ArabizeString(4);
        }
        public void UpdateLayout()
        {
            // Only Arabic layouts are mirrored. Each call flips again, so calling this twice in
            // Arabic puts the controls back in their left-to-right positions.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            FlipControlLocation(btnConnect);
            FlipControlLocation(btnCancel);
            FlipControlLocation(lblPassword);
            FlipControlLocation(lblInfo);
            FlipControlLocation(lblUsername);
            FlipControlLocation(txtPassword);
            FlipControlLocation(txtUsername);
            FlipControlLocation(lblHowToConnect);
            FlipControlLocation(CYVIVEL_Image);
        }

        private void FlipControlLocation(Control control)
        {
            // Mirrors the control across the form width, keeping its distance from the opposite
            // edge. With Width 373, a 75-wide button at X 100 moves to 373 - 75 - 100 = 198, and Y
            // is unchanged.
            control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
        }

        /// <summary>
        /// Restores input after a request finishes. The username stays locked when a stored user
        /// exists and changing it is not allowed, which matches CYVIVELLogin_Load.
        /// </summary>
        private void ExitConnectingMode()
        {
            // init
            btnCancel.Enabled = true;
            btnConnect.Enabled = true;

            txtUsername.Enabled = CurrentSubscriptionsService.Instance.CanChangeALNORAUsername || string.IsNullOrEmpty(CurrentSubscriptionsService.Instance.ALNORACaptialUser);
            txtPassword.Enabled = true;
            lblHowToConnect.Links[0].Enabled = true;
        }

        /// <summary>
        /// Locks the inputs and the help link while a request is in flight; Cancel is left enabled
        /// so the attempt can still be abandoned.
        /// </summary>
        private void EnterConnectingMode()
        {
            // init Controls
            btnConnect.Enabled = false;
            txtUsername.Enabled = false;
            txtPassword.Enabled = false;
            lblHowToConnect.Links[0].Enabled = false;
        }

        private void TxtUserName_TextChanged(object sender, EventArgs e)
        {
            // Connect is enabled only while both boxes hold text. Both handlers use the same test,
            // so an edit to either box re-checks the pair.
            btnConnect.Enabled = !(string.IsNullOrEmpty(txtUsername.Text) || string.IsNullOrEmpty(txtPassword.Text));
        }

        private void TxtPassword_TextChanged(object sender, EventArgs e)
        {
            btnConnect.Enabled = !(string.IsNullOrEmpty(txtUsername.Text) || string.IsNullOrEmpty(txtPassword.Text));
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // A subscribed user must confirm before cancelling. Any answer but Yes leaves the veto
            // flag false and returns without closing.
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
            {
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(0), "", TextTranslationService.ArabizeString(15)), this)
                    != DialogResult.Yes)
                {
                    CancellationAllowed = false;
                    return;
                }
            }

            // Sends a failed, silent outcome down the normal path so ExitConnectingMode runs and
            // AfterLogin learns of the cancellation. A failed response never reaches the
            // registration step.
            HandleResponse(new CYVIVELResponse(false, null, default(CYVIVELErrorCode)), false);

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnConnect_Click(object sender, EventArgs e)
        {
            EnterConnectingMode();

            // The delegate's BeginInvoke runs GetLoginEncryption on a thread-pool thread so the UI
            // stays responsive; no completion callback is supplied.
            new Action(GetLoginEncryption).BeginInvoke(null, null);
        }

        private void GetLoginEncryption()
        {
            var response = CYVIVELService.Instance.GetEncryptionKeyOnThisThread();
            // The result is posted to the main form's UI thread rather than this dialog's, so it
            // still arrives if the dialog has been closed meanwhile. This is why the final
            // callback checks IsHandleCreated.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => GetLoginEncryption_CallBack(response)));
        }

        private void GetLoginEncryption_CallBack(CYVIVELResponse response)
        {
            // A null or failed key response ends the attempt here and is shown to the user, and
            // the login step is never started.
            if (response == null || !response.IsSuccess)
            {
                HandleResponse(response, true);
                ExitConnectingMode();
                return;
            }

            // The credentials are read and trimmed on the UI thread before the handoff, so the
            // worker never touches the controls.
            var username = txtUsername.Text.Trim();
            var password = txtPassword.Text.Trim();
            new Action<string, string>(Login).BeginInvoke(username, password, null, null);
        }

        private void Login(string username, string password)
        {
            var response = CYVIVELService.Instance.LoginOnThisThread(username, password);
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => Login_CallBack(response)));
        }

        private void Login_CallBack(CYVIVELResponse response)
        {
            var showToUser = true;

            // On success, Result holds a CYVIVELLoginInfo. When that object asks for verification,
            // a modal verify dialog runs with the same trimmed credentials, and its Response
            // replaces the login response.
            if (response.IsSuccess && ((CYVIVELLoginInfo)response.Result).NeedTheVerifyStep)
            {
                var username = txtUsername.Text.Trim();
                var password = txtPassword.Text.Trim();

                var dlg = new CYVIVELVerifyLoginDialog(username, password);

                if (dlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    // Cancelling the verify dialog still forwards its response, but AfterLogin
                    // gets no user-facing feedback.
                    showToUser = false;
                }

                response = dlg.Response;
            }

            HandleResponse(response, showToUser);
        }

        private void HandleResponse(CYVIVELResponse response, bool showToUser)
        {
            // Failures skip the expiry check and registration and go straight to the final
            // callback.
            if (!response.IsSuccess)
            {
                HandleResponse_CallBack(response, showToUser, null);
                return;
            }

            // For subscribers whose TILA has expired, a successful login becomes a TILAExpired
            // failure, so the dialog stays open.
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage && CYVIVELService.Instance.IsTILAExpired)
            {
                HandleResponse_CallBack(new CYVIVELResponse(false,
                    null,
                    TickerChartLive_Properties.CYVIVELErrorCode.TILAExpired), showToUser, null);
                return;
            }

            var username = txtUsername.Text.Trim();
            // Registration is a network call, so it runs on a pool thread, with the username
            // captured here on the UI thread.
            new Action<CYVIVELResponse, string, bool>(HandleRegisterALNORAUserOnNewThread).BeginInvoke(response, username, showToUser, null, null);
        }

        private void HandleRegisterALNORAUserOnNewThread(CYVIVELResponse response, string username, bool showToUser)
        {
            var registerALNORAUserResponse = CYVIVELService.Instance.RegisterALNORACapitalUser(username);
            // If registration fails, its response becomes the outcome, so the dialog stays open
            // with that error. Otherwise the login response is passed on along with the
            // registration response.
            if (!registerALNORAUserResponse.IsSuccess)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => HandleResponse_CallBack(registerALNORAUserResponse, showToUser, null)));
                return;
            }

            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => HandleResponse_CallBack(response, showToUser, registerALNORAUserResponse)));
        }

        public void HandleResponse_CallBack(CYVIVELResponse response, bool showToUser, CYVIVELResponse registerALNORAUserResponse)
        {
            // The dialog may already be closed when this posted callback runs. The controls are
            // touched only while the handle exists and the form is not disposed, but AfterLogin is
            // called either way.
            if (IsHandleCreated && !IsDisposed)
            {
                ExitConnectingMode();

                if (response.IsSuccess)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }

            CYVIVELService.Instance.AfterLogin(response, showToUser, false, registerALNORAUserResponse);
        }

        protected override void btnClose_Click(object sender, EventArgs e)
        {
            BtnCancel_Click(null, null);
            // The title-bar close runs the same cancel logic. If the prompt is declined, no close
            // follows to consume the false flag, so it is reset here to keep a later close from
            // being blocked.
            CancellationAllowed = true;
        }

        private void CYVIVELLogin_Load(object sender, EventArgs e)
        {
            // With no stored ALNORA capital user, the form stays blank and editable.
            if (string.IsNullOrEmpty(CurrentSubscriptionsService.Instance.ALNORACaptialUser))
            {
                return;
            }
            txtUsername.Text = CurrentSubscriptionsService.Instance.ALNORACaptialUser;
            // A stored user is prefilled and the box stays locked unless changing the username is
            // allowed, the same rule ExitConnectingMode reapplies.
            txtUsername.Enabled = CurrentSubscriptionsService.Instance.CanChangeALNORAUsername;
        }

        private void lblHowToConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.CYVIVEL_InfoUrl);
        }

        private void CYVIVELLoginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks this one close and re-arms the flag, so only the close right after a declined
            // prompt is stopped.
            if (!CancellationAllowed)
            {
                e.Cancel = true;
            }

            CancellationAllowed = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting goes to DrawingUtils.paintMe instead of base.OnPaint.
            DrawingUtils.paintMe(this, e);
        }

        public override void DoPaintMe(PaintEventArgs e)
        {
            base.DoPaintMe(e);

            // The body gradient is drawn after the base painting.
            DrawBody(e.Graphics);
        }

        private void DrawBody(Graphics g)
        {
            var rectangle = ClientRect;

            // The start and end points share X and run from the top to the bottom of ClientRect,
            // so the colour changes only with height.
            using (var bodyFillStyle = new LinearGradientBrush(new Point
            {
                X = rectangle.X,
                Y = rectangle.Top
            }, new Point
            {
                X = rectangle.X,
                Y = rectangle.Bottom
            }, ColorStart, ColorEnd))
            {
                g.FillRectangle(bodyFillStyle, rectangle);
            }
        }

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Sets the form chrome and wires the Load handler; the constructor overrides the 576 width
        /// right after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Load += new System.EventHandler(this.CYVIVELLogin_Load);
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.Size = new Size(576, 235);
        }

        #endregion
    }
}
