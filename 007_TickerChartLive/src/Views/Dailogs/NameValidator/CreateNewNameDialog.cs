/*
 * Prompts for a new name and accepts it only after two checks from NameValidatorService: first
 * IsValidName, then IsNameUsed against the injected validator. OK stays disabled while the text
 * box is empty. When a check fails, its error message is shown and the dialog stays open.
 * m_IsValid is shared by the button handlers and the FormClosing handler: after a failed OK, every
 * attempt to close is cancelled until OK succeeds or the Close button resets the flag.
 * InitializeComponent wires the closing and shown handlers, and the shown handler puts focus in
 * the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using IContainer = System.ComponentModel.IContainer;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Dailogs.NameValidator
{
    // *************************************************************************
    public class CreateNewNameDialog : CustomForm
    {
        // Fields --------------------------------------------------------------
        private INameValidator m_NameValidator;
        internal CustomLabel lblNewName;
        internal CustomButton btnOk;
        internal CustomButton btnClose;
        internal CustomTextBox txtNewName;
        /// <summary>
        /// True by default. Set to false by a failed OK, and read by
        /// frm_CustomColumn_Name_FormClosing to cancel the close.
        /// </summary>
        private bool m_IsValid;

        private Container components ;

        // Properties ----------------------------------------------------------
        public string NewName
        {
            // Raw text with no trimming; both checks in btnOk_Click receive exactly this value.
            get { return txtNewName.Text; }
        }

        // Constructors --------------------------------------------------------
        public CreateNewNameDialog(INameValidator nameValidator)
        {
            // Set before the try block so that the form can still close even if the rest of the
            // constructor throws.
            m_IsValid = true;

            try
            {
                m_NameValidator = nameValidator;

                // InitializeComponent hooks FormClosing and Shown before InitDesigner creates the
                // controls those handlers use.
                InitializeComponent();
                InitDesigner();
                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;
                // Enter clicks btnOk and Escape clicks btnClose, so both keys go through the same
                // validation and flag handling as the buttons.
                this.AcceptButton = btnOk;
                this.CancelButton = btnClose;

                SetControlsDirection();
                SetControlsText();
                UpdateLayout();
                {
                    var withBlock = this.btnOk;
                    withBlock.Enabled = false;
                }
            }
            catch (System.Exception Err)
            {
                // Logged and swallowed, so a failure leaves a partly built dialog rather than an
                // exception for the caller.
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        // Private Methods -----------------------------------------------------
        private void InitDesigner()
        {
            try
            {
                this.lblNewName = new CustomLabel();
                this.btnOk = new CustomButton();
                {
                    var withBlock = this.btnOk;
                    withBlock.Click += this.btnOk_Click;
                }

                this.btnClose = new CustomButton();
                {
                    var withBlock = this.btnClose;
                    withBlock.Click += this.btnClose_Click;
                }

                this.txtNewName = new CustomTextBox();
                {
                    var withBlock = this.txtNewName;
                    // Every text change re-evaluates whether OK can be pressed.
                    withBlock.TextBox_TextChanged += this.txtNewName_TextChanged;
                }

                this.SuspendLayout();
                // 
                // lblNewName
                // 
                this.lblNewName.BackColor = System.Drawing.Color.Transparent;
                this.lblNewName.Location = new System.Drawing.Point(16, 62);
                this.lblNewName.Name = "lblNewName";
                this.lblNewName.Size = new System.Drawing.Size(96, 18);
                this.lblNewName.TabIndex = 4;
                this.lblNewName.NonResizableFont = true;
                // 
                // btnOk
                // 
                this.btnOk.Location = new System.Drawing.Point(132, 107);
                this.btnOk.Name = "btnOk";
                this.btnOk.Size = new System.Drawing.Size(75, 22);
                this.btnOk.TabIndex = 6;
                this.btnOk.NonResizableFont = true;
                // 
                // btnClose
                // 
                this.btnClose.Location = new System.Drawing.Point(222, 107);
                this.btnClose.Name = "btnClose";
                this.btnClose.Size = new System.Drawing.Size(75, 22);
                this.btnClose.TabIndex = 7;
                this.btnClose.NonResizableFont = true;
                // 
                // txtNewName
                // 
                this.txtNewName.HideSelection = true;
                this.txtNewName.Location = new System.Drawing.Point(132, 60);
                this.txtNewName.Name = "txtNewName";
                this.txtNewName.SelectedText = "";
                this.txtNewName.SelectionLength = 0;
                this.txtNewName.SelectionStart = 0;
                this.txtNewName.Size = new System.Drawing.Size(242, 24);
                this.txtNewName.TabIndex = 8;
                this.txtNewName.NonResizableFont = true;
                this.Controls.Add(this.txtNewName);
                this.Controls.Add(this.btnClose);
                this.Controls.Add(this.btnOk);
                this.Controls.Add(this.lblNewName);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        private void SetControlsDirection()
        {
            // Check Arabic
            // --------------
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Only the text direction changes here; positions are mirrored in
                    // UpdateLayout.
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        private void SetControlsText()
        {
            // Set text and captions
            // -----------------------
            try
            {
                this.TitleText = TcTextTranslation.ArabizingFormText("CreateNewNameDialog", 0);
                this.lblNewName.Text = TcTextTranslation.ArabizingFormText("CreateNewNameDialog", 1);
                this.btnOk.Text = TcTextTranslation.ArabizingFormText("CreateNewNameDialog", 2);
                this.btnClose.Text = TcTextTranslation.ArabizingFormText("CreateNewNameDialog", 3);
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        private void UpdateLayout()
        {
            // Updates the controls layout
            // ------------------------------
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Change Locations
                    // ------------------
                    foreach (Control C in this.Controls)
                    {
                        {
                            var withBlock = C;
                            withBlock.Location = new Point(this.Width - withBlock.Size.Width - withBlock.Location.X, withBlock.Location.Y);
                        }
                    }
                }
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        /// <summary>
        /// Name validation
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        private void txtNewName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only emptiness is tested here, so whitespace-only text enables OK and is left
                // for IsValidName to judge.
                if (this.txtNewName.Text.Length > 0)
                {
                    this.btnOk.Enabled = true;
                }
                else
                {
                    this.btnOk.Enabled = false;
                }
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        /// <summary>
        /// OK button click
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        /// <remarks>Validates the enter name, and set the dialog result.</remarks>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                {
                    string errMsg;
                    // The format check runs first; if it fails, its errMsg is shown and the
                    // uniqueness check is skipped.
                    if (!NameValidatorService.Instance.IsValidName(this.NewName, out errMsg))
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", errMsg), this);
                        // Blocks any close attempt until the name passes or the user presses
                        // Close.
                        this.m_IsValid = false;
                        return;
                    }
                }
                {
                    string errMsg;
                    // The uniqueness check is reached only by a name that already passed the
                    // format check.
                    if (NameValidatorService.Instance.IsNameUsed(this.m_NameValidator, "", this.NewName, out errMsg))
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", errMsg), this);
                        this.m_IsValid = false;
                        return;
                    }
                }

                // Reset before DialogResult is set, because setting it starts the close and
                // FormClosing reads this flag. After an earlier failure, setting the flag later
                // would cancel this close.
                this.m_IsValid = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        /// <summary>
        /// Close button click
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        /// <remarks>Set the dialog result to Cancel</remarks>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that FormClosing lets the cancel through even after a failed
                // OK.
                this.m_IsValid = true;
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            catch (System.Exception Err)
            {
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        /// <summary>
        /// Form closing event handler
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        public void frm_CustomColumn_Name_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Applies to every close path, including the title-bar button, not only the two dialog
            // buttons.
            e.Cancel = !(this.m_IsValid);
        }

        /// <summary>
        /// Form shown event
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        /// <remarks>Set the focus on the name to enter text control.</remarks>
        public void frm_CustomColumn_Name_shown(object sender, EventArgs e)
        {
            // Runs once the form is visible, so typing can start without clicking into the box.
            this.txtNewName.Focus();
        }

        /// <summary>
        /// Releases the resources used by the dialog
        /// </summary>
        /// <param name="disposing">Indicates whether managed objects should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose call.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "CreateNewNameDialog";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.FormClosing += this.frm_CustomColumn_Name_FormClosing;
            this.Shown += this.frm_CustomColumn_Name_shown;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 149);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Name = "frm_CustomColumn_Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
