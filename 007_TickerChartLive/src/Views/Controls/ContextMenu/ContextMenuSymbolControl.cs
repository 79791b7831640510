/*
 * Builds a right-click menu for one company symbol and refreshes it each time it opens. Callers
 * pick items by calling the AddItem_ methods. Each call creates an item, stores it in a public
 * field and appends it to MenuItems, usually with a separator after it, so the menu order follows
 * the call order. The constructor hooks OnOpening, which reads the symbol, grid, price and link
 * color from the IContextMenuInfo passed in. It then updates only the items whose fields are
 * non-null, using authorization and broker checks to decide what is visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.Trading.ContextMenu;

namespace TickerChartLive.Views.Controls.ContextMenu
{
    public class ContextMenuSymbolControl : InternalFlatContextMenu
    {
        /// <summary>
        /// Caller context queried on every opening; the same object is handed to the watchlist and
        /// export items, so all items read from one source.
        /// </summary>
        private IContextMenuInfo _contextMenuInfo;

        /// <summary>
        /// Each item and separator field stays null until its AddItem_ method runs, and OnOpening
        /// skips any item that is still null.
        /// </summary>
        public FlatContextMenuSubItem ContextMenuSymbol_CompanyNameItem;
        public OpenInScreenContextMenuItemControl ContextMenuSymbol_OpenScreen;
        public FlatMenuStripSeparator ContextMenuSymbol_OpenScreen_Separator;

        public AddCompanyToWatchlistContextMenuItemControl ContextMenuSymbol_AddCompanyToWatchList;
        public FlatMenuStripSeparator ContextMenuSymbol_AddCompanyToWatchList_Separator;
        public DeleteCompanyContextMenuItemControl ContextMenuSymbol_DeleteCompanyFromWatchList;
        public FlatMenuStripSeparator ContextMenuSymbol_DeleteCompanyFromWatchList_Separator;
        public ExportContextMenuItemControl ContextMenuSymbol_ExportTo;
        public FlatMenuStripSeparator ContextMenuSymbol_ExportTo_Separator;

        public BrokerBuyAndSellContextMenuItemControl ContextMenuSymbol_BrokerBuyAndSell;
        public FlatMenuStripSeparator ContextMenuSymbol_BuyAndSell_Separator;

        private IContainer components;

        /// <summary>
        /// Copied into the watchlist items only when they are created, so changing it after
        /// AddItem_AddCompanyToWatchlist or AddItem_DeleteCompanyFromWatchlist does not reach those
        /// items.
        /// </summary>
        private bool _selectTheNewWatchlist = false;
        public bool SelectTheNewWatchlist
        {
            get { return _selectTheNewWatchlist; }
            set { _selectTheNewWatchlist = value; }
        }

        public ContextMenuSymbolControl(int minContextWidth, IContextMenuInfo caller)
            : base(minContextWidth)
        {
            // Creates the components container that Dispose later releases.
            InitializeComponent();

            _contextMenuInfo = caller;

            // Subscribed once; items added after construction are still handled because OnOpening
            // checks the fields each time the menu opens.
            Opening += OnOpening;
        }

        #region Menu Items

        public void AddItem_CompanyNameItem()
        {
            // Starts with empty text; OnOpening fills in the company name when a symbol is
            // present.
            ContextMenuSymbol_CompanyNameItem = new FlatContextMenuSubItemHeader();
            ContextMenuSymbol_CompanyNameItem.ItemText =  "";
            ContextMenuSymbol_CompanyNameItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            ContextMenuSymbol_CompanyNameItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            ContextMenuSymbol_CompanyNameItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            MenuItems.Add(ContextMenuSymbol_CompanyNameItem);
        }

        public void AddItem_OpenInScreenItem()
        {
            ContextMenuSymbol_OpenScreen = new OpenInScreenContextMenuItemControl();
            MenuItems.Add(ContextMenuSymbol_OpenScreen);

            // Kept in a field so OnOpening can show or hide it together with its item; OnOpening
            // uses it without a null check, which relies on this method always setting it.
            ContextMenuSymbol_OpenScreen_Separator = AddSeparator();
        }

        public void AddItem_BrokerBuyAndSellItem()
        {
            ContextMenuSymbol_BrokerBuyAndSell = new BrokerBuyAndSellContextMenuItemControl();
            MenuItems.Add(ContextMenuSymbol_BrokerBuyAndSell);

            ContextMenuSymbol_BuyAndSell_Separator = AddSeparator();
        }

        public void AddItem_AddCompanyToWatchlist(bool addSeparator = true, IWin32Window owner = null)
        {
            ContextMenuSymbol_AddCompanyToWatchList = new AddCompanyToWatchlistContextMenuItemControl(_contextMenuInfo, owner);
            ContextMenuSymbol_AddCompanyToWatchList.SelectTheNewWatchlist = SelectTheNewWatchlist;
            MenuItems.Add(ContextMenuSymbol_AddCompanyToWatchList);

            // With addSeparator false the separator field stays null; OnOpening never reads it.
            if (addSeparator)
            {
                ContextMenuSymbol_AddCompanyToWatchList_Separator = AddSeparator();
            }
        }

        public void AddItem_DeleteCompanyFromWatchlist(Form form = null)
        {
            ContextMenuSymbol_DeleteCompanyFromWatchList = new DeleteCompanyContextMenuItemControl(_contextMenuInfo, form);
            ContextMenuSymbol_DeleteCompanyFromWatchList.SelectTheNewWatchlist = SelectTheNewWatchlist;
            MenuItems.Add(ContextMenuSymbol_DeleteCompanyFromWatchList);

            ContextMenuSymbol_DeleteCompanyFromWatchList_Separator = AddSeparator();
        }

        public void AddItem_ExportTo(bool showConnectWithExcelItems = false, bool addExportSeparator = true)
        {
            // showConnectWithExcelItems is passed straight to the export item.
            ContextMenuSymbol_ExportTo = new ExportContextMenuItemControl(_contextMenuInfo, showConnectWithExcelItems);
            MenuItems.Add(ContextMenuSymbol_ExportTo);

            // When this is false the separator stays null, which is why OnOpening null-checks it
            // before use.
            if (addExportSeparator)
            {
                ContextMenuSymbol_ExportTo_Separator = AddSeparator();
            }
        }

        #endregion

        #region Implementation

        private void OnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            // Read once per opening and shared by every item below; a null or empty symbol hides
            // the name header and the open-in-screen item.
            string companySymbol = _contextMenuInfo.GetCompanySymbol();

            if (ContextMenuSymbol_CompanyNameItem != null)
            {
                if (!string.IsNullOrEmpty(companySymbol))
                {
                    ContextMenuSymbol_CompanyNameItem.Visible = true;
                    ContextMenuSymbol_CompanyNameItem.ItemText = MarketsInfoService.Instance.GetCompanyName(companySymbol);
                }
                else
                {
                    ContextMenuSymbol_CompanyNameItem.Visible = false;
                }
            }

            if (ContextMenuSymbol_OpenScreen != null)
            {
                if (!String.IsNullOrEmpty(companySymbol))
                {
                    // The symbol and the caller's auto-link color reach the item only when
                    // ChartLinking is authorized.
                    if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartLinking))
                    {
                        ContextMenuSymbol_OpenScreen.Visible = true;
                        ContextMenuSymbol_OpenScreen_Separator.Visible = true;
                        ContextMenuSymbol_OpenScreen.Symbol = companySymbol;
                        ContextMenuSymbol_OpenScreen.AutoLink = _contextMenuInfo.GetAutoLinkColor();
                    }
                }
                else
                {
                    ContextMenuSymbol_OpenScreen.Visible = false;
                    ContextMenuSymbol_OpenScreen_Separator.Visible = false;
                }
            }

            // Export and its separator are visible only when the grid has at least one row; for
            // example, a grid with 0 rows hides both. When there is no grid, their visibility is
            // left unchanged.
            if (_contextMenuInfo.GetGrid() != null && ContextMenuSymbol_ExportTo != null)
            {
                ContextMenuSymbol_ExportTo.Visible = _contextMenuInfo.GetGrid().Rows.Count > 0;
                if (ContextMenuSymbol_ExportTo_Separator != null)
                {
                    ContextMenuSymbol_ExportTo_Separator.Visible = _contextMenuInfo.GetGrid().Rows.Count > 0;
                }
            }

            if (ContextMenuSymbol_BrokerBuyAndSell != null)
            {
                // Hidden if any of three checks fails: BrokerTrading authorization, broker
                // connection, or the company being allowed to trade. The || short-circuits, so the
                // broker checks run only after authorization passes.
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.BrokerTrading) || !BrokersController.IsConnectedWithBroker() || !BrokersController.IsCompanyIsAllowedToTrade(companySymbol))
                {
                    ContextMenuSymbol_BrokerBuyAndSell.Visible = false;
                    ContextMenuSymbol_BuyAndSell_Separator.Visible = false;
                }
                else
                {
                    ContextMenuSymbol_BrokerBuyAndSell.Visible = true;
                    ContextMenuSymbol_BuyAndSell_Separator.Visible = true;
                    // The item can be visible with no symbol; in that case Symbol and Price keep
                    // whatever values they had from an earlier opening.
                    if (!String.IsNullOrEmpty(companySymbol))
                    {
                        ContextMenuSymbol_BrokerBuyAndSell.Symbol = companySymbol;
                        ContextMenuSymbol_BrokerBuyAndSell.Price = _contextMenuInfo.GetCompanyPrice();
                    }
                }
            }

            if (ContextMenuSymbol_AddCompanyToWatchList != null || ContextMenuSymbol_DeleteCompanyFromWatchList != null)
            {
                // Defaults to single-selection text when the caller has no grid.
                bool isMultiselection = false;
                CustomGrid customGrid = _contextMenuInfo.GetGrid();
                if (customGrid != null)
                {
                    isMultiselection = customGrid.IsGridInMultiSelectionMode();
                }
                
                if (ContextMenuSymbol_AddCompanyToWatchList != null)
                {
                    // The item's wording depends on whether several grid rows are selected.
                    ContextMenuSymbol_AddCompanyToWatchList.SetItemText(isMultiselection);
                }

                if (ContextMenuSymbol_DeleteCompanyFromWatchList != null)
                {
                    ContextMenuSymbol_DeleteCompanyFromWatchList.SetItemText(isMultiselection);
                }                    

                // Reloads the watchlists on each opening so the add item offers the current ones.
                LoadAvailableWatchlists();
            }
        }

        /// <summary>
        /// Public so callers can refresh the watchlists outside an opening; it does nothing when
        /// the add item was never created.
        /// </summary>
        public void LoadAvailableWatchlists()
        {
            if (ContextMenuSymbol_AddCompanyToWatchList != null)
            {
                ContextMenuSymbol_AddCompanyToWatchList.LoadAvailableWatchlists();
            }
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal, then lets the base menu
            // dispose its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Auto-generated code

        /// <summary>
        /// Only creates the container; all menu items come from the AddItem_ methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
