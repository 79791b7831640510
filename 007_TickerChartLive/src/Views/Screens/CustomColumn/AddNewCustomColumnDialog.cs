/*
 * Shows a fixed-size dialog in which the user defines a new custom column through an embedded
 * NewCustomColumnControl and saves it through CustomColumnService. The constructor builds the form
 * in a set order. First come the designer settings, then the column control and the Save and
 * Cancel buttons. After that it applies right-to-left direction, translated texts and, for Arabic,
 * mirrored positions. Save gets a new ID, lets CanSave validate the control and fill in the
 * column's fields, then stores the column; only then does the dialog close with OK and expose the
 * ID through newCustomColumnId.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.CustomColumn;

namespace TickerChartLive.Views.Screens.CustomColumn
{
    public class AddNewCustomColumnDialog : CustomDialogBox
    {
        #region attributes

        /// <summary>
        /// Backing field for newCustomColumnId; stays null until a Save succeeds.
        /// </summary>
        private string _newCustomColumnId;
        internal NewCustomColumnControl ccColumn;
        internal CustomButton SaveBtn;
        internal CustomButton CancelBtn;

        private IContainer components;

        #endregion

        #region properties

        /// <summary>
        /// Read this after the dialog returns DialogResult.OK; after Cancel or a failed save it
        /// holds no ID. The private setter means only Save assigns it.
        /// </summary>
        public string newCustomColumnId
        {
            get
            {
                return this._newCustomColumnId;
            }
            private set
            {
                this._newCustomColumnId = value;
            }
        }

        #endregion

        #region constructors

        public AddNewCustomColumnDialog()
        {
            try
            {
                AutoScaleMode = AutoScaleMode.None;
                InitializeComponent();
                // InitDesigner must run before SetControlsText and UpdateLayout, which use the
                // buttons and column control it creates; if those were null the resulting
                // exceptions would only be logged.
                InitDesigner();
                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;
                SetControlsDirection();
                SetControlsText();
                // Runs once and last, after every position is set; running it again would mirror
                // the controls back to their left-to-right places.
                UpdateLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Methods

        #region Brige Methods

        /// <summary>
        /// Creates the column control and both buttons, wires the clicks, and places everything at
        /// fixed pixel positions for a left-to-right layout that UpdateLayout may later mirror.
        /// </summary>
        public void InitDesigner()
        {
            try
            {
                // Dialog Control Settings
                ccColumn = new NewCustomColumnControl();

                SaveBtn = new CustomButton();
                SaveBtn.Click += btnOK_Click;

                CancelBtn = new CustomButton();
                CancelBtn.Click += btnCancel_Click;

                SuspendLayout();
                //
                // ccColumn
                //
                ccColumn.BackColor = Color.Transparent;
                ccColumn.Location = new Point(15, 40);
                ccColumn.Name = "ccColumn";
                ccColumn.Size = new Size(734, 517);
                ccColumn.TabIndex = 20;
                ccColumn.TabStop = false;
                //
                // SaveBtn 
                //
                SaveBtn.Text = "Save";
                // Save ends at x 655 (580 + 75), leaving a 20-pixel gap before Cancel at 675; both
                // sit on row y 580, below the column control, which spans y 40 to 557.
                SaveBtn.Location = new Point(585 - 5, 580);
                SaveBtn.Name = "SaveBtn";
                SaveBtn.Size = new Size(75, 22);
                SaveBtn.TabIndex = 48;
                SaveBtn.NonResizableFont = true;
                //
                // CancelBtn 
                //
                CancelBtn.Text = "Cancel";
                CancelBtn.Location = new Point(675, 580);
                CancelBtn.Name = "CancelBtn";
                CancelBtn.Size = new Size(75, 22);
                CancelBtn.TabIndex = 49;
                CancelBtn.NonResizableFont = true;

                Controls.Add(ccColumn);
                Controls.Add(SaveBtn);
                Controls.Add(CancelBtn);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion Brige Methods

        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // Each English default goes to the translation service with its own numeric key,
                // replacing the texts set in InitDesigner.
                TitleText = TcTextTranslation.ArabizingFormText("Custom Column", 0);
                SaveBtn.Text = TcTextTranslation.ArabizingFormText("Save", 1);
                CancelBtn.Text = TcTextTranslation.ArabizingFormText("Cancel", 2);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    // Mirrors each control with x' = Width - controlWidth - x. If Width is 764,
                    // Cancel (x 675, width 75) moves to 14, Save (x 580) moves to 109, and the
                    // column control (x 15, width 734) stays at 15.
                    this.ccColumn.Location = new Point(this.Width - this.ccColumn.Size.Width - this.ccColumn.Location.X,
                        this.ccColumn.Location.Y);
                    this.CancelBtn.Location = new Point(this.Width - CancelBtn.Size.Width - this.CancelBtn.Location.X,
                        this.CancelBtn.Location.Y);
                    this.SaveBtn.Location = new Point(this.Width - this.SaveBtn.Size.Width - this.SaveBtn.Location.X,
                        this.SaveBtn.Location.Y);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region Events

        private void frm_AddNewCustomColumn_Load(object sender, EventArgs e)
        {
            try
            {
                // The conditional formats load first, then the conditional-format check box is forced off so the dialog always
                // opens with it unchecked.
                this.ccColumn.LoadConditionalFormat();
                this.ccColumn.chkAddConditionalFormat.Checked = false;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When Save returns false the dialog stays open so the input can be corrected.
                if (Save())
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling the service, so newCustomColumnId stays unset.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Returns true only when validation passes and the column is stored; a failed check or any
        /// exception yields false.
        /// </summary>
        private bool Save()
        {
            try
            {
                string name, code, toolTip, addToCategory;

                // The ID is fetched before validation because CanSave receives it as well; if
                // validation fails it is neither stored nor kept.
                string newId = CustomColumnService.Instance.GetCustomColumn_NewID();

                // ref arguments must be definitely assigned before the call, so each starts empty
                // and CanSave fills it from the control.
                name = string.Empty;
                code = string.Empty;
                toolTip = string.Empty;
                addToCategory = string.Empty;
                if (!CustomColumnService.Instance.CanSave(this.ccColumn, newId, ref name, ref code,
                    ref toolTip, ref addToCategory)) return false;

                // Argument order here is category, code, tooltip, unlike the ref order passed to
                // CanSave.
                CustomColumnService.Instance.UpdateCustomColumn(newId, name, addToCategory, code,
                    toolTip);
                this.newCustomColumnId = newId;
                return true;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the container created in InitializeComponent is disposed here; child controls
            // in Controls are disposed by the base form.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "frm_AddNewCustomColumn";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(764, 615);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_AddNewCustomColumn";
            this.ShowIcon = false;
            this.Load += frm_AddNewCustomColumn_Load;
            this.ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
