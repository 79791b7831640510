/*
 * Builds and runs a settings panel where the user picks which market watch columns a detailed
 * quote tooltip shows, in what order, how many columns it uses, and whether tooltips and financial
 * indicators are on. The constructor creates the controls in code, applies translated text, theme
 * images and right-to-left mirroring, then loads values from the properties object it was given.
 * Columns move between a category-filtered available list and an ordered selected list, and two
 * name lists remember the moves made since construction so that refiltering stays consistent.
 * GetProperties copies the selected order and the control values back into the same properties
 * object, and the tooltip checkbox enables or disables every other editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    public class ApplicationMarketWatchInstantDetailedSettingsControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Properties object shared by the whole control: SetProperties reads it once during
        /// construction and GetProperties writes the edited values back into the same instance.
        /// </summary>
        private clsApplicationProperties_MarketWatch_InstantDetailedQuote _properties;

        /// <summary>
        /// lstAvailableCompanies shows the columns that can still be chosen, but only those of the
        /// category picked in the combo box. lstSelectedCompanies shows the chosen columns, and
        /// their order there is the order GetProperties saves.
        /// </summary>
        internal CustomListBox lstAvailableCompanies;
        internal CustomListBox lstSelectedCompanies;
        internal CustomTextButton btnMoveDown;
        internal CustomTextButton btnMoveUp;
        internal CustomLabel lblNumberOfColumns;
        internal CustomCheckBox chkEnableToolTip;
        internal CustomCheckBox chkShowIndicators;
        internal CustomLabel lblAvailableCompanies;
        internal CustomLabel lblCompaniesOrder;
        internal FlatAutoHideToolbarItem btnAddCompany;
        internal FlatAutoHideToolbarItem btnRemoveCompany;
        internal CustomTextButton btnSelectAllSelectedColumns;
        internal CustomComboBox cmboColumnsCategories;
        internal CustomHorizentalSeparator CustomHorizentalSeparator1;
        internal CustomNumericUpDown txtNumberOfColumns;

        /// <summary>
        /// Column catalogue loaded once by FillAllAvailableCategories. It is null until then, and
        /// FillAvailableColumns and IsColumnBelongToCategory read it on every refill and lookup.
        /// </summary>
        private AvailableColumnInfo[] _availableColumnsFields;
        /// <summary>
        /// Names put into the selected list by MoveColumnToSelectedListed. FillAvailableColumns
        /// skips these when they were not visible originally, so a newly chosen column does not
        /// reappear among the available ones.
        /// </summary>
        private readonly List<string> _addedColumnsToAvailableList;

        /// <summary>
        /// Names taken out of the selected list by RemoveColumnFromSelectedListed.
        /// FillAvailableColumns shows an originally visible column only when its name is here, so a
        /// removed column becomes available again.
        /// </summary>
        private readonly List<string> _addedColumnsToSelectedList;

        #endregion

        // ---------------------------------------------------
        #region Constructors

        public ApplicationMarketWatchInstantDetailedSettingsControl(clsApplicationProperties_MarketWatch_InstantDetailedQuote Properties)
        {
            // Both tracking lists are created before the try block, so they exist even if a later
            // initialisation step throws and is only logged.
            _addedColumnsToAvailableList = new List<string>();
            _addedColumnsToSelectedList = new List<string>();
            try
            {
                // Set All Controls Auto Scale Disabled To Allow Arabic Support In This Control
                AutoScaleMode = AutoScaleMode.None;

                // InitializeComponent sets the 580 by 430 size and InitDesigner creates the child
                // controls. Both must run before anything touches a control or reads Width.
                InitializeComponent();
                InitDesigner();
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint, true);

                // The properties are stored before SetProperties, which reads them to fill the
                // lists and set the editors.
                _properties = Properties;

                SetControlsDirection();
                SetControlsText();
                setControlsProperties();

                // SetProperties fills the lists and values. UpdateLayout runs last so it mirrors
                // the final design positions, and it must run only once, because a second pass
                // would flip every control back.
                SetProperties();
                UpdateLayout();
            }
            catch (Exception ex)
            {
                // Any failure during construction is only logged, so the control can come up
                // partly initialised.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        // ---------------------------------------------------
        #region Private Methods

        private void InitDesigner()
        {
            // Creates every child control in code and hooks its events first, so later property
            // assignments, such as setting Checked on the tooltip checkbox, already reach the
            // handlers. The positions set here are left-to-right design coordinates that
            // UpdateLayout may mirror.
            try
            {
                lstAvailableCompanies = new CustomListBox();
                lstAvailableCompanies.ItemDoubleClicked += lstAvailableCompanies_CellDoubleClick;
                lstSelectedCompanies = new CustomListBox();
                lstSelectedCompanies.ItemDoubleClicked += lstSelectedCompanies_CellDoubleClick;
                btnMoveDown = new CustomTextButton();
                // The move buttons react to MouseDown rather than a click, so the item moves as
                // soon as the button is pressed.
                btnMoveDown.MouseDown += btnMoveDown_Click;
                btnMoveUp = new CustomTextButton();
                btnMoveUp.MouseDown += btnMoveUp_Click;
                lblAvailableCompanies = new CustomLabel();
                chkEnableToolTip = new CustomCheckBox();
                chkEnableToolTip.CheckedChanged += chkEnableToolTip_CheckedChanged;
                lblNumberOfColumns = new CustomLabel();
                lblCompaniesOrder = new CustomLabel();
                btnAddCompany = new FlatAutoHideToolbarItem();
                btnAddCompany.Click += btnAddCompany_Click;
                btnRemoveCompany = new FlatAutoHideToolbarItem();
                btnRemoveCompany.Click += btnRemoveCompany_Click;
                btnSelectAllSelectedColumns = new CustomTextButton();
                btnSelectAllSelectedColumns.ButtonClicked += btnSelectAllSelectedColumns_ButtonClicked;
                // Selecting a category refills the available list through the SelectedIndexChanged
                // handler.
                cmboColumnsCategories = new CustomComboBox(null);
                cmboColumnsCategories.ComboBox_SelectedIndexChanged += cmboColumnsCategories_OnComboBoxSelectedIndexChanged;
                CustomHorizentalSeparator1 = new CustomHorizentalSeparator();
                txtNumberOfColumns = new CustomNumericUpDown();
                chkShowIndicators = new CustomCheckBox();

                // Layout is suspended while dozens of properties change and resumed once at the
                // end, with a single PerformLayout.
                SuspendLayout();

                // 
                // chkEnableToolTip
                // 
                chkEnableToolTip.AutoSize = true;
                chkEnableToolTip.BackColor = Color.Transparent;
                chkEnableToolTip.Location = new Point(30, 8);
                chkEnableToolTip.Name = "EnableToolTip_MarketWatch_StocksQuote";
                chkEnableToolTip.Size = new Size(96, 18);
                chkEnableToolTip.TabIndex = 16;
                chkEnableToolTip.Text = "Enable ToolTip";
                chkEnableToolTip.NonResizableFont = true;
                // 
                // chkShowIndicators
                // 
                chkShowIndicators.AutoSize = true;
                chkShowIndicators.BackColor = Color.Transparent;
                chkShowIndicators.Location = new Point(310, 8);
                chkShowIndicators.Size = new Size(96, 18);
                chkShowIndicators.NonResizableFont = true;
                // 
                // lblNumberOfColumns
                // 
                lblNumberOfColumns.AutoSize = true;
                lblNumberOfColumns.BackColor = Color.Transparent;
                lblNumberOfColumns.Location = new Point(30, 42);
                lblNumberOfColumns.Name = "NumberOfColumns_MarketWatch_StocksQuote";
                lblNumberOfColumns.Size = new Size(96, 18);
                lblNumberOfColumns.TabIndex = 16;
                lblNumberOfColumns.Text = "Number Of Columns";
                lblNumberOfColumns.NonResizableFont = true;
                // 
                // txtNumberOfColumns
                // 
                txtNumberOfColumns.BackColor = Color.Transparent;
                txtNumberOfColumns.Location = new Point(170, 39);
                // The user can choose from 1 to 8 columns. The default of 4 is replaced by the
                // stored value in SetProperties.
                txtNumberOfColumns.MaxValue = 8;
                txtNumberOfColumns.Step = 1;
                txtNumberOfColumns.MinValue = 1;
                txtNumberOfColumns.Name = "txtNumberOfColumns";
                txtNumberOfColumns.NumValue = 4;
                txtNumberOfColumns.Size = new Size(60, 23);
                txtNumberOfColumns.TabIndex = 9;
                txtNumberOfColumns.Text = "txtNumberOfColumns";
                // 
                // CustomHorizentalSeparator1
                // 
                CustomHorizentalSeparator1.Location = new Point(30, 72);
                CustomHorizentalSeparator1.Name = "CustomHorizentalSeparator1";
                CustomHorizentalSeparator1.Size = new Size(540, 2);
                // 
                // lstAvailableCompanies
                // 
                lstAvailableCompanies.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                lstAvailableCompanies.BorderStyle = BorderStyle.None;
                lstAvailableCompanies.ItemWidth = 0;
                lstAvailableCompanies.Location = new Point(30, 137);
                // MultiSelect and ShowTick set here are overridden later by setControlsProperties.
                lstAvailableCompanies.MultiSelect = false;
                lstAvailableCompanies.Name = "lstStockCompanies";
                lstAvailableCompanies.Padding = new Padding(4);
                lstAvailableCompanies.SelectedIndex = -1;
                lstAvailableCompanies.SelectedItem = null;
                lstAvailableCompanies.ShowTick = false;
                lstAvailableCompanies.ShowVerticalScroll = true;
                lstAvailableCompanies.PreventDeSelection = false;
                lstAvailableCompanies.Size = new Size(194, 260);
                lstAvailableCompanies.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                lstAvailableCompanies.TabIndex = 0;
                lstAvailableCompanies.TickDisplayMode = TickDisplayMode.WhenSelected;
                lstAvailableCompanies.TickImage = null;
                lstAvailableCompanies.NonResizableFont = true;
                // 
                // lstSelectedCompanies
                // 
                lstSelectedCompanies.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                lstSelectedCompanies.BorderStyle = BorderStyle.None;
                lstSelectedCompanies.ItemWidth = 0;
                lstSelectedCompanies.Location = new Point(310, 137);
                lstSelectedCompanies.MultiSelect = false;
                lstSelectedCompanies.Name = "lstCompanyOrder";
                lstSelectedCompanies.Padding = new Padding(4);
                lstSelectedCompanies.SelectedIndex = -1;
                lstSelectedCompanies.SelectedItem = null;
                lstSelectedCompanies.ShowTick = false;
                lstSelectedCompanies.PreventDeSelection = false; 
                lstSelectedCompanies.ShowVerticalScroll = true;
                lstSelectedCompanies.Size = new Size(194, 260);
                lstSelectedCompanies.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                lstSelectedCompanies.TabIndex = 1;
                lstSelectedCompanies.TickDisplayMode = TickDisplayMode.WhenSelected;
                lstSelectedCompanies.TickImage = null;
                lstSelectedCompanies.NonResizableFont = true; 
                // 
                // btnMoveDown
                // 
                btnMoveDown.ButtonImage = null;
                btnMoveDown.ButtonImageHover = null;
                btnMoveDown.ButtonText = null;
                btnMoveDown.Location = new Point(412, 404);
                btnMoveDown.Name = "btnMoveDown";
                btnMoveDown.Size = new Size(110, 19);
                btnMoveDown.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                btnMoveDown.TabIndex = 2;
                btnMoveDown.NonResizableFont = true; 
                // 
                // btnMoveUp
                // 
                btnMoveUp.ButtonImage = null;
                btnMoveUp.ButtonImageHover = null;
                btnMoveUp.ButtonText = null;
                btnMoveUp.Location = new Point(315, 404);
                btnMoveUp.Name = "btnMoveUp";
                btnMoveUp.Size = new Size(87, 19);
                btnMoveUp.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                btnMoveUp.TabIndex = 3;
                btnMoveUp.NonResizableFont = true; 
                // 
                // lblAvailableCompanies
                // 
                lblAvailableCompanies.AutoSize = true;
                lblAvailableCompanies.BackColor = Color.Transparent;
                lblAvailableCompanies.Location = new Point(27, 82);
                lblAvailableCompanies.Name = "lblAvailableCompanies";
                lblAvailableCompanies.Size = new Size(120, 18);
                lblAvailableCompanies.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                lblAvailableCompanies.TabIndex = 4;
                lblAvailableCompanies.Text = "Available Stocks";
                lblAvailableCompanies.NonResizableFont = true; 
                // 
                // lblCompaniesOrder
                // 
                lblCompaniesOrder.AutoSize = true;
                lblCompaniesOrder.BackColor = Color.Transparent;
                lblCompaniesOrder.Location = new Point(307, 82);
                lblCompaniesOrder.Name = "lblCompaniesOrder"; 
                lblCompaniesOrder.Size = new Size(117, 18);
                lblCompaniesOrder.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                lblCompaniesOrder.TabIndex = 5;
                lblCompaniesOrder.Text = "Stocks Order";
                lblCompaniesOrder.NonResizableFont = true; 
                // 
                // btnAddCompany
                // 
                btnAddCompany.Checked = false;
                btnAddCompany.IsMouseHover = false;
                btnAddCompany.ItemImage = null;
                btnAddCompany.ItemText = "";
                btnAddCompany.Location = new Point(252, 214);
                btnAddCompany.Name = "btnAddMarket";
                btnAddCompany.Selectable = true;
                btnAddCompany.Size = new Size(34, 33);
                btnAddCompany.Style = ItemStyle.AllRounded;
                btnAddCompany.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                btnAddCompany.TabIndex = 6;
                btnAddCompany.TextColor = Color.Empty;
                btnAddCompany.NonResizableFont = true;
                // 
                // btnRemoveCompany
                // 
                btnRemoveCompany.Checked = false;
                btnRemoveCompany.IsMouseHover = false;
                btnRemoveCompany.ItemImage = null;
                btnRemoveCompany.ItemText = "";
                btnRemoveCompany.Location = new Point(252, 261);
                btnRemoveCompany.Name = "btnRemoveMarket";
                btnRemoveCompany.Selectable = true;
                btnRemoveCompany.Size = new Size(34, 33);
                btnRemoveCompany.Style = ItemStyle.AllRounded;
                btnRemoveCompany.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                btnRemoveCompany.TabIndex = 7;
                btnRemoveCompany.TextColor = Color.Empty;
                btnRemoveCompany.NonResizableFont = true; 
                // 
                // btnSelectAllSelectedColumns
                // 
                btnSelectAllSelectedColumns.BackColor = Color.Transparent;
                btnSelectAllSelectedColumns.ButtonImage = null;
                btnSelectAllSelectedColumns.ButtonImageHover = null;
                btnSelectAllSelectedColumns.ButtonText = "Select All";
                btnSelectAllSelectedColumns.Location = new Point(309, 104);
                btnSelectAllSelectedColumns.Name = "btnSelectAllSelectedMarkets";
                btnSelectAllSelectedColumns.Size = new Size(156, 30);
                btnSelectAllSelectedColumns.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                btnSelectAllSelectedColumns.TabIndex = 17;
                btnSelectAllSelectedColumns.NonResizableFont = true;
                // 
                // cmboColumnsCategories
                // 
                cmboColumnsCategories.BackColor = Color.Transparent;
                cmboColumnsCategories.Location = new Point(29, 107);
                cmboColumnsCategories.Name = "cmboMarketsCategories";
                cmboColumnsCategories.SelectedIndex = -1;
                cmboColumnsCategories.SelectedItem = null;
                cmboColumnsCategories.Size = new Size(200, 26);
                cmboColumnsCategories.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                cmboColumnsCategories.NonResizableFont = true;

                // 
                // ApplicationMarketWatchInstantDetailedSettingsControl
                //
                Controls.Add(txtNumberOfColumns);
                Controls.Add(CustomHorizentalSeparator1);
                Controls.Add(btnSelectAllSelectedColumns);
                Controls.Add(btnRemoveCompany);
                Controls.Add(btnAddCompany);
                Controls.Add(lblCompaniesOrder);
                Controls.Add(lblAvailableCompanies);
                Controls.Add(lblNumberOfColumns);
                Controls.Add(chkEnableToolTip);
                Controls.Add(chkShowIndicators);
                Controls.Add(btnMoveUp);
                Controls.Add(btnMoveDown);
                Controls.Add(lstSelectedCompanies);
                Controls.Add(lstAvailableCompanies);
                Controls.Add(cmboColumnsCategories);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set All Controls Direction To Right To Left To Support Arabic
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                // Just Change Right To Left Alignment
                if (GlobalFlags.IsArabic)
                {
                    // Only the text direction of these labels, lists and buttons changes here.
                    // UpdateLayout mirrors positions separately for every child control.
                    lblAvailableCompanies.RightToLeft = RightToLeft.Yes;
                    lstAvailableCompanies.RightToLeft = RightToLeft.Yes;
                    lblCompaniesOrder.RightToLeft = RightToLeft.Yes;
                    lstSelectedCompanies.RightToLeft = RightToLeft.Yes;
                    btnMoveUp.RightToLeft = RightToLeft.Yes;
                    btnMoveDown.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set The Main Form Controls Text
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                // Each caption goes through the translation helper together with its English text,
                // so the design-time texts set in InitDesigner are replaced.
                lblAvailableCompanies.Text = TcTextTranslation.ArabizingFormText("Available Companies", 56);
                lblNumberOfColumns.Text = TcTextTranslation.ArabizingFormText("Number Of Columns", 77);
                chkEnableToolTip.Text = TcTextTranslation.ArabizingFormText("Enable ToolTip", 78);
                lblCompaniesOrder.Text = TcTextTranslation.ArabizingFormText("Companies Order", 57);
                btnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText("Move Up", 58);
                btnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText("Move Down", 59);
                btnSelectAllSelectedColumns.ButtonText = TcTextTranslation.ArabizingFormText("Select All", 68);
                chkShowIndicators.Text = TcTextTranslation.ArabizingFormText("Show Financial Indicators", 82);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies theme images and final list behaviour after the controls exist. Both lists
        /// become multi-select, and only the selected list shows ticks.
        /// </summary>
        private void setControlsProperties()
        {
            try
            {
                btnMoveUp.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Up;
                btnMoveUp.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
                btnMoveDown.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Down;
                btnMoveDown.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
                btnAddCompany.BackColor = Color.Transparent;
                btnRemoveCompany.BackColor = Color.Transparent;
                // In Arabic the selected list ends up on the left after mirroring. The arrow
                // images are swapped so that add still points toward the selected list and remove
                // toward the available list.
                if (GlobalFlags.IsArabic)
                {
                    btnAddCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Left;
                    btnRemoveCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Right;
                }
                else
                {
                    btnAddCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Right;
                    btnRemoveCompany.ItemImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Left;
                }
                lstAvailableCompanies.MultiSelect = true;
                lstSelectedCompanies.MultiSelect = true;
                lstSelectedCompanies.ShowTick = true;
                lstSelectedCompanies.TickImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Tick;
                btnSelectAllSelectedColumns.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAll;
                btnSelectAllSelectedColumns.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Updates Left/Roght Properties of All Controls To Support Arabic
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // Mirrors each child horizontally inside the current Width. For example, with
                // Width 580 the available list at X 30 and width 194 moves to 580 - 194 - 30 =
                // 356, and the selected list at X 310 moves to 76.
                if (GlobalFlags.IsArabic)
                {
                    // Update Left/Right Controls LOcations
                    foreach (Control controlObj in Controls)
                    {
                        controlObj.Location = new Point(Width - controlObj.Size.Width - controlObj.Location.X, controlObj.Location.Y);
                        // Anchoring to the right keeps the mirrored layout attached to the right
                        // edge when the control is resized.
                        controlObj.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Loads the column catalogue, adds one combo entry per category found (skipping
        /// Independent), selects the first entry and fills the available list for it.
        /// </summary>
        private void FillAllAvailableCategories()
        {
            cmboColumnsCategories.SuspendLayout();
            try
            {
                // The catalogue is fetched with the same owner and category arguments that
                // FillAllSelectedColumns uses, so both lists draw on the same set of columns.
                _availableColumnsFields = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketWatch, (AvailableColumnCategory)47);

                foreach (AvailableColumnInfo availableColumnInfo in _availableColumnsFields)
                {
                    // Independent columns add no combo entry. FillAvailableColumns only shows
                    // columns whose category matches the combo value, so these columns never
                    // appear in the available list.
                    if (availableColumnInfo.Category != ColumnCategory.Independent)
                    {
                        ExtendedComboBoxItem extendedComboBoxItem = new ExtendedComboBoxItem(availableColumnInfo.Category.ToString(), AvailableColumnsService.Instance.GetCategoryText(availableColumnInfo.Category));
                        // Many columns share a category, so each one offers its category and
                        // Contains stops an entry the combo already holds from being added again.
                        if (!cmboColumnsCategories.Items.Contains(extendedComboBoxItem))
                        {
                            cmboColumnsCategories.Items.Add(extendedComboBoxItem);
                        }
                    }
                }
                // The first category is selected and then filled directly on the next lines. If no
                // category was added, indexing throws, the exception is logged and the available
                // list stays empty.
                cmboColumnsCategories.SelectedIndexWithoutEvetns = 0;
                // Fill Available Columns According to Combo Selected Index
                string categoryName = ((ExtendedComboBoxItem)cmboColumnsCategories.Items[0]).ItemValue;

                FillAvailableColumns(categoryName);
                cmboColumnsCategories.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the available list for one category. The result is the catalogue minus
        /// zero-width columns, minus columns that are currently selected, limited to the given
        /// category. "Currently selected" combines the original VisibleColumns with both tracking
        /// lists.
        /// </summary>
        private void FillAvailableColumns(string categoryName)
        {
            lstAvailableCompanies.SuspendLayout();
            try
            {
                lstAvailableCompanies.Items.Clear();
                foreach (var columnInfo in _availableColumnsFields)
                {
                    // Zero-width columns are never offered. FillAllSelectedColumns excludes them
                    // in the same way.
                    if (columnInfo.Width == 0)
                        continue;
                    // For example, with VisibleColumns {A, B}, where B was removed and C was added
                    // during this session: A is skipped as still selected, B is shown again, C is
                    // skipped, and an untouched D is shown. Each is shown only if its category
                    // matches.
                    if (Array.IndexOf(_properties.VisibleColumns, columnInfo.Name) != -1)
                    {
                        if (!_addedColumnsToSelectedList.Contains(columnInfo.Name))
                            continue;
                    }
                    else
                    {
                        if (_addedColumnsToAvailableList.Contains(columnInfo.Name))
                            continue;
                    }
                    // The match compares Category.ToString() with the combo ItemValue, which
                    // FillAllAvailableCategories built from the same ToString().
                    if (columnInfo.Category.ToString() == categoryName)
                    {
                        CustomListBoxItem customListBoxItem = new CustomListBoxItem
                            {
                                Name = columnInfo.Name,
                                Text = columnInfo.Caption
                            };
                        lstAvailableCompanies.Items.Add(customListBoxItem);
                    }
                }

                lstAvailableCompanies.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            lstAvailableCompanies.ResumeLayout();
        }

        /// <summary>
        /// Linear scan of the catalogue that tells whether a column belongs to the category named
        /// by a combo value. It returns false when nothing matches, and also when the catalogue is
        /// null and the exception is logged.
        /// </summary>
        private bool IsColumnBelongToCategory(string categoryName, string columnName)
        {
            try
            {
                foreach (var columnInfo in _availableColumnsFields)
                {
                    if (columnInfo.Category.ToString() == categoryName &&
                        columnInfo.Name == columnName)
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the selected list from the stored VisibleColumns, in their stored order. Names
        /// missing from the catalogue or belonging to zero-width columns are dropped.
        /// </summary>
        private void FillAllSelectedColumns()
        {
            try
            {
                // Items are first indexed by name so the second loop can follow VisibleColumns
                // order instead of catalogue order. A name that appears twice in the catalogue
                // makes Add throw, which is logged and leaves the selected list unfilled.
                Dictionary<string, CustomListBoxItem> availableColumns = new Dictionary<string, CustomListBoxItem>();
                string[] alreadyVisibleColumns = _properties.VisibleColumns;
                AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketWatch, (AvailableColumnCategory)47);
                foreach (AvailableColumnInfo availableColumnInfo in columnsInfo)
                {
                    if (availableColumnInfo.Width == 0 || Array.IndexOf(alreadyVisibleColumns, availableColumnInfo.Name) == -1)
                        continue;
                    CustomListBoxItem customListBoxItem = new CustomListBoxItem
                    {
                        Name = availableColumnInfo.Name,
                        Text = availableColumnInfo.Caption
                    };
                    availableColumns.Add(customListBoxItem.Name, customListBoxItem);
                }
                lstSelectedCompanies.SuspendLayout();
                lstSelectedCompanies.Items.Clear();
                foreach (var s in alreadyVisibleColumns)
                {
                    if (availableColumns.ContainsKey(s))
                    {
                        lstSelectedCompanies.Items.Add(availableColumns[s]);
                    }
                }
                lstSelectedCompanies.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves one column from the available list to the end of the selected list. Nothing
        /// happens if the column is already selected.
        /// </summary>
        private void MoveColumnToSelectedListed(string colName)
        {
            try
            {
                if (!lstSelectedCompanies.Items.ContainsName(colName))
                {
                    // The bookkeeping changes before the width check. The name leaves the
                    // removed-names list and joins the added-names list, so later refills of the
                    // available list hide it.
                    if (_addedColumnsToSelectedList.Contains(colName))
                    {
                        _addedColumnsToSelectedList.Remove(colName);
                    }
                    if (!_addedColumnsToAvailableList.Contains(colName))
                    {
                        _addedColumnsToAvailableList.Add(colName);
                    }
                    // Only columns with a nonzero width from the column service are actually
                    // moved. The caption is copied from the available item before that item is
                    // removed.
                    if (AvailableColumnsService.Instance.GetColumnInfo(colName, true).Width != 0)
                    {
                        CustomListBoxItem lstSelectedColumnItem = new CustomListBoxItem
                            {
                                Name = colName,
                                Text = lstAvailableCompanies.Items[colName].Text
                            };
                        lstSelectedCompanies.Items.Add(lstSelectedColumnItem);
                        lstAvailableCompanies.Items.Remove(lstAvailableCompanies.Items[colName]);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves one column from the selected list back to the available list. It is re-added to
        /// the visible available list only if it belongs to the category shown now. Otherwise the
        /// tracking lists make it appear when its category is picked.
        /// </summary>
        private void RemoveColumnFromSelectedListed(string colName)
        {
            try
            {
                // Whether the column was originally visible or was added during this session,
                // these two updates make FillAvailableColumns show it again on the next refill.
                if (!_addedColumnsToSelectedList.Contains(colName))
                {
                    _addedColumnsToSelectedList.Add(colName);
                }
                if (_addedColumnsToAvailableList.Contains(colName))
                {
                    _addedColumnsToAvailableList.Remove(colName);
                }
                // The current combo item is cast directly. With no selected item this throws, and
                // the exception is logged before any list changes, after the tracking lists were
                // already updated.
                bool bColumnBelongToCategory = IsColumnBelongToCategory(((ExtendedComboBoxItem)cmboColumnsCategories.SelectedItem).ItemValue, colName);
                if (!lstAvailableCompanies.Items.ContainsName(colName) && bColumnBelongToCategory)
                {
                    // The available item is built from the selected item's caption before the
                    // selected item is removed on the next step.
                    CustomListBoxItem customListBoxItem = new CustomListBoxItem
                        {
                            Name = colName,
                            Text = lstSelectedCompanies.Items[colName].Text
                        };
                    lstAvailableCompanies.Items.Add(customListBoxItem);
                }

                if (lstSelectedCompanies.Items.ContainsName(colName))
                {
                    lstSelectedCompanies.Items.RemoveAt(lstSelectedCompanies.Items[colName].Index);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fills both lists and copies the stored values into the editors. All column editors start
        /// disabled, and setting the tooltip checkbox can then run its CheckedChanged handler,
        /// which enables them again when tooltips are on. The indicators checkbox is not disabled
        /// here.
        /// </summary>
        private void SetProperties()
        {
            try
            {
                FillAllAvailableCategories();
                FillAllSelectedColumns();
                txtNumberOfColumns.Enabled = false;
                CustomHorizentalSeparator1.Enabled = false;
                btnSelectAllSelectedColumns.Enabled = false;
                btnRemoveCompany.Enabled = false;
                btnAddCompany.Enabled = false;
                lblCompaniesOrder.MarkAsDisabled = true;
                lblAvailableCompanies.MarkAsDisabled = true;
                lblNumberOfColumns.MarkAsDisabled = true;
                btnMoveUp.Enabled = false;
                btnMoveDown.Enabled = false;
                lstSelectedCompanies.Enabled = false;
                lstAvailableCompanies.Enabled = false;
                cmboColumnsCategories.Enabled = false;

                // Values are assigned after the lists are filled, so any handler the checkbox
                // raises acts on controls that are already populated.
                txtNumberOfColumns.NumValue = _properties.NumberOfColumns;
                chkEnableToolTip.Checked = _properties.IsToolTipEnabled;
                chkShowIndicators.Checked = _properties.ShowFinancialIndicators;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Public save step for the host. It writes the selected list's names in their displayed
        /// order, the column count and both flags into the properties object passed to the
        /// constructor.
        /// </summary>
        public void GetProperties()
        {
            try
            {
                List<string> visibleColumns = new List<string>();
                for (int i = 0; i < lstSelectedCompanies.Items.Count; i += 1)
                {
                    CustomListBoxItem customListBoxItem = lstSelectedCompanies.Items[i];
                    visibleColumns.Add(customListBoxItem.Name);
                }
                _properties.VisibleColumns = visibleColumns.ToArray();
                // NumValue is limited to the 1 to 8 range set in InitDesigner and is cast to int
                // for storage.
                _properties.NumberOfColumns = (int)txtNumberOfColumns.NumValue;
                _properties.IsToolTipEnabled = chkEnableToolTip.Checked;
                _properties.ShowFinancialIndicators = chkShowIndicators.Checked;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        // ---------------------------------------------------
        #region Private Methods

        private void lstAvailableCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // Items without a name are ignored, so double-clicking empty space or an unnamed
                // item does nothing.
                string colName = e.Item.Name;
                if (colName == null)
                    return;
                MoveColumnToSelectedListed(colName);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void lstSelectedCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                string colName = e.Item.Name;
                if (colName == null)
                    return;
                RemoveColumnFromSelectedListed(colName);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves every visible selected item from the available list into the selected list.
        /// </summary>
        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // Names are collected first because each move removes items from the available
                // list, and that list must not change while its selection is being enumerated.
                var selectedColumns = new List<string>();
                foreach (var customListBoxItem in lstAvailableCompanies.SelectedItems)
                {
                    if(!customListBoxItem.Visible)
                        continue;
                    var name = customListBoxItem.Name;
                    if (name != null)
                        selectedColumns.Add(name);
                }
                foreach (var selectedColumn in selectedColumns)
                {
                    MoveColumnToSelectedListed(selectedColumn);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnRemoveCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // Same two-pass approach as adding, with duplicate names also dropped, so each
                // column is removed only once.
                var selectedColumns = new List<string>();
                foreach (var customListBoxItem in lstSelectedCompanies.SelectedItems)
                {
                    if (!customListBoxItem.Visible)
                        continue;
                    var name = customListBoxItem.Name;
                    if (name != null && !selectedColumns.Contains(name))
                        selectedColumns.Add(name);
                }
                foreach (var selectedColumn in selectedColumns)
                {
                    RemoveColumnFromSelectedListed(selectedColumn);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only the first selected item moves, by one position. At index 0 it stays at 0.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            //move up in the list index
            try
            {
                if (lstSelectedCompanies.SelectedItems.Count < 1)
                    return;
                int index = lstSelectedCompanies.SelectedItems[0].Index;

                if (index > 0)
                    index--;

                lstSelectedCompanies.SelectedItems[0].Index = index;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves only the first selected item down one position. For example, with 5 items an item
        /// at index 4 stays at 4, because 5 - 1 is not greater than 4.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            //move down in the list index
            try
            {
                if (lstSelectedCompanies.SelectedItems.Count < 1)
                    return;

                int index = lstSelectedCompanies.SelectedItems[0].Index;

                if (lstSelectedCompanies.Items.Count - 1 > index)
                    index++;

                lstSelectedCompanies.SelectedItems[0].Index = index;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Selecting all items in the selected list lets one remove click clear every chosen
        /// column.
        /// </summary>
        private void btnSelectAllSelectedColumns_ButtonClicked(object sender, EventArgs e)
        {
            try
            {
                lstSelectedCompanies.SelectAll();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refills the available list for the newly chosen category. Unlike the other handlers it
        /// has no try block, so a failed cast propagates to the caller, although
        /// FillAvailableColumns logs its own errors.
        /// </summary>
        private void cmboColumnsCategories_OnComboBoxSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            FillAvailableColumns(((ExtendedComboBoxItem)cmboColumnsCategories.SelectedItem).ItemValue);
        }

        /// <summary>
        /// The tooltip flag controls every other editor, including the indicators checkbox that
        /// SetProperties leaves enabled. Unchecking it greys out the column editors and marks their
        /// labels disabled.
        /// </summary>
        private void chkEnableToolTip_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var enabled = chkEnableToolTip.Checked;
                txtNumberOfColumns.Enabled = enabled;
                CustomHorizentalSeparator1.Enabled = enabled;
                btnSelectAllSelectedColumns.Enabled = enabled;
                btnRemoveCompany.Enabled = enabled;
                btnAddCompany.Enabled = enabled;
                lblCompaniesOrder.MarkAsDisabled = !enabled;
                lblAvailableCompanies.MarkAsDisabled = !enabled;
                lblNumberOfColumns.MarkAsDisabled = !enabled;
                btnMoveUp.Enabled = enabled;
                btnMoveDown.Enabled = enabled;
                lstSelectedCompanies.Enabled = enabled;
                lstAvailableCompanies.Enabled = enabled;
                cmboColumnsCategories.Enabled = enabled;
                chkShowIndicators.Enabled = enabled;
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Gives the control its fixed 580 by 430 size. UpdateLayout uses this Width when it
        /// mirrors positions for Arabic.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ApplicationMarketWatchInstantDetailedSettingsControl";
            this.Size = new System.Drawing.Size(580, 430);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
