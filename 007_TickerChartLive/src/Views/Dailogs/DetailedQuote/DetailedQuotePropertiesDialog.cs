/*
 * Modal dialog for editing a detailed-quote properties object, with a left-hand list of two
 * settings pages and a group box on the right that hosts the page chosen in the list. The
 * constructor builds the controls in code, fills the list and the apply-scope combo box, and
 * mirrors the layout for Arabic. Picking a list item creates both editor panels on first use,
 * passes each the dialog's current properties object, and shows only the chosen one. OK runs a
 * column authorization check before collecting values from both panels. Choosing "Restore
 * properties to default" in the combo box replaces the properties with a new default object and
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.DetailedQuote;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using TickerChartLive_Properties;
using ObtaRia;
namespace TickerChartLive.Views.Dailogs.DetailedQuote
{
    public class DetailedQuotePropertiesDialog : CustomDialogBox
    {
        private readonly global::System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

         /// <summary>
         /// Required method for Designer support - do not modify
         /// the contents of this method with the code editor.
         /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(710, 650);
            base.MaximizeBox = false;
            MaximumSize = new Size(1920, 1040);
            base.MinimizeBox = false;
            base.Name = "DetailedQuotePropertiesDialog";
            base.ShowIcon = false;
            Text = "Restore to default";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
        #region Internal

        /// <summary>
        /// The object handed in by the caller and passed to both editor panels; the
        /// restore-to-default path replaces it with a fresh instance, which callers then read back
        /// through Properties.
        /// </summary>
        private clsDetailedQuoteProperties detailedQuoteProperties;

        /// <summary>
        /// Scope chosen in the combo box; it starts as AllDetailedQuote and follows the combo
        /// selection, or takes the value from the restore dialog when that is confirmed.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties { get; set; }
        public clsDetailedQuoteProperties Properties
        {
            get { return detailedQuoteProperties; }
        }
        /// <summary>
        /// Selects a settings page by its list key ("_columns_" or "_advance_"); a name not in the
        /// list is ignored and leaves the current selection unchanged.
        /// </summary>
        public string CurrentTab { set 
            {
                if (lstSettings.Items.ContainsName(value))
                {
                    lstSettings.SelectedItem = lstSettings.Items[value];
                }
            }
        }
        #endregion

        #region Constructors

        public DetailedQuotePropertiesDialog(clsDetailedQuoteProperties properties)
        {
            // The order below matters: InitDesigner must create the controls before
            // SetControlsText, the tab list and the combo fill touch them, and UpdateLayout runs
            // last so it mirrors the final positions of every control.
            Log.SetContextFunctionName();
            AutoScaleMode = AutoScaleMode.None;
            // Set before the combo box is filled so the default scope matches combo index 0.
            ApplyProperties = ApplyPropertiesTo.AllDetailedQuote;
            StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            InitDesigner();
            // Resizing and the max/min buttons are switched off because every control position
            // below is absolute.
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            detailedQuoteProperties = properties;

            SetControlsText();
            InitAvailableSettingsTab();
            FillApplyPropertiesToOptions();
            UpdateLayout();
        }
        #endregion

        #region Private

        private CustomListBox lstSettings;
        private CustomGroupBox grpSettings;
        private CustomComboBox cmboApplyPropertiesTo;
        private CustomButton btnOK;
        private CustomButton btnCancel;
        /// <summary>
        /// Lays out a fixed 710-wide form: list at x 8 and 175 wide, group box at x 189 and 511
        /// wide (right edge 700), and the bottom row at y = 37 + 560 + 18 = 615, with Cancel at 625
        /// so its right edge also meets 700.
        /// </summary>
        private void InitDesigner()
        {
            lstSettings = new CustomListBox();
            grpSettings = new CustomGroupBox();
            cmboApplyPropertiesTo = new CustomComboBox(null);
            btnOK = new CustomButton();
            btnCancel = new CustomButton();
            SuspendLayout();
            lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            lstSettings.BorderStyle = BorderStyle.None;
            lstSettings.ItemWidth = 0;
            lstSettings.Location = new Point(8, 37);
            lstSettings.MultiSelect = false;
            lstSettings.Padding = new Padding(4);
            lstSettings.SelectedIndex = -1;
            lstSettings.SelectedItem = null;
            lstSettings.ShowTick = false;
            lstSettings.ShowVerticalScroll = true;
            lstSettings.Size = new Size(175, 560);
            lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;
            lstSettings.ItemSelected += LstSettings_CurCellChanged;
            grpSettings.BackColor = Color.Transparent;
            grpSettings.FlatStyle = FlatStyle.Flat;
            grpSettings.Location = new Point(189, 37);
            grpSettings.Margin = new Padding(0);
            grpSettings.Padding = new Padding(0);
            grpSettings.Size = new Size(511, 560);
            grpSettings.TabStop = false;
            cmboApplyPropertiesTo.BackColor = Color.Transparent;
            // Bottom-row positions depend on grpSettings.Bottom, so the group box location and
            // size must be set before these lines.
            cmboApplyPropertiesTo.Location = new Point(8, grpSettings.Bottom + 18);
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new Size(288, 24);
            cmboApplyPropertiesTo.NonResizableFont = true;
            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            btnOK.Size = new Size(75, 22);
            btnOK.Location = new Point(544, grpSettings.Bottom + 18);
            btnOK.NonResizableFont = true;
            btnOK.Click += BtnOK_Click;
            btnCancel.Location = new Point(625, grpSettings.Bottom + 18);
            btnCancel.Size = new Size(75, 22);
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancel_Click;
            Controls.Add(lstSettings);
            Controls.Add(grpSettings);
            Controls.Add(cmboApplyPropertiesTo);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            ResumeLayout(false);
            PerformLayout();

        }
        private void SetControlsText()
        {
            // Each string is passed with a numeric id alongside its English text.
            TitleText = TcTextTranslation.ArabizingFormText("Detailed Quote Properties", 2);
            btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }
        /// <summary>
        /// For Arabic, reflects each top-level control horizontally: new left = Width - control
        /// width - old left; for a 710-wide form the list at left 8 with width 175 moves to 710 -
        /// 175 - 8 = 527.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
            foreach (Control current in Controls)
            {
                current.Location = new Point(Width - current.Width - current.Left, current.Top);
            }

        }
        private void InitAvailableSettingsTab()
        {
            // The keys given here are the names that LstSettings_CurCellChanged and CurrentTab
            // compare against.
            AddSettingsTab("_columns_", TcTextTranslation.ArabizingFormText("Columns", 0), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddSettingsTab("_advance_", TcTextTranslation.ArabizingFormText("Advance setting", 25), Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
            // Selects the first page so the dialog opens on the columns page.
            lstSettings.SelectedIndex = 0;
        }
        private void FillApplyPropertiesToOptions()
        {
            // Item order must match the index checks in
            // CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged: 0 is all, 1 is toolbar,
            // anything else is the restore path.
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllDetailedQuote), TcTextTranslation.ArabizingFormText("Apply properties to all DetailedQuote", 39)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ToolBarDetailedQuote), TcTextTranslation.ArabizingFormText("Apply properties to only toolbar DetailedQuote", 40)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("RestorePropertiestoDefault", TcTextTranslation.ArabizingFormText("Restore properties to default", 88)));
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }
        private void AddSettingsTab(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem value = new CustomListBoxItem
            {
                Name = settingKey,
                Text = settingName,
                Image = img
            };
            lstSettings.Items.Add(value);
        }
        #region DetailedQuote Settings
        private DetailedQuoteColumnsPropertiesControl columnsPropertiesControl;
        /// <summary>
        /// Created once and reused; it is sized to fill grpSettings and is built with the
        /// properties object held at the time of its first call.
        /// </summary>
        private DetailedQuoteColumnsPropertiesControl GetColumnsPropertiesControl()
        {
            return columnsPropertiesControl ?? (columnsPropertiesControl = new DetailedQuoteColumnsPropertiesControl(detailedQuoteProperties)
            {
                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(0, 0),
                Size = grpSettings.Size,
                BackColor = Color.Transparent
            });
        }
        private DetailedQuoteAdvanceFormatControl advanceFormatControl;
         private DetailedQuoteAdvanceFormatControl GetAdvanceFormatControl()
        {
            return advanceFormatControl ?? (advanceFormatControl = new DetailedQuoteAdvanceFormatControl(detailedQuoteProperties)
            {
                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(0, 0),
                Size = grpSettings.Size,
                BackColor = Color.Transparent
            });
        }
        #endregion

        /// <summary>
        /// GetProperties is first called on any panel that already exists, then both panels are
        /// placed in the group box and hidden, and only the one whose key matches is shown; an
        /// unknown key leaves both hidden.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string name = e.Item.Name;
            grpSettings.Padding = new Padding(0);
            grpSettings.Margin = new Padding(0);
            if (columnsPropertiesControl != null)
            {
                columnsPropertiesControl.GetProperties();
            }
            if (advanceFormatControl != null)
            {
                advanceFormatControl.GetProperties();
            }
            grpSettings.Controls.Add(GetColumnsPropertiesControl());
            grpSettings.Controls.Add(GetAdvanceFormatControl());
            columnsPropertiesControl.Visible = false;
            advanceFormatControl.Visible = false;
            if (name == "_columns_")
            {
                columnsPropertiesControl.Visible = true;
                // The columns page reloads its display from the properties each time it is shown.
                columnsPropertiesControl.ReloadProperties();
                return;
            }
            if (name != "_advance_")
            {
                return;
            }
            advanceFormatControl.Visible = true;
            advanceFormatControl.GetProperties();
        }
        /// <summary>
        /// Indices 0 and 1 only change the scope; any other index opens the restore dialog.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.AllDetailedQuote;
                return;
            }
            if (cmboApplyPropertiesTo.SelectedIndex == 1)
            {
                ApplyProperties = ApplyPropertiesTo.ToolBarDetailedQuote;
                return;
            }
            RestorePropertiestoDefaultDialog restorePropertiestoDefaultDialog = new RestorePropertiestoDefaultDialog();
            // If the restore dialog is not confirmed, the scope and the combo box go back to index
            // 0 without raising this handler again.
            if (restorePropertiestoDefaultDialog.ShowDialog() != DialogResult.OK)
            {
                ApplyProperties = ApplyPropertiesTo.AllDetailedQuote;
                cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                cmboApplyPropertiesTo.Refresh();
                return;
            }
            // Confirming discards every edit by swapping in a new default properties object and
            // closes this dialog with OK, using the scope the restore dialog returned.
            clsDetailedQuoteProperties properties = new clsDetailedQuoteProperties();
            detailedQuoteProperties = properties;
            ApplyProperties = restorePropertiestoDefaultDialog.ApplyProperties;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The authorization check runs only when the columns page has been created; it blocks
            // only if the visible columns are not all authorized and the user also lacks the
            // non-basic-columns feature.
            if (columnsPropertiesControl != null)
            {
                UnAuthorizedFeatureReason reason;
                if (!AvailableColumnsService.Instance.IsColumnsAuthorized(columnsPropertiesControl.GetVisibleColumns()) && !AuthorizationService.Instance.IsAuthorized(FeatureType.Open_DetailedQuote_NoneBasicColumns, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Open_DetailedQuote_NoneBasicColumns, this, reason);
                    // Returning without setting DialogResult keeps the dialog open so the user can
                    // change the columns.
                    return;
                }
                columnsPropertiesControl.GetProperties();
            }
            if (advanceFormatControl != null)
            {
                advanceFormatControl.GetProperties();
            }
            // Values are collected from both created panels before OK is set, so the caller reads
            // the final values through Properties.
            DialogResult = DialogResult.OK;
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
