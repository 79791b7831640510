/*
 * A fixed-size dialog collects a name, email, phone number and message and passes them to the
 * technical-support service for sending. The constructor builds the form in a set order: the base
 * form size, then the controls whose positions depend on that size, then the stored contact
 * details, translated text and, for Arabic, a mirrored layout. The phone box filters keystrokes to
 * digits with a cap of ten and drops a leading zero. Send validates the trimmed fields, shows the
 * loading panel, disables itself and hands a callback to the service. That callback restores the
 * controls and then reports the outcome, or closes the dialog when the session has expired.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TechnicalSupport;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.TechnicalSupport
{
    public class SendEmailToTechnicalSupportDialog : CustomDialogBox
    {
        /// <summary>
        /// Parameter order is phone, message, email, name, then the completion callback, the same
        /// order BtnSend_Click passes to SendMessageToSupport.
        /// </summary>
        public delegate void DelegateSentMessageToSupport(string phone, string message, string email, string name, TcDataLoader.DelegateCallBack delegateCallBack);

        /// <summary>
        /// Overlay shown while a send is in progress. InitDesigner places it at y 30 with height
        /// Height - 70, so its bottom edge falls 40 px above the form's.
        /// </summary>
        private CustomLoadingPanel customLoadingPanel1;
        private CustomLabel customLblMobileNumber;
        private CustomLabel customLblEmail;
        private CustomLabel customLabel9;
        private CustomLabel customLabel10;
        private CustomTextBox customTxtName;
        private CustomTextBox customTxtEmail;
        private CustomTextBox customTxtPhoneNumber;
        private CustomTextBox txtMessage;
        private CustomButton btnSend;
        private CustomButton btnCancel;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose only when disposing is
        /// true.
        /// </summary>
        private IContainer components;

        public SendEmailToTechnicalSupportDialog()
        {
            // InitializeComponent must run first because it sets ClientSize to 560 x 380.
            // InitDesigner sizes the loading panel from Width and Height, which would otherwise
            // still hold the default form size.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // Runs after InitDesigner has attached the phone box handlers, so the stored number
            // goes into a box that is already wired.
            SetControlsProperties();

            SetControlsText();

            // Must come last, once every control has been added and sized, because the Arabic
            // branch mirrors each control's current X position.
            UpdateLayout();
        }

        /// <summary>
        /// Creates and positions every child control in code. Labels sit in a column starting at X
        /// 15 and inputs at X 120, with each row stacked below the previous label.
        /// </summary>
        public void InitDesigner()
        {
            customLoadingPanel1 = new CustomLoadingPanel();
            customLblMobileNumber = new CustomLabel();
            customLblEmail = new CustomLabel();
            customLabel9 = new CustomLabel();
            customLabel10 = new CustomLabel();
            customTxtName = new CustomTextBox();
            customTxtEmail = new CustomTextBox();
            customTxtPhoneNumber = new CustomTextBox();
            txtMessage = new CustomTextBox();
            btnSend = new CustomButton();
            btnCancel = new CustomButton();

            SuspendLayout();

            // customLoadingPanel1
            customLoadingPanel1.BackColor = Color.Transparent;
            customLoadingPanel1.Location = new Point(1, 30);
            customLoadingPanel1.Size = new Size(Width - 2, Height - 70);

            // customLblMobileNumber
            customLblMobileNumber.AutoSize = true;
            customLblMobileNumber.BackColor = Color.Transparent;
            customLblMobileNumber.Location = new Point(15, 50);
            customLblMobileNumber.Size = new Size(100, 18);
            customLblMobileNumber.NonResizableFont = true;

            // customTxtName
            customTxtName.HideSelection = true;
            // Each input's Top is 2 px above its label's Top. X 120 leaves 5 px after the 100-px
            // label column that starts at 15.
            customTxtName.Location = new Point(120, customLblMobileNumber.Top - 2);
            customTxtName.SelectedText = "";
            customTxtName.SelectionLength = 0;
            customTxtName.SelectionStart = 0;
            customTxtName.Size = new Size(425, 24);
            customTxtName.NonResizableFont = true;
            customTxtName.InnerTextBox.TextAlign = HorizontalAlignment.Left;

            // customLblEmail
            customLblEmail.AutoSize = true;
            customLblEmail.BackColor = Color.Transparent;
            // Rows chain from the previous label, at its Bottom plus 20. With the first label at
            // 50 and 18 px tall, this label's Top is 88, provided AutoSize keeps that height.
            customLblEmail.Location = new Point(15, customLblMobileNumber.Bottom + 20);
            customLblEmail.Size = new Size(100, 18);
            customLblEmail.NonResizableFont = true;

            // customTxtEmail
            customTxtEmail.HideSelection = true;
            customTxtEmail.Location = new Point(120, customLblEmail.Top - 2);
            customTxtEmail.SelectedText = "";
            customTxtEmail.SelectionLength = 0;
            customTxtEmail.SelectionStart = 0;
            customTxtEmail.Size = new Size(425, 24);
            customTxtEmail.NonResizableFont = true;
            customTxtEmail.InnerTextBox.TextAlign = HorizontalAlignment.Left;

            // customLabel9
            customLabel9.AutoSize = true;
            customLabel9.BackColor = Color.Transparent;
            customLabel9.Location = new Point(15, customLblEmail.Bottom + 20);
            customLabel9.Size = new Size(100, 18);
            customLabel9.NonResizableFont = true;

            // customTxtPhoneNumber
            customTxtPhoneNumber.HideSelection = true;
            customTxtPhoneNumber.Location = new Point(120, customLabel9.Top - 2);
            customTxtPhoneNumber.SelectedText = "";
            customTxtPhoneNumber.SelectionLength = 0;
            customTxtPhoneNumber.SelectionStart = 0;
            customTxtPhoneNumber.Size = new Size(425, 24);
            customTxtPhoneNumber.NonResizableFont = true;
            // KeyPress limits what is typed, while TextChanged trims a leading zero whatever the
            // source of the text.
            customTxtPhoneNumber.TextBox_KeyPress += TxtPhoneNumber_KeyPress;
            customTxtPhoneNumber.TextBox_TextChanged += TxtPhoneNumber_TextChanged;

            // customLabel10
            customLabel10.AutoSize = true;
            customLabel10.BackColor = Color.Transparent;
            customLabel10.Location = new Point(15, customLabel9.Bottom + 20);
            customLabel10.Size = new Size(100, 18);
            customLabel10.NonResizableFont = true;

            // txtMessage
            txtMessage.BackColor = Color.Transparent;
            txtMessage.Location = new Point(120, customLabel10.Top - 2);
            txtMessage.Size = new Size(425, 150);
            // Only the message box is multi-line, and at 150 px tall it takes most of the space
            // below the phone row.
            txtMessage.InnerTextBox.Multiline = true;
            txtMessage.AutoSize = false;
            txtMessage.BorderStyle = BorderStyle.None;
            // The font comes from the current theme's normal font rather than the form's own font.
            txtMessage.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            txtMessage.NonResizableFont = true;
            txtMessage.InnerTextBox.TextAlign = HorizontalAlignment.Left;

            // btnSend
            btnSend.Location = new Point(380, 344);
            btnSend.Size = new Size(75, 22);
            btnSend.NonResizableFont = true;
            btnSend.Click += BtnSend_Click;

            // btnCancel
            btnCancel.Location = new Point(470, 344);
            btnCancel.Size = new Size(75, 22);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;

            // Adding the loading panel first gives it index 0, the top of the WinForms z-order, so
            // it draws above the fields when shown.
            Controls.Add(customLoadingPanel1);
            Controls.Add(customLblMobileNumber);
            Controls.Add(customTxtName);

            Controls.Add(customLblEmail);
            Controls.Add(customTxtEmail);

            Controls.Add(customLabel9);
            Controls.Add(customTxtPhoneNumber);

            Controls.Add(customLabel10);
            Controls.Add(txtMessage);

            Controls.Add(btnSend);
            Controls.Add(btnCancel);

            // Layout was suspended while the children were added. ResumeLayout(false) skips the
            // pending layout, and PerformLayout then runs a single pass.
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsText()
        {
            // Each string comes from the technical-support text table by index. The same table
            // supplies the validation and result messages used later, with ERROR_TITLE index 0 as
            // their caption.
            this.TitleText = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 23);

            customLblMobileNumber.Text = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 10);
            customLblEmail.Text = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 11);
            customLabel9.Text = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 2);
            customLabel10.Text = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 3);

            btnSend.Text = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 4);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 5);
        }

        private void UpdateLayout()
        {
            // Only Arabic changes the layout; otherwise the positions from InitDesigner stay as
            // set.
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;

                foreach (var control in this.Controls)
                {
                    var _control = (Control)control;
                    // Mirrors X across the form width as new X = Width - control width - old X,
                    // and Y is kept. With a Width of 560, btnCancel (X 470, width 75) moves to X
                    // 15, and the inputs at X 120 with width 425 also land at 15.
                    _control.Location = new Point(Width - _control.Size.Width - _control.Location.X, _control.Location.Y);
                }

                // The phone box keeps left-to-right order so the digits read in sequence. Right
                // alignment puts them against the same edge as the other mirrored fields.
                customTxtPhoneNumber.RightToLeft = RightToLeft.No;
                customTxtPhoneNumber.InnerTextBox.TextAlign = HorizontalAlignment.Right;
            }
        }
      
        private void SetControlsProperties()
        {

            // Pre-fills the three contact fields from the stored technical-support properties; the
            // message box starts empty.
            customTxtPhoneNumber.Text = ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Number;
            customTxtEmail.Text = ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Email;
            customTxtName.Text = ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Name;
        }



        /// <summary>
        /// Removes one leading '0' per event, so '0501' becomes '501'. The length is checked first
        /// so an empty box never reaches Substring.
        /// </summary>
        private void TxtPhoneNumber_TextChanged(object sender, EventArgs e)
        {
            if (customTxtPhoneNumber.Text.Length > 0 && customTxtPhoneNumber.Text.Substring(0, 1) == "0")
            {
                customTxtPhoneNumber.Text = customTxtPhoneNumber.Text.Substring(1);
            }
        }

        private void TxtPhoneNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Deletes the selected text at the caret before the length check. That way
            // typing over a selection in a full field is judged on the shortened text. The
            // deletion happens even if the key is then rejected.
            if (customTxtPhoneNumber.SelectionLength > 0)
            {
                var selectionStart = customTxtPhoneNumber.SelectionStart;
                customTxtPhoneNumber.Text = customTxtPhoneNumber.Text.Remove(
                    selectionStart,
                    customTxtPhoneNumber.SelectionLength);
                // Puts the caret back where the selection began, with Math.Min keeping it within
                // the new text length.
                customTxtPhoneNumber.SelectionStart = Math.Min(selectionStart, customTxtPhoneNumber.Text.Length);
            }

            // Any key that is neither a control character, such as Backspace or a clipboard
            // shortcut, nor a digit is swallowed.
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }

            // Caps typed digits at 10. With 9 characters present, 9 + 1 is not above 10, so the
            // key is accepted; at 10 characters, 11 > 10 rejects it. Control characters are exempt
            // so Backspace still works on a full field.
            if (!char.IsControl(e.KeyChar) && customTxtPhoneNumber.Text.Length + 1 > 10)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks the fields in the order name, email, phone, message on trimmed text. The first
        /// failure shows its error and returns before anything is sent.
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            var message = txtMessage.Text.Trim();
            var phone = customTxtPhoneNumber.Text.Trim();
            var name = customTxtName.Text.Trim();
            var email = customTxtEmail.Text.Trim();

            if (string.IsNullOrEmpty(name))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextConstants.ERROR_TITLE, 0),
                        "",
                        TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 12))
                    , this, false);
                return;
            }

            // Email and phone format rules live in ValidatorUtils, and an empty trimmed value
            // reaches them as an empty string.
            if (!ValidatorUtils.IsValidEmail(email))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextConstants.ERROR_TITLE, 0),
                        "",
                        TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 13))
                    , this, false);
                return;
            }

            if (!ValidatorUtils.IsValidMobileNumber(phone))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextConstants.ERROR_TITLE, 0),
                        "",
                        TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 7))
                    , this, false);
                return;
            }

            if (string.IsNullOrEmpty(message))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextConstants.ERROR_TITLE, 0),
                        "",
                        TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 6))
                    , this, false);
                return;
            }


            // Disabling Send stops a second request until SendMessageToSupportCallback re-enables
            // it.
            customLoadingPanel1.ShowLoadingImage();
            btnSend.Enabled = false;

            // The outcome is handled in SendMessageToSupportCallback rather than here, and nothing
            // after this call depends on it.
            TechnicalSupportService.Instance
                .SendMessageToSupport(phone,
                    message,
                    email,
                    name,
                    SendMessageToSupportCallback);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // A Cancel result separates a dismissed dialog from a successful send, which sets OK
            // in the callback.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SendMessageToSupportCallback(LoaderResponse<bool> response)
        {
            // The dialog may already be disposed, for example after Cancel while the request was
            // pending. Returning here avoids touching disposed controls.
            if (this.IsDisposed) return;

            // Loading state is undone before branching, so every outcome that reaches this point
            // leaves Send enabled again.
            customLoadingPanel1.HideLoadingImage();
            btnSend.Enabled = true;

            // An expired session closes the dialog as cancelled without any message, and it is
            // checked ahead of success.
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(
                    new SuccessMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextConstants.ERROR_TITLE, 0),
                        "",
                        TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 8))
                    , this, false);

                // Success sets OK after the message box, and this branch does not call Close.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Any other failure shows the error and leaves the dialog open with its input
                // kept, so the user can send again.
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextConstants.ERROR_TITLE, 0),
                        "",
                        TcTextTranslation.ArabizingFormText(TextConstants.TECHNICAL_SUPPORT_TITLE, 9))
                    , this, false);
            }
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Base disposal sits in finally so it runs even if disposing the container throws.
                if (disposing && (components != null)) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sets up the base form: a 560 x 380 client area, font-based scaling from a 6 x 13 design
        /// unit, and no maximize button, minimize button or icon.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(560, 380);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            Name = "SendMessageToTechSupportDialog";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
