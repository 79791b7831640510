/*
 * Runs a dockable order-entry screen where the user picks a symbol, side, price, quantity and
 * validity, then validates and posts a new order or an edit to an existing one. All state lives in
 * one properties object. UpdateOrderInfoFromFields copies the child controls into its OrderInfo
 * before validation, saving or posting, and SetOrderInfo and BuildUI push it back out. Live quotes
 * and market depth arrive through subscriber callbacks and fill a TradingRealTimeData instance for
 * the current symbol; UpdateRealTimeData replaces that instance whenever the symbol changes.
 * Posting runs the commission lookup and the place or edit request on pool threads and returns to
 * the UI thread with Invoke, with StartLoadingState and ExitLoadingState around each request, and
 * most option changes end in BuildUI, which stacks the controls and resizes the host window.
 */
#region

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
using FenvoVo.Forms.FloatMessage;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Views.Controls.Trading.LorriLix;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl;
using TickerChartLive.Views.Dialogs.Trading.LorriLix;
using TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using MarketFormatter = Common.FormattingValuesUtilsForLive;

#endregion

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    /// <summary>
    /// The screen registers with four services: the trading service, market summary, quotes and
    /// market depth. It must unregister from all four in HandleFormDisposed, or the services keep
    /// pushing updates to a disposed form.
    /// </summary>
    public class LorriLixBuyAndSellScreen : BrokerDockContent, IScreen, ILorriLixBuyAndSellScreen,
        IQuotesSubscriber, IMarketDepthSubscriber, IMarketSummarySubscriber
    {
        /// <summary>
        /// Holds the settings and the working OrderInfo for this screen. GetProperties returns this
        /// same instance rather than a copy, so callers that keep it see later edits. CloneScreen
        /// clones it before passing it to a new screen.
        /// </summary>
        private clsLorriLixBuySellProperties _properties;
        /// <summary>
        /// Shared across all instances because BuyQuantityToolTip.Instance is a single tooltip.
        /// This field remembers which screen's handlers are attached, so the next screen can detach
        /// them before attaching its own.
        /// </summary>
        private static LorriLixBuyAndSellScreen quantityToolTipScreen;
        /// <summary>
        /// Plays the same role as quantityToolTipScreen, but for the single
        /// OrderSuggestedPriceToolTip instance and its PriceChanged event.
        /// </summary>
        private static LorriLixBuyAndSellScreen priceToolTipScreen;
        /// <summary>
        /// Set only in the constructor. In edit mode the screen lays out a close button and a
        /// company header instead of the toolbar and side selector. It also ignores depth-level and
        /// quantity picks from the summary and sends EditOrder instead of PlaceOrder.
        /// </summary>
        private bool _inEditMode;
        /// <summary>
        /// Stays true from construction until the Shown event. While it is true, dock-state changes
        /// do not rebuild the UI, and portfolio or symbol changes do not fetch free quantity and
        /// purchase power. The Load handler does that fetch once explicitly.
        /// </summary>
        private bool _isScreenFirstLoaded;

        /// <summary>
        /// Added to the layout only in edit mode. Clicking it raises CloseRequested so the
        /// embedding host decides how to close.
        /// </summary>
        internal InnerButton FormCloseBtn;

        #region Controls

        internal CustomAutoHideToolbar ucrlAutoHideToolBar;
        internal CustomPanel pnlContents;
        internal LorriLixBuyAndSellPriceVolumeControl ucrlOrderType;
        internal LorriLixBuyAndSellCompanyInfoControl pnlCompanySymbol;
        internal TradingCompanySummaryControl ucrlCompanySummary;
        internal LorriLixOrderDetailsControl ucrlOrderDetails;
        internal LorriLixBuyAndSellSendButtonControl ucrlSendOrderButton;
        internal PopupMessageContainerControl footerMessageDisplayer;
        internal FlatAutoHideToolbarItem popUpOptions;
        private FlatContextMenuSubItem itemKeepWindowOpenedAfterSendingOrderPopUpMenu;
        internal FlatContextMenuSubItem itemShowDetailedCompanySummaryPopUpMenu;
        internal FlatContextMenuSubItem itemShowMarketDepthPopUpMenu;
        internal FlatContextMenuSubItem itemShowAdvancedOptionsPopUpMenu;

        internal FlatContextMenuSubItem itemFastOrderWithNoConfirmationPopUpMenu;
        internal FlatAutoHideToolbarSeprator popUpSeprator;
        internal CustomAutoCompleteTextBoxControl TBI;
        internal CustomComboBox BMExpertCombo;

        #endregion

        #region Fields

        /// <summary>
        /// Read by PriceChanged to compare the typed price with the tick size around this value.
        /// </summary>
        private decimal _lastPrice;
        /// <summary>
        /// Set on the first KeyDown and cleared on KeyUp. Held or auto-repeated keys therefore
        /// reach the Enter handling only once per physical press.
        /// </summary>
        private bool _ignorePressedKeys;
        private clsRequestInfo _asyncLoad;
        private IContainer components;
        /// <summary>
        /// Replaced by a fresh instance on every symbol change. Quote and depth callbacks fill its
        /// fields, and it is passed to the summary controls, the default-price lookup and the
        /// confirmation dialog.
        /// </summary>
        private TradingRealTimeData _realTimeData;

        /// <summary>
        /// Occurs when height of form has been changed.
        /// </summary>
        public event DelegateHeightChanged HeightChanged;

        /// <summary>
        /// Represents the method that handles height
        /// property changing event of a screen instance .
        /// </summary>
        public delegate void DelegateHeightChanged(int height);

        /// <summary>
        /// Raised by the close button and by CloseScreen in edit mode, leaving the actual closing
        /// to the subscriber.
        /// </summary>
        public event EventHandler CloseRequested;
        /// <summary>
        /// Raised only after a successful edit, before the success message is built.
        /// </summary>
        public event EventHandler OrderSubmitted;

        #endregion

        #region Overriding

        public override ScreenType Type
        {
            get { return ScreenType.LorriLixBuyAndSell; }
        }

        /// <summary>
        /// Fixed starting size; BuildUI later overrides the height from the laid-out content.
        /// </summary>
        public override Size DefaultSize
        {
            get { return new Size(303, 750); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null because this screen is not tied to a watchlist.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType
        {
            get { return Trader.TORTALIX; }
        }

        #endregion

        /// <summary>
        /// Both checks must pass: the buy-and-sell feature must be authorized, and the number of
        /// open screens of this type must be under its limit.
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
        /// Joins the type name and the window GUID so each saved instance of this screen type gets
        /// a distinct persistence key.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "_" + WindowGUID;
        }

        #region Window Title

        /// <summary>
        /// Produces the suffix used after the company name in the title. With no symbol it is the
        /// translated form text plus "New Order"; otherwise it is the form text plus the translated
        /// order side.
        /// </summary>
        private string GetWindowTitle()
        {
            // The null checks let this run before properties or order info exist, for example
            // during early layout.
            if ((_properties == null) || (_properties.OrderInfo == null) ||
                (string.IsNullOrEmpty(_properties.OrderInfo.Symbol)))
            {
                return string.Format("{0} {1}", TcTextTranslation.ArabizingFormText(Text, 1),
                    TcTextTranslation.ArabizingFormText("New Order", 0));
            }

            string orderTypeArab = LorriLixService.TranslateOrderSide(_properties.OrderInfo.Side);

            return string.Format("{0} {1}", TcTextTranslation.ArabizingFormText(Text, 1), orderTypeArab);
        }

        /// <summary>
        /// A user-set custom title wins outright. Only when it is empty is the company info for the
        /// current symbol looked up and the generated side text appended.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo titleInfo = new CompanyWindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(_properties.OrderInfo.Symbol);
                titleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(GetWindowTitle()));
            }

            return titleInfo;
        }

        #endregion

        #region Properties Handling

        /// <summary>
        /// Read by persistence and cloning, written by the constructor and CloneScreen. The setter
        /// casts, so any other clsProperties subtype throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsLorriLixBuySellProperties)value); }
        }

        /// <summary>
        /// Copies the live control values and tab and auto-link state into the object first, so a
        /// saved or cloned snapshot matches what the user currently sees.
        /// </summary>
        private clsLorriLixBuySellProperties GetProperties()
        {
            // update current screen settings.
            _properties.WindowGUID = WindowGUID;
            UpdateOrderInfoFromFields();
            GetTabProperties(_properties);
            _properties.AutoLink = AutoLink;

            return _properties;
        }

        public LorriLixOrderSide Side
        {
            get { return ucrlOrderType.OrderSide; }
        }

        /// <summary>
        /// Order matters. The portfolio id is normalised by the service, the symbol's real-time
        /// data is loaded, and the portfolio list is filled and may replace the id with an
        /// available one. Only then is the order info written into the controls.
        /// </summary>
        private void SetProperties(clsLorriLixBuySellProperties lProperties)
        {
            _properties = lProperties;
            _properties.PortfolioId =
                LorriLixService.Instance.InvalidatePortfolioId(_properties.PortfolioId);

            // Runs before FillPortfolios. During construction _isScreenFirstLoaded is still true,
            // so this only sets up the symbol and subscriptions and does not fetch account
            // figures.
            UpdateRealTimeData(_properties.OrderInfo.Symbol);

            _properties.PortfolioId = ucrlOrderDetails.FillPortfolios(_properties.PortfolioId);

            AutoLink = _properties.AutoLink;
            SetTabProperties(_properties);

            SetOrderInfo();
        }

        /// <summary>
        /// Takes only the five display and behaviour flags from the given settings. The current
        /// symbol, portfolio and order values are kept, then the layout is rebuilt with a height
        /// update.
        /// </summary>
        public void LoadDefault(clsLorriLixBuySellProperties lProperties)
        {
            _properties.KeepWindowOpenedAfterSendingOrder = lProperties.KeepWindowOpenedAfterSendingOrder;
            _properties.FastOrderWithNoConfirmation = lProperties.FastOrderWithNoConfirmation;
            _properties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;
            _properties.ShowDetailedCompanySummary = lProperties.ShowDetailedCompanySummary;
            _properties.ShowMarketDepth = lProperties.ShowMarketDepth;

            BuildUI(true);
        }

        #endregion

        #region Constructors

        public bool InEditMode
        {
            get { return _inEditMode; }
            private set { _inEditMode = value; }
        }

        public LorriLixBuyAndSellScreen() : this(null)
        {
        }

        public LorriLixBuyAndSellScreen(string defaultPortfolioId) : this(defaultPortfolioId, false)
        {
        }

        /// <summary>
        /// The other two constructors funnel here with a null portfolio and new-order mode. Edit
        /// mode must be set before Constructor runs, because InitDesigner reads it to choose the
        /// layout.
        /// </summary>
        public LorriLixBuyAndSellScreen(string portfolioId, bool editMode)
        {
            InEditMode = editMode;

            Constructor(portfolioId);
        }

        /// <summary>
        /// Steps must run in this order. Default settings are read, then the toolbar is created
        /// before InitDesigner, which adds it to the form in new-order mode. The order-details
        /// control must exist before portfolios are filled and Properties is assigned. Quote and
        /// depth registration comes after the symbol is known.
        /// </summary>
        private void Constructor(string portfolioId)
        {
            BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            _isScreenFirstLoaded = true;

            // Registers with the trading service and market summary before the controls exist, so
            // a status callback arriving this early would find no controls yet.
            LorriLixService.Instance.RegisterBuyAndSellScreen(this);
            MarketSummaryTopicService.Instance.RegisterSubscriber(this);

            // Starts from the stored default settings, so a new screen inherits the options last
            // saved with "apply to all".
            _properties =
                (clsLorriLixBuySellProperties)
                    clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsLorriLixBuySellProperties));
            _properties.PortfolioId = portfolioId;

            InitializeComponent();
            InitFlatToolbar();
            InitDesigner();

            SetControlsDirection();

            // FillPortfolios may return a different id than it was given, so the stored id always
            // names a portfolio present in the list. Properties is assigned right after and fills
            // the list again.
            _properties.PortfolioId = ucrlOrderDetails.FillPortfolios(_properties.PortfolioId);
            Properties = _properties;

            Toolbar = ucrlAutoHideToolBar;

            // Registered only after Properties is set, so the first QuoteSymbols and
            // MarketDepthSymbol queries already see the chosen symbol.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            MarketDepthTopicService.Instance.RegisterSubscriber(this);

            Load += LorriLixBuyAndSellScreen_Load;
            Shown += LorriLixBuyAndSellScreen_Shown;
            DockStateChanged += OnDockStateChanged;
            Disposed += LorriLixBuyAndSellScreen_Disposed;

            // KeyPreview lets the form see Enter presses before the focused child control does, so
            // Enter can send the order from any field.
            KeyPreview = true;
            KeyDown += LorriLixBuyAndSellScreen_KeyDown;
            KeyUp += LorriLixBuyAndSellScreen_KeyUp;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Creates the body controls, positions them in a vertical stack and wires their events.
        /// The Top values set here are provisional, because BuildUI recomputes every position.
        /// </summary>
        private void InitDesigner()
        {
            SuspendLayout();

            #region FooterMessageDisplayer

            footerMessageDisplayer = new PopupMessageContainerControl();
            footerMessageDisplayer.Height = 40;

            #endregion

            #region closeBtn

            FormCloseBtn = new InnerButton();
            // Uses the form's width at construction time. The button is added only in edit mode.
            FormCloseBtn.Location = new Point(Width - 50, 10);
            FormCloseBtn.Size = new Size(40, 40);
            FormCloseBtn.Click += btnCloseWindow_Click;
            FormCloseBtn.InactiveImage = DrawingUtils.CreateAlphaImage(Main.CurrentTheme.LorriLix_Close, 0.5F);
            FormCloseBtn.ActiveImage = Main.CurrentTheme.LorriLix_Close;
            FormCloseBtn.HighlightedImage = Main.CurrentTheme.LorriLix_Close;
            FormCloseBtn.BackColor =
                ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Form_BackColor;

            #endregion

            #region pnlCompanySymbol

            pnlCompanySymbol = new LorriLixBuyAndSellCompanyInfoControl();
            pnlCompanySymbol.BackColor = Color.Transparent;
            pnlCompanySymbol.Location = new Point(0, 0);
            pnlCompanySymbol.Height = 65;
            pnlCompanySymbol.Dock = DockStyle.Top;
            pnlCompanySymbol.BackColor =
                ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Form_BackColor;

            #endregion

            #region pnlContents

            pnlContents = new CustomPanel();
            pnlContents.BackColor = Color.Transparent;
            pnlContents.Dock = DockStyle.Fill;
            // Resizing follows the content panel, not the form, so scroll-bar changes inside the
            // panel also re-fit the child widths.
            pnlContents.SizeChanged += LorriLixBuyAndSellScreen_Resize;

            #endregion

            #region ucrlCompanySummary

            ucrlCompanySummary = new TradingCompanySummaryControl();
            ucrlCompanySummary.Location = new Point(5, 10);
            ucrlCompanySummary.CompanySummaryExtraDataUpdated +=
                CompanySummaryControl_ColumnsSummaryExtraDataRequested;
            ucrlCompanySummary.ExtraMarketDepthVisiblityChanged +=
                CompanySummaryControl_ExtraMarketDepthVisiblityChanged;
            ucrlCompanySummary.MarketDepthSelectedLevelChanged +=
                CompanySummaryControl_MarketDepthSelectedLevelChanged;
            ucrlCompanySummary.PriceValueSelected +=
                CompanySummaryControl_PriceValueChosed;
            ucrlCompanySummary.OrderQuantityChanged +=
                CompanySummaryControl_OrderQuantityChanged;
            ucrlCompanySummary.MarketDepthTypeChanged +=
                CompanySummaryControl_MarketDepthTypeChanged;

            #endregion

            #region pnlOrderType

            ucrlOrderType = new LorriLixBuyAndSellPriceVolumeControl();
            ucrlOrderType.Location = new Point(5, ucrlCompanySummary.Bottom + 5);
            ucrlOrderType.Size = new Size(pnlContents.Width, 35);
            ucrlOrderType.OrderTypeChanged += pnlOrderType_TypeChanged;
            ucrlOrderType.TabStop = false;

            #endregion

            #region pnlOrderDetails

            ucrlOrderDetails = new LorriLixOrderDetailsControl(this);
            ucrlOrderDetails.BackColor = Color.Transparent;
            ucrlOrderDetails.Location = new Point(5, ucrlOrderType.Bottom + 5);
            ucrlOrderDetails.Width = pnlContents.Width - 10;

            ucrlOrderDetails.PortfolioChanged += PortfolioChanged;
            ucrlOrderDetails.OrderValidityTypeChanged += OrderValidityTypeChanged;
            ucrlOrderDetails.OrderValidityExpiryDateChanged += OrderValidityExpiryDateChanged;
            ucrlOrderDetails.PriceChanged += PriceChanged;
            ucrlOrderDetails.QuantityChanged += QuantityChanged;
            ucrlOrderDetails.DisclosedQuantityChanged += DisclosedQuantityChanged;
            ucrlOrderDetails.CalculatorClicked += imgQytCalc_Click;
            ucrlOrderDetails.OrderTypeChanged += pnlOrderType_ExecutionTypeChanged;
            ucrlOrderDetails.PriceToolTipRequested += PnlOrderDetails_PriceToolTipRequested;
            ucrlOrderDetails.ShowAdvanceOptionsClicked += btnShowAdvancedOptions_Click;
            ucrlOrderDetails.HideAdvanceOptionsClicked += btnHideAdvancedOptions_Click;

            #endregion

            #region pnlSendOrderButtons

            ucrlSendOrderButton = new LorriLixBuyAndSellSendButtonControl();
            ucrlSendOrderButton.Location = new Point(5, ucrlOrderDetails.Bottom + 5);
            ucrlSendOrderButton.Size = new Size(Width - 10, 50);
            ucrlSendOrderButton.TabStop = false;

            // The click is taken from the button's inner container, which is the element that
            // receives the mouse.
            ucrlSendOrderButton.ContentContainer.Click += BtnSend_Click;

            #endregion

            #region UI

            pnlContents.Controls.Add(ucrlCompanySummary);
            pnlContents.Controls.Add(ucrlOrderDetails);
            pnlContents.Controls.Add(ucrlSendOrderButton);

            Controls.Add(pnlContents);

            // New-order mode adds the toolbar and the buy/sell side selector. Edit mode adds the
            // close button and the company header instead, so the side cannot be changed while
            // editing.
            if (InEditMode)
            {
                pnlContents.Controls.Add(FormCloseBtn);
                pnlContents.Controls.Add(pnlCompanySymbol);
            }
            else
            {
                Controls.Add(ucrlAutoHideToolBar);
                pnlContents.Controls.Add(ucrlOrderType);
            }

            #endregion

            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
        }

        #endregion

        #region FlatToolbar

        /// <summary>
        /// Builds the auto-hide toolbar: an options drop-down with toggle items, a separator, a
        /// symbol search box that excludes untradable companies, and a combo box.
        /// </summary>
        private void InitFlatToolbar()
        {
            ucrlAutoHideToolBar = new CustomAutoHideToolbar();
            ucrlAutoHideToolBar.Dock = DockStyle.Top;
            ucrlAutoHideToolBar.Location = new Point(0, 0);
            ucrlAutoHideToolBar.Padding = new Padding(5);
            ucrlAutoHideToolBar.Size = new Size(544, 30);
            ucrlAutoHideToolBar.TabIndex = 0;
            ucrlAutoHideToolBar.TabStop = true;

            if (GlobalFlags.IsArabic)
            {
                ucrlAutoHideToolBar.RightToLeft = RightToLeft.Yes;
            }

            popUpOptions = new FlatAutoHideToolbarItem();
            popUpOptions.ItemText = TcTextTranslation.ArabizingFormText("Options", 6);
            popUpOptions.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            popUpOptions.ItemFont = Main.CurrentTheme.NormalFont;
            popUpOptions.ItemImage = Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;
            popUpOptions.TabStop = false;
            popUpOptions.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // Checkmark images and enabled states are refreshed just before the menu opens, so
            // they reflect the current properties without being updated on every change.
            popUpOptions.ItemBeforePopUpShow = AutoHideToolBar_Settings_BeforeShow;

            ucrlAutoHideToolBar.Controls.Add(popUpOptions);

            itemKeepWindowOpenedAfterSendingOrderPopUpMenu = new FlatContextMenuSubItem();
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.RightToLeft = popUpOptions.RightToLeft;
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.ItemText =
                TcTextTranslation.ArabizingFormText("Keep Window Opened", 1);
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.TextColor =
                Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.TextFont = Main.CurrentTheme.NormalFont;
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.ItemImage = null;
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.ItemHoverImage = null;
            itemKeepWindowOpenedAfterSendingOrderPopUpMenu.Click += AutHideItem_KeepWindowOpened_Click;
            popUpOptions.MenuItems.Add(itemKeepWindowOpenedAfterSendingOrderPopUpMenu);

            itemShowDetailedCompanySummaryPopUpMenu = new FlatContextMenuSubItem();
            itemShowDetailedCompanySummaryPopUpMenu.RightToLeft = popUpOptions.RightToLeft;
            itemShowDetailedCompanySummaryPopUpMenu.ItemText =
                TcTextTranslation.ArabizingFormText("Show Detailed Summary", 11);
            itemShowDetailedCompanySummaryPopUpMenu.TextColor =
                Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            itemShowDetailedCompanySummaryPopUpMenu.TextFont = Main.CurrentTheme.NormalFont;
            itemShowDetailedCompanySummaryPopUpMenu.ItemImage = null;
            itemShowDetailedCompanySummaryPopUpMenu.ItemHoverImage = null;
            itemShowDetailedCompanySummaryPopUpMenu.Click += AutHideItem_ShowDetailedCompanySummary_Click;
            popUpOptions.MenuItems.Add(itemShowDetailedCompanySummaryPopUpMenu);

            itemShowMarketDepthPopUpMenu = new FlatContextMenuSubItem();
            itemShowMarketDepthPopUpMenu.RightToLeft = popUpOptions.RightToLeft;
            itemShowMarketDepthPopUpMenu.ItemText =
                TcTextTranslation.ArabizingFormText("Show Market Depth", 39);
            itemShowMarketDepthPopUpMenu.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            itemShowMarketDepthPopUpMenu.TextFont = Main.CurrentTheme.NormalFont;
            itemShowMarketDepthPopUpMenu.ItemImage = null;
            itemShowMarketDepthPopUpMenu.ItemHoverImage = null;
            itemShowMarketDepthPopUpMenu.Click += AutHideItem_ShowMarketDepth_Click;
            popUpOptions.MenuItems.Add(itemShowMarketDepthPopUpMenu);

            popUpOptions.AddSeparator();

            itemShowAdvancedOptionsPopUpMenu = new FlatContextMenuSubItem();
            itemShowAdvancedOptionsPopUpMenu.RightToLeft = popUpOptions.RightToLeft;
            itemShowAdvancedOptionsPopUpMenu.ItemText =
                TcTextTranslation.ArabizingFormText("Advanced Options", 2);
            itemShowAdvancedOptionsPopUpMenu.TextColor =
                Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            itemShowAdvancedOptionsPopUpMenu.TextFont = Main.CurrentTheme.NormalFont;
            itemShowAdvancedOptionsPopUpMenu.ItemImage = null;
            itemShowAdvancedOptionsPopUpMenu.ItemHoverImage = null;
            itemShowAdvancedOptionsPopUpMenu.Click += AutHideItem_ShowAdvancedOptions_Click;
            popUpOptions.MenuItems.Add(itemShowAdvancedOptionsPopUpMenu);

            popUpOptions.AddSeparator();

            // Despite the field name, this item's text is "Properties ..." and its click opens the
            // properties dialog.
            itemFastOrderWithNoConfirmationPopUpMenu = new FlatContextMenuSubItem();
            itemFastOrderWithNoConfirmationPopUpMenu.RightToLeft = popUpOptions.RightToLeft;
            itemFastOrderWithNoConfirmationPopUpMenu.ItemText =
                TcTextTranslation.ArabizingFormText("Properties ...", 7);
            itemFastOrderWithNoConfirmationPopUpMenu.TextColor =
                Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            itemFastOrderWithNoConfirmationPopUpMenu.TextFont = Main.CurrentTheme.NormalFont;
            itemFastOrderWithNoConfirmationPopUpMenu.ItemImage =
                Main.CurrentTheme.Chart_ContextMenu_Properties;
            itemFastOrderWithNoConfirmationPopUpMenu.Click += AutHideItem_Properties_Click;
            popUpOptions.MenuItems.Add(itemFastOrderWithNoConfirmationPopUpMenu);

            popUpSeprator = new FlatAutoHideToolbarSeprator();
            popUpSeprator.TabStop = false;

            ucrlAutoHideToolBar.Controls.Add(popUpSeprator);

            // Selecting a company here goes through UpdateAutoLinkScreen, which re-checks that the
            // symbol is tradable.
            TBI = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.UnTradable);
            TBI.IsStreched = true;

            if (GlobalFlags.IsArabic)
            {
                TBI.RightToLeft = RightToLeft.Yes;
            }

            TBI.Width = 220;
            TBI.DefaultText = TcTextTranslation.ArabizingFormText("Search Symbol ...", 46);
            TBI.ItemSelected += TBI_Item_selected;
            TBI.TabIndex = 0;
            ucrlAutoHideToolBar.Controls.Add(TBI);

            BMExpertCombo = new CustomComboBox();
            BMExpertCombo.Width = 150;
            ucrlAutoHideToolBar.Controls.Add(BMExpertCombo);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Fetches free quantity and purchase power once the form loads, because the same fetch was
        /// skipped during construction while _isScreenFirstLoaded was true.
        /// </summary>
        private void LorriLixBuyAndSellScreen_Load(object sender, EventArgs e)
        {
            UpdateCompanyFreeQuantityAndPurchasePower(_properties.PortfolioId, false);
            UpdateRealTimeData(_properties.OrderInfo.Symbol);
            SetOrderInfo();
        }

        /// <summary>
        /// Clearing the flag here enables dock-state rebuilds and account refreshes from now on.
        /// Price gets focus first.
        /// </summary>
        private void LorriLixBuyAndSellScreen_Shown(object sender, EventArgs e)
        {
            _isScreenFirstLoaded = false;

            ucrlOrderDetails.FoucsOrderPrice();
        }

        /// <summary>
        /// Every child gets the same width: the form width minus a 5-pixel margin on each side.
        /// When the stacked content overflows, the vertical scroll bar width is taken off first.
        /// Example: a 303-pixel form with a 17-pixel bar gives children 276 pixels.
        /// </summary>
        private void LorriLixBuyAndSellScreen_Resize(object sender, EventArgs e)
        {
            int newWidth = Width;

            if (IsVerticalScrollNeeded())
            {
                newWidth = newWidth - pnlContents.VerticalScroll.Width;
            }

            pnlCompanySymbol.Width = newWidth - 10;
            ucrlCompanySummary.Width = newWidth - 10;
            ucrlOrderDetails.Width = newWidth - 10;
            ucrlSendOrderButton.Width = newWidth - 10;
            ucrlOrderType.Width = newWidth - 10;

            pnlContents.ContentContainer.Refresh();
        }

        /// <summary>
        /// Adds the current scroll offset to the send button's bottom and compares it with the
        /// panel height. For example, a 20-pixel offset and a button bottom of 700 in a 650-pixel
        /// panel means a scroll bar is needed.
        /// </summary>
        private bool IsVerticalScrollNeeded()
        {
            int scrolledPosition = pnlContents.VerticalScroll.Value;
            Rectangle sendButtonsBounds = ucrlSendOrderButton.Bounds;
            int contentsBottomAfterScroll = scrolledPosition + sendButtonsBounds.Bottom;
            Rectangle contentsBounds = pnlContents.Bounds;
            return contentsBottomAfterScroll > contentsBounds.Height;
        }

        /// <summary>
        /// Ignored before Shown, while closing, and without a live handle. Otherwise the layout is
        /// rebuilt without changing the height, because the new dock host sets its own size.
        /// </summary>
        private void OnDockStateChanged(object sender, EventArgs eventArgs)
        {
            if (_isScreenFirstLoaded || IsClosing)
            {
                return;
            }

            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            BuildUI(false);
        }

        private void LorriLixBuyAndSellScreen_Disposed(object sender, EventArgs e)
        {
            HandleFormDisposed();
        }

        /// <summary>
        /// Always records the newly selected portfolio. Account figures are fetched only after the
        /// first load, since the Load handler handles the initial fetch.
        /// </summary>
        private void PortfolioChanged()
        {
            string portfolioId = ucrlOrderDetails.SelectedPortfolio;
            _properties.PortfolioId = portfolioId;

            if (!_isScreenFirstLoaded)
            {
                UpdateCompanyFreeQuantityAndPurchasePower(portfolioId, false);
            }
        }

        /// <summary>
        /// The new validity type is stored and the layout rebuilt with a height update, because the
        /// validity choice can show or hide the expiry date row.
        /// </summary>
        private void OrderValidityTypeChanged(object sender,
            ItemValueChangedEventArgs<LorriLixTimeParameterType> e)
        {
            _properties.OrderInfo.TimeParameterType = e.Item.Value;

            BuildUI(true);
        }

        /// <summary>
        /// Stores the picked expiry date and rebuilds the layout with a height update.
        /// </summary>
        private void OrderValidityExpiryDateChanged(object sender, EventArgs e)
        {
            _properties.OrderInfo.ExpiryDate = ucrlOrderDetails.OrderExpirationDate;

            BuildUI(true);
        }

        /// <summary>
        /// Once editing finishes (not on each keystroke), the price is floored to a multiple of the
        /// step. Example: 10.37 with a 0.05 step leaves a remainder of 0.02 and becomes 10.35.
        /// </summary>
        private void PriceChanged(object sender, ValueChangedEventArgs e)
        {
            UpdatePriceRangeAndStep();
            if (!e.OnTextChange)
            {
                decimal price = ucrlOrderDetails.OrderPrice;
                decimal orderPriceStep = ucrlOrderDetails.OrderPriceStep;
                decimal mod = price % orderPriceStep;
                if (mod != 0)
                {
                    price = price - mod;
                }
                // Looks up the tick size at _lastPrice in the trader's authorised market. The rule
                // below applies only when that tick differs from the control's step.
                var tickSize =
                    (decimal)
                        MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv,
                            (double)_lastPrice);
                // When the entered price sits exactly one tick below _lastPrice, the price becomes
                // _lastPrice minus the control's step instead of the floored value.
                if (tickSize != orderPriceStep && Math.Abs(this._lastPrice - ucrlOrderDetails.OrderPrice) == tickSize &&
                    ucrlOrderDetails.OrderPrice < this._lastPrice)
                {
                    price = this._lastPrice - orderPriceStep;
                }
                ManualUpdateNumPrice(price);
            }

            UpdateOrderValue();
        }

        /// <summary>
        /// The price handler is detached while the value is written, so this write cannot re-enter
        /// PriceChanged and round again. It is reattached right after.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            // Stop handling calculation, as we don't want recalculations after each number change 
            ucrlOrderDetails.PriceChanged -= PriceChanged;
            ucrlOrderDetails.UpdateOrderPrice(newValue, false);
            //restart handling
            ucrlOrderDetails.PriceChanged += PriceChanged;
        }

        /// <summary>
        /// Quantity is copied into OrderInfo on every change. At 50,000 or more, advanced options
        /// are forced open and the disclosed-quantity field is enabled.
        /// </summary>
        private void QuantityChanged(object sender, EventArgs e)
        {
            UpdateOrderValue();

            _properties.OrderInfo.Quantity = ucrlOrderDetails.SelectedQuantity;

            if (ucrlOrderDetails.SelectedQuantity >= 50000)
            {
                btnShowAdvancedOptions_Click(null, null);
            }

            HandleDisclosedQuantityEnabilityState();
        }

        /// <summary>
        /// Uses the same 50,000 threshold as QuantityChanged. Smaller orders cannot set a disclosed
        /// quantity.
        /// </summary>
        private void HandleDisclosedQuantityEnabilityState()
        {
            bool enableState = ucrlOrderDetails.SelectedQuantity >= 50000;
            ucrlOrderDetails.SetDisclosedQuantityEnabilityState(enableState);
        }

        private void DisclosedQuantityChanged(object sender, EventArgs e)
        {
            _properties.OrderInfo.DisclosedQuantity = ucrlOrderDetails.SelectedDisclosedQuantity;
        }

        /// <summary>
        /// Opens the quantity calculator for buy orders only; for sell orders nothing happens. The
        /// tooltip gets the current purchasing power as its maximum, along with the portfolio, the
        /// effective price and the current quantity.
        /// </summary>
        private void imgQytCalc_Click(decimal quantity, Control parent, Rectangle relativeBound)
        {
            UpdateOrderInfoFromFields();

            decimal price = GetPrice();

            _properties.OrderInfo.PortfolioNumber = _properties.PortfolioId;

            if (_properties.OrderInfo.Side == LorriLixOrderSide.BUY)
            {
                BuyQuantityToolTip instance = BuyQuantityToolTip.Instance;
                instance.MaxValue = ucrlOrderDetails.PowerValue;
                instance.AccountID = _properties.OrderInfo.PortfolioNumber;
                instance.Price = price;
                instance.Quantity = (int)quantity;
                instance.UseMaximumBuyPowerOnly = true;
                // The tooltip is a single instance, so the previous screen's handlers are removed
                // first. Only the screen that opened it last receives its quantity and calculation
                // events.
                if (quantityToolTipScreen != null)
                {
                    instance.QuantityChanged -= quantityToolTipScreen.BuyQuantityToolTip_QuantityChanged;
                    instance.CalculateQuantityRequested -= quantityToolTipScreen.BuyQuantityToolTip_CalculateQuantityRequested;
                }
                quantityToolTipScreen = this;
                instance.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                instance.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;
                ToolTipService.Instance.Show(instance, parent, parent.RectangleToScreen(relativeBound));
            }
        }

        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            ucrlOrderDetails.UpdateOrderQuantity(quantity, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// The calculation involves a blocking service call, so it runs through the delegate's
        /// BeginInvoke on a pool thread to keep the UI responsive.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            new Action<decimal, DelegateQuantityCallBack>(CalculateQuantityByAmountOnNewThread).BeginInvoke
                (amount, qtyCallBack, null, null);
        }

        #region Calculate Quantity by Amount on New Thread

        /// <summary>
        /// Runs on a pool thread. It asks the service for the maximum quantity for the stored
        /// portfolio, symbol and price, converts the result to an int, and calls the tooltip's
        /// callback on the UI thread.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            LorriLixResponse response =
                LorriLixService.Instance.GetGetMaximiumQuantityOnThisThread(
                    _properties.OrderInfo.PortfolioNumber,
                    _properties.OrderInfo.Symbol,
                    _properties.OrderInfo.Price);

            if (!LorriLixService.Instance.ValidateResponse(response, this, true))
            {
                return;
            }

            // The result is converted through a string, so any result type the converter can read
            // becomes an int.
            int result = ConversionUtils.ToInt(ConversionUtils.ToString(response.Result));

            // The form may have closed while the service call was running. Calling Invoke without
            // a handle would throw, so the callback is dropped instead.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            Invoke((MethodInvoker)delegate { qtyCallBack(result); });
        }

        #endregion

        /// <summary>
        /// Opens the price-suggestion tooltip. Its step is the tick size for the symbol's own
        /// market at the given price, not the control's current step.
        /// </summary>
        private void PnlOrderDetails_PriceToolTipRequested(decimal price, Control parent, Rectangle relativeBound)
        {
            UpdateOrderInfoFromFields();

            double tick = MarketTickSize.Instance.GetTickSize
                (StringSearchUtil.GetMarketAbrvFromSymbol(_properties.OrderInfo.Symbol), (double)price);

            _properties.OrderInfo.PortfolioNumber = _properties.PortfolioId;

            OrderSuggestedPriceToolTip.Instance.PriceValue = price;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tick;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = _properties.OrderInfo.Symbol;
            if (priceToolTipScreen != null)
            {
                OrderSuggestedPriceToolTip.Instance.PriceChanged -= priceToolTipScreen.PriceToolTip_PriceChanged;
            }
            priceToolTipScreen = this;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;

            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, parent,
                parent.RectangleToScreen(relativeBound));
        }

        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            ucrlOrderDetails.UpdateOrderPrice(OrderSuggestedPriceToolTip.Instance.PriceValue, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// A new execution type keeps the current price unless it is zero, keeps the quantity,
        /// rebuilds the layout and returns focus to the price field.
        /// </summary>
        private void pnlOrderType_ExecutionTypeChanged(object sender, EventArgs e)
        {
            _properties.OrderInfo.PriceType = ucrlOrderDetails.OrderType;

            ResetValues(false, false);
            BuildUI(true);

            ucrlOrderDetails.FoucsOrderPrice();
        }

        private void btnShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            _properties.ShowAdvancedOptions = true;
            BuildUI(true);
        }

        private void btnHideAdvancedOptions_Click(object sender, EventArgs e)
        {
            _properties.ShowAdvancedOptions = false;
            BuildUI(true);
        }

        /// <summary>
        /// Switching side through the side selector also forces a limit order before the side
        /// change resets the price.
        /// </summary>
        private void pnlOrderType_TypeChanged(object sender, EventArgs eventArgs)
        {
            _properties.OrderInfo.PriceType = LorriLixOrderPriceType.LIMIT;
            ChangeOrderSide((((LorriLixBuyAndSellPriceVolumeControl)sender).OrderSide));
        }

        /// <summary>
        /// With fast ordering, the order goes straight to ConfirmOrder. Otherwise PreConfirmOrder
        /// fetches the commission and shows a confirmation dialog first.
        /// </summary>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            if (_properties.FastOrderWithNoConfirmation)
            {
                ConfirmOrder();
            }
            else
            {
                PreConfirmOrder();
            }
        }

        /// <summary>
        /// Enter is ignored while the search box has focus, so picking a symbol there does not
        /// submit. It is also ignored while the send button is disabled during a request.
        /// </summary>
        private void LorriLixBuyAndSellScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (this._ignorePressedKeys)
            {
                return;
            }

            // The flag is set for any key, not only Enter, and stays set until KeyUp.
            this._ignorePressedKeys = true;

            if (e.KeyCode == Keys.Return)
            {
                if (TBI.ContainsFocus || !ucrlSendOrderButton.Enabled)
                {
                    return;
                }

                BtnSend_Click(null, null);
            }
        }

        private void LorriLixBuyAndSellScreen_KeyUp(object sender, KeyEventArgs e)
        {
            this._ignorePressedKeys = false;
        }

        /// <summary>
        /// Symbol picks from the search box take the same path as linked-screen updates.
        /// </summary>
        private void TBI_Item_selected(CompanyRowInfo company)
        {
            UpdateAutoLinkScreen(company.Symbol);
        }

        /// <summary>
        /// Keep-open can only be toggled while floating. When docked it shows as checked, because
        /// docked screens never close after sending. Market depth is enabled only while the
        /// detailed summary is shown.
        /// </summary>
        private void AutoHideToolBar_Settings_BeforeShow(object sender, EventArgs e)
        {
            try
            {
                itemKeepWindowOpenedAfterSendingOrderPopUpMenu.Enabled = IsFloat;
                itemKeepWindowOpenedAfterSendingOrderPopUpMenu.ItemImage =
                    _properties.KeepWindowOpenedAfterSendingOrder || !IsFloat
                        ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars
                        : null;

                itemKeepWindowOpenedAfterSendingOrderPopUpMenu.ItemHoverImage =
                    itemKeepWindowOpenedAfterSendingOrderPopUpMenu.ItemImage;

                itemShowAdvancedOptionsPopUpMenu.ItemImage =
                    _properties.ShowAdvancedOptions
                        ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars
                        : null;

                itemShowAdvancedOptionsPopUpMenu.ItemHoverImage =
                    itemShowAdvancedOptionsPopUpMenu.ItemImage;

                itemShowDetailedCompanySummaryPopUpMenu.ItemImage =
                    _properties.ShowDetailedCompanySummary
                        ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars
                        : null;

                itemShowDetailedCompanySummaryPopUpMenu.ItemHoverImage =
                    itemShowDetailedCompanySummaryPopUpMenu.ItemImage;

                itemShowMarketDepthPopUpMenu.Enabled = _properties.ShowDetailedCompanySummary;

                itemShowMarketDepthPopUpMenu.ItemImage =
                    _properties.ShowMarketDepth
                        ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars
                        : null;

                itemShowMarketDepthPopUpMenu.ItemHoverImage =
                    itemShowMarketDepthPopUpMenu.ItemImage;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void AutHideItem_ShowMarketDepth_Click(object sender, EventArgs e)
        {
            _properties.ShowMarketDepth = !_properties.ShowMarketDepth;
            BuildUI(true);
        }

        private void AutHideItem_ShowDetailedCompanySummary_Click(object sender, EventArgs e)
        {
            _properties.ShowDetailedCompanySummary = !_properties.ShowDetailedCompanySummary;
            BuildUI(true);
        }

        private void AutHideItem_ShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            _properties.ShowAdvancedOptions = !_properties.ShowAdvancedOptions;
            BuildUI(true);
        }

        private void AutHideItem_KeepWindowOpened_Click(object sender, EventArgs e)
        {
            _properties.KeepWindowOpenedAfterSendingOrder = !_properties.KeepWindowOpenedAfterSendingOrder;
        }

        private void AutHideItem_FastOrderWithNoConfirmation_Click(object sender, EventArgs e)
        {
            _properties.FastOrderWithNoConfirmation = !_properties.FastOrderWithNoConfirmation;
            BuildUI(false);
        }

        /// <summary>
        /// The dialog edits a clone, so cancelling leaves the live settings untouched. On OK only
        /// the display flags are applied, via LoadDefault.
        /// </summary>
        private void AutHideItem_Properties_Click(object sender, EventArgs e)
        {
            LorriLixBuySellPropertiesDialog frmProp =
                new LorriLixBuySellPropertiesDialog(
                    ((clsLorriLixBuySellProperties)(clsPropertiesReadWrite.CloneProperties(_properties))),
                    IsFloat);
            frmProp.StartPosition = FormStartPosition.CenterParent;

            if (frmProp.ShowDialog(this) == DialogResult.OK)
            {
                clsLorriLixBuySellProperties newProps = frmProp.Properties;
                LoadDefault(newProps);

                // "Apply to all" also stores the new settings as defaults, using another clone so
                // the stored object is not shared with the dialog result.
                if (frmProp.ApplyProperties == ApplyPropertiesTo.All)
                {
                    clsProperties clone = clsPropertiesReadWrite.CloneProperties(newProps);
                    clsPropertiesReadWrite.WriteDefaultProperties(ref clone);
                }
            }
        }

        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (CloseRequested != null)
            {
                CloseRequested(this, null);
            }
        }

        private void CompanySummaryControl_ColumnsSummaryExtraDataRequested(bool showExtraData)
        {
            _properties.ShowDetailedCompanySummary = showExtraData;
            BuildUI(true);
        }

        private void CompanySummaryControl_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData)
        {
            _properties.ShowMarketDepth = showExtraMarketDepthData;
            BuildUI(true);
        }

        /// <summary>
        /// In edit mode, depth-level picks are ignored so they cannot overwrite the order being
        /// edited. Otherwise both the level's price and volume are copied in.
        /// </summary>
        private void CompanySummaryControl_MarketDepthSelectedLevelChanged(object sender,
            MarketDepthSelectedLevelChangedEventArgs e)
        {
            if (InEditMode)
            {
                return;
            }

            ucrlOrderDetails.UpdateOrderPrice(e.Price, true);
            ucrlOrderDetails.UpdateOrderQuantity(e.Volume, true);

            UpdateOrderValue();
        }

        private void CompanySummaryControl_PriceValueChosed(object sender, OrderSelectedPriceChangedEventArgs e)
        {
            ucrlOrderDetails.UpdateOrderPrice(e.Price, true);

            UpdateOrderValue();
        }

        private void CompanySummaryControl_OrderQuantityChanged(int quantity)
        {
            if (InEditMode)
            {
                return;
            }

            ucrlOrderDetails.UpdateOrderQuantity(quantity, true);

            UpdateOrderValue();
        }

        /// <summary>
        /// Changing the depth type reloads the symbol's data. That makes the depth service query
        /// MarketDepthType again and resubscribe with the new type.
        /// </summary>
        private void CompanySummaryControl_MarketDepthTypeChanged(MarketDepthType marketDepthType)
        {
            if (_properties.MarketDepthType == marketDepthType)
            {
                return;
            }

            _properties.MarketDepthType = marketDepthType;
            Reset();
            BuildUI(true);
        }

        /// <summary>
        /// Processes a command key.
        /// </summary>
        /// <param name="msg">[in,out] The message, which is
        ///  associated with this event.</param>
        /// <param name="keyData">The command key.</param>
        /// <returns>
        ///  true if the keystroke was processed and
        ///  consumed by the control, false otherwise.
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys.Back (8) combined with Keys.LButton (1) equals Keys.Tab (9), so this matches
            // Shift+Tab and moves focus backward. With nothing tracked focused, focus goes to the
            // quantity field.
            if (keyData == (Keys.Back | Keys.LButton | Keys.Shift))
            {
                Control focusedControl = GetFocusedControl();
                if (focusedControl == null)
                {
                    ucrlOrderDetails.FoucsOrderQuantity();
                }
                else
                {
                    SetFocusToControl(focusedControl, true);
                }

                return true;
            }

            // Plain Tab moves focus forward through the screen's own ordering instead of the
            // standard tab order. Returning true stops further processing of the key.
            if (keyData == Keys.Tab)
            {
                Control focusedControl = GetFocusedControl();
                if (focusedControl == null)
                {
                    ucrlOrderDetails.FoucsOrderQuantity();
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

        #region IScreen

        /// <summary>
        /// Symbols that are empty or not allowed to trade are ignored. Otherwise the layout is
        /// rebuilt without a height change, the data for the new symbol is loaded, and the search
        /// box shows the symbol.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            if (!LorriLixService.Instance.IsCompanyIsAllowedToTrade(symbol))
            {
                return;
            }

            BuildUI(false);
            UpdateRealTimeData(symbol);

            TBI.SetSelectedItem(symbol);
        }

        public void MarketSummaryUpdated(MarketSummaryStreamerMessageInfo marketSummaryInfo)
        {
        }

        /// <summary>
        /// Only status changes of the authorised market matter. In pre-open, at-open and at-close
        /// validities become good-till-cancel; in any other status, day validity becomes
        /// good-till-cancel.
        /// </summary>
        public void MarketSummaryStatusChanged(MarketSummaryStreamerMessageInfo marketSummaryInfo)
        {
            if (marketSummaryInfo.MarketAbrv != LorriLixService.Instance.AuthorizedMarketAbrv)
            {
                return;
            }

            if (marketSummaryInfo.Status == MarketSummaryStatus.PreOpen)
            {
                if ((_properties.OrderInfo.TimeParameterType == LorriLixTimeParameterType.AtOpen) ||
                    (_properties.OrderInfo.TimeParameterType == LorriLixTimeParameterType.AtClose))
                {
                    _properties.OrderInfo.TimeParameterType = LorriLixTimeParameterType.GoodTillCancel;
                }
            }
            else if (_properties.OrderInfo.TimeParameterType == LorriLixTimeParameterType.DAY)
            {
                _properties.OrderInfo.TimeParameterType = LorriLixTimeParameterType.GoodTillCancel;
            }

            BuildUI(true);
        }

        public void PrintScreen()
        {
        }

        public void PrintPreviewScreen()
        {
        }

        /// <summary>
        /// Reloading the current symbol's data replaces the real-time data and makes the quote and
        /// depth services re-read this screen's subscription.
        /// </summary>
        public void Reset()
        {
            UpdateRealTimeData(_properties.OrderInfo.Symbol);
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            return _properties.OrderInfo.Symbol;
        }

        #endregion

        #region Clone Handling

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Both checks run again because a clone counts as a new screen. The new screen gets a copy
        /// of the current settings and opens floating on the active dock panel.
        /// </summary>
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if (!AuthorizationService.Instance.IsAuthorized
                    (FeatureType.TradingBuyAndSellScreen, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(
                    FeatureType.TradingBuyAndSellScreen, this, unAuthorizedReason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            clsLorriLixBuySellProperties properties =
                (clsLorriLixBuySellProperties)clsPropertiesReadWrite.CloneProperties(Properties);
            LorriLixBuyAndSellScreen result = new LorriLixBuyAndSellScreen();
            DockPanel floatDockPanel =
                LorriLixService.Instance.GetActiveDockPanel(ParentForm);

            // When the owner is the chart center, the clone is restricted to floating so it cannot
            // dock into that screen.
            if (LorriLixService.Instance.LastParent(ParentForm) is ChartCenterScreen)
            {
                result.DockAreas = DockAreas.Float;
            }

            result.Properties = properties;
            result.BuildUI(true);
            result.Show(floatDockPanel, DockState.Float);
        }

        #endregion

        #region Designer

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "Buy And Sell";
        }

        #endregion

        #region IBuyAndSellScreen Members

        /// <summary>
        /// Setting the order replaces OrderInfo and pushes its quantity and price into the controls
        /// at once.
        /// </summary>
        public LorriLixOrderRequestInfo OrderInfo
        {
            set
            {
                _properties.OrderInfo = value;
                SetOrderInfo();
            }
        }

        private double _suggestedPrice;

        /// <summary>
        /// Stored only when the value is a number. UpdateCurrentPrice uses it once, instead of the
        /// default price, and then clears it.
        /// </summary>
        public string SuggestedPrice
        {
            set
            {
                if (!string.IsNullOrEmpty(value) && ConversionUtils.IsNumeric(value))
                {
                    this._suggestedPrice = ConversionUtils.ToDouble(value);
                }
            }
        }

        #region Public Methods

        /// <summary>
        /// The layout is rebuilt only when the number of portfolios changes, since only then can
        /// the portfolio row need a different size.
        /// </summary>
        public void RefreshPortfolios()
        {
            int currentPortfoliosNumber = ucrlOrderDetails.GetPortfolioCount();

            _properties.PortfolioId = ucrlOrderDetails.FillPortfolios(_properties.PortfolioId);

            int newPortfoliosNumber = ucrlOrderDetails.GetPortfolioCount();

            if (currentPortfoliosNumber != newPortfoliosNumber)
            {
                BuildUI(true);
            }
        }

        /// <summary>
        /// Passing true forces the portfolio list to be refreshed before the account figures are
        /// reloaded.
        /// </summary>
        public void AfterPortfolioChanged(string portfolioId)
        {
            UpdateCompanyFreeQuantityAndPurchasePower(portfolioId, true);
        }

        /// <summary>
        /// Zeroes the selected quantity, then switches side. The switch is skipped when the side is
        /// already the same, though the quantity is still zeroed.
        /// </summary>
        public void ChangeOrderSide(LorriLixOrderSide orderSide, int quantity)
        {
            ucrlOrderDetails.SelectedQuantity = 0;

            ChangeOrderSide(orderSide);
        }

        #endregion

        #endregion

        #region Private Methods

        #region Helper Methods

        /// <summary>
        /// Returns early for the same side. Otherwise the side is stored, the price is reset to the
        /// default for the new side (quantity is kept), the layout is rebuilt and focus moves to
        /// price.
        /// </summary>
        private void ChangeOrderSide(LorriLixOrderSide orderSide)
        {
            if (_properties.OrderInfo.Side == orderSide)
            {
                return;
            }

            _properties.OrderInfo.Side = orderSide;

            ResetValues(true, false);
            BuildUI(true);

            ucrlOrderDetails.FoucsOrderPrice();
        }

        #endregion

        #region Order Posting

        /// <summary>
        /// Validation runs before fields are copied into OrderInfo, so this check reads the
        /// controls directly, except the price type, which comes from the stored order. The copy
        /// sent to the pool thread is the same OrderInfo object.
        /// </summary>
        private void PreConfirmOrder()
        {
            try
            {
                if (!IsValidOrderInfo())
                {
                    return;
                }

                UpdateOrderInfoFromFields();
                StartLoadingState();

                new Action<LorriLixOrderRequestInfo>(OnPreConfirmOrder).BeginInvoke
                    (_properties.OrderInfo, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on a pool thread. The commission is fetched off the UI thread, then the response is
        /// checked and the dialog shown on the UI thread. The screen stays in loading state until
        /// the order is confirmed or the dialog is dismissed.
        /// </summary>
        private void OnPreConfirmOrder(LorriLixOrderRequestInfo orderInfo)
        {
            try
            {
                LorriLixResponse response =
                    LorriLixService.Instance.GetOrderCommissionOnThisThread(orderInfo);

                // Skips Invoke once the form has closed, since it would throw without a handle.
                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }
                Invoke((MethodInvoker)delegate
                {
                    if (!LorriLixService.Instance.ValidateResponse(response, this, true))
                    {
                        ExitLoadingState();
                        return;
                    }

                    // Confirming runs ConfirmOrder, which validates and posts again while still in
                    // loading state. Any other dialog result unlocks the controls.
                    if ((new LorriLixBuyAndSellConfirmDialog(
                        (LorriLixOrderCommissionDetails)response.Result,
                        _properties, _realTimeData)).ShowDialog(this) == DialogResult.OK)
                    {
                        ConfirmOrder();
                    }
                    else
                    {
                        ExitLoadingState();
                    }
                });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke((MethodInvoker)ExitLoadingState);
            }
        }

        /// <summary>
        /// Shared by the fast path and the confirmed path. Validation, syncing OrderInfo and
        /// locking the UI happen on the UI thread before the blocking request moves to a pool
        /// thread.
        /// </summary>
        private void ConfirmOrder()
        {
            try
            {
                if (!IsValidOrderInfo())
                {
                    return;
                }

                UpdateOrderInfoFromFields();
                StartLoadingState();

                new Action<LorriLixOrderRequestInfo>(OnConfirmOrder).BeginInvoke
                    (_properties.OrderInfo, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on a pool thread. After the request, the response check, unlocking and the success
        /// handling are marshalled back to the UI thread. An exception is logged and only unlocks
        /// the UI.
        /// </summary>
        private void OnConfirmOrder(LorriLixOrderRequestInfo order)
        {
            try
            {
                LorriLixResponse response;

                // Edit mode edits the existing order; otherwise a new one is placed.
                if (InEditMode)
                {
                    response = LorriLixService.Instance.EditOrderOnThisThread(order);
                }
                else
                {
                    response =
                        LorriLixService.Instance.PlaceOrderOnThisThread(order, true);
                }

                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke((MethodInvoker)delegate
                {
                    bool ok = LorriLixService.Instance.ValidateResponse(response, this, true);

                    // The UI unlocks whether or not the response passed, so a rejected order can
                    // be corrected and sent again.
                    ExitLoadingState();

                    if (!ok)
                    {
                        return;
                    }

                    // The edit host is notified before the company lookup, so it is told even if
                    // that lookup returns null.
                    if (InEditMode && (OrderSubmitted != null))
                    {
                        OrderSubmitted(this, null);
                    }

                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(order.Symbol);
                    if (company == null)
                    {
                        return;
                    }

                    string companyString = string.Format("{0} - {1}", company.SymbolWithoutAbrv, company.Name);
                    string message = string.Empty;
                    if (order.Side == LorriLixOrderSide.SELL)
                    {
                        message = string.Format(TcTextTranslation.ArabizingFormText("Selling {0} Is Confirmed", 47),
                            companyString);
                    }
                    else
                    {
                        message = string.Format(TcTextTranslation.ArabizingFormText("Buying {0} Is Confirmed", 46),
                            companyString);
                    }

                    // A floating screen closes itself after success and shows a popup on the main
                    // form, unless keep-open is set. Docked or kept-open screens show the message
                    // in the footer and clear price and quantity for the next order.
                    if (IsFloat && !_properties.KeepWindowOpenedAfterSendingOrder)
                    {
                        CloseScreen();
                        PopupMessage messageBox = new PopupMessage(TcAppSharedMethods.MainForm,
                            Main.CurrentTheme.MessageBox_SuccessImage,
                            TcTextTranslation.ArabizingFormText("Success", 0), message);
                        messageBox.Width = 370;

                        messageBox.Show();
                    }
                    else
                    {
                        BuildUI(false);
                        footerMessageDisplayer.Message = message;
                        footerMessageDisplayer.ShowOnForm(this);

                        ResetValues(true, true);
                    }

                    // Buy orders remember their portfolio in application state; sell orders do
                    // not.
                    if (order.Side == LorriLixOrderSide.BUY)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.
                            SelectedPortfolioForBuy = order.PortfolioNumber;
                    }
                });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

                if (!IsHandleCreated || IsDisposed)
                {
                    return;
                }

                Invoke((MethodInvoker)ExitLoadingState);
            }
        }

        #endregion

        #region Building UI

        /// <summary>
        /// Refreshes the portfolio list when asked or when none is selected. Figures are then
        /// loaded only for the current portfolio, or for any portfolio when none is stored, so a
        /// stale id does not overwrite them.
        /// </summary>
        private void UpdateCompanyFreeQuantityAndPurchasePower(string portfolioId, bool needRefreshPortfolios)
        {
            if (needRefreshPortfolios || string.IsNullOrEmpty(_properties.PortfolioId))
            {
                RefreshPortfolios();
            }

            if (!string.IsNullOrEmpty(_properties.PortfolioId) && (_properties.PortfolioId != portfolioId))
            {
                return;
            }

            RefreshFreeQuantity(portfolioId);
            RefreshPurchasePower(portfolioId);
        }

        /// <summary>
        /// Free quantity is reset to zero first, so a symbol with no position in this portfolio
        /// shows zero instead of the previous symbol's value.
        /// </summary>
        private void RefreshFreeQuantity(string portfolioId)
        {
            ucrlOrderDetails.FreeQuantity = 0;

            LorriLixPositionInfo positionInfo =
                LorriLixService.Instance.GetPositionInfo(portfolioId, _properties.OrderInfo.Symbol);

            if (positionInfo != null)
            {
                ucrlOrderDetails.FreeQuantity = positionInfo.AvailableQuantity;
            }

            ucrlOrderDetails.UpdatePurchasePower();
            ucrlOrderDetails.UpdateQuantityPower();
        }

        /// <summary>
        /// A missing purchase-power or portfolio record shows as zero and an empty currency instead
        /// of failing.
        /// </summary>
        private void RefreshPurchasePower(string portfolioId)
        {
            LorriLixPortfolioInfo portfolioInfo =
                LorriLixService.Instance.GetPortfolio(portfolioId);

            LorriLixPurchasePowerInfo purchasePowerInfo =
                LorriLixService.Instance.GetPurchasePower(portfolioId);

            ucrlOrderDetails.PowerValue = purchasePowerInfo == null ? 0 : (decimal)purchasePowerInfo.PurchasingPower;
            ucrlOrderDetails.PowerCurrency = portfolioInfo == null ? "" : portfolioInfo.AccountCurrency;

            ucrlOrderDetails.UpdatePurchasePower();
            ucrlOrderDetails.UpdateQuantityPower();
        }

        /// <summary>
        /// Value is quantity times effective price, divided by 100 for sukuk market companies.
        /// Example: 10 units at 1000 give 10,000, shown as 100 for a sukuk.
        /// </summary>
        private void UpdateOrderValue()
        {
            if (string.IsNullOrEmpty(_properties.OrderInfo.Symbol))
            {
                return;
            }

            decimal quantity = ucrlOrderDetails.SelectedQuantity;
            decimal price = GetPrice();
            decimal orderValue = quantity * price;
            if (MarketsInfoService.Instance.IsCompanyInSukukMarket(_properties.OrderInfo.Symbol))
            {
                orderValue = orderValue / 100;
            }

            ucrlSendOrderButton.Price = MarketFormatter.Instance.ToStringFormattedAccordingToMarket
                (_properties.OrderInfo.Symbol, (double)price, "");
            ucrlSendOrderButton.Quantity = quantity;

            string orderValueTxt = TcTextTranslation.ArabizingFormText("Value: ", 12);

            ucrlOrderDetails.SetOrderValue(string.Format("{0} {1}", orderValueTxt,
                   MarketFormatter.Instance.ToStringFormattedAccordingToMarket
                       (_properties.OrderInfo.Symbol,
                        (double)orderValue, "")));
        }

        /// <summary>
        /// Starts from the service's default price for the order and current data. For limit orders
        /// the typed price replaces it.
        /// </summary>
        private decimal GetPrice()
        {
            decimal price =
                (decimal)
                    LorriLixService.Instance.GetOrderDefaultPrice
                        (_properties.OrderInfo, _realTimeData);

            if (ucrlOrderDetails.OrderType == LorriLixOrderPriceType.LIMIT)
            {
                price = ucrlOrderDetails.OrderPrice;
            }

            return price;
        }

        /// <summary>
        /// Recomputes every Top position from the current flags and order, then optionally resizes
        /// the host. Layout is suspended during the work, and the finally block re-fits widths and
        /// resumes layout even if a step throws.
        /// </summary>
        public void BuildUI(bool updateScreenHeight)
        {
            try
            {
                pnlContents.ContentContainer.SuspendLayout();

                // Scrolling back to the top first means the positions are calculated against
                // unscrolled content.
                pnlContents.VerticalScroll.Value = 0;

                UpdateWindowTitle();

                pnlContents.BackColor = Color.Transparent;
                ucrlCompanySummary.UpdateUI(_properties.ShowDetailedCompanySummary,
                    _properties.MarketDepthType,
                    _properties.ShowMarketDepth);
                // The gap below the summary is dropped when the detailed summary is shown.
                ucrlOrderType.Top =
                    ucrlCompanySummary.Bottom + (_properties.ShowDetailedCompanySummary ? 0 : 5);
                ucrlOrderType.Height = 35;

                ucrlOrderType.OrderSide = _properties.OrderInfo.Side;

                // In edit mode the summary sits under the company header and the details follow
                // it; otherwise the details follow the side selector.
                if (InEditMode)
                {
                    ucrlCompanySummary.Top = pnlCompanySymbol.Bottom + 5;
                    ucrlOrderDetails.Top = ucrlCompanySummary.Bottom + 5;
                }
                else
                {
                    ucrlOrderDetails.Top = ucrlOrderType.Bottom + 5;
                }

                ucrlOrderDetails.UpdateUI(_properties);
                ucrlSendOrderButton.Top = ucrlOrderDetails.Bottom;
                ucrlSendOrderButton.OrderSide = _properties.OrderInfo.Side;
                ucrlSendOrderButton.Symbol = _properties.OrderInfo.Symbol;
                ucrlSendOrderButton.WithNoConfirmation = _properties.FastOrderWithNoConfirmation;

                // In edit mode the height is set directly and reported through HeightChanged.
                // Otherwise the host is sized by dock state.
                if (updateScreenHeight)
                {
                    if (InEditMode)
                    {
                        int height = ucrlSendOrderButton.Bottom + 10;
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
                            case DockState.Float:
                                // When floating, Parent.Parent is the float window. It gets the
                                // send button's bottom plus 65 pixels for its own chrome.
                                Parent.Parent.Height =
                                    ucrlSendOrderButton.Bottom + 65;
                                break;
                            // Before the screen is shown, the default float size of the main and
                            // chart-center dock panels is set, so the window opens 335 pixels wide
                            // and tall enough for the content.
                            case DockState.Unknown:
                                TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize =
                                    new Size(335,
                                        ucrlSendOrderButton.Bottom + 65);
                                if (ChartCenterScreen.Instance != null &&
                                    ChartCenterScreen.Instance.ChartDockPanel != null)
                                {
                                    ChartCenterScreen.Instance.ChartDockPanel.DefaultFloatWindowSize =
                                        new Size(335, ucrlSendOrderButton.Bottom + 65);
                                }
                                break;
                        }
                    }
                }
            }
            finally
            {
                LorriLixBuyAndSellScreen_Resize(null, null);
                this.pnlContents.ContentContainer.ResumeLayout();
            }
        }

        /// <summary>
        /// Quantity and price are written only when they differ from the controls, so matching
        /// values do not trigger a write. Then the rest of the order, the value and the layout are
        /// refreshed.
        /// </summary>
        private void SetOrderInfo()
        {
            if (ucrlOrderDetails.SelectedQuantity != this._properties.OrderInfo.Quantity)
            {
                ucrlOrderDetails.UpdateOrderQuantity(this._properties.OrderInfo.Quantity, false);
            }
            if (ucrlOrderDetails.OrderPrice != (decimal)this._properties.OrderInfo.Price)
            {
                ucrlOrderDetails.UpdateOrderPrice((decimal)this._properties.OrderInfo.Price, false);
            }

            ucrlOrderDetails.SetOrderInfo(_properties);

            UpdateOrderValue();

            BuildUI(true);
        }

        #endregion

        #region Updating Data and Selecting a New Company

        /// <summary>
        /// Needs real-time data; it stays a no-op until a symbol has been loaded.
        /// </summary>
        private void UpdatePriceRangeAndStep()
        {
            if (_realTimeData == null)
            {
                return;
            }

            string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(_properties.OrderInfo.Symbol);
            ucrlOrderDetails.UpdateOrderPriceRangeAndStep(marketAbrv);
        }

        /// <summary>
        /// Set when the price should be replaced by a default on the next UpdateCurrentPrice. It is
        /// cleared after every call.
        /// </summary>
        private bool _updateDefaultPrice;

        /// <summary>
        /// The price is replaced only when a reset was requested or the field is zero. A pending
        /// suggested price is used once; otherwise the service's default price is used.
        /// </summary>
        private void UpdateCurrentPrice()
        {
            if (_updateDefaultPrice || (ucrlOrderDetails.OrderPrice == 0))
            {
                if (this._suggestedPrice == 0)
                {
                    ucrlOrderDetails.UpdateOrderPrice(
                        (decimal)
                        LorriLixService.Instance.GetOrderDefaultPrice(_properties.OrderInfo, _realTimeData),
                        false);
                }
                else
                {
                    ucrlOrderDetails.UpdateOrderPrice((decimal)this._suggestedPrice, false);
                    this._suggestedPrice = 0;
                }
            }

            _updateDefaultPrice = false;

            UpdatePriceRangeAndStep();
            UpdateOrderValue();
        }

        /// <summary>
        /// Empty or unknown symbols are ignored and the previous symbol stays active.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol)
        {
            if (string.IsNullOrEmpty(newSymbol))
            {
                return;
            }

            CompanyRowInfo ci = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);

            if (ci == null)
            {
                return;
            }

            // The stored symbol takes the form from company info, while the send button and data
            // object receive the symbol as passed.
            _properties.OrderInfo.Symbol = ci.Symbol;
            ucrlSendOrderButton.Symbol = newSymbol;

            _realTimeData = new TradingRealTimeData(newSymbol);

            // Makes both topic services re-query QuoteSymbols and MarketDepthSymbol so the
            // subscriptions follow the new symbol.
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

            UpdateWindowTitle();

            // In new-order mode a symbol change replaces the price with the default on the next
            // update. In edit mode the edited order's price is kept.
            _updateDefaultPrice = (!InEditMode);

            if (!_isScreenFirstLoaded)
            {
                UpdateCompanyFreeQuantityAndPurchasePower(_properties.PortfolioId, false);
            }
        }

        #endregion

        #region Fields Validation

        /// <summary>
        /// Copies every order field from the controls. The expiry date is set to now unless the
        /// validity is a specific date, and disclosed quantity is kept only for limit orders.
        /// </summary>
        private void UpdateOrderInfoFromFields()
        {
            _properties.OrderInfo.PortfolioNumber = ucrlOrderDetails.SelectedPortfolio;
            _properties.OrderInfo.Side = ucrlOrderType.OrderSide;
            _properties.OrderInfo.PriceType = ucrlOrderDetails.OrderType;
            _properties.OrderInfo.Price = (double)ucrlOrderDetails.OrderPrice;
            _properties.OrderInfo.Quantity = ucrlOrderDetails.SelectedQuantity;
            _properties.OrderInfo.TimeParameterType = ucrlOrderDetails.SelectedExpirationType;
            _properties.OrderInfo.ExpiryDate = _properties.OrderInfo.TimeParameterType ==
                                               LorriLixTimeParameterType.Date
                ? ucrlOrderDetails.OrderExpirationDate
                : DateTime.Now;
            _properties.OrderInfo.DisclosedQuantity = _properties.OrderInfo.PriceType ==
                                                      LorriLixOrderPriceType.LIMIT
                ? ucrlOrderDetails.SelectedDisclosedQuantity
                : 0;

        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing a warning and focusing the
        /// failing field. A missing portfolio fails silently, and any exception is logged and
        /// counts as invalid.
        /// </summary>
        private bool IsValidOrderInfo()
        {
            try
            {
                if (string.IsNullOrEmpty(_properties.PortfolioId))
                {
                    return false;
                }

                if (_properties.OrderInfo.PortfolioNumber != _properties.PortfolioId)
                {
                    _properties.OrderInfo.PortfolioNumber = _properties.PortfolioId;
                }

                if (ucrlOrderDetails.SelectedQuantity <= 0)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("Quantity should be greater than 0", 26));
                    ucrlOrderDetails.FoucsOrderQuantity();
                    return false;
                }

                // A disclosed quantity of zero is allowed; otherwise it must be at least 5% of the
                // quantity. Example: for 60,000 units the floor is 3,000, so 2,000 is rejected.
                if ((_properties.OrderInfo.PriceType == LorriLixOrderPriceType.LIMIT) &&
                    (ucrlOrderDetails.SelectedDisclosedQuantity != 0) &&
                    (ucrlOrderDetails.SelectedDisclosedQuantity <
                     (ucrlOrderDetails.SelectedQuantity * (decimal)0.05)))
                {
                    ShowMessageBox(
                        TcTextTranslation.ArabizingFormText("Disclosed quantity should be more than 5%", 28));
                    ucrlOrderDetails.FoucsDisclosedOrderQuantity();
                    return false;
                }

                if (ucrlOrderDetails.OrderType == LorriLixOrderPriceType.LIMIT)
                {
                    if (ucrlOrderDetails.OrderPrice <= 0)
                    {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText("Price should be greater than 0", 29));
                        ucrlOrderDetails.FoucsOrderPrice();
                        return false;
                    }

                    if (!IsValidPriceAccordingToTick())
                    {
                        ShowMessageBox
                            (TcTextTranslation.ArabizingFormText("Entered price is not allowed according to the tick", 45));
                        ucrlOrderDetails.FoucsOrderPrice();
                        return false;
                    }
                }

                if (ucrlOrderDetails.SelectedExpirationType == LorriLixTimeParameterType.Date)
                {
                    // The day difference is truncated toward zero and then increased by one.
                    // Example: an expiry 28.2 days ahead counts as 29 and passes; 29.5 days ahead
                    // counts as 30 and fails the month check.
                    int validityNoOfDays = (int)(ucrlOrderDetails.OrderExpirationDate -
                                                 DateTime.Now).TotalDays + 1;
                    if (validityNoOfDays <= 0)
                    {
                        ShowMessageBox(
                            TcTextTranslation.ArabizingFormText("Validity date should be greater than the current day",
                                44));
                        ucrlOrderDetails.FoucsExpirationDate();
                        return false;
                    }

                    if (validityNoOfDays >= 30)
                    {
                        ShowMessageBox
                            (TcTextTranslation.ArabizingFormText("Validity should be at most a month ahead", 33));
                        ucrlOrderDetails.FoucsExpirationDate();
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// The price must be an exact multiple of the control's step. Example: 10.35 with step 0.05
        /// passes and 10.37 fails. A zero step throws DivideByZeroException, which IsValidOrderInfo
        /// catches and treats as invalid.
        /// </summary>
        private bool IsValidPriceAccordingToTick()
        {
            decimal price = ucrlOrderDetails.OrderPrice;
            decimal orderPriceStep = ucrlOrderDetails.OrderPriceStep;

            return (price % orderPriceStep == 0);
        }

        #endregion

        #region Help Methods -- Reset Values

        /// <summary>
        /// Zeroing quantity also zeroes disclosed quantity. The price flag only decides whether
        /// UpdateCurrentPrice forces the default price; a zero price is replaced either way.
        /// </summary>
        private void ResetValues(bool resetPrice, bool resetQuantity)
        {
            if (resetQuantity)
            {
                ucrlOrderDetails.UpdateOrderQuantity(0, false);
                ucrlOrderDetails.UpdateOrderDisclosedQuantity(0, false);
            }

            _updateDefaultPrice = resetPrice;
            UpdateCurrentPrice();
        }

        #endregion

        #region Loading State Handling

        /// <summary>
        /// Disables every input area while a request runs, so the order cannot be changed or sent
        /// twice. ExitLoadingState reverses exactly these four controls and hides the loading
        /// image.
        /// </summary>
        public void StartLoadingState()
        {
            ucrlSendOrderButton.Enabled = false;
            ucrlOrderDetails.Enabled = false;
            ucrlOrderType.Enabled = false;
            ucrlAutoHideToolBar.Enabled = false;

            ucrlOrderDetails.ShowLoadingImage();
        }

        public void ExitLoadingState()
        {
            ucrlSendOrderButton.Enabled = true;
            ucrlOrderDetails.Enabled = true;
            ucrlOrderType.Enabled = true;
            ucrlAutoHideToolBar.Enabled = true;

            ucrlOrderDetails.HideLoadingImage();
        }

        #endregion

        #region Changing Focus

        /// <summary>
        /// Searches the order-details children for the focused field, using each custom selector's
        /// own IsFocused check where plain Focused is not enough. Then it checks the search box and
        /// send button, and returns null when none has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            foreach (Control panelChildCtr in ucrlOrderDetails.Controls)
            {
                if (panelChildCtr is Panel)
                {
                    foreach (Control focusedCtr in panelChildCtr.Controls)
                    {
                        if (focusedCtr.Visible && focusedCtr.Enabled && focusedCtr.Focused)
                        {
                            return focusedCtr;
                        }
                    }
                }
                else if (panelChildCtr is OrderValidityControl<LorriLixTimeParameterType>)
                {
                    // Inside the validity control only the date picker and the validity selector
                    // count as focus targets.
                    foreach (Control focusedCtr in panelChildCtr.Controls)
                    {
                        if (focusedCtr.Visible && focusedCtr.Enabled)
                        {
                            if (focusedCtr is FlatDatePicker)
                            {
                                if (focusedCtr.Focused)
                                {
                                    return focusedCtr;
                                }
                            }
                            else if (focusedCtr is
                                     RightLeftSelectorControl<LorriLixTimeParameterType>)
                            {
                                RightLeftSelectorControl<LorriLixTimeParameterType> selectorControlOfTimeParameter =
                                    (RightLeftSelectorControl<LorriLixTimeParameterType>)focusedCtr;
                                if (focusedCtr.Enabled && selectorControlOfTimeParameter.IsFocused())
                                {
                                    return focusedCtr;
                                }
                            }
                        }
                    }
                }
                else if (panelChildCtr is OrderQuantitySelectorControl)
                {
                    OrderQuantitySelectorControl selectorControl =
                        (OrderQuantitySelectorControl)panelChildCtr;
                    if (panelChildCtr.Enabled && selectorControl.IsFocused())
                    {
                        return panelChildCtr;
                    }
                }
                else if (panelChildCtr is OrderTypeControl<LorriLixOrderPriceType>)
                {
                    OrderTypeControl<LorriLixOrderPriceType> selectorControlOfOrderType =
                        (OrderTypeControl<LorriLixOrderPriceType>)panelChildCtr;
                    if (panelChildCtr.Enabled && selectorControlOfOrderType.IsFocused())
                    {
                        return panelChildCtr;
                    }
                }
                else if (panelChildCtr is OrderDisclosedQuantitySelectorControl)
                {
                    OrderDisclosedQuantitySelectorControl selectorControl =
                        (OrderDisclosedQuantitySelectorControl)panelChildCtr;
                    if (panelChildCtr.Enabled && selectorControl.IsFocused())
                    {
                        return panelChildCtr;
                    }
                }
                else if (panelChildCtr is OrderPriceSelectorControl)
                {
                    OrderPriceSelectorControl selectorControl =
                        (OrderPriceSelectorControl)panelChildCtr;
                    if (panelChildCtr.Enabled && selectorControl.IsFocused())
                    {
                        return panelChildCtr;
                    }
                }
                else if (panelChildCtr.Enabled && panelChildCtr.Focused)
                {
                    return panelChildCtr;
                }
            }
            if (TBI.ContainsFocus)
            {
                return TBI;
            }

            if (ucrlSendOrderButton.Focused)
            {
                return ucrlSendOrderButton;
            }
            return null;
        }

        /// <summary>
        /// Collects the visible, enabled focus targets keyed by screen position, finds the current
        /// control among them, and steps one entry back or forward, wrapping at either end.
        /// </summary>
        private void SetFocusToControl(Control curFocusedControl, bool lookBackWard)
        {
            // Sorted by GetControlKey, so the order runs top to bottom and then along each row.
            // Two controls at the same screen point would make Add throw ArgumentException.
            SortedList<int, Control> sortedList = new SortedList<int, Control>();

            foreach (Control panelChildCtr in ucrlOrderDetails.Controls)
            {
                if (!panelChildCtr.Visible || !panelChildCtr.Enabled)
                {
                    continue;
                }

                if (panelChildCtr is Panel)
                {
                    foreach (Control focusedCtr in panelChildCtr.Controls)
                    {
                        if (!focusedCtr.Visible || !focusedCtr.Enabled)
                        {
                            continue;
                        }

                        // From plain panels only the control that already has focus is added, so
                        // the other children of those panels are never Tab targets.
                        if (focusedCtr.Focused)
                        {
                            sortedList.Add(GetControlKey(focusedCtr), focusedCtr);
                        }
                    }
                }
                else if (panelChildCtr is OrderValidityControl<LorriLixTimeParameterType>)
                {
                    foreach (Control validityCtr in panelChildCtr.Controls)
                    {
                        if (!validityCtr.Visible || !validityCtr.Enabled)
                        {
                            continue;
                        }

                        if (validityCtr is FlatDatePicker)
                        {
                            sortedList.Add(GetControlKey(validityCtr), validityCtr);
                        }

                        if (validityCtr is
                            RightLeftSelectorControl<LorriLixTimeParameterType>)
                        {
                            sortedList.Add(GetControlKey(validityCtr), validityCtr);
                        }
                    }
                }
                else if (panelChildCtr is OrderTypeControl<LorriLixOrderPriceType>)
                {
                    sortedList.Add(GetControlKey(panelChildCtr), panelChildCtr);
                }
                else if (panelChildCtr is OrderQuantitySelectorControl)
                {
                    sortedList.Add(GetControlKey(panelChildCtr), panelChildCtr);
                }
                else if (panelChildCtr is OrderPriceSelectorControl)
                {
                    sortedList.Add(GetControlKey(panelChildCtr), panelChildCtr);
                }
                else if (panelChildCtr is OrderDisclosedQuantitySelectorControl)
                {
                    sortedList.Add(GetControlKey(panelChildCtr), panelChildCtr);
                }
                else if (panelChildCtr is CustomComboBox)
                {
                    sortedList.Add(GetControlKey(panelChildCtr), panelChildCtr);
                }
            }

            if (!InEditMode)
            {
                sortedList.Add(GetControlKey(TBI), TBI);
            }

            sortedList.Add(GetControlKey(ucrlSendOrderButton), ucrlSendOrderButton);

            // A control not in the list gives -1. Moving forward then lands on the first entry,
            // and moving backward wraps to the last.
            int index = sortedList.IndexOfKey(GetControlKey(curFocusedControl));

            if (lookBackWard)
            {
                index = index - 1;
            }
            else
            {
                index = index + 1;
            }

            if (index < 0)
            {
                index = sortedList.Count - 1;
            }

            if (index >= sortedList.Count)
            {
                index = 0;
            }

            Control nextControl = sortedList.Values[index];

            nextControl.Focus();
            ucrlSendOrderButton.Invalidate();

            if (nextControl is CustomNumericUpDown)
            {
                ((CustomNumericUpDown)nextControl).SelectAllText();
            }
        }

        /// <summary>
        /// Combines screen Y and X into one sortable number, with Y dominant. Example: a control at
        /// screen point (200, 350) gets 35,000,200. In Arabic layout X is mirrored first, so
        /// ordering runs right to left.
        /// </summary>
        private int GetControlKey(Control ctr)
        {
            Point controlLocation = ctr.Location;
            if (GlobalFlags.IsArabic)
            {
                // Mirrors the X offset within the parent, so the rightmost control in a
                // right-to-left row gets the smallest X.
                controlLocation.X = ctr.Parent.Width - ctr.Width - controlLocation.X;
            }

            controlLocation = ctr.Parent.PointToScreen(controlLocation);
            return (controlLocation.Y * 100000) + controlLocation.X;
        }

        #endregion

        /// <summary>
        /// Errors while showing the warning are logged instead of thrown, so a failed message does
        /// not interrupt validation.
        /// </summary>
        private void ShowMessageBox(string message)
        {
            try
            {
                MessageBoxService.ShowMessageBox(
                    new WarningMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Warning", 0), "",
                        message), this, false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Does nothing without a live handle. Edit mode leaves closing to the host, a floating
        /// screen closes its float window (Parent.Parent), and a docked screen closes through its
        /// dock handler.
        /// </summary>
        public void CloseScreen()
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            if (InEditMode)
            {
                if (CloseRequested != null)
                {
                    CloseRequested(this, null);
                }
            }
            else if (IsFloat)
            {
                ((FloatWindow)(Parent.Parent)).Close();
            }
            else
            {
                DockHandler.Close();
            }
        }

        /// <summary>
        /// Unregisters from all four services. Tooltip handlers are detached only if this screen
        /// was the last to attach them, so another screen's live handlers stay in place.
        /// </summary>
        public void HandleFormDisposed()
        {
            MarketSummaryTopicService.Instance.UnRegisterSubscriber(this);
            LorriLixService.Instance.UnRegisterBuyAndSellScreen(this);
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

        #endregion

        #region Quote Updates

        /// <summary>
        /// Copies each changed field into the real-time data and refreshes the three summary
        /// controls once if any price field changed. A change in today's open also re-evaluates the
        /// default price.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            bool updatePriceData = false;
            if (update.ChangedData.ContainsKey("LastTradePrice"))
            {
                _realTimeData.LastTradePrice = update.ChangedData["LastTradePrice"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("PriceChange"))
            {
                _realTimeData.ChangeValue = update.ChangedData["PriceChange"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("PercentChange"))
            {
                _realTimeData.ChangePercentValue = update.ChangedData["PercentChange"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("Ask"))
            {
                _realTimeData.AskPrice = update.ChangedData["Ask"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("AskVolume"))
            {
                _realTimeData.AskVolume = update.ChangedData["AskVolume"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("Bid"))
            {
                _realTimeData.BidPrice = update.ChangedData["Bid"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("BidVolume"))
            {
                _realTimeData.BidVolume = update.ChangedData["BidVolume"].FormattedValue;
                updatePriceData = true;
            }

            // Max and min prices keep both the numeric value, used for limits, and the formatted
            // text for display.
            if (update.ChangedData.ContainsKey("ACPMaxPriceLastTradingDay"))
            {
                _realTimeData.MaxPrice = (decimal)update.ChangedData["ACPMaxPriceLastTradingDay"].DoubleValue;
                _realTimeData.FormattedMaxPrice = update.ChangedData["ACPMaxPriceLastTradingDay"].FormattedValue;
                updatePriceData = true;
            }

            if (update.ChangedData.ContainsKey("ACPMinPriceLastTradingDay"))
            {
                _realTimeData.MinPrice = (decimal)update.ChangedData["ACPMinPriceLastTradingDay"].DoubleValue;
                _realTimeData.FormattedMinPrice = update.ChangedData["ACPMinPriceLastTradingDay"].FormattedValue;
                updatePriceData = true;
            }

            if (updatePriceData)
            {
                pnlCompanySymbol.UpdateData(_realTimeData);
                ucrlOrderType.UpdateData(_realTimeData);
                ucrlCompanySummary.UpdateData(_realTimeData);
            }

            if (update.ChangedData.ContainsKey("ACPTodayOpen"))
            {
                UpdateCurrentPrice();
            }
        }

        #endregion

        #region IQuotesSubscriber Members

        /// <summary>
        /// Returns an empty set when the symbol has no market abbreviation, which includes before
        /// any symbol is chosen, so nothing is subscribed.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(_properties.OrderInfo.Symbol)))
            {
                HashSet<string> hashSet = new HashSet<string> { _properties.OrderInfo.Symbol };
                return hashSet;
            }
            return new HashSet<string>();
        }

        /// <summary>
        /// The quote service uses this set to choose which fields it sends for the subscribed
        /// symbol.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> hashSet = new HashSet<string>();
            hashSet.Add("LastTradePrice");
            hashSet.Add("PriceChange");
            hashSet.Add("PercentChange");
            hashSet.Add("Ask");
            hashSet.Add("AskVolume");
            hashSet.Add("Bid");
            hashSet.Add("BidVolume");
            hashSet.Add("ACPMaxPriceLastTradingDay");
            hashSet.Add("ACPMinPriceLastTradingDay");
            hashSet.Add("ACPTodayOpen");
            hashSet.Add("Coupon");
            hashSet.Add("XD");
            hashSet.Add("ExpirationDate");
            hashSet.Add("High");
            hashSet.Add("HighestTodayValues");
            hashSet.Add("Low");
            hashSet.Add("LowestTodayValues");
            hashSet.Add("Tick");
            hashSet.Add("CloseTodayValues");
            hashSet.Add("Close");
            return hashSet;
        }

        public string QuoteFilterID()
        {
            return "LorriLixBuyAndSellScreen";
        }

        /// <summary>
        /// Drops every update after disposal or before the handle exists, and ignores updates for
        /// any other symbol. The service can still push a symbol this screen has just replaced.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage update in updates)
            {
                // Updates without company info are skipped.
                if ((update.CompanyInfo != null) && (update.CompanyInfo.Symbol == _properties.OrderInfo.Symbol))
                {
                    HandleQuoteMessage(update);
                }
            }
        }

        #endregion

        #region Market Depth Updates

        /// <summary>
        /// Returns null instead of the symbol when it has no market abbreviation, so depth is not
        /// subscribed for it.
        /// </summary>
        public string MarketDepthSymbol()
        {
            if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(_properties.OrderInfo.Symbol)))
            {
                return _properties.OrderInfo.Symbol;
            }
            return null;
        }

        public MarketDepthType MarketDepthType()
        {
            return _properties.MarketDepthType;
        }

        /// <summary>
        /// Updates with no company, or for a symbol other than the current one, are logged locally
        /// and discarded. The latter can happen just after a symbol switch.
        /// </summary>
        public void PushMarketDepthUpdates(MarketDepthMessage update)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            if (update.FullData.Company == null)
            {
                string message =
                    string.Format(@"!! ====> In Form: {0} Received Screen Info has No Company <==== !!",
                        this.Name);
                ServerLogger.Instance.LogInfoLocally(message);
                return;
            }
            if (update.FullData.Company.Symbol != this._properties.OrderInfo.Symbol)
            {
                string message =
                    string.Format(
                        @"!! ====> In Form: {0} Window Symbol: {1} != Received Screen Info Symbol: {2}  <==== !!",
                        this.Name, this._properties.OrderInfo.Symbol,
                        update.FullData.Company.Symbol);
                ServerLogger.Instance.LogInfoLocally(message);
                return;
            }
            // Stores the full depth snapshot and refreshes only the summary control, the one that
            // shows depth.
            this._realTimeData.MarketDepth = update.FullData;
            ucrlCompanySummary.UpdateData(_realTimeData);
        }

        #endregion
    }
}
