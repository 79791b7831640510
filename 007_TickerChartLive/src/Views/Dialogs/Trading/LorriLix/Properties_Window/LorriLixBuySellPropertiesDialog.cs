/*
 * Shows a modal dialog for editing the options of a clsLorriLixBuySellProperties object. The
 * constructor builds every control in code, translates the texts, fills the apply-to combo and
 * mirrors the layout for Arabic. The Load handler then copies the property values into the
 * checkboxes. OK writes the checkbox states back and closes; Cancel leaves the object untouched.
 * Choosing the combo's restore entry instead swaps in a fresh default object and closes with OK,
 * and the caller then reads Properties and ApplyProperties to act on the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive_Properties;
using CustomButton = FenvoVo.CustomControls.CustomButton;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window 
{
    /// <summary>
    /// Dialog that edits a clsLorriLixBuySellProperties instance in place on Ok, and reports
    /// through ApplyProperties whether the change applies to this window only or to the properties
    /// dialog defaults.
    /// </summary>
    public class LorriLixBuySellPropertiesDialog : CustomDialogBox 
    {
        #region "Constructor"

        /// <summary>
        /// The order matters: InitDesigner must create the controls before SetControlsText,
        /// SetControlsProperties and UpdateLayout touch them, while the values shown come from the
        /// Load handler.
        /// </summary>
        public LorriLixBuySellPropertiesDialog(clsLorriLixBuySellProperties properties, bool isFloat) 
        {
            this.properties = properties;
            isWindowFloatWindow = isFloat;
            // Creates the components container that Dispose releases.
            InitializeComponent();
            InitDesigner();

            // 550x260 leaves room for the combo, whose bottom edge is at 224 + 23 = 247, and for
            // the buttons below the group box.
            ClientSize = new Size(550, 260);
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // Default scope until the user picks a combo entry; Load selects index 0, which maps
            // to the same value.
            ApplyProperties = ApplyPropertiesTo.ScreenOnly;
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();

            // Loading values here means that setting Checked on the fast-order box never shows the
            // warning, because the box only gets checked when the stored flag is already true.
            this.Load += LorriLixBuySellPropertiesDialog_Load;
        }
        
        #endregion

        #region "Init Designer"

        /// <summary>
        /// Lays out the controls by hand; each checkbox is placed from the Bottom of the one above
        /// it, so changing one height shifts all those below.
        /// </summary>
        private void InitDesigner() 
        {
            GroupBox_ = new CustomGroupBox();
            ChkKeepWindowOpened = new CustomCheckBox();
            ChkWithNoConfirmationOrder = new CustomCheckBox();
            ChkShowAdvanceOptions = new CustomCheckBox();
            ChkShowDetailedCompanySummary = new CustomCheckBox();
            ChkShowMarketDepth = new CustomCheckBox();
            CmboApplyPropertiesTo = new CustomComboBox(null);
            BtnOk = new CustomButton.CustomButton();
            BtnCancel = new CustomButton.CustomButton();

            SuspendLayout();

            GroupBox_.BackColor = Color.Transparent;
            GroupBox_.FlatStyle = FlatStyle.Flat;
            GroupBox_.Location = new Point(10, 39);
            GroupBox_.Size = new Size(532, 168);
            GroupBox_.TabStop = false;

            ChkKeepWindowOpened.BackColor = Color.Transparent;
            ChkKeepWindowOpened.Location = new Point(20, 15);
            ChkKeepWindowOpened.Size = new Size(300, 22);
            ChkKeepWindowOpened.UseVisualStyleBackColor = false;
            ChkKeepWindowOpened.NonResizableFont = true;

            ChkWithNoConfirmationOrder.BackColor = Color.Transparent;
            // Worked positions: KeepWindowOpened spans 15 to 37, this box sits at 47 to 69, then
            // 76 to 98, 105 to 127 and 134 to 156, which fits in the group box height of 168.
            ChkWithNoConfirmationOrder.Location = new Point(20, ChkKeepWindowOpened.Bottom + 10);
            ChkWithNoConfirmationOrder.Size = new Size(300, 22);
            ChkWithNoConfirmationOrder.UseVisualStyleBackColor = false;
            ChkWithNoConfirmationOrder.NonResizableFont = true;
            ChkWithNoConfirmationOrder.CheckedChanged += this.ChkWithNoConfirmationOrder_CheckedChanged;

            ChkShowDetailedCompanySummary.BackColor = Color.Transparent;
            ChkShowDetailedCompanySummary.Location = new Point(20, ChkWithNoConfirmationOrder.Bottom + 7);
            ChkShowDetailedCompanySummary.Size = new Size(300, 22);
            ChkShowDetailedCompanySummary.UseVisualStyleBackColor = false;
            ChkShowDetailedCompanySummary.NonResizableFont = true;
            ChkShowDetailedCompanySummary.CheckedChanged += ChkShowDetailedCompanySummary_CheckedChanged;

            ChkShowMarketDepth.BackColor = Color.Transparent;
            ChkShowMarketDepth.Location = new Point(20, ChkShowDetailedCompanySummary.Bottom + 7);
            ChkShowMarketDepth.Size = new Size(300, 22);
            ChkShowMarketDepth.UseVisualStyleBackColor = false;
            ChkShowMarketDepth.NonResizableFont = true;

            ChkShowAdvanceOptions.BackColor = Color.Transparent;
            ChkShowAdvanceOptions.Location = new Point(20, ChkShowMarketDepth.Bottom + 7);
            ChkShowAdvanceOptions.Size = new Size(300, 22);
            ChkShowAdvanceOptions.UseVisualStyleBackColor = false;
            ChkShowAdvanceOptions.NonResizableFont = true;
            
            CmboApplyPropertiesTo.BackColor = Color.Transparent;
            CmboApplyPropertiesTo.Location = new Point(7, 224);
            // The combo starts with no selection; Load later sets index 0.
            CmboApplyPropertiesTo.SelectedIndex = -1;
            CmboApplyPropertiesTo.SelectedItem = null;
            CmboApplyPropertiesTo.Size = new Size(288, 23);
            CmboApplyPropertiesTo.NonResizableFont = true;
            CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

            // OK and Cancel sit side by side at the right, aligned with the combo row.
            BtnOk.Location = new Point(386, 225);
            BtnOk.Size = new Size(75, 22);
            BtnOk.NonResizableFont = true;
            BtnOk.Click += BtnOk_Click;

            BtnCancel.Location = new Point(467, 225);
            BtnCancel.Size = new Size(75, 22);
            BtnCancel.NonResizableFont = true;
            BtnCancel.Click += BtnCancel_Click;

            // Added to the group box, so their locations are relative to it; KeepWindowOpened
            // appears at form point (30, 54).
            GroupBox_.Controls.Add(ChkKeepWindowOpened);
            GroupBox_.Controls.Add(ChkWithNoConfirmationOrder);
            GroupBox_.Controls.Add(ChkShowDetailedCompanySummary);
            GroupBox_.Controls.Add(ChkShowMarketDepth);
            GroupBox_.Controls.Add(ChkShowAdvanceOptions);

            Controls.Add(GroupBox_);
            Controls.Add(CmboApplyPropertiesTo);
            Controls.Add(BtnOk);
            Controls.Add(BtnCancel);

            // Layout is suspended during setup and done once at the end instead of after each
            // property change.
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region "Methods"

        // Set Controls' texts as translated texts
        private void SetControlsText() 
        {
            // Each English text is paired with a number and passed through the translation helper,
            // which supplies the shown text.
            TitleText = TcTextTranslation.ArabizingFormText("Properties of buy sell box", 0);
            ChkKeepWindowOpened.Text = TcTextTranslation.ArabizingFormText("Keep the window opened after sending the order", 1);
            ChkWithNoConfirmationOrder.Text = TcTextTranslation.ArabizingFormText("Fast order with no confirmation (No Confirmation Required)", 3);
            ChkShowAdvanceOptions.Text = TcTextTranslation.ArabizingFormText("Show advanced options", 2);
            ChkShowDetailedCompanySummary.Text = TcTextTranslation.ArabizingFormText("Show detailed company summary", 11);
            ChkShowMarketDepth.Text = TcTextTranslation.ArabizingFormText("Show market depth", 39);
            BtnOk.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            BtnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        // Set Controls' properties.
        private void SetControlsProperties() 
        {
            // The item order must match the index checks in
            // CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged: 0 is window only, 1 is dialog
            // defaults, and any other index means restore.
            CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ScreenOnly), TcTextTranslation.ArabizingFormText("On the window only", 39)));
            CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.PropertiesDialog), TcTextTranslation.ArabizingFormText("On the Dialog window", 40)));
            // This entry uses a literal key rather than an ApplyPropertiesTo value, since restore
            // is handled separately and is not stored as a scope.
            CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("RestoreToDefault", TcTextTranslation.ArabizingFormText("Restore to default", 88)));
        }

        // Make text Aligned to Right.
        private void UpdateLayout() 
        {
            // Non-Arabic sessions keep the left-to-right layout built in InitDesigner.
            if (!GlobalFlags.IsArabic) 
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;

            // Mirrors the listed controls so that positions read from the right.
            ControlMirroringUtils.MirrorControls(new Control[] 
            {
                GroupBox_,
                ChkKeepWindowOpened,
                ChkWithNoConfirmationOrder,
                ChkShowAdvanceOptions,
                ChkShowDetailedCompanySummary,
                ChkShowMarketDepth,
                CmboApplyPropertiesTo,
                BtnOk,
                BtnCancel

            } ,false,false);
        }

        #endregion

        #region "Events"

        // Handles the Load event of The LorriLix Buy/Sell form
        private void LorriLixBuySellPropertiesDialog_Load(object sender, EventArgs e) 
        {
            // Setting the index raises SelectedIndexChanged, which sets ApplyProperties to
            // ScreenOnly.
            CmboApplyPropertiesTo.SelectedIndex = 0;
            ChkKeepWindowOpened.Enabled = isWindowFloatWindow;
            // A window that is not floating cannot change this option: the box is disabled and
            // forced checked, so OK stores true. For example, isFloat false with a stored false
            // still saves true.
            ChkKeepWindowOpened.Checked = properties.KeepWindowOpenedAfterSendingOrder || !isWindowFloatWindow;
            ChkWithNoConfirmationOrder.Checked = properties.FastOrderWithNoConfirmation;
            ChkShowAdvanceOptions.Checked = properties.ShowAdvancedOptions;
            ChkShowDetailedCompanySummary.Checked = properties.ShowDetailedCompanySummary;
            ChkShowMarketDepth.Checked = properties.ShowMarketDepth;
            // Market depth can only be edited while the detailed summary is shown; a disabled box
            // keeps its checked state, and OK still saves it.
            ChkShowMarketDepth.Enabled = properties.ShowDetailedCompanySummary;
        }

        // Edits the properties regarding to check/uncheck FastOrderNoConfirmation check box
        private void ChkWithNoConfirmationOrder_CheckedChanged(object sender, EventArgs e) 
        {
            // The warning appears only when the user turns the option on while the stored value is
            // off. Unchecking, or re-checking a value that is already stored as true, passes
            // silently.
            if (properties.FastOrderWithNoConfirmation || !ChkWithNoConfirmationOrder.Checked) 
            {
                return;
            }

            // A true result means the user accepted the fast-order warning, so the check stays.
            bool result = LorriLixService.Instance.ShowFastOrderWarningMessage(this);

            if (result) 
            {
                return;
            }

            // Detaching the handler stops the reset to false from calling it again while the box
            // is being reverted.
            ChkWithNoConfirmationOrder.CheckedChanged -= ChkWithNoConfirmationOrder_CheckedChanged;
            ChkWithNoConfirmationOrder.Checked = false;
            ChkWithNoConfirmationOrder.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
        }

        // Changes where the properties are applied based on whether the user selects to apply changes to Screen only or to Properties Dialog, or restores the defaults
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e) 
        {
            if (CmboApplyPropertiesTo.SelectedIndex == 0) 
            {
                ApplyProperties = ApplyPropertiesTo.ScreenOnly;
                return;
            }

            if (CmboApplyPropertiesTo.SelectedIndex == 1) 
            {
                ApplyProperties = ApplyPropertiesTo.PropertiesDialog;
                return;
            }

            // Reached for any index other than 0 or 1, which in practice is the restore entry.
            Views.Dialogs.RestoreScreenPropertiesToDefault.RestorePropertiestoDefaultDialog restorePropertiestoDefaultDialog = new Views.Dialogs.RestoreScreenPropertiesToDefault.RestorePropertiestoDefaultDialog();

            DialogResult res = restorePropertiestoDefaultDialog.ShowDialog();

            // If the restore prompt is declined, the scope and the combo return to window only.
            // The combo is reset without raising events, so ApplyProperties is set by hand.
            if (res != DialogResult.OK) 
            {
                ApplyProperties = ApplyPropertiesTo.ScreenOnly;
                CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                CmboApplyPropertiesTo.Refresh();
            } 
            else 
            {
                // The field now points to a new default object, so the caller's original object is
                // not changed and Properties returns the new one. The checkbox states are ignored
                // because BtnOk_Click never runs.
                properties = new clsLorriLixBuySellProperties();
                // The restore dialog decides whether the defaults apply to this window or to the
                // dialog defaults.
                ApplyProperties = restorePropertiestoDefaultDialog.ApplyProperties;
                // Closes with OK so the caller treats the restore like a confirmed edit.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        // Handles the CheckChanged event of the ChkShowDetailedCompanySummary control
        private void ChkShowDetailedCompanySummary_CheckedChanged(object sender, EventArgs e) 
        {
            // Keeps market depth editable only while the detailed summary box is checked.
            ChkShowMarketDepth.Enabled = ChkShowDetailedCompanySummary.Checked;
        }

        // Saves values for checkboxes in the current properties and closes the dialog
        private void BtnOk_Click(object sender, EventArgs e) 
        {
            // Writes straight into the object passed to the constructor, or into the restored
            // default object if one replaced it.
            properties.KeepWindowOpenedAfterSendingOrder = ChkKeepWindowOpened.Checked;
            properties.FastOrderWithNoConfirmation = ChkWithNoConfirmationOrder.Checked;
            properties.ShowAdvancedOptions = ChkShowAdvanceOptions.Checked;
            properties.ShowDetailedCompanySummary = ChkShowDetailedCompanySummary.Checked;
            properties.ShowMarketDepth = ChkShowMarketDepth.Checked;
            // Setting DialogResult on a form shown with ShowDialog closes it.
            DialogResult = DialogResult.OK;
        }

        // Closes the dialog box
        private void BtnCancel_Click(object sender, EventArgs e) 
        {
            // The properties object is left as it was.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region "Variables"

        /// <summary>
        /// Backing field for ApplyProperties, set by the constructor, the combo handler and the
        /// restore path.
        /// </summary>
        private ApplyPropertiesTo applyProperties;
        private clsLorriLixBuySellProperties properties;
        /// <summary>
        /// When false, KeepWindowOpened is disabled and forced on in the Load handler.
        /// </summary>
        private bool isWindowFloatWindow;

        private CustomGroupBox GroupBox_;
        private CustomCheckBox ChkKeepWindowOpened;
        private CustomCheckBox ChkWithNoConfirmationOrder;
        private CustomCheckBox ChkShowAdvanceOptions;
        private CustomCheckBox ChkShowDetailedCompanySummary;
        private CustomCheckBox ChkShowMarketDepth;

        private CustomComboBox CmboApplyPropertiesTo;
        private CustomButton.CustomButton BtnOk;
        private CustomButton.CustomButton BtnCancel;

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;
        
        #endregion

        #region "Properities"

        // Gets or Sets apply properties enum
        public ApplyPropertiesTo ApplyProperties 
        {
            get 
            {
                return applyProperties;
            }
            set 
            {
                applyProperties = value;
            }
        }
        
        // Gets Properies
        public clsLorriLixBuySellProperties Properties 
        {
            get 
            {
                return properties;
            }
        }
        #endregion

        #region "Designer"

        /// <summary>
        /// The components container is disposed only on an explicit dispose, and only if it exists,
        /// before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the components container and sets font-based scaling; InitDesigner adds the
        /// actual controls afterwards.
        /// </summary>
        private void InitializeComponent() 
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
