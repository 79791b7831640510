/*
 * Shows a modal login error message with an error icon, the error text, a "Forget Password?" link
 * and an OK button. Layout positions come from the 600x220 size set in InitializeComponent and are
 * mirrored for right-to-left display. Clicking the link closes the dialog with DialogResult.OK, so
 * a caller can treat OK as a request to recover the password. The OK button is registered as the
 * CancelButton, so pressing Esc clicks it.
 */
using Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.Forms;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Login
{
    public class WrongPasswordMessageDialog : FlatDialog
    {
        /// <summary>
        /// Must not be null, because SetControlsText calls Trim on it.
        /// </summary>
        string Error;
        PictureBox PictureBox;
        CustomLabel LblMessage;
        CustomLinkLabel LnkForgetPassword;
        CustomFlatButton CustomFlatButton;
        IContainer components;

        public WrongPasswordMessageDialog(string errorMsg)
        {
            Error = errorMsg;
            // Must precede InitDesigner, which sizes and positions controls from the form's Width
            // and Bottom.
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
            CancelButton = CustomFlatButton;
        }

        private void InitDesigner()
        {
            PictureBox = new PictureBox();
            LblMessage = new CustomLabel();
            LnkForgetPassword = new CustomLinkLabel();
            CustomFlatButton = new CustomFlatButton();

            SuspendLayout();

            PictureBox.BackColor = Color.Transparent;
            PictureBox.Location = new Point(30, 65);
            PictureBox.Image = Main.CurrentTheme.MessageBox_ErrorImage;
            // The picture box takes its size from the theme's error image, so the label's position
            // follows the image width.
            PictureBox.Size = PictureBox.Image.Size;

            LblMessage.Location = new Point(PictureBox.Right + 15, 70);
            LblMessage.BackColor = Color.Transparent;
            // Leaves equal margins on both sides. With a 32-pixel image, Left = 30+32+15 = 77 and
            // the width is 600-154 = 446.
            LblMessage.Size = new Size(Width - LblMessage.Left * 2, 25);
            LblMessage.NonResizableFont = true;

            LnkForgetPassword.Location = new Point(LblMessage.Left, LblMessage.Bottom + 10);
            LnkForgetPassword.BackColor = Color.Transparent;
            LnkForgetPassword.Size = new Size(LblMessage.Width, 18);
            LnkForgetPassword.NonResizableFont = true;
            LnkForgetPassword.Click += LnkForgetPasswordOnClick;

            CustomFlatButton.Size = new Size(90, 25);
            // Centers the 90-wide button horizontally at X = 300-45 = 255. While the form's Top is
            // 0, it sits 11 pixels above the bottom at Y = 220-11-25 = 184.
            CustomFlatButton.Location = new Point((Width / 2) - (CustomFlatButton.Width / 2), Bottom - 11 - CustomFlatButton.Height);

            Controls.Add(PictureBox);
            Controls.Add(LblMessage);
            Controls.Add(LnkForgetPassword);
            Controls.Add(CustomFlatButton);
            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("Message", 0);
            LblMessage.Text = Error.Trim();
            LblMessage.SetFont(Main.CurrentTheme.LargeFont.Font);
            LnkForgetPassword.Text = TcTextTranslation.ArabizingFormText("Forget Password?", 36);
            CustomFlatButton.Text = TcTextTranslation.ArabizingFormText("OK", 9);
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }
            // Uses the same mirroring formula as the constructor's layout; the centered button
            // maps 600-90-255 = 255 and stays in place.
            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
            }
        }

        private void LnkForgetPasswordOnClick(object sender, System.EventArgs eventArgs)
        {
            // Here OK means the link was clicked, not that the message was acknowledged.
            DialogResult = DialogResult.OK;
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
            Text = "Message";
            Size = new Size(600, 220);
        }
    }
}
