/*
 * Hosts a modal options dialog that edits a clsCYVIVELBuySellProperties object and lets the caller
 * also choose how widely the result should be applied. The constructor builds and lays out the
 * controls, sets localized texts and the apply-to choices, and wires the Load handler; Load then
 * copies the current property values into the checkboxes. The checkbox handlers enforce two rules:
 * a fast-order warning has to be accepted before no-confirmation can be switched on, and market
 * depth is only editable while detailed company summary is on. OK writes every checkbox back into
 * the properties object, while choosing restore in the combo swaps in a fresh default object and
 * closes the dialog at once. The caller reads Properties and ApplyProperties after the dialog
 * closes.
 */
namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL.Properties_Window {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::Common;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ComboBox;
    using FenvoVo.CustomControls.CustomButton;
    using TickerChartLive.Services;
    using TickerChartLive.Services.Trading.CYVIVEL;
    using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
    using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

    public class CYVIVELBuySellPropertiesDialog : CustomDialogBox {
        private ApplyPropertiesTo _applyPropertiesTo;
        private clsCYVIVELBuySellProperties _properties;
        /// <summary>
        /// Set from the constructor's isFloat argument; Load uses it to decide whether the
        /// keep-window-open option is editable.
        /// </summary>
        private bool _canModifyOnlySettingsForSymbols;

        private CustomGroupBox _gbxCancelOrderOptions;
        private CustomCheckBox _chkKeepWindowOpenedAfterSendingOrder;
        private CustomCheckBox _chkWithNoConfirmationOrder;
        private CustomCheckBox _chkShowDetailedCompanySummary;
        private CustomCheckBox _chkShowMarketDepth;
        private CustomCheckBox _chkShowAdvancedOptions;
        private CustomComboBox _cmboApplyPropertiesTo;
        private CustomButton _btnOk;
        private CustomButton _btnCancel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Gets or sets where the properties should be applied.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties {
            get { return this._applyPropertiesTo; }
            set { this._applyPropertiesTo = value; }
        }

        /// <summary>
        /// Gets the Properties.
        /// </summary>
        public clsCYVIVELBuySellProperties Properties => this._properties;

        /// <summary>
        /// The properties object is kept by reference, so OK mutates the caller's own instance
        /// unless restore-to-default has replaced it.
        /// </summary>
        public CYVIVELBuySellPropertiesDialog(clsCYVIVELBuySellProperties properties, bool isFloat) {

            this._canModifyOnlySettingsForSymbols = isFloat;
            // This call is required by the designer.
            this.InitializeComponent();
            // Must run before SetControlsText, SetControlsProperties and UpdateLayout, since all
            // three use the controls created here.
            this.InitDesigner();

            this.ClientSize = new System.Drawing.Size(550, 260);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this._properties = properties;
            // Initial value only; if setting SelectedIndex in Load raises the combo's change
            // event, the handler replaces it with OnlyToSymbolTrading.
            this.ApplyProperties = ApplyPropertiesTo.AllSymbols;
            SetControlsText();
            SetControlsProperties();

            // Update layout for arabic
            this.UpdateLayout();

            // Hooked last, after _properties is assigned, because the handler reads it when the
            // form first loads.
            this.Load += new System.EventHandler(NordevioBuySellPropertiesDialog_Load);
        }

        private void InitDesigner() {
            this._gbxCancelOrderOptions = new CustomGroupBox();
            this._chkKeepWindowOpenedAfterSendingOrder = new CustomCheckBox();
            this._chkWithNoConfirmationOrder = new CustomCheckBox();
            this._chkShowAdvancedOptions = new CustomCheckBox();
            this._chkShowDetailedCompanySummary = new CustomCheckBox();
            this._chkShowMarketDepth = new CustomCheckBox();
            this._cmboApplyPropertiesTo = new CustomComboBox();
            this._btnOk = new CustomButton();
            this._btnCancel = new CustomButton();
            this.SuspendLayout();

            // 
            // _gbxCancelOrderOptions
            // 
            this._gbxCancelOrderOptions.BackColor = Color.Transparent;
            this._gbxCancelOrderOptions.FlatStyle = FlatStyle.Flat;
            this._gbxCancelOrderOptions.Location = new Point(10, 39);
            this._gbxCancelOrderOptions.Size = new Size(532, 168);
            this._gbxCancelOrderOptions.TabStop = false;
            // 
            // _chkKeepWindowOpenedAfterSendingOrder
            // 
            this._chkKeepWindowOpenedAfterSendingOrder.BackColor = Color.Transparent;
            this._chkKeepWindowOpenedAfterSendingOrder.Location = new Point(20, 15);
            this._chkKeepWindowOpenedAfterSendingOrder.Size = new Size(300, 22);
            this._chkKeepWindowOpenedAfterSendingOrder.UseVisualStyleBackColor = false;
            this._chkKeepWindowOpenedAfterSendingOrder.NonResizableFont = true;
            // 
            // _chkWithNoConfirmationOrder
            // 
            this._chkWithNoConfirmationOrder.BackColor = Color.Transparent;
            // Each checkbox is placed from the previous one's Bottom, so the previous Location and
            // Size must already be set. Traced: 15+22=37 gives y=47, then 69+7=76, 98+7=105 and
            // 127+7=134, ending at 156, inside the 168-high group box.
            this._chkWithNoConfirmationOrder.Location = new Point(20, _chkKeepWindowOpenedAfterSendingOrder.Bottom + 10);
            this._chkWithNoConfirmationOrder.Size = new Size(300, 22);
            this._chkWithNoConfirmationOrder.UseVisualStyleBackColor = false;
            this._chkWithNoConfirmationOrder.NonResizableFont = true;
            // Subscribed here and not in Load, so setting Checked in Load also runs this handler;
            // it stays silent there because its condition needs the saved flag false and the box
            // checked.
            this._chkWithNoConfirmationOrder.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
            // 
            // _chkShowDetailedCompanySummary
            // 
            this._chkShowDetailedCompanySummary.BackColor = Color.Transparent;
            this._chkShowDetailedCompanySummary.Location = new Point(20, _chkWithNoConfirmationOrder.Bottom + 7);
            this._chkShowDetailedCompanySummary.Size = new Size(300, 22);
            this._chkShowDetailedCompanySummary.UseVisualStyleBackColor = false;
            this._chkShowDetailedCompanySummary.NonResizableFont = true;
            this._chkShowDetailedCompanySummary.CheckedChanged += ChkShowDetailedCompanySummary_CheckedChanged;
            // 
            // _chkShowMarketDepth
            // 
            this._chkShowMarketDepth.BackColor = Color.Transparent;
            this._chkShowMarketDepth.Location = new Point(20, _chkShowDetailedCompanySummary.Bottom + 7);
            this._chkShowMarketDepth.Size = new Size(300, 22);
            this._chkShowMarketDepth.UseVisualStyleBackColor = false;
            this._chkShowMarketDepth.NonResizableFont = true;
            // 
            // _chkShowAdvancedOptions
            // 
            this._chkShowAdvancedOptions.BackColor = Color.Transparent;
            this._chkShowAdvancedOptions.Location = new Point(20, _chkShowMarketDepth.Bottom + 7);
            this._chkShowAdvancedOptions.Size = new Size(300, 22);
            this._chkShowAdvancedOptions.UseVisualStyleBackColor = false;
            this._chkShowAdvancedOptions.NonResizableFont = true;


            this._gbxCancelOrderOptions.Controls.Add(_chkKeepWindowOpenedAfterSendingOrder);
            this._gbxCancelOrderOptions.Controls.Add(_chkWithNoConfirmationOrder);
            this._gbxCancelOrderOptions.Controls.Add(_chkShowDetailedCompanySummary);
            this._gbxCancelOrderOptions.Controls.Add(_chkShowMarketDepth);
            this._gbxCancelOrderOptions.Controls.Add(_chkShowAdvancedOptions);
            // 
            // _cmboApplyPropertiesTo
            // 
            this._cmboApplyPropertiesTo.BackColor = Color.Transparent;
            this._cmboApplyPropertiesTo.Location = new Point(7, 224);
            // Left empty on purpose; Load selects index 0 once the items have been added.
            this._cmboApplyPropertiesTo.SelectedIndex = -1;
            this._cmboApplyPropertiesTo.SelectedItem = null;
            this._cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this._cmboApplyPropertiesTo.NonResizableFont = true;

            // Selection indexes 0, 1 and 2 map to the items in the order SetControlsProperties
            // adds them.
            this._cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // _btnOk
            // 
            this._btnOk.Location = new Point(386, 225);
            this._btnOk.Size = new Size(75, 22);
            this._btnOk.NonResizableFont = true;
            this._btnOk.Click += new System.EventHandler(BtnOk_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new Point(467, 225);
            this._btnCancel.Size = new Size(75, 22);
            this._btnCancel.NonResizableFont = true;
            this._btnCancel.Click += new System.EventHandler(BtnCancel_Click);

            // The group box at x=10 with width 532 and the Cancel button at 467+75 both end at
            // x=542, 8 pixels inside the 550-wide client area set by the constructor.
            this.Controls.Add(this._gbxCancelOrderOptions);
            this.Controls.Add(this._cmboApplyPropertiesTo);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Set the localized texts in the UI controls
        /// </summary>
        private void SetControlsText() {
            // Every visible label goes through TcTextTranslation.ArabizingFormText, so the English
            // string here is the input it receives.
            TitleText = TcTextTranslation.ArabizingFormText("Options", 0);
            _chkKeepWindowOpenedAfterSendingOrder.Text = TcTextTranslation.ArabizingFormText("Keep window open after sending order.", 1);
            _chkWithNoConfirmationOrder.Text = TcTextTranslation.ArabizingFormText("No confirmation on order.", 3);
            _chkShowAdvancedOptions.Text = TcTextTranslation.ArabizingFormText("Advanced options not available on non directly-subscribed instruments", 2);
            _chkShowDetailedCompanySummary.Text = TcTextTranslation.ArabizingFormText("Show detailed Company Summary", 11);
            _chkShowMarketDepth.Text = TcTextTranslation.ArabizingFormText("Show Level 2 Market Depth", 39);
            _btnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Ok", 29);
            _btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        /// <summary>
        /// Set the initial properties of certain controls in the UI
        /// </summary>
        private void SetControlsProperties() {
            // Item order is significant: the selection handler decides by index, not by the stored
            // value, so reordering these lines changes which action each entry performs.
            this._cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.OnlyToSymbolTrading), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Symbol Trading Window Only", 39)));
            this._cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllSymbols), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Symbol Trading Window For All Symbols", 40)));
            this._cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Restore Properties To Default", 88)));
        }

        /// <summary>
        /// Update layout if the selected language is arabic
        /// </summary>
        private void UpdateLayout() {
            // Layout is left-to-right by default; only Arabic switches the form to right-to-left
            // and mirrors the listed controls' positions.
            if (!GlobalFlags.IsArabic) return;
            this.RightToLeft = RightToLeft.Yes;
            ControlMirroringUtils.MirrorControls(new Control[] {
            this._gbxCancelOrderOptions,
            this._chkKeepWindowOpenedAfterSendingOrder,
            this._chkWithNoConfirmationOrder,
            this._chkShowAdvancedOptions,
            this._chkShowDetailedCompanySummary,
            this._chkShowMarketDepth,
            this._cmboApplyPropertiesTo,
            this._btnOk,
            this._btnCancel
        }, false, false);
        }

        private void NordevioBuySellPropertiesDialog_Load(object sender, System.EventArgs e) {
            // select the first option in the combo.
            this._cmboApplyPropertiesTo.SelectedIndex = 0;

            // enable/ disable controls.
            this._chkKeepWindowOpenedAfterSendingOrder.Enabled = this._canModifyOnlySettingsForSymbols;
            // When _canModifyOnlySettingsForSymbols is false the box is disabled and forced
            // checked, and since OK saves the box state, the saved value then becomes true
            // whatever it was before.
            this._chkKeepWindowOpenedAfterSendingOrder.Checked = this._properties.KeepWindowOpenedAfterSendingOrder || !this._canModifyOnlySettingsForSymbols;
            // Assigned before the user can interact, and the saved value matches, so
            // ChkWithNoConfirmationOrder_CheckedChanged shows no warning during load.
            this._chkWithNoConfirmationOrder.Checked = this._properties.FastOrderWithNoConfirmation;
            this._chkShowDetailedCompanySummary.Checked = this._properties.ShowDetailedCompanySummary;
            // Set directly because assigning Checked on the next line only raises the summary
            // handler when the value actually changes.
            this._chkShowMarketDepth.Enabled = this._properties.ShowDetailedCompanySummary;
            this._chkShowMarketDepth.Checked = this._properties.ShowMarketDepth;
            this._chkShowAdvancedOptions.Checked = this._properties.ShowAdvancedOptions;
        }

        /// <summary>
        /// Shows the warning only when turning the option on from a saved "off" state; if the saved
        /// value is already true, re-checking it shows nothing, because _properties changes only on
        /// OK.
        /// </summary>
        private void ChkWithNoConfirmationOrder_CheckedChanged(object sender, EventArgs e) {

            if (!this._properties.FastOrderWithNoConfirmation && this._chkWithNoConfirmationOrder.Checked) {
                if (!CYVIVELService.Instance.ShowFastOrderWarningMessage(this)) {
                    // The handler is detached while the box is reverted so that the revert does
                    // not re-enter this method, then reattached so later checks are still guarded.
                    this._chkWithNoConfirmationOrder.CheckedChanged -= ChkWithNoConfirmationOrder_CheckedChanged;
                    this._chkWithNoConfirmationOrder.Checked = false;
                    this._chkWithNoConfirmationOrder.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Runs on every user selection; choosing the restore entry either ends the dialog or rolls
        /// the combo back to its first entry.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e) {

            // set the appropriate output value.
            if (this._cmboApplyPropertiesTo.SelectedIndex == 0) {
                this.ApplyProperties = ApplyPropertiesTo.OnlyToSymbolTrading;
            }
            else if (this._cmboApplyPropertiesTo.SelectedIndex == 1) {
                this.ApplyProperties = ApplyPropertiesTo.AllSymbols;
            }
            else {
                RestorePropertiestoDefaultDialog dlgRestorePropertiestoDefault = new RestorePropertiestoDefaultDialog();
                if (dlgRestorePropertiestoDefault.ShowDialog() == DialogResult.OK) {
                    // The restored defaults are a new object, so Properties no longer points to
                    // the instance passed to the constructor, and the checkbox states are
                    // discarded without being written back.
                    this._properties = new clsCYVIVELBuySellProperties();
                    // The scope chosen in the restore dialog overrides this dialog's own combo
                    // choice.
                    this.ApplyProperties = dlgRestorePropertiestoDefault.ApplyProperties;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else {
                    // Set by hand because the next line changes the selection without raising
                    // events, so this handler will not run to set it.
                    this.ApplyProperties = ApplyPropertiesTo.OnlyToSymbolTrading;
                    this._cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this._cmboApplyPropertiesTo.Refresh();
                }

            }
        }

        private void ChkShowDetailedCompanySummary_CheckedChanged(object sender, EventArgs e) {
            // Only toggles Enabled; a market-depth box checked earlier keeps its Checked state and
            // is still saved by OK.
            this._chkShowMarketDepth.Enabled = this._chkShowDetailedCompanySummary.Checked;
        }

        /// <summary>
        /// Writes every checkbox into the current _properties object, including disabled boxes
        /// whose Checked state the user could not change.
        /// </summary>
        private void BtnOk_Click(object sender, System.EventArgs e) {
            // save the settings on the buy/sell properties object
            this._properties.KeepWindowOpenedAfterSendingOrder = this._chkKeepWindowOpenedAfterSendingOrder.Checked;
            this._properties.FastOrderWithNoConfirmation = this._chkWithNoConfirmationOrder.Checked;
            this._properties.ShowDetailedCompanySummary = this._chkShowDetailedCompanySummary.Checked;
            this._properties.ShowMarketDepth = this._chkShowMarketDepth.Checked;
            this._properties.ShowAdvancedOptions = this._chkShowAdvancedOptions.Checked;
            // Assigning DialogResult is what ends a modal ShowDialog call; the caller should read
            // Properties and ApplyProperties only after an OK result.
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, System.EventArgs e) {
            // Nothing has been written to _properties by this point, so cancelling leaves the
            // caller's object unchanged.
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Only the container created in InitializeComponent is disposed here; controls
                // added to Controls are handled by base.Dispose.
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
