/*
 * Runs a dockable order-entry screen that builds a buy or sell order for one symbol, keeps its
 * panels fed from live quote and market-depth subscriptions, and sends the order through
 * NordevioService. User edits flow from the child panels through event handlers into
 * screenProperties.OrderInfo, and BuildUI re-stacks the panels and resizes the host window after
 * most changes. Sending runs the pre-confirmation and confirmation requests on background
 * delegates and marshals results back with Invoke, bracketed by StartLoadingState and
 * ExitLoadingState. The constructor registers the screen with NordevioService, QuotesTopicService
 * and MarketDepthTopicService, and HandleFormDisposed unregisters it from all three.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.FlatDatePicker;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.Nordevio.Responses;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl;
using TickerChartLive.Views.Controls.Trading.Nordevio;
using TickerChartLive.Views.Dialogs.Trading.Nordevio;
using TickerChartLive.Views.Dialogs.Trading.Nordevio.Properties_Window;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using Common;

namespace TickerChartLive.Views.Screens.Trading.Nordevio {
    /// <summary>
    /// Order ticket screen that is both a dock content and a subscriber: the quote and market-depth
    /// services call back through IQuotesSubscriber and IMarketDepthSubscriber, and the results end
    /// up in realTimeData and the panels. In edit mode it shows a header and close button in place
    /// of the toolbar and the buy/sell selector.
    /// </summary>
    public class NordevioBuyAndSellScreen : BrokerDockContent, IScreen, INordevioBuyAndSellScreen, IQuotesSubscriber, IMarketDepthSubscriber {
        /// <summary>The order's type as the price and volume panel holds it, read by the order details.</summary>
        internal NordevioBuyAndSellPriceVolumeControl OrderProperties { get { return pnlOrderType; } }

        /// <summary>
        /// Holds every screen setting plus the order being built in OrderInfo. It is created from
        /// stored defaults in the constructor and replaced wholesale by SetProperties. Most
        /// handlers write into it directly, and UpdateOrderInfoFromFields copies the panel values
        /// back before any read that must be current.
        /// </summary>
        private clsNordevioBuySellProperties screenProperties;
        /// <summary>
        /// Fixed at construction. It selects the layout in InitDesigner and BuildUI, and it makes
        /// depth-driven price and quantity picks ignored. It also adds the edited order's quantity
        /// to the free quantity and routes closing through CloseRequested.
        /// </summary>
        private bool inEditMode;
        /// <summary>
        /// True from the constructor until the Shown event. While true, dock-state rebuilds are
        /// skipped, and portfolio or symbol changes do not refresh free quantity; the Load handler
        /// does that refresh once instead.
        /// </summary>
        private bool isInitializing;
        internal FenvoVo.CustomControls.InnerButton btnCloseWindow;
        internal FenvoVo.AutoHideToolbar.CustomAutoHideToolbar autoHideToolbar;
        internal CustomPanel pnlOrderInfo;
        internal NordevioBuyAndSellPriceVolumeControl pnlOrderType;
        internal NordevioBuyAndSellCompanyInfoControl pnlOrderInfoHeader;
        internal NordevioOrderDetailsControl pnlOrderDetails;
        internal NordevioBuyAndSellSendButtonControl btnSend;
        internal CustomPanel ctlConditionButtons;
        internal PopupMessageContainerControl popupMessage;
        internal TradingCompanySummaryControl pnlCompanyMarketDepth;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem autoHideSettingsItem;
        private FlatContextMenuSubItem keepWindowOpenedMenuItem;
        private FlatContextMenuSubItem showDetailedCompanySummaryMenuItem;
        private FlatContextMenuSubItem showMarketDepthMenuItem;
        private FlatContextMenuSubItem showAdvancedOptionsMenuItem;
        private FlatContextMenuSubItem propertiesMenuItem;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator autoHideSeparator;
        private FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl companySearchTextBox;
        /// <summary>
        /// Order price as it stood after the previous PriceChanged handling.
        /// PnlOrderDetails_PriceValueChanged uses it to detect a one-tick step down across a
        /// tick-size boundary.
        /// </summary>
        private decimal lastOrderPrice;
        /// <summary>
        /// Set on KeyDown and cleared on KeyUp, so a held Enter key with auto-repeat sends at most
        /// one order per physical press.
        /// </summary>
        private bool isKeyDownHandled;
        private Common.AsyncWorker.clsRequestInfo requestInfo;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Price supplied through SuggestedPrice. UpdateCurrentPrice uses it once, in place of the
        /// market default, and then sets it back to 0, which means no suggestion.
        /// </summary>
        private double suggestedPriceValue;
        /// <summary>
        /// Result of the last pre-confirm request, handed to the confirmation dialog.
        /// </summary>
        private NordevioOrderPreConfirmInfo preConfirmInfo;
        /// <summary>
        /// When true, the next UpdateCurrentPrice replaces the typed price with the default or
        /// suggested one. UpdateRealTimeData sets it outside edit mode, and ResetValues sets it
        /// from its first argument.
        /// </summary>
        private bool resetPriceOnUpdate;
        /// <summary>
        /// Quote and depth snapshot for the current symbol. It is replaced on each symbol change
        /// and stays null until UpdateRealTimeData finds the company; GetOrderDefaultPrice and
        /// UpdatePriceRangeAndStep treat null as no data.
        /// </summary>
        private TradingRealTimeData realTimeData;
        /// <summary>
        /// BuyQuantityToolTip.Instance is shared by every open screen, so this static field records
        /// whose handlers are attached. The next screen to open the tooltip detaches them first,
        /// and only one screen receives its callbacks at a time.
        /// </summary>
        private static NordevioBuyAndSellScreen buyQuantityToolTipOwner;
        /// <summary>
        /// Same ownership rule as buyQuantityToolTipOwner, applied to the shared
        /// OrderSuggestedPriceToolTip.Instance.
        /// </summary>
        private static NordevioBuyAndSellScreen priceToolTipOwner;

        /// <summary>
        /// Signature of HeightChanged, which BuildUI raises in edit mode with the new screen
        /// height.
        /// </summary>
        public delegate void DelegateHeightChanged(int height);

        public override ScreenType Type {
            get { return ScreenType.NordevioBuyAndSell; }
        }

        public override Size DefaultSize {
            get { return new Size(1020, 750); }
        }

        public override string GetWatchlistID() {
            return null;
        }

        public override Trader TraderType {
            get { return Trader.NordevioTrader; }
        }

        /// <summary>
        /// Both checks must pass: the user holds the Trading feature, and opening one more screen
        /// of this type stays within the open-screen limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized {
            get {
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Trading)) {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type)) {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Joins the runtime type name and WindowGUID with a fixed separator text, so each saved
        /// layout entry maps back to this particular window.
        /// </summary>
        protected override string GetPersistString() {
            return GetType() + ags.iie0JNxgVn + WindowGUID;
        }

        /// <summary>
        /// Without a symbol, the title is built from two fixed translated texts. With a symbol, the
        /// second part becomes the translated buy or sell order type, so the title follows the
        /// order side.
        /// </summary>
        private string GetWindowTitle() {
            if (screenProperties == null || screenProperties.OrderInfo == null || string.IsNullOrEmpty(screenProperties.OrderInfo.Symbol)) {
                return string.Format(ags.iie0JNxgVn, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 1), TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 90));
            }

            string orderType = NordevioService.TranslateNordevioOrderType(screenProperties.OrderInfo.Type);
            return string.Format(ags.iie0JNxgVn, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 1), orderType);
        }
        /// <summary>
        /// A non-empty custom title is used alone. Only when it is empty are the company info and
        /// the generated title from GetWindowTitle added.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo() {
            CompanyWindowTitleInfo titleInfo = new CompanyWindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(titleInfo.Title.Text)) {
                titleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(FullSymbol);
                titleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(GetWindowTitle()));
            }
            return titleInfo;
        }

        /// <summary>
        /// Reading this property has side effects: GetProperties first copies the current field
        /// values into screenProperties. The setter casts to clsNordevioBuySellProperties, so
        /// passing another properties type throws InvalidCastException.
        /// </summary>
        public clsProperties Properties {
            get { return GetProperties(); }
            set { SetProperties((clsNordevioBuySellProperties)value); }
        }

        /// <summary>
        /// Refreshes the GUID, the order fields, the tab settings and AutoLink on the shared
        /// screenProperties object and returns that same instance, not a copy.
        /// </summary>
        private clsNordevioBuySellProperties GetProperties() {
            screenProperties.WindowGUID = WindowGUID;
            UpdateOrderInfoFromFields();
            GetTabProperties(screenProperties);

            screenProperties.AutoLink = AutoLink;
            return screenProperties;
        }

        /// <summary>
        /// The order of steps matters. The portfolio is normalised first. UpdateRealTimeData then
        /// fills the symbol and exchange code of the new OrderInfo before the details panel
        /// receives the properties and its portfolio list. SetOrderInfo selects the portfolio and
        /// calls BuildUI.
        /// </summary>
        private void SetProperties(clsNordevioBuySellProperties lProperties) {
            screenProperties = lProperties;
            screenProperties.PortfolioNumber = NordevioService.Instance.InValidatePortfolioNumber(screenProperties.PortfolioNumber);
            UpdateRealTimeData(FullSymbol);
            pnlOrderDetails.SetProperties(screenProperties);
            pnlOrderDetails.FillPortfolios(screenProperties.OrderInfo.PortfolioNumber);
            SetOrderInfo();

            AutoLink = screenProperties.AutoLink;
            SetTabProperties(screenProperties);
        }

        /// <summary>
        /// Copies only the five display and behaviour flags from the given properties and then
        /// rebuilds the layout. The current order, portfolio and depth type are left as they are.
        /// </summary>
        public void LoadDefault(clsNordevioBuySellProperties lProperties) {
            screenProperties.KeepWindowOpenedAfterSendingOrder = lProperties.KeepWindowOpenedAfterSendingOrder;
            screenProperties.FastOrderWithNoConfirmation = lProperties.FastOrderWithNoConfirmation;
            screenProperties.ShowDetailedCompanySummary = lProperties.ShowDetailedCompanySummary;
            screenProperties.ShowMarketDepth = lProperties.ShowMarketDepth;
            screenProperties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;
            BuildUI(true);
        }

        public bool InEditMode {
            get { return inEditMode; }
            private set { inEditMode = value; }
        }

        public NordevioBuyAndSellScreen()
            : this(null) {
        }

        public NordevioBuyAndSellScreen(string defaultPortfolioNumber)
            : this(defaultPortfolioNumber, false) {
        }

        /// <summary>
        /// InEditMode must be set before Constructor runs, because InitDesigner chooses the
        /// controls to add from it.
        /// </summary>
        public NordevioBuyAndSellScreen(string portfolioNumber, bool editMode) {
            InEditMode = editMode;
            Constructor(portfolioNumber);
        }

        /// <summary>
        /// The defaults are read and the portfolio normalised before the child panels exist, since
        /// pnlOrderDetails.SetProperties needs screenProperties. InitFlatToolbar runs before
        /// InitDesigner so that autoHideToolbar already exists when InitDesigner adds it in
        /// non-edit mode.
        /// </summary>
        private void Constructor(string portfolioNumber) {
            BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            isInitializing = true;

            // Registers with NordevioService; HandleFormDisposed performs the matching
            // unregistration.
            NordevioService.Instance.RegisterBuyAndSellScreen(this);

            screenProperties = (clsNordevioBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsNordevioBuySellProperties));
            screenProperties.PortfolioNumber = NordevioService.Instance.InValidatePortfolioNumber(portfolioNumber);

            InitializeComponent();
            InitFlatToolbar();
            InitDesigner();

            RightToLeft = Common.GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;

            pnlOrderDetails.SetProperties(screenProperties);
            pnlOrderDetails.FillPortfolios(screenProperties.PortfolioNumber);

            // Assigned in edit mode too, even though the toolbar is only added to Controls outside
            // edit mode.
            Toolbar = autoHideToolbar;

            // Subscribes to live quotes and depth. The services later ask QuoteSymbols,
            // QuoteRealTimeColumns and MarketDepthSymbol what to deliver.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            MarketDepthTopicService.Instance.RegisterSubscriber(this);

            Load += NordevioBuyAndSell_Load;
            Shown += NordevioBuyAndSell_Shown;
            DockStateChanged += OnDockStateChanged;
            Disposed += NordevioBuyAndSell_Disposed;

            // KeyPreview lets the form see Enter before the focused child control, so Enter can
            // send the order from any field.
            KeyPreview = true;
            KeyDown += NordevioBuyAndSell_KeyDown;
            KeyUp += NordevioBuyAndSell_KeyUp;
        }

        /// <summary>
        /// Creates the child panels, wires their events and stacks them vertically. The Top and
        /// Width values here are provisional, because BuildUI and PnlOrderInfo_SizeChanged
        /// recompute them from the current settings.
        /// </summary>
        private void InitDesigner() {
            btnCloseWindow = new FenvoVo.CustomControls.InnerButton();
            pnlOrderInfo = new CustomPanel();
            pnlOrderInfoHeader = new NordevioBuyAndSellCompanyInfoControl();
            pnlOrderType = new NordevioBuyAndSellPriceVolumeControl();
            pnlCompanyMarketDepth = new TradingCompanySummaryControl();
            pnlOrderDetails = new NordevioOrderDetailsControl(this);
            btnSend = new NordevioBuyAndSellSendButtonControl();
            popupMessage = new PopupMessageContainerControl();
            ctlConditionButtons = new CustomPanel();
            SuspendLayout();

            // popupMessage
            popupMessage.Height = 30;

            // btnCloseWindow
            btnCloseWindow.Top = 10;
            btnCloseWindow.Size = new Size(40, 40);
            btnCloseWindow.Click += btnCloseWindow_Click;
            // The inactive state uses a half-transparent copy of the close image; the active and
            // highlighted states use the full image.
            btnCloseWindow.InactiveImage = Common.DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.Nordevio_Close, 0.5f);
            btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            btnCloseWindow.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;

            // pnlOrderInfoHeader
            pnlOrderInfoHeader.BackColor = Color.Transparent;
            pnlOrderInfoHeader.Height = 60;
            pnlOrderInfoHeader.Dock = DockStyle.Top;
            pnlOrderInfoHeader.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;

            // pnlOrderInfo
            pnlOrderInfo.BackColor = Color.Transparent;
            pnlOrderInfo.Dock = DockStyle.Fill;
            pnlOrderInfo.SizeChanged += PnlOrderInfo_SizeChanged;

            // pnlCompanyMarketDepth
            pnlCompanyMarketDepth.Location = new Point(5, 10);
            // These six handlers let picks made in the summary and depth control set the order
            // price, set the quantity, or change which sections are shown.
            pnlCompanyMarketDepth.CompanySummaryExtraDataUpdated += CompanySummaryControl_ColumnsSummaryExtraDataRequested;
            pnlCompanyMarketDepth.ExtraMarketDepthVisiblityChanged += CompanySummaryControl_ExtraMarketDepthVisiblityChanged;
            pnlCompanyMarketDepth.MarketDepthSelectedLevelChanged += CompanySummaryControl_MarketDepthSelectedLevelChanged;
            pnlCompanyMarketDepth.PriceValueSelected += CompanySummaryControl_PriceValueChosed;
            pnlCompanyMarketDepth.OrderQuantityChanged += CompanySummaryControl_OrderQuantityChanged;
            pnlCompanyMarketDepth.MarketDepthTypeChanged += CompanySummaryControl_MarketDepthTypeChanged;

            // pnlOrderType
            pnlOrderType.Location = new Point(5, pnlCompanyMarketDepth.Bottom + 5);
            // pnlOrderInfo has not been laid out yet, so this width is only a starting value;
            // PnlOrderInfo_SizeChanged resizes it.
            pnlOrderType.Size = new Size(pnlOrderInfo.Width, 35);
            pnlOrderType.OrderTypeChanged += pnlOrderType_TypeChanged;
            pnlOrderType.TabStop = false;

            // pnlOrderDetails
            pnlOrderDetails.BackColor = Color.Transparent;
            pnlOrderDetails.Location = new Point(5, pnlOrderType.Bottom + 5);
            pnlOrderDetails.Width = pnlOrderInfo.Width - 10;
            pnlOrderDetails.PortfolioChanged += PnlOrderDetails_PortfolioChanged;
            pnlOrderDetails.OrderTypeChanged += PnlOrderDetails_ExecutionTypeChanged;
            pnlOrderDetails.PriceChanged += PnlOrderDetails_PriceValueChanged;
            pnlOrderDetails.PriceToolTipRequested += PnlOrderDetails_PriceToolTipRequested;
            pnlOrderDetails.QuantityChanged += PnlOrderDetails_QuantityValueChanged;
            pnlOrderDetails.CalculatorClicked += PnlOrderDetails_CalculatorClick;
            // The show and hide buttons inside the details panel share handlers with the toolbar
            // menu and the large-quantity rule, all of which set ShowAdvancedOptions.
            pnlOrderDetails.btnShowDetails.Click += btnShowAdvancedOptions_Click;
            pnlOrderDetails.btnHideDetails.Click += btnHideAdvancedOptions_Click;
            pnlOrderDetails.lblEnablePurchasingPower.LinkClicked += LnkShowPurchasePower_LinkClicked;
            pnlOrderDetails.OrderValidityChanged += PnlOrderDetails_OrderValidityChanged;
            pnlOrderDetails.OrderValidityExpiryDateChanged += PnlOrderDetails_OrderValidityExpiryDateChanged;
            pnlOrderDetails.DisclosedQuantityChanged += PnlOrderDetails_DisclosedQuantityChanged;

            // btnSend
            btnSend.Location = new Point(5, pnlOrderDetails.Bottom + 5);
            btnSend.Size = new Size(Width - 10, 50);
            btnSend.TabStop = false;
            // The click is taken from the button's ContentContainer rather than from the button
            // itself.
            btnSend.ContentContainer.Click += btnSend_Click;

            // ctlConditionButtons
            ctlConditionButtons.Location = new Point(5, btnSend.Bottom + 5);
            ctlConditionButtons.Size = new Size(Width - 10, 30);

            //pnlOrderInfo
            pnlOrderInfo.Controls.Add(pnlCompanyMarketDepth);
            pnlOrderInfo.Controls.Add(pnlOrderDetails);
            pnlOrderInfo.Controls.Add(btnSend);
            pnlOrderInfo.Controls.Add(ctlConditionButtons);
            Controls.Add(pnlOrderInfo);

            // Edit mode adds the close button and company header; otherwise the toolbar and the
            // buy/sell selector are added. BuildUI positions whichever set is present.
            if (InEditMode) {
                pnlOrderInfo.Controls.Add(btnCloseWindow);
                pnlOrderInfo.Controls.Add(pnlOrderInfoHeader);
            } else {
                Controls.Add(autoHideToolbar);
                pnlOrderInfo.Controls.Add(pnlOrderType);
            }

            ResumeLayout();
        }

        /// <summary>
        /// Builds the toolbar with a settings dropdown and a company search box. The dropdown holds
        /// five items: keep-window-opened, detailed summary, market depth, advanced options and
        /// properties. Their check marks are set each time the menu opens.
        /// </summary>
        private void InitFlatToolbar() {
            //AutoHideToolbar
            autoHideToolbar = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
            autoHideToolbar.Dock = DockStyle.Top;
            autoHideToolbar.Location = new Point(0, 0);
            autoHideToolbar.Padding = new Padding(5);
            autoHideToolbar.Size = new Size(544, 30);
            autoHideToolbar.TabIndex = 0;
            autoHideToolbar.TabStop = true;
            if (Common.GlobalFlags.IsArabic) {
                autoHideToolbar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }

            //fatiMenu
            autoHideSettingsItem = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            autoHideSettingsItem.ItemText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 6);
            autoHideSettingsItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autoHideSettingsItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            autoHideSettingsItem.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;
            autoHideSettingsItem.TabStop = false;
            autoHideSettingsItem.RightToLeft = Common.GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            autoHideSettingsItem.ItemBeforePopUpShow = AutoHideToolBar_Settings_BeforeShow;
            autoHideToolbar.Controls.Add(autoHideSettingsItem);

            //fatmenu
            keepWindowOpenedMenuItem = new FlatContextMenuSubItem();
            keepWindowOpenedMenuItem.RightToLeft = autoHideSettingsItem.RightToLeft;
            keepWindowOpenedMenuItem.ItemText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 1);
            keepWindowOpenedMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            keepWindowOpenedMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // Item images act as check marks. AutoHideToolBar_Settings_BeforeShow sets an image
            // for checked items and null for unchecked ones.
            keepWindowOpenedMenuItem.ItemImage = null;
            keepWindowOpenedMenuItem.ItemHoverImage = null;
            keepWindowOpenedMenuItem.Click += AutHideItem_KeepWindowOpened_Click;
            autoHideSettingsItem.MenuItems.Add(keepWindowOpenedMenuItem);

            //fatmenu
            showDetailedCompanySummaryMenuItem = new FlatContextMenuSubItem();
            showDetailedCompanySummaryMenuItem.RightToLeft = autoHideSettingsItem.RightToLeft;
            showDetailedCompanySummaryMenuItem.ItemText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 11);
            showDetailedCompanySummaryMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            showDetailedCompanySummaryMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            showDetailedCompanySummaryMenuItem.ItemImage = null;
            showDetailedCompanySummaryMenuItem.ItemHoverImage = null;
            showDetailedCompanySummaryMenuItem.Click += AutHideItem_ShowDetailedCompanySummary_Click;
            autoHideSettingsItem.MenuItems.Add(showDetailedCompanySummaryMenuItem);

            //fatmenu
            showMarketDepthMenuItem = new FlatContextMenuSubItem();
            showMarketDepthMenuItem.RightToLeft = autoHideSettingsItem.RightToLeft;
            showMarketDepthMenuItem.ItemText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 39);
            showMarketDepthMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            showMarketDepthMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            showMarketDepthMenuItem.ItemImage = null;
            showMarketDepthMenuItem.ItemHoverImage = null;
            showMarketDepthMenuItem.Click += AutHideItem_ShowMarketDepth_Click;
            autoHideSettingsItem.MenuItems.Add(showMarketDepthMenuItem);

            autoHideSettingsItem.AddSeparator();

            //fatmenu
            showAdvancedOptionsMenuItem = new FlatContextMenuSubItem();
            showAdvancedOptionsMenuItem.RightToLeft = autoHideSettingsItem.RightToLeft;
            showAdvancedOptionsMenuItem.ItemText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 2);
            showAdvancedOptionsMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            showAdvancedOptionsMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            showAdvancedOptionsMenuItem.ItemImage = null;
            showAdvancedOptionsMenuItem.ItemHoverImage = null;
            showAdvancedOptionsMenuItem.Click += AutHideItem_ShowAdvancedOptions_Click;
            autoHideSettingsItem.MenuItems.Add(showAdvancedOptionsMenuItem);

            autoHideSettingsItem.AddSeparator();

            //fatmenu
            propertiesMenuItem = new FlatContextMenuSubItem();
            propertiesMenuItem.RightToLeft = autoHideSettingsItem.RightToLeft;
            propertiesMenuItem.ItemText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 7);
            propertiesMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            propertiesMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            propertiesMenuItem.ItemImage = ObtaRia.Main.CurrentTheme.Chart_ContextMenu_Properties;
            propertiesMenuItem.Click += AutHideItem_Properties_Click;
            autoHideSettingsItem.MenuItems.Add(propertiesMenuItem);

            //AutoHideSeparator1
            autoHideSeparator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
            autoHideSeparator.TabStop = false;
            autoHideToolbar.Controls.Add(autoHideSeparator);

            //CustomAutoCompleteTextBox
            companySearchTextBox = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(ExcludedCompanies.SectorIndices);
            companySearchTextBox.IsStreched = true;
            if (Common.GlobalFlags.IsArabic) {
                companySearchTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            companySearchTextBox.Width = 220;
            companySearchTextBox.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 46);
            companySearchTextBox.ItemSelected += TBI_Item_selected;
            companySearchTextBox.TabIndex = 0;
            autoHideToolbar.Controls.Add(companySearchTextBox);
        }

        /// <summary>
        /// UpdateRealTimeData skips its free-quantity refresh while isInitializing is true, so the
        /// refresh is done explicitly here before the order info is applied.
        /// </summary>
        private void NordevioBuyAndSell_Load(object sender, EventArgs e) {
            UpdateCompanyFreeQuantityAndPurchasePower(screenProperties.PortfolioNumber, false);
            UpdateRealTimeData(FullSymbol);
            SetOrderInfo();
        }

        /// <summary>
        /// Ends initialisation here, after the first layout, so dock-state changes from now on
        /// trigger BuildUI.
        /// </summary>
        private void NordevioBuyAndSell_Shown(object sender, EventArgs e) {
            isInitializing = false;
            pnlOrderDetails.FocusOrderPrice();
        }

        /// <summary>
        /// Ignored while the screen is initialising, closing, has no handle or is disposed, since
        /// BuildUI resizes the host window.
        /// </summary>
        private void OnDockStateChanged(object sender, EventArgs eventArgs) {
            if (isInitializing || IsClosing) {
                return;
            }

            if (!IsHandleCreated || IsDisposed) {
                return;
            }

            BuildUI(true);
        }

        private void NordevioBuyAndSell_Disposed(object sender, EventArgs e) {
            HandleFormDisposed();
        }

        /// <summary>
        /// The portfolio is stored at once, but free quantity and purchasing power are reloaded
        /// only after initialisation, which the Load handler covers.
        /// </summary>
        private void PnlOrderDetails_PortfolioChanged(object sender, EventArgs eventArgs) {
            string portfolioNumber = pnlOrderDetails.SelectedPortfolio;
            screenProperties.PortfolioNumber = portfolioNumber;
            if (!isInitializing) {
                UpdateCompanyFreeQuantityAndPurchasePower(portfolioNumber, false);
            }
        }

        /// <summary>
        /// Switching to Limit while the order is valid until a specific date falls back to
        /// ValidUntilFilled. After that the price is refreshed without forcing a reset, the layout
        /// is rebuilt, and focus returns to the price.
        /// </summary>
        private void PnlOrderDetails_ExecutionTypeChanged(object sender, EventArgs eventArgs) {
            screenProperties.OrderInfo.ExecutionType = pnlOrderDetails.OrderType;
            if (screenProperties.OrderInfo.ExecutionType == NordevioOrderExecutionType.Limit && screenProperties.OrderInfo.ExpirationType == NordevioOrderExpirationType.ValidUntilSpecificDate) {
                screenProperties.OrderInfo.ExpirationType = NordevioOrderExpirationType.ValidUntilFilled;
            }

            ResetValues(false, false);
            BuildUI(true);
            pnlOrderDetails.FocusOrderPrice();
        }

        private void PnlOrderDetails_QuantityValueChanged(object sender, EventArgs e) {
            UpdateOrderValue();
            // At 50,000 or more the advanced options open automatically, through the same handler
            // as the show-details button; smaller quantities leave them as they are.
            if (pnlOrderDetails.SelectedQuantity >= 50000) {
                btnShowAdvancedOptions_Click(null, null);
            }
        }

        /// <summary>
        /// Opens the buy-quantity calculator tooltip for buy orders only; for sell orders nothing
        /// happens. The order fields are synced first, so the tooltip gets the current portfolio
        /// and the effective price from GetPrice.
        /// </summary>
        private void PnlOrderDetails_CalculatorClick(decimal quantity, Control parent, Rectangle relativeBound) {
            UpdateOrderInfoFromFields();
            decimal price = GetPrice();
            screenProperties.OrderInfo.PortfolioNumber = pnlOrderDetails.SelectedPortfolio;

            if (screenProperties.OrderInfo.Type == NordevioOrderType.Buy) {
                // -1 marks purchasing power as not loaded, because
                // UpdateCompanyFreeQuantityAndPurchasePower resets it to -1. The tooltip is given
                // 0 as its maximum instead.
                if (pnlOrderDetails.PowerValue == -1) {
                    pnlOrderDetails.PowerValue = 0;
                }

                var tooltip = BuyQuantityToolTip.Instance;
                tooltip.MaxValue = pnlOrderDetails.PowerValue;
                tooltip.AccountID = pnlOrderDetails.SelectedPortfolio;
                tooltip.Price = price;
                tooltip.Quantity = (int)quantity;
                // Removes the previous owner's handlers from the shared tooltip before attaching
                // this screen's handlers, so a quantity picked in the tooltip reaches only this
                // screen.
                if (buyQuantityToolTipOwner != null) {
                    tooltip.QuantityChanged -= buyQuantityToolTipOwner.BuyQuantityToolTip_QuantityChanged;
                    tooltip.CalculateQuantityRequested -= buyQuantityToolTipOwner.BuyQuantityToolTip_CalculateQuantityRequested;
                }
                buyQuantityToolTipOwner = this;
                tooltip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                tooltip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;
                ToolTipService.Instance.Show(tooltip, parent, parent.RectangleToScreen(relativeBound));
            }
        }

        /// <summary>
        /// Starts the amount-to-quantity request on a thread-pool thread through the delegate's
        /// BeginInvoke, so the tooltip does not block the UI thread.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack) {
            new Action<decimal, DelegateQuantityCallBack>(CalculateQuantityByAmountOnNewThread).BeginInvoke(amount, qtyCallBack, null, null);
        }

        /// <summary>
        /// Runs on the worker thread. It asks the service how many shares the given amount buys for
        /// the current order, then hands the estimate, truncated to int, to the callback on the UI
        /// thread through Invoke. On an invalid response, or if the form is gone, the callback is
        /// never called.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount, DelegateQuantityCallBack qtyCallBack) {
            var response = NordevioService.Instance.GetQuantityCanBuy(screenProperties.OrderInfo, amount);
            if (!NordevioService.Instance.ValidateResponse(response, true)) {
                return;
            }

            var quantityInfo = (cls_NordevioQuantityCanPurchaseInfo)response.Result;
            // Invoke needs a live window handle, so the callback is dropped if the screen was
            // closed during the request.
            if (!IsHandleCreated || IsDisposed) {
                return;
            }

            Invoke(new MethodInvoker(() => { qtyCallBack((int)quantityInfo.EstimatedOrderQty); }));
        }

        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity) {
            pnlOrderDetails.UpdateOrderQuantity(quantity, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// When the change did not come from typing, the price is snapped down to a multiple of the
        /// panel's current step. For example, 10.07 with step 0.05 leaves a remainder of 0.02 and
        /// becomes 10.05.
        /// </summary>
        private void PnlOrderDetails_PriceValueChanged(object sender, ValueChangedEventArgs e) {
            UpdatePriceRangeAndStep();
            if (!e.OnTextChange) {
                decimal constValue = pnlOrderDetails.OrderPrice;
                decimal constStep = pnlOrderDetails.OrderPriceStep;

                decimal remainValue = constValue % constStep;
                if (remainValue != 0) {
                    constValue = (constValue - remainValue);
                }

                // Handles a step down across a tick-size boundary. Suppose the tick at
                // lastOrderPrice 10.00 is 0.05, the new step is 0.01, and the user stepped down to
                // 9.95. Then the price becomes 10.00 - 0.01 = 9.99 instead of skipping over the
                // finer ticks.
                decimal tempStep = (decimal)MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv, (double)lastOrderPrice);
                if ((tempStep != constStep) && (Math.Abs(lastOrderPrice - pnlOrderDetails.OrderPrice) == tempStep) && (pnlOrderDetails.OrderPrice < lastOrderPrice)) {
                    constValue = lastOrderPrice - constStep;
                }

                ManualUpdateNumPrice(constValue);
            }

            UpdateOrderValue();
            // Recorded after all adjustments, so the next change compares against the price
            // actually shown.
            lastOrderPrice = pnlOrderDetails.OrderPrice;
        }

        /// <summary>
        /// Detaches the PriceChanged handler while setting the price, so the programmatic update
        /// does not re-enter PnlOrderDetails_PriceValueChanged and snap the price again.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue) {
            pnlOrderDetails.PriceChanged -= PnlOrderDetails_PriceValueChanged;
            pnlOrderDetails.UpdateOrderPrice(newValue, false);
            pnlOrderDetails.PriceChanged += PnlOrderDetails_PriceValueChanged;
        }

        /// <summary>
        /// Fills the shared suggested-price tooltip with the price, the market tick size at that
        /// price and the symbol. It also syncs the portfolio into both OrderInfo and the screen
        /// properties before showing the tooltip.
        /// </summary>
        private void PnlOrderDetails_PriceToolTipRequested(decimal price, Control parent, Rectangle relativeBound) {
            UpdateOrderInfoFromFields();
            double tickSize = MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv, (double)price);
            NordevioSymbolInfo company = NordevioService.Instance.GetNordevioSymbol(screenProperties.OrderInfo.Symbol);
            screenProperties.OrderInfo.PortfolioNumber = pnlOrderDetails.SelectedPortfolio;
            screenProperties.PortfolioNumber = screenProperties.OrderInfo.PortfolioNumber;
            OrderSuggestedPriceToolTip.Instance.PriceValue = price;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = company.TickerchartSymbol;
            // Same shared-tooltip ownership handover as for the buy-quantity tooltip.
            if (priceToolTipOwner != null) {
                OrderSuggestedPriceToolTip.Instance.PriceChanged -= priceToolTipOwner.PriceToolTip_PriceChanged;
            }
            priceToolTipOwner = this;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, parent, parent.RectangleToScreen(relativeBound));
        }

        /// <summary>
        /// A price picked in the tooltip goes through the normal PriceChanged path, because the
        /// second argument is true, and the order value is then recomputed.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e) {
            pnlOrderDetails.UpdateOrderPrice(OrderSuggestedPriceToolTip.Instance.PriceValue, true);
            UpdateOrderValue();
        }

        private void PnlOrderDetails_DisclosedQuantityChanged(object sender, ValueChangedEventArgs e) {
            screenProperties.OrderInfo.DiscloseQuantity = (int)e.Value;
        }

        /// <summary>
        /// A new validity type refreshes the price without forcing a reset, then rebuilds the
        /// layout, since date-based validity shows different fields.
        /// </summary>
        private void PnlOrderDetails_OrderValidityChanged(object sender, ItemValueChangedEventArgs<NordevioOrderExpirationType> e) {
            screenProperties.OrderInfo.ExpirationType = e.Item.Value;
            ResetValues(false, false);
            BuildUI(true);
        }

        private void PnlOrderDetails_OrderValidityExpiryDateChanged(object sender, EventArgs e) {
            screenProperties.OrderInfo.ExpirationTillDate = pnlOrderDetails.OrderExpirationDate;
            BuildUI(true);
        }

        private void btnShowAdvancedOptions_Click(object sender, EventArgs e) {
            screenProperties.ShowAdvancedOptions = true;
            BuildUI(true);
        }

        private void btnHideAdvancedOptions_Click(object sender, EventArgs e) {
            screenProperties.ShowAdvancedOptions = false;
            BuildUI(true);
        }

        /// <summary>
        /// Purchasing power loads only on request. The screen enters the loading state, and the
        /// request runs on a background delegate whose completion calls ExitLoadingState.
        /// </summary>
        private void LnkShowPurchasePower_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            StartLoadingState();
            screenProperties.PortfolioNumber = pnlOrderDetails.SelectedPortfolio;
            new Action<string>(OnUpdatingFreeQuantityAndPurchasePower).BeginInvoke(screenProperties.PortfolioNumber, null, null);
        }

        /// <summary>
        /// Changing side from the selector always switches execution to Limit before applying the
        /// new buy or sell type.
        /// </summary>
        private void pnlOrderType_TypeChanged(object sender, EventArgs eventArgs) {
            screenProperties.OrderInfo.ExecutionType = NordevioOrderExecutionType.Limit;
            ChangeOrderType(((NordevioBuyAndSellPriceVolumeControl)sender).OrderType);
        }

        /// <summary>
        /// With FastOrderWithNoConfirmation set, the pre-confirm request and the confirmation
        /// dialog are skipped, and the order is validated and sent directly.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e) {
            if (screenProperties.FastOrderWithNoConfirmation) {
                //DO not show a confirmation box.
                ConfirmOrder();
                return;
            }

            PreConfirmOrder();
        }

        private void NordevioBuyAndSell_KeyDown(object sender, KeyEventArgs e) {
            if (isKeyDownHandled) {
                return;
            }
            isKeyDownHandled = true;

            if ((e.KeyCode == Keys.Enter)) {
                // Enter is left to the search box while it has focus, so it can pick a company. A
                // disabled send button, as during the loading state, also blocks sending.
                if (companySearchTextBox.ContainsFocus || !btnSend.Enabled) {
                    return;
                }

                btnSend_Click(null, null);
            }
        }

        private void NordevioBuyAndSell_KeyUp(object sender, KeyEventArgs e) {
            isKeyDownHandled = false;
        }

        private void TBI_Item_selected(Common.Market.CompanyRowInfo company) {
            UpdateAutoLinkScreen(company.Symbol);
        }

        private void AutHideItem_ShowAdvancedOptions_Click(object sender, EventArgs e) {
            screenProperties.ShowAdvancedOptions = !screenProperties.ShowAdvancedOptions;
            BuildUI(true);
        }

        private void AutHideItem_ShowMarketDepth_Click(object sender, EventArgs e) {
            screenProperties.ShowMarketDepth = !screenProperties.ShowMarketDepth;
            BuildUI(true);
        }

        private void AutHideItem_ShowDetailedCompanySummary_Click(object sender, EventArgs e) {
            screenProperties.ShowDetailedCompanySummary = !screenProperties.ShowDetailedCompanySummary;
            BuildUI(true);
        }

        /// <summary>
        /// No rebuild is needed here, because this flag is only read after an order is confirmed.
        /// </summary>
        private void AutHideItem_KeepWindowOpened_Click(object sender, EventArgs e) {
            screenProperties.KeepWindowOpenedAfterSendingOrder = !screenProperties.KeepWindowOpenedAfterSendingOrder;
        }

        /// <summary>
        /// Refreshes the check marks each time the menu opens. Keep-window-opened applies only to
        /// floating windows, since docked screens never close after sending, so when docked it
        /// shows as checked and disabled. Market depth can be toggled only while the detailed
        /// summary is shown.
        /// </summary>
        private void AutoHideToolBar_Settings_BeforeShow(object sender, EventArgs e) {
            try {
                keepWindowOpenedMenuItem.Enabled = IsFloat;
                keepWindowOpenedMenuItem.ItemImage = (screenProperties.KeepWindowOpenedAfterSendingOrder || !IsFloat) ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                keepWindowOpenedMenuItem.ItemHoverImage = keepWindowOpenedMenuItem.ItemImage;

                showDetailedCompanySummaryMenuItem.ItemImage = screenProperties.ShowDetailedCompanySummary ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                showDetailedCompanySummaryMenuItem.ItemHoverImage = showDetailedCompanySummaryMenuItem.ItemImage;

                showMarketDepthMenuItem.Enabled = screenProperties.ShowDetailedCompanySummary;
                showMarketDepthMenuItem.ItemImage = screenProperties.ShowMarketDepth ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                showMarketDepthMenuItem.ItemHoverImage = showMarketDepthMenuItem.ItemImage;

                showAdvancedOptionsMenuItem.ItemImage = screenProperties.ShowAdvancedOptions ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                showAdvancedOptionsMenuItem.ItemHoverImage = showAdvancedOptionsMenuItem.ItemImage;
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// The dialog edits a clone, so Cancel leaves the screen untouched. On OK the five flags
        /// are applied through LoadDefault. For AllCurrentAndNewWindows, another clone is also
        /// written as the stored defaults that the constructor reads for later screens.
        /// </summary>
        private void AutHideItem_Properties_Click(object sender, EventArgs e) {
            var window = new NordevioBuySellPropertiesDialog((clsNordevioBuySellProperties)clsPropertiesReadWrite.CloneProperties(screenProperties), IsFloat);
            window.StartPosition = FormStartPosition.CenterParent;
            if (window.ShowDialog(this) == DialogResult.OK) {
                var newProperties = window.Properties;
                LoadDefault(newProperties);
                if (window.ApplyProperties == ApplyPropertiesTo.AllCurrentAndNewWindows) {
                    var newPropertiesClone = clsPropertiesReadWrite.CloneProperties(newProperties);
                    clsPropertiesReadWrite.WriteDefaultProperties(ref newPropertiesClone);
                }
            }
        }

        /// <summary>
        /// In edit mode the hosting code decides how to close, through CloseRequested.
        /// </summary>
        private void btnCloseWindow_Click(object sender, EventArgs e) {
            if (CloseRequested != null) {
                CloseRequested(this, null);
            }
        }

        /// <summary>
        /// Gives every stacked panel the screen width minus 10, and also subtracts the scroll bar
        /// width when the content is taller than the panel.
        /// </summary>
        private void PnlOrderInfo_SizeChanged(object sender, EventArgs e) {
            int width = Width;
            if (IsVerticalScrollNeeded()) {
                width -= pnlOrderInfo.VerticalScroll.Width;
            }
            pnlOrderInfoHeader.Width = width - 10;
            pnlCompanyMarketDepth.Width = width - 10;
            pnlOrderDetails.Width = width - 10;
            btnSend.Width = width - 10;
            pnlOrderType.Width = width - 10;
            pnlOrderInfo.ContentContainer.Refresh();
        }

        /// <summary>
        /// Ignores a repeat of the current type. Otherwise it stores the new type and calls Reset,
        /// which rebuilds realTimeData and tells both topic services that the subscriptions
        /// changed, so depth arrives in the new type.
        /// </summary>
        private void CompanySummaryControl_MarketDepthTypeChanged(Common.MarketDepth.MarketDepthType marketDepthType) {
            if (screenProperties.MarketDepthType == marketDepthType) {
                return;
            }

            screenProperties.MarketDepthType = marketDepthType;
            Reset();
            BuildUI(true);
        }

        private void CompanySummaryControl_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData) {
            screenProperties.ShowMarketDepth = showExtraMarketDepthData;
            BuildUI(true);
        }

        private void CompanySummaryControl_ColumnsSummaryExtraDataRequested(bool showExtraData) {
            screenProperties.ShowDetailedCompanySummary = showExtraData;
            BuildUI(true);
        }

        /// <summary>
        /// Quantities picked from the summary are ignored while editing an existing order.
        /// </summary>
        private void CompanySummaryControl_OrderQuantityChanged(int quantity) {
            if (InEditMode) {
                return;
            }

            pnlOrderDetails.UpdateOrderQuantity(quantity, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// A selected depth level sets both price and volume at once; this is skipped in edit mode.
        /// </summary>
        private void CompanySummaryControl_MarketDepthSelectedLevelChanged(object sender,
            MarketDepthSelectedLevelChangedEventArgs e) {
            if (InEditMode) {
                return;
            }

            pnlOrderDetails.UpdateOrderPrice(e.Price, true);
            pnlOrderDetails.UpdateOrderQuantity(e.Volume, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// Unlike the level and quantity picks, a chosen price is applied in edit mode as well.
        /// </summary>
        private void CompanySummaryControl_PriceValueChosed(object sender, OrderSelectedPriceChangedEventArgs e) {
            pnlOrderDetails.UpdateOrderPrice(e.Price, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// Adds the scroll offset to the send button's bottom and compares the result with the
        /// panel height. For example, a scroll of 40 and a bottom of 700 give 740, which exceeds a
        /// height of 720, so a scroll bar is needed.
        /// </summary>
        private bool IsVerticalScrollNeeded() {
            int scrollValue = pnlOrderInfo.VerticalScroll.Value;
            Rectangle bounds = btnSend.Bounds;
            int bottom = scrollValue + bounds.Bottom;
            bounds = pnlOrderInfo.Bounds;
            return (bottom > bounds.Height);
        }

        /// <summary>
        /// Replaces the default Tab and Shift+Tab navigation with a position-ordered walk through
        /// the order fields. Returning true stops WinForms from also moving focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (keyData == (Keys.Shift | Keys.Tab)) {
                var curFosusedControl = GetFocusedControl();
                if (curFosusedControl == null) {
                    pnlOrderDetails.FocusOrderQuantity();
                } else {
                    SetFocusToControl(curFosusedControl, true);
                }

                return true;
            }

            if (keyData == (Keys.Tab)) {
                var curFosusedControl = GetFocusedControl();
                if (curFosusedControl == null) {
                    pnlOrderDetails.FocusOrderQuantity();
                } else {
                    SetFocusToControl(curFosusedControl, false);
                }
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Empty symbols and companies not allowed for trading are ignored. The layout is rebuilt
        /// without resizing before the new data is loaded, and the search box then shows the chosen
        /// symbol.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol) {
            if (string.IsNullOrEmpty(symbol)) {
                return;
            }
            if (!NordevioService.Instance.IsCompanyIsAllowedToTrade(symbol)) {
                return;
            }
            BuildUI(false);
            UpdateRealTimeData(symbol);
            companySearchTextBox.SetSelectedItem(symbol);
        }
        public void PrintScreen() {
        }
        public void PrintPreviewScreen() {
        }

        /// <summary>
        /// Re-applies the current symbol, which creates fresh realTimeData and refreshes the
        /// subscriptions.
        /// </summary>
        public void Reset() {
            UpdateRealTimeData(FullSymbol);
        }

        public void OnMarketOpenReset(string marketAbrv) {
        }
        public void NotesUpdated(string symbol) {
        }

        public string GetActiveSymbol() {
            return FullSymbol;
        }

        public override bool ShowCloneScreenOption() {
            return true;
        }

        /// <summary>
        /// Checks authorisation, showing the reason when it fails, and the open-screen limit.
        /// Reading Properties syncs the field values, so the clone carries unsent edits. The new
        /// screen uses the default constructor, so it is never in edit mode, and it always opens
        /// floating.
        /// </summary>
        public override void CloneScreen() {
            Common.UnAuthorizedFeatureReason reason = default(Common.UnAuthorizedFeatureReason);
            if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Trading, out reason)) {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.Trading, this, reason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type)) {
                return;
            }

            var cloneProperties = (clsNordevioBuySellProperties)clsPropertiesReadWrite.CloneProperties(Properties);
            DockPanel dockPanel = NordevioService.Instance.GetActiveDockPanel(ParentForm);
            var newScreen = new NordevioBuyAndSellScreen();
            // Inside the chart center, the clone is restricted to floating.
            if (NordevioService.Instance.LastParent(ParentForm) is ChartCenterScreen) {
                newScreen.DockAreas = DockAreas.Float;
            }
            newScreen.Properties = cloneProperties;
            newScreen.BuildUI(true);
            newScreen.Show(dockPanel, DockState.Float);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the component container, sets font scaling and sets a fixed window text;
        /// the real layout is built in InitDesigner.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = ags.iie0JNxgVn;
        }

        /// <summary>
        /// Raised only in edit mode, by BuildUI.
        /// </summary>
        public event DelegateHeightChanged HeightChanged;

        /// <summary>
        /// Raised in edit mode by the close button and by CloseScreen.
        /// </summary>
        public event EventHandler CloseRequested;

        /// <summary>
        /// Raised only in edit mode, after a confirmed order passes ValidateResponse.
        /// </summary>
        public event EventHandler OrderSubmitted;

        /// <summary>
        /// OrderInfo.Symbol is stored without the market abbreviation, so the abbreviation of the
        /// trader's authorised market is appended with a separator. This full form is what quote
        /// and depth updates are matched against.
        /// </summary>
        public string FullSymbol {
            get { return screenProperties.OrderInfo.Symbol + ags.iie0JNxgVn + BrokersController.TraderAuthorizedMarketAbrv; }
        }

        public cls_NordevioOrderInfo OrderInfo {
            get { return screenProperties.OrderInfo; }
            // Replacing the order re-selects its portfolio, refreshes the panels and order value,
            // and rebuilds the layout.
            set {
                screenProperties.OrderInfo = value;
                SetOrderInfo();
                BuildUI(true);
            }
        }

        /// <summary>
        /// Empty or non-numeric text is ignored and keeps any earlier suggestion. For example,
        /// "12.5" stores 12.5, which UpdateCurrentPrice uses the next time the price is reset or is
        /// 0.
        /// </summary>
        public string SuggestedPrice {
            set {
                if (!string.IsNullOrEmpty(value)) {
                    if (Common.ConversionUtils.IsNumeric(value)) {
                        suggestedPriceValue = Common.ConversionUtils.ToDouble(value);
                    }
                }
            }
        }

        public void HandleNordevioGeneralSettingsChanged() {
            BuildUI(true);
        }

        /// <summary>
        /// Reloads the portfolio list and rebuilds the layout only when the number of portfolios
        /// changed.
        /// </summary>
        public void RefreshPortfolios() {
            int before = pnlOrderDetails.NumOfPortfolios;
            pnlOrderDetails.SetProperties(screenProperties);
            pnlOrderDetails.FillPortfolios(screenProperties.PortfolioNumber);
            int after = pnlOrderDetails.NumOfPortfolios;

            if (before != after) {
                BuildUI(true);
            }
        }

        /// <summary>
        /// Falls back from the order's portfolio, to the screen's portfolio, to the last portfolio
        /// used for a confirmed order. It can still return null or empty when none of them is set.
        /// </summary>
        private string ValidatePortfolioNumber() {
            string portfolioNumber = screenProperties.OrderInfo.PortfolioNumber;

            if (string.IsNullOrEmpty(portfolioNumber)) {
                portfolioNumber = screenProperties.PortfolioNumber;
            }

            if (string.IsNullOrEmpty(portfolioNumber)) {
                portfolioNumber = ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.LastUsedPortfolio;
            }

            return portfolioNumber;
        }

        public void AfterPortfolioChanged(string portfolioNumber) {
            UpdateCompanyFreeQuantityAndPurchasePower(portfolioNumber, true);
        }
        /// <summary>
        /// Clears the quantity and then switches the side. The quantity is cleared even when the
        /// side is already the requested one.
        /// </summary>
        public void ChangeOrderType(NordevioOrderType type, int quantity) {
            pnlOrderDetails.UpdateOrderQuantity(0, false);
            ChangeOrderType(type);
        }

        /// <summary>
        /// A real change of side forces a price reset, since buy and sell defaults come from ask
        /// and bid respectively. It then rebuilds the layout and focuses the price.
        /// </summary>
        private void ChangeOrderType(NordevioOrderType type) {
            if (screenProperties.OrderInfo.Type == type) {
                return;
            }

            screenProperties.OrderInfo.Type = type;

            ResetValues(true, false);
            BuildUI(true);
            pnlOrderDetails.FocusOrderPrice();
        }

        private NordevioOrderPreConfirmInfo OrderPreConfirmInfo {
            get { return preConfirmInfo; }
            set { preConfirmInfo = value; }
        }

        /// <summary>
        /// If validation fails, a message has already been shown and no loading state is entered.
        /// Otherwise the pre-confirm request runs on a background delegate with the synced
        /// OrderInfo.
        /// </summary>
        private void PreConfirmOrder() {
            try {
                UpdateOrderInfoFromFields();
                if (IsValidOrderInfo()) {
                    StartLoadingState();
                    new Action<cls_NordevioOrderInfo>(OnPreConfirmOrder).BeginInvoke(screenProperties.OrderInfo, null, null);
                }
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Runs on a worker thread; only the service call happens here. The response check, the
        /// confirmation dialog and any ExitLoadingState run on the UI thread through Invoke. On OK,
        /// ConfirmOrder re-syncs, re-validates and sends.
        /// </summary>
        private void OnPreConfirmOrder(cls_NordevioOrderInfo order) {
            try {
                NordevioServiceResponse response = NordevioService.Instance.PreConfirmOrder(order);

                if (!IsHandleCreated || IsDisposed) {
                    return;
                }

                Invoke(new MethodInvoker(() => {
                    if (!NordevioService.Instance.ValidateResponse(response, true)) {
                        ExitLoadingState();
                        return;
                    }

                    OrderPreConfirmInfo = (NordevioOrderPreConfirmInfo)response.Result;
                    var confirmationWindow = new NordevioBuyAndSellConfirmDialog(OrderPreConfirmInfo, screenProperties);
                    if (confirmationWindow.ShowDialog(this) == DialogResult.OK) {
                        ConfirmOrder();
                    } else {
                        ExitLoadingState();
                    }
                }));
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
                if (IsHandleCreated && !IsDisposed) {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
            }
        }

        /// <summary>
        /// Syncs and validates again before sending, because the fast-order path reaches this
        /// method without going through PreConfirmOrder.
        /// </summary>
        private void ConfirmOrder() {
            try {
                UpdateOrderInfoFromFields();
                if (IsValidOrderInfo()) {
                    StartLoadingState();
                    new System.Action<cls_NordevioOrderInfo>(OnConfirmOrder).BeginInvoke(screenProperties.OrderInfo, null, null);
                }
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Runs on a worker thread, and the outcome is handled on the UI thread. The loading state
        /// ends before the result is checked. After success, a floating window without keep-open
        /// closes; otherwise the screen rebuilds, shows the order number and clears price and
        /// quantity. In both cases the portfolio is remembered as the last one used.
        /// </summary>
        private void OnConfirmOrder(cls_NordevioOrderInfo order) {
            try {
                NordevioServiceResponse response = NordevioService.Instance.ConfirmOrder(order);

                if (!IsHandleCreated || IsDisposed) {
                    return;
                }

                Invoke(new MethodInvoker(() => {
                    bool isValid = NordevioService.Instance.ValidateResponse(response, true);
                    ExitLoadingState();
                    if (!isValid) {
                        return;
                    }


                    if (InEditMode && OrderSubmitted != null) {
                        OrderSubmitted(this, null);
                    }

                    if (IsFloat && !screenProperties.KeepWindowOpenedAfterSendingOrder) {
                        CloseScreen();
                    } else {
                        BuildUI(false);

                        // The existing order id is shown by default. For a new order, the number
                        // comes from the place-order response when it has data; otherwise the
                        // response is logged and the id is kept.
                        string orderNumber = order.Id;
                        if (NordevioService.Instance.IsNewOrder(order)) {
                            NordevioLoaderOrderPlaceResponse orderPlaceResponse = (NordevioLoaderOrderPlaceResponse)response.Result;
                            if (orderPlaceResponse == null || orderPlaceResponse.data == null) {
                                Common.ServerLogger.ServerLogger.Instance.LogErrorMessage("Failed to SubmitOrder: " + Newtonsoft.Json.JsonConvert.SerializeObject(orderPlaceResponse));
                            } else {
                                orderNumber = Common.ConversionUtils.ToString(orderPlaceResponse.data.orderNumber);
                            }
                        }

                        popupMessage.Message = string.Format(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 81), orderNumber);
                        popupMessage.ShowOnForm(this);
                        ResetValues(true, true);
                    }
                    ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.LastUsedPortfolio = order.PortfolioNumber;
                }));
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
                if (IsHandleCreated && !IsDisposed) {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
            }
        }

        /// <summary>
        /// Returns early when the screen has a portfolio and it differs from the requested one.
        /// Otherwise it refreshes the portfolio list when forced or when no portfolio is set, and
        /// reloads free quantity. Purchasing power is reset to -1 and an empty currency, meaning
        /// not loaded until the link is clicked.
        /// </summary>
        private void UpdateCompanyFreeQuantityAndPurchasePower(string portfolioNumber, bool needRefreshPortfolios) {
            //If the user has changed the selected portfolio, no need to continue.
            if (!string.IsNullOrEmpty(screenProperties.PortfolioNumber) && screenProperties.PortfolioNumber != portfolioNumber) {
                return;
            }

            if (needRefreshPortfolios || string.IsNullOrEmpty(screenProperties.PortfolioNumber)) {
                RefreshPortfolios();
            }

            RefreshFreeQuantity(portfolioNumber);
            pnlOrderDetails.PowerValue = -1;
            pnlOrderDetails.PowerCurrency = "";

            pnlOrderDetails.UpdateControlsVisibility();
        }

        /// <summary>
        /// Starts from 0 and takes the free quantity of the position matching the order symbol and
        /// the selected portfolio; if several match, the last one wins. In edit mode the edited
        /// order's quantity is added, so free 300 and an order of 200 give 500.
        /// </summary>
        private void RefreshFreeQuantity(string portfolioNumber) {
            //Fill sale quantity
            var positions = NordevioService.Instance.Portfolios.GetPositions(portfolioNumber);
            pnlOrderDetails.FreeQuantity = 0;

            string selectedPortfolio = pnlOrderDetails.SelectedPortfolio;

            if (!string.IsNullOrEmpty(selectedPortfolio) && positions != null) {
                foreach (cls_NordevioPositionInfo item in positions) {
                    if (item.Symbol != screenProperties.OrderInfo.Symbol || item.PortfolioNumber != selectedPortfolio) {
                        continue;
                    }

                    pnlOrderDetails.FreeQuantity = item.FreeQuantity;
                    if (InEditMode) {
                        pnlOrderDetails.FreeQuantity += screenProperties.OrderInfo.Quantity;
                    }
                }
            }

            pnlOrderDetails.lblQuantityPower.Invalidate();
            pnlOrderDetails.lblQuantityPower.Invalidate();
        }

        private void OnUpdatingFreeQuantityAndPurchasePower(string portfolioNumber) {
            OnUpdatePurchasePower(portfolioNumber);
            if (!IsHandleCreated || IsDisposed) {
                return;
            }

            Invoke(new MethodInvoker(ExitLoadingState));
        }

        /// <summary>
        /// When not logged in, no request is made and the null response gives the not-loaded state
        /// (-1 and an empty currency). Panel updates happen on the UI thread through Invoke.
        /// </summary>
        private void OnUpdatePurchasePower(string portfolioNumber) {
            try {
                NordevioServiceResponse response = null;

                if (NordevioService.Instance.IsLoggedIn()) {
                    response = NordevioService.Instance.GetPurchasePower(portfolioNumber, screenProperties.OrderInfo.ExchangeCode, screenProperties.OrderInfo.Symbol);
                }

                if (!IsHandleCreated || IsDisposed) {
                    return;
                }

                Invoke(new MethodInvoker(() => {
                    if (response == null || !NordevioService.Instance.ValidateResponse(response, true)) {
                        pnlOrderDetails.PowerValue = -1;
                        pnlOrderDetails.PowerCurrency = "";
                    } else {
                        var purchasePowerInfo = (cls_NordevioPurchasePowerInfo)response.Result;
                        pnlOrderDetails.PowerValue = purchasePowerInfo.PowerValue;
                        pnlOrderDetails.PowerCurrency = NordevioService.GetPurchasePowerCurrencyText(purchasePowerInfo);
                    }

                    pnlOrderDetails.UpdateControlsVisibility();
                }));
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Sets the send button's price and quantity and the transaction value label to quantity
        /// times the effective price. For example, 1,000 at 12.35 shows 12,350, formatted for the
        /// symbol's market.
        /// </summary>
        private void UpdateOrderValue() {
            decimal quantity = pnlOrderDetails.SelectedQuantity;
            decimal price = GetPrice();
            decimal transactionValue = quantity * price;

            btnSend.Price = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(FullSymbol, (double)price, "0.00");
            btnSend.Quantity = quantity;

            string transactionValueText = TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 42);
            pnlOrderDetails.lblTransactionValue.Text = string.Format(ags.iie0JNxgVn, transactionValueText, FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(FullSymbol, (double)transactionValue, "0.00"));
        }

        private decimal GetTotalValue() {
            try {
                decimal quantity = pnlOrderDetails.SelectedQuantity;
                decimal price = (decimal)GetOrderDefaultPrice();

                if (pnlOrderDetails.OrderType == NordevioOrderExecutionType.Limit) {
                    price = pnlOrderDetails.OrderPrice;
                }

                decimal fullValue = price * quantity;
                return fullValue;
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
            return -1;
        }

        /// <summary>
        /// Limit orders use the typed price; every other execution type uses the market default
        /// from GetOrderDefaultPrice.
        /// </summary>
        private decimal GetPrice() {
            decimal price = (decimal)GetOrderDefaultPrice();
            if (pnlOrderDetails.OrderType == NordevioOrderExecutionType.Limit) {
                price = pnlOrderDetails.OrderPrice;
            }
            return price;
        }

        /// <summary>
        /// Returns 0 without an order or quote data. A buy order takes the ask and a sell order the
        /// bid. If that value is non-numeric or 0, the last trade price is used instead, so a buy
        /// with an ask of "0" falls back to the last trade.
        /// </summary>
        private double GetOrderDefaultPrice() {
            if (screenProperties.OrderInfo == null || realTimeData == null) {
                return 0;
            }

            string orderPrice = ags.iie0JNxgVn;
            if (screenProperties.OrderInfo.Type == NordevioOrderType.Buy)
                orderPrice = realTimeData.AskPrice;
            else if (screenProperties.OrderInfo.Type == NordevioOrderType.Sell)
                orderPrice = realTimeData.BidPrice;

            if (!Common.ConversionUtils.IsNumeric(orderPrice) || Common.ConversionUtils.ToDouble(orderPrice) == 0) {
                orderPrice = realTimeData.LastTradePrice;
            }

            return Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(orderPrice);
        }

        /// <summary>
        /// Lays the panels out top to bottom from the current settings. With updateScreenHeight
        /// set, it also resizes the host: the screen itself in edit mode, the float window when
        /// floating, or the default float size before docking. The finally block always resizes
        /// widths and resumes layout.
        /// </summary>
        public void BuildUI(bool updateScreenHeight) {
            try {
                pnlOrderInfo.ContentContainer.SuspendLayout();
                // Tops set while scrolled would be offset by the scroll amount, so the scroll is
                // reset to the top first.
                pnlOrderInfo.VerticalScroll.Value = 0;

                UpdateWindowTitle();

                pnlCompanyMarketDepth.UpdateUI(screenProperties.ShowDetailedCompanySummary, screenProperties.MarketDepthType, screenProperties.ShowMarketDepth);
                // The 5-pixel gap is added only when the summary is in its compact form.
                pnlOrderType.Top = pnlCompanyMarketDepth.Bottom + (screenProperties.ShowDetailedCompanySummary ? 0 : 5);
                pnlOrderType.OrderType = screenProperties.OrderInfo.Type;
                if (InEditMode) {
                    pnlCompanyMarketDepth.Top = pnlOrderInfoHeader.Bottom + 5;
                    pnlOrderDetails.Top = pnlCompanyMarketDepth.Bottom + 5;
                } else {
                    pnlOrderDetails.Top = pnlOrderType.Bottom + 5;
                }
                pnlOrderDetails.UpdateUI(screenProperties);
                btnSend.Top = pnlOrderDetails.Bottom;
                btnSend.OrderType = screenProperties.OrderInfo.Type;
                btnSend.Symbol = FullSymbol;
                btnSend.WithNoConfirmation = screenProperties.FastOrderWithNoConfirmation;

                if (updateScreenHeight) {
                    if (InEditMode) {
                        // In edit mode the screen is sized to 10 pixels below the send button and
                        // the new height is reported, so the hosting container can fit it.
                        int height = btnSend.Bottom + 10;
                        Height = height;
                        if (HeightChanged != null) {
                            HeightChanged(height);
                        }
                    } else {
                        switch (DockState) {
                            case DockState.Float:
                                // A floating screen sits two levels below its FloatWindow, which
                                // is given the content height plus 65.
                                var window = ((TickerChartDocking.Docking.FloatWindow)Parent.Parent);
                                window.Height = btnSend.Bottom + 65;
                                break;
                            // Before the screen is placed anywhere, the default float size of the
                            // main dock panel, and of the chart center panel if present, becomes
                            // 335 wide by the content height plus 65, so the screen opens at that
                            // size.
                            case DockState.Unknown:
                                var screenSize = new System.Drawing.Size(335, btnSend.Bottom + 65);
                                TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = screenSize;

                                if (ChartCenterScreen.Instance != null && ChartCenterScreen.Instance.ChartCenterDockPanel != null) {
                                    ChartCenterScreen.Instance.ChartCenterDockPanel.DefaultFloatWindowSize = screenSize;
                                }

                                break;
                        }
                    }
                }
            } finally {
                PnlOrderInfo_SizeChanged(null, null);
                pnlOrderInfo.ContentContainer.ResumeLayout();
            }
        }

        /// <summary>
        /// Selects the fallback portfolio, pushes the order into the details panel, recomputes the
        /// order value and rebuilds the layout with resizing.
        /// </summary>
        private void SetOrderInfo() {
            string portfolioNumber = ValidatePortfolioNumber();
            pnlOrderDetails.SelectedPortfolio = portfolioNumber;

            pnlOrderDetails.SetOrderInfo(screenProperties);
            UpdateOrderValue();
            BuildUI(true);
        }

        /// <summary>
        /// Skipped until quote data exists, since the range and step depend on it.
        /// </summary>
        private void UpdatePriceRangeAndStep() {
            if (realTimeData == null) {
                return;
            }

            pnlOrderDetails.UpdatePriceRangeAndStep();
        }

        /// <summary>
        /// The price is overwritten only when a reset is flagged or the current price is 0. A
        /// pending suggestion wins once over the market default, after which the flag is cleared
        /// and the range, step and value are refreshed.
        /// </summary>
        private void UpdateCurrentPrice() {
            if (resetPriceOnUpdate || pnlOrderDetails.OrderPrice == 0) {
                if (suggestedPriceValue == 0) {
                    pnlOrderDetails.UpdateOrderPrice((decimal)GetOrderDefaultPrice(), false);
                } else {
                    pnlOrderDetails.UpdateOrderPrice((decimal)suggestedPriceValue, false);
                    suggestedPriceValue = 0;
                }
            }

            resetPriceOnUpdate = false;

            UpdatePriceRangeAndStep();
            UpdateOrderValue();
        }

        /// <summary>
        /// Unknown companies leave everything unchanged. Otherwise the order takes the symbol
        /// without abbreviation and its exchange code, and fresh realTimeData replaces the old one.
        /// Both topic services are told the subscriptions changed, and the price is flagged for
        /// reset except in edit mode, which keeps the edited price.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol) {
            if (string.IsNullOrEmpty(newSymbol))
                return;

            var company = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);
            if (company == null) {
                return;
            }

            screenProperties.OrderInfo.Symbol = company.SymbolWithoutAbrv;
            screenProperties.OrderInfo.ExchangeCode = NordevioService.Instance.GetExchangeCode(company.Symbol);

            btnSend.Symbol = newSymbol;

            realTimeData = new TradingRealTimeData(newSymbol);
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

            UpdateWindowTitle();
            resetPriceOnUpdate = !InEditMode;

            if (!isInitializing) {
                UpdateCompanyFreeQuantityAndPurchasePower(screenProperties.PortfolioNumber, false);
            }
        }

        /// <summary>
        /// Copies every panel value into OrderInfo. The expiry date is kept only for
        /// ValidUntilSpecificDate and is otherwise set to the current time. The disclosed quantity
        /// is 0 unless its field is visible.
        /// </summary>
        private void UpdateOrderInfoFromFields() {
            screenProperties.PortfolioNumber = pnlOrderDetails.SelectedPortfolio;
            screenProperties.OrderInfo.PortfolioNumber = pnlOrderDetails.SelectedPortfolio;
            screenProperties.OrderInfo.Type = pnlOrderType.OrderType;
            screenProperties.OrderInfo.ExecutionType = pnlOrderDetails.OrderType;
            screenProperties.OrderInfo.Price = (double)pnlOrderDetails.OrderPrice;
            screenProperties.OrderInfo.Quantity = pnlOrderDetails.SelectedQuantity;
            screenProperties.OrderInfo.ExpirationType = pnlOrderDetails.SelectedExpirationType;
            screenProperties.OrderInfo.ExpirationTillDate = screenProperties.OrderInfo.ExpirationType == NordevioOrderExpirationType.ValidUntilSpecificDate ? pnlOrderDetails.OrderExpirationDate : DateTime.Now;
            screenProperties.OrderInfo.DiscloseQuantity = 0;
            if (pnlOrderDetails.DisclosedQuantityVisibility) {
                screenProperties.OrderInfo.DiscloseQuantity = pnlOrderDetails.DisclosedSelectedQuantity;
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a warning and focuses the
        /// matching field. A missing portfolio fails silently. Exceptions are logged and count as
        /// invalid.
        /// </summary>
        private bool IsValidOrderInfo() {
            try {
                if (string.IsNullOrEmpty(screenProperties.PortfolioNumber)) {
                    return false;
                }

                if (pnlOrderDetails.SelectedQuantity <= 0) {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 48));
                    pnlOrderDetails.FocusOrderQuantity();
                    return false;
                }

                // A sell is rejected only when the quantity exceeds a known free quantity: free
                // 100 with 150 fails, while free 0 lets any quantity through.
                if (screenProperties.OrderInfo.Type == NordevioOrderType.Sell && pnlOrderDetails.FreeQuantity < pnlOrderDetails.SelectedQuantity && pnlOrderDetails.FreeQuantity > 0) {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 50));
                    pnlOrderDetails.FocusOrderQuantity();
                    return false;
                }

                if (pnlOrderDetails.DisclosedQuantityVisibility) {
                    // A non-zero disclosed quantity below 5% of the order quantity is rejected.
                    // With 10,000 shares, 400 fails because it is under 500; 500 and 0 pass.
                    bool isValidDisclosedQuantity = (pnlOrderDetails.DisclosedSelectedQuantity != 0) && (pnlOrderDetails.DisclosedSelectedQuantity < (pnlOrderDetails.SelectedQuantity * 0.05m));

                    if (isValidDisclosedQuantity) {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 51));
                        pnlOrderDetails.FocusOrderDisclosedQuantity();
                        return false;
                    }
                }

                if (pnlOrderDetails.OrderType == NordevioOrderExecutionType.Limit) {
                    if (pnlOrderDetails.OrderPrice <= 0) {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 46));
                        pnlOrderDetails.FocusOrderPrice();
                        return false;
                    }

                    if (!IsValidPriceAccordingToTick()) {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 92));
                        pnlOrderDetails.FocusOrderPrice();
                        return false;
                    }
                }

                if (pnlOrderDetails.SelectedExpirationType == NordevioOrderExpirationType.ValidUntilSpecificDate) {
                    TimeSpan span = pnlOrderDetails.OrderExpirationDate - DateTime.Now;
                    // Truncates the remaining whole days and adds 1. An expiry 28.9 days ahead
                    // gives 29 and passes, 29.5 days gives 30 and is rejected, and a date more
                    // than a full day in the past gives 0 or less and is rejected.
                    int daysDiff = (int)span.TotalDays;
                    daysDiff = daysDiff +1;
                    if (daysDiff <= 0) {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 93));
                        pnlOrderDetails.FoucsExpirationDate();
                        return false;
                    }
                    if (daysDiff >= 30) {
                        ShowMessageBox(TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 45));
                        pnlOrderDetails.FoucsExpirationDate();
                        return false;
                    }
                }

                return true;
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
            return false;
        }

        /// <summary>
        /// The price must be an exact multiple of the panel's step: 10.05 with 0.05 passes, 10.07
        /// fails.
        /// </summary>
        private bool IsValidPriceAccordingToTick() {
            decimal price = pnlOrderDetails.OrderPrice;
            decimal tickSize = pnlOrderDetails.OrderPriceStep;
            return (price % tickSize == 0);
        }

        /// <summary>
        /// Clearing the quantities uses false as the second argument, unlike the user-driven
        /// updates. The price is then refreshed, and it is overwritten only when resetPrice is true
        /// or the price is 0.
        /// </summary>
        private void ResetValues(bool resetPrice, bool resetQuantity) {
            resetPriceOnUpdate = resetPrice;

            if (resetQuantity) {
                pnlOrderDetails.UpdateOrderQuantity(0, false);
                pnlOrderDetails.UpdateOrderDisclosedQuantity(0, false);
            }

            UpdateCurrentPrice();
        }

        /// <summary>
        /// Disables the controls that could change or resend the order while a request runs. Every
        /// request path ends with ExitLoadingState, which reverses each of these steps.
        /// </summary>
        public void StartLoadingState() {
            btnSend.Enabled = false;
            pnlOrderDetails.Enabled = false;
            pnlOrderType.Enabled = false;
            autoHideToolbar.Enabled = false;
            pnlOrderDetails.ShowLoadingImage();
        }

        public void ExitLoadingState() {
            btnSend.Enabled = true;
            pnlOrderDetails.Enabled = true;
            pnlOrderType.Enabled = true;
            autoHideToolbar.Enabled = true;
            pnlOrderDetails.HideLoadingImage();
        }

        /// <summary>
        /// Walks the details panel's direct children, looking inside plain panels and the validity
        /// control, and asks composite controls whether they are focused. Then it checks the search
        /// box and the send button. Returns null when none has focus, in which case Tab focuses the
        /// quantity.
        /// </summary>
        private Control GetFocusedControl() {
            foreach (Control control in pnlOrderDetails.Controls) {

                if (control is Panel) {
                    foreach (Control item in control.Controls) {
                        if (item.Visible && item.Enabled && item.Enabled && item.Focused) {
                            return item;
                        }
                    }
                    continue;
                }

                if (control is OrderPortfolioControl) {
                    OrderPortfolioControl ctr = (OrderPortfolioControl)control;
                    if (control.Enabled && ctr.IsFocused()) {
                        return control;
                    }
                    continue;
                }

                if (control is OrderValidityControl<NordevioOrderExpirationType>) {
                    foreach (Control item in control.Controls) {
                        if (item.Visible && item.Enabled) {
                            if (item is FlatDatePicker) {
                                if (item.Focused) {
                                    return item;
                                }
                            } else if (item is RightLeftSelectorControl<NordevioOrderExpirationType>) {
                                RightLeftSelectorControl<NordevioOrderExpirationType> ctr = (RightLeftSelectorControl<NordevioOrderExpirationType>)item;
                                if (item.Enabled && ctr.IsFocused()) {
                                    return item;
                                }
                            }
                        }
                    }
                    continue;
                }

                if ((control is OrderQuantitySelectorControl)) {
                    OrderQuantitySelectorControl ctr = (OrderQuantitySelectorControl)control;
                    if (control.Enabled && ctr.IsFocused()) {
                        return control;
                    }
                    continue;
                }

                if ((control is OrderTypeControl<NordevioOrderExecutionType>)) {
                    OrderTypeControl<NordevioOrderExecutionType> ctr = (OrderTypeControl<NordevioOrderExecutionType>)control;
                    if (control.Enabled && ctr.IsFocused()) {
                        return control;
                    }
                    continue;
                }

                if (control is OrderDisclosedQuantitySelectorControl) {
                    OrderDisclosedQuantitySelectorControl ctr = (OrderDisclosedQuantitySelectorControl)control;
                    if (control.Enabled && ctr.IsFocused()) {
                        return control;
                    }
                    continue;
                }

                if (control is OrderPriceSelectorControl) {
                    OrderPriceSelectorControl ctr = (OrderPriceSelectorControl)control;
                    if (control.Enabled && ctr.IsFocused()) {
                        return control;
                    }
                    continue;
                }

                if (control.Enabled && control.Focused) {
                    return control;
                }
            }

            if (companySearchTextBox.ContainsFocus) {
                return companySearchTextBox;
            }

            if (btnSend.Focused) {
                return btnSend;
            }

            return null;
        }

        /// <summary>
        /// Collects the visible, enabled stops and sorts them by on-screen position through
        /// GetControlKey, then moves one step forward or back with wrap-around. If the current
        /// control is not in the list, IndexOfKey gives -1, so forward lands on the first stop and
        /// backward wraps to the last.
        /// </summary>
        private void SetFocusToControl(Control curFocusedControl, bool lookBackWard) {
            SortedList<int, Control> list = new SortedList<int, Control>();

            foreach (Control control in pnlOrderDetails.Controls) {
                if (!control.Visible || !control.Enabled) {
                    continue;
                }
                if (control is Panel) {
                    foreach (Control item in control.Controls) {
                        if (item.Visible && item.Enabled && item.Enabled && item.Focused) {
                            list.Add(GetControlKey(item), item);
                        }
                    }
                    continue;
                }

                if (control is OrderValidityControl<NordevioOrderExpirationType>) {
                    foreach (Control item in control.Controls) {
                        if (item.Visible && item.Enabled) {
                            if (item is FlatDatePicker) {
                                list.Add(GetControlKey(item), item);
                            }
                            if (item is RightLeftSelectorControl<NordevioOrderExpirationType>) {
                                list.Add(GetControlKey(item), item);
                            }
                        }
                    }
                    continue;
                }

                if (control is OrderPortfolioControl) {
                    list.Add(GetControlKey(control), control);
                }

                if (control is OrderTypeControl<NordevioOrderExecutionType>) {
                    list.Add(GetControlKey(control), control);
                }

                if (control is OrderQuantitySelectorControl) {
                    list.Add(GetControlKey(control), control);
                }

                if (control is OrderPriceSelectorControl) {
                    list.Add(GetControlKey(control), control);
                }

                if (control is OrderDisclosedQuantitySelectorControl) {
                    list.Add(GetControlKey(control), control);
                }

                if (control is CustomComboBox) {
                    list.Add(GetControlKey(control), control);
                }
            }

            // The search box is a stop only outside edit mode, where the toolbar is shown; the
            // send button is always one.
            if (!InEditMode) {
                list.Add(GetControlKey(companySearchTextBox), companySearchTextBox);
            }
            list.Add(GetControlKey(btnSend), btnSend);

            int key = list.IndexOfKey(GetControlKey(curFocusedControl));
            if (lookBackWard) {
                key = key - 1;
            } else {
                key = key + 1;
            }

            if (key < 0) {
                key = list.Count - 1;
            }

            if (key >= list.Count) {
                key = 0;
            }

            Control newControl = list.Values[key];
            newControl.Focus();

            btnSend.Invalidate();

            if (newControl is FenvoVo.CustomControls.CustomNumericUpDown) {
                ((FenvoVo.CustomControls.CustomNumericUpDown)newControl).SelectAllText();
            }
        }

        /// <summary>
        /// Sorts row first, then column, by packing screen coordinates as Y × 100000 + X; a control
        /// at screen point (30, 200) gets 20,000,030. In Arabic, X is mirrored within the parent,
        /// so the walk runs from right to left.
        /// </summary>
        private int GetControlKey(Control ctr) {
            Point location = ctr.Location;
            if (Common.GlobalFlags.IsArabic) {
                location.X = ctr.Parent.Width - ctr.Width - location.X;
            }
            location = ctr.Parent.PointToScreen(location);
            return (location.Y * 100000) + location.X;
        }

        private void ShowMessageBox(string message) {
            try {
                WarningMessageBoxParams parameters = new WarningMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(ags.iie0JNxgVn, 0), "", message);
                MessageBoxService.ShowMessageBox(parameters, this, false);
            } catch (Exception exception) {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Does nothing without a live handle. In edit mode the host is asked through
        /// CloseRequested. A floating screen closes its FloatWindow, two parents up, and a docked
        /// one closes through DockHandler.
        /// </summary>
        public void CloseScreen() {
            if (!IsHandleCreated || IsDisposed) {
                return;
            }

            if (InEditMode) {
                if (CloseRequested != null) {
                    CloseRequested(this, null);
                }
                return;
            }

            if (IsFloat) {
                ((TickerChartDocking.Docking.FloatWindow)Parent.Parent).Close();
            } else {
                DockHandler.Close();
            }
        }

        /// <summary>
        /// Undoes the three registrations from the constructor. Shared tooltip handlers are
        /// detached only if this screen still owns them, since another screen may have taken them
        /// over.
        /// </summary>
        public void HandleFormDisposed() {
            NordevioService.Instance.UnRegisterBuyAndSellScreen(this);
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            MarketDepthTopicService.Instance.UnRegisterSubscriber(this);
            if (buyQuantityToolTipOwner == this) {
                BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                buyQuantityToolTipOwner = null;
            }
            if (priceToolTipOwner == this) {
                OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
                priceToolTipOwner = null;
            }
        }

        /// <summary>
        /// Copies each changed field present in the update into realTimeData and refreshes the
        /// three display panels once when any of them changed. A change to one particular field
        /// also triggers UpdateCurrentPrice, which may replace the order price.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update) {
            bool updateUI = false;

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.LastTradePrice = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.ChangeValue = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.ChangePercentValue = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.AskPrice = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.AskVolume = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.BidPrice = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.BidVolume = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                // Maximum and minimum prices keep both the numeric value, for range checks, and
                // the formatted text, for display.
                realTimeData.MaxPrice = (decimal)update.ChangedData[ags.iie0JNxgVn].DoubleValue;
                realTimeData.FormattedMaxPrice = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                realTimeData.MinPrice = (decimal)update.ChangedData[ags.iie0JNxgVn].DoubleValue;
                realTimeData.FormattedMinPrice = update.ChangedData[ags.iie0JNxgVn].FormattedValue;
                updateUI = true;
            }

            if (updateUI) {
                pnlOrderInfoHeader.UpdateData(realTimeData);
                pnlOrderType.UpdateData(realTimeData);
                pnlCompanyMarketDepth.UpdateData(realTimeData);
            }

            if (update.ChangedData.ContainsKey(ags.iie0JNxgVn)) {
                UpdateCurrentPrice();
            }
        }

        #region IQuotesSubscriber

        /// <summary>
        /// Requests quotes only when FullSymbol carries a market abbreviation; otherwise it returns
        /// an empty set.
        /// </summary>
        public HashSet<string> QuoteSymbols() {
            if (!string.IsNullOrEmpty(Common.StringSearchUtil.GetMarketAbrvFromSymbol(FullSymbol))) {
                HashSet<string> list = new HashSet<string>();
                list.Add(FullSymbol);
                return list;
            }
            return new HashSet<string>();
        }

        /// <summary>
        /// Names the real-time fields to subscribe to. HandleQuoteMessage reads these same names
        /// from ChangedData.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns() {
            HashSet<string> columns = new HashSet<string>();
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            columns.Add(ags.iie0JNxgVn);
            return columns;
        }

        public string QuoteFilterID() {
            return ags.iie0JNxgVn;
        }

        /// <summary>
        /// Updates may cover several symbols, so only those whose company symbol equals FullSymbol
        /// are applied, and nothing is applied once the window is gone.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates) {
            if (IsDisposed || !IsHandleCreated) {
                return;
            }

            foreach (QuoteMessage update in updates) {
                if (update.CompanyInfo != null && update.CompanyInfo.Symbol == FullSymbol) {
                    HandleQuoteMessage(update);
                }
            }
        }

        #endregion IQuotesSubscriber

        #region IMarketDepthSubscriber

        /// <summary>
        /// Returns null, meaning no depth subscription, when FullSymbol has no market abbreviation.
        /// </summary>
        public string MarketDepthSymbol() {
            if (!string.IsNullOrEmpty(Common.StringSearchUtil.GetMarketAbrvFromSymbol(FullSymbol))) {
                return FullSymbol;
            }
            return null;
        }

        public Common.MarketDepth.MarketDepthType MarketDepthType() {
            return screenProperties.MarketDepthType;
        }

        /// <summary>
        /// Updates without a company, or for another symbol, are logged locally and dropped. A
        /// matching update replaces the whole depth snapshot in realTimeData.
        /// </summary>
        public void PushMarketDepthUpdates(MarketDepthMessage update) {
            if (IsDisposed || !IsHandleCreated) {
                return;
            }

            if (update.FullData.Company == null) {
                string companyNullMessage = (string.Format(ags.iie0JNxgVn, Name, FullSymbol));
                Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(companyNullMessage);
                return;
            }

            if (update.FullData.Company.Symbol != FullSymbol) {
                string ignoreMessage = (string.Format(ags.iie0JNxgVn, Name, FullSymbol, update.FullData.Company.Symbol));
                Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(ignoreMessage);
                return;
            }

            realTimeData.MarketDepth = update.FullData;
            pnlCompanyMarketDepth.UpdateData(realTimeData);
        }

        #endregion IMarketDepthSubscriber
    }
}
