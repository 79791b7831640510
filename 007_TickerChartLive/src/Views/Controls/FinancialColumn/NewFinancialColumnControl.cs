/*
 * Builds a WinForms control where the user names a financial column, edits it in a hosted
 * equation-and-operations panel, and can attach one of the stored conditional formats. The
 * constructor creates every child in code, then applies right-to-left direction, translated
 * captions and, for Arabic, mirrored positions. LoadConditionalFormat fills the combo from
 * ConditionalFormattingService and gates the checkbox on the list being non-empty.
 * SelectConditionalFormat only searches items already in the combo, so it has to run after
 * LoadConditionalFormat; the add button's handler calls them in that order after its dialog
 * returns Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Services.ConditionalFormatting;

namespace TickerChartLive.Views.Controls.FinancialColumn
{
    public class NewFinancialColumnControl : UserControl
    {
        #region Designer

        internal CustomLabel lblFinancialColumnName;
        internal CustomTextBox txtFinancialColumnName;
        internal CustomHelpButton btnHelp;
        internal CustomEquationAndOperationsFinancialColumnControl pnlMain;
        internal Panel pnlConditionalFormat;
        internal CustomCheckBox chkAddConditionalFormat;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cbxConditionalFormat;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnAddConditionFormat;

        #endregion

        #region Fields

        private IContainer components;

        #endregion

        #region Constructors

        public NewFinancialColumnControl()
        {
            // This must run first: it sets Size to 500x500, and InitDesigner derives the help
            // button and pnlMain positions from Width.
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            // Runs last because it mirrors the locations InitDesigner assigned, which it reads
            // back as offsets.
            UpdateLayout();
        }

        #endregion

        #region Private Methods
        private void InitDesigner()
        {
            lblFinancialColumnName = new CustomLabel();
            txtFinancialColumnName = new CustomTextBox();
            btnHelp = new CustomHelpButton(VideoTutorialID.NewFinancialColumnTab);
            pnlMain = new CustomEquationAndOperationsFinancialColumnControl();
            pnlConditionalFormat = new Panel();
            chkAddConditionalFormat = new CustomCheckBox();
            cbxConditionalFormat = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            btnAddConditionFormat = new FenvoVo.CustomControls.CustomButton.CustomButton();

            SuspendLayout();
            // 
            // lblFinancialColumnName
            // 
            lblFinancialColumnName.AutoSize = true;
            lblFinancialColumnName.BackColor = Color.Transparent;
            lblFinancialColumnName.Location = new Point(12, 12);
            lblFinancialColumnName.Name = "lblFinancialColumnName";
            lblFinancialColumnName.Size = new Size(94, 18);
            lblFinancialColumnName.TabStop = false;
            lblFinancialColumnName.Text = "Financial Name :";
            lblFinancialColumnName.NonResizableFont = true;
            
            // 
            // txtFinancialColumnName
            // 
            txtFinancialColumnName.HideSelection = true;
            txtFinancialColumnName.Location = new Point(110, 8);
            txtFinancialColumnName.Name = "txtFinancialColumnName";
            txtFinancialColumnName.SelectedText = "";
            txtFinancialColumnName.SelectionLength = 0;
            txtFinancialColumnName.SelectionStart = 0;
            txtFinancialColumnName.Size = new Size(329, 24);
            txtFinancialColumnName.TabIndex = 0;
            txtFinancialColumnName.NonResizableFont = true;
            // 
            // btnHelp
            // 
            btnHelp.BackColor = Color.Transparent;
            btnHelp.AutoSize = true;
            // With Width 500 this puts the button's right edge 12 px from the control's right edge
            // (X = 500 - btnHelp.Width - 12).
            btnHelp.Location = new Point(this.Width - btnHelp.Width - 12, 13);
            btnHelp.Visible = false;
            // 
            // pnlMain
            // 
            pnlMain.Location = new Point(9, 55);
            // Gives the panel equal 9 px margins on both sides: 500 - 9 * 2 = 482 wide.
            pnlMain.Size = new Size(Width - pnlMain.Location.X * 2, 415);
            pnlMain.Name = "pnlMain";
            pnlMain.TabIndex = 1;
            pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlMain.BackColor = Color.Transparent;

            pnlConditionalFormat.BackColor = Color.Transparent;
            pnlConditionalFormat.Location = new Point(9, 460);
            // Matches pnlMain's width (482). Bottom anchoring keeps this strip at the bottom edge
            // when the control is resized, while pnlMain only stretches sideways.
            pnlConditionalFormat.Size = new Size(pnlMain.Width, 88);
            pnlConditionalFormat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(pnlConditionalFormat);

            // chkAddConditionalFormat
            chkAddConditionalFormat.Text = "Add Conditional Formatting";
            chkAddConditionalFormat.Checked = false;
            chkAddConditionalFormat.Location = new System.Drawing.Point(3, 7);
            chkAddConditionalFormat.Name = "chkAddConditionalFormat";
            chkAddConditionalFormat.Size = new System.Drawing.Size(163, 18);
            chkAddConditionalFormat.NonResizableFont = true;
            chkAddConditionalFormat.TabIndex = 2;
            // Keeps the combo's Enabled state in step with the checkbox after every toggle.
            chkAddConditionalFormat.CheckedChanged += new System.EventHandler(chkAddConditionalFormat_CheckedChanged);
            pnlConditionalFormat.Controls.Add(chkAddConditionalFormat);
            // cbxConditionalFormat
            cbxConditionalFormat.BackColor = Color.Transparent;
            cbxConditionalFormat.Location = new System.Drawing.Point(173, 3);
            cbxConditionalFormat.Name = "cbxConditionalFormat";
            // The combo starts with no selection. LoadConditionalFormat selects the first item
            // once formats are loaded.
            cbxConditionalFormat.SelectedIndex = -1;
            cbxConditionalFormat.SelectedItem = null;
            cbxConditionalFormat.Size = new System.Drawing.Size(150, 26);
            cbxConditionalFormat.NonResizableFont = true;
            cbxConditionalFormat.TabIndex = 3;
            pnlConditionalFormat.Controls.Add(cbxConditionalFormat);
            // btnAddConditionFormat
            btnAddConditionFormat.Location = new System.Drawing.Point(333, 3);
            btnAddConditionFormat.Name = "btnAddConditionFormat";
            btnAddConditionFormat.Size = new System.Drawing.Size(189, 24);
            btnAddConditionFormat.NonResizableFont = true;
            btnAddConditionFormat.TabIndex = 4;
            btnAddConditionFormat.Click += new System.EventHandler(btnAddConditionFormat_Click);
            pnlConditionalFormat.Controls.Add(btnAddConditionFormat);
            // 
            // NewFinancialColumnControl
            // 
            Controls.Add(lblFinancialColumnName);
            Controls.Add(txtFinancialColumnName);
            Controls.Add(btnHelp);
            Controls.Add(pnlMain);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.Transparent;

            // Passing false resumes layout without forcing an immediate layout pass.
            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            // RightToLeft changes text direction for the children but does not move them.
            // UpdateLayout mirrors their positions by hand.
            if (GlobalFlags.IsArabic)
                RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // These replace the English captions set in InitDesigner, looking each one up by the
            // control's name.
            btnAddConditionFormat.Text = TcTextTranslation.ArabizingFormText(nameof(btnAddConditionFormat), 6);
            lblFinancialColumnName.Text = TcTextTranslation.ArabizingFormText(nameof(lblFinancialColumnName), 3);
            chkAddConditionalFormat.Text = TcTextTranslation.ArabizingFormText(nameof(chkAddConditionalFormat), 4);
        }

        /// <summary>
        /// For non-Arabic, only the help button's anchor changes. For Arabic, each control moves to
        /// X = parentWidth - width - oldX, keeping its old distance from the opposite edge. For
        /// example, the name label (designed width 94, X 12) moves to 500 - 94 - 12 = 394.
        /// </summary>
        private void UpdateLayout()
        {
            btnHelp.Anchor = AnchorStyles.Right;
            if (!GlobalFlags.IsArabic)
                return;
            lblFinancialColumnName.Anchor = AnchorStyles.Right;
            txtFinancialColumnName.Anchor = AnchorStyles.Right;
            btnHelp.Anchor = AnchorStyles.Left;
            chkAddConditionalFormat.Anchor = AnchorStyles.Right;
            cbxConditionalFormat.Anchor = AnchorStyles.Right;
            btnAddConditionFormat.Anchor = AnchorStyles.Right;
            
            btnAddConditionFormat.Location = new Point(pnlConditionalFormat.Width - btnAddConditionFormat.Width - btnAddConditionFormat.Location.X, btnAddConditionFormat.Location.Y);
            lblFinancialColumnName.Location = new Point(Width - lblFinancialColumnName.Width - lblFinancialColumnName.Location.X, lblFinancialColumnName.Location.Y);
            txtFinancialColumnName.Location = new Point(Width - txtFinancialColumnName.Width - txtFinancialColumnName.Location.X, txtFinancialColumnName.Location.Y);
            // The result is 12 px from the left edge, which matches the Left anchor set above.
            btnHelp.Location = new Point(Width - btnHelp.Width - btnHelp.Location.X, btnHelp.Location.Y);
            // Mirrored inside the 482 px conditional-format panel rather than the control: 482 -
            // 150 - 173 = 159.
            cbxConditionalFormat.Location = new Point(pnlConditionalFormat.Width - cbxConditionalFormat.Width - cbxConditionalFormat.Location.X, cbxConditionalFormat.Location.Y);
            chkAddConditionalFormat.Location = new Point(pnlConditionalFormat.Width - chkAddConditionalFormat.Width - chkAddConditionalFormat.Location.X, chkAddConditionalFormat.Location.Y);
            // Because pnlMain's margins are symmetric, this gives 500 - 482 - 9 = 9, leaving its X
            // unchanged.
            pnlMain.Location = new Point(Width - pnlMain.Size.Width - pnlMain.Location.X, pnlMain.Location.Y);
        }
        #endregion

        /// <summary>
        /// Reloads the whole list each time, so calling it again discards the current selection.
        /// </summary>
        public void LoadConditionalFormat()
        {
            cbxConditionalFormat.SuspendLayout();
            cbxConditionalFormat.Items.Clear();
            // The checkbox is disabled before loading, so an empty list leaves it disabled. Its
            // Checked state is not reset.
            chkAddConditionalFormat.Enabled = false;
            foreach (var cf in ConditionalFormattingService.Instance.GetAllConditionalFormats(true))
            {
                // Each item carries the format's ID as its value and its Name as display text.
                // SelectConditionalFormat matches on that ID.
                cbxConditionalFormat.Items.Add(new ExtendedComboBoxItem(cf.ID, cf.Name));
            }
            if (cbxConditionalFormat.Items.Count > 0)
            {
                chkAddConditionalFormat.Enabled = true;
                cbxConditionalFormat.Enabled = true;
                // Selects the first format without raising selection events.
                cbxConditionalFormat.SelectedIndexWithoutEvetns = 0;
            }
            // This overrides the Enabled = true above: even with formats loaded, the combo stays
            // disabled until the checkbox is ticked.
            cbxConditionalFormat.Enabled = chkAddConditionalFormat.Enabled && chkAddConditionalFormat.Checked;
            cbxConditionalFormat.ResumeLayout();
        }

        /// <summary>
        /// Returns without changes for a null or empty ID, an ID the service does not know, or an
        /// ID not among the loaded items. Ticking the checkbox raises CheckedChanged, which enables
        /// the combo before the item is selected. The loop does not stop at a match, so if IDs
        /// repeat, the last matching item ends up selected.
        /// </summary>
        public void SelectConditionalFormat(string conditionalFormatID)
        {
            if (string.IsNullOrEmpty(conditionalFormatID))
                return;
            if (!ConditionalFormattingService.Instance.IsConditionalFormatExist(conditionalFormatID))
                return;
            foreach (ExtendedComboBoxItem item in cbxConditionalFormat.Items)
            {
                if (item.ItemValue != conditionalFormatID)
                    continue;
                chkAddConditionalFormat.Checked = true;
                cbxConditionalFormat.SelectedItem = item;
            }
        }

        #region Handlers
        private void chkAddConditionalFormat_CheckedChanged(object sender, EventArgs e)
        {
            cbxConditionalFormat.Enabled = chkAddConditionalFormat.Enabled && chkAddConditionalFormat.Checked;
        }

        /// <summary>
        /// Opens the dialog modally over this control. Only a Yes result updates the list.
        /// </summary>
        private void btnAddConditionFormat_Click(object sender, EventArgs e)
        {
            var dialog = new AddNewConditionalFormattingDialog(false);
            dialog.ShowDialog(this);
            if (dialog.DialogResult != DialogResult.Yes)
                return;

            // The ID is read before reloading because the new format has to be in the combo's
            // items before SelectConditionalFormat can find it.
            var conditionalFormatID = dialog.ConditionalFormatID;
            LoadConditionalFormat();
            SelectConditionalFormat(conditionalFormatID);
        }
        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls are disposed by
            // the base Control through its Controls collection.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// AutoScaleMode None keeps the hard-coded pixel positions unscaled. The 500x500 size is
        /// the base that the Width-derived positions and mirroring rely on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(500, 500);
        }
    }
}
