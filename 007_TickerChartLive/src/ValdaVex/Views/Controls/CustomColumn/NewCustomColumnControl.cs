/*
 * Builds a 500x500 panel where a custom column gets a name, a formula and, optionally, a
 * conditional format picked from a list. The constructor creates the child controls in code, sets
 * Arabic right-to-left direction, applies translated captions and then mirrors positions for
 * Arabic, each step logging rather than throwing on failure. LoadConditionalFormat fills the
 * format list from ConditionalFormattingService, and SelectConditionalFormat picks one by ID and
 * ticks the check box. The check box decides whether the list can be used. The new-format button
 * opens AddNewConditionalFormattingDialog and, on Yes, reloads the list and selects the format the
 * dialog returned.
 */
#region References

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Properties;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;

#endregion

namespace TickerChartLive.Views.Controls.CustomColumn
{
    /// <summary>
    /// Custom Control for custom column editing/creation
    /// </summary>
    public class NewCustomColumnControl : UserControl
    {
        #region Fields

        internal CustomLabel lblEquationName;

        internal CustomTextBox txtEquationName;

        /// <summary>
        /// Formula editor, anchored on all four sides so it grows and shrinks with the control
        /// while the rows above and below keep their fixed positions.
        /// </summary>
        internal CustomEquationAndOperationsCustomColumnControl customEquationAndOperationsCustomColumnControl;

        internal CustomCheckBox chkAddConditionalFormat;

        /// <summary>
        /// Lists conditional formats as ExtendedComboBoxItem entries whose value is the format ID
        /// and whose text is its name; usable only while the check box is enabled and ticked.
        /// </summary>
        internal CustomComboBox cmbConditionalFormat;

        internal CustomButton btnAddConditionFormat;

        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        // The custom column service names the name box, the formula editor and the conditional
        // format switch so.
        internal CustomTextBox txtName => txtEquationName;
        /// <summary>
        /// Like txtName, these return the same instances as the fields, so they are null until
        /// InitDesigner has created them.
        /// </summary>
        internal CustomEquationAndOperationsCustomColumnControl technicalStrategyIndicatorFormulaTextboxV2 => customEquationAndOperationsCustomColumnControl;
        internal CustomCheckBox radioBtnConditionalFormatSelect => chkAddConditionalFormat;

        #endregion

        /// <summary>
        ///  Public Constructor to init instance
        /// </summary>
        public NewCustomColumnControl()
        {
            // A failure in any step below is logged and swallowed, so the control can end up with
            // some children missing or unplaced.
            try
            {
                // InitializeComponent must run first: it sets Size to 500x500, and InitDesigner
                // sizes the formula editor from Width.
                InitializeComponent();
                InitDesigner();
                // Direction, then captions, then mirroring: UpdateLayout reads each child's
                // current size and location, so it has to follow the steps that set them.
                SetControlsDirection();
                SetControlsText();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Private Methods

        /// <summary>
        /// Creates and places the six child controls at fixed left-to-right coordinates, wires the
        /// check box and button handlers, and adds them to Controls between SuspendLayout and
        /// ResumeLayout(false), so no layout pass runs while they are added or on resume.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                lblEquationName = new CustomLabel();
                txtEquationName = new CustomTextBox();
                customEquationAndOperationsCustomColumnControl = new CustomEquationAndOperationsCustomColumnControl();
                chkAddConditionalFormat = new CustomCheckBox();
                cmbConditionalFormat = new CustomComboBox();
                btnAddConditionFormat = new CustomButton();
                SuspendLayout();
                lblEquationName.AutoSize = true;
                lblEquationName.BackColor = System.Drawing.Color.Transparent;
                lblEquationName.Location = new System.Drawing.Point(10, 12);
                lblEquationName.Name = "LblEquationname";
                lblEquationName.Size = new System.Drawing.Size(94, 18);
                lblEquationName.TabIndex = 0;
                // Placeholder caption; SetControlsText replaces it, and the check box caption,
                // with translated text.
                lblEquationName.Text = "Custom Column:";
                lblEquationName.NonResizableFont = true;
                txtEquationName.HideSelection = true;
                txtEquationName.Location = new System.Drawing.Point(111, 8);
                txtEquationName.Name = "txtEquationName";
                txtEquationName.SelectedText = "";
                txtEquationName.SelectionLength = 0;
                txtEquationName.SelectionStart = 0;
                txtEquationName.Size = new System.Drawing.Size(327, 24);
                txtEquationName.TabIndex = 1;
                txtEquationName.NonResizableFont = true;
                customEquationAndOperationsCustomColumnControl.Location = new Point(9, 55);
                // Width is 500 at this point, so the editor is 500 - 9*2 = 482 wide, leaving a
                // 9-pixel margin on each side.
                customEquationAndOperationsCustomColumnControl.Size = new Size(Width - customEquationAndOperationsCustomColumnControl.Location.X * 2, 405);
                customEquationAndOperationsCustomColumnControl.Name = "customEquationAndOperationsCustomColumnControl";
                customEquationAndOperationsCustomColumnControl.TabIndex = 1;
                customEquationAndOperationsCustomColumnControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                chkAddConditionalFormat.Text = "Conditional Format";
                chkAddConditionalFormat.Checked = false;
                chkAddConditionalFormat.Location = new System.Drawing.Point(12, 481);
                chkAddConditionalFormat.Name = "chkAddConditionalFormat";
                chkAddConditionalFormat.Size = new System.Drawing.Size(158, 18);
                chkAddConditionalFormat.TabIndex = 2;
                chkAddConditionalFormat.NonResizableFont = true;
                chkAddConditionalFormat.CheckedChanged += new EventHandler(chkAddConditionalFormat_CheckedChanged);
                cmbConditionalFormat.BackColor = System.Drawing.Color.Transparent;
                cmbConditionalFormat.Location = new System.Drawing.Point(180, 477);
                cmbConditionalFormat.Name = "cmbCondtionalFormat";
                // Starts with no selection; LoadConditionalFormat fills the list and selects the
                // first entry.
                cmbConditionalFormat.SelectedIndex = -1;
                cmbConditionalFormat.SelectedItem = null;
                cmbConditionalFormat.Size = new System.Drawing.Size(150, 26);
                cmbConditionalFormat.NonResizableFont = true;
                cmbConditionalFormat.TabIndex = 3;
                btnAddConditionFormat.Location = new System.Drawing.Point(340, 478);
                btnAddConditionFormat.Name = "btnAddConditionFormat";
                btnAddConditionFormat.Size = new System.Drawing.Size(170, 24);
                btnAddConditionFormat.TabIndex = 21;
                btnAddConditionFormat.NonResizableFont = true;
                btnAddConditionFormat.TabIndex = 4;
                btnAddConditionFormat.Click += new EventHandler(btnAddConditionFormat_Click);
                Controls.Add(lblEquationName);
                Controls.Add(txtEquationName);
                Controls.Add(customEquationAndOperationsCustomColumnControl);
                Controls.Add(chkAddConditionalFormat);
                Controls.Add(cmbConditionalFormat);
                Controls.Add(btnAddConditionFormat);
                BorderStyle = BorderStyle.FixedSingle;
                BackColor = Color.Transparent;
                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Update Layout

        /// <summary>
        /// Switches to right-to-left only for Arabic; otherwise the direction is left unchanged.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    RightToLeft = RightToLeft.Yes;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // ArabizingFormText receives a resource string and a number for each caption; the
                // button caption is built from three resources joined in order.
                lblEquationName.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Properties.Resources.txtCustomColumn, 3);             
                btnAddConditionFormat.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Properties.Resources.spNew + TickerChartLive.Properties.Resources.spSpace + TickerChartLive.Properties.Resources.spConditionalFormat, 24);
                chkAddConditionalFormat.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Properties.Resources.spAddConditionalFormat, 23);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic, mirrors each child across the control's width with x' = Width - width - x
        /// and keeps y. For example, the name box at x 111 with width 327 moves to 500 - 327 - 111
        /// = 62, and the 482-wide formula editor at x 9 stays at 500 - 482 - 9 = 9. Right anchoring
        /// then keeps the mirrored rows against the right edge when the control is resized.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    lblEquationName.Anchor = AnchorStyles.Right;
                    txtEquationName.Anchor = AnchorStyles.Right;
                    chkAddConditionalFormat.Anchor = AnchorStyles.Right;
                    cmbConditionalFormat.Anchor = AnchorStyles.Right;
                    btnAddConditionFormat.Anchor = AnchorStyles.Right;
                    lblEquationName.Location =
                        new System.Drawing.Point(Width - lblEquationName.Size.Width - lblEquationName.Location.X, lblEquationName.Location.Y);
                    txtEquationName.Location =
                        new System.Drawing.Point(Width - txtEquationName.Size.Width - txtEquationName.Location.X, txtEquationName.Location.Y);
                    cmbConditionalFormat.Location =
                        new System.Drawing.Point(Width - cmbConditionalFormat.Size.Width - cmbConditionalFormat.Location.X, cmbConditionalFormat.Location.Y);
                    btnAddConditionFormat.Location =
                        new System.Drawing.Point(Width - btnAddConditionFormat.Size.Width - btnAddConditionFormat.Location.X, btnAddConditionFormat.Location.Y);
                    chkAddConditionalFormat.Location =
                        new System.Drawing.Point(Width - chkAddConditionalFormat.Size.Width - chkAddConditionalFormat.Location.X, chkAddConditionalFormat.Location.Y);
                    customEquationAndOperationsCustomColumnControl.Location =
                        new System.Drawing.Point(Width - customEquationAndOperationsCustomColumnControl.Size.Width - customEquationAndOperationsCustomColumnControl.Location.X, customEquationAndOperationsCustomColumnControl.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilds the conditional format list from ConditionalFormattingService. The check box is
        /// disabled first and re-enabled only when at least one format was added. With an empty
        /// list, both the check box and the combo box stay disabled and nothing is selected. The
        /// check box's ticked state is not reset here.
        /// </summary>
        public void LoadConditionalFormat()
        {
            try
            {
                cmbConditionalFormat.SuspendLayout();
                List<ConditionalFormattingInfo> conditionalFormatList =
                    ConditionalFormattingService.Instance.GetAllConditionalFormats(true);
                chkAddConditionalFormat.Enabled = false;
                cmbConditionalFormat.Items.Clear();
                foreach (ConditionalFormattingInfo formatInfo in conditionalFormatList)
                {
                    cmbConditionalFormat.Items.Add(new ExtendedComboBoxItem(formatInfo.ID, formatInfo.Name));
                }
                if (cmbConditionalFormat.Items.Count > 0)
                {
                    chkAddConditionalFormat.Enabled = true;
                    cmbConditionalFormat.Enabled = true;
                    // Selects the first format through SelectedIndexWithoutEvetns.
                    cmbConditionalFormat.SelectedIndexWithoutEvetns = 0;
                }
                // Final state of the combo box: enabled only while the check box is both enabled
                // and ticked, the same rule chkAddConditionalFormat_CheckedChanged applies.
                cmbConditionalFormat.Enabled = chkAddConditionalFormat.Enabled && chkAddConditionalFormat.Checked;
                cmbConditionalFormat.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Ticks the check box and selects the item whose value equals conditionalFormatID. A null
        /// or empty ID, an ID the service does not report as existing, or an ID not in the current
        /// list leaves the control unchanged, so the list must already be loaded. If several items
        /// match, the last one ends up selected.
        /// </summary>
        public void SelectConditionalFormat(string conditionalFormatID)
        {
            try
            {
                if (!string.IsNullOrEmpty(conditionalFormatID) &&
                    ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatID))
                {
                    // Each item is cast to ExtendedComboBoxItem, the only type
                    // LoadConditionalFormat adds, and values are compared with string ==, which is
                    // case-sensitive.
                    foreach (ExtendedComboBoxItem item in cmbConditionalFormat.Items)
                    {
                        if (item.ItemValue == conditionalFormatID)
                        {
                            chkAddConditionalFormat.Checked = true;
                            cmbConditionalFormat.SelectedItem = item;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Events Handler

        /// <summary>
        /// Keeps the combo box usable only while the check box is enabled and ticked.
        /// </summary>
        private void chkAddConditionalFormat_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cmbConditionalFormat.Enabled = chkAddConditionalFormat.Enabled && chkAddConditionalFormat.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the new-format dialog modally; only a Yes result changes this control. The new ID
        /// is read from the dialog, then the list is reloaded so it contains the new format. Only
        /// after that is the format selected, because SelectConditionalFormat can pick only items
        /// already in the list.
        /// </summary>
        private void btnAddConditionFormat_Click(object sender, EventArgs e)
        {
            try
            {
                AddNewConditionalFormattingDialog dialog = new AddNewConditionalFormattingDialog(false);
                dialog.ShowDialog(this);
                if (dialog.DialogResult == DialogResult.Yes)
                {
                    string conditionalFormatID = dialog.ConditionalFormatID;
                    LoadConditionalFormat();
                    SelectConditionalFormat(conditionalFormatID);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the designer container; the child controls added to Controls are disposed by
        /// the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Methods

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Size = new Size(500, 500);
        }

        #endregion
    }
}
