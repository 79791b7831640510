using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using ObtaRia;
using TickerChartLive_Properties.Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using TickerChartLive.Views.Controls.WrappedControls;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.TechnicalStrategy
{
    /// <summary>
    /// Panel for creating a technical strategy: a strategy name, the equation conditions, an
    /// interval, and an optional conditional format. Controls are built in code by InitDesigner
    /// rather than by the designer, and each step logs its own exceptions, so a failure leaves the
    /// control partly built instead of throwing to the caller.
    /// </summary>
    public class NewTechnicalStrategyControl : System.Windows.Forms.UserControl
    {
        internal CustomLabel lblTitle;
        internal CustomTextBox txtStrategyName;
        internal CustomHelpButton btnHelp;
        internal TickerChartLive.Views.Controls.WrappedControls.CustomEquationAndOperationsStrategyControl equationControl;
        internal System.Windows.Forms.Panel pnlConditionalFormat;
        internal CustomLabel lblName;
        internal CustomTextBox txtName;
        internal CustomTextBox txtComment;
        internal CustomLabel lblInterval;
        internal CustomComboBox cmbInterval;
        internal CustomCheckBox chkAddConditionalFormat;
        internal CustomComboBox cmbConditionalFormat;
        internal CustomButton btnAddConditionFormat;
        private IContainer components;

        public NewTechnicalStrategyControl()
        {
            try
            {
                // InitializeComponent must run first because it sets Size to 500x500. InitDesigner
                // reads this.Width to place the help button and size the equation control, and
                // UpdateLayout mirrors positions against that width.
                InitializeComponent();
                InitDesigner();
                SetControlsDirection();
                SetControlsText();
                // UpdateLayout has to come after InitDesigner and SetControlsText. It mirrors the
                // positions and sizes those steps leave behind, so calling it earlier would mirror
                // stale values.
                UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }
        }

        private void InitDesigner()
        {
            try
            {
                this.lblTitle = new FenvoVo.CustomControls.CustomLabel();
                this.txtStrategyName = new FenvoVo.CustomControls.CustomTextBox();
                this.btnHelp = new FenvoVo.CustomControls.CustomHelpButton(Common.VideoTutorialID.Strategies);
                this.equationControl = new TickerChartLive.Views.Controls.WrappedControls.CustomEquationAndOperationsStrategyControl();
                this.pnlConditionalFormat = new System.Windows.Forms.Panel();
                this.lblName = new FenvoVo.CustomControls.CustomLabel();
                this.txtName = new FenvoVo.CustomControls.CustomTextBox();
                this.txtComment = new FenvoVo.CustomControls.CustomTextBox();
                this.lblInterval = new FenvoVo.CustomControls.CustomLabel();
                this.cmbInterval = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
                this.chkAddConditionalFormat = new FenvoVo.CustomControls.CustomCheckBox();
                this.cmbConditionalFormat = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
                this.btnAddConditionFormat = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.SuspendLayout();
                // 
                // lblTitle
                // 
                this.lblTitle.AutoSize = true;
                this.lblTitle.BackColor = System.Drawing.Color.Transparent;
                this.lblTitle.Location = new System.Drawing.Point(12, 12);
                this.lblTitle.Name = "lblTitle";
                this.lblTitle.Size = new System.Drawing.Size(94, 18);
                this.lblTitle.TabStop = false;
                this.lblTitle.Text = "Device Name";
                this.lblTitle.NonResizableFont = true;
                // 
                // txtStrategyName
                // 
                this.txtStrategyName.HideSelection = true;
                this.txtStrategyName.Location = new System.Drawing.Point(110, 8);
                this.txtStrategyName.Name = "txtStrategyName";
                this.txtStrategyName.SelectedText = "";
                this.txtStrategyName.SelectionLength = 0;
                this.txtStrategyName.SelectionStart = 0;
                this.txtStrategyName.Size = new System.Drawing.Size(329, 24);
                this.txtStrategyName.TabIndex = 0;
                this.txtStrategyName.NonResizableFont = true;
                // 
                // btnHelp
                // 
                this.btnHelp.BackColor = System.Drawing.Color.Transparent;
                this.btnHelp.AutoSize = true;
                // Right-aligned against the 500 px width set by InitializeComponent, using the
                // help button's width as it stands at this point.
                this.btnHelp.Location = new System.Drawing.Point(this.Width - this.btnHelp.Width - 12, 13);
                // 
                // equationControl
                // 
                this.equationControl.Location = new System.Drawing.Point(9, 55);
                // Width fills the control minus the left margin on both sides: 500 - 9 * 2 = 482.
                this.equationControl.Size = new System.Drawing.Size(this.Width - equationControl.Location.X * 2, 365);
                this.equationControl.Name = "equationControl";
                this.equationControl.TabIndex = 1;
                equationControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                this.equationControl.BackColor = System.Drawing.Color.Transparent;

                #region AddNewConditionalFormatFilters

                this.pnlConditionalFormat.BackColor = System.Drawing.Color.Transparent;
                this.pnlConditionalFormat.Location = new System.Drawing.Point(9, 410);
                // The panel takes the equation control's width (482), so both line up on the left
                // and right edges.
                this.pnlConditionalFormat.Size = new System.Drawing.Size(this.equationControl.Width, 88);
                pnlConditionalFormat.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
                // The panel is added here, before its children. The controls added to it below are
                // laid out relative to the panel, not to this control.
                this.Controls.Add(this.pnlConditionalFormat);
                //
                // lblName
                //
                this.lblName.BackColor = System.Drawing.Color.Transparent;
                this.lblName.Location = new System.Drawing.Point(3, 8);
                this.lblName.Name = "lblName";
                this.lblName.Size = new System.Drawing.Size(0x37, 0x12);
                this.lblName.TabStop = false;
                this.lblName.Text = "Name:";
                this.lblName.NonResizableFont = true;
                this.pnlConditionalFormat.Controls.Add(this.lblName);
                //
                // txtName
                //
                this.txtName.BackColor = System.Drawing.Color.Transparent;
                this.txtName.Location = new System.Drawing.Point(0x4a, 3);
                this.txtName.Name = "txtName";
                // Fills the rest of the panel width after the label column: 482 - 74 - 3 = 405.
                this.txtName.Size = new System.Drawing.Size(this.pnlConditionalFormat.Width - this.txtName.Left - 3, 40);
                this.txtName.InnerTextBox.Multiline = true;
                this.txtName.AutoSize = false;
                this.txtName.BorderStyle = BorderStyle.None;
                this.txtName.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
                this.txtName.TabIndex = 0;
                this.txtName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.pnlConditionalFormat.Controls.Add(this.txtName);
                //
                // lblInterval
                //
                this.lblInterval.BackColor = System.Drawing.Color.Transparent;
                this.lblInterval.Location = new System.Drawing.Point(3, 0x39);
                this.lblInterval.Name = "lblInterval";
                this.lblInterval.Size = new System.Drawing.Size(0x37, 0x12);
                this.lblInterval.TabStop = false;
                this.lblInterval.Text = "Interval:";
                this.lblInterval.NonResizableFont = true;
                this.pnlConditionalFormat.Controls.Add(this.lblInterval);
                //
                // cmbInterval
                //
                this.cmbInterval.BackColor = System.Drawing.Color.Transparent;
                this.cmbInterval.Location = new System.Drawing.Point(0x4a, 0x35);
                this.cmbInterval.Name = "cmbInterval";
                this.cmbInterval.SelectedIndex = -1;
                this.cmbInterval.SelectedItem = null;
                this.cmbInterval.Size = new System.Drawing.Size(110, 26);
                cmbInterval.NonResizableFont = true;
                this.cmbInterval.TabIndex = 1;
                this.pnlConditionalFormat.Controls.Add(this.cmbInterval);
                //
                // chkAddConditionalFormat
                //
                this.chkAddConditionalFormat.Text = "Auto Add New Conditional Format";
                this.chkAddConditionalFormat.Checked = false;
                this.chkAddConditionalFormat.Location = new Point(212, 59);
                this.chkAddConditionalFormat.Name = "chkAddConditionalFormat";
                this.chkAddConditionalFormat.Size = new System.Drawing.Size(0xa3, 0x12);
                chkAddConditionalFormat.NonResizableFont = true;
                this.chkAddConditionalFormat.TabIndex = 2;
                // CheckedChanged keeps the format combo enabled only while this box is both
                // enabled and checked.
                this.chkAddConditionalFormat.CheckedChanged += new System.EventHandler(this.chkAddConditionalFormat_CheckedChanged);
                this.pnlConditionalFormat.Controls.Add(this.chkAddConditionalFormat);
                //
                // cmbConditionalFormat
                //
                this.cmbConditionalFormat.BackColor = System.Drawing.Color.Transparent;
                this.cmbConditionalFormat.Location = new System.Drawing.Point(0x181, 0x37);
                this.cmbConditionalFormat.Name = "cmbConditionalFormat";
                this.cmbConditionalFormat.SelectedIndex = -1;
                this.cmbConditionalFormat.SelectedItem = null;
                this.cmbConditionalFormat.Size = new System.Drawing.Size(150, 26);
                cmbConditionalFormat.NonResizableFont = true;
                this.cmbConditionalFormat.TabIndex = 3;
                this.pnlConditionalFormat.Controls.Add(this.cmbConditionalFormat);
                //
                // btnAddConditionFormat
                //
                this.btnAddConditionFormat.Location = new System.Drawing.Point(0x221, 0x37);
                this.btnAddConditionFormat.Name = "btnAddConditionFormat";
                this.btnAddConditionFormat.Size = new System.Drawing.Size(0xbd, 0x18);
                btnAddConditionFormat.NonResizableFont = true;
                btnAddConditionFormat.TabIndex = 4;
                this.btnAddConditionFormat.Click += new System.EventHandler(this.btnAddConditionFormat_Click);
                this.pnlConditionalFormat.Controls.Add(this.btnAddConditionFormat);
                #endregion
                //
                // txtComment
                //
                this.txtComment.Location = new System.Drawing.Point(9, this.pnlConditionalFormat.Bottom + 3);
                this.txtComment.Name = "txtComment";
                this.txtComment.Size = new System.Drawing.Size(this.pnlConditionalFormat.Width, 40);
                this.txtComment.InnerTextBox.Multiline = true;
                this.txtComment.AutoSize = false;
                this.txtComment.NonResizableFont = true;
                this.txtComment.TabIndex = 2;
                this.txtComment.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
                this.Controls.Add(this.txtComment);

                this.Controls.Add(this.lblTitle);
                this.Controls.Add(this.txtStrategyName);
                this.Controls.Add(this.btnHelp);
                this.Controls.Add(this.equationControl);
                this.BorderStyle = BorderStyle.FixedSingle;
                this.BackColor = System.Drawing.Color.Transparent;
                // ResumeLayout(false) applies the changes without forcing an immediate layout
                // pass.
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only the control's own RightToLeft is set here. Child positions are mirrored separately
        /// in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the placeholder texts assigned in InitDesigner, including the "Device Name"
        /// title, with translated strings.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                this.btnAddConditionFormat.Text = TcTextTranslation.ArabizingFormText("Create New Filter", 9);
                this.lblTitle.Text = TcTextTranslation.ArabizingFormText("Create New Strategy", 3);
                this.chkAddConditionalFormat.Text = TcTextTranslation.ArabizingFormText("Auto Add New Conditional Format", 7);
                this.lblInterval.Text = TcTextTranslation.ArabizingFormText("Interval:", 5);
                this.lblName.Text = TcTextTranslation.ArabizingFormText("Name:", 34);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For Arabic, each child is mirrored horizontally inside its own container with x' =
        /// containerWidth - width - x. For example, lblTitle gives 500 - 94 - 12 = 394, and
        /// txtStrategyName gives 500 - 329 - 110 = 61. Controls in the panel use the panel width,
        /// and the rest use this control's width.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // By default the help button stays on the right edge. In the Arabic branch it is
                // re-anchored to the left, to match its mirrored position.
                this.btnHelp.Anchor = AnchorStyles.Right;
                if (GlobalFlags.IsArabic)
                {
                    // Anchors switch to Right so the mirrored controls keep their distance from
                    // the right edge when the control resizes.
                    this.lblTitle.Anchor = txtStrategyName.Anchor = AnchorStyles.Right;
                    this.btnHelp.Anchor = AnchorStyles.Left;
                    this.lblName.Anchor = lblInterval.Anchor = AnchorStyles.Right;
                    this.cmbInterval.Anchor = chkAddConditionalFormat.Anchor = cmbConditionalFormat.Anchor = btnAddConditionFormat.Anchor = AnchorStyles.Right;
                    this.btnAddConditionFormat.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.btnAddConditionFormat.Size.Width - this.btnAddConditionFormat.Location.X, this.btnAddConditionFormat.Location.Y);
                    this.lblTitle.Location = new System.Drawing.Point(this.Width - this.lblTitle.Size.Width - this.lblTitle.Location.X, this.lblTitle.Location.Y);
                    this.txtStrategyName.Location = new System.Drawing.Point(this.Width - this.txtStrategyName.Size.Width - this.txtStrategyName.Location.X, this.txtStrategyName.Location.Y);
                    this.btnHelp.Location = new System.Drawing.Point(this.Width - this.btnHelp.Size.Width - this.btnHelp.Location.X, this.btnHelp.Location.Y);
                    this.cmbConditionalFormat.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.cmbConditionalFormat.Size.Width - this.cmbConditionalFormat.Location.X, this.cmbConditionalFormat.Location.Y);
                    this.chkAddConditionalFormat.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.chkAddConditionalFormat.Size.Width - this.chkAddConditionalFormat.Location.X, this.chkAddConditionalFormat.Location.Y);
                    this.cmbInterval.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.cmbInterval.Size.Width - this.cmbInterval.Location.X, this.cmbInterval.Location.Y);
                    this.lblInterval.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.lblInterval.Size.Width - this.lblInterval.Location.X, this.lblInterval.Location.Y);
                    this.lblName.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.lblName.Size.Width - this.lblName.Location.X, this.lblName.Location.Y);
                    this.txtName.Location = new System.Drawing.Point(this.pnlConditionalFormat.Width - this.txtName.Size.Width - this.txtName.Location.X, this.txtName.Location.Y);
                    this.equationControl.Location = new System.Drawing.Point(this.Width - this.equationControl.Size.Width - this.equationControl.Location.X, this.equationControl.Location.Y);
                }
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Public so the owner can fill the list when it chooses. Clearing first means repeated
        /// calls never duplicate entries. Each item pairs the interval's Name, as its value, with
        /// translated display text.
        /// </summary>
        public void LoadAvailbleIntervals()
        {
            try
            {
                cmbInterval.SuspendLayout();
                this.cmbInterval.Items.Clear();
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.OneDay.Name, TcTextTranslation.ArabizingFormText("1 Day", 14)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.OneWeek.Name, TcTextTranslation.ArabizingFormText("1 Week", 36)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.OneMonth.Name, TcTextTranslation.ArabizingFormText("1 Month", 37)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.FourHours.Name, TcTextTranslation.ArabizingFormText("4 Hours", 61)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.SixtyMinutes.Name, TcTextTranslation.ArabizingFormText("60 Minutes", 13)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.ThirtyMinutes.Name, TcTextTranslation.ArabizingFormText("30 Minutes", 12)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.FifteenMinutes.Name, TcTextTranslation.ArabizingFormText("15 Minutes", 11)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.FiveMinute.Name, TcTextTranslation.ArabizingFormText("5 Minutes", 35)));
                this.cmbInterval.Items.Add(new ExtendedComboBoxItem(TechnicalStrategyInterval.Instance.OneMinute.Name, TcTextTranslation.ArabizingFormText("1 Minute", 10)));
                // Selects the first item, One Day, as the default without raising selection
                // events.
                this.cmbInterval.SelectedIndexWithoutEvetns = 0;
                cmbInterval.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the format list from the service. The checkbox is disabled up front so it stays
        /// disabled when no formats exist.
        /// </summary>
        public void LoadConditionalFormat()
        {
            try
            {
                cmbConditionalFormat.SuspendLayout();
                this.cmbConditionalFormat.Items.Clear();
                this.chkAddConditionalFormat.Enabled = false;
                foreach (ConditionalFormattingInfo condition in ConditionalFormattingService.Instance.GetAllConditionalFormats(true))
                {
                    cmbConditionalFormat.Items.Add(new ExtendedComboBoxItem(condition.ID, condition.Name));
                }
                // Only when at least one format exists is the checkbox made available and the
                // first format preselected, without raising events.
                if (cmbConditionalFormat.Items.Count > 0)
                {
                    chkAddConditionalFormat.Enabled = true;
                    cmbConditionalFormat.Enabled = true;
                    cmbConditionalFormat.SelectedIndexWithoutEvetns = 0;
                }
                // This line sets the combo's final state. The combo is enabled only when the
                // checkbox is enabled and checked, the same rule CheckedChanged applies. So an
                // empty list, or an unchecked box, always leaves it disabled.
                cmbConditionalFormat.Enabled = chkAddConditionalFormat.Enabled && chkAddConditionalFormat.Checked;
                cmbConditionalFormat.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Does nothing for a null or empty ID, or for an ID the service does not know. If the ID
        /// is not among the loaded items, the checkbox and selection stay as they were.
        /// </summary>
        public void SelectConditionalFormat(string conditionalFormatID)
        {
            try
            {
                if (!string.IsNullOrEmpty(conditionalFormatID) && ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatID))
                {
                    foreach (var formatEntry in this.cmbConditionalFormat.Items)
                    {
                        // The cast relies on every item having been added as an
                        // ExtendedComboBoxItem, as LoadConditionalFormat does.
                        ExtendedComboBoxItem item = (ExtendedComboBoxItem)formatEntry;
                        if (item.ItemValue == conditionalFormatID)
                        {
                            // Checking the box first raises CheckedChanged, which enables the
                            // combo before the item is selected in it. The loop does not stop at a
                            // match, so with duplicate IDs the last match stays selected.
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

        private void chkAddConditionalFormat_CheckedChanged(object sender, System.EventArgs e)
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
        /// Opens the dialog for creating a new conditional format. Only a Yes result changes
        /// anything here; any other result leaves the list and selection untouched.
        /// </summary>
        private void btnAddConditionFormat_Click(object sender, System.EventArgs e)
        {
            try
            {
                AddNewConditionalFormattingDialog addNewConditionalFormattingDialog = new AddNewConditionalFormattingDialog(false);
                addNewConditionalFormattingDialog.ShowDialog(this);
                if (addNewConditionalFormattingDialog.DialogResult == DialogResult.Yes)
                {
                    // The new ID is read before the list is rebuilt. The list is then reloaded so
                    // the new format is among the items, and only after that can it be selected.
                    string conditionalFormatID = addNewConditionalFormattingDialog.ConditionalFormatID;
                    this.LoadConditionalFormat();
                    this.SelectConditionalFormat(conditionalFormatID);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Disposes the component container when disposing from code. Child controls are released
        /// by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(500, 500);
        }
    }
}
