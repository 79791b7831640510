/*
 * Second step of a password reset: it collects a new password twice, checks it locally, and sends
 * it to the account service off the UI thread. The constructor sizes the control, then builds and
 * places the children from that size, fills their texts and, in Arabic mode, mirrors them.
 * Continue runs TryGetNewPassword first, and only if that passes does it show the loading panel
 * and start the request. The result is handled back on the main form's thread. The host learns the
 * outcome through two events: CancelRequested on Cancel or an expired session, and
 * ResetPasswordRequested after a successful change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TickerChartLive.Properties;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.TickerChartAccount.Response;
using static ObtaRia.Main;
using TickerChartLive.Services.TickerChartAccount;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TcTheme = ObtaRia;

namespace TickerChartLive.Views.Controls.Login
{
    using Resources = TickerChartLive.Properties.Resources;

    public class ForgetPasswordEnterNewPasswordControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised when the user clicks Cancel, and also when the change request reports an expired
        /// session; handlers take no arguments.
        /// </summary>
        public event CancelEventHandler CancelRequested;
        /// <summary>
        /// Raised only after a successful change, once the call that shows the success message has
        /// returned; no failure path raises it.
        /// </summary>
        public event ResetPasswordEventHandler ResetPasswordRequested;
        public delegate void CancelEventHandler();
        public delegate void ResetPasswordEventHandler();

        private FenvoVo.CustomControls.CustomLoadingPanel LoadingPanel_UcLogin;
        private CustomLabel lbl_InputTitle_UcLogin;
        // New Password
        private CustomTextBox Txt_Input1_UcLogin;
        private CustomLabel lbl_Input1_UcLogin;
        private CustomLabel lbl_Input2_UcLogin;
        // Confirm Password
        private CustomTextBox Txt_Input2_UcLogin;

        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton Btn_Continue_UcLogin;
        
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton Btn_Cancel_UcLogin;
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Returns the first box's current text as typed, without the match, length or validator
        /// checks that TryGetNewPassword applies.
        /// </summary>
        public string Password
        {
            get { return Txt_Input1_UcLogin.Text; }
        }

        /// <summary>
        /// Exposes the Continue button as a Button so a host form can make it its accept button,
        /// and pressing Enter then runs the same validation and request as a click.
        /// </summary>
        public Button AcceptButton
        {
            get { return this.Btn_Continue_UcLogin;}
        }
        
        /// <summary>
        /// Order matters: InitializeComponent sets the 500 by 260 size first, because InitDesigner
        /// places the buttons relative to this.Right and this.Bottom, and UpdateLayout mirrors the
        /// finished positions against this.Width.
        /// </summary>
        public ForgetPasswordEnterNewPasswordControl()
        {
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }
        
        private void InitDesigner()
        {
            // The loading panel fills the control and is added to Controls first, so while shown it
            // sits above the other children and takes their clicks.
            LoadingPanel_UcLogin = new CustomLoadingPanel();
            lbl_InputTitle_UcLogin = new CustomLabel();
            Txt_Input1_UcLogin = new CustomTextBox();
            lbl_Input1_UcLogin = new CustomLabel();
            lbl_Input2_UcLogin = new CustomLabel();
            Txt_Input2_UcLogin = new CustomTextBox();          
            this.Btn_Continue_UcLogin = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            this.Btn_Cancel_UcLogin = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            this.SuspendLayout();

            this.lbl_InputTitle_UcLogin.BackColor = Color.Transparent;
            this.lbl_InputTitle_UcLogin.Size = new System.Drawing.Size(125, 18);
            this.lbl_InputTitle_UcLogin.Location = new System.Drawing.Point(15, 50);
            this.lbl_InputTitle_UcLogin.NonResizableFont = true;

            this.Txt_Input1_UcLogin.Size = new System.Drawing.Size(320, 24);
            // Centres the box vertically on the title label: with the label at (15, 50) and 18
            // high and the box 24 high, it lands at x 140 + 3 = 143 and y 50 + 9 - 12 = 47.
            this.Txt_Input1_UcLogin.Location = new System.Drawing.Point(lbl_InputTitle_UcLogin.Right + 3, lbl_InputTitle_UcLogin.Top + lbl_InputTitle_UcLogin.Height / 2 - Txt_Input1_UcLogin.Height / 2);
            this.Txt_Input1_UcLogin.NonResizableFont = true;
            this.Txt_Input1_UcLogin.HideSelection = true;
            this.Txt_Input1_UcLogin.TextPasswordChart = '*';

            this.lbl_Input1_UcLogin.BackColor = Color.Transparent;
            this.lbl_Input1_UcLogin.Size = new System.Drawing.Size(320, 18);
            // The hint sits 10 pixels under the first box, at (143, 71) with the sizes above.
            this.lbl_Input1_UcLogin.Location = new System.Drawing.Point(Txt_Input1_UcLogin.Left, Txt_Input1_UcLogin.Bottom + 10);
            this.lbl_Input1_UcLogin.NonResizableFont = true;
            this.lbl_Input1_UcLogin.SetFont(TcTheme.Main.CurrentTheme.SmallFont.NonResizableFont);
            this.lbl_Input1_UcLogin.LabelForeColor = TcTheme.Main.CurrentTheme.DetailedQuote_ScreenFontLabelColor;

            this.lbl_Input2_UcLogin.BackColor = Color.Transparent;
            this.lbl_Input2_UcLogin.Size = new System.Drawing.Size(125, 18);
            // The second row starts 40 pixels below the hint, at y = 71 + 18 + 40 = 129, so its
            // box lands at (143, 126).
            this.lbl_Input2_UcLogin.Location = new System.Drawing.Point(lbl_InputTitle_UcLogin.Left, lbl_Input1_UcLogin.Bottom + 40);
            this.lbl_Input2_UcLogin.NonResizableFont = true;

            this.Txt_Input2_UcLogin.Size = new System.Drawing.Size(320, 24);
            this.Txt_Input2_UcLogin.Location = new System.Drawing.Point(this.lbl_Input2_UcLogin.Right + 3, lbl_Input2_UcLogin.Top + lbl_Input2_UcLogin.Height / 2 - Txt_Input2_UcLogin.Height / 2);
            this.Txt_Input2_UcLogin.NonResizableFont = true;
            this.Txt_Input2_UcLogin.HideSelection = true;
            this.Txt_Input2_UcLogin.TextPasswordChart = '*';
            
            this.Btn_Continue_UcLogin.Size = new System.Drawing.Size(70, 23);
            // The control sits at 0,0 during construction with a size of 500 by 260, so Continue
            // lands at x 500 - 70 - 70 - 20 = 340 and y 260 - 23 - 10 = 227, and Cancel goes 10
            // pixels to its right at x 420.
            this.Btn_Continue_UcLogin.Location = new System.Drawing.Point(this.Right - this.Btn_Continue_UcLogin.Width - this.Btn_Continue_UcLogin.Width - 20, 
                                                                        this.Bottom - this.Btn_Continue_UcLogin.Height - 10);
            this.Btn_Continue_UcLogin.NonResizableFont = true;
            this.Btn_Continue_UcLogin.Click += new EventHandler(this.BtnContinue_Click);

            this.Btn_Cancel_UcLogin.Size = new System.Drawing.Size(70, 23);
            this.Btn_Cancel_UcLogin.Location = new System.Drawing.Point(this.Btn_Continue_UcLogin.Right + 10, this.Btn_Continue_UcLogin.Top);
            this.Btn_Cancel_UcLogin.NonResizableFont = true;
            this.Btn_Cancel_UcLogin.Click += new EventHandler(this.BtnCancel_Click);

            this.LoadingPanel_UcLogin.Dock = DockStyle.Fill;
            this.Controls.Add(this.LoadingPanel_UcLogin);
            this.Controls.Add(this.lbl_InputTitle_UcLogin);
            this.Controls.Add(this.Txt_Input1_UcLogin);
            this.Controls.Add(this.lbl_Input1_UcLogin);
            this.Controls.Add(this.lbl_Input2_UcLogin);
            this.Controls.Add(this.Txt_Input2_UcLogin);
            this.Controls.Add(this.Btn_Continue_UcLogin);
            this.Controls.Add(this.Btn_Cancel_UcLogin);
            
            this.ResumeLayout(false);
        }
        
        private void SetControlsText()
        {
            this.lbl_InputTitle_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Re_type_new_password, 
                                                                                    26);

            this.lbl_Input1_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Must_be_8_to_30_characters, 
                                                                                13);

            this.lbl_Input2_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Re_type_new_password, 
                                                                               27);
            
            this.Btn_Continue_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Continue, 
                                                                                  37);
            
            this.Btn_Cancel_UcLogin.Text = TcTextTranslation.ArabizingFormText(Resources.ft_Cancel,
                                                                                4);
        }
        
        private void UpdateLayout()
        {
            // Left-to-right mode keeps the design positions unchanged.
            if (!GlobalFlags.IsArabic) return;

            this.RightToLeft = RightToLeft.Yes;
            // Mirrors every child, the loading panel included, across the vertical centre: x
            // becomes Width - width - x, so the first box at 143 with width 320 moves to 500 - 320
            // - 143 = 37, and y is untouched.
            foreach (Control item in Controls)
                item.Location = new Point(this.Width - item.Size.Width - item.Location.X, item.Location.Y);
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            string newPassword;
            // On any validation failure the user has already seen an error box, and nothing is
            // sent or shown as loading.
            if (!this.TryGetNewPassword(out newPassword))
                return;

            // The loading panel stays up until the callback on the main form hides it, which is
            // the first thing that callback does on every outcome.
            this.LoadingPanel_UcLogin.ShowLoadingImage();
            // The delegate is invoked asynchronously with no callback and EndInvoke is never
            // called; the request catches its own failures, so a network failure still comes back
            // as a failed response.
            new MethodInvoker(() => {
                // Runs on a thread-pool thread, so this blocking call does not freeze the UI; the
                // controls are touched only inside the marshalled callback below.
                var response = TickerChartAccountService.Instance.ChangeAccountPassword(newPassword);
                // Marshals back to the UI thread through the main form, because the handling below
                // changes controls, shows dialogs and raises events.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => {
                    this.LoadingPanel_UcLogin.HideLoadingImage();
                    if (!response.IsSuccess)
                    {
                        // An expired session gets no error box here; it goes to the host through
                        // CancelRequested instead.
                        if (response.IsSessionExpired)
                        {
                            if (CancelRequested != null)
                                CancelRequested();
                            return;
                        }
                        // Any other failure leaves the control open with both entered passwords
                        // still in place, so the user can try again.
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.ft_Change_Password,
                                                                                                                        0),
                                                                                    "",
                                                                                    TcTextTranslation.ArabizingFormText(Resources.ft_Cannot_change_password_try_again,
                                                                                                                        31)),
                                                         this, false);
                        return;
                    }
                    MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.ft_Change_Password, 
                                                                                                                    0),
                                                                              "",
                                                                              TcTextTranslation.ArabizingFormText(Resources.ft_Change_password_notice,
                                                                                                                  30)),
                                                     this, false);
                    // Raised after the success message call, so the host moves on only once the
                    // notice has been shown.
                    if (ResetPasswordRequested != null)
                        ResetPasswordRequested();
                }));
            }).BeginInvoke(null, null);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (CancelRequested != null)
                CancelRequested();
        }

        /// <summary>
        /// Checks in a fixed order (match, then length, then ValidatorUtils.IsValidPassword) and
        /// stops at the first failure. Each failure shows an error box owned by the main form and
        /// leaves newPassword null. For example, "abc" typed twice passes the match but fails the
        /// length check at 3 characters, and two empty boxes stop at length 0. "abcde" against
        /// "abcdf" stops at the match check without testing length.
        /// </summary>
        private bool TryGetNewPassword(out string newPassword)
        {
            newPassword = null;
            // check equality
            if (Txt_Input1_UcLogin.Text != Txt_Input2_UcLogin.Text)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.ft_Error,
                                                                                                               0), 
                                                                            "",
                                                                            TcTextTranslation.ArabizingFormText(Resources.ft_Passwords_does_not_match,
                                                                                                                28)),
                                                 TcAppSharedMethods.MainForm, false);
                return false;
            }

            // check length
            if (Txt_Input1_UcLogin.Text.Length < 5)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.ft_Error,
                                                                                                               0), 
                                                                            "",
                                                                            TcTextTranslation.ArabizingFormText(Resources.ft_Password_must_at_least_5_chars,
                                                                                                                33)),
                                                    TcAppSharedMethods.MainForm, false);
                return false;
            }

            // check validation
            if (!ValidatorUtils.IsValidPassword(Txt_Input1_UcLogin.Text))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(Resources.ft_Error, 
                                                                                                               0), 
                                                                            "",
                                                                            TcTextTranslation.ArabizingFormText(Resources.ft_Password_must_contain_letters_and_numbers,
                                                                                                                34)),
                                                 TcAppSharedMethods.MainForm, false);
                return false;
            }

            // Only text that passed all three checks is returned, and both boxes hold the same
            // value at this point.
            newPassword = Txt_Input1_UcLogin.Text;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets only scaling and the 500 by 260 size; the children are built in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 260);
            this.ResumeLayout(false);
        }
    }
}
