/*
 * Shows a fixed-size settings dialog for technical signal properties, where a list on the left
 * picks one of three pages and each page is a user control built once over the same properties
 * object and hosted in the group box. Changing the list selection first saves every page created
 * so far through its GetProperties, then reloads the pages and shows only the chosen one. OK saves
 * every created page, while Cancel only sets the result. The combo box chooses whether the result
 * applies to this control or to all, and picking the second option saves and closes at once after
 * a Yes. For Arabic, the form switches to right to left and each control's X position is mirrored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalSignals;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.TechnicalSignals
{
    public class TechnicalSignalsPropertiesDialog : CustomDialogBox
    {
        private CustomListBox lstSettings;
        private CustomGroupBox groupBox1;
        private CustomComboBox cmboApplyPropertiesTo;
        private CustomButton btnOK;
        private CustomButton btnCancel;
        /// <summary>
        /// The three page controls stay null until the first list selection creates them, and they
        /// are then reused for the dialog's lifetime.
        /// </summary>
        private TechnicalSignals_EditSelectedSignals editSelectedSignalsControl;
        private TechnicalSignalsColumnsColorControl columnsColorControl;
        private TechnicalSignalsGeneralSettingsControl generalSettingsControl;
        private IContainer components;

        /// <summary>
        /// Starts as Current and becomes All only after the confirmation in the combo handler, so
        /// callers read it after the dialog returns OK.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties { get; set; }

        /// <summary>
        /// The object handed in is passed to every page control, so all pages edit the same
        /// instance.
        /// </summary>
        public clsMarketScopeTechnicalSignalsProperties Properties { get; private set; }

        public TechnicalSignalsPropertiesDialog(clsMarketScopeTechnicalSignalsProperties properties)
        {
            // InitializeComponent sets the 960x620 client size that the fixed positions in
            // InitDesigner are laid out against.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            StartPosition = FormStartPosition.CenterParent;

            // Properties is assigned before the list is filled and selected, because the selection
            // handler builds the pages from it and reads VisibleSignals.
            Properties = properties;
            ApplyProperties = ApplyPropertiesTo.Current;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();

            // UpdateLayout runs last because it mirrors positions that InitDesigner has already
            // set.
            UpdateLayout();
        }

        private void InitDesigner()
        {
            cmboApplyPropertiesTo = new CustomComboBox();
            btnOK = new CustomButton();
            // Handlers are attached before items and indexes are set in SetControlsProperties, so
            // selections made during construction can reach them.
            btnOK.Click += BtnOK_Click;
            btnCancel = new CustomButton();
            btnCancel.Click += BtnCancel_Click;
            groupBox1 = new CustomGroupBox();
            lstSettings = new CustomListBox();
            lstSettings.ItemSelected += LstSettings_CurCellChanged;
            // Layout is suspended while the five controls are set up and added, then resumed once
            // at the end.
            this.SuspendLayout();

            #region lstSettings
            lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            lstSettings.BorderStyle = BorderStyle.None;
            lstSettings.ItemWidth = 0;
            lstSettings.Location = new Point(10, 39);
            lstSettings.MultiSelect = false;
            lstSettings.Name = "lstSettings";
            lstSettings.Padding = new Padding(4);
            lstSettings.SelectedIndex = -1;
            lstSettings.SelectedItem = null;
            lstSettings.ShowTick = false;
            lstSettings.ShowVerticalScroll = true;
            lstSettings.Size = new Size(175, 530);
            lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;
            #endregion

            #region groupBox1
            groupBox1.BackColor = Color.Transparent;
            groupBox1.FlatStyle = FlatStyle.Flat;
            // The group box starts at 191, right of the list (10 + 175 wide), and its 761 width
            // ends at 952, inside the 960 client width.
            groupBox1.Location = new Point(191, 39);
            groupBox1.Margin = new Padding(0);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(0);
            groupBox1.Size = new Size(761, 530);
            groupBox1.TabStop = false;
            groupBox1.Text = "";
            #endregion

            #region cmboApplyPropertiesTo
            cmboApplyPropertiesTo.BackColor = Color.Transparent;
            cmboApplyPropertiesTo.Location = new Point(7, 584);
            cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new Size(288, 24);
            cmboApplyPropertiesTo.NonResizableFont = true;
            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            #endregion

            #region btnOK
            btnOK.Location = new Point(796, 585);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 22);
            btnOK.NonResizableFont = true;
            #endregion

            #region btnCancel
            btnCancel.Location = new Point(877, 585);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 22);
            btnCancel.NonResizableFont = true;
            #endregion

            Controls.Add(lstSettings);
            Controls.Add(groupBox1);
            Controls.Add(cmboApplyPropertiesTo);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsDirection()
        {
            // Non-Arabic forms keep the default direction set by the base form.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Every visible string passes through ArabizingFormText with its own number argument.
            TitleText = TcTextTranslation.ArabizingFormText("Technical Signals Settings", 4);
            btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;
            // Each item's key ends up in its Name, and LstSettings_CurCellChanged matches it
            // exactly against the switch labels, so a key change needs the same change there.
            AddNewWatchListToAvailableWatchlist("EditSignals", TcTextTranslation.ArabizingFormText("Edit Selected Signals", 5), Main.CurrentTheme.MarketAlarms_ActionsEdit_Image);
            AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("Columns Color", 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("AdvancedSettings", TcTextTranslation.ArabizingFormText("Advanced Settings", 44), Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
            // Selecting the first item opens the Edit Selected Signals page by default.
            lstSettings.SelectedIndex = 0;

            // Item order matters: the combo handler treats index 0 as Current and any other index
            // as All.
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.Current),
                TcTextTranslation.ArabizingFormText("only to this control", 87)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.All),
                TcTextTranslation.ArabizingFormText("to all by ticker control", 88)));
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Each X becomes Width minus control width minus old X, so it keeps the same gap from
            // the opposite edge. For example, with a width of 960 the list at X 10 and 175 wide
            // moves to 960 - 175 - 10 = 775.
            lstSettings.Location = new Point(Width - lstSettings.Size.Width - lstSettings.Location.X, lstSettings.Location.Y);
            groupBox1.Location = new Point(Width - groupBox1.Size.Width - groupBox1.Location.X, groupBox1.Location.Y);
            cmboApplyPropertiesTo.Location = new Point(Width - cmboApplyPropertiesTo.Size.Width - cmboApplyPropertiesTo.Location.X, cmboApplyPropertiesTo.Location.Y);
            btnOK.Location = new Point(Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
            btnCancel.Location = new Point(Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
        }

        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem tmp = new CustomListBoxItem();
            // Name carries the page key that the selection handler switches on, while Text is only
            // the translated label.
            tmp.Name = settingKey;
            tmp.Text = settingName;
            tmp.Image = img;
            lstSettings.Items.Add(tmp);
        }

        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // On the first selection all three pages are still null, so nothing is saved before
            // they are created.
            string selectedTab = e.Item.Name;
            groupBox1.Padding = new Padding(0);
            groupBox1.Margin = new Padding(0);

            //saves the information of the existing tabs
            if (editSelectedSignalsControl != null)
                editSelectedSignalsControl.GetProperties();
            if (columnsColorControl != null)
                columnsColorControl.GetProperties();
            if (generalSettingsControl != null)
                generalSettingsControl.GetProperties();

            //init and hide all the tabs
            editSelectedSignalsControl = GetEditSelectedSignalsControl();
            groupBox1.Controls.Add(editSelectedSignalsControl);
            editSelectedSignalsControl.ReloadProperties(Properties.VisibleSignals);
            editSelectedSignalsControl.Visible = false;

            columnsColorControl = GetColumnsColorControl();
            groupBox1.Controls.Add(columnsColorControl);
            columnsColorControl.SetProperties();
            columnsColorControl.Visible = false;

            generalSettingsControl = GetGeneralSettingsControl();
            groupBox1.Controls.Add(generalSettingsControl);
            generalSettingsControl.ReloadProperties();
            generalSettingsControl.Visible = false;

            // A key matching no case leaves all three pages hidden.
            switch (selectedTab)
            {
                case "EditSignals":
                    editSelectedSignalsControl.Visible = true;
                    // The shown page is reloaded again after becoming visible, so it displays the
                    // values just saved from every page.
                    editSelectedSignalsControl.ReloadProperties(Properties.VisibleSignals);
                    break;
                case "ColumnsColor":
                    columnsColorControl.Visible = true;
                    columnsColorControl.SetProperties();
                    break;
                case "AdvancedSettings":
                    generalSettingsControl.Visible = true;
                    generalSettingsControl.ReloadProperties();
                    break;
            }


        }
        /// <summary>
        /// Index 0 takes effect quietly. Any other index asks for confirmation first. On Yes, the
        /// current edits are saved into Properties, ApplyProperties becomes All and the
        /// dialog closes with OK.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.Current;
                return;
            }

            // On any answer but Yes, the combo goes back to index 0 and ApplyProperties keeps its
            // prior value.
            if (MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Confirm", 0),
                        "TC_Live_Msg_26",
                        TcTextTranslation.ArabizingFormText("Are you sure you want to apply to all by ticker control?", 85)),
                    this) != DialogResult.Yes)
            {
                // The combo is set back through SelectedIndexWithoutEvetns and then redrawn, so it
                // shows the first option again.
                cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                cmboApplyPropertiesTo.Refresh();
                return;
            }

            ApplyProperties = ApplyPropertiesTo.All;
            // BtnOK_Click is called directly so the pending page edits are saved into Properties
            // before the dialog closes.
            BtnOK_Click(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }

        private TechnicalSignals_EditSelectedSignals GetEditSelectedSignalsControl()
        {
            // The control is created at most once, and later calls hand back the same instance.
            if (editSelectedSignalsControl != null)
                return editSelectedSignalsControl;

            // The control is built over the shared Properties object and placed at 0,0 with the
            // group box's size, so it fills the host area.
            editSelectedSignalsControl = new TechnicalSignals_EditSelectedSignals(Properties);
            editSelectedSignalsControl.Padding = new Padding(0);
            editSelectedSignalsControl.Margin = new Padding(0);
            editSelectedSignalsControl.Location = new Point(0, 0);
            editSelectedSignalsControl.Size = groupBox1.Size;
            editSelectedSignalsControl.BackColor = Color.Transparent;

            return editSelectedSignalsControl;
        }
        private TechnicalSignalsColumnsColorControl GetColumnsColorControl()
        {
            // Same lazy pattern as the edit page: create once, fill the group box, and reuse.
            if (columnsColorControl != null)
                return columnsColorControl;
            columnsColorControl = new TechnicalSignalsColumnsColorControl(Properties);
            columnsColorControl.Padding = new Padding(0);
            columnsColorControl.Margin = new Padding(0);
            columnsColorControl.Location = new Point(0, 0);
            columnsColorControl.Size = groupBox1.Size;
            columnsColorControl.BackColor = Color.Transparent;

            return columnsColorControl;
        }
        private TechnicalSignalsGeneralSettingsControl GetGeneralSettingsControl()
        {
            // Same lazy pattern: create once, fill the group box, and reuse.
            if (generalSettingsControl != null)
                return generalSettingsControl;
            generalSettingsControl = new TechnicalSignalsGeneralSettingsControl(Properties);
            generalSettingsControl.Padding = new Padding(0);
            generalSettingsControl.Margin = new Padding(0);
            generalSettingsControl.Location = new Point(0, 0);
            generalSettingsControl.Size = groupBox1.Size;
            generalSettingsControl.BackColor = Color.Transparent;

            return generalSettingsControl;
        }

        #region Event Handling

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // save general settings (TechnicalSignals_EditSelectedSignals, TechnicalSignalsColumnsColorControl,
            // TechnicalSignalsGeneralSettingsControl)
            if (editSelectedSignalsControl != null)
                editSelectedSignalsControl.GetProperties();
            if (columnsColorControl != null)
                columnsColorControl.GetProperties();
            if (generalSettingsControl != null)
                generalSettingsControl.GetProperties();

            // Setting DialogResult on a modal form closes it and returns this result to
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // No page is saved here, though pages whose GetProperties already ran during tab
            // switches have pushed their values already.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Container components are released only on explicit disposal, before the base form
            // disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Text = "TechnicalSignalsPropertiesDialog";
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(960, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = "TechnicalSignalsPropertiesDialog";
            this.ShowIcon = false;
        
        }
    }
}
