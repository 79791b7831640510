/*
 * A modal settings dialog for the buy/sell window. The constructor builds the controls, fills in
 * their text and the three scope entries, and mirrors the layout for Arabic. Checkbox values are
 * copied from the properties object only when the form loads. OK writes the checkbox states back
 * into that same object. Picking the restore entry can instead swap in a fresh default object and
 * close the dialog. Turning on fast orders first asks for confirmation through NordevioService,
 * and the caller reads Properties and ApplyProperties once the dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive_Properties;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using Common;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.Nordevio;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio.Properties_Window
{

    /// <summary>
    /// Lets the user edit a clsNordevioBuySellProperties, pick the profile scope, or restore the
    /// defaults. The result is read through Properties and ApplyProperties after OK.
    /// </summary>
    public class NordevioBuySellPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Save scope handed back to the caller. The constructor sets it to Current, and later the
        /// combo handler or the restore dialog may change it.
        /// </summary>
        private ApplyPropertiesTo applyPropertiesTo;
        /// <summary>
        /// Starts as the object the caller passed in, and OK changes that object in place. The
        /// restore path replaces the reference with a new default instance, so callers should read
        /// Properties rather than keep their own reference.
        /// </summary>
        private clsNordevioBuySellProperties properties;
        /// <summary>
        /// When false, the keep-opened checkbox is shown checked and disabled on Load, so OK always
        /// saves true for it.
        /// </summary>
        private bool isFloat;
        private CustomGroupBox grpOptions;
        private CustomCheckBox chkKeepOpenedAfterSendingOrder;
        private CustomCheckBox chkWithNoConfirmationOrder;
        private CustomCheckBox chkShowDetailedCompanySummary;
        private CustomCheckBox chkShowMarketDepth;
        private CustomCheckBox chkShowAdvancedOptions;
        private CustomComboBox cmboApplyPropertiesTo;
        private CustomButton btnOk;
        private CustomButton btnCancel;
        private System.ComponentModel.IContainer components;

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return applyPropertiesTo;
            }

            set
            {
                applyPropertiesTo = value;
            }
        }



        /// <summary>
        /// Read-only. After a confirmed restore this is a new default object, not the instance
        /// given to the constructor.
        /// </summary>
        public clsNordevioBuySellProperties Properties { get => properties; }

        /// <summary>
        /// The properties argument is not checked for null here, but the Load handler and the OK
        /// handler both dereference it.
        /// </summary>
        public NordevioBuySellPropertiesDialog(clsNordevioBuySellProperties properties, bool isFloat)
        {
            this.isFloat = isFloat;
            // Creates the components container and sets font auto-scaling. It runs before
            // InitDesigner, which builds the controls that every later step uses.
            InitializeComponent();
            InitDesigner();
            // 550x260 fits the widest content: the group box ends at 10+532=542 and Cancel ends at
            // 467+75=542.
            ClientSize = new Size(550, 260);
            MaximumSize = new Size(1920, 1040);
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            this.properties = properties;
            ApplyProperties = ApplyPropertiesTo.Current;

            // The order matters: text and combo items need the controls built by InitDesigner, and
            // mirroring comes last so it works on the final positions.
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
            // Checkbox values are loaded in the Load handler rather than here, so they reflect the
            // properties object at the moment the form is shown.
            Load += NordevioBuySellPropertiesDialog_Load;
        }

        #region InitDesigner

        /// <summary>
        /// Builds and positions every control. The checkboxes are stacked by reading the previous
        /// box's Bottom, so their order here matters: the first sits at y 15 and ends at 37, the
        /// second at 47 (gap 10), then 76, 105 and 134 (gap 7). The last one ends at 156, inside
        /// the group's height of 168.
        /// </summary>
        private void InitDesigner()
        {
            grpOptions = new CustomGroupBox();
            chkKeepOpenedAfterSendingOrder = new CustomCheckBox();
            chkWithNoConfirmationOrder = new CustomCheckBox();
            chkShowAdvancedOptions = new CustomCheckBox();
            chkShowDetailedCompanySummary = new CustomCheckBox();
            chkShowMarketDepth = new CustomCheckBox();
            cmboApplyPropertiesTo = new CustomComboBox();
            btnOk = new CustomButton();
            btnCancel = new CustomButton();
            SuspendLayout();
            // 
            // grpOptions
            // 
            grpOptions.BackColor = Color.Transparent;
            grpOptions.FlatStyle = FlatStyle.Flat;
            grpOptions.Location = new Point(10, 39);
            grpOptions.Size = new Size(532, 168);
            grpOptions.TabStop = false;
            // 
            // chkKeepOpenedAfterSendingOrder
            // 
            chkKeepOpenedAfterSendingOrder.BackColor = Color.Transparent;
            chkKeepOpenedAfterSendingOrder.Location = new Point(20, 15);
            chkKeepOpenedAfterSendingOrder.Size = new System.Drawing.Size(300, 22);
            chkKeepOpenedAfterSendingOrder.UseVisualStyleBackColor = false;
            chkKeepOpenedAfterSendingOrder.NonResizableFont = true;
            // 
            // chkWithNoConfirmationOrder
            // 
            chkWithNoConfirmationOrder.BackColor = Color.Transparent;
            chkWithNoConfirmationOrder.Location = new Point(20, chkKeepOpenedAfterSendingOrder.Bottom + 10);
            chkWithNoConfirmationOrder.Size = new System.Drawing.Size(300, 22);
            chkWithNoConfirmationOrder.UseVisualStyleBackColor = false;
            chkWithNoConfirmationOrder.NonResizableFont = true;
            // Hooked so that turning on no-confirmation orders can be vetoed by a warning prompt.
            chkWithNoConfirmationOrder.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
            // 
            // chkShowDetailedCompanySummary
            // 
            chkShowDetailedCompanySummary.BackColor = Color.Transparent;
            chkShowDetailedCompanySummary.Location = new Point(20, chkWithNoConfirmationOrder.Bottom + 7);
            chkShowDetailedCompanySummary.Size = new System.Drawing.Size(300, 22);
            chkShowDetailedCompanySummary.UseVisualStyleBackColor = false;
            chkShowDetailedCompanySummary.NonResizableFont = true;
            // Hooked so that the market-depth box follows the detailed-summary box.
            chkShowDetailedCompanySummary.CheckedChanged += ChkShowDetailedCompanySummary_CheckedChanged;
            // 
            // chkShowMarketDepth
            // 
            chkShowMarketDepth.BackColor = Color.Transparent;
            chkShowMarketDepth.Location = new Point(20, chkShowDetailedCompanySummary.Bottom + 7);
            chkShowMarketDepth.Size = new System.Drawing.Size(300, 22);
            chkShowMarketDepth.UseVisualStyleBackColor = false;
            chkShowMarketDepth.NonResizableFont = true;
            // 
            // chkShowAdvancedOptions
            // 
            chkShowAdvancedOptions.BackColor = Color.Transparent;
            chkShowAdvancedOptions.Location = new Point(20, chkShowMarketDepth.Bottom + 7);
            chkShowAdvancedOptions.Size = new System.Drawing.Size(300, 22);
            chkShowAdvancedOptions.UseVisualStyleBackColor = false;
            chkShowAdvancedOptions.NonResizableFont = true;
            // 
            // grpOptions
            // 
            grpOptions.Controls.Add(chkKeepOpenedAfterSendingOrder);
            grpOptions.Controls.Add(chkWithNoConfirmationOrder);
            grpOptions.Controls.Add(chkShowDetailedCompanySummary);
            grpOptions.Controls.Add(chkShowMarketDepth);
            grpOptions.Controls.Add(chkShowAdvancedOptions);
            // 
            // cmboApplyPropertiesTo
            // 
            cmboApplyPropertiesTo.BackColor = Color.Transparent;
            cmboApplyPropertiesTo.Location = new Point(7, 224);
            // Starts with no entry selected; the Load handler selects the first entry.
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            cmboApplyPropertiesTo.NonResizableFont = true;
            // The handler relies on the item order set in SetControlsProperties: 0 is current
            // profile, 1 is all profiles, and 2 is restore.
            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            // 
            // btnOk
            // 
            btnOk.Location = new Point(386, 225);
            btnOk.Size = new System.Drawing.Size(75, 22);
            btnOk.NonResizableFont = true;
            btnOk.Click += BtnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(467, 225);
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // NordevioBuySellPropertiesDialog
            // 
            Controls.Add(grpOptions);
            Controls.Add(cmboApplyPropertiesTo);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion InitDesigner

        #region SetControlsText

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.TradingSettings, 0);
            chkKeepOpenedAfterSendingOrder.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.KeepBuySellOpenedAfterSendingOrder, 1);
            chkWithNoConfirmationOrder.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.BuySellWindowFastOrder, 3);
            chkShowAdvancedOptions.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.NordevioBuySellShowAdvancedOptions, 2);
            chkShowDetailedCompanySummary.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.ShowDetailedCompanySummary, 11);
            chkShowMarketDepth.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.ShowMarketDepth, 39);
            btnOk.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.OK, 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.Cancel, 30);
        }

        #endregion SetControlsText

        #region SetControlsProperties

        /// <summary>
        /// Adds the three scope entries in the fixed order the index-based handler expects. The
        /// third entry's value is a resource string, not an ApplyPropertiesTo value, because it
        /// triggers an action rather than naming a scope.
        /// </summary>
        private void SetControlsProperties()
        {
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.Current),
                TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.CurrentProfile_, 39))); //Current Profile
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllProfiles),
                TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.AllProfiles_, 40))); //All Profiles
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(TickerChartLive_Properties.ResourcesTextTranslation.RestoreProfileSettingsToDefault_,
               TcTextTranslation.ArabizingFormText(TickerChartLive_Properties.ResourcesTextTranslation.RestoreTradingWindowsSettingsToDefault, 88)));
        }
        #endregion

        #region Helper method

        /// <summary>
        /// Only Arabic changes the layout. The form is set right-to-left and the listed controls
        /// are passed to MirrorControls, so any new control must be added to that array to be
        /// mirrored.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;

                ControlMirroringUtils.MirrorControls(
                    new Control[] { grpOptions, chkKeepOpenedAfterSendingOrder, chkWithNoConfirmationOrder, chkShowAdvancedOptions,
                        chkShowDetailedCompanySummary, chkShowMarketDepth, cmboApplyPropertiesTo,
                        btnOk, btnCancel }, false, false);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Copies the stored settings into the controls. When isFloat is false, keep-opened is
        /// disabled and forced checked: with a stored false it still shows checked. Market depth is
        /// enabled only when detailed summary is stored as true, but its checked state is loaded
        /// either way.
        /// </summary>
        private void NordevioBuySellPropertiesDialog_Load(object sender, EventArgs e)
        {
            cmboApplyPropertiesTo.SelectedIndex = 0;
            chkKeepOpenedAfterSendingOrder.Enabled = this.isFloat;
            chkKeepOpenedAfterSendingOrder.Checked = this.properties.KeepWindowOpenedAfterSendingOrder || !this.isFloat;
            chkWithNoConfirmationOrder.Checked = this.properties.FastOrderWithNoConfirmation;
            chkShowDetailedCompanySummary.Checked = this.properties.ShowDetailedCompanySummary;
            chkShowMarketDepth.Enabled = this.properties.ShowDetailedCompanySummary;
            chkShowMarketDepth.Checked = this.properties.ShowMarketDepth;
            chkShowAdvancedOptions.Checked = this.properties.ShowAdvancedOptions;
        }

        /// <summary>
        /// The warning appears only when the stored value is off and the box has just been checked.
        /// If the stored value is already on, checking again needs no confirmation.
        /// </summary>
        private void ChkWithNoConfirmationOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (properties.FastOrderWithNoConfirmation == false && chkWithNoConfirmationOrder.Checked)
            {
                // If the warning call returns true, the box stays checked.
                if (NordevioService.Instance.ShowFastOrderWarningMessage(this))
                {
                    return;
                }

                // The handler is detached while the box is reset to unchecked, so this change does
                // not run the handler again, then it is reattached.
                chkWithNoConfirmationOrder.CheckedChanged -= ChkWithNoConfirmationOrder_CheckedChanged;
                chkWithNoConfirmationOrder.Checked = false;
                chkWithNoConfirmationOrder.CheckedChanged += ChkWithNoConfirmationOrder_CheckedChanged;
            }
        }

        /// <summary>
        /// Index 0 and 1 map straight to a scope. Any other index opens the restore dialog.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
                this.ApplyProperties = ApplyPropertiesTo.Current;
            else if (cmboApplyPropertiesTo.SelectedIndex == 1)
                this.ApplyProperties = ApplyPropertiesTo.AllProfiles;
            else
            {
                var window = new RestorePropertiestoDefaultDialog();
                if (window.ShowDialog() == DialogResult.OK)
                {
                    // On a confirmed restore, the properties become a new default object and the
                    // scope comes from the restore dialog. The dialog closes with OK without going
                    // through BtnOk_Click, so the checkbox states are not written back.
                    this.properties = new clsNordevioBuySellProperties();
                    this.ApplyProperties = window.ApplyProperties;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // When the restore is declined, the scope is reset to Current and the combo
                    // goes back to its first entry.
                    this.ApplyProperties = ApplyPropertiesTo.Current;
                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    cmboApplyPropertiesTo.Refresh();
                }
            }
        }

        /// <summary>
        /// Only the enabled state follows the summary box. Market depth keeps its checked value
        /// while disabled, and OK saves that value as it is.
        /// </summary>
        private void ChkShowDetailedCompanySummary_CheckedChanged(object sender, EventArgs e)
        {
            chkShowMarketDepth.Enabled = chkShowDetailedCompanySummary.Checked;
        }

        /// <summary>
        /// Writes every checkbox state back into the current properties object, disabled boxes
        /// included. Setting DialogResult then closes the modal dialog.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            properties.KeepWindowOpenedAfterSendingOrder = chkKeepOpenedAfterSendingOrder.Checked;
            properties.FastOrderWithNoConfirmation = chkWithNoConfirmationOrder.Checked;
            properties.ShowDetailedCompanySummary = chkShowDetailedCompanySummary.Checked;
            properties.ShowMarketDepth = chkShowMarketDepth.Checked;
            properties.ShowAdvancedOptions = chkShowAdvancedOptions.Checked;
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // The properties object is changed only by the OK handler and the restore path, so
            // Cancel leaves it as it was.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the base class dispose
        /// the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
