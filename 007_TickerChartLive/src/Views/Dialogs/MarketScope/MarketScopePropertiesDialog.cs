/*
 * Shows a fixed-size dialog for editing market scope properties. A list on the left picks one of
 * four settings pages. Each page is a panel control, built on first use around the shared
 * Properties object and shown inside the group box on the right. The constructor builds the
 * controls in code, sets their texts, fills the list and the apply-to combo, and mirrors the
 * layout for Arabic. Switching pages runs GetProperties on every panel built so far, then
 * refreshes all of them and shows only the chosen one; OK runs the same GetProperties pass before
 * returning DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.MarketScope;
using ObtaRia;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.MarketScope
{
    public partial class MarketScopePropertiesDialog : CustomDialogBox
    {
        #region Fields
        // --------------------------------------------------
        // fields
        // --------------------------------------------------
        private MarketScopeEditSelectedActionsControl ctrMarketScopeEditSelectedActions;
        /// <summary>
        /// Each panel field stays null until its page is first needed. The matching Get method then
        /// creates the panel once and returns that same instance on later calls, so the null checks
        /// before GetProperties skip pages that were never built.
        /// </summary>
        private MarketScopeActionsColorControl ctrMarketScopeActionsColor;
        /// <summary>
        /// Panel for the "WatchListMangerHeader" list key; unlike the other three panels it is
        /// refreshed with SetProperties instead of ReloadProperties.
        /// </summary>
        private MarketScopeColumnsColorControl ctrProperties_WatchListMangerHeaderColor;
        /// <summary>
        /// Panel for the "GeneralSettings" list key.
        /// </summary>
        private MarketScopeGeneralSettingsControl ctrMarketScopeGeneralSettings;
        #endregion

        #region Properties
        // --------------------------------------------------
        // properties
        // --------------------------------------------------

        /// <summary>
        /// Apply Properties To (Current, New)
        /// </summary>
        public ApplyPropertiesTo ApplyProperties { get; set; }

        /// <summary>
        /// Market Scope properties
        /// </summary>
        public clsMarketScopeProperties Properties { get; private set; }
        #endregion

        #region Constructors & Destructors
        // --------------------------------------------------
        //
        // Constructors & Destructors
        //
        // --------------------------------------------------
        /// <summary>
        /// Property dialog
        /// </summary>
        public MarketScopePropertiesDialog(clsMarketScopeProperties properties)
        {
            //
            // Required for Windows Form Designer support
            //
            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            InitializeComponent();
            // After Windows Form Designer support
            InitDesigner();

            // UpdateLayout computes the mirrored positions once, from the width at construction,
            // so keeping the dialog a fixed size keeps those positions valid.
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Set before setControlsProperties, because every panel created on a list selection
            // receives this object in its constructor.
            Properties = properties;
            // Matches combo index 0, which setControlsProperties selects.
            ApplyProperties = ApplyPropertiesTo.Current;

            // UpdateLayout runs last so that it mirrors the positions InitDesigner assigned;
            // running it a second time would flip every X back, since Width - w - (Width - w - x)
            // = x.
            SetControlsDirection();
            SetControlsText();
            setControlsProperties();
            UpdateLayout();
        }
        #endregion

        #region Initialization
        // --------------------------------------------------
        //
        // Initialization
        //
        // --------------------------------------------------
        private void InitDesigner()
        {
            // The controls are created here rather than in InitializeComponent, which only sizes
            // and styles the form. Their handlers are wired before any items are added, so later
            // selections go through them.
            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += btnOK_Click;
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += btnCancel_Click;
            this.grpSettingsContainer = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            // ItemSelected drives page switching in lstSettings_CurCellChanged, which reads the
            // selected item's Name as the page key.
            this.lstSettings.ItemSelected += lstSettings_CurCellChanged;
            this.SuspendLayout();
            // 
            // lbl_ApplyPropertiesTo
            // 
            this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            // These are left-to-right coordinates; in Arabic, UpdateLayout mirrors every X across
            // the form width.
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 584);
            this.cmboApplyPropertiesTo.Name = "lbl_ApplyPropertiesTo";
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
            this.cmboApplyPropertiesTo.TabIndex = 33;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            // This handler can replace Properties and close the dialog; see
            // CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            // OK and Cancel sit side by side on the bottom row: OK spans x 546–621 and Cancel
            // 627–702, sharing the group box's right edge (191 + 511 = 702).
            this.btnOK.TabIndex = 31;
            this.btnOK.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.NonResizableFont = true;
            // 
            // grpSettingsContainer
            // 
            this.grpSettingsContainer.BackColor = System.Drawing.Color.Transparent;
            this.grpSettingsContainer.FlatStyle = FlatStyle.Flat;
            // The group box starts at x 191, 6 pixels right of the list's right edge (10 + 175 =
            // 185). Both share top 39 and height 530, and each settings panel is sized to this
            // box.
            this.grpSettingsContainer.Location = new System.Drawing.Point(191, 39);
            this.grpSettingsContainer.Margin = new System.Windows.Forms.Padding(0);
            this.grpSettingsContainer.Name = "grpSettingsContainer";
            this.grpSettingsContainer.Padding = new System.Windows.Forms.Padding(0);
            this.grpSettingsContainer.Size = new System.Drawing.Size(511, 530);
            this.grpSettingsContainer.TabIndex = 29;
            this.grpSettingsContainer.TabStop = false;
            this.grpSettingsContainer.Text = "Settings";
            // 
            // lstSettings
            //
            this.lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new System.Drawing.Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = "lstSettings";
            this.lstSettings.Padding = new System.Windows.Forms.Padding(4);
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            // The list height matches the group box, so the two columns line up above the combo
            // and buttons at y 584–585.
            this.lstSettings.Size = new System.Drawing.Size(175, 530);
            this.lstSettings.TabIndex = 28;
            this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            // 
            // MarketScopePropertiesDialog
            // 
            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpSettingsContainer);
            this.Controls.Add(this.lstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Language Support / Right To Left
        // --------------------------------------------------
        //
        // Language Support / Right To Left
        //
        // --------------------------------------------------
        private void SetControlsDirection()
        {
			// Only the Arabic UI flips reading order; every other language keeps the form's
			// default direction.
			if(!GlobalFlags.IsArabic) return;
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		}

        private void SetControlsText()
        {
            // Each caption goes through ArabizingFormText with the English text and a number.
            // Captions are set once here and are not refreshed later.
            TitleText = TcTextTranslation.ArabizingFormText("Market Scope", 29);
            btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void setControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;

            // The first argument becomes the item's Name and must match a case label in
            // lstSettings_CurCellChanged; a key with no matching case would leave every panel
            // hidden.
            AddNewWatchListToAvailableWatchlist("Alerts", TcTextTranslation.ArabizingFormText("Actions Settings", 30), Main.CurrentTheme.MarketAlarms_ActionsEdit_Image);
            AddNewWatchListToAvailableWatchlist("WatchListManager", TcTextTranslation.ArabizingFormText("Color Settings", 31), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            // The key spelling "WatchListMangerHeader" is the one the switch tests, so both places
            // must change together.
            AddNewWatchListToAvailableWatchlist("WatchListMangerHeader", TcTextTranslation.ArabizingFormText("Manager Columns Color Settings", 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("GeneralSettings", TcTextTranslation.ArabizingFormText("General Settings", 44), Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
            // Index 0 is the "Alerts" item, so the actions page is the one chosen first whenever
            // this assignment raises ItemSelected.
            lstSettings.SelectedIndex = 0;

            // combo box items
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.Current), TcTextTranslation.ArabizingFormText("This window only", 87)));
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("New Users", TcTextTranslation.ArabizingFormText("New accounts", 88)));
            // Index 0 leaves ApplyProperties at Current, the value the constructor set.
            this.cmboApplyPropertiesTo.SelectedIndex = 0;
        }
        #endregion

        #region UpdateLayout
        // --------------------------------------------------
        //
        // UpdateLayout
        //
        // --------------------------------------------------
        private void UpdateLayout()
        {
            // Mirroring applies only in Arabic, where x becomes Width - width - x. For example,
            // with a form Width of 720, lstSettings (x 10, width 175) moves to 535 and the group
            // box (x 191, width 511) moves to 18, so the list ends up on the right.
            if(!GlobalFlags.IsArabic) return;
            this.lstSettings.Location = new System.Drawing.Point(base.Width - lstSettings.Size.Width - lstSettings.Location.X, lstSettings.Location.Y);
            this.grpSettingsContainer.Location = new System.Drawing.Point(base.Width - grpSettingsContainer.Size.Width - grpSettingsContainer.Location.X, grpSettingsContainer.Location.Y);
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(base.Width - cmboApplyPropertiesTo.Size.Width - cmboApplyPropertiesTo.Location.X, cmboApplyPropertiesTo.Location.Y);
            this.btnOK.Location = new System.Drawing.Point(base.Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
            this.btnCancel.Location = new System.Drawing.Point(base.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
        }
        #endregion

        #region AddNewWatchListToAvailableWatchlist
        // --------------------------------------------------
        //
        // AddNewWatchListToAvailableWatchlist
        //
        // --------------------------------------------------
        private void AddNewWatchListToAvailableWatchlist(string availableWatchListKeyStr, string availableWatchListNameStr,
                                                         Image img)
        {
            // Failures while building an item are logged and swallowed, so the list can end up
            // with fewer than four pages without the constructor throwing.
            try
            {
                CustomListBoxItem listBoxItem = new CustomListBoxItem();
                // Name is the page key read back in lstSettings_CurCellChanged; Text is only what
                // the user sees.
                listBoxItem.Name = availableWatchListKeyStr;
                listBoxItem.Text = availableWatchListNameStr;
                listBoxItem.Image = img;

                lstSettings.Items.Add(listBoxItem);
            }
            catch (Exception exception)
            {
                // if there is an error , write it to log.
                ServerLogger.Instance.LogError(exception);
            }
        }
        #endregion

        #region lstSettings_CurCellChanged
        // --------------------------------------------------
        //
        // lstSettings_CurCellChanged
        //
        // --------------------------------------------------
        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // This is the key set as the item's Name in AddNewWatchListToAvailableWatchlist.
                string settingKey = e.Item.Name;

                // Padding and margin are reset to zero on every switch, so panels placed at (0, 0)
                // at the box's full size fill it exactly.
                this.grpSettingsContainer.Padding = new Padding(0);
                this.grpSettingsContainer.Margin = new Padding(0);
                // GET CURRENCT CONTROL PROPERTIES
                if (ctrMarketScopeEditSelectedActions != null)
                {
                    // GetProperties runs on each panel created so far, before the reload calls
                    // below run on it. This is the same pass btnOK_Click makes; pages never built
                    // are still null and are skipped.
                    ctrMarketScopeEditSelectedActions.GetProperties();
                }
                if (ctrMarketScopeActionsColor != null)
                {
                    ctrMarketScopeActionsColor.GetProperties();
                }
                if (ctrProperties_WatchListMangerHeaderColor != null)
                {
                    ctrProperties_WatchListMangerHeaderColor.GetProperties();
                }
                if (ctrMarketScopeGeneralSettings != null)
                {
                    ctrMarketScopeGeneralSettings.GetProperties();
                }

                // ALERTS
                ctrMarketScopeEditSelectedActions = GetAlarms();
                // After its first call, GetAlarms returns the cached panel, so the same instance
                // is added to the group box, reloaded and hidden on every switch. Only the first
                // switch creates it.
                this.grpSettingsContainer.Controls.Add(ctrMarketScopeEditSelectedActions);
                ctrMarketScopeEditSelectedActions.ReloadProperties();
                ctrMarketScopeEditSelectedActions.Visible = false;

                // WATCHLIST
                ctrMarketScopeActionsColor = GetWatchListsMangersColor();
                this.grpSettingsContainer.Controls.Add(ctrMarketScopeActionsColor);
                ctrMarketScopeActionsColor.ReloadProperties();
                ctrMarketScopeActionsColor.Visible = false;

                // The header-color panel is refreshed with SetProperties, where the other three
                // use ReloadProperties.
                ctrProperties_WatchListMangerHeaderColor = GetWatchListMangerHeaderColor();
                this.grpSettingsContainer.Controls.Add(ctrProperties_WatchListMangerHeaderColor);
                ctrProperties_WatchListMangerHeaderColor.SetProperties();
                ctrProperties_WatchListMangerHeaderColor.Visible = false;

                // GENERAL SETTINGS
                ctrMarketScopeGeneralSettings = GetGeneralSettingsControl();
                this.grpSettingsContainer.Controls.Add(ctrMarketScopeGeneralSettings);
                ctrMarketScopeGeneralSettings.ReloadProperties();
                ctrMarketScopeGeneralSettings.Visible = false;

                // SHOW RESPECTIVE CONTROL 
                switch (settingKey)
                {
                    // Only the panel whose key matches is made visible and refreshed a second
                    // time; with an unknown key all four stay hidden.
                    case "Alerts":
                        // CUSTOMIZE ALERTS PROPERTIES
                        ctrMarketScopeEditSelectedActions.Visible = true;
                        ctrMarketScopeEditSelectedActions.ReloadProperties();
                        break;

                    case "WatchListManager":
                        // CUSTOMIZE WATCHLIST COLOR
                        ctrMarketScopeActionsColor.Visible = true;
                        ctrMarketScopeActionsColor.ReloadProperties();
                        break;

                    case "WatchListMangerHeader":
                        // CUSTOMIZE WATCHLIST COLUMN COLORS
                        ctrProperties_WatchListMangerHeaderColor.Visible = true;
                        ctrProperties_WatchListMangerHeaderColor.SetProperties();
                        break;

                    case "GeneralSettings":
                        // CUSTOMIZE GENERAL SETTINGS
                        ctrMarketScopeGeneralSettings.Visible = true;
                        ctrMarketScopeGeneralSettings.ReloadProperties();
                        break;
                }
            }
            catch (Exception exception)
            {
                // if there is an error , write it to log.
                ServerLogger.Instance.LogError(exception);
            }
        }
        #endregion

        #region Events

        #region CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged
        /// <summary>
        /// Keeps the properties for this window, or after confirmation resets them to defaults for new users and closes the dialog.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "This window only": ApplyProperties becomes Current and the dialog stays
            // open.
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.Current;
                return;
            }

            // show warning
            var result=MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Warning", 0), "", TcTextTranslation.ArabizingFormText("All the new user will get the same default theme. Continue?", 85)), this, false);
            // Any answer other than Yes returns the combo to index 0 without raising this handler
            // again, so ApplyProperties keeps its value.
            if (result != DialogResult.Yes)
            {
                this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                this.cmboApplyPropertiesTo.Refresh();
                return;
            }

            // On confirmation, Properties becomes a new clsMarketScopeProperties and the dialog
            // closes with OK at once, without the GetProperties pass that btnOK_Click runs.
            Properties = new clsMarketScopeProperties();
            DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region GetAlarms
        /// <summary>
        /// Creates the actions panel only once, bound to the Properties object in place at that
        /// moment. It sits at (0, 0) with no padding and takes the group box size of 511 x 530;
        /// later calls return the same instance.
        /// </summary>
        private MarketScopeEditSelectedActionsControl GetAlarms()
        {
            if (ctrMarketScopeEditSelectedActions != null) return ctrMarketScopeEditSelectedActions;
            ctrMarketScopeEditSelectedActions = new MarketScopeEditSelectedActionsControl(Properties);
            ctrMarketScopeEditSelectedActions.Padding = new Padding(0);
            ctrMarketScopeEditSelectedActions.Margin = new Padding(0);
            ctrMarketScopeEditSelectedActions.Location = new System.Drawing.Point(0, 0);
            ctrMarketScopeEditSelectedActions.Size = grpSettingsContainer.Size;
            ctrMarketScopeEditSelectedActions.BackColor = System.Drawing.Color.Transparent;
            return ctrMarketScopeEditSelectedActions;
        }
        #endregion

        #region GetWatchListsMangersColor
        /// <summary>
        /// Same lazy pattern as GetAlarms: built once with the current Properties object, sized to
        /// the group box, then reused.
        /// </summary>
        private MarketScopeActionsColorControl GetWatchListsMangersColor()
        {
            if (ctrMarketScopeActionsColor != null) return ctrMarketScopeActionsColor;
            ctrMarketScopeActionsColor = new MarketScopeActionsColorControl(Properties);
            ctrMarketScopeActionsColor.Padding = new Padding(0);
            ctrMarketScopeActionsColor.Margin = new Padding(0);
            ctrMarketScopeActionsColor.Location = new System.Drawing.Point(0, 0);
            ctrMarketScopeActionsColor.Size = grpSettingsContainer.Size;
            ctrMarketScopeActionsColor.BackColor = System.Drawing.Color.Transparent;
            return ctrMarketScopeActionsColor;
        }
        #endregion

        #region GetWatchListMangerHeaderColor
        /// <summary>
        /// Same lazy pattern as GetAlarms, for the panel shown under the "WatchListMangerHeader"
        /// key.
        /// </summary>
        private MarketScopeColumnsColorControl GetWatchListMangerHeaderColor()
        {
            if (ctrProperties_WatchListMangerHeaderColor != null) return ctrProperties_WatchListMangerHeaderColor;
            ctrProperties_WatchListMangerHeaderColor = new MarketScopeColumnsColorControl(Properties);
            ctrProperties_WatchListMangerHeaderColor.Padding = new Padding(0);
            ctrProperties_WatchListMangerHeaderColor.Margin = new Padding(0);
            ctrProperties_WatchListMangerHeaderColor.Location = new System.Drawing.Point(0, 0);
            ctrProperties_WatchListMangerHeaderColor.Size = grpSettingsContainer.Size;
            ctrProperties_WatchListMangerHeaderColor.BackColor = System.Drawing.Color.Transparent;
            return ctrProperties_WatchListMangerHeaderColor;
        }
        #endregion

        #region GetGeneralSettingsControl
        /// <summary>
        /// Same lazy pattern as GetAlarms, for the panel shown under the "GeneralSettings" key.
        /// </summary>
        private MarketScopeGeneralSettingsControl GetGeneralSettingsControl()
        {
            if (ctrMarketScopeGeneralSettings != null) return ctrMarketScopeGeneralSettings;
            ctrMarketScopeGeneralSettings = new MarketScopeGeneralSettingsControl(Properties);
            ctrMarketScopeGeneralSettings.Padding = new Padding(0);
            ctrMarketScopeGeneralSettings.Margin = new Padding(0);
            ctrMarketScopeGeneralSettings.Location = new System.Drawing.Point(0, 0);
            ctrMarketScopeGeneralSettings.Size = grpSettingsContainer.Size;
            ctrMarketScopeGeneralSettings.BackColor = System.Drawing.Color.Transparent;
            return ctrMarketScopeGeneralSettings;
        }
        #endregion

        #region btnOK_Click
        /// <summary>
        /// btnOK_Click
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // GET CURRENCT CONTROL PROPERTIES
            if (ctrMarketScopeEditSelectedActions != null)
            {
                // This is the same GetProperties pass as in lstSettings_CurCellChanged, so the
                // page on screen, and any page opened earlier, is read once more before closing.
                ctrMarketScopeEditSelectedActions.GetProperties();
            }
            if (ctrMarketScopeActionsColor != null)
            {
                ctrMarketScopeActionsColor.GetProperties();
            }
            if (ctrProperties_WatchListMangerHeaderColor != null)
            {
                ctrProperties_WatchListMangerHeaderColor.GetProperties();
            }
            if (ctrMarketScopeGeneralSettings != null)
            {
                ctrMarketScopeGeneralSettings.GetProperties();
            }

            // Setting DialogResult on a form shown with ShowDialog closes it and hands OK to the
            // caller, which can then read Properties and ApplyProperties.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region btnCancel_Click
        /// <summary>
        /// btnCancel_Click
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel skips the GetProperties pass and only returns DialogResult.Cancel;
            // GetProperties calls made during earlier page switches have already run.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #endregion
    }
}
