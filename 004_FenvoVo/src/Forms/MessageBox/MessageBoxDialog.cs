/*
 * Shows a modal message box built entirely from a MessageBoxParams: an optional title, an optional
 * image beside the text, the message text, an optional "do not show again" check box and a footer
 * of buttons. InitDesigner stacks these rows with a running top offset and sizes the form to fit
 * them. UpdateLayout then mirrors their horizontal positions for Arabic. Each footer button sets
 * its own DialogResult and closes the form. On closing, the check box state is written back into
 * the same params object for the caller to read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;

namespace FenvoVo.Forms.MessageBox
{
    public partial class MessageBoxDialog : FlatDialog
    {
        private MessageBoxParams _messageBoxParams;
        private bool _alwaysRenderMessageLeftToRight;
        private LabelWithLineHeightControl _messageTitleLabel;
        private LabelWithLineHeightControl _messageTextLabel;
        private PictureBox _messagePicture;
        private CustomCheckBox _doNotShowAgainCheckBox;
        private MessageControl _footerControl;

        internal MessageBoxDialog(MessageBoxParams messageBoxParams, bool alwaysRenderMessageLeftToRight)
        {
            _messageBoxParams = messageBoxParams;
            _alwaysRenderMessageLeftToRight = alwaysRenderMessageLeftToRight;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // InitializeComponent runs first because InitDesigner reads the form's Width and
            // TitleHeight. UpdateLayout must come after InitDesigner because it mirrors the
            // positions computed there.
            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.Text = _messageBoxParams.MessageBoxTitle;
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(MessageBoxDialog_KeyDown);
            Shown += new EventHandler(MessageBoxDialog_Shown);
            FormClosing += new FormClosingEventHandler(MessageBoxDialog_FormClosing);
        }

        private void InitDesigner()
        {
            _messageTitleLabel = new LabelWithLineHeightControl();
            _messageTextLabel = new LabelWithLineHeightControl();
            _messagePicture = new PictureBox();
            _doNotShowAgainCheckBox = new CustomCheckBox();
            _footerControl = new MessageControl(_messageBoxParams);

            // With no message title the body starts 20 pixels lower, so the text does not sit
            // right under the caption bar.
            int top = !string.IsNullOrEmpty(_messageBoxParams.MessageTitle) ? TitleHeight : TitleHeight + 20;

            _messageTitleLabel.BackColor = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            _messageTitleLabel.Location = new Point(20, top + 10);
            _messageTitleLabel.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _messageTitleLabel.TextColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyForeColor;
            _messageTitleLabel.LabelText = _messageBoxParams.MessageTitle;
            _messageTitleLabel.LineHeight = 22;
            _messageTitleLabel.Padding = new Padding(10);

            bool showMessageTitle = !string.IsNullOrEmpty(_messageBoxParams.MessageTitle);
            _messageTitleLabel.Visible = showMessageTitle;
            if (showMessageTitle)
            {
                int titleTextWidth = Width - 40 - _messageTitleLabel.Padding.Left - _messageTitleLabel.Padding.Right;
                // The line count is the wrapped text height divided by 16, and the label height is
                // that count times the 22-pixel line height plus 20 for padding. For example, a
                // measured height of 48 gives 3 lines and a label height of 86.
                int titleLines = TextRenderer.MeasureText(_messageBoxParams.MessageTitle, _messageTitleLabel.TextFont, new Size(titleTextWidth - 30, 200), TextFormatFlags.WordBreak).Height / 16;
                _messageTitleLabel.Size = new Size(Width - 40, titleLines * _messageTitleLabel.LineHeight + _messageTitleLabel.Padding.Top + _messageTitleLabel.Padding.Bottom);
                top = _messageTitleLabel.Bottom + 10;
            }

            int imageLeft = 20;
            // The image is read only when ShowImage is true; the picture box further down also
            // copes with no image being supplied.
            int imageWidth = _messageBoxParams.ShowImage ? _messageBoxParams.Image.Size.Width : 0;
            int imageGap = 15;
            int textLeft = _messageBoxParams.ShowImage ? imageLeft + imageWidth + imageGap : 20;
            int rightMargin = 20;
            int textWidth = Width - textLeft - rightMargin;
            int messageLines = TextRenderer.MeasureText(_messageBoxParams.MessageText, ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont, new Size(textWidth - 30, 200), TextFormatFlags.WordBreak).Height / 16;
            // Band used to centre the picture vertically, and the text too when an image is shown;
            // its height is 22 pixels per line plus 10.
            Rectangle messageArea = new Rectangle(0, top, Width, messageLines * 22 + 10);

            _messagePicture.BackColor = Color.Transparent;
            _messagePicture.CausesValidation = false;
            _messagePicture.SizeMode = PictureBoxSizeMode.CenterImage;
            _messagePicture.BorderStyle = BorderStyle.None;
            _messagePicture.Image = _messageBoxParams.Image;
            _messagePicture.Size = _messageBoxParams.Image != null ? _messageBoxParams.Image.Size : Size.Empty;
            _messagePicture.Location = new Point(imageLeft, messageArea.Top + messageArea.Height / 2 - _messagePicture.Height / 2);
            _messagePicture.TabStop = false;
            _messagePicture.Visible = _messageBoxParams.ShowImage;

            _messageTextLabel.BackColor = Color.Transparent;
            _messageTextLabel.LineHeight = 22;
            _messageTextLabel.Size = new Size(textWidth, messageLines * _messageTextLabel.LineHeight + 10);
            // With an image, the text is centred in the band and then nudged 5 pixels down;
            // without one, it starts at the top of the band.
            _messageTextLabel.Location = new Point(textLeft, _messageBoxParams.ShowImage ? messageArea.Top + messageArea.Height / 2 - _messageTextLabel.Height / 2 + 5 : messageArea.Top);
            _messageTextLabel.LabelText = _messageBoxParams.MessageText;
            _messageTextLabel.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _messageTextLabel.TextColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyForeColor;
            _messageTextLabel.AlwaysRenderTextLeftToRight = _alwaysRenderMessageLeftToRight;
            top = _messageTextLabel.Bottom + 10;

            _doNotShowAgainCheckBox = new CustomCheckBox();
            _doNotShowAgainCheckBox.Visible = _messageBoxParams.ShowDoNotShowMessageAgainOption;
            _doNotShowAgainCheckBox.Size = new Size(_messageTextLabel.Width, 22);
            _doNotShowAgainCheckBox.Location = new Point(_messageTextLabel.Left, _messageTextLabel.Bottom + 10);
            _doNotShowAgainCheckBox.NonResizableFont = true;
            _doNotShowAgainCheckBox.Text = TcTextTranslation.ArabizingFormText("IDS_DONOTSHOWAGAIN", 4);
            _doNotShowAgainCheckBox.Visible = _messageBoxParams.ShowDoNotShowMessageAgainOption;
            // The footer only moves down below the check box when the option is shown; otherwise
            // it sits directly under the text.
            if (_messageBoxParams.ShowDoNotShowMessageAgainOption)
            {
                top = _doNotShowAgainCheckBox.Bottom + 10;
            }

            _footerControl.Size = new Size(Width, 30);
            _footerControl.Location = new Point(0, top);
            _footerControl.BtnYesClicked += MessageBoxFooterControl_YesClicked;
            _footerControl.BtnNoClicked += MessageBoxFooterControl_NoClicked;
            _footerControl.BtnCloseClicked += MessageBoxFooterControl_CloseClicked;
            _footerControl.BtnCancelClicked += MessageBoxFooterControl_CancelClicked;

            // The form height follows the content, ending 10 pixels below the 30-pixel footer.
            Height = _footerControl.Bottom + 10;

            Controls.Add(_messageTitleLabel);
            Controls.Add(_messageTextLabel);
            Controls.Add(_messagePicture);
            Controls.Add(_doNotShowAgainCheckBox);
            Controls.Add(_footerControl);
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            // Each control's new X is the form width minus its width minus its old X, which keeps
            // the same margin from the opposite edge. For example, with a width of 400, a picture
            // 32 wide at X 20 moves to 348.
            _messageTitleLabel.Location = new Point(Width - _messageTitleLabel.Size.Width - _messageTitleLabel.Location.X, _messageTitleLabel.Location.Y);
            _messageTextLabel.Location = new Point(Width - _messageTextLabel.Size.Width - _messageTextLabel.Location.X, _messageTextLabel.Location.Y);
            _messagePicture.Location = new Point(Width - _messagePicture.Size.Width - _messagePicture.Location.X, _messagePicture.Location.Y);
            _doNotShowAgainCheckBox.Location = new Point(Width - _doNotShowAgainCheckBox.Size.Width - _doNotShowAgainCheckBox.Location.X, _doNotShowAgainCheckBox.Location.Y);
        }

        private void MessageBoxFooterControl_CancelClicked()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void MessageBoxFooterControl_CloseClicked()
        {
            // The Close button reports OK, not Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void MessageBoxFooterControl_NoClicked()
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void MessageBoxFooterControl_YesClicked()
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void MessageBoxDialog_Shown(object sender, EventArgs e)
        {
            // Called once the form is visible so the footer can set its focus.
            _footerControl.SetFoucsState();
        }

        private void MessageBoxDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form without setting DialogResult here.
                Close();
            }
        }

        private void MessageBoxDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_messageBoxParams.ShowDoNotShowMessageAgainOption)
            {
                // Only touched when the option was offered; the checked state replaces the flag in
                // the caller's params object.
                _messageBoxParams.ShowDoNotShowMessageAgainOption = _doNotShowAgainCheckBox.Checked;
            }
        }
    }
}
