/*
 * Runs a three-step password-reset wizard: enter a mobile number, verify it, then enter a new
 * password. The three step controls are stacked at the same spot below the title bar and start
 * hidden. The Shown handler reveals the first step, and each step's events then swap which control
 * is visible and repoint AcceptButton. A successful reset copies the new password into Password
 * and closes with OK. Any step's cancel closes with Cancel.
 */
using Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.Forms;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Login;
using TickerChartLive.Views.Controls.TickerChartAccount;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Login
{
    public class ForgetPasswordDialog : FlatDialog
    {
        /// <summary>
        /// Stays null unless the last step raises ResetPasswordRequested, so callers should read it
        /// only after an OK result.
        /// </summary>
        public string Password { get; private set; }
        ForgetPasswordEnterMobileNumberControl ForgetPasswordEnterMobileNumberControl;
        VerifyMobilControl VerifyMobileNumberControl;
        ForgetPasswordEnterNewPasswordControl ForgetPasswordEnterNewPasswordControl;
        IContainer components;

        public ForgetPasswordDialog()
        {
            // Must run first: it creates the components container and sets the 500x300 size that
            // UpdateLayout's mirroring reads through Width.
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            // Runs after InitDesigner because it walks Controls, which is empty until the three
            // step controls are added.
            UpdateLayout();
            // No step is visible until the form is actually shown; see ForgetPasswordDialog_Shown.
            Shown += ForgetPasswordDialog_Shown;
        }

        private void InitDesigner()
        {
            ForgetPasswordEnterMobileNumberControl = new ForgetPasswordEnterMobileNumberControl();
            VerifyMobileNumberControl = new VerifyMobilControl(VerfiyMobileOwner.ForgetPassword);
            ForgetPasswordEnterNewPasswordControl = new ForgetPasswordEnterNewPasswordControl();

            SuspendLayout();

            ForgetPasswordEnterMobileNumberControl.BackColor = Color.Transparent;
            ForgetPasswordEnterMobileNumberControl.Location = new Point(0, TitleHeight);
            // All three steps start hidden so they can share one location, and exactly one is
            // shown at a time by the handlers below.
            ForgetPasswordEnterMobileNumberControl.Visible = false;
            ForgetPasswordEnterMobileNumberControl.VerifiedDataRequested += ForgetPasswordEnterMobileNumberControl_VerifiedDataRequested;
            ForgetPasswordEnterMobileNumberControl.CancelRequested += ForgetPasswordEnterMobileNumberControl_CancelRequested;

            VerifyMobileNumberControl.BackColor = Color.Transparent;
            VerifyMobileNumberControl.Location = new Point(0, TitleHeight);
            VerifyMobileNumberControl.Visible = false;
            VerifyMobileNumberControl.EditMobileRequested += VerifyMobileNumberControl_EditMobileRequested;
            VerifyMobileNumberControl.MobileVerifiedRequested += VerifyMobileNumberControl_MobileVerifiedRequested;
            VerifyMobileNumberControl.CancelRequested += VerifyMobileNumberControl_CancelRequested;

            ForgetPasswordEnterNewPasswordControl.BackColor = Color.Transparent;
            ForgetPasswordEnterNewPasswordControl.Location = new Point(0, TitleHeight);
            ForgetPasswordEnterNewPasswordControl.Visible = false;
            ForgetPasswordEnterNewPasswordControl.ResetPasswordRequested += ForgetPasswordEnterNewPasswordControl_ResetPasswordRequested;
            ForgetPasswordEnterNewPasswordControl.CancelRequested += ForgetPasswordEnterNewPasswordControl_CancelRequested;

            Controls.Add(ForgetPasswordEnterMobileNumberControl);
            Controls.Add(VerifyMobileNumberControl);
            Controls.Add(ForgetPasswordEnterNewPasswordControl);

            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsDirection()
        {
            // UpdateLayout sets the same property again, so running both has no extra effect.
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("Forget Password", 22);
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                // Mirrors each control's X about the form's width. For example, a 400-wide control
                // at X=0 in the 500-wide form moves to 500-400-0=100, so its right edge meets the
                // form's right edge.
                control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
            }
        }

        /// <summary>
        /// Moves from step one to step two and passes the entered country code, mobile number and
        /// resend timeout on to the verification control.
        /// </summary>
        private void ForgetPasswordEnterMobileNumberControl_VerifiedDataRequested(int resendOTPTimeout, string countryCode, string mobile)
        {
            ForgetPasswordEnterMobileNumberControl.Visible = false;
            VerifyMobileNumberControl.Visible = true;
            VerifyMobileNumberControl.ResendOTPTimeout = resendOTPTimeout;
            VerifyMobileNumberControl.MobileNumber = mobile;
            VerifyMobileNumberControl.CountryCode = countryCode;
            // Repointing AcceptButton makes Enter trigger the default button of whichever step is
            // now visible.
            AcceptButton = VerifyMobileNumberControl.AcceptButton;
        }

        private void ForgetPasswordEnterMobileNumberControl_CancelRequested()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Lets the user go back from verification to re-enter the number; all three visibilities
        /// are set explicitly so only the first step remains.
        /// </summary>
        private void VerifyMobileNumberControl_EditMobileRequested()
        {
            ForgetPasswordEnterMobileNumberControl.Visible = true;
            VerifyMobileNumberControl.Visible = false;
            ForgetPasswordEnterNewPasswordControl.Visible = false;
            AcceptButton = ForgetPasswordEnterMobileNumberControl.AcceptButton;
        }

        private void VerifyMobileNumberControl_MobileVerifiedRequested()
        {
            ForgetPasswordEnterMobileNumberControl.Visible = false;
            VerifyMobileNumberControl.Visible = false;
            ForgetPasswordEnterNewPasswordControl.Visible = true;
            // From here on, Enter targets the new-password step's default button.
            AcceptButton = ForgetPasswordEnterNewPasswordControl.AcceptButton;
        }

        private void VerifyMobileNumberControl_CancelRequested()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void ForgetPasswordEnterNewPasswordControl_ResetPasswordRequested()
        {
            // Password is copied before DialogResult is set, because assigning DialogResult to a
            // modal form closes it and the caller reads Password afterwards.
            Password = ForgetPasswordEnterNewPasswordControl.Password;
            DialogResult = DialogResult.OK;
        }

        private void ForgetPasswordEnterNewPasswordControl_CancelRequested()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void ForgetPasswordDialog_Shown(object sender, System.EventArgs e)
        {
            // Reveals the first step only once the form is on screen and makes its default button
            // respond to Enter.
            ForgetPasswordEnterMobileNumberControl.Visible = true;
            AcceptButton = ForgetPasswordEnterMobileNumberControl.AcceptButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 300);
        }
    }
}
