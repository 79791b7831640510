/*
 * Collects a user name and password for account registration, filtering typed and pasted
 * characters and then asking the account service whether the name is already taken. The
 * constructor must run InitializeComponent first because InitDesigner sizes and places every child
 * from the control's 500 by 260 size. After that, labels get translated text and, for Arabic,
 * every position is mirrored. Pressing register validates both fields locally and runs the
 * availability check on a background delegate. The result is then marshalled back through the main
 * form, which either shows an error or raises RegisterDataRequested, and hosts then read the
 * values through GetUserName and GetPassword.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.TickerChartAccount.Response;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartAccount;
using ObtaRia;

namespace TickerChartLive.Views.Controls.TickerChartAccount
{
    public class AddUserNameAndPasswordDetailsControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised only by the cancel button's click; with no subscriber the click does nothing.
        /// </summary>
        public event CancelEventHandler CancelRequested;
        public delegate void CancelEventHandler();
        /// <summary>
        /// Raised on the UI thread when the name check finds the name free or reports an expired
        /// session; it carries no data, so handlers read the fields through GetUserName and
        /// GetPassword.
        /// </summary>
        public event VerifiedDataEventHandler RegisterDataRequested;
        public delegate void VerifiedDataEventHandler();

        #endregion

        #region Private Fields

        /// <summary>
        /// Extra non-alphanumeric characters accepted in the user name besides digits, control keys
        /// and A to Z letters; the password set below also accepts the hyphen.
        /// </summary>
        private HashSet<char> allowedEngLettersTxtUserName;
        private HashSet<char> allowedEngLettersTxtPassword;
        /// <summary>
        /// Covers the whole control and shows a loading image while the availability check runs in
        /// the background.
        /// </summary>
        private CustomLoadingPanel customLoadingPanel;
        private CustomLabel lblUserName;
        private CustomTextBox txtUserName;
        private CustomLabel lblUserNameExplainLabel;
        private CustomLabel lblPassword;
        private CustomTextBox txtPassword;
        private CustomLabel lblPasswordExplainLabel;
        private CustomFlatButton btnRegister;
        private CustomFlatButton btnCancel;
        private IContainer components;

        #endregion

        #region Public Properties

        /// <summary>
        /// If a host uses this as a form's accept button, pressing Enter raises its Click and so
        /// runs the same validation and check as a mouse click.
        /// </summary>
        public Button AcceptButton
        {
            get { return btnRegister; }
        }

        #endregion

        #region Constructions and Destructors

        /// <summary>
        /// The character sets are filled before any key handler can fire, InitializeComponent must
        /// precede InitDesigner because child positions are computed from Width and Height, and
        /// UpdateLayout comes last so it mirrors the final positions.
        /// </summary>
        public AddUserNameAndPasswordDetailsControl()
        {
            allowedEngLettersTxtUserName = new HashSet<char> { '_' };
            allowedEngLettersTxtPassword = new HashSet<char> { '_', '-' };
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Places children in absolute pixels, chaining each position off a control placed earlier,
        /// so changing one size shifts everything positioned from it.
        /// </summary>
        private void InitDesigner()
        {
            customLoadingPanel = new CustomLoadingPanel();
            lblUserName = new CustomLabel();
            txtUserName = new CustomTextBox();
            lblUserNameExplainLabel = new CustomLabel();
            lblPassword = new CustomLabel();
            txtPassword = new CustomTextBox();
            lblPasswordExplainLabel = new CustomLabel();
            btnRegister = new CustomFlatButton();
            btnCancel = new CustomFlatButton();

            SuspendLayout();

            //
            //customLoadingPanel
            //
            customLoadingPanel.Location = new System.Drawing.Point(0, 0);
            // Takes the full 500 by 260 size set by InitializeComponent so it can cover every
            // other child.
            customLoadingPanel.Size = new System.Drawing.Size(Width, Height);

            //
            //lblUserName
            //
            lblUserName.BackColor = System.Drawing.Color.Transparent;
            lblUserName.Location = new System.Drawing.Point(15, 40);
            lblUserName.Size = new System.Drawing.Size(100, 21);
            lblUserName.NonResizableFont = true;

            //
            //txtUserName
            //
            txtUserName.BackColor = System.Drawing.Color.Transparent;
            // Example: the label ends at 15 + 100 = 115, so the box starts at x 125 and y 38, and
            // is 500 - 115 - 25 = 360 wide.
            txtUserName.Location = new System.Drawing.Point(lblUserName.Right + 10, lblUserName.Top - 2);
            txtUserName.Size = new System.Drawing.Size(Width - lblUserName.Right - 25, 24);
            txtUserName.NonResizableFont = true;
            // KeyPress blocks disallowed keys as they are typed, while TextChanged cleans text
            // that arrives another way, such as a paste.
            txtUserName.TextBox_TextChanged += TxtUserName_TextBox_TextChanged;
            txtUserName.TextBox_KeyPress += TxtUserName_KeyPress;

            //
            //lblUserNameExplainLabel
            //
            lblUserNameExplainLabel.BackColor = System.Drawing.Color.Transparent;
            lblUserNameExplainLabel.Location = new System.Drawing.Point(txtUserName.Left, txtUserName.Bottom + 10);
            lblUserNameExplainLabel.Size = new System.Drawing.Size(txtUserName.Width, 21);
            lblUserNameExplainLabel.NonResizableFont = true;
            lblUserNameExplainLabel.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            lblUserNameExplainLabel.LabelForeColor = ObtaRia.Main.CurrentTheme.DetailedQuote_ScreenFontLabelColor;

            //
            //lblPassword
            //
            lblPassword.BackColor = System.Drawing.Color.Transparent;
            // Sits 21 + 70 = 91 pixels below the user name label's top, at y 131, leaving room for
            // the user name explain label at y 38 + 24 + 10 = 72.
            lblPassword.Location = new System.Drawing.Point(lblUserName.Left, lblUserName.Bottom + 70);
            lblPassword.Size = new System.Drawing.Size(100, 21);
            lblPassword.NonResizableFont = true;

            //
            //txtPassword
            //
            txtPassword.BackColor = System.Drawing.Color.Transparent;
            txtPassword.Location = new System.Drawing.Point(lblPassword.Right + 10, lblPassword.Top - 2);
            txtPassword.Size = new System.Drawing.Size(Width - lblPassword.Right - 25, 24);
            txtPassword.NonResizableFont = true;
            txtPassword.TextPasswordChart = '*';
            txtPassword.TextBox_TextChanged += TxtPassword_TextBox_TextChanged;
            txtPassword.TextBox_KeyPress += TxtPassword_TextBox_KeyPress;

            //
            //lblPasswordExplainLabel
            //
            lblPasswordExplainLabel.BackColor = System.Drawing.Color.Transparent;
            lblPasswordExplainLabel.Location = new System.Drawing.Point(txtPassword.Left, txtPassword.Bottom + 10);
            lblPasswordExplainLabel.Size = new System.Drawing.Size(txtPassword.Width, 21);
            lblPasswordExplainLabel.NonResizableFont = true;
            lblPasswordExplainLabel.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            lblPasswordExplainLabel.LabelForeColor = ObtaRia.Main.CurrentTheme.DetailedQuote_ScreenFontLabelColor;

            //
            //btnRegister
            //
            btnRegister.Size = new System.Drawing.Size(70, 23);
            // While the control still sits at its default (0,0), Right is 500 and Bottom is 260,
            // so register lands at x 500 - 70 - 70 - 20 = 340 and y 260 - 23 - 10 = 227, and
            // cancel follows at x 340 + 70 + 10 = 420.
            btnRegister.Location = new System.Drawing.Point((Right - btnRegister.Width) - btnRegister.Width - 20,
                                                             Bottom - btnRegister.Height - 10);
            btnRegister.NonResizableFont = true;
            btnRegister.Click += BtnRegister_Click;

            //
            //btnCancel
            //
            btnCancel.Size = new System.Drawing.Size(70, 23);
            btnCancel.Location = new System.Drawing.Point((btnRegister.Right + 10), btnRegister.Top);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;

            // Added first, which in Windows Forms puts the loading panel at the front of the
            // z-order, above the children added after it.
            Controls.Add(customLoadingPanel);
            Controls.Add(lblUserName);
            Controls.Add(txtUserName);
            Controls.Add(lblUserNameExplainLabel);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(lblPasswordExplainLabel);
            Controls.Add(btnRegister);
            Controls.Add(btnCancel);

            ResumeLayout(false);
        }

        private void SetControlsText()
        {
            // Each text is looked up by form name and index in the translation service, so the
            // label text follows the current language.
            lblUserName.Text = TcTextTranslation.ArabizingFormText("Frm_Template", 2);
            lblUserNameExplainLabel.Text = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 13);
            lblPassword.Text = TcTextTranslation.ArabizingFormText("Frm_Template", 3);
            lblPasswordExplainLabel.Text = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 32);
            btnRegister.Text = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 44);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Frm_Template", 10);
        }

        /// <summary>
        /// For Arabic, mirrors each child horizontally with new x = Width - width - x; for example
        /// the user name label moves from 15 to 385, register from 340 to 90 and cancel from 420 to
        /// 10, so cancel ends up on the left.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            foreach (Control curControl in Controls)
            {
                curControl.Location = new System.Drawing.Point(Width - curControl.Width - curControl.Left, curControl.Top);
            }
        }

        /// <summary>
        /// Validation stops at the first failing field and shows only its message; the service
        /// check starts only when both fields pass.
        /// </summary>
        private void BtnRegister_Click(object sender, EventArgs e)
        {
            string message;

            if (!IsValidUserName(out message))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                                     TcTextTranslation.ArabizingFormText(TcResRec.Caption_ErrorInputLabel,
                                                                                         0), "", message), this, false);
                return;
            }

            if (!IsValidPassword(out message))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                                     TcTextTranslation.ArabizingFormText(TcResRec.Caption_ErrorInputLabel,
                                                                                         0), "", message), this, false);
                return;
            }

            customLoadingPanel.ShowLoadingImage();
            // The trimmed name is read here on the UI thread so the background delegate never
            // touches the text box.
            string userName = txtUserName.Text.Trim();
            // Delegate BeginInvoke runs the blocking availability check on a thread-pool thread,
            // so the form stays responsive while the loading image shows.
            new MethodInvoker(() =>
                              {
                                  TickerChartAccountRespone checkResponse =
                                      TickerChartAccountService.Instance.CheckUserNameIfAlreadyUsedOnCurrentThread(
                                          userName);

                                  // Results go back through the main form's BeginInvoke because
                                  // the loading panel, message boxes and event handlers must run
                                  // on the UI thread.
                                  TcAppSharedMethods.MainForm.BeginInvoke(
                                      new MethodInvoker(() =>
                                                        {
                                                            // Hidden before any branch so that every outcome
                                                            // below leaves the panel closed.
                                                            customLoadingPanel.HideLoadingImage();

                                                            if (
                                                                !TickerChartAccountService.Instance.ValidateResponse(checkResponse,
                                                                                                                      this, true))
                                                            {
                                                                // A response that fails validation still raises
                                                                // RegisterDataRequested when it reports an expired
                                                                // session; other failures return with nothing
                                                                // further here.
                                                                if (checkResponse.IsSessionExpired &&
                                                                    RegisterDataRequested != null)
                                                                {
                                                                    RegisterDataRequested();
                                                                }

                                                                return;
                                                            }

                                                            // Data is cast directly, so for this call the
                                                            // service must return a CheckIfExistResponse.
                                                            var checkIfExistResponse =
                                                                (CheckIfExistResponse)checkResponse.Data;

                                                            // A taken name shows an error and returns without
                                                            // raising RegisterDataRequested, so the user stays
                                                            // on this control to pick another.
                                                            if (checkIfExistResponse.IsExist)
                                                            {
                                                                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                         TcTextTranslation.ArabizingFormText(TcResRec.Caption_ErrorInputLabel, 0), "",
                                         TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 11)), this, false);
                                                                return;
                                                            }

                                                            if (RegisterDataRequested != null)
                                                            {
                                                                RegisterDataRequested();
                                                            }
                                                        }));
                              }).BeginInvoke(null, null);
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (CancelRequested != null)
            {
                CancelRequested();
            }
        }


        #region Input Validation

        /// <summary>
        /// Setting Handled drops the typed character; control characters pass, so Backspace and
        /// clipboard shortcuts still reach the box.
        /// </summary>
        private void TxtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!IsValidInput(e.KeyChar, allowedEngLettersTxtUserName))
            {
                e.Handled = true;
            }
        }

        private void TxtUserName_TextBox_TextChanged(object sender, EventArgs e)
        {
            // Trims and strips rejected characters from the whole text, so pasting "ab#c" leaves
            // "abc"; an empty or all-space entry is left untouched.
            string input = txtUserName.Text.Trim();
            if (input.Length <= 0)
            {
                return;
            }

            txtUserName.Text = GetValidatedInput(input);
        }

        /// <summary>
        /// Same rule as the user name key handler, but checked against the password set, so a typed
        /// hyphen is kept here.
        /// </summary>
        private void TxtPassword_TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!IsValidInput(e.KeyChar, allowedEngLettersTxtPassword))
            {
                e.Handled = true;
            }
        }

        private void TxtPassword_TextBox_TextChanged(object sender, EventArgs e)
        {
            string input = txtPassword.Text.Trim();
            if (input.Length <= 0)
            {
                return;
            }

            txtPassword.Text = GetValidatedInput(input);
        }

        /// <summary>
        /// valid if it is a digit, control char, exists in @allowedSpecialChars, or is an english letter
        /// </summary>
        private bool IsValidInput(char curInput, HashSet<char> allowedSpecialChars)
        {
            // Example: '7' and Backspace pass at once, '_' passes only through the given set, 'é'
            // is a letter outside A to Z so it fails, and '#' fails unless the set lists it;
            // letters never reach the set check.
            if (Char.IsDigit(curInput) || Char.IsControl(curInput))
            {
                return true;
            }

            if (!Char.IsLetterOrDigit(curInput))
            {
                if (allowedSpecialChars.Contains(curInput))
                {
                    return true;
                }
            }

            if (Char.IsLetter(curInput) && IsEnglishCharacter(curInput))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Valid Input Only If its English Character
        /// </summary>
        private bool IsEnglishCharacter(char curChar)
        {
            // Only plain ASCII ranges count, so accented and non-Latin letters are rejected.
            return ((curChar >= 'A' && curChar <= 'Z') || (curChar >= 'a' && curChar <= 'z'));
        }

        private bool IsValidUserName(out string message)
        {
            message = string.Empty;
            // Measured after trimming, the same way GetUserName returns the value.
            string input = txtUserName.Text.Trim();
            if (string.IsNullOrEmpty(input))
            {
                message = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 14);
                return false;
            }

            // Example: "abc" passes the empty check, but its length 3 is below the minimum of 4,
            // so this message is returned.
            if (input.Length < 4)
            {
                message = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 12);
                return false;
            }

            return true;
        }

        private bool IsValidPassword(out string message)
        {
            message = string.Empty;
            // Trimmed like GetPassword, so the checked length matches the value the host receives.
            string input = txtPassword.Text.Trim();
            if (string.IsNullOrEmpty(input))
            {
                message = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 33);
                return false;
            }

            // The password minimum is 5, so "abcd" fails here while "abcde" passes.
            if (input.Length < 5)
            {
                message = TcTextTranslation.ArabizingFormText("RegisterDetailsControl", 21);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects the distinct rejected characters first, then removes every occurrence of each
        /// with Replace, so "a#b#c" needs one Replace call for '#' and becomes "abc".
        /// </summary>
        private string GetValidatedInput(string input)
        {
            if (input.Length > 0)
            {

                var invalidChars = new HashSet<char>();
                foreach (char curChar in input)
                {
                    if (!IsValidInput(curChar, allowedEngLettersTxtPassword))
                    {
                        invalidChars.Add(curChar);
                    }
                }

                foreach (char invalidChar in invalidChars)
                {
                    input = input.Replace(invalidChar.ToString(), string.Empty);
                }
            }

            return input;
        }

        #endregion

        /// <summary>
        /// Sets the 500 by 260 size that InitDesigner reads, so it must run before that method.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // AddUserNameAndPasswordDetailsControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new System.Drawing.Size(500, 260);
            ResumeLayout(false);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// If the user pressed ok and all the data are valid.
        /// </summary>
        public string GetUserName()
        {
            // Trimmed the same way as in IsValidUserName, so the value matches what passed the
            // length check.
            return txtUserName.Text.Trim();
        }

        /// <summary>
        /// If the user pressed ok and all the data are valid.
        /// </summary>
        public string GetPassword()
        {
            // Trimmed the same way as in IsValidPassword, so the value matches what passed the
            // length check.
            return txtPassword.Text.Trim();
        }

        #endregion

    }
}
