/*
 * Shows a server-supplied error message in a themed dialog with a fixed header, an error icon and
 * a close button, then grows the dialog's height on load to fit the wrapped message. The
 * constructor's order matters. InitializeComponent sets the 606x246 client size that InitDesign
 * uses to place controls. The controls must exist before their text is set. The right-to-left
 * mirroring runs last. The icon is not a control: its rectangle is kept in a field and drawn in
 * DoPaintMe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public class MessageFromNordevioServerDialog : CustomDialogBox
    {
        /// <summary>
        /// Taken from the current theme when the dialog is built; it is drawn, not owned, by this
        /// dialog.
        /// </summary>
        private Image errorImage;
        private string messageText;
        private CustomLabel lblHeader;
        /// <summary>
        /// Sets where the icon is painted. UpdateLayout mirrors it along with the controls.
        /// </summary>
        private Rectangle errorImageRect;
        private CustomLabel lblMessage;
        private CustomButton btnClose;
        private System.ComponentModel.IContainer components;

        public MessageFromNordevioServerDialog(string errorMessage)
        {
            messageText = errorMessage;
            errorImage = Main.CurrentTheme.MessageBox_ErrorImage;
            InitializeComponent();
            InitDesign();

            TitleText = DictionaryManager.GetString(s.iw()).ArabizingFormText(0);
            BackColor = Color.Transparent;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            Load += OnLoad;
        }

        private void InitDesign()
        {
            lblHeader = new CustomLabel();
            lblMessage = new CustomLabel();
            btnClose = new CustomButton();

            lblHeader.Location = new Point(Left + 15, 45);
            lblHeader.BackColor = Color.Transparent;
            lblHeader.Name = DictionaryManager.GetString(r.io());
            lblHeader.NonResizableFont = true;
            // With the 606-wide client area this gives a 576x60 header band.
            lblHeader.Size = new Size(ClientSize.Width - 30, 60);
            lblHeader.Padding = new Padding(7);
            lblHeader.BackColor = Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            lblHeader.TextAlign = ContentAlignment.MiddleLeft;

            // Sits 20 pixels under the header: 45 + 60 + 20 puts the icon's top at 125.
            errorImageRect = new Rectangle(30, lblHeader.Bottom + 20, errorImage.Width, errorImage.Height);

            // AutoSize with a 476 maximum width and no height limit makes long messages wrap and
            // grow downward instead of widening the dialog.
            lblMessage.AutoSize = true;
            lblMessage.MaximumSize = new Size(476, 0);
            lblMessage.MinimumSize = new Size(100, 0);
            lblMessage.Location = new Point(errorImageRect.Right + 5, errorImageRect.Top + 7);
            lblMessage.BackColor = Color.Transparent;
            lblMessage.Name = DictionaryManager.GetString(u.im());
            lblMessage.NonResizableFont = true;

            btnClose.Size = new Size(90, 25);
            btnClose.Location = new Point(Width / 2 - btnClose.Width / 2, Bottom - btnClose.Height - 12);
            // Makes Escape close the dialog like a click on this button.
            CancelButton = btnClose;

            Controls.Add(lblMessage);
            Controls.Add(lblHeader);
            Controls.Add(btnClose);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            lblMessage.Text = messageText;
            lblHeader.Text = DictionaryManager.GetString(s.jk()).ArabizingFormText(3);
            btnClose.Text = DictionaryManager.GetString(s.kk()).ArabizingFormText(4);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            // Mirrors the horizontal position as Width - width - x. For example, a 100-wide item
            // at x 30 on a 606-wide form would move to x 476.
            errorImageRect.Location = new Point(Width - errorImageRect.Size.Width - errorImageRect.Location.X, errorImageRect.Location.Y);
            lblMessage.Location = new Point(Width - lblMessage.Size.Width - lblMessage.Location.X, lblMessage.Location.Y);
            lblHeader.Location = new Point(Width - lblHeader.Size.Width - lblHeader.Location.X, lblHeader.Location.Y);
        }

        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // Resizes once the message label has its final wrapped height. If the label ends at
            // 172, the height becomes 252 and the button's top becomes 252 - 25 - 12 = 215.
            Size = new Size(Width, lblMessage.Bottom + 80);
            btnClose.Top = Height - btnClose.Height - 12;
        }

        /// <inheritdoc />
        public override void DoPaintMe(PaintEventArgs e)
        {
            // Any exception from painting is logged and swallowed, so a failed draw does not
            // escape the paint call.
            try
            {
                base.DoPaintMe(e);

                e.Graphics.DrawImage(errorImage, errorImageRect);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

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
            Text = DictionaryManager.GetString(o.kj());
            ClientSize = new Size(606, 246);
        }
    }
}
