/*
 * Hosts a dockable buy and sell order ticket for the CYVIVEL trader. It follows one symbol through
 * the quote and market depth topic services and shows that data in a company summary. It lets the
 * user pick portfolio, order sign, price type, price, quantity, validity and disclosed quantity.
 * All state lives in one clsCYVIVELBuySellProperties object. UpdateOrderInfoFromFields copies the
 * panels into its OrderInfo before each check or request, and BuildUI re-stacks the panels and
 * resizes the host after most changes. A new order goes PreConfirmOrder, worker-thread validation,
 * an optional confirm dialog, then ConfirmOrder and worker-thread confirmation, each result
 * marshalled back by Invoke; edit mode instead fetches the existing order and sends a modify
 * request, with StartLoadingState and ExitLoadingState around the requests.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.MarketDepth;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.FlatDatePicker;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl;
using TickerChartLive.Views.Controls.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL.Properties_Window;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;

#endregion

namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
    /// <summary>
    /// Registered with CYVIVELService and with the quote and market depth topic services while it
    /// is being built, and unregistered from all three in HandleFormDisposed, so those services
    /// hold a reference to the screen only for its lifetime.
    /// </summary>
    public class CYVIVELBuyAndSellScreen : BrokerDockContent, IScreen, INCBCBuyAndSellScreen, IQuotesSubscriber, IMarketDepthSubscriber
    {
        /// <summary>The order's sign as the price and volume panel holds it, read by the order details.</summary>
        internal CYVIVELBuyAndSellPriceVolumeControl BuySellProperties { get { return pnlOrderType; } }

        #region Constructor

        /// <summary>
        /// Passes a null portfolio id through the same InvalidatePortfolioId and FillPortfolios
        /// chain that the other constructors use, and opens in new-order mode.
        /// </summary>
        public CYVIVELBuyAndSellScreen()
            : this(null)
        {
        }

        public CYVIVELBuyAndSellScreen(string defaultPortfolioId)
            : this(defaultPortfolioId, false)
        {
        }

        /// <summary>
        /// InEditMode is set before Constructor runs because InitDesigner reads it to decide which
        /// child controls to add. In edit mode the screen modifies an existing order instead of
        /// placing a new one.
        /// </summary>
        public CYVIVELBuyAndSellScreen(string portfolioId, bool editMode)
        {
            InEditMode = editMode;
            Constructor(portfolioId);
        }

        /// <summary>
        /// Properties are read from the saved defaults and the portfolio id is passed through
        /// InvalidatePortfolioId before any control exists. Once InitDesigner has built
        /// pnlOrderDetails, FillPortfolios may replace the id again. The event handlers are
        /// attached last, so none of them fires during construction.
        /// </summary>
        private void Constructor(string portfolioId)
        {
            BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            mblnFirstLoad = true;
            // Paired with UnRegisterBuyAndSellScreen in HandleFormDisposed; the service keeps a
            // reference to this screen until disposal.
            CYVIVELService.Instance.RegisterBuyAndSellScreen(this);

            mobjProperties = (clsCYVIVELBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsCYVIVELBuySellProperties));
            mobjProperties.PortfolioId = CYVIVELService.Instance.InvalidatePortfolioId(portfolioId);

            InitializeComponent();
            InitFlatToolbar();
            InitDesigner();

            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // FillPortfolios returns the id it actually selected, which is written back so the
            // properties and the panel agree on the portfolio.
            mobjProperties.PortfolioId = pnlOrderDetails.FillPortfolios(mobjProperties.PortfolioId);
            pnlOrderDetails.SetProperties(mobjProperties);
            Toolbar = autoHideToolbar;

            // Paired with the UnRegisterSubscriber calls in HandleFormDisposed. After each symbol
            // change, UpdateRealTimeData calls SubscribedTopicsUpdated to notify both services
            // that QuoteSymbols and MarketDepthSymbol have changed.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            MarketDepthTopicService.Instance.RegisterSubscriber(this);

            Load += CYVIVELBuyAndSellScreen_Load;
            Shown += CYVIVELBuyAndSellScreen_Shown;
            DockStateChanged += OnDockStateChanged;
            Disposed += CYVIVELBuyAndSellScreen_Disposed;

            // KeyPreview routes key events to the form before its children, so Enter can submit
            // the order from any field.
            KeyPreview = true;
            KeyDown += CYVIVELBuyAndSellScreen_KeyDown;
            KeyUp += CYVIVELBuyAndSellScreen_KeyUp;
        }

        /// <summary>
        /// Creates the child controls and stacks them vertically inside pnlOrderInfo, each 5 pixels
        /// below the Bottom of the one above. These positions are only provisional, because BuildUI
        /// recomputes the Top of every panel whenever the layout is rebuilt.
        /// </summary>
        private void InitDesigner()
        {
            btnCloseWindow = new InnerButton();
            pnlOrderInfo = new CustomPanel();
            pnlCompanyInfo = new CYVIVELBuyAndSellCompanyInfoControl();
            pnlOrderType = new CYVIVELBuyAndSellPriceVolumeControl();
            companySummaryControl = new TradingCompanySummaryControl();
            pnlOrderDetails = new CYVIVELOrderDetailsControl(this);
            orderSendButtonControl = new CYVIVELBuyAndSellSendButtonControl();
            popupMessageContainerControl = new PopupMessageContainerControl();
            tabsInfo = new FenvoVo.CustomControls.CustomTabControl.CustomTabControl();
            // Layout is suspended while the controls are created and added, and resumed once at
            // the end so positions are computed a single time.
            SuspendLayout();

            popupMessageContainerControl.Height = 40;

            btnCloseWindow.Top = 10;
            btnCloseWindow.Size = new Size(40, 40);
            btnCloseWindow.Click += btnCloseWindow_Click;
            btnCloseWindow.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.Nordevio_Close, 0.5f);
            btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            btnCloseWindow.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;

            pnlCompanyInfo.BackColor = Color.Transparent;
            pnlCompanyInfo.Location = new Point(0, 0);
            pnlCompanyInfo.Height = 60;
            pnlCompanyInfo.Dock = DockStyle.Top;
            pnlCompanyInfo.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;

            pnlOrderInfo.BackColor = Color.Transparent;
            pnlOrderInfo.Dock = DockStyle.Fill;
            pnlOrderInfo.SizeChanged += PnlOrderInfo_SizeChanged;

            companySummaryControl.Location = new Point(5, 10);
            // The summary control changes the display flags and market depth type in
            // mobjProperties, and can push a chosen price, quantity or depth level into the order
            // fields.
            companySummaryControl.CompanySummaryExtraDataUpdated += CompanySummaryControl_ColumnsSummaryExtraDataRequested;
            companySummaryControl.ExtraMarketDepthVisiblityChanged += CompanySummaryControl_ExtraMarketDepthVisiblityChanged;
            companySummaryControl.MarketDepthSelectedLevelChanged += CompanySummaryControl_MarketDepthSelectedLevelChanged;
            companySummaryControl.PriceValueSelected += CompanySummaryControl_PriceValueChosed;
            companySummaryControl.OrderQuantityChanged += CompanySummaryControl_OrderQuantityChanged;
            companySummaryControl.MarketDepthTypeChanged += CompanySummaryControl_MarketDepthTypeChanged;

            pnlOrderType.Location = new Point(5, companySummaryControl.Bottom + 5);
            pnlOrderType.Size = new Size(pnlOrderInfo.Width, 35);
            pnlOrderType.OrderTypeChanged += pnlOrderType_TypeChanged;
            pnlOrderType.TabStop = false;

            pnlOrderDetails.BackColor = Color.Transparent;
            pnlOrderDetails.Location = new Point(5, pnlOrderType.Bottom + 5);
            pnlOrderDetails.Width = pnlOrderInfo.Width - 10;
            pnlOrderDetails.PortfolioChanged += PnlOrderDetails_PortfolioChanged;
            pnlOrderDetails.OrderTypeChanged += PnlOrderDetails_OrderTypeChanged;
            pnlOrderDetails.PriceChanged += PnlOrderDetails_PriceValueChanged;
            pnlOrderDetails.PriceToolTipRequested += PnlOrderDetails_PriceToolTipRequested;
            pnlOrderDetails.CalculatorClicked += PnlOrderDetails_CalculatorClick;
            pnlOrderDetails.QuantityChanged += PnlOrderDetails_QuantityValueChanged;
            pnlOrderDetails.OrderValidityChanged += PnlOrderDetails_OrderValidityChanged;
            pnlOrderDetails.OrderValidityExpiryDateChanged += PnlOrderDetails_OrderValidityExpiryDateChanged;
            pnlOrderDetails.DisclosedQuantityChanged += PnlOrderDetails_DisclosedQuantityChanged;
            pnlOrderDetails.ShowAdvanceOptionsClicked += btnShowAdvancedOptions_Click;
            pnlOrderDetails.HideAdvanceOptionsClicked += btnHideAdvancedOptions_Click;

            orderSendButtonControl.Location = new Point(5, pnlOrderDetails.Bottom + 5);
            orderSendButtonControl.Size = new Size(Width - 10, 50);
            orderSendButtonControl.TabStop = false;
            // Submission is wired to the inner ContentContainer of the send control. Pressing
            // Enter in the KeyDown handler reaches the same btnSend_Click path.
            orderSendButtonControl.ContentContainer.Click += btnSend_Click;
            tabsInfo.Location = new Point(5, orderSendButtonControl.Bottom + 5);
            tabsInfo.Size = new Size(Width - 10, 150);

            pnlOrderInfo.Controls.Add(companySummaryControl);
            pnlOrderInfo.Controls.Add(pnlOrderDetails);
            pnlOrderInfo.Controls.Add(orderSendButtonControl);
            pnlOrderInfo.Controls.Add(tabsInfo);

            Controls.Add(pnlOrderInfo);
            // Edit mode adds the close button and the company info header. New-order mode adds the
            // toolbar and the buy/sell selector instead. In edit mode pnlOrderType is never added
            // to the form, so the order sign cannot be switched, although BuildUI still sets its
            // position.
            if(InEditMode)
            {
                pnlOrderInfo.Controls.Add(btnCloseWindow);
                pnlOrderInfo.Controls.Add(pnlCompanyInfo);
            }
            else
            {
                Controls.Add(autoHideToolbar);
                pnlOrderInfo.Controls.Add(pnlOrderType);
            }
            ResumeLayout();
        }

        /// <summary>
        /// Builds the auto-hide toolbar: a settings menu whose items toggle display flags in
        /// mobjProperties or open the properties dialog, then a separator and a symbol search box
        /// that relinks the screen to another company. The check images of the toggle items are not
        /// set here; they are refreshed each time the menu opens.
        /// </summary>
        private void InitFlatToolbar()
        {
            autoHideToolbar = new CustomAutoHideToolbar();
            autoHideToolbar.Dock = DockStyle.Top;
            autoHideToolbar.Location = new Point(0, 0);
            autoHideToolbar.Padding = new Padding(5);
            autoHideToolbar.Size = new Size(544, 30);
            autoHideToolbar.TabIndex = 0;
            autoHideToolbar.TabStop = true;

            if (GlobalFlags.IsArabic)
            {
                autoHideToolbar.RightToLeft = RightToLeft.Yes;
            }

            linkWindowToolBar = new FlatAutoHideToolbarItem();
            linkWindowToolBar.ItemText = TcTextTranslation.ArabizingFormText("eHoiSnv/glhy/shAm/ehT/jyi", 6);
            linkWindowToolBar.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            linkWindowToolBar.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            linkWindowToolBar.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;
            linkWindowToolBar.TabStop = false;
            linkWindowToolBar.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // The callback runs before each popup, so the enabled state and check images come from
            // the current properties rather than from when the toolbar was built.
            linkWindowToolBar.ItemBeforePopUpShow = AutoHideToolBar_Settings_BeforeShow;
            autoHideToolbar.Controls.Add(linkWindowToolBar);

            subItemKeepOpened = new FlatContextMenuSubItem();
            subItemKeepOpened.RightToLeft = linkWindowToolBar.RightToLeft;
            subItemKeepOpened.ItemText = TcTextTranslation.ArabizingFormText("eABq/jbfaT/Aa/jf", 1);
            subItemKeepOpened.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            subItemKeepOpened.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            subItemKeepOpened.ItemImage = null;
            subItemKeepOpened.ItemHoverImage = null;
            subItemKeepOpened.Click += AutHideItem_KeepWindowOpened_Click;
            linkWindowToolBar.MenuItems.Add(subItemKeepOpened);

            subItemShowDetailedCompanySummery = new FlatContextMenuSubItem();
            subItemShowDetailedCompanySummery.RightToLeft = linkWindowToolBar.RightToLeft;
            subItemShowDetailedCompanySummery.ItemText = TcTextTranslation.ArabizingFormText("eAe/gVTh/gtfAyi/hT/eHym/hT/fsh/EnA", 11);
            subItemShowDetailedCompanySummery.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            subItemShowDetailedCompanySummery.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            subItemShowDetailedCompanySummery.ItemImage = null;
            subItemShowDetailedCompanySummery.ItemHoverImage = null;
            subItemShowDetailedCompanySummery.Click += AutHideItem_ShowDetailedCompanySummary_Click;
            linkWindowToolBar.MenuItems.Add(subItemShowDetailedCompanySummery);

            subItemShowMarketDepth = new FlatContextMenuSubItem();
            subItemShowMarketDepth.RightToLeft = linkWindowToolBar.RightToLeft;
            subItemShowMarketDepth.ItemText = TcTextTranslation.ArabizingFormText("eAe/gVTh/hmf/mMyp/qrA", 39);
            subItemShowMarketDepth.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            subItemShowMarketDepth.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            subItemShowMarketDepth.ItemImage = null;
            subItemShowMarketDepth.ItemHoverImage = null;
            subItemShowMarketDepth.Click += AutHideItem_ShowMarketDepth_Click;
            linkWindowToolBar.MenuItems.Add(subItemShowMarketDepth);

            linkWindowToolBar.AddSeparator();
            subItemShowAdvancedOptions = new FlatContextMenuSubItem();
            subItemShowAdvancedOptions.RightToLeft = linkWindowToolBar.RightToLeft;
            subItemShowAdvancedOptions.ItemText = TcTextTranslation.ArabizingFormText("eAe/gVTh/jy/Alh/tfy", 2);
            subItemShowAdvancedOptions.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            subItemShowAdvancedOptions.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            subItemShowAdvancedOptions.ItemImage = null;
            subItemShowAdvancedOptions.ItemHoverImage = null;
            subItemShowAdvancedOptions.Click += AutHideItem_ShowAdvancedOptions_Click;
            linkWindowToolBar.MenuItems.Add(subItemShowAdvancedOptions);

            linkWindowToolBar.AddSeparator();

            subItemProperties = new FlatContextMenuSubItem();
            subItemProperties.RightToLeft = linkWindowToolBar.RightToLeft;
            subItemProperties.ItemText = TcTextTranslation.ArabizingFormText("hfAt", 7);
            subItemProperties.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            subItemProperties.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            subItemProperties.ItemImage = ObtaRia.Main.CurrentTheme.Chart_ContextMenu_Properties;
            subItemProperties.Click += AutHideItem_Properties_Click;
            linkWindowToolBar.MenuItems.Add(subItemProperties);

            autoHideToolbarSeprator1 = new FlatAutoHideToolbarSeprator();
            autoHideToolbarSeprator1.TabStop = false;
            autoHideToolbar.Controls.Add(autoHideToolbarSeprator1);

            // The search box itself excludes no companies. UpdateAutoLinkScreen later rejects any
            // symbol that CYVIVELService does not allow to trade.
            tbiItemsSearch = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            tbiItemsSearch.IsStreched = true;
            if (GlobalFlags.IsArabic)
            {
                tbiItemsSearch.RightToLeft = RightToLeft.Yes;
            }

            tbiItemsSearch.Width = 220;
            tbiItemsSearch.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("bHv", 46);
            tbiItemsSearch.ItemSelected += TBI_Item_selected;
            tbiItemsSearch.TabIndex = 0;

            autoHideToolbar.Controls.Add(tbiItemsSearch);
        }
        #endregion

        #region Designer fields
        internal CustomPanel pnlOrderInfo;
        internal CYVIVELBuyAndSellCompanyInfoControl pnlCompanyInfo;
        internal CYVIVELBuyAndSellPriceVolumeControl pnlOrderType;
        internal CYVIVELOrderDetailsControl pnlOrderDetails;
        internal CYVIVELBuyAndSellSendButtonControl orderSendButtonControl;
        internal FenvoVo.CustomControls.CustomTabControl.CustomTabControl tabsInfo;

        internal CustomAutoHideToolbar autoHideToolbar;
        internal InnerButton btnCloseWindow;

        private FlatAutoHideToolbarItem linkWindowToolBar;
        private FlatContextMenuSubItem subItemKeepOpened;
        private FlatContextMenuSubItem subItemShowDetailedCompanySummery;
        private FlatContextMenuSubItem subItemShowMarketDepth;
        private FlatContextMenuSubItem subItemShowAdvancedOptions;
        private FlatContextMenuSubItem subItemProperties;
        private FlatAutoHideToolbarSeprator autoHideToolbarSeprator1;
        internal TradingCompanySummaryControl companySummaryControl;
        private CustomAutoCompleteTextBoxControl tbiItemsSearch;
        internal PopupMessageContainerControl popupMessageContainerControl;

        /// <summary>
        /// Order price as it stood at the end of the previous PnlOrderDetails_PriceValueChanged
        /// call. It is used to detect a price drop of exactly one tick so the price can be snapped
        /// to the step.
        /// </summary>
        private decimal mdblLastPrice;
        /// <summary>
        /// Set on the first KeyDown and cleared on KeyUp. Auto-repeat raises KeyDown again while a
        /// key is held, so holding Enter submits at most once.
        /// </summary>
        private bool mblnKeyDown;
        private clsRequestInfo mobjAsyncWorkerServiceRequestInfo;
        #endregion

        #region Instance fields
        private IContainer components = null;

        /// <summary>
        /// Raised from BuildUI in edit mode only, carrying the new height, so a host that embeds
        /// the screen can resize around it.
        /// </summary>
        public event DelegateHeightChanged HeightChanged;
        /// <summary>
        /// Raised by the close button and by CloseScreen in edit mode; the host is left to do the
        /// actual closing.
        /// </summary>
        public event EventHandler CloseRequested;
        /// <summary>
        /// Raised after a successful modify, and after a successful new-order confirmation while in
        /// edit mode.
        /// </summary>
        public event EventHandler OrderSubmitted;

        public delegate void DelegateHeightChanged(int height);

        /// <summary>
        /// Single holder of the screen's state: display flags, portfolio id, market depth type and
        /// the OrderInfo that is sent to the server. SetProperties replaces it as a whole object.
        /// </summary>
        private clsCYVIVELBuySellProperties mobjProperties;
        /// <summary>
        /// The buy-quantity and suggested-price tooltips are shared singletons. These statics
        /// record which screen currently owns their event handlers. A screen that opens a tooltip
        /// first detaches the previous owner's handlers, so only one screen reacts to it.
        /// HandleFormDisposed clears the field when the disposed screen is the owner.
        /// </summary>
        private static CYVIVELBuyAndSellScreen quantityToolTipScreen;
        private static CYVIVELBuyAndSellScreen priceToolTipScreen;
        private bool mblnInEditMode = false;
        /// <summary>
        /// True from construction until the Shown event. While true, portfolio and symbol changes
        /// skip the free quantity and buying power refresh, and dock-state changes skip BuildUI,
        /// because the Load handler performs those steps once.
        /// </summary>
        private bool mblnFirstLoad = true;
        /// <summary>
        /// When true, the next UpdateCurrentPrice overwrites the order price with a default. It is
        /// set by ResetValues with resetPrice true and by UpdateRealTimeData outside edit mode, and
        /// cleared at the end of every UpdateCurrentPrice.
        /// </summary>
        private bool mate_first_order = false;
        /// <summary>
        /// Price received through SuggestedPrice, where zero means none. UpdateCurrentPrice uses it
        /// once in place of the market default and then sets it back to zero.
        /// </summary>
        private double mobjorder_request_received;
        /// <summary>
        /// Quote and market depth snapshot for the current symbol. UpdateRealTimeData creates it
        /// anew and HandleQuoteMessage fills it field by field. It stays null until a known symbol
        /// is loaded; while null, GetOrderDefaultPrice returns 0 and UpdatePriceRangeAndStep does
        /// nothing.
        /// </summary>
        private TradingRealTimeData mobjTradingRealTimeData;
        #endregion

        #region Properties
        /// <summary>
        /// The getter copies the live field values into mobjProperties before returning it, so
        /// saved or cloned properties match what the user sees. The setter casts to
        /// clsCYVIVELBuySellProperties, so any other clsProperties raises InvalidCastException.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsCYVIVELBuySellProperties)value); }
        }

        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get
            {
                return TickerChartLive.Services.Screens.ScreenType.CYVIVELBuyAndSell;
            }
        }

        public override System.Drawing.Size DefaultSize
        {
            get
            {
                return new Size(1020, 750);
            }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        public override TickerChartLive_Properties.Trader TraderType
        {
            get { return TickerChartLive_Properties.Trader.CYVIVEL; }
        }

        /// <summary>
        /// The screen opens only when the buy and sell feature is authorized and the limit on open
        /// screens of this type has not been reached.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuyAndSellScreen))
                {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Persist string is the runtime type name followed by a comma and the window GUID.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType()?.ToString() + "," + WindowGUID;
        }

        /// <summary>
        /// Uses a generic order title when there are no properties, no order info or no symbol.
        /// Otherwise the translated order sign follows the title text.
        /// </summary>
        private string GetWindowTitle()
        {
            if (mobjProperties == null || mobjProperties.OrderInfo == null || string.IsNullOrEmpty(mobjProperties.OrderInfo.Symbol))
            {
                return string.Format("{0} {1}", TcTextTranslation.ArabizingFormText("BuyAndSellTitle", 1), TcTextTranslation.ArabizingFormText("qymp/AlAmr", 0));
            }

            string orderSignText = CYVIVELService.TranslateOrderSignType(mobjProperties.OrderInfo.OrderSign);
            return string.Format("{0} {1}", TcTextTranslation.ArabizingFormText("BuyAndSellTitle", 1), orderSignText);
        }

        /// <summary>
        /// A non-empty CustomTitle set by the user is used alone. Only when it is empty are the
        /// company info and the generated order title added.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo titleInfo = new CompanyWindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(mobjProperties.OrderInfo.Symbol);
                titleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(GetWindowTitle()));
            }

            return titleInfo;
        }

        /// <summary>
        /// Setting OrderInfo re-runs SetOrderInfo, which chooses the portfolio, pushes the values
        /// into the details panel, recomputes the order value and rebuilds the layout.
        /// </summary>
        public CYVIVELNewOrderRequestInfo OrderInfo
        {
            get { return mobjProperties.OrderInfo; }
            set
            {
                mobjProperties.OrderInfo = value;
                SetOrderInfo();
            }
        }
        #endregion

        #region Event handlers

        #region Screen events
        /// <summary>
        /// Runs while mblnFirstLoad is still true. This is where the first free quantity, buying
        /// power, symbol subscription and order fields are loaded, in that order.
        /// </summary>
        private void CYVIVELBuyAndSellScreen_Load(object sender, EventArgs e)
        {
            UpdateCompanyFreeQuantityAndPurchasePower(mobjProperties.PortfolioId, false);
            UpdateRealTimeData(mobjProperties.OrderInfo.Symbol);
            SetOrderInfo();
        }

        /// <summary>
        /// Clearing mblnFirstLoad here turns on the refreshes that portfolio and symbol changes
        /// skipped during loading; focus then starts on the price.
        /// </summary>
        private void CYVIVELBuyAndSellScreen_Shown(object sender, EventArgs e)
        {
            mblnFirstLoad = false;
            pnlOrderDetails.FocusOrderPrice();
        }

        /// <summary>
        /// Docking or floating needs a relayout, because BuildUI sizes the float window, or the
        /// default float size, from the send button's position. The relayout is skipped while
        /// loading or closing, or when the screen has no live handle.
        /// </summary>
        private void OnDockStateChanged(object sender, EventArgs eventArgs)
        {
            if (mblnFirstLoad || IsClosing)
            {
                return;
            }

            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            BuildUI(true);
        }

        private void CYVIVELBuyAndSellScreen_Disposed(object sender, EventArgs e)
        {
            HandleFormDisposed();
        }
        #endregion

        #region PnlOrderDetails events
        /// <summary>
        /// During the first load the free quantity and buying power refresh is left to the Load
        /// handler.
        /// </summary>
        private void PnlOrderDetails_PortfolioChanged(object sender, EventArgs eventArgs)
        {
            string portfolioId = pnlOrderDetails.SelectedPortfolio;

            mobjProperties.PortfolioId = portfolioId;

            if (!mblnFirstLoad)
            {
                UpdateCompanyFreeQuantityAndPurchasePower(portfolioId, false);
            }
        }

        /// <summary>
        /// Changing the price type keeps price and quantity (ResetValues with false, false); the
        /// default price is filled in only if the price is still zero. Focus then moves to the
        /// price for a specific-price order and to the quantity otherwise.
        /// </summary>
        private void PnlOrderDetails_OrderTypeChanged(object sender, ItemValueChangedEventArgs<TickerChartLive_Properties.CYVIVELOrderPriceType> e)
        {
            mobjProperties.OrderInfo.OrderPriceType = e.Item.Value;

            ResetValues(false, false);
            BuildUI(true);

            if (mobjProperties.OrderInfo.OrderPriceType == TickerChartLive_Properties.CYVIVELOrderPriceType.Specific)
            {
                pnlOrderDetails.FocusOrderPrice();
            }
            else
            {
                pnlOrderDetails.FocusOrderQuantity();
            }
        }

        /// <summary>
        /// Quantities of 50,000 or more force the advanced options open: typing 50000 sets
        /// ShowAdvancedOptions and rebuilds the layout. This handler never hides them again when
        /// the quantity drops below the threshold.
        /// </summary>
        private void PnlOrderDetails_QuantityValueChanged(object sender, ValueChangedEventArgs e)
        {
            // set order value
            UpdateOrderValue();
            if (pnlOrderDetails.SelectedQuantity >= 50000)
            {
                // show advance options
                btnShowAdvancedOptions_Click(null, null);
            }
        }

        /// <summary>
        /// Only buy orders open the quantity calculator; for a sell order this does nothing. The
        /// shared tooltip gets the buying power as its maximum, the current price and quantity, and
        /// is rebound to this screen's handlers before it is shown.
        /// </summary>
        private void PnlOrderDetails_CalculatorClick(decimal quantity, Control parent, Rectangle relativeBound)
        {
            UpdateOrderInfoFromFields();

            Decimal price = GetPrice();
            mobjProperties.OrderInfo.PortfolioId = mobjProperties.PortfolioId;

            if (mobjProperties.OrderInfo.OrderSign == CYVIVELOrderSign.Buy)
            {
                BuyQuantityToolTip toolTip = BuyQuantityToolTip.Instance;
                toolTip.MaxValue = pnlOrderDetails.PowerValue;
                toolTip.AccountID = mobjProperties.OrderInfo.PortfolioId;
                toolTip.Price = price;
                toolTip.Quantity = (int)quantity;
                toolTip.UseMaximumBuyPowerOnly = true;
                if (quantityToolTipScreen != null)
                {
                    toolTip.QuantityChanged -= quantityToolTipScreen.BuyQuantityToolTip_QuantityChanged;
                    toolTip.CalculateQuantityRequested -= quantityToolTipScreen.BuyQuantityToolTip_CalculateQuantityRequested;
                }
                quantityToolTipScreen = this;
                toolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                toolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;

                ToolTipService.Instance.Show(toolTip, parent, parent.RectangleToScreen(relativeBound));
            }
        }

        /// <summary>
        /// Starts the maximum-quantity evaluation on a worker thread through the delegate's
        /// BeginInvoke, so the UI stays responsive while the service call blocks.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            Action<decimal, DelegateQuantityCallBack> action = CalculateQuantityByAmountOnNewThread;
            action.BeginInvoke(amount, qtyCallBack, null, null);
        }
        
        /// <summary>
        /// Builds an evaluation request from the current OrderInfo and calls the service
        /// synchronously on this worker thread. The response is validated on the UI thread, and
        /// EvaluatedQuantity is passed to the tooltip's callback there. If the company is unknown
        /// or validation fails, the callback is never called. The handle is checked before each
        /// Invoke, because Invoke on a disposed control or one without a handle throws.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(mobjProperties.PortfolioId);
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(mobjProperties.OrderInfo.Symbol);

            // company not found
            if (companyInfo == null)
            {
                return;
            }

            // GoodTillDate in this request is always 29 days from now, whatever expiry the order
            // itself has.
            CYVIVELEvaluatingMaximumQuantityRequestInfo request = new CYVIVELEvaluatingMaximumQuantityRequestInfo
            {
                PortfolioInfo = portfolioInfo,
                SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv,
                Symbol = companyInfo.Symbol,
                LimitPrice = mobjProperties.OrderInfo.LimitPrice,
                OrderSign = mobjProperties.OrderInfo.OrderSign,
                TimeParameterType = mobjProperties.OrderInfo.TimeParameterType,
                GoodTillDateOrderType = mobjProperties.OrderInfo.GoodTillDateOrderType,
                ExpiryDays = mobjProperties.OrderInfo.ExpiryDays,
                GoodTillDate = DateTime.Now.AddDays(29),
                DiscolsedQuantity = mobjProperties.OrderInfo.DiscolsedQuantity,
                MinimumFillQuantity = mobjProperties.OrderInfo.MinimumFillQuantity,
                OrderLimitPriceType = mobjProperties.OrderInfo.OrderPriceType,
            };

            CYVIVELResponse response = CYVIVELService.Instance.EvaluatingMaximumQuantityOnThisThread(request);

            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            // ValidateResponse runs on the UI thread, and its bool result comes back to this
            // worker thread through Invoke.
            if (!(bool)Invoke(new Func<bool>(() => CYVIVELService.Instance.ValidateResponse(response, this, true))))
            {
                return;
            }

            CYVIVELEvaluatingMaximumQuantityInfo validationInfo = (CYVIVELEvaluatingMaximumQuantityInfo)response.Result;

            int evaluatedQuantity = validationInfo.EvaluatedQuantity;
            
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            Invoke(new MethodInvoker(() => qtyCallBack(evaluatedQuantity)));
        }

        /// <summary>
        /// The quantity picked in the tooltip replaces the field value and the order value is
        /// recalculated.
        /// </summary>
        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            pnlOrderDetails.UpdateOrderQuantity(quantity, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// Snaps committed price edits down to the price step. Example: price 10.37 with step 0.05
        /// gives mod 0.02, so 10.35 is written back. Changes made while the user is still typing
        /// (OnTextChange) skip the snapping, but they still update the order value and
        /// mdblLastPrice.
        /// </summary>
        private void PnlOrderDetails_PriceValueChanged(object sender, ValueChangedEventArgs e)
        {
            UpdatePriceRangeAndStep();
            if (!e.OnTextChange)
            {
                decimal price = pnlOrderDetails.OrderPrice;
                decimal priceStep = pnlOrderDetails.OrderPriceStep;

                decimal mod = price % priceStep;

                if (mod != 0)
                {
                    price = price - mod;
                }

                // Tick is the market tick size at the previous price. When it differs from the
                // step and the price has just dropped by exactly one tick, the price becomes the
                // previous price minus one step. Example: previous 10.50, tick 0.05, step 0.10,
                // new 10.45 gives 10.40.
                decimal tick = (decimal)MarketTickSize.Instance.GetTickSize(TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv, (double)mdblLastPrice);

                if (tick != priceStep && Math.Abs(mdblLastPrice - pnlOrderDetails.OrderPrice) == tick && pnlOrderDetails.OrderPrice < mdblLastPrice)
                {
                    price = mdblLastPrice - priceStep;
                }

                // Written back without raising PriceChanged, so this handler does not run again
                // for its own update.
                ManualUpdateNumPrice(price);
            }
            UpdateOrderValue();
            mdblLastPrice = pnlOrderDetails.OrderPrice;
        }

        /// <summary>
        /// Seeds the shared suggested-price tooltip with the price, the market tick size at that
        /// price as its step, and the symbol. Its PriceChanged event is then moved from the
        /// previous owning screen to this one.
        /// </summary>
        private void PnlOrderDetails_PriceToolTipRequested(decimal price, Control parent, Rectangle relativeBound)
        {
            UpdateOrderInfoFromFields();

            double step = MarketTickSize.Instance.GetTickSize(TickerChartLive.Services.Trading.BrokersController.TraderAuthorizedMarketAbrv, (double)price);

            mobjProperties.OrderInfo.PortfolioId = mobjProperties.PortfolioId;

            OrderSuggestedPriceToolTip.Instance.PriceValue = price;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)step;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = mobjProperties.OrderInfo.Symbol;
            if (priceToolTipScreen != null)
            {
                OrderSuggestedPriceToolTip.Instance.PriceChanged -= priceToolTipScreen.PriceToolTip_PriceChanged;
            }
            priceToolTipScreen = this;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;

            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, parent, parent.RectangleToScreen(relativeBound));
        }

        /// <summary>
        /// The price is read from the singleton tooltip instance rather than from the sender.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            pnlOrderDetails.UpdateOrderPrice(OrderSuggestedPriceToolTip.Instance.PriceValue, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// The details panel button and the 50,000 quantity threshold set the flag to true
        /// explicitly, while the toolbar menu item toggles it.
        /// </summary>
        private void btnShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            mobjProperties.ShowAdvancedOptions = true;
            BuildUI(true);
        }

        private void btnHideAdvancedOptions_Click(object sender, EventArgs e)
        {
            mobjProperties.ShowAdvancedOptions = false;
            BuildUI(true);
        }

        /// <summary>
        /// Switching buy or sell also forces the price type to Specific. ChangeOrderType then
        /// resets the price to the default for the new sign.
        /// </summary>
        private void pnlOrderType_TypeChanged(object sender, EventArgs eventArgs)
        {
            mobjProperties.OrderInfo.OrderPriceType = TickerChartLive_Properties.CYVIVELOrderPriceType.Specific;
            ChangeOrderType(((CYVIVELBuyAndSellPriceVolumeControl)sender).OrderSignType);
        }

        /// <summary>
        /// A validity change keeps price and quantity and rebuilds the layout for the new validity
        /// type.
        /// </summary>
        private void PnlOrderDetails_OrderValidityChanged(object sender, ItemValueChangedEventArgs<TickerChartLive_Properties.CYVIVELTimeParameterType> e)
        {
            mobjProperties.OrderInfo.TimeParameterType = e.Item.Value;
            ResetValues(false, false);
            BuildUI(true);
        }

        private void PnlOrderDetails_OrderValidityExpiryDateChanged(object sender, EventArgs e)
        {
            mobjProperties.OrderInfo.GoodTillDate = pnlOrderDetails.OrderExpirationDate;
            BuildUI(true);
        }

        /// <summary>
        /// Stored directly here. UpdateOrderInfoFromFields later overwrites it from the panel and
        /// sets it to null when the field is hidden.
        /// </summary>
        private void PnlOrderDetails_DisclosedQuantityChanged(object sender, ValueChangedEventArgs e)
        {
            mobjProperties.OrderInfo.DiscolsedQuantity = (int)e.Value;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            PreConfirmOrder();
        }
        #endregion

        #region CYVIVELBuyAndSell Screen events
        /// <summary>
        /// Enter submits unless the search box has focus or the send button is disabled, which
        /// StartLoadingState does while a request is running. Any held key, not only Enter, sets
        /// the guard until KeyUp.
        /// </summary>
        private void CYVIVELBuyAndSellScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (mblnKeyDown)
            {
                return;
            }
            mblnKeyDown = true;

            if (e.KeyCode == Keys.Enter)
            {
                if (tbiItemsSearch.ContainsFocus || !orderSendButtonControl.Enabled)
                {
                    return;
                }
                btnSend_Click(null, null);
            }
        }

        private void CYVIVELBuyAndSellScreen_KeyUp(object sender, KeyEventArgs e)
        {
            mblnKeyDown = false;
        }
        #endregion

        #region CYVIVELBuyAndSell Screen ControlBar events
        /// <summary>
        /// A selection in the search box goes through the same relink path as an external auto-link
        /// call.
        /// </summary>
        private void TBI_Item_selected(Common.Market.CompanyRowInfo company)
        {
            UpdateAutoLinkScreen(company.Symbol);
        }

        /// <summary>
        /// Each toolbar item flips its flag and rebuilds, because the flags change which parts of
        /// the summary and details are shown and therefore the height.
        /// </summary>
        private void AutHideItem_ShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            mobjProperties.ShowAdvancedOptions = !mobjProperties.ShowAdvancedOptions;
            BuildUI(true);
        }

        private void AutHideItem_ShowMarketDepth_Click(object sender, EventArgs e)
        {
            mobjProperties.ShowMarketDepth = !mobjProperties.ShowMarketDepth;
            BuildUI(true);
        }

        private void AutHideItem_ShowDetailedCompanySummary_Click(object sender, EventArgs e)
        {
            mobjProperties.ShowDetailedCompanySummary = !mobjProperties.ShowDetailedCompanySummary;
            BuildUI(true);
        }

        /// <summary>
        /// Only flips the flag. It takes effect in OnConfirmOrder, and only for a floating window.
        /// </summary>
        private void AutHideItem_KeepWindowOpened_Click(object sender, EventArgs e)
        {
            mobjProperties.KeepWindowOpenedAfterSendingOrder = !mobjProperties.KeepWindowOpenedAfterSendingOrder;
        }

        /// <summary>
        /// Refreshes enablement and check images every time the menu opens; an item that has an
        /// image is drawn as switched on. Keep-open is enabled only when floating, and is drawn
        /// checked when the flag is on or the screen is docked, because a docked screen is not
        /// closed after sending. Market depth is enabled only while the detailed summary is on.
        /// Errors are logged, not thrown.
        /// </summary>
        private void AutoHideToolBar_Settings_BeforeShow(object sender, EventArgs e)
        {
            try
            {
                subItemKeepOpened.Enabled = IsFloat;
                subItemKeepOpened.ItemImage = !mobjProperties.KeepWindowOpenedAfterSendingOrder && IsFloat ? null : ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                subItemKeepOpened.ItemHoverImage = subItemKeepOpened.ItemImage;

                subItemShowDetailedCompanySummery.ItemImage = !mobjProperties.ShowDetailedCompanySummary ? null : ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                subItemShowDetailedCompanySummery.ItemHoverImage = subItemShowDetailedCompanySummery.ItemImage;

                subItemShowMarketDepth.Enabled = mobjProperties.ShowDetailedCompanySummary;
                subItemShowMarketDepth.ItemImage = !mobjProperties.ShowMarketDepth ? null : ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                subItemShowMarketDepth.ItemHoverImage = subItemShowMarketDepth.ItemImage;

                subItemShowAdvancedOptions.ItemImage = !mobjProperties.ShowAdvancedOptions ? null : ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                subItemShowAdvancedOptions.ItemHoverImage = subItemShowAdvancedOptions.ItemImage;
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                #endregion
            }
        }

        /// <summary>
        /// Edits a clone, so Cancel leaves the screen's properties untouched. On OK, LoadDefault
        /// copies only the five display and behaviour flags. When ApplyProperties is All, another
        /// clone is written as the default for new screens.
        /// </summary>
        private void AutHideItem_Properties_Click(object sender, EventArgs e)
        {
            CYVIVELBuySellPropertiesDialog window = new CYVIVELBuySellPropertiesDialog((clsCYVIVELBuySellProperties)clsPropertiesReadWrite.CloneProperties(mobjProperties), IsFloat );

            window.StartPosition = FormStartPosition.CenterParent;

            if (window.ShowDialog(this) == DialogResult.OK)
            {
                clsCYVIVELBuySellProperties prop = window.Properties;

                LoadDefault(prop);

                if (window.ApplyProperties == ApplyPropertiesTo.All)
                {
                    clsProperties properties = clsPropertiesReadWrite.CloneProperties(prop);
                    clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
                }
            }
        }
        #endregion

        #region InnerButtons events
        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (CloseRequested != null)
            {
                CloseRequested(this, null);
            }
        }
        #endregion

        #region Other events
        /// <summary>
        /// Keeps every stacked panel 10 pixels narrower than the screen, minus the scroll bar width
        /// when the content overflows. Example: width 335 with a scroll bar 17 pixels wide gives
        /// panels 308 pixels wide.
        /// </summary>
        private void PnlOrderInfo_SizeChanged(object sender, EventArgs e)
        {
            int width = Width;

            if (IsVerticalScrollNeeded())
            {
                width -= pnlOrderInfo.VerticalScroll.Width;
            }

            pnlCompanyInfo.Width = width - 10;
            companySummaryControl.Width = width - 10;
            pnlOrderDetails.Width = width - 10;
            orderSendButtonControl.Width = width - 10;
            pnlOrderType.Width = width - 10;

            pnlOrderInfo.ContentContainer.Refresh();
        }

        /// <summary>
        /// Ignored when the type is unchanged. Otherwise Reset reloads the symbol, which
        /// re-announces the market depth subscription with the new type, and the layout is rebuilt.
        /// </summary>
        private void CompanySummaryControl_MarketDepthTypeChanged(MarketDepthType marketDepthType)
        {
            if (mobjProperties.MarketDepthType == marketDepthType)
            {
                return;
            }

            mobjProperties.MarketDepthType = marketDepthType;

            Reset();
            BuildUI(true);
        }

        private void CompanySummaryControl_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData)
        {
            mobjProperties.ShowMarketDepth = showExtraMarketDepthData;
            BuildUI(true);
        }

        private void CompanySummaryControl_ColumnsSummaryExtraDataRequested(bool showExtraData)
        {
            mobjProperties.ShowDetailedCompanySummary = showExtraData;
            BuildUI(true);
        }

        /// <summary>
        /// Summary quantity clicks are ignored in edit mode.
        /// </summary>
        private void CompanySummaryControl_OrderQuantityChanged(int quantity)
        {
            if (InEditMode)
            {
                return;
            }

            pnlOrderDetails.UpdateOrderQuantity(quantity, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// A market depth level supplies both the price and the quantity; it is ignored in edit
        /// mode.
        /// </summary>
        private void CompanySummaryControl_MarketDepthSelectedLevelChanged(object sender, MarketDepthSelectedLevelChangedEventArgs e)
        {
            if (InEditMode)
            {
                return;
            }

            pnlOrderDetails.UpdateOrderPrice(e.Price, true);
            pnlOrderDetails.UpdateOrderQuantity(e.Volume, true);
            UpdateOrderValue();
        }

        private void CompanySummaryControl_PriceValueChosed(object sender, OrderSelectedPriceChangedEventArgs e)
        {
            pnlOrderDetails.UpdateOrderPrice(e.Price, true);
            UpdateOrderValue();
        }
        #endregion
        #endregion

        #region Commands

        #region Screen commands
        /// <summary>
        /// Ignores empty symbols and symbols that CYVIVELService does not allow to trade. Otherwise
        /// it relayouts, moves the quote and depth subscriptions to the new symbol, and shows the
        /// symbol in the search box. Outside edit mode the price is replaced on the next quote that
        /// carries LAST_TRADE_QUANTITY, because UpdateRealTimeData sets mate_first_order.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            // get company only if belongs to CYVIVEL.
            if (!CYVIVELService.Instance.IsCompanyIsAllowedToTrade(symbol))
            {
                return;
            }

            BuildUI(false);
            UpdateRealTimeData(symbol);
            tbiItemsSearch.SetSelectedItem(symbol);
        }

        /// <summary>
        /// Compares how far down the send button reaches, including the current scroll offset, with
        /// the visible panel height. Example: scroll 0, button bottom 700 and panel height 600
        /// means a scroll bar is needed.
        /// </summary>
        private bool IsVerticalScrollNeeded()
        {
            int value = pnlOrderInfo.VerticalScroll.Value;
            Rectangle rect = orderSendButtonControl.Bounds;
            int requestOffset = value + rect.Bottom;

            rect = pnlOrderInfo.Bounds;
            int visibleHeight = rect.Height;

            return requestOffset > visibleHeight;
        }

        public void PrintScreen()
        {
        }

        public void PrintPreviewScreen()
        {
        }

        /// <summary>
        /// Reloads the current symbol, which recreates the real time data and re-announces both
        /// subscriptions.
        /// </summary>
        public void Reset()
        {
            UpdateRealTimeData(mobjProperties.OrderInfo.Symbol);
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            return mobjProperties.OrderInfo.Symbol;
        }

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Checks authorization, showing a message on failure, and the open-screen limit, returning
        /// silently on failure. It then opens a new-order copy with cloned properties as a floating
        /// window. When the last parent is the chart center, the copy may only float.
        /// </summary>
        public override void CloneScreen()
        {
            FeatureType featureType = FeatureType.TradingBuyAndSellScreen;
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(featureType, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(featureType, this, reason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            clsCYVIVELBuySellProperties prop = (clsCYVIVELBuySellProperties)clsPropertiesReadWrite.CloneProperties(Properties);

            CYVIVELBuyAndSellScreen cloned = new CYVIVELBuyAndSellScreen();

            DockPanel dockPanel = CYVIVELService.Instance.GetActiveDockPanel(ParentForm);
            
            if ((CYVIVELService.Instance.LastParent(ParentForm) as ChartCenterScreen) != null)
            {
                cloned.DockAreas = DockAreas.Float;
            }

            cloned.Properties = prop;
            cloned.BuildUI(true);
            cloned.Show(dockPanel, DockState.Float);
        }

        /// <summary>
        /// Takes over Tab and Shift+Tab to move through the visible order fields in screen-position
        /// order, and returns true so the default tab order is not used. When no recognized field
        /// has focus, focus goes to the quantity.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Tab | Keys.Shift))
            {
                Control focusedControl = GetFocusedControl();
                if (focusedControl == null)
                {
                    pnlOrderDetails.FocusOrderQuantity();
                }
                else
                {
                    SetFocusToControl(focusedControl, true);
                }

                return true;
            }

            if (keyData == Keys.Tab)
            {
                Control focusedControl = GetFocusedControl();
                if (focusedControl == null)
                {
                    pnlOrderDetails.FocusOrderQuantity();
                }
                else
                {
                    SetFocusToControl(focusedControl, false);
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "StockTrader";
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Copies only the five display and behaviour flags; symbol, portfolio and order fields
        /// stay as they are.
        /// </summary>
        public void LoadDefault(clsCYVIVELBuySellProperties lProperties)
        {
            mobjProperties.KeepWindowOpenedAfterSendingOrder = lProperties.KeepWindowOpenedAfterSendingOrder;
            mobjProperties.FastOrderWithNoConfirmation = lProperties.FastOrderWithNoConfirmation;
            mobjProperties.ShowDetailedCompanySummary = lProperties.ShowDetailedCompanySummary;
            mobjProperties.ShowMarketDepth = lProperties.ShowMarketDepth;
            mobjProperties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;
            BuildUI(true);
        }

        /// <summary>
        /// A change to the general settings needs only a relayout.
        /// </summary>
        public void HandleCYVIVELGeneralSettingsChanged()
        {
            BuildUI(true);
        }

        /// <summary>
        /// Refills the portfolio list, keeping the current selection if FillPortfolios accepts it.
        /// The layout is rebuilt only when the number of portfolios changed.
        /// </summary>
        public void RefreshPortfolios()
        {
            int numOfPortfolioBefore = pnlOrderDetails.NumOfPortfolios;

            mobjProperties.PortfolioId = pnlOrderDetails.FillPortfolios(mobjProperties.PortfolioId);
            pnlOrderDetails.SetProperties(mobjProperties);

            int numOfPortfolioAfter = pnlOrderDetails.NumOfPortfolios;

            if (numOfPortfolioBefore != numOfPortfolioAfter)
            {
                BuildUI(true);
            }
        }

        /// <summary>
        /// Picks the portfolio for the order: the order's own id, else the screen's id, else the
        /// portfolio last used for a buy (buy orders) or the first portfolio holding the symbol
        /// (sell orders). Whatever the last fallback returns is used as it is.
        /// </summary>
        private string ValidatePortfolioId()
        {
            string portfolioId = mobjProperties.OrderInfo.PortfolioId;

            if (string.IsNullOrEmpty(portfolioId))
            {
                portfolioId = mobjProperties.PortfolioId;
            }

            if (string.IsNullOrEmpty(portfolioId))
            {
                if (mobjProperties.OrderInfo.OrderSign == CYVIVELOrderSign.Buy)
                {
                    portfolioId = ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.SelectedPortfolioForBuy;
                }
                else
                {
                    portfolioId = CYVIVELService.Instance.GetFirstPortfolioThatContainSymbol(mobjProperties.OrderInfo.Symbol);
                }
            }

            return portfolioId;
        }

        /// <summary>
        /// Both notifications force a portfolio list refresh before free quantity and buying power
        /// are updated.
        /// </summary>
        public void AfterPortfolioChanged(string portfolioId)
        {
            UpdateCompanyFreeQuantityAndPurchasePower(portfolioId, true);
        }

        public void AfterCashAccountUpdated(string portfolioId)
        {
            UpdateCompanyFreeQuantityAndPurchasePower(portfolioId, true);
        }

        /// <summary>
        /// Clears the quantity before switching the sign.
        /// </summary>
        public void ChangeOrderType(CYVIVELOrderSign orderSign, int quantity)
        {
            pnlOrderDetails.UpdateOrderQuantity(0, false);

            ChangeOrderType(orderSign);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Does nothing for the same sign. Otherwise it resets the price (ResetValues with true,
        /// false) so the default switches between ask and bid, rebuilds the layout and focuses the
        /// price.
        /// </summary>
        private void ChangeOrderType(CYVIVELOrderSign orderSign)
        {
            if (mobjProperties.OrderInfo.OrderSign == orderSign)
            {
                return;
            }

            mobjProperties.OrderInfo.OrderSign = orderSign;

            ResetValues(true, false);

            BuildUI(true);
            pnlOrderDetails.FocusOrderPrice();
        }

        #region Properties

        /// <summary>
        /// Validation result kept between OnPreConfirmOrder and OnConfirmOrder. Its PortfolioId and
        /// Referrer identify the order to confirm, so a validation must succeed before each
        /// confirmation.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderValidationInfo mobjNewOrderValidationInfo;

        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderValidationInfo mobjNewOrderValidationInfo1
        {
            get { return mobjNewOrderValidationInfo; }
            set { mobjNewOrderValidationInfo = value; }
        }

        /// <summary>
        /// Set only by the constructor; it fixes the controls InitDesigner adds and which request
        /// path PreConfirmOrder takes.
        /// </summary>
        public bool InEditMode
        {
            get { return mblnInEditMode; }
            private set { mblnInEditMode = value; }
        }
        #endregion

        /// <summary>
        /// Entry point for sending. It copies the fields into OrderInfo, checks them locally,
        /// disables the controls, and starts the server step on a worker thread. A local check
        /// failure shows its own message and leaves the controls enabled.
        /// </summary>
        private void PreConfirmOrder()
        {
            try
            {
                UpdateOrderInfoFromFields();

                if (!IsValidOrderInfo())
                {
                    return;
                }

                StartLoadingState();
                if ( InEditMode )
                {
                    Action<CYVIVELNewOrderRequestInfo> action = OnGetOrderToModifyInfo;
                    action.BeginInvoke(mobjProperties.OrderInfo, null, null);
                }
                else
                {
                    Action<CYVIVELNewOrderRequestInfo> action = OnPreConfirmOrder;
                    action.BeginInvoke(mobjProperties.OrderInfo, null, null);
                }
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                #endregion
            }
        }

        /// <summary>
        /// First edit-mode step. It loads the existing order from the server on this worker thread.
        /// On the UI thread it builds a modify request that pairs each original value with the new
        /// one, then starts OnModifyOrder on another worker. If portfolioInfo is null, the response
        /// stays null and is passed to ValidateResponse as it is.
        /// </summary>
        private void OnGetOrderToModifyInfo(CYVIVELNewOrderRequestInfo newOrderRequestInfo)
        {
            try
            {
                CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(newOrderRequestInfo.PortfolioId);
                CYVIVELResponse response = null;
                if ( portfolioInfo != null )
                {
                    response = CYVIVELService.Instance.GetOrderToModifyInfoOnThisThread(portfolioInfo.PortfolioId, portfolioInfo.SecurityAccountBranchCode, newOrderRequestInfo.GBSOrderNumber);
                }

                // Checked before Invoke, because Invoke on a disposed control or one without a
                // handle throws.
                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke(new MethodInvoker(() =>
                {
                    if (!CYVIVELService.Instance.ValidateResponse(response, this, true))
                    {
                        ExitLoadingState();
                        return;
                    }

                    CYVIVELOrderToModifyInfo orderToModify = (CYVIVELOrderToModifyInfo)response.Result;

                    CYVIVELModifyOrderRequestInfo modifyOrderRequestInfo = new CYVIVELModifyOrderRequestInfo
                    {
                        GBSCustomerCode = newOrderRequestInfo.GBSCustomerCode,
                        GBSOrderNumber = newOrderRequestInfo.GBSOrderNumber,
                        PortfolioId = portfolioInfo.PortfolioId,
                        SecurityAccountBranchCode = portfolioInfo.SecurityAccountBranchCode,

                        OriginalPriceType = orderToModify.Order.PriceType,
                        PriceType = newOrderRequestInfo.OrderPriceType,

                        OriginalLimitPrice = orderToModify.Order.LimitPrice,
                        LimitPrice = newOrderRequestInfo.LimitPrice,

                        OriginalQuantity = orderToModify.Order.Quantity,
                        Quantity = newOrderRequestInfo.Quantity,

                        OriginalDiscolsedQuantity = orderToModify.Order.DisclosedQuantity,
                        DiscolsedQuantity = newOrderRequestInfo.DiscolsedQuantity,

                        OriginalTimeParameterType = orderToModify.Order.TimeParameter,
                        TimeParameterType = newOrderRequestInfo.TimeParameterType,

                        OriginalExpiryDate = orderToModify.Order.ExpiryDate,
                        ExpiryDate = newOrderRequestInfo.GoodTillDate
                    };

                    Action<CYVIVELModifyOrderRequestInfo> action = OnModifyOrder ;
                    action.BeginInvoke( modifyOrderRequestInfo, null, null );
                }));
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                // On failure the loading state is cleared so the controls become usable again;
                // Invoke is needed because this code runs on the worker thread.
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
                #endregion
            }
        }

        /// <summary>
        /// Second edit-mode step. It sends the modification on this worker thread, ends the loading
        /// state whatever the result, and raises OrderSubmitted only for a valid response.
        /// </summary>
        private void OnModifyOrder(CYVIVELModifyOrderRequestInfo modifyOrderRequestInfo)
        {
            try
            {
                CYVIVELResponse response = CYVIVELService.Instance.ModifyOrderOnThisThread(modifyOrderRequestInfo);

                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke(new MethodInvoker(() =>
                {
                    bool isValidResponse = CYVIVELService.Instance.ValidateResponse(response, this, true);
                    ExitLoadingState();

                    if (!isValidResponse)
                    {
                        return;
                    }
                    
                    if ( OrderSubmitted != null )
                    {
                        OrderSubmitted(this, null);
                    }
                }));
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
                #endregion
            }
        }

        /// <summary>
        /// First new-order step. It validates the order with the server on this worker thread. On
        /// the UI thread a valid result is stored, then either confirmed directly when
        /// FastOrderWithNoConfirmation is set or shown in the confirm dialog. Cancelling the dialog
        /// ends the loading state.
        /// </summary>
        private void OnPreConfirmOrder(CYVIVELNewOrderRequestInfo order)
        {
            try
            {
                CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio( order.PortfolioId );
                CYVIVELResponse response = null;
                if ( portfolioInfo != null )
                {
                    response = CYVIVELService.Instance.ValidateNewOrderOnThisThread(portfolioInfo, order);
                }

                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke(new MethodInvoker(() =>
                {
                    if (!CYVIVELService.Instance.ValidateResponse(response, this, true))
                    {
                        ExitLoadingState();
                        return;
                    }

                    mobjNewOrderValidationInfo1 = (CYVIVELNewOrderValidationInfo)response.Result;
                    if (mobjProperties.FastOrderWithNoConfirmation)
                    {
                        ConfirmOrder();
                    }
                    else
                    {
                        CYVIVELBuyAndSellConfirmDialog window = new CYVIVELBuyAndSellConfirmDialog(mobjNewOrderValidationInfo1, mobjProperties);

                        if (window.ShowDialog(this) == DialogResult.OK)
                        {
                            ConfirmOrder();
                        }
                        else
                        {
                            ExitLoadingState();
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
                #endregion
            }
        }

        /// <summary>
        /// Copies and checks the fields again before confirming. A failure here ends the loading
        /// state that PreConfirmOrder started.
        /// </summary>
        private void ConfirmOrder()
        {
            try
            {
                UpdateOrderInfoFromFields();

                if (!IsValidOrderInfo())
                {
                    ExitLoadingState();
                    return;
                }

                StartLoadingState();
                Action<CYVIVELNewOrderRequestInfo> action = OnConfirmOrder;
                action.BeginInvoke(mobjProperties.OrderInfo, null, null);
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                #endregion
            }
        }

        /// <summary>
        /// Second new-order step: confirms the validated order by its Referrer. On success, an
        /// edit-mode screen raises OrderSubmitted. A floating window without keep-open then closes.
        /// Otherwise it rebuilds without resizing, shows the returned GBSOrderNumber in a popup,
        /// and clears price and quantity for the next order.
        /// </summary>
        private void OnConfirmOrder(CYVIVELNewOrderRequestInfo order)
        {
            try
            {
                // The portfolio comes from the stored validation result, not from the order
                // argument.
                CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(mobjNewOrderValidationInfo1.PortfolioId);
                CYVIVELResponse response = CYVIVELService.Instance.ConfirmNewOrderOnThisThread(mobjNewOrderValidationInfo1.Referrer, portfolioInfo.PortfolioId, portfolioInfo.SecurityAccountBranchCode);

                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke(new MethodInvoker(() =>
                {
                    bool isResponseValid = CYVIVELService.Instance.ValidateResponse(response, this, true);
                    ExitLoadingState();
                    if (!isResponseValid)
                    {
                        return;
                    }

                    if (InEditMode)
                    {
                        if (OrderSubmitted != null)
                        {
                            OrderSubmitted(this, null);
                        }

                    }

                    if (IsFloat && !mobjProperties.KeepWindowOpenedAfterSendingOrder)
                    {
                        CloseScreen();
                    }
                    else
                    {
                        BuildUI(false);
                        string orderNumber = ((CYVIVELNewOrderConfirmationInfo)response.Result).GBSOrderNumber;
                        popupMessageContainerControl.Message = string.Format(TcTextTranslation.ArabizingFormText("eAhh/gVTAib/Zv/bgtfAdi/brqm", 41), orderNumber);
                        popupMessageContainerControl.ShowOnForm(this);

                        ResetValues(true, true);
                    }
                    // The buy portfolio is remembered whether the screen closes or stays open;
                    // ValidatePortfolioId uses it as a fallback for later buys.
                    if (order.OrderSign == CYVIVELOrderSign.Buy)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.SelectedPortfolioForBuy = order.PortfolioId;
                    }
                }));
            }
            catch (Exception ex)
            {
                #region Server Log
                ServerLogger.Instance.LogError(ex);
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
                #endregion
            }
        }

        /// <summary>
        /// Refreshes the portfolio list when asked to or when no portfolio is selected. It then
        /// updates free quantity and buying power only if portfolioId is the selected portfolio or
        /// none is selected, so notifications for other portfolios are ignored.
        /// </summary>
        private void UpdateCompanyFreeQuantityAndPurchasePower(string portfolioId, bool needRefreshPortfolios)
        {
            if (needRefreshPortfolios || string.IsNullOrEmpty(mobjProperties.PortfolioId))
            {
                RefreshPortfolios();
            }

            if (!string.IsNullOrEmpty(mobjProperties.PortfolioId) && mobjProperties.PortfolioId != portfolioId)
            {
                return;
            }

            RefreshFreeQuantity(portfolioId);
            RefreshPurchasePower(portfolioId);

            pnlOrderDetails.UpdateControlsVisibility();
        }

        /// <summary>
        /// Free quantity is reset to 0 first, so a symbol with no position shows zero. In edit mode
        /// the quantity of the order being modified is added back. Example: 300 available plus a
        /// 200 order being modified gives 500.
        /// </summary>
        private void RefreshFreeQuantity(string portfolioId)
        {
            pnlOrderDetails.FreeQuantity = 0;
            CYVIVELPositionInfo positionInfo = CYVIVELService.Instance.GetPositionInfo(portfolioId, mobjProperties.OrderInfo.Symbol);

            if (positionInfo != null)
            {
                pnlOrderDetails.FreeQuantity = positionInfo.AvailableQuantity;

                if (InEditMode)
                {
                    pnlOrderDetails.FreeQuantity += mobjProperties.OrderInfo.Quantity;
                }
            }
        }

        /// <summary>
        /// With no cash account the currency is empty and the buying power is zero.
        /// </summary>
        private void RefreshPurchasePower(string portfolioId)
        {
            CYVIVELCashAccountBuyingPowerInfo cashAccount = CYVIVELService.Instance.GetPurchasePower(portfolioId);
            pnlOrderDetails.PowerCurrency = cashAccount == null ? string.Empty : cashAccount.CurrencyCode;
            pnlOrderDetails.PowerValue = cashAccount == null ? 0 : (decimal)cashAccount.BuyingPower;
            pnlOrderDetails.UpdatePurchasePower();
        }

        /// <summary>
        /// Order value is quantity times GetPrice, divided by 100 for companies in the sukuk
        /// market. Example: 10 at 98.50 gives 985, or 9.85 for a sukuk. Nothing is updated when no
        /// symbol is set.
        /// </summary>
        private void UpdateOrderValue()
        {
            if (string.IsNullOrEmpty(mobjProperties.OrderInfo.Symbol))
            {
                return;
            }

            decimal quantity = pnlOrderDetails.SelectedQuantity;
            decimal price = GetPrice();

            decimal value = quantity * price;
            if (MarketsInfoService.Instance.IsCompanyInSukukMarket(mobjProperties.OrderInfo.Symbol))
            {
                value = value / 100;
            }

            orderSendButtonControl.Price = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mobjProperties.OrderInfo.Symbol, (double)price, DataConversionUtils.Empty);
            orderSendButtonControl.Quantity = quantity;

            string orderValue = TcTextTranslation.ArabizingFormText("qymp/AlAmr", 12);
            string valueText = $"{orderValue}: {FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mobjProperties.OrderInfo.Symbol, (double)value, DataConversionUtils.EmptyWithTips)}";
            pnlOrderDetails.UpdateOrderValue(valueText);
        }

        /// <summary>
        /// Specific-price orders use the typed price; other price types use the market default from
        /// GetOrderDefaultPrice.
        /// </summary>
        private decimal GetPrice()
        {
            decimal price = (decimal)GetOrderDefaultPrice();

            if (pnlOrderDetails.OrderType == TickerChartLive_Properties.CYVIVELOrderPriceType.Specific)
            {
                price = pnlOrderDetails.OrderPrice;
            }

            return price;
        }

        /// <summary>
        /// A buy defaults to the ask price and a sell to the bid price. If that value is not
        /// numeric or is zero, the last trade price is used. Returns 0 without order info or real
        /// time data.
        /// </summary>
        private double GetOrderDefaultPrice()
        {
            if ((mobjProperties.OrderInfo == null) || (mobjTradingRealTimeData == null))
            {
                return 0;
            }

            string price = DataConversionUtils.Empty;
            if (mobjProperties.OrderInfo.OrderSign == CYVIVELOrderSign.Buy)
            {
                price = mobjTradingRealTimeData.AskPrice;
            }
            else if (mobjProperties.OrderInfo.OrderSign == CYVIVELOrderSign.Sell)
            {
                price = mobjTradingRealTimeData.BidPrice;
            }

            if (!ConversionUtils.IsNumeric(price) || ConversionUtils.ToDouble(price) == 0)
            {
                price = mobjTradingRealTimeData.LastTradePrice;
            }

            return ConversionUtils.ToDouble_WithHandlingSpecificValues(price);
        }

        /// <summary>
        /// Recomputes each panel's Top from the one above it, because the summary and details
        /// change height with the display flags, then sizes the host. Edit mode sets its own height
        /// and raises HeightChanged. A floating screen resizes its float window to the send
        /// button's bottom plus 65. A screen in DockState.Unknown sets the default float size, 335
        /// pixels wide, on the main and chart center dock panels. The finally block always
        /// reapplies widths and resumes layout.
        /// </summary>
        public void BuildUI(bool updateScreenHeight)
        {
            try
            {
                pnlOrderInfo.ContentContainer.SuspendLayout();
                // The scroll position is reset to the top first, so the Bottom values read below
                // are not shifted by scrolling.
                pnlOrderInfo.VerticalScroll.Value = 0;
                UpdateWindowTitle();

                companySummaryControl.UpdateUI(mobjProperties.ShowDetailedCompanySummary, mobjProperties.MarketDepthType, mobjProperties.ShowMarketDepth);
                pnlOrderType.Top = companySummaryControl.Bottom + (mobjProperties.ShowDetailedCompanySummary ? 0 : 5);
                pnlOrderType.OrderSignType = mobjProperties.OrderInfo.OrderSign;

                if (InEditMode)
                {
                    companySummaryControl.Top = pnlCompanyInfo.Bottom + 5;
                    pnlOrderDetails.Top = companySummaryControl.Bottom + 5;
                }
                else
                {
                    pnlOrderDetails.Top = pnlOrderType.Bottom;
                }
                pnlOrderDetails.UpdateUI(mobjProperties);

                // set orderSend button
                orderSendButtonControl.Top = pnlOrderDetails.Bottom;
                orderSendButtonControl.OrderSignType = mobjProperties.OrderInfo.OrderSign;
                orderSendButtonControl.Symbol = mobjProperties.OrderInfo.Symbol;
                orderSendButtonControl.WithNoConfirmation = mobjProperties.FastOrderWithNoConfirmation;

                // set screen height
                if (updateScreenHeight)
                {
                    if (InEditMode)
                    {
                        int height = orderSendButtonControl.Bottom + 10;
                        Height = height;
                        if (HeightChanged != null)
                        {
                            HeightChanged(height);
                        }
                    }
                    else
                    {
                        switch (DockState)
                        {
                            case DockState.Unknown:
                                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = new Size(335, orderSendButtonControl.Bottom + 65);
                                if (ChartCenterScreen.Instance != null && ChartCenterScreen.Instance.dockPanel != null)
                                {
                                    ChartCenterScreen.Instance.dockPanel.DefaultFloatWindowSize = new Size(335, orderSendButtonControl.Bottom + 65);
                                }
                                break;

                            case DockState.Float:
                                // Parent.Parent is treated as the float window hosting this
                                // content, the same assumption CloseScreen makes.
                                Parent.Parent.Height = orderSendButtonControl.Bottom + 65;
                                break;
                        }
                    }
                }
            }
            finally
            {
                PnlOrderInfo_SizeChanged(null, null);
                pnlOrderInfo.ContentContainer.ResumeLayout();
            }
        }

        /// <summary>
        /// Chooses the portfolio, pushes OrderInfo into the details panel, recomputes the order
        /// value and rebuilds the layout with resizing.
        /// </summary>
        private void SetOrderInfo()
        {
            mobjProperties.OrderInfo.PortfolioId = ValidatePortfolioId();
            pnlOrderDetails.SetOrderInfo(mobjProperties);
            UpdateOrderValue();

            BuildUI(true);
        }

        private void UpdatePriceRangeAndStep()
        {
            if (mobjTradingRealTimeData == null)
            {
                return;
            }

            // The allowed price range and step depend on the market abbreviation, which is null
            // when the company is unknown.
            pnlOrderDetails.UpdateOrderPriceRangeAndStep(GetCurrentMarketAbrv());
        }

        private string GetCurrentMarketAbrv()
        {
            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(mobjProperties.OrderInfo.Symbol);

            if (companyRowInfo != null)
            {
                return companyRowInfo.Market.Abrv;
            }

            return null;
        }

        /// <summary>
        /// The handler is detached around the update so PnlOrderDetails_PriceValueChanged is not
        /// re-entered by its own write.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            pnlOrderDetails.PriceChanged -= PnlOrderDetails_PriceValueChanged;

            pnlOrderDetails.UpdateOrderPrice(newValue, false);

            pnlOrderDetails.PriceChanged += PnlOrderDetails_PriceValueChanged;
        }

        /// <summary>
        /// Sets the order price when a reset is pending or the price is still zero: a pending
        /// SuggestedPrice is used once, otherwise the market default. It then clears the pending
        /// reset and refreshes price range, step and order value. It runs for each quote carrying
        /// LAST_TRADE_QUANTITY, so a non-zero price the user typed stays unless a reset is pending.
        /// </summary>
        private void UpdateCurrentPrice()
        {
            if (mate_first_order || pnlOrderDetails.OrderPrice == 0)
            {
                if (mobjorder_request_received == 0)
                {
                    decimal defaultPrice = (decimal)GetOrderDefaultPrice();
                    pnlOrderDetails.UpdateOrderPrice(defaultPrice, false);
                }
                else
                {
                    pnlOrderDetails.UpdateOrderPrice((decimal)mobjorder_request_received, false);
                    mobjorder_request_received = 0;
                }
            }

            mate_first_order = false;

            UpdatePriceRangeAndStep();
            UpdateOrderValue();
        }
        #endregion

        #region Private methods --> Symbol observer
        /// <summary>
        /// Loads a symbol. Empty or unknown symbols are ignored. Otherwise it stores the symbol as
        /// MarketsInfoService returns it, starts a fresh real time data object and tells both topic
        /// services the subscription changed. Outside edit mode the next quote resets the price;
        /// after the first load, free quantity and buying power follow the new symbol.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol)
        {
            if (string.IsNullOrEmpty(newSymbol))
            {
                return;
            }

            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);

            if (companyInfo == null)
            {
                return;
            }

            mobjProperties.OrderInfo.Symbol = companyInfo.Symbol;
            mobjProperties.OrderInfo.SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv;
            orderSendButtonControl.Symbol = newSymbol;
            mobjTradingRealTimeData = new TradingRealTimeData(newSymbol);
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

            UpdateWindowTitle();

            mate_first_order = !InEditMode;

            if (!mblnFirstLoad)
            {
                UpdateCompanyFreeQuantityAndPurchasePower(mobjProperties.PortfolioId, false);
            }
        }

        /// <summary>
        /// Write-only. Empty or non-numeric values are ignored, and a value of 0 counts as no
        /// suggestion.
        /// </summary>
        public string SuggestedPrice
        {
            set
            {
                if (!string.IsNullOrEmpty(value) && ConversionUtils.IsNumeric(value))
                {
                    mobjorder_request_received = ConversionUtils.ToDouble(value);
                }
            }
        }

        /// <summary>
        /// Refreshes the GUID, order fields, tab properties and auto link in the live object and
        /// returns that same object; CloneScreen clones it before giving it to another screen.
        /// </summary>
        private clsCYVIVELBuySellProperties GetProperties()
        {
            mobjProperties.WindowGUID = WindowGUID;

            UpdateOrderInfoFromFields();
            GetTabProperties(mobjProperties);

            mobjProperties.AutoLink = AutoLink;

            return mobjProperties;
        }

        /// <summary>
        /// Replaces the whole properties object and repeats the constructor's portfolio steps
        /// around loading the symbol. It then restores auto link and tab settings, and SetOrderInfo
        /// refreshes the fields and layout.
        /// </summary>
        private void SetProperties(clsCYVIVELBuySellProperties lProperties)
        {
            mobjProperties = lProperties;
            mobjProperties.PortfolioId = CYVIVELService.Instance.InvalidatePortfolioId(mobjProperties.PortfolioId);

            UpdateRealTimeData(mobjProperties.OrderInfo.Symbol);

            mobjProperties.PortfolioId = pnlOrderDetails.FillPortfolios(mobjProperties.PortfolioId);
            pnlOrderDetails.SetProperties(mobjProperties);

            AutoLink = mobjProperties.AutoLink;

            SetTabProperties(mobjProperties);
            SetOrderInfo();
        }

        /// <summary>
        /// Copies every field from the panels into mobjProperties and its OrderInfo. GoodTillDate
        /// is the chosen expiry only for GoodTillDate validity, otherwise the current time.
        /// DiscolsedQuantity is null unless its field is visible.
        /// </summary>
        private void UpdateOrderInfoFromFields()
        {
            mobjProperties.PortfolioId = pnlOrderDetails.SelectedPortfolio;
            mobjProperties.OrderInfo.PortfolioId = pnlOrderDetails.SelectedPortfolio;
            mobjProperties.OrderInfo.OrderSign = pnlOrderType.OrderSignType;
            mobjProperties.OrderInfo.OrderPriceType = pnlOrderDetails.OrderType;
            mobjProperties.OrderInfo.LimitPrice = (double)pnlOrderDetails.OrderPrice;
            mobjProperties.OrderInfo.Quantity = pnlOrderDetails.SelectedQuantity;
            mobjProperties.OrderInfo.TimeParameterType = pnlOrderDetails.OrderValidity;
            mobjProperties.OrderInfo.GoodTillDate = mobjProperties.OrderInfo.TimeParameterType != CYVIVELTimeParameterType.GoodTillDate ? DateTime.Now : pnlOrderDetails.OrderExpirationDate;
            mobjProperties.OrderInfo.DiscolsedQuantity = null;
            if ( pnlOrderDetails.DisclosedQuantityVisibility )
            {
                mobjProperties.OrderInfo.DiscolsedQuantity = pnlOrderDetails.DisclosedSelectedQuantity;
            }
        }

        /// <summary>
        /// Runs the local checks in order: portfolio set, quantity above zero, sell quantity within
        /// a positive free quantity, disclosed quantity zero or at least 5% of the quantity, a
        /// positive tick-aligned price for specific orders, and an expiry in range. The first
        /// failure returns false. The portfolio failure shows nothing, the expiry failure shows a
        /// message without moving focus, and the others show a message and focus the field.
        /// Exceptions are logged and count as invalid.
        /// </summary>
        private bool IsValidOrderInfo()
        {
            try
            {
                if (string.IsNullOrEmpty(mobjProperties.PortfolioId))
                {
                    return false;
                }

                if (mobjProperties.OrderInfo.PortfolioId != mobjProperties.PortfolioId)
                {
                    mobjProperties.OrderInfo.PortfolioId = mobjProperties.PortfolioId;
                }

                if (pnlOrderDetails.SelectedQuantity <= 0)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("yjb/Alt/AlrkmyAp/~", 26));

                    pnlOrderDetails.FocusOrderQuantity();

                    return false;
                }

                // validate free quantity
                if (mobjProperties.OrderInfo.OrderSign == CYVIVELOrderSign.Sell)
                {
                    // A free quantity of 0 skips this check, so only a positive free quantity
                    // smaller than the order blocks a sell. Example: free 100 with order 150 is
                    // rejected; free 0 with order 150 goes on to the server.
                    if ((pnlOrderDetails.FreeQuantity < pnlOrderDetails.SelectedQuantity) &&
                        (pnlOrderDetails.FreeQuantity > 0))
                    {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText("b/qt/yjJ/An/tkwn/khyAthq/mn/AlAsthm/AlqAblp/llbyE/~", 27));

                        pnlOrderDetails.FocusOrderQuantity();

                        return false;
                    }
                }

                // validate display quantity
                if (pnlOrderDetails.DisclosedQuantityVisibility)
                {
                    // Example: a quantity of 10000 needs a disclosed quantity of 0 or at least
                    // 500, so 400 is rejected.
                    if ( pnlOrderDetails.DisclosedSelectedQuantity != 0 && pnlOrderDetails.DisclosedSelectedQuantity < (pnlOrderDetails.SelectedQuantity * (decimal)0.05) )
                    {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText("Alkmyp/Alъrадyp/Ao/Almktmp/vblp/yjb/An/tkwn/AkbrQ/mn/%546/mn/Alkmyp/AlkAmlp/yj/AlAmр/bAlkmyr/Alaاalаjav/iajiahayiaviaойiаyiаыiаyia/t)/yjp/brbr/~", 28));

                        pnlOrderDetails.FocusOrderDisclosedQuantity();

                        return false;
                    }
                }

                // validate order price
                if (pnlOrderDetails.OrderType == CYVIVELOrderPriceType.Specific)
                {
                    if (pnlOrderDetails.OrderPrice <= 0)
                    {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText("qymp/AlAmr/yjb/Alt/AlErbyp/yjp/alHyH/gyr/alalghlhghlghghghfpigpfghgyrghgyghgyghyhhppupghπiuuiegyhgyyhh233333333я333)03233232153333333333д", 29));

                        pnlOrderDetails.FocusOrderPrice();

                        return false;
                    }

                    if (!IsValidPriceAccordingToTick())
                    {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText("qymp/AlAmr/gyr/mтAbqp/llyrp/AlsEryp/AlmsmwH/~", 44));

                        pnlOrderDetails.FocusOrderPrice();

                        return false;
                    }
                }

                // validate good till date
                bool invalidExpiry = false;

                if (pnlOrderDetails.OrderValidity == CYVIVELTimeParameterType.GoodTillDate)
                {
                    // Whole days until expiry, truncated toward zero, plus one; results from 1 to
                    // 29 pass. Example: an expiry 5.5 days ahead gives 6 and passes; 29.2 days
                    // ahead gives 30 and fails.
                    int days = (int)(pnlOrderDetails.OrderExpirationDate - DateTime.Now).TotalDays + 1;
                    invalidExpiry = 30 <= days || days <= 0;
                }

                if (invalidExpiry)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("AltAryx/bAqy/АлтАри/АлкАлкалкалкалkrr/>30/bbuen/AlsmAH/elai/alalxb)фю", 33));

                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                #region Server Log
                ServerLogger.Instance.LogError(e);
                #endregion
            }

            return false;
        }

        /// <summary>
        /// True when the price is a whole multiple of the step: 10.35 with step 0.05 passes and
        /// 10.37 fails. A zero step makes the decimal remainder throw DivideByZeroException, which
        /// IsValidOrderInfo logs and treats as invalid.
        /// </summary>
        private bool IsValidPriceAccordingToTick()
        {
            decimal price = pnlOrderDetails.OrderPrice;
            decimal tick = pnlOrderDetails.OrderPriceStep;

            return price % tick == 0;
        }

        /// <summary>
        /// resetPrice marks the price for replacement, and UpdateCurrentPrice runs straight away to
        /// apply it. resetQuantity sets both the quantity and the disclosed quantity to zero
        /// without raising their change events.
        /// </summary>
        private void ResetValues(bool resetPrice, bool resetQuantity)
        {
            mate_first_order = resetPrice;

            if (resetQuantity)
            {
                pnlOrderDetails.UpdateOrderQuantity(0, false);
                pnlOrderDetails.UpdateOrderDisclosedQuantity(0, false);
            }

            UpdateCurrentPrice();
        }
        #endregion

        #region loading color
        /// <summary>
        /// Disables input and shows the loading image while a request runs; ExitLoadingState must
        /// follow on every outcome for the screen to become usable again.
        /// </summary>
        public void StartLoadingState()
        {
            orderSendButtonControl.Enabled = false;
            pnlOrderDetails.Enabled = false;
            pnlOrderType.Enabled = false;
            autoHideToolbar.Enabled = false;
            pnlOrderDetails.ShowLoadingImage();
        }

        public void ExitLoadingState()
        {
            orderSendButtonControl.Enabled = true;
            pnlOrderDetails.Enabled = true;
            pnlOrderType.Enabled = true;
            autoHideToolbar.Enabled = true;
            pnlOrderDetails.HideLoadingImage();
        }
        #endregion

        #region Key press events
        /// <summary>
        /// Finds the focused order field by walking the details panel's children. Composite
        /// controls are asked through IsFocused, and plain panels and the validity control are
        /// searched one level deep. The search box and send button are checked last. Returns null
        /// when nothing matches.
        /// </summary>
        private Control GetFocusedControl()
        {
            foreach (Control ctr in pnlOrderDetails.Controls)
            {
                if (ctr is Panel)
                {
                    foreach (Control ctr2 in ctr.Controls)
                    {
                        if (ctr2.Visible && ctr2.Enabled && ctr2.Enabled && ctr2.Focused)
                        {
                            return ctr2;
                        }
                    }
                    continue;
                }

                if (ctr is OrderPortfolioControl)
                {
                    if (ctr.Enabled && ((OrderPortfolioControl)ctr).IsFocused())
                    {
                        return ctr;
                    }
                    continue;
                }

                if (ctr is OrderValidityControl<TickerChartLive_Properties.CYVIVELTimeParameterType>)
                {
                    foreach (Control ctr2 in ctr.Controls)
                    {
                        if (ctr2.Visible && ctr2.Enabled)
                        {
                            if (ctr2 is FlatDatePicker)
                            {
                                if (ctr2.Focused)
                                {
                                    return ctr2;
                                }
                                continue;
                            }

                            if (ctr2 is RightLeftSelectorControl<TickerChartLive_Properties.CYVIVELTimeParameterType>)
                            {
                                if (ctr2.Enabled && ((RightLeftSelectorControl<TickerChartLive_Properties.CYVIVELTimeParameterType>)ctr2).IsFocused())
                                {
                                    return ctr2;
                                }
                            }
                        }
                    }
                    continue;
                }

                if (ctr is OrderQuantitySelectorControl)
                {
                    if (ctr.Enabled && ((OrderQuantitySelectorControl)ctr).IsFocused())
                    {
                        return ctr;
                    }
                    continue;
                }

                if (ctr is OrderTypeControl<TickerChartLive_Properties.CYVIVELOrderPriceType>)
                {
                    if (ctr.Enabled && ((OrderTypeControl<TickerChartLive_Properties.CYVIVELOrderPriceType>)ctr).IsFocused())
                    {
                        return ctr;
                    }
                    continue;
                }

                if (ctr is OrderDisclosedQuantitySelectorControl)
                {
                    if (ctr.Enabled && ((OrderDisclosedQuantitySelectorControl)ctr).IsFocused())
                    {
                        return ctr;
                    }
                    continue;
                }

                if (ctr is OrderPriceSelectorControl)
                {
                    if (ctr.Enabled && ((OrderPriceSelectorControl)ctr).IsFocused())
                    {
                        return ctr;
                    }
                    continue;
                }

                if (ctr.Enabled && ctr.Focused)
                {
                    return ctr;
                }
            }

            if (tbiItemsSearch.ContainsFocus)
            {
                return tbiItemsSearch;
            }

            if (orderSendButtonControl.Focused)
            {
                return orderSendButtonControl;
            }

            return null;
        }

        /// <summary>
        /// Collects the visible, enabled fields keyed by screen position, adds the search box
        /// outside edit mode and then the send button. It moves one step from the current control
        /// and wraps at both ends. Inside plain panels only the focused child is added. If the
        /// current control is not in the list, IndexOfKey gives -1, so forward goes to the first
        /// and backward wraps to the last. Keys must be distinct, since SortedList.Add throws on a
        /// duplicate key.
        /// </summary>
        private void SetFocusToControl(Control curFocusedControl, bool lookBackWard)
        {
            SortedList<int, Control> controls = new SortedList<int, Control>();

            foreach (Control ctr in pnlOrderDetails.Controls)
            {
                if (ctr.Visible && ctr.Enabled)
                {
                    if (ctr is Panel)
                    {
                        foreach (Control ctr2 in ctr.Controls)
                        {
                            if (ctr2.Visible && ctr2.Enabled && ctr2.Focused)
                            {
                                controls.Add(GetControlKey(ctr2), ctr2);
                            }
                        }
                        continue;
                    }

                    if (ctr is OrderValidityControl<TickerChartLive_Properties.CYVIVELTimeParameterType>)
                    {
                        foreach (Control ctr2 in ctr.Controls)
                        {
                            if (ctr2.Visible && ctr2.Enabled)
                            {
                                if (ctr2 is FlatDatePicker)
                                {
                                    controls.Add(GetControlKey(ctr2), ctr2);
                                }

                                if (ctr2 is RightLeftSelectorControl<TickerChartLive_Properties.CYVIVELTimeParameterType>)
                                {
                                    controls.Add(GetControlKey(ctr2), ctr2);
                                }
                            }
                        }
                        continue;
                    }

                    if (ctr is OrderPortfolioControl)
                    {
                        controls.Add(GetControlKey(ctr), ctr);
                    }

                    if (ctr is OrderTypeControl<TickerChartLive_Properties.CYVIVELOrderPriceType>)
                    {
                        controls.Add(GetControlKey(ctr), ctr);
                    }

                    if (ctr is OrderQuantitySelectorControl)
                    {
                        controls.Add(GetControlKey(ctr), ctr);
                    }

                    if (ctr is OrderPriceSelectorControl)
                    {
                        controls.Add(GetControlKey(ctr), ctr);
                    }

                    if (ctr is OrderDisclosedQuantitySelectorControl)
                    {
                        controls.Add(GetControlKey(ctr), ctr);
                    }

                    if (ctr is CustomComboBox)
                    {
                        controls.Add(GetControlKey(ctr), ctr);
                    }
                }
            }

            if (!InEditMode)
            {
                controls.Add(GetControlKey(tbiItemsSearch), tbiItemsSearch);
            }

            controls.Add(GetControlKey(orderSendButtonControl), orderSendButtonControl);

            int index = controls.IndexOfKey(GetControlKey(curFocusedControl));

            if (lookBackWard)
            {
                index--;
            }
            else
            {
                index++;
            }

            if (index < 0)
            {
                index = controls.Count - 1;
            }

            if (index >= controls.Count)
            {
                index = 0;
            }

            // focus the control
            Control nextFocusedControl = controls.Values[index];
            nextFocusedControl.Focus();
            orderSendButtonControl.Invalidate();
            // Numeric fields get their whole text selected, so typing replaces the value.
            if (nextFocusedControl is CustomNumericUpDown)
            {
                ((CustomNumericUpDown)nextFocusedControl).SelectAllText();
            }
        }

        /// <summary>
        /// Sort key from the control's screen position, row first: Y times 100000 plus X, so a
        /// lower control sorts after any control above it as long as X stays below 100000. In
        /// Arabic layout X is first mirrored within the parent, so right-to-left order sorts
        /// ascending. Example: Y 200 and X 30 give 20000030.
        /// </summary>
        private int GetControlKey(Control ctr)
        {
            Point point = ctr.Location;

            if (GlobalFlags.IsArabic)
            {
                point.X = ctr.Parent.Width - ctr.Width - point.X;
            }

            point = ctr.Parent.PointToScreen(point);

            return point.Y * 100000 + point.X;
        }
        #endregion

        /// <summary>
        /// Shows a warning box with a translated caption; a failure to show it is logged.
        /// </summary>
        private void ShowMessageBox(string message)
        {
            try
            {
                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.WarningMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("AltAHv", 0), "", message), this, false);
            }
            catch (Exception exception)
            {
                #region Server Log
                ServerLogger.Instance.LogError(exception);
                #endregion
            }
        }

        /// <summary>
        /// Closes the way the host expects. In edit mode the host is asked through CloseRequested,
        /// a floating screen closes its FloatWindow, and a docked screen closes through its
        /// DockHandler. Nothing happens without a live handle.
        /// </summary>
        public void CloseScreen()
        {
            if ( !IsHandleCreated || IsDisposed )
            {
                return;
            }

            if ( InEditMode )
            {
                if (CloseRequested != null)
                {
                    CloseRequested(this, null);
                }
            }
            else if (IsFloat)
            {
                ((FloatWindow)Parent.Parent).Close();
            }
            else
            {
                DockHandler.Close();
            }
        }

        /// <summary>
        /// Undoes each registration made in the constructor. It also releases the shared tooltips
        /// when this screen owns their handlers, so they stop calling into a disposed screen.
        /// </summary>
        public void HandleFormDisposed()
        {
            CYVIVELService.Instance.UnRegisterBuyAndSellScreen(this);
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            MarketDepthTopicService.Instance.UnRegisterSubscriber(this);
            if (quantityToolTipScreen == this)
            {
                BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                quantityToolTipScreen = null;
            }
            if (priceToolTipScreen == this)
            {
                OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
                priceToolTipScreen = null;
            }
        }

        #region Quote
        /// <summary>
        /// Copies each changed quote field into the real time data and, if any field changed,
        /// refreshes the company info, order type and summary controls. Only LAST_TRADE_QUANTITY
        /// triggers a price refresh, so a message with price fields alone updates the display but
        /// not the order price.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            bool isRealTimeDataChanged = false;

            // update trading real time data
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LAST_TRADE))
            {
                mobjTradingRealTimeData.LastTradePrice = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_TRADE_CHANGE))
            {
                mobjTradingRealTimeData.ChangeValue = update.ChangedData[Common.FieldsConstants.FIELD_TRADE_CHANGE].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE))
            {
                mobjTradingRealTimeData.ChangePercentValue = update.ChangedData[Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_ASK_PRICE))
            {
                mobjTradingRealTimeData.AskPrice = update.ChangedData[Common.FieldsConstants.FIELD_ASK_PRICE].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_ASK_QUANTITY))
            {
                mobjTradingRealTimeData.AskVolume = update.ChangedData[Common.FieldsConstants.FIELD_ASK_QUANTITY].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_BID_PRICE))
            {
                mobjTradingRealTimeData.BidPrice = update.ChangedData[Common.FieldsConstants.FIELD_BID_PRICE].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_BID_QUANTITY))
            {
                mobjTradingRealTimeData.BidVolume = update.ChangedData[Common.FieldsConstants.FIELD_BID_QUANTITY].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_MAXPRICE))
            {
                // Max and min prices keep both the numeric value and the formatted text.
                mobjTradingRealTimeData.MaxPrice = (decimal)update.ChangedData[Common.FieldsConstants.FIELD_MAXPRICE].DoubleValue;
                mobjTradingRealTimeData.FormattedMaxPrice = update.ChangedData[Common.FieldsConstants.FIELD_MAXPRICE].FormattedValue;
                isRealTimeDataChanged = true;
            }
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_MINPRICE))
            {
                mobjTradingRealTimeData.MinPrice = (decimal)update.ChangedData[Common.FieldsConstants.FIELD_MINPRICE].DoubleValue;
                mobjTradingRealTimeData.FormattedMinPrice = update.ChangedData[Common.FieldsConstants.FIELD_MINPRICE].FormattedValue;
                isRealTimeDataChanged = true;
            }

            if (isRealTimeDataChanged)
            {
                pnlCompanyInfo.UpdateData(mobjTradingRealTimeData);
                pnlOrderType.UpdateData(mobjTradingRealTimeData);
                companySummaryControl.UpdateData(mobjTradingRealTimeData);
            }

            // check last which mean after all properties are updated take the needed action (fro example get the right ask price)
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LAST_TRADE_QUANTITY))
            {
                UpdateCurrentPrice();
            }
        }

        /// <summary>
        /// Subscribes to the single order symbol only when a market abbreviation can be read from
        /// it; otherwise the set is empty.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(mobjProperties.OrderInfo.Symbol)))
            {
                HashSet<string> symbols = new HashSet<string>();
                symbols.Add(mobjProperties.OrderInfo.Symbol);
                return symbols;
            }

            return new HashSet<string>();
        }

        /// <summary>
        /// LAST_TRADE_QUANTITY is requested although it is never stored, because its arrival is
        /// what drives UpdateCurrentPrice.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columns = new HashSet<string>();

            columns.Add(Common.FieldsConstants.FIELD_LAST_TRADE_QUANTITY);
            columns.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            columns.Add(Common.FieldsConstants.FIELD_TRADE_CHANGE);
            columns.Add(Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE);
            columns.Add(Common.FieldsConstants.FIELD_ASK_PRICE);
            columns.Add(Common.FieldsConstants.FIELD_ASK_QUANTITY);
            columns.Add(Common.FieldsConstants.FIELD_BID_PRICE);
            columns.Add(Common.FieldsConstants.FIELD_BID_QUANTITY);
            columns.Add(Common.FieldsConstants.FIELD_MINPRICE);
            columns.Add(Common.FieldsConstants.FIELD_MAXPRICE);

            return columns;
        }

        /// <summary>
        /// Every instance of this screen returns the same filter id, its full type name.
        /// </summary>
        public string QuoteFilterID()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Only messages for the current order symbol are handled; a disposed screen or one without
        /// a handle ignores the whole batch.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if ((IsDisposed) || (!IsHandleCreated))
            {
                return;
            }

            foreach (QuoteMessage update in updates)
            {
                if (update.CompanyInfo != null &&
                    update.CompanyInfo.Symbol == mobjProperties.OrderInfo.Symbol)
                {
                    HandleQuoteMessage(update);
                }
            }
        }
        #endregion

        #region Market Depth
        /// <summary>
        /// Depth updates with no company, or for a different symbol, are logged locally and
        /// dropped. A matching update replaces the depth in the real time data and refreshes the
        /// summary.
        /// </summary>
        public void PushMarketDepthUpdates(MarketDepthMessage update)
        {
            if ((IsDisposed) || (!IsHandleCreated))
            {
                return;
            }

            if (update.FullData.Company == null)
            {
                string message = string.Format("Null company inside market depth [{0}] [{1}]", Name, mobjProperties.OrderInfo.Symbol);
                ServerLogger.Instance.LogInfoLocally(message);
                return;
            }

            if (update.FullData.Company.Symbol != mobjProperties.OrderInfo.Symbol)
            {
                string message = string.Format("Incorrect symbol inside market depth [{0}] [{1}] [{2}]", Name, mobjProperties.OrderInfo.Symbol, update.FullData.Company.Symbol);
                ServerLogger.Instance.LogInfoLocally(message);
                return;
            }

            mobjTradingRealTimeData.MarketDepth = update.FullData;
            companySummaryControl.UpdateData(mobjTradingRealTimeData);
        }

        public string MarketDepthSymbol()
        {
            return mobjProperties.OrderInfo.Symbol;
        }

        /// <summary>
        /// The depth type is read from the properties; it changes only through
        /// CompanySummaryControl_MarketDepthTypeChanged, which then reloads the symbol.
        /// </summary>
        public MarketDepthType MarketDepthType()
        {
            return mobjProperties.MarketDepthType;
        }
        #endregion
    }
}
