/*
 * Lets the user edit a watchlist's list of company symbols. A grid on one side holds every company
 * and shows only the companies of the chosen market and sector that match the search text and are
 * not already picked; the picked companies sit in an ordered list on the other side. Adding hides
 * a company's grid row and appends it to the list, and removing deletes it from the list and shows
 * the row again when it still fits the current filter. The accept button is enabled only while the
 * list differs from the starting symbols in count or order, and accepting publishes the list
 * through SelectedSymbols.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;

#endregion

namespace TickerChartLive.Views.Dialogs.Watchlist
{
    public partial class EditWatchlistCompaniesDialog : CustomDialogBox
    {
        #region EVENTS ---------------------------

        /// <summary>
        /// Signature of the handler for EditCompaniesCanceled; it takes no arguments, so
        /// subscribers learn only that the dialog was cancelled.
        /// </summary>
        public delegate void EditCompaniesCanceledEventHandler();

        /// <summary>
        /// Raised only from BtnCancel_Click, which the title bar close button also reaches, after
        /// DialogResult has been set to Cancel; it is not raised when the dialog is accepted.
        /// </summary>
        public event EditCompaniesCanceledEventHandler EditCompaniesCanceled;

        #endregion EVENTS ------------------------

        #region FIELDS ---------------------------

        /// <summary>
        /// The watchlist's symbols as passed to the constructor. They seed the picked list on Load
        /// and are the baseline UpdateAddButtonEnableState compares against, index by index.
        /// </summary>
        private List<string> _currentWatchlistSymbols;
        private CustomGroupBox _grpUserWatchlistCompanies;
        private CustomLabel _lblUserWatchlistCompanies;
        private CustomHorizentalSeparator customHorizentalSeparator1;
        private CustomLabel _lblAddedCompanies;
        private CustomComboBox _cmboAvailableMarkets;
        private CustomLabel _lblMarkets;
        private CustomComboBox _cmboMarketSectors;
        private CustomLabel _lblMarketSectors;
        private CustomHorizentalSeparator customHorizentalSeparator2;
        private CustomLabel _lblSearch;
        private CustomTextBox txtSearch;
        private Panel flatPanel1;
        private CustomGrid _gridAvailableCompanies;
        private CustomLabel lbl_AvailableCompaniesCount;
        private FlatAutoHideToolbarItem btnAddCompany;
        private FlatAutoHideToolbarItem btnRemoveCompany;
        private CustomListBox lstSelectedCompanies;
        private CustomTextButton btnSelectAllAvailableCompanies;
        private CustomTextButton btnSelectAllSelectedCompanies;
        private CustomTextButton btnMoveCompanyDown;
        private CustomTextButton btnMoveCompanyUp;
        private CustomButton btnAdd;
        private CustomButton buttonCancel;
        /// <summary>
        /// Pool of companies the grid may show: all companies at first, then the chosen market's
        /// companies narrowed to the chosen sector. LoadAvailableCompanies and
        /// IsCompanyBelongToCurrentWatchlist both filter this list by the search text.
        /// </summary>
        private List<CompanyRowInfo> SortedCompanies;
        /// <summary>
        /// Last search text that triggered a reload, so a TextChanged event that leaves the text
        /// unchanged does not rebuild the grid again.
        /// </summary>
        private string LastSearchText;
        /// <summary>
        /// Right-click menu of the grid, built in PrepareAvailableCompaniesGridContextMenu; its
        /// first entry is a header that shows the name of the company under the mouse.
        /// </summary>
        private InternalFlatContextMenu _gridAvailableCompaniesContextMenu;
        private FlatContextMenuSubItem _lblSelectedCompanyName;
        private FlatContextMenuSubItem _btnAddSelectedCompany;
        private FlatContextMenuSubItem _btnSelectAll;

        #endregion FIELDS ------------------------

        #region PROPERTIES ------------------------

        /// <summary>
        /// Stays null until the user accepts with at least one company; callers should read it only
        /// after a DialogResult of OK.
        /// </summary>
        private List<string> _selectedSymbols;

        public List<string> SelectedSymbols
        {
            get { return _selectedSymbols; }
            private set { _selectedSymbols = value; }
        }

        #endregion PROPERTIES ---------------------

        #region CONSTRUCTOR ------------------------

        /// <summary>
        /// currentSymbols is stored and read later on Load and on every change to the picked list,
        /// so it must not be null.
        /// </summary>
        public EditWatchlistCompaniesDialog(List<string> currentSymbols)
        {
            LastSearchText = string.Empty;
            _currentWatchlistSymbols = currentSymbols;
            // InitializeComponent sets the form size and InitDesigner creates and positions the
            // controls, so both must run before any step below touches a control.
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsText();
            // UpdateLayout mirrors the positions set in InitDesigner, so it has to come after them
            // and before any later layout change.
            UpdateLayout();
            // Grid rows for every company are created here, keyed by symbol, before the markets
            // are filled. The market and sector handlers later show and hide these rows by symbol,
            // so the rows must exist first.
            PrepreAvailableCompaniesGrid();
            FillAvailableMarkets();
            // The picked list is filled on Load rather than here, so it is built once the form is
            // being shown.
            Load += EditWatchlistCompaniesDialog_Load;
        }

        /// <summary>
        /// Gives every caption its translated text; each call passes a default Arabic string and a
        /// numeric text id to TcTextTranslation.ArabizingFormText.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("عملية تحرير قوائم العملاء", 0);
            _lblUserWatchlistCompanies.Text = TcTextTranslation.ArabizingFormText("قائمة الشركات", 1);
            _lblAddedCompanies.Text = TcTextTranslation.ArabizingFormText("الشركات المضافة", 15);
            _lblMarkets.Text = TcTextTranslation.ArabizingFormText("القطاعات", 16);
            _lblMarketSectors.Text = TcTextTranslation.ArabizingFormText("البورصات", 3);
            txtSearch.DefaultText = TcTextTranslation.ArabizingFormText("بحث عن شركة", 11);
            _lblSearch.Text = TcTextTranslation.ArabizingFormText("بحث", 4);
            btnSelectAllAvailableCompanies.ButtonText = TcTextTranslation.ArabizingFormText("اختر الكل", 5);
            btnSelectAllSelectedCompanies.ButtonText = TcTextTranslation.ArabizingFormText("اختر الكل", 5);
            btnMoveCompanyDown.ButtonText = TcTextTranslation.ArabizingFormText("أسفل", 6);
            btnMoveCompanyUp.ButtonText = TcTextTranslation.ArabizingFormText("أعلى", 7);
            btnAdd.Text = TcTextTranslation.ArabizingFormText("قبول", 8);
            buttonCancel.Text = TcTextTranslation.ArabizingFormText("إلغاء", 9);
        }

        /// <summary>
        /// Mirrors the layout for right-to-left use, and only when GlobalFlags.IsArabic is set.
        /// Each control's new X is its parent's width minus its old X minus its width. For example,
        /// with an 820 wide form, the panel at X 10 and width 530 moves to 820 - 10 - 530 = 280,
        /// and the group box at X 580 and width 230 moves to 10, which swaps the two sides.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);
            }

            // Controls nested in the panel and in the group box are mirrored inside their own
            // parents, because the loop above only moves the form's direct children.
            foreach (Control control in flatPanel1.Controls)
            {
                control.Location = new Point(flatPanel1.Width - control.Location.X - control.Width, control.Location.Y);
            }

            foreach (Control control in _grpUserWatchlistCompanies.Controls)
            {
                control.Location = new Point(_grpUserWatchlistCompanies.Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Builds the three grid columns keyed "Symbol", "Name1" and "Sector". Those keys are the
        /// ones FillMarketsCompanies, UpdateGridColumnsWidth and the context menu look up, so
        /// renaming a key here breaks them.
        /// </summary>
        private void PrepreAvailableCompaniesGrid()
        {
            AvailableColumnInfo availableColumnInfo;
            iGCol iGCol;
            availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo("Symbol");
            iGCol = _gridAvailableCompanies.AddDefaultColumn("Symbol", availableColumnInfo.Caption, availableColumnInfo.Width,
                    availableColumnInfo.NeedNumbersFont);
            iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            iGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo("Name");
            iGCol = _gridAvailableCompanies.AddDefaultColumn("Name1", availableColumnInfo.Caption, availableColumnInfo.Width,
                    availableColumnInfo.NeedNumbersFont);
            iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            iGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            // 251 is the same base width UpdateGridColumnsWidth gives this column back when the
            // vertical scroll bar is visible.
            iGCol.Width = 251;
            availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo("SectorName");
            iGCol = _gridAvailableCompanies.AddDefaultColumn("Sector", availableColumnInfo.Caption, availableColumnInfo.Width,
                    availableColumnInfo.NeedNumbersFont);
            iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            iGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            iGCol.Width = 160;

            // Vertical gridlines, their colour and the selection colours follow the application's
            // grid settings, while horizontal gridlines are always shown.
            _gridAvailableCompanies.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            _gridAvailableCompanies.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            _gridAvailableCompanies.ShowHorizontalGridlines = true;
            _gridAvailableCompanies.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            _gridAvailableCompanies.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            _gridAvailableCompanies.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            _gridAvailableCompanies.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            _gridAvailableCompanies.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            FillMarketsCompanies();
            PrepareAvailableCompaniesGridContextMenu();
        }

        /// <summary>
        /// Creates one row for each company in the full sorted list. Market, sector and search
        /// filtering later only toggle row visibility and never add or delete rows, so a company
        /// that is absent from this list has no row to show.
        /// </summary>
        private void FillMarketsCompanies()
        {
            _gridAvailableCompanies.Rows.Clear();
            List<CompanyRowInfo> companies;
            companies = MarketsInfoService.Instance.GetAllCompaniesList();
            companies = MarketsInfoService.Instance.SortCompanies(companies);
            SortedCompanies = companies;
            // Setting Rows.Count creates all rows in one step, and the loop below fills them by
            // index.
            _gridAvailableCompanies.Rows.Count = companies.Count;
            for (int index = 0; index < companies.Count; index++)
            {
                var company = companies[index];
                var row = _gridAvailableCompanies.Rows[index];
                // The row key is the full symbol, so any code can reach a row with Rows[symbol]
                // and selected rows yield their symbol through Key.
                row.Key = company.Symbol;
                row.Tag = company.Name;
                row.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(company, company.SymbolWithoutAbrv, GridIconType.Company);
                // AuxValue keeps the full symbol while the shown value uses SymbolWithoutAbrv;
                // ContextMenu_Opening reads this AuxValue to look up the name.
                row.Cells["Symbol"].AuxValue = company.Symbol;
                row.Cells["Name1"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(company, company.Name, GridIconType.Company);
                row.Cells["Sector"].Value = company.Category.Name;
            }

            UpdateVisibleRowsCountText();
        }

        /// <summary>
        /// Adds one combo item for each market, with the abbreviation as value and the name as
        /// text, and then selects the first one. When there are no markets nothing is selected, and
        /// SortedCompanies stays the full list from FillMarketsCompanies.
        /// </summary>
        private void FillAvailableMarkets()
        {
            var availablesMarkets = WatchlistsService.Instance.GetAllMarkets();
            foreach (var market in availablesMarkets)
            {
                string abrv = market.Abrv;
                string name = market.Name;
                _cmboAvailableMarkets.Items.Add(new ExtendedComboBoxItem(abrv, name));
            }

            if (availablesMarkets.Count > 0)
            {
                _cmboAvailableMarkets.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the sector combo for a market. The first entry has value "-1" and the
        /// translated all-sectors text, and the market's categories follow with their IDs as
        /// values.
        /// </summary>
        private void FillMarketSectors(string marketAbrv)
        {
            _cmboMarketSectors.Items.Clear();
            _cmboMarketSectors.Items.Add(new ExtendedComboBoxItem("-1", TcTextTranslation.ArabizingFormText("جميع القطاعات", 19)));
            foreach (var sectorItem in MarketsInfoService.Instance.GetMarketCategories(marketAbrv))
            {
                string value = sectorItem.ID;
                string text = sectorItem.Name;
                _cmboMarketSectors.Items.Add(new ExtendedComboBoxItem(value, text));
            }

            // The first entry is selected without raising the sector combo's change event, because
            // CmboAvailableMarkets_SelectedIndexChanged reloads the grid right after this call.
            _cmboMarketSectors.SelectedIndexWithoutEvetns = 0;
        }

        /// <summary>
        /// Rebuilds the picked list from the starting symbols in their order, then reloads the grid
        /// so those companies are hidden from it.
        /// </summary>
        private void FillCompaniesIntoSelectedCompaniesList()
        {
            lstSelectedCompanies.Items.Clear();
            foreach (string symbol in _currentWatchlistSymbols)
            {
                AddCompanyIntoSelectedCompanies(symbol);
            }

            LoadAvailableCompanies();
        }

        /// <summary>
        /// Turns a row's position into its place among the visible rows, for the alternating
        /// colours: scroll offset plus the row's Y, divided by the row height, minus one. For
        /// example, scroll 0, Y 60 and height 20 give 60 / 20 - 1 = 2.
        /// </summary>
        private int GetVisibleRowIndex(int rowIndex)
        {
            return (_gridAvailableCompanies.VScrollBar.Value + _gridAvailableCompanies.Rows[rowIndex].Y) / _gridAvailableCompanies.DefaultRow.Height - 1;
        }

        /// <summary>
        /// A symbol that is already in the list by name is skipped, so duplicates in the starting
        /// symbols collapse into one item. That drop in count then leaves the accept button enabled
        /// on open.
        /// </summary>
        private void AddCompanyIntoSelectedCompanies(string symbol)
        {
            if (lstSelectedCompanies.Items.ContainsName(symbol))
            {
                return;
            }

            // The item's Name holds the symbol, which is what GetSelectedCompanies returns and the
            // remove handlers use to find grid rows, while Text shows the company name.
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = symbol;
            item.Text = MarketsInfoService.Instance.GetCompanyName(symbol);
            lstSelectedCompanies.Items.Add(item);
        }

        /// <summary>
        /// Rebuilds the grid's visible rows from SortedCompanies. It ends any edit, clears the
        /// selection, scrolls to the top and hides every row, then shows each company that is not
        /// already picked, narrowed by the search text when there is one.
        /// </summary>
        private void LoadAvailableCompanies()
        {
            _gridAvailableCompanies.PerformAction(iGActions.EndEditMode);
            _gridAvailableCompanies.PerformAction(iGActions.NoSelection);
            _gridAvailableCompanies.VScrollBar.Value = 0;
            // The button state is refreshed before the rows change; it depends only on the picked
            // list, which this method does not modify.
            UpdateAddButtonEnableState();
            foreach (iGRow row in _gridAvailableCompanies.Rows)
            {
                row.Visible = false;
            }

            var companies = SortedCompanies;
            string searchString = txtSearch.Text;

            // The search applies only when the box holds real text and not its placeholder
            // DefaultText.
            if (!string.IsNullOrEmpty(searchString) && txtSearch.Text != txtSearch.DefaultText)
            {
                var filteredCompanies = new List<CompanyRowInfo>();
                foreach (var company in companies)
                {
                    // At most 100 matches are kept, counted in the order of SortedCompanies, so a
                    // broad search shows only the first 100 unpicked matches.
                    if (filteredCompanies.Count >= 100) break;
                    // The match is an ordinal, case-insensitive substring search on the symbol and
                    // name joined by "::". For example, the text "amp" matches "S1::Sample Name".
                    // Companies already picked are left out, so they do not use up the 100 slots.
                    if ((company.Symbol + "::" + company.Name).IndexOf(searchString, StringComparison.OrdinalIgnoreCase) > -1 && !lstSelectedCompanies.Items.ContainsName(company.Symbol))
                    {
                        filteredCompanies.Add(company);
                    }
                }

                companies = filteredCompanies;
            }

            foreach (var companyToAdd in companies)
            {
                // Rows are looked up by symbol key, so every symbol in SortedCompanies is expected
                // to have a row from FillMarketsCompanies.
                if (!lstSelectedCompanies.Items.ContainsName(companyToAdd.Symbol))
                    _gridAvailableCompanies.Rows[companyToAdd.Symbol].Visible = true;
            }

            if (!string.IsNullOrEmpty(txtSearch.Text) && _gridAvailableCompanies.Rows.Count > 0)
            {
                // Selects row 0 of the grid's row collection whenever the search box is not empty.
                _gridAvailableCompanies.Rows[0].Selected = true;
            }

            // Row visibility can change whether the vertical scroll bar appears, so the name
            // column width and the count label are refreshed after the rows are set.
            UpdateGridColumnsWidth();
            UpdateVisibleRowsCountText();
        }

        /// <summary>
        /// Returns true when the symbol belongs to the grid's current filter: the SortedCompanies
        /// pool, narrowed by the search text to at most 100 matches. Unlike LoadAvailableCompanies,
        /// it does not skip picked companies while counting those 100, so near the cap the two can
        /// disagree.
        /// </summary>
        private bool IsCompanyBelongToCurrentWatchlist(string companySymbol)
        {
            List<CompanyRowInfo> companies = SortedCompanies;

            string searchString = txtSearch.Text;

            if (!string.IsNullOrEmpty(searchString) && txtSearch.Text != txtSearch.DefaultText)
            {
                var filteredCompanies = new List<CompanyRowInfo>();
                foreach (var company in SortedCompanies)
                {
                    if (filteredCompanies.Count >= 100) break;
                    if ((company.Symbol + "::" + company.Name).IndexOf(searchString, StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        filteredCompanies.Add(company);
                    }
                }

                companies = filteredCompanies;
            }

            foreach (var company in companies)
            {
                if (company.Symbol == companySymbol)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Called after a company is removed from the picked list. Its grid row comes back only
        /// when the company fits the current market, sector and search filter; otherwise it stays
        /// hidden until a later reload.
        /// </summary>
        private void ShowCompanyInAvialbleCompaniesGrid(string symbol)
        {
            if (IsCompanyBelongToCurrentWatchlist(symbol))
            {
                _gridAvailableCompanies.Rows[symbol].Visible = true;
                UpdateVisibleRowsCountText();
                UpdateGridColumnsWidth();
            }
        }

        /// <summary>
        /// Enables accept only when the picked list differs from the starting symbols, either in
        /// count or at some position. For example, starting [A, B] and picked [B, A] enables it,
        /// because order counts, while picked [A, B] leaves it disabled.
        /// </summary>
        private void UpdateAddButtonEnableState()
        {
            btnAdd.Enabled = false;
            var selection = GetSelectedCompanies();
            var original = _currentWatchlistSymbols;
            if (original.Count != selection.Count)
            {
                btnAdd.Enabled = true;
                return;
            }

            for (int i = 0; i < original.Count; i++)
            {
                if (original[i] != selection[i])
                {
                    btnAdd.Enabled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the picked symbols in list order, read from each item's Name.
        /// </summary>
        private List<string> GetSelectedCompanies()
        {
            List<string> companies = new List<string>();
            foreach (var customListBoxItem in lstSelectedCompanies.Items)
            {
                companies.Add(customListBoxItem.Name);
            }

            return companies;
        }

        #endregion CONSTRUCTOR ---------------------

        #region EVENT HANDLING ---------------------

        private void EditWatchlistCompaniesDialog_Load(object sender, EventArgs e)
        {
            FillCompaniesIntoSelectedCompaniesList();
        }

        /// <summary>
        /// Skips the placeholder text and repeated text, so the grid is rebuilt only when the
        /// search text really changes.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            if (txtSearch.Text.Equals(txtSearch.DefaultText))
            {
                return;
            }

            if (LastSearchText.Equals(txtSearch.Text))
            {
                return;
            }
            else
            {
                LastSearchText = txtSearch.Text;
            }

            LoadAvailableCompanies();
        }

        /// <summary>
        /// A double-click moves the grid's current selection into the picked list, and does nothing
        /// when neither rows nor cells are selected.
        /// </summary>
        private void GridAvailableCompanies_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_gridAvailableCompanies.SelectedRows.Count == 0 && _gridAvailableCompanies.SelectedCells.Count == 0)
            {
                return;
            }

            BtnAddCompany_Click(null, null);
        }

        /// <summary>
        /// Colours each grid cell as it is drawn. Index symbols get the theme's index colours, and
        /// other rows alternate their background by visible row position: odd positions use
        /// Grid_DefaultColumnBackColor2 and even ones Grid_DefaultColumnBackColor1.
        /// </summary>
        private void GridAvailableCompanies_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = _gridAvailableCompanies.Cells[e.RowIndex, e.ColIndex];
            if (cell == null)
            {
                return;
            }

            int visbileRowIndex = GetVisibleRowIndex(e.RowIndex);
            if (MarketsInfoService.Instance.IsIndex(cell.RowKey))
            {
                e.BackColor = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
                e.ForeColor = ObtaRia.Main.CurrentTheme.Grid_Index_ForeColor;
            }
            else
            {
                e.BackColor = visbileRowIndex % 2 != 0 ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            }
        }

        private void BtnSelectAllAvailableCompanies_Click(object sender, EventArgs e)
        {
            _gridAvailableCompanies.PerformAction(iGActions.SelectAll);
        }

        /// <summary>
        /// Ticks are turned on before selecting, so the list shows every item as ticked.
        /// </summary>
        private void BtnSelectAllSelectedCompanies_Click(object sender, EventArgs e)
        {
            lstSelectedCompanies.ShowTick = true;
            lstSelectedCompanies.SelectAll();
        }

        /// <summary>
        /// Moves the grid's selected companies into the picked list. It collects the keys of
        /// selected rows or, when no whole rows are selected, the rows of the selected cells.
        /// Hidden rows and repeated keys are skipped, so a row chosen through several cells is
        /// added once.
        /// </summary>
        private void BtnAddCompany_Click(object sender, EventArgs e)
        {
            lstSelectedCompanies.SuspendLayout();

            List<string> companiesToAdd = new List<string>();
            if (_gridAvailableCompanies.SelectedRows.Count > 0)
            {
                foreach (iGRow selectedRow in _gridAvailableCompanies.SelectedRows)
                {
                    if (!selectedRow.Visible) continue;
                    string symboAndMarket = selectedRow.Key;
                    if (!companiesToAdd.Contains(symboAndMarket))
                    {
                        companiesToAdd.Add(symboAndMarket);
                    }
                }
            }
            else if (_gridAvailableCompanies.SelectedCells.Count > 0)
            {
                foreach (iGCell selectedCell in _gridAvailableCompanies.SelectedCells)
                {
                    if (!selectedCell.Row.Visible) continue;
                    string symboAndMarket = selectedCell.RowKey;
                    if (!companiesToAdd.Contains(symboAndMarket))
                    {
                        companiesToAdd.Add(symboAndMarket);
                    }
                }
            }

            // The whole batch is rejected when it would exceed the per-watchlist limit. For
            // example, with a limit of 50, 48 picked and 3 selected gives 51 > 50, so a warning is
            // shown and nothing is added.
            if (companiesToAdd.Count + lstSelectedCompanies.Items.Count > WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)
            {
                // Layout is resumed before the message box and the early return, to balance the
                // SuspendLayout at the start.
                lstSelectedCompanies.ResumeLayout();
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("تحذير", 0),
                        "",
                        string.Format(TcTextTranslation.ArabizingFormText("لا يممكن إضافة أكثر من {0} شركة في القائمة", 20), WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)),
                    this);
                return;
            }

            foreach (string symbol in companiesToAdd)
            {
                // The row is hidden as the company is added, so a picked company never appears in
                // both places.
                _gridAvailableCompanies.Rows[symbol].Visible = false;
                AddCompanyIntoSelectedCompanies(symbol);
            }

            lstSelectedCompanies.ResumeLayout();
            UpdateVisibleRowsCountText();

            UpdateAddButtonEnableState();
        }

        /// <summary>
        /// Counts the visible grid rows one by one and shows that number in the count label through
        /// a translated format string.
        /// </summary>
        private void UpdateVisibleRowsCountText()
        {
            int rowsCount = 0;
            foreach (iGRow row in _gridAvailableCompanies.Rows)
            {
                if (row.Visible)
                {
                    rowsCount++;
                }
            }

            lbl_AvailableCompaniesCount.Text = string.Format(TcTextTranslation.ArabizingFormText(" العدد المتاح {0} ", 17), ConversionUtils.ToString(rowsCount, "0"));
        }

        /// <summary>
        /// When no vertical scroll bar is shown, the name column takes the scroll bar's width on
        /// top of its 251, so the columns still span the grid.
        /// </summary>
        private void UpdateGridColumnsWidth()
        {
            var column = _gridAvailableCompanies.Cols["Name1"];
            if (!_gridAvailableCompanies.VScrollBar.Visible)
            {
                column.Width = 251 + _gridAvailableCompanies.VScrollBar.Width;
            }
            else
            {
                column.Width = 251;
            }
        }

        /// <summary>
        /// Removes every selected item from the picked list and returns each company to the grid
        /// when it fits the current filter.
        /// </summary>
        private void BtnRemoveCompany_Click(object sender, EventArgs e)
        {
            lstSelectedCompanies.SuspendLayout();
            // Symbols are copied out first so that SelectedItems is not being enumerated while
            // items are removed.
            List<string> companiesToRemove = new List<string>();
            foreach (var item in lstSelectedCompanies.SelectedItems)
            {
                string symbol = item.Name;
                if (string.IsNullOrEmpty(symbol))
                {
                    continue;
                }

                companiesToRemove.Add(symbol);
            }

            foreach (string symbol in companiesToRemove)
            {
                lstSelectedCompanies.Items.Remove(lstSelectedCompanies.Items[symbol]);
                ShowCompanyInAvialbleCompaniesGrid(symbol);
            }

            UpdateAddButtonEnableState();

            // The selection is reset to the first remaining item, so the move up and move down
            // buttons always have a SelectedItem while the list is not empty.
            lstSelectedCompanies.SelectedItem = null;
            lstSelectedCompanies.SelectedItems.Clear();

            if (lstSelectedCompanies.Items.Count > 0)
            {
                lstSelectedCompanies.Items[0].Selected = true;
                lstSelectedCompanies.SelectedItems.Add(lstSelectedCompanies.Items[0]);
                lstSelectedCompanies.SelectedItem = lstSelectedCompanies.Items[0];
            }

            lstSelectedCompanies.ResumeLayout();
            UpdateVisibleRowsCountText();
            UpdateAddButtonEnableState();
        }

        /// <summary>
        /// Double-clicking a picked item removes it by index and returns it to the grid when it
        /// fits the current filter; items without a symbol are left alone.
        /// </summary>
        private void LstSelectedCompanies_ItemDoubleClicked(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string symbol = e.Item.Name;
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            lstSelectedCompanies.Items.RemoveAt(e.Item.Index);
            ShowCompanyInAvialbleCompaniesGrid(symbol);
            UpdateAddButtonEnableState();
        }

        /// <summary>
        /// Moves the selected item one place down, and does nothing with no selection or when the
        /// item is already last. Because order counts, the accept button state is refreshed
        /// afterwards.
        /// </summary>
        private void BtnMoveCompanyDown_Click(object sender, EventArgs eventArgs)
        {
            if (lstSelectedCompanies.Items.Count < 1) return;
            if (lstSelectedCompanies.SelectedItem == null) return;

            int index = lstSelectedCompanies.SelectedItem.Index;
            int maxIndex = lstSelectedCompanies.Items.Count - 1;
            if (index == maxIndex)
            {
                return;
            }

            lstSelectedCompanies.SelectedItem.Index = index + 1;
            UpdateAddButtonEnableState();
        }

        /// <summary>
        /// Moves the selected item one place up, and does nothing with no selection or when the
        /// item is already first, then refreshes the accept button.
        /// </summary>
        private void BtnMoveCompanyUp_Click(object sender, EventArgs e)
        {
            if (lstSelectedCompanies.Items.Count < 1) return;
            if (lstSelectedCompanies.SelectedItem == null) return;

            int index = lstSelectedCompanies.SelectedItem.Index;

            if (index == 0)
            {
                return;
            }

            lstSelectedCompanies.SelectedItem.Index = index - 1;
            UpdateAddButtonEnableState();
        }

        /// <summary>
        /// Accepting an empty list shows a warning and keeps the dialog open. Otherwise
        /// SelectedSymbols is set before DialogResult, so it is ready when the modal dialog returns
        /// OK.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            List<string> selectedCompanies = GetSelectedCompanies();

            if (selectedCompanies.Count < 1)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("تحذير", 0), "", TcTextTranslation.ArabizingFormText("لا بد من تحديد شركة واحدة على الأقل لتتمكن من إضافتها، أو اختر INET لتتمكن من حفظ هذه البيانات", 21)), this);
                return;
            }

            SelectedSymbols = selectedCompanies;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A market change rebuilds the sector combo, which resets it to the all-sectors entry
        /// "-1". The company pool then becomes that market's companies for that sector, and the
        /// grid is reloaded.
        /// </summary>
        private void CmboAvailableMarkets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The casts assume both combos hold only ExtendedComboBoxItem entries, as
            // FillAvailableMarkets and FillMarketSectors add.
            string marketAbrv = ((ExtendedComboBoxItem)_cmboAvailableMarkets.SelectedItem).ItemValue;
            FillMarketSectors(marketAbrv);
            string sectorId = ((ExtendedComboBoxItem)_cmboMarketSectors.SelectedItem).ItemValue;
            SortedCompanies = WatchlistsCompaniesExtensions.GetSector(MarketsInfoService.Instance.GetMarketCompaniesList(marketAbrv), sectorId);
            LoadAvailableCompanies();
        }

        /// <summary>
        /// A sector change keeps the market, rebuilds the pool from the market's companies for the
        /// new sector and reloads the grid. The search text and the picked list stay as they are.
        /// </summary>
        private void CmboMarketSectors_SelectedIndexChanged(object sender, EventArgs e)
        {
            string abrv = ((ExtendedComboBoxItem)_cmboAvailableMarkets.SelectedItem).ItemValue;
            string sectorId = ((ExtendedComboBoxItem)_cmboMarketSectors.SelectedItem).ItemValue;
            SortedCompanies = WatchlistsCompaniesExtensions.GetSector(MarketsInfoService.Instance.GetMarketCompaniesList(abrv), sectorId);
            LoadAvailableCompanies();
        }

        /// <summary>
        /// DialogResult is set before EditCompaniesCanceled is raised, and the null check skips
        /// raising it when nothing is subscribed.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            if (EditCompaniesCanceled != null)
            {
                this.EditCompaniesCanceled();
            }
        }

        /// <summary>
        /// Sends the title bar close button through the same cancel path, so closing that way also
        /// raises EditCompaniesCanceled.
        /// </summary>
        protected override void btnClose_Click(object sender, EventArgs e)
        {
            BtnCancel_Click(sender, e);
        }

        #endregion EVENT HANDLING ------------------

        #region CONTEXT MENU --------------------

        /// <summary>
        /// Builds the grid's right-click menu: a header holding the company name, a move-to-picked
        /// item, a separator and a select-all item. Opening is hooked before the menu is attached,
        /// so the header can be updated on every right-click.
        /// </summary>
        private void PrepareAvailableCompaniesGridContextMenu()
        {
            _gridAvailableCompaniesContextMenu = new InternalFlatContextMenu();
            _gridAvailableCompaniesContextMenu.Opening += ContextMenu_Opening;
            _gridAvailableCompanies.ContextMenuStrip = _gridAvailableCompaniesContextMenu;
            _lblSelectedCompanyName = new FlatContextMenuSubItemHeader();
            _lblSelectedCompanyName.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _lblSelectedCompanyName.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _lblSelectedCompanyName.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _gridAvailableCompaniesContextMenu.MenuItems.Add(_lblSelectedCompanyName);
            _btnAddSelectedCompany = _gridAvailableCompaniesContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("نقل إلى شركات مختارة", 14), null, null, MoveIntoSelectedCompanies_Click);
            _gridAvailableCompaniesContextMenu.AddSeparator();
            _btnSelectAll = _gridAvailableCompaniesContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("اختر الكل", 5), null, null, SelectAllCompanies_Click);
        }

        /// <summary>
        /// Cancels the menu when the mouse is not over a row and a column; otherwise it fills the
        /// header with the name looked up from the row's full symbol in the Symbol cell's AuxValue.
        /// </summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            iGRow currentRow = _gridAvailableCompanies.Rows.FromY(_gridAvailableCompanies.MouseLocation.Y);
            iGCol currentCol = _gridAvailableCompanies.Cols.FromX(_gridAvailableCompanies.MouseLocation.X);

            if (currentRow == null)
            {
                e.Cancel = true;
                return;
            }

            if (currentCol == null)
            {
                e.Cancel = true;
                return;
            }

            _lblSelectedCompanyName.ItemText = MarketsInfoService.Instance.GetCompanyName(ConversionUtils.ToString(currentRow.Cells["Symbol"].AuxValue));
        }

        /// <summary>
        /// Uses the same path as the add button, so it moves the whole current selection and not
        /// only the row under the mouse.
        /// </summary>
        private void MoveIntoSelectedCompanies_Click(object sender, EventArgs e)
        {
            BtnAddCompany_Click(null, null);
        }

        private void SelectAllCompanies_Click(object sender, EventArgs e)
        {
            _gridAvailableCompanies.PerformAction(iGActions.SelectAll);
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard dispose: the component container from InitializeComponent is disposed when
        /// disposing, and the base class then releases the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Creates the dialog's controls: the available companies (markets, sectors, search, grid)
        // on the left, the add/remove buttons in the middle and the chosen companies on the right.
        private void InitDesigner()
        {
            // The handlers are attached right as each control is created, before any items or text
            // exist. The constructor's later fill steps therefore already raise them, for example
            // when the first market is selected.
            flatPanel1 = new Panel();
            _lblUserWatchlistCompanies = new CustomLabel();
            customHorizentalSeparator1 = new CustomHorizentalSeparator();
            _lblMarkets = new CustomLabel();
            _cmboAvailableMarkets = new CustomComboBox();
            _cmboAvailableMarkets.ComboBox_SelectedIndexChanged += CmboAvailableMarkets_SelectedIndexChanged;
            _lblMarketSectors = new CustomLabel();
            _cmboMarketSectors = new CustomComboBox();
            _cmboMarketSectors.ComboBox_SelectedIndexChanged += CmboMarketSectors_SelectedIndexChanged;
            customHorizentalSeparator2 = new CustomHorizentalSeparator();
            _lblSearch = new CustomLabel();
            txtSearch = new CustomTextBox();
            txtSearch.TextBox_TextChanged += TxtSearch_TextChanged;
            _gridAvailableCompanies = new CustomGrid();
            _gridAvailableCompanies.MouseDoubleClick += GridAvailableCompanies_MouseDoubleClick;
            _gridAvailableCompanies.CellDynamicFormatting += GridAvailableCompanies_CellDynamicFormatting;
            lbl_AvailableCompaniesCount = new CustomLabel();
            btnSelectAllAvailableCompanies = new CustomTextButton();
            btnSelectAllAvailableCompanies.ButtonClicked += BtnSelectAllAvailableCompanies_Click;
            btnAddCompany = new FlatAutoHideToolbarItem();
            btnAddCompany.Click += BtnAddCompany_Click;
            btnRemoveCompany = new FlatAutoHideToolbarItem();
            btnRemoveCompany.Click += BtnRemoveCompany_Click;
            _grpUserWatchlistCompanies = new CustomGroupBox();
            _lblAddedCompanies = new CustomLabel();
            lstSelectedCompanies = new CustomListBox();
            lstSelectedCompanies.ItemDoubleClicked += LstSelectedCompanies_ItemDoubleClicked;
            btnSelectAllSelectedCompanies = new CustomTextButton();
            btnSelectAllSelectedCompanies.ButtonClicked += BtnSelectAllSelectedCompanies_Click;
            btnMoveCompanyUp = new CustomTextButton();
            btnMoveCompanyUp.ButtonClicked += BtnMoveCompanyUp_Click;
            btnMoveCompanyDown = new CustomTextButton();
            btnMoveCompanyDown.ButtonClicked += BtnMoveCompanyDown_Click;
            btnAdd = new CustomButton();
            btnAdd.Click += BtnAdd_Click;
            buttonCancel = new CustomButton();
            buttonCancel.Click += BtnCancel_Click;
            // Layout is suspended on the form and both containers while sizes and positions are
            // set, and resumed at the end without forcing a layout pass.
            SuspendLayout();
            flatPanel1.SuspendLayout();
            _grpUserWatchlistCompanies.SuspendLayout();

            // These coordinates are relative to flatPanel1, which starts at (10, 40) on the form.
            _lblUserWatchlistCompanies.Location = new Point(0, 0);
            _lblUserWatchlistCompanies.Size = new Size(200, 18);
            customHorizentalSeparator1.Location = new Point(0, 22);
            customHorizentalSeparator1.Size = new Size(530, 2);
            _lblMarkets.Location = new Point(0, 32);
            _lblMarkets.Size = new Size(60, 18);
            _cmboAvailableMarkets.Location = new Point(65, 30);
            _cmboAvailableMarkets.Size = new Size(180, 22);
            _lblMarketSectors.Location = new Point(260, 32);
            _lblMarketSectors.Size = new Size(60, 18);
            _cmboMarketSectors.Location = new Point(325, 30);
            _cmboMarketSectors.Size = new Size(205, 22);
            customHorizentalSeparator2.Location = new Point(0, 60);
            customHorizentalSeparator2.Size = new Size(530, 2);
            _lblSearch.Location = new Point(0, 70);
            _lblSearch.Size = new Size(60, 18);
            txtSearch.Location = new Point(65, 68);
            txtSearch.Size = new Size(465, 24);
            _gridAvailableCompanies.Location = new Point(0, 100);
            _gridAvailableCompanies.Size = new Size(530, 360);
            lbl_AvailableCompaniesCount.Location = new Point(0, 470);
            lbl_AvailableCompaniesCount.Size = new Size(200, 18);
            btnSelectAllAvailableCompanies.Location = new Point(435, 468);
            btnSelectAllAvailableCompanies.Size = new Size(95, 22);
            flatPanel1.Location = new Point(10, 40);
            flatPanel1.Size = new Size(530, 495);
            flatPanel1.Controls.Add(_lblUserWatchlistCompanies);
            flatPanel1.Controls.Add(customHorizentalSeparator1);
            flatPanel1.Controls.Add(_lblMarkets);
            flatPanel1.Controls.Add(_cmboAvailableMarkets);
            flatPanel1.Controls.Add(_lblMarketSectors);
            flatPanel1.Controls.Add(_cmboMarketSectors);
            flatPanel1.Controls.Add(customHorizentalSeparator2);
            flatPanel1.Controls.Add(_lblSearch);
            flatPanel1.Controls.Add(txtSearch);
            flatPanel1.Controls.Add(_gridAvailableCompanies);
            flatPanel1.Controls.Add(lbl_AvailableCompaniesCount);
            flatPanel1.Controls.Add(btnSelectAllAvailableCompanies);

            // The add and remove buttons use form coordinates and sit in the gap between the
            // panel, which ends at X 540, and the group box, which starts at X 580.
            btnAddCompany.Location = new Point(548, 230);
            btnAddCompany.Size = new Size(24, 24);
            btnRemoveCompany.Location = new Point(548, 270);
            btnRemoveCompany.Size = new Size(24, 24);

            // These coordinates are relative to the group box holding the picked list and its
            // buttons.
            _lblAddedCompanies.Location = new Point(8, 12);
            _lblAddedCompanies.Size = new Size(200, 18);
            lstSelectedCompanies.Location = new Point(8, 34);
            lstSelectedCompanies.Size = new Size(214, 420);
            btnSelectAllSelectedCompanies.Location = new Point(8, 464);
            btnSelectAllSelectedCompanies.Size = new Size(70, 22);
            btnMoveCompanyUp.Location = new Point(84, 464);
            btnMoveCompanyUp.Size = new Size(66, 22);
            btnMoveCompanyDown.Location = new Point(156, 464);
            btnMoveCompanyDown.Size = new Size(66, 22);
            _grpUserWatchlistCompanies.Location = new Point(580, 40);
            _grpUserWatchlistCompanies.Size = new Size(230, 495);
            _grpUserWatchlistCompanies.Controls.Add(_lblAddedCompanies);
            _grpUserWatchlistCompanies.Controls.Add(lstSelectedCompanies);
            _grpUserWatchlistCompanies.Controls.Add(btnSelectAllSelectedCompanies);
            _grpUserWatchlistCompanies.Controls.Add(btnMoveCompanyUp);
            _grpUserWatchlistCompanies.Controls.Add(btnMoveCompanyDown);

            btnAdd.Location = new Point(650, 550);
            btnAdd.Size = new Size(75, 22);
            buttonCancel.Location = new Point(735, 550);
            buttonCancel.Size = new Size(75, 22);

            // Only these six controls are direct children of the form, and they are the ones
            // UpdateLayout mirrors against the form's width.
            Controls.Add(flatPanel1);
            Controls.Add(btnAddCompany);
            Controls.Add(btnRemoveCompany);
            Controls.Add(_grpUserWatchlistCompanies);
            Controls.Add(btnAdd);
            Controls.Add(buttonCancel);
            _grpUserWatchlistCompanies.ResumeLayout(false);
            flatPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the component container that Dispose releases and sets the 820 by 595 form size
        /// that InitDesigner's coordinates and UpdateLayout's mirroring use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(820, 595);
        }

        #endregion

        #endregion CONTEXT MENU -----------------
    }
}
