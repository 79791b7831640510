/*
 * Shows a modal dialog for editing a paper-trading buy/sell settings object through four check
 * boxes, plus a combo box that picks where the settings apply. The constructor builds and
 * positions the controls, sets their texts and combo items, and mirrors them for Arabic; the Load
 * handler then copies the settings into the check boxes. OK writes the check boxes back into the
 * same settings object. Choosing the third combo entry and confirming it replaces that object with
 * a new one and closes the dialog. Callers should read Properties and ApplyProperties after
 * ShowDialog returns.
 */
using System;

using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using Common;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls.ComboBox;
using System.ComponentModel;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading.Properties_Window
{
    public class PaperTradingBuySellPropertiesDialog : CustomDialogBox
    {
        #region <---- Fields ---->

        /// <summary>
        /// Scope of the result, read by the caller after the dialog closes; it starts as
        /// OnlyCurrentStock and changes with the combo selection or the restore-confirmation
        /// dialog.
        /// </summary>
        private ApplyPropertiesTo _applyProperties;
        /// <summary>
        /// Settings being edited. OK mutates the instance passed to the constructor, while the
        /// reset path swaps in a new instance, so the caller's original reference only matches
        /// Properties when OK was used.
        /// </summary>
        private clsPaperTradingBuySellProperties _properties;
        /// <summary>
        /// Constructor flag isFloat; when false, the keep-open check box is disabled and forced on
        /// during Load.
        /// </summary>
        private bool _showBalace;
        private CustomGroupBox GrpBox;
        private CustomCheckBox Chk_KeepWindowOpenedAfterSendingOrder;
        private CustomCheckBox Chk_ShowDetailedCompanySummary;
        private CustomCheckBox Chk_ShowMarketDepth;
        private CustomCheckBox Chk_ShowAdvancedOptions;
        private CustomComboBox Cmb_ApplyPropertiesTo;
        private FenvoVo.CustomControls.CustomButton.CustomButton Ok_Button;
        private FenvoVo.CustomControls.CustomButton.CustomButton Cancel_Button;
        private IContainer components;
        #endregion

        #region <---- Properties ---->

        /// <summary>
        /// Public setter lets the caller preset the scope, but the constructor overwrites it with
        /// OnlyCurrentStock, so a preset must be made after construction.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return _applyProperties;
            }

            set
            {
                _applyProperties = value;
            }
        }

        public clsPaperTradingBuySellProperties Properties
        {
            get
            {
                return _properties;
            }
        }
        #endregion

        #region <---- Constructors ---->

        /// <summary>
        /// The steps run in dependency order: controls must exist (InitDesigner) before
        /// SetControlsText and SetControlsProperties touch them, and UpdateLayout mirrors positions
        /// only after InitDesigner has set them. The check boxes are not filled here but in the
        /// Load handler.
        /// </summary>
        public PaperTradingBuySellPropertiesDialog(clsPaperTradingBuySellProperties properties, bool isFloat)
        {
            _showBalace = isFloat;
            this.InitializeComponent();
            this.InitDesigner();
            // Fixed client area; 230 high leaves room below the group box, which ends at y = 39 +
            // 138 = 177, for the combo and buttons at y 194 to 195.
            this.ClientSize = new Size(550, 230);
            this.MaximumSize = new Size(1920, 1040);
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            _properties = properties;
            this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentStock;
            this.SetControlsText();
            this.SetControlsProperties();
            this.UpdateLayout();
            // Subscribed last, so the control values are applied only when the form is shown,
            // after all construction steps.
            Load += new EventHandler(this.PaperTradingBuySellPropertiesDialog_Load);
        }

        #endregion

        #region <---- Methods ---->

        #region <---- Desinger Methods ---->
        private void InitDesigner()
        {
            // Each control is created before any is positioned, because later check boxes compute
            // their Y from the Bottom of the previous one.
            this.GrpBox = new CustomGroupBox();
            this.Chk_KeepWindowOpenedAfterSendingOrder = new CustomCheckBox();
            this.Chk_ShowAdvancedOptions = new CustomCheckBox();
            this.Chk_ShowDetailedCompanySummary = new CustomCheckBox();
            this.Chk_ShowMarketDepth = new CustomCheckBox();
            this.Cmb_ApplyPropertiesTo = new CustomComboBox();
            this.Ok_Button = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.Cancel_Button = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.GrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpBox
            // 
            this.GrpBox.BackColor = System.Drawing.Color.Transparent;
            this.GrpBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GrpBox.Location = new System.Drawing.Point(10, 39);
            this.GrpBox.Size = new System.Drawing.Size(532, 138);
            this.GrpBox.TabStop = false;
            // 
            // Chk_KeepWindowOpenedAfterSendingOrder
            // 
            this.Chk_KeepWindowOpenedAfterSendingOrder.BackColor = System.Drawing.Color.Transparent;
            this.Chk_KeepWindowOpenedAfterSendingOrder.Location = new System.Drawing.Point(20, 15);
            this.Chk_KeepWindowOpenedAfterSendingOrder.Size = new System.Drawing.Size(300, 22);
            this.Chk_KeepWindowOpenedAfterSendingOrder.UseVisualStyleBackColor = false;
            this.Chk_KeepWindowOpenedAfterSendingOrder.NonResizableFont = true;

            // 
            // Chk_ShowDetailedCompanySummary
            // 
            this.Chk_ShowDetailedCompanySummary.BackColor = System.Drawing.Color.Transparent;
            // Stacking rule is previous Bottom plus 7: the first box spans 15 to 37, so this one
            // starts at 44 (bottom 66), the next at 73 (bottom 95) and the last at 102 (bottom
            // 124), inside the 138-high group box.
            this.Chk_ShowDetailedCompanySummary.Location = new System.Drawing.Point(20, this.Chk_KeepWindowOpenedAfterSendingOrder.Bottom + 7);
            this.Chk_ShowDetailedCompanySummary.Size = new System.Drawing.Size(300, 22);
            this.Chk_ShowDetailedCompanySummary.UseVisualStyleBackColor = false;
            this.Chk_ShowDetailedCompanySummary.NonResizableFont = true;
            // Only this check box has a handler, because it gates whether the market-depth option
            // can be changed.
            this.Chk_ShowDetailedCompanySummary.CheckedChanged += this.ChkShowDetailedCompanySummary_CheckedChanged;
            // 
            // Chk_ShowMarketDepth
            // 
            this.Chk_ShowMarketDepth.BackColor = System.Drawing.Color.Transparent;
            this.Chk_ShowMarketDepth.Location = new System.Drawing.Point(20, this.Chk_ShowDetailedCompanySummary.Bottom + 7);
            this.Chk_ShowMarketDepth.Size = new System.Drawing.Size(300, 22);
            this.Chk_ShowMarketDepth.UseVisualStyleBackColor = false;
            this.Chk_ShowAdvancedOptions.NonResizableFont = true;
            // 
            // Chk_ShowAdvancedOptions
            // 
            this.Chk_ShowAdvancedOptions.BackColor = System.Drawing.Color.Transparent;
            this.Chk_ShowAdvancedOptions.Location = new System.Drawing.Point(20, this.Chk_ShowMarketDepth.Bottom + 7);
            this.Chk_ShowAdvancedOptions.Size = new System.Drawing.Size(300, 22);
            this.Chk_ShowAdvancedOptions.UseVisualStyleBackColor = false;
            this.Chk_ShowAdvancedOptions.NonResizableFont = true;
            // 
            // GrpBox
            // 
            this.GrpBox.Controls.Add(this.Chk_KeepWindowOpenedAfterSendingOrder);
            this.GrpBox.Controls.Add(this.Chk_ShowDetailedCompanySummary);
            this.GrpBox.Controls.Add(this.Chk_ShowMarketDepth);
            this.GrpBox.Controls.Add(this.Chk_ShowAdvancedOptions);
            // 
            // Cmb_ApplyPropertiesTo
            // 
            this.Cmb_ApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            this.Cmb_ApplyPropertiesTo.Location = new System.Drawing.Point(7, 194);
            // No selection is made at design time; the Load handler selects index 0.
            this.Cmb_ApplyPropertiesTo.SelectedIndex = -1;
            this.Cmb_ApplyPropertiesTo.SelectedItem = null;
            this.Cmb_ApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.Cmb_ApplyPropertiesTo.NonResizableFont = true;
            // Wired before SetControlsProperties adds items, so every later index change,
            // including the one made in Load, goes through this handler.
            this.Cmb_ApplyPropertiesTo.ComboBox_SelectedIndexChanged += this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            // 
            // Ok_Button
            // 
            this.Ok_Button.Location = new System.Drawing.Point(386, 195);
            this.Ok_Button.Size = new System.Drawing.Size(75, 22);
            this.Ok_Button.NonResizableFont = true;
            this.Ok_Button.Click += this.BtnOk_Click;
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.Location = new System.Drawing.Point(467, 195);
            this.Cancel_Button.Size = new System.Drawing.Size(75, 22);
            this.Cancel_Button.NonResizableFont = true;
            this.Cancel_Button.Click += this.BtnCancel_Click;
            // 
            // PaperTradingBuySellPropertiesDialog
            // 
            this.Controls.Add(this.GrpBox);
            this.Controls.Add(this.Cmb_ApplyPropertiesTo);
            this.Controls.Add(this.Ok_Button);
            this.Controls.Add(this.Cancel_Button);
            // Layout is resumed innermost first, matching the suspend order above.
            this.GrpBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PaperTradingBuySellPropertiesDialog";
        }

        private void SetControlsText()
        {
            // Each English string is passed through ArabizingFormText with a numeric argument; the
            // returned text is what is displayed.
            TitleText = ("Paper Trading BuySell Properties").ArabizingFormText(0);
            Chk_KeepWindowOpenedAfterSendingOrder.Text = ("Keep Window Opened After Sending Order").ArabizingFormText(3);
            Chk_ShowAdvancedOptions.Text = ("Show Advanced Options").ArabizingFormText(5);
            Chk_ShowDetailedCompanySummary.Text = ("Show Detailed Company Summary").ArabizingFormText(11);
            Chk_ShowMarketDepth.Text = ("Show Market Depth").ArabizingFormText(39);
            Ok_Button.Text = ("Ok").ArabizingFormText(29);
            Cancel_Button.Text = ("Cancel").ArabizingFormText(30);
        }

        private void SetControlsProperties()
        {
            // Item order matters: the index-changed handler maps index 0 to OnlyCurrentStock, 1 to
            // AllStocks, and any other index to the reset confirmation, so reordering these lines
            // changes behaviour.
            this.Cmb_ApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.OnlyCurrentStock.ToString(), ("Only Current Stock").ArabizingFormText(39)));
            this.Cmb_ApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.AllStocks.ToString(), ("All Stocks").ArabizingFormText(40)));
            this.Cmb_ApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.ResetToDefaultValues.ToString(), ("Default").ArabizingFormText(88)));
        }

        private void UpdateLayout()
        {
            // Non-Arabic layouts keep the left-to-right positions from InitDesigner unchanged.
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            // Every positioned control, including those nested in the group box, is passed to
            // MirrorControls.
            ControlMirroringUtils.MirrorControls(new Control[] { GrpBox, Chk_KeepWindowOpenedAfterSendingOrder, Chk_ShowAdvancedOptions, Chk_ShowDetailedCompanySummary, Chk_ShowMarketDepth, Cmb_ApplyPropertiesTo, Ok_Button, Cancel_Button }, false, false);
        }

        #endregion

        #region <---- Events ---->

        private void PaperTradingBuySellPropertiesDialog_Load(object sender, System.EventArgs e)
        {
            // Resets the scope selection to the first item each time the form loads.
            this.Cmb_ApplyPropertiesTo.SelectedIndex = 0;
            Chk_KeepWindowOpenedAfterSendingOrder.Enabled = _showBalace;
            // When _showBalace is false the box is both disabled and checked, so OK then stores
            // true regardless of the saved value; when true the saved value is shown and editable.
            Chk_KeepWindowOpenedAfterSendingOrder.Checked = _properties.KeepWindowOpenedAfterSendingOrder || !_showBalace;
            Chk_ShowAdvancedOptions.Checked = _properties.ShowAdvancedOptions;
            Chk_ShowDetailedCompanySummary.Checked = _properties.ShowDetailedCompanySummary;
            Chk_ShowMarketDepth.Checked = _properties.ShowMarketDepth;
            // Set explicitly rather than relying on the CheckedChanged handler, so market depth is
            // enabled only when the detailed summary setting is on, whether or not setting Checked
            // above raised that event.
            Chk_ShowMarketDepth.Enabled = _properties.ShowDetailedCompanySummary;
        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.Cmb_ApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentStock;
            }
            else if (this.Cmb_ApplyPropertiesTo.SelectedIndex == 1)
            {
                this.ApplyProperties = ApplyPropertiesTo.AllStocks;
            }
            else
            {
                // Any index other than 0 or 1, which with the three items added means the Default
                // entry, asks for confirmation before resetting.
                var confirm = new TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault.RestorePropertiestoDefaultDialog();
                if (confirm.ShowDialog() != DialogResult.OK)
                {
                    // On refusal the scope and the visible selection both go back to the first
                    // entry, so the combo never stays on Default without a confirmed reset.
                    this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentStock;
                    this.Cmb_ApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this.Cmb_ApplyPropertiesTo.Refresh();
                }
                else
                {
                    // Reset discards the check box states and the caller's object; the new
                    // instance holds whatever the parameterless constructor sets, and the scope
                    // comes from the confirmation dialog rather than the combo.
                    _properties = new clsPaperTradingBuySellProperties();
                    this.ApplyProperties = confirm.ApplyProperties;
                    // Result is OK so the caller treats the reset like a saved change; Close then
                    // ends the dialog without going through BtnOk_Click.
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void ChkShowDetailedCompanySummary_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps market depth editable only while the detailed summary is checked; its own
            // Checked value is left as it is and is still saved on OK.
            Chk_ShowMarketDepth.Enabled = Chk_ShowDetailedCompanySummary.Checked;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // All four values are copied together from the check boxes, including the disabled
            // ones; ApplyProperties is not changed here and keeps the combo-derived scope.
            _properties.KeepWindowOpenedAfterSendingOrder = Chk_KeepWindowOpenedAfterSendingOrder.Checked;
            _properties.ShowAdvancedOptions = Chk_ShowAdvancedOptions.Checked;
            _properties.ShowDetailedCompanySummary = Chk_ShowDetailedCompanySummary.Checked;
            _properties.ShowMarketDepth = Chk_ShowMarketDepth.Checked;
            // Setting DialogResult is what ends the dialog when it is shown with ShowDialog; no
            // explicit Close is needed here.
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Properties is left untouched on this path, so the caller's object keeps its original
            // values unless a confirmed reset already replaced it.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container created in InitializeComponent is disposed here; the
            // child controls belong to the form's Controls collection and are handled by the base
            // Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
