/*
 * Lets the user build an ordered list of symbols by moving companies between an available list and
 * a selected list. The available list is narrowed by market, sector and search text. The
 * constructor creates and positions the child controls, mirrors them for Arabic and fills the
 * market combo. Choosing a market fills the sector combo, and every market or sector change
 * rebuilds the shared _currentMarketSector list and redraws the available list through
 * LoadAvailableCompanies. On Load the caller's symbols go into the selected list. Every adding
 * path (button, double-click, Enter in the search box) respects
 * WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist, and GetSelectedSymbols returns
 * the selected list in its displayed order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Watchlist;
using Common;
using Common.Market;

namespace TickerChartLive.Views.Controls.SelectSymbols
{
    /// <summary>
    /// InitializeComponent fixes the control at 470 by 441, and both the coordinates hard-coded in
    /// InitDesigner and the mirroring in UpdateLayout depend on that width.
    /// </summary>
    public class SelectSymbolsControl : UserControl
    {
        #region Fields


        /// <summary>
        /// Set once from the constructor's flags. Both flags are applied twice: when the caller's
        /// symbols are loaded into the selected list, and each time a sector's companies are
        /// fetched.
        /// </summary>
        private readonly bool _ignoreIndexes;
        private readonly bool _ignoreUSAUnSupportedCompanies;
        private readonly FeatureType _featureType;
        /// <summary>
        /// The caller's list is only read, once, during Load. Moves made in the control are never
        /// written back to it; GetSelectedSymbols builds a new list instead.
        /// </summary>
        private readonly List<string> _currentCompanies;
        private CustomHeadline _cstmHlndChooseSymbols;
        private CustomLabel _lblAvailableMarkets;
        private CustomComboBox _cmboAvailableMarkets;
        private CustomLabel _lblMarketSectors;
        private CustomComboBox _cmboMarketSectors;
        private CustomLabel _lblSearch;
        private CustomTextBox _txtSearch;
        private CustomHeadline _cstmHlndAvailableSymbols;
        private CustomListBox _lstAvailableCompanies;
        private FlatAutoHideToolbarItem _mtbBtnAddCompany;
        private FlatAutoHideToolbarItem _mtbBtnRemoveCompany;
        private CustomListBox _lstSelectedCompanies;
        private CustomTextButton _btnSelectAllSelectedCompanies;
        private CustomTextButton _btnSelectAllAvailableCompanies;
        private CustomTextButton _btnMoveDown;
        private CustomTextButton _btnMoveUp;
        /// <summary>
        /// Companies of the current market and sector, after the exclusion filters. The two combo
        /// handlers replace it, and LoadAvailableCompanies and IsCompanyBelongToCurrentWatchlist
        /// read it, so an available item can only come from this list.
        /// </summary>
        private List<CompanyRowInfo> _currentMarketSector;
        private IContainer components;
        #endregion

        #region Public API

        /// <summary>
        /// Order matters here. InitializeComponent sets the fixed size, InitDesigner adds the
        /// children, and UpdateLayout then needs both the width and the filled Controls collection
        /// to mirror positions. Only after that does FillAvailableMarkets trigger the first data
        /// load.
        /// </summary>
        public SelectSymbolsControl(FeatureType feature, List<string> currentSymbols, ExcludedCompanies excludedCompanies)
        {
            _featureType = feature;
            _currentCompanies = currentSymbols;

            // ExcludedCompanies is used as a flags value, so both exclusions can be requested
            // together.
            _ignoreIndexes = excludedCompanies.HasFlag(ExcludedCompanies.Indexes);
            _ignoreUSAUnSupportedCompanies = excludedCompanies.HasFlag(ExcludedCompanies.USAUnSupportedCompanies);

            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();

            // Setting the first market here goes through the market combo handler, which loads
            // sectors and companies before the control is shown.
            FillAvailableMarkets();

            Paint += SelectSymbolsControl_Paint;

            // The selected list is filled on Load rather than here. By then _currentMarketSector
            // has been set, and LoadAvailableCompanies can run against it.
            Load += SelectSymbolsControl_Load;
        }


        #endregion

        #region Non Public

        /// <summary>
        /// Positions are chained from earlier controls, so moving one control shifts the ones
        /// placed relative to it. Only the buttons at the bottom use absolute coordinates.
        /// </summary>
        private void InitDesigner()
        {
            _cstmHlndChooseSymbols = new CustomHeadline();
            _lblAvailableMarkets = new CustomLabel();
            _cmboAvailableMarkets = new CustomComboBox(null);
            _lblMarketSectors = new CustomLabel();
            _cmboMarketSectors = new CustomComboBox(null);
            _lblSearch = new CustomLabel();
            _txtSearch = new CustomTextBox();
            _cstmHlndAvailableSymbols = new CustomHeadline();
            _lstAvailableCompanies = new CustomListBox();
            _mtbBtnAddCompany = new FlatAutoHideToolbarItem();
            _mtbBtnRemoveCompany = new FlatAutoHideToolbarItem();
            _lstSelectedCompanies = new CustomListBox();
            _btnSelectAllAvailableCompanies = new CustomTextButton();
            _btnSelectAllSelectedCompanies = new CustomTextButton();
            _btnMoveDown = new CustomTextButton();
            _btnMoveUp = new CustomTextButton();

            // Layout is suspended while all children are configured and added, then resumed once
            // at the end.
            SuspendLayout();
            // 
            // _cstmHlndChooseSymbols
            // 
            _cstmHlndChooseSymbols.BackColor = Color.Transparent;
            _cstmHlndChooseSymbols.Location = new Point(5, 5);
            _cstmHlndChooseSymbols.Size = new Size(460, 19);
            _cstmHlndChooseSymbols.NonResizableFont = true;
            // 
            // _lblAvailableMarkets
            // 
            _lblAvailableMarkets.BackColor = Color.Transparent;
            // Worked example: the headline is at top 5 with height 19, so its bottom is 24, and
            // this label lands at top 39. The market combo then starts at the label's right edge,
            // 5 + 60 = 65, and sits 2 pixels higher to align the text.
            _lblAvailableMarkets.Location = new Point(_cstmHlndChooseSymbols.Left, _cstmHlndChooseSymbols.Bottom + 15);
            _lblAvailableMarkets.Size = new Size(60, 18);
            _lblAvailableMarkets.NonResizableFont = true;
            // 
            // _cmboAvailableMarkets
            // 
            _cmboAvailableMarkets.Location = new Point(_lblAvailableMarkets.Right, _lblAvailableMarkets.Top - 2);
            _cmboAvailableMarkets.Size = new Size(190, 23);
            _cmboAvailableMarkets.NonResizableFont = true;
            _cmboAvailableMarkets.ComboBox_SelectedIndexChanged +=
                CmboAvailableMarkets_SelectedIndexChanged;
            // 
            // _lblMarketSectors
            // 
            _lblMarketSectors.BackColor = Color.Transparent;
            // The combo's right edge is 65 + 190 = 255, so the sector label starts at 285.
            _lblMarketSectors.Location = new Point(_cmboAvailableMarkets.Right + 30, _lblAvailableMarkets.Top);
            _lblMarketSectors.Size = new Size(60, 18);
            _lblMarketSectors.NonResizableFont = true;
            _lblMarketSectors.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // 
            // _cmboMarketSectors
            // 
            _cmboMarketSectors.Location = new Point(_lblMarketSectors.Right, _lblMarketSectors.Top - 2);
            _cmboMarketSectors.Size = new Size(120, 23);
            _cmboMarketSectors.NonResizableFont = true;
            _cmboMarketSectors.ComboBox_SelectedIndexChanged +=
                CmboMarketSectors_SelectedIndexChanged;
            // 
            // _lblSearch
            // 
            _lblSearch.AutoSize = true;
            _lblSearch.BackColor = Color.Transparent;
            _lblSearch.Location = new Point(_cstmHlndChooseSymbols.Left, _lblAvailableMarkets.Bottom + 15);
            _lblSearch.Size = new Size(94, 18);
            _lblSearch.NonResizableFont = true;
            // 
            // _txtSearch
            // 
            _txtSearch.Location = new Point(_cmboAvailableMarkets.Left, _lblSearch.Top - 2);
            _txtSearch.Size = new Size(400, 22);
            _txtSearch.NonResizableFont = true;
            _txtSearch.TextBox_TextChanged += TxtSearch_TextChanged;
            _txtSearch.TextBox_KeyDown += TxtSearch_KeyDown;
            // 
            // _cstmHlndAvailableSymbols
            // 
            _cstmHlndAvailableSymbols.BackColor = Color.Transparent;
            _cstmHlndAvailableSymbols.Location = new Point(_cstmHlndChooseSymbols.Left, _lblSearch.Bottom + 15);
            _cstmHlndAvailableSymbols.Size = new Size(457, 19);
            _cstmHlndAvailableSymbols.NonResizableFont = true;
            // 
            // _lstAvailableCompanies
            // 
            _lstAvailableCompanies.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            // The search label is at 39 + 18 + 15 = 72. The available headline is 15 below the
            // label's bottom, and this list sits 20 below the headline.
            _lstAvailableCompanies.Location = new Point(_cstmHlndChooseSymbols.Left, _cstmHlndAvailableSymbols.Bottom + 20);
            _lstAvailableCompanies.Size = new Size(185, 256);
            _lstAvailableCompanies.NonResizableFont = true;
            _lstAvailableCompanies.MultiSelect = true;
            _lstAvailableCompanies.ItemDoubleClicked += LstAvailableCompanies_CellDoubleClick;
            // 
            // _mtbBtnAddCompany
            // 
            _mtbBtnAddCompany.BackColor = Color.Transparent;
            _mtbBtnAddCompany.Size = new Size(34, 33);
            // The left edge is the available list's right edge plus 30, which gives 5 + 185 + 30 =
            // 220. The vertical position 220 is fixed.
            _mtbBtnAddCompany.Location = new Point(_lstAvailableCompanies.Right + 30, 220);
            // The add arrow must point from the available list toward the selected list.
            // UpdateLayout swaps their sides in Arabic, so the images are swapped too.
            _mtbBtnAddCompany.ItemImage = GlobalFlags.IsArabic
                ? ObtaRia.Main.CurrentTheme.Watchlist_Image_Left
                : ObtaRia.Main.CurrentTheme.Watchlist_Image_Right;
            _mtbBtnAddCompany.NonResizableFont = true;
            _mtbBtnAddCompany.Click += BtnAddCompany_Click;
            // 
            // _mtbBtnRemoveCompany
            // 
            _mtbBtnRemoveCompany.BackColor = Color.Transparent;
            // The remove button sits 20 pixels under the add button, at top 220 + 33 + 20 = 273.
            _mtbBtnRemoveCompany.Location = new Point(_mtbBtnAddCompany.Left, _mtbBtnAddCompany.Bottom + 20);
            _mtbBtnRemoveCompany.Size = new Size(34, 33);
            _mtbBtnRemoveCompany.NonResizableFont = true;
            _mtbBtnRemoveCompany.ItemImage = GlobalFlags.IsArabic
                ? ObtaRia.Main.CurrentTheme.Watchlist_Image_Right
                : ObtaRia.Main.CurrentTheme.Watchlist_Image_Left;
            _mtbBtnRemoveCompany.Click += BtnRemoveCompany_Click;
            // 
            // _lstSelectedCompanies
            // 
            _lstSelectedCompanies.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            _lstSelectedCompanies.Size = new Size(185, 228);
            // The left edge is 220 + 34 + 30 = 284. This list shares its top edge with the
            // available list.
            _lstSelectedCompanies.Location = new Point(_mtbBtnRemoveCompany.Right + 30, _lstAvailableCompanies.Top);
            _lstSelectedCompanies.NonResizableFont = true;
            _lstSelectedCompanies.TickImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Tick;
            // Ticks mark the selected items in this list. The available list only shows ticks
            // after its Select All button has been pressed.
            _lstSelectedCompanies.ShowTick = true;
            _lstSelectedCompanies.MultiSelect = true;
            _lstSelectedCompanies.ItemDoubleClicked += LstSelectedCompanies_CellDoubleClick;
            // 
            // _btnSelectAllSelectedCompanies
            // 
            _btnSelectAllSelectedCompanies.BackColor = Color.Transparent;
            _btnSelectAllSelectedCompanies.Location = new Point(275, 406);
            _btnSelectAllSelectedCompanies.Size = new Size(152, 30);
            _btnSelectAllSelectedCompanies.NonResizableFont = true;
            _btnSelectAllSelectedCompanies.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAll;
            _btnSelectAllSelectedCompanies.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;
            _btnSelectAllSelectedCompanies.ButtonClicked += BtnSelectAllSelectedCompanies_Click;
            // 
            // _btnSelectAllAvailableCompanies
            // 
            _btnSelectAllAvailableCompanies.BackColor = Color.Transparent;
            _btnSelectAllAvailableCompanies.Location = new Point(5, 406);
            _btnSelectAllAvailableCompanies.Size = new Size(156, 30);
            _btnSelectAllAvailableCompanies.NonResizableFont = true;
            _btnSelectAllAvailableCompanies.ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAll;
            _btnSelectAllAvailableCompanies.ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_SelectAllHighlighted;
            _btnSelectAllAvailableCompanies.ButtonClicked += BtnSelectAllAvailableCompanies_Click;
            // 
            // _btnMoveUp
            // 
            _btnMoveUp.Location = new Point(294, 381);
            _btnMoveUp.BackColor = Color.Transparent;
            _btnMoveUp.Size = new Size(60, 19);
            _btnMoveUp.NonResizableFont = true;
            _btnMoveUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnMoveUp.Enabled = false;
            _btnMoveUp.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Up;
            _btnMoveUp.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
            _btnMoveUp.ButtonMouseDown += BtnMoveUp_MouseDown;
            // 
            // _btnMoveDown
            // 
            _btnMoveDown.BackColor = Color.Transparent;
            _btnMoveDown.Location = new Point(389, 381);
            _btnMoveDown.Size = new Size(60, 19);
            _btnMoveDown.NonResizableFont = true;
            _btnMoveDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnMoveDown.Enabled = false;
            _btnMoveDown.ButtonImage = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Down;
            _btnMoveDown.ButtonImageHover = ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
            _btnMoveDown.ButtonMouseDown += BtnMoveDown_MouseDown;
            // 
            // SelectSymbolsControl
            // 
            Controls.Add(_cstmHlndChooseSymbols);
            Controls.Add(_lblAvailableMarkets);
            Controls.Add(_cmboAvailableMarkets);
            Controls.Add(_lblMarketSectors);
            Controls.Add(_cmboMarketSectors);
            Controls.Add(_lblSearch);
            Controls.Add(_txtSearch);
            Controls.Add(_cstmHlndAvailableSymbols);
            Controls.Add(_mtbBtnAddCompany);
            Controls.Add(_mtbBtnRemoveCompany);
            Controls.Add(_lstAvailableCompanies);
            Controls.Add(_lstSelectedCompanies);
            Controls.Add(_btnMoveDown);
            Controls.Add(_btnMoveUp);
            Controls.Add(_btnSelectAllAvailableCompanies);
            Controls.Add(_btnSelectAllSelectedCompanies);
            // Layout is resumed without an immediate pass, then PerformLayout applies it once for
            // all children.
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Every caption comes from TcTextTranslation by key, so its wording and direction follow
        /// the current language. Both Select All buttons share one key.
        /// </summary>
        private void SetControlsText()
        {
            _cstmHlndChooseSymbols.HeadlineText = TcTextTranslation.ArabizingFormText("LblChooseSymbols", 10);
            _lblAvailableMarkets.Text = TcTextTranslation.ArabizingFormText("LblChooseMarket", 15);
            _lblMarketSectors.Text = TcTextTranslation.ArabizingFormText("LblChooseSector", 16);
            _lblSearch.Text = TcTextTranslation.ArabizingFormText("LblSearch", 12);
            _cstmHlndAvailableSymbols.HeadlineText = TcTextTranslation.ArabizingFormText("LblAvailableSymbols", 13);
            _btnSelectAllAvailableCompanies.ButtonText = TcTextTranslation.ArabizingFormText("LblSelectAll", 14);
            _btnSelectAllSelectedCompanies.ButtonText = TcTextTranslation.ArabizingFormText("LblSelectAll", 14);
            _btnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText("LblMoveDown", 36);
            _btnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText("LblMoveUp", 35);
        }

        /// <summary>
        /// Only in Arabic, each child's left edge is reflected around the control's width and its
        /// top is kept. For example, the available list at left 5 with width 185 in a 470-wide
        /// control moves to 470 - 185 - 5 = 280.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Width - control.Left, control.Top);
            }
        }

        /// <summary>
        /// Only markets that AuthorizationService allows for _featureType are added. Each item
        /// carries availableMarket.Abrv as the value that the combo handlers read back.
        /// </summary>
        private void FillAvailableMarkets()
        {
            List<MarketRowInfo> availableMarkets = WatchlistsService.Instance.GetAllMarkets();
            foreach (MarketRowInfo availableMarket in availableMarkets)
            {
                if (AuthorizationService.Instance.IsAuthorized(_featureType, availableMarket.Abrv))
                {
                    _cmboAvailableMarkets.Items.Add(new ExtendedComboBoxItem(availableMarket.Abrv, availableMarket.Name));
                }
            }

            // This checks the unfiltered market count, not the number of items actually added to
            // the combo.
            if (availableMarkets.Count > 0)
            {
                // SelectedIndex is set here, not SelectedIndexWithoutEvetns, so the market handler
                // runs and loads the first market's sectors and companies.
                _cmboAvailableMarkets.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The combo is always cleared first, so sectors of the previous market never remain.
        /// </summary>
        private void FillMarketSectors(string marketAbrv)
        {
            _cmboMarketSectors.Items.Clear();
            // The "CUS" market gets one fixed sector with value "C" instead of the categories from
            // MarketsInfoService, and selects it before returning.
            if (marketAbrv == "CUS")
            {
                _cmboMarketSectors.Items.Add(new ExtendedComboBoxItem("C", TcTextTranslation.ArabizingFormText("LblResultHeadline_CUS", 19)));
                _cmboMarketSectors.SelectedIndexWithoutEvetns = 0;
                return;
            }

            foreach (CategoryRowInfo category in MarketsInfoService.Instance.GetMarketCategories(marketAbrv))
            {
                string catId = category.ID;
                string catName = category.Name;
                _cmboMarketSectors.Items.Add(new ExtendedComboBoxItem(catId, catName));
            }

            // The first sector is chosen without raising its event, so
            // CmboMarketSectors_SelectedIndexChanged does not also run. The market handler reads
            // this selection right after this call.
            _cmboMarketSectors.SelectedIndexWithoutEvetns = 0;
        }

        /// <summary>
        /// Keeps the caller's order. Skipped symbols are those not authorized, plus indexes or
        /// quote-only companies when the matching exclusion flag is set.
        /// </summary>
        private void FillCompaniesIntoSelectedCompaniesList()
        {
            _lstSelectedCompanies.Items.Clear();
            foreach (string companySymbol in _currentCompanies)
            {
                if (MarketsInfoService.Instance.SymbolIsAuthorized(companySymbol))
                {
                    if (_ignoreIndexes && MarketsInfoService.Instance.IsIndex(companySymbol))
                    {
                        continue;
                    }

                    if (_ignoreUSAUnSupportedCompanies && MarketsInfoService.Instance.IsCompanySupportQuotesOnly(companySymbol))
                    {
                        continue;
                    }

                    // Duplicates in the caller's list collapse to one item, because
                    // AddCompanyIntoSelectedCompanies checks names first.
                    AddCompanyIntoSelectedCompanies(companySymbol);
                }
            }

            // The available list is redrawn so that it reflects the selected list just built.
            LoadAvailableCompanies();
        }

        /// <summary>
        /// The available list is rebuilt from _currentMarketSector. With empty search text, every
        /// sector company is listed; with search text, only matches are listed.
        /// </summary>
        private void LoadAvailableCompanies()
        {
            _lstAvailableCompanies.SuspendLayout();
            _lstAvailableCompanies.Items.Clear();

            try
            {
                string searchText = _txtSearch.Text;

                // Without search text, the sector list is used as is, and symbols already in the
                // selected list are not left out on this path.
                List<CompanyRowInfo> itemSource = _currentMarketSector;
                if (!string.IsNullOrEmpty(searchText))
                {
                    List<CompanyRowInfo> list = new List<CompanyRowInfo>();
                    foreach (CompanyRowInfo companyInfo in itemSource)
                    {
                        // Search results stop at 100 matches. Sector order decides which matches
                        // make the cut.
                        if (list.Count >= 100) break;

                        // The match is a case-insensitive substring test on "Symbol,Name". For
                        // example, a search for "ban" finds a company whose symbol or name
                        // contains "BAN", "ban" or "Ban".
                        if ((companyInfo.Symbol + "," +
                            companyInfo.Name).IndexOf(searchText,
                            StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            bool addComp = true;
                            // On the search path, symbols already chosen are not offered again.
                            if (_lstSelectedCompanies.Items.ContainsName(companyInfo.Symbol))
                            {
                                addComp = false;
                            }

                            if (addComp)
                            {
                                list.Add(companyInfo);
                            }
                        }
                    }
                    itemSource = list;
                }

                // AddCompanyIntoAvailableCompanies still drops names that are already listed or
                // that are outside the current sector.
                foreach (CompanyRowInfo companyRowInfo in itemSource)
                {
                    AddCompanyIntoAvailableCompanies(companyRowInfo.Symbol);
                }

                // After a search, the first result is highlighted so that Enter in the search box
                // can add it at once.
                if (!string.IsNullOrEmpty(_txtSearch.Text))
                {
                    _lstAvailableCompanies.SelectedIndexWithoutEvetns = 0;
                }
            }
            finally
            {
                // The list's layout is always resumed, even if loading fails.
                _lstAvailableCompanies.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns a new list of symbol names in the selected list's current order, so the move up
        /// and move down actions affect the result.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            List<string> selectedSymbols = new List<string>();
            for (int i = 0; i < _lstSelectedCompanies.Items.Count; ++i)
            {
                selectedSymbols.Add(_lstSelectedCompanies.Items[i].Name);
            }

            return selectedSymbols;
        }

        /// <summary>
        /// Only the components container is disposed here. The child controls are in Controls and
        /// are handled by the base dispose.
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
        /// Minimum and maximum equal the size, so the control cannot be resized and the fixed
        /// coordinates stay valid.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(470, 441);
            MinimumSize = new Size(470, 441);
            MaximumSize = new Size(470, 441);
            BackColor = Color.Transparent;
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// By the time Load runs, the constructor has already selected a market and set
        /// _currentMarketSector.
        /// </summary>
        private void SelectSymbolsControl_Load(object sender, EventArgs e)
        {
            FillCompaniesIntoSelectedCompaniesList();
        }

        /// <summary>
        /// FillMarketSectors must run before the sector combo's SelectedItem is read, because it
        /// clears the combo and then picks the first sector.
        /// </summary>
        private void CmboAvailableMarkets_SelectedIndexChanged(object sender, EventArgs e)
        {
            string marketAbrv = ((ExtendedComboBoxItem)_cmboAvailableMarkets.SelectedItem).ItemValue;
            FillMarketSectors(marketAbrv);
            string catId = ((ExtendedComboBoxItem)_cmboMarketSectors.SelectedItem).ItemValue;
            // The result of GetSector is filtered by reassignment: each Ignore call returns a list
            // that replaces the field.
            _currentMarketSector = WatchlistsService.Instance.GetWatchlist(marketAbrv).GetSector(catId);
            if (_ignoreIndexes)
            {
                _currentMarketSector = _currentMarketSector.IgnoreIndexes();
            }
            if (_ignoreUSAUnSupportedCompanies)
            {
                _currentMarketSector = _currentMarketSector.IgnoreUSAUnSupportedCompanies();
            }
            LoadAvailableCompanies();
        }

        /// <summary>
        /// This repeats the market handler's filter steps, so any change to how a sector is fetched
        /// or filtered has to be made in both handlers.
        /// </summary>
        private void CmboMarketSectors_SelectedIndexChanged(object sender, EventArgs e)
        {
            string marketAbrv = ((ExtendedComboBoxItem)_cmboAvailableMarkets.SelectedItem).ItemValue;
            string catId = ((ExtendedComboBoxItem)_cmboMarketSectors.SelectedItem).ItemValue;
            _currentMarketSector = WatchlistsService.Instance.GetWatchlist(marketAbrv).GetSector(catId);
            if (_ignoreIndexes)
            {
                _currentMarketSector = _currentMarketSector.IgnoreIndexes();
            }
            if (_ignoreUSAUnSupportedCompanies)
            {
                _currentMarketSector = _currentMarketSector.IgnoreUSAUnSupportedCompanies();
            }
            LoadAvailableCompanies();
        }

        /// <summary>
        /// The name check stops duplicates. The display text is looked up from MarketsInfoService
        /// for each symbol added.
        /// </summary>
        private void AddCompanyIntoSelectedCompanies(string symbol,
            bool makeSelected = false)
        {
            if (!_lstSelectedCompanies.Items.ContainsName(symbol))
            {
                CustomListBoxItem companyItem = new CustomListBoxItem();
                companyItem.Name = symbol;
                companyItem.Text = MarketsInfoService.Instance.GetCompanyName(symbol);
                _lstSelectedCompanies.Items.Add(companyItem);
                if (makeSelected)
                {
                    _lstSelectedCompanies.SelectedItem = companyItem;
                }
            }
        }

        /// <summary>
        /// Linear search by exact symbol match over the current sector.
        /// </summary>
        private bool IsCompanyBelongToCurrentWatchlist(string companySymbol)
        {
            foreach (CompanyRowInfo companyRowInfo in _currentMarketSector)
            {
                if (companyRowInfo.Symbol == companySymbol)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A symbol is only added back when it belongs to the current market and sector. A symbol
        /// removed while a different sector is shown does not appear in the available list.
        /// </summary>
        private void AddCompanyIntoAvailableCompanies(string symbol,
            bool makeSelected = false)
        {
            if (!_lstAvailableCompanies.Items.ContainsName(symbol))
            {
                if (IsCompanyBelongToCurrentWatchlist(symbol))
                {
                    CustomListBoxItem availableCompanyItem = new CustomListBoxItem();
                    availableCompanyItem.Name = symbol;
                    availableCompanyItem.Text = MarketsInfoService.Instance.GetCompanyName(symbol);
                    _lstAvailableCompanies.Items.Add(availableCompanyItem);
                    if (makeSelected)
                    {
                        _lstAvailableCompanies.SelectedItem = availableCompanyItem;
                    }
                }
            }
        }

        /// <summary>
        /// Enter adds the highlighted available company. The handler does nothing when no item is
        /// highlighted or when the item has no name.
        /// </summary>
        private void TxtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Enter)
                return;
            if (_lstAvailableCompanies.SelectedIndex == -1)
                return;
            string symbol = _lstAvailableCompanies.SelectedItem.Name;
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            // Worked example: if the limit is 50 and 50 symbols are already selected, 51 > 50, so
            // an error box is shown and nothing is added.
            if (_lstSelectedCompanies.Items.Count + 1 > WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("SelectSymbolsCanotBeAdded", 0),
                        string.Empty,
                        string.Format(
                            TcTextTranslation.ArabizingFormText("LblMaxAllowedCompaniesPerUserWatchlist",
                                50),
                            WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)),
                    this, false);
            }
            else
            {
                // The company is added to the selected list but stays in the available list. The
                // highlight then moves to the first visible available item.
                AddCompanyIntoSelectedCompanies(symbol);
                for (int i = 0; i < _lstAvailableCompanies.Items.Count; i++)
                {
                    if (_lstAvailableCompanies.Items[i].Visible)
                    {
                        _lstAvailableCompanies.SelectedIndexWithoutEvetns = i;
                        break;
                    }
                }
            }
        }

        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadAvailableCompanies();
        }

        /// <summary>
        /// Double-click moves a single company. It uses the same limit check as Enter.
        /// </summary>
        private void LstAvailableCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string symbol = e.Item.Name;
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            if (_lstSelectedCompanies.Items.Count + 1 > WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("SelectSymbolsCanotBeAdded", 0),
                        string.Empty,
                        string.Format(
                            TcTextTranslation.ArabizingFormText("LblMaxAllowedCompaniesPerUserWatchlist",
                                50),
                            WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)),
                    this, false);
            }
            else
            {
                // The available item is removed by its index first, and the company is then added
                // to the selected list and highlighted.
                _lstAvailableCompanies.Items.RemoveAt(e.Item.Index);
                AddCompanyIntoSelectedCompanies(symbol, true);
            }
        }

        /// <summary>
        /// Double-click moves a company back. There is no limit check on this path.
        /// </summary>
        private void LstSelectedCompanies_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string symbol = e.Item.Name;
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }
            _lstSelectedCompanies.Items.RemoveAt(e.Item.Index);
            // The symbol reappears in the available list only if it belongs to the sector
            // currently shown, and it is highlighted there.
            AddCompanyIntoAvailableCompanies(symbol, true);
        }

        /// <summary>
        /// Adds every visible highlighted available company, or none at all. Layout of both lists
        /// is suspended for the batch.
        /// </summary>
        private void BtnAddCompany_Click(object sender, EventArgs e)
        {
            _lstAvailableCompanies.SuspendLayout();
            _lstSelectedCompanies.SuspendLayout();

            try
            {
                List<string> companiesToAdd = new List<string>();
                // Hidden items are skipped, and repeated symbols are counted once so that the
                // limit check is exact.
                foreach (CustomListBoxItem availableCompanyItem in _lstAvailableCompanies.SelectedItems)
                {
                    if (availableCompanyItem.Visible)
                    {
                        string symbol = availableCompanyItem.Name;
                        if (!companiesToAdd.Contains(symbol))
                        {
                            companiesToAdd.Add(symbol);
                        }
                    }
                }

                // The whole batch is checked before anything is added. For example, with 48
                // selected, 3 chosen and a limit of 50, 51 > 50, so none are added.
                if ((companiesToAdd.Count + _lstSelectedCompanies.Items.Count) > WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("SelectSymbolsCaption", 0),
                        TcTextTranslation.ArabizingFormText("SelectSymbolsCanotBeAdded", 12),
                        string.Format(
                            TcTextTranslation.ArabizingFormText("LblMaxAllowedCompaniesPerUserWatchlist",
                                50),
                            WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)),
                        this, false);
                    return;
                }

                foreach (string companySymbol in companiesToAdd)
                {
                    // Each added item becomes the selected list's current item, so the last one
                    // added ends up highlighted. The available list keeps its items on this path.
                    AddCompanyIntoSelectedCompanies(companySymbol, true);
                }

                // The available selection is cleared, then reset to the first item so that the
                // next action has a defined starting point.
                _lstAvailableCompanies.SelectedItem = null;
                _lstAvailableCompanies.SelectedItems.Clear();

                if (_lstAvailableCompanies.Items.Count > 0)
                {
                    _lstAvailableCompanies.Items[0].Selected = true;
                    _lstAvailableCompanies.SelectedItems.Add(_lstAvailableCompanies.Items[0]);
                    _lstAvailableCompanies.SelectedItem = _lstAvailableCompanies.Items[0];
                }
            }
            finally
            {
                _lstSelectedCompanies.ResumeLayout();
                _lstAvailableCompanies.ResumeLayout();
            }
        }

        /// <summary>
        /// Moves every visible highlighted selected company back. The names are collected first, so
        /// the list is not changed while its selection is being read.
        /// </summary>
        private void BtnRemoveCompany_Click(object sender, EventArgs e)
        {
            _lstAvailableCompanies.SuspendLayout();
            _lstSelectedCompanies.SuspendLayout();

            try
            {
                List<string> companiesToRemove = new List<string>();
                foreach (CustomListBoxItem availableCompanyItem in _lstSelectedCompanies.SelectedItems)
                {
                    if (availableCompanyItem.Visible)
                    {
                        string symbol = availableCompanyItem.Name;
                        if (!companiesToRemove.Contains(symbol))
                        {
                            companiesToRemove.Add(symbol);
                        }
                    }
                }

                foreach (string companySymbol in companiesToRemove)
                {
                    // Items are looked up by symbol name rather than by index, because each
                    // removal shifts the indexes.
                    _lstSelectedCompanies.Items.Remove(_lstSelectedCompanies.Items[companySymbol]);
                    AddCompanyIntoAvailableCompanies(companySymbol, true);
                }

                _lstSelectedCompanies.SelectedItem = null;
                _lstSelectedCompanies.SelectedItems.Clear();

                // The highlight returns to the first remaining item, if there is one.
                if (_lstSelectedCompanies.Items.Count > 0)
                {
                    _lstSelectedCompanies.Items[0].Selected = true;
                    _lstSelectedCompanies.SelectedItems.Add(_lstSelectedCompanies.Items[0]);
                    _lstSelectedCompanies.SelectedItem = _lstSelectedCompanies.Items[0];
                }
            }
            finally
            {
                _lstSelectedCompanies.ResumeLayout();
                _lstAvailableCompanies.ResumeLayout();
            }
        }

        /// <summary>
        /// ShowTick is turned on here and is never turned off again in this control.
        /// </summary>
        void BtnSelectAllAvailableCompanies_Click(object sender, EventArgs e)
        {
            _lstAvailableCompanies.ShowTick = true;
            _lstAvailableCompanies.SelectAll();
        }

        void BtnSelectAllSelectedCompanies_Click(object sender, EventArgs e)
        {
            _lstSelectedCompanies.SelectAll();
        }

        /// <summary>
        /// Moves the highlighted selected company one place up by changing its Index. Nothing
        /// happens for an empty list, no highlight, or the first row.
        /// </summary>
        private void BtnMoveUp_MouseDown(object sender, EventArgs e)
        {
            if (_lstSelectedCompanies.Items.Count < 1)
            {
                return;
            }
            if (_lstSelectedCompanies.SelectedItem == null)
            {
                return;
            }
            int currentIndex = _lstSelectedCompanies.SelectedItem.Index;
            if (currentIndex == 0)
            {
                return;
            }
            _lstSelectedCompanies.SelectedItem.Index = currentIndex - 1;
        }

        private void BtnMoveDown_MouseDown(object sender, EventArgs e)
        {
            if (_lstSelectedCompanies.Items.Count < 1)
            {
                return;
            }
            if (_lstSelectedCompanies.SelectedItem == null)
            {
                return;
            }
            // Nothing happens at the last index. For example, with 4 items, an item at index 3
            // stays where it is.
            int currentIndex = _lstSelectedCompanies.SelectedItem.Index;
            int lastIndex = _lstSelectedCompanies.Items.Count - 1;
            if (currentIndex == lastIndex)
            {
                return;
            }
            _lstSelectedCompanies.SelectedItem.Index = currentIndex + 1;
        }

        /// <summary>
        /// The move buttons are enabled on each repaint, and only when at least two items can swap
        /// places.
        /// </summary>
        private void SelectSymbolsControl_Paint(object sender, PaintEventArgs paintEventArgs)
        {
            _btnMoveDown.Enabled = _lstSelectedCompanies.Items.Count > 1;
            _btnMoveUp.Enabled = _lstSelectedCompanies.Items.Count > 1;
        }

        #endregion
    }
}
