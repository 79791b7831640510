/*
 * Runs a dockable order-entry screen that builds a buy or sell order from child panels, checks it
 * and sends it through TalsaTroService on a background thread. The properties object is the state
 * the whole screen shares: handlers write into it and then call BuildUI to lay out the panels and
 * size the window, and UpdateOrderInfoFromFields copies the field values back before checking,
 * sending or saving. Quote and market depth pushes fill a TradingRealTimeData snapshot for the
 * current symbol, which the summary panels and the default-price logic read. The constructor must
 * create the toolbar and panels before it assigns Properties. HandleFormDisposed undoes the four
 * service registrations and any static tooltip hookup made here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.TalsaTro;
using ObtaRia;
using TickerChartLive_Properties;
using AutoHideToolbar = FenvoVo.AutoHideToolbar;
using CustomControls = FenvoVo.CustomControls;
using Menu = FenvoVo.Menu;

namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    public partial class TalsaTroBuyAndSellScreen : BrokerDockContent, IScreen, ITalsaTroBuyAndSellScreen, Services.Quotes.IQuotesSubscriber, Services.MarketDepth.IMarketDepthSubscriber, Services.MarketSummary.IMarketSummarySubscriber
    {
        /// <summary>
        /// The accounts list that the buy and sell dialog locks; the screen takes its portfolio from its
        /// properties.
        /// </summary>
        internal ComboBox dropDownAccountsList = new ComboBox();

        #region Private Data Members

        /// <summary>
        /// The live settings and order object of this screen. Handlers change it in place, and
        /// GetProperties hands back this same instance. CloneScreen and the properties dialog
        /// therefore pass it through CloneProperties before they work on it.
        /// </summary>
        private clsTalsaTroBuySellProperties properties;

        /// <summary>
        /// Set once in the constructor. When true, the screen shows a close button and a company
        /// header instead of the toolbar and side selector, sends through EditOrderOnThisThread,
        /// and leaves closing to the host through CloseRequested.
        /// </summary>
        private bool inEditMode;

        /// <summary>
        /// True from construction until the Shown event. While it is set, dock state changes do not
        /// rebuild the layout, and portfolio or symbol changes skip fetching free quantity and
        /// purchase power, because the Load handler fetches them once.
        /// </summary>
        private bool needToFocusWindows;

        internal InnerButton btnCloseWindow;
        internal AutoHideToolbar.CustomAutoHideToolbar toolbarFlat;
        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlMainContainer;
        /// <summary>
        /// The side selector is only added to the layout in new-order mode. BuildUI still sets its
        /// side from properties in both modes, so UpdateOrderInfoFromFields reads the correct side
        /// even when the selector is hidden.
        /// </summary>
        internal TalsaTroBuyAndSellPriceVolumeControl pnlOrderType;
        internal TalsaTroBuyAndSellCompanyInfoControl pnlCompanyInfo;
        internal Controls.Trading.Common.TradingCompanySummaryControl.TradingCompanySummaryControl pnlCompanySummary;
        internal TalsaTroOrderDetailsControl pnlOrderDetails;
        internal TalsaTroBuyAndSellSendButtonControl pnlSendButton;
        internal PopupMessageContainerControl pnlPopupMessageContainer;
        internal AutoHideToolbar.FlatAutoHideToolbarItem TBI_Settings;
        private Menu.ContextMenu.FlatContextMenuSubItem autHide_KeepWindowOpened;
        internal Menu.ContextMenu.FlatContextMenuSubItem autHide_ShowDetailedCompanySummary;
        internal Menu.ContextMenu.FlatContextMenuSubItem autHide_ShowMarketDepth;
        internal Menu.ContextMenu.FlatContextMenuSubItem autHide_ShowAdvancedOptions;
        internal AutoHideToolbar.FlatAutoHideToolbarSeprator FlatAutoHideToolbarSeprator1;
        internal FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl TBI_InputBox;
        internal Menu.ContextMenu.FlatContextMenuSubItem autHide_Properties;

        /// <summary>
        /// Reference price that PriceChanged compares the entered price against when the market
        /// tick size at that level differs from the field step.
        /// </summary>
        private decimal currentMinPrice;
        /// <summary>
        /// Set on KeyDown and cleared on KeyUp. Repeated KeyDown events while Enter is held down
        /// therefore send at most one order.
        /// </summary>
        private bool keyPressed;
        private Common.AsyncWorker.clsRequestInfo asyncStatus;
        private IContainer components;

        /// <summary>
        /// One-shot price handed in through SuggestedPrice. The next time UpdateCurrentPrice
        /// reloads the price, it uses this value instead of the service default and then resets it
        /// to zero, so zero means no suggestion is pending.
        /// </summary>
        private double suggestedPrice;
        /// <summary>
        /// Marks the price field for a refill from the default or suggested price.
        /// UpdateRealTimeData sets it after a symbol change in new-order mode, and ResetValues sets
        /// it when asked to reset the price. UpdateCurrentPrice reads it and then clears it.
        /// </summary>
        private bool needToReloadStep;

        /// <summary>
        /// Quote and depth snapshot for the current symbol. UpdateRealTimeData replaces it with a
        /// new instance on each symbol change, so values from the previous symbol do not carry
        /// over. It is null until a symbol resolves, which UpdatePriceRangeAndStep checks for.
        /// </summary>
        private TradingRealTimeData realTimeData;
        /// <summary>
        /// These two fields are static because the quantity and price tooltips are single shared
        /// instances. They record which screen is currently subscribed to each tooltip, so the next
        /// screen that opens a tooltip can detach the previous screen's handlers first.
        /// </summary>
        private static TalsaTroBuyAndSellScreen quantityToolTipScreen;
        private static TalsaTroBuyAndSellScreen priceToolTipScreen;

        #endregion

        #region Public Properties

        public override ScreenType Type
        {
            get { return ScreenType.TalsaTroBuyAndSell; }
        }

        public override Size DefaultSize
        {
            // Fixed starting size. BuildUI later sets the height from the laid-out panels once the
            // window floats or is about to float.
            get { return new Size(303, 750); }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType
        {
            get { return Trader.TalsaTro; }
        }

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            // Both checks must pass: the user must be authorized for the buy-and-sell feature, and
            // opening one more screen of this type must not exceed the open-screen limit.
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

        protected override string GetPersistString()
        {
            // The key is the runtime type's full name, a colon and this window's GUID. Two
            // instances of this screen therefore always get different keys.
            return GetType() + ":" + WindowGUID;
        }
        #endregion

        private string GetWindowTitle()
        {
            // With no order info or no symbol, the title is the default header plus the generic
            // order-window text. Otherwise the suffix is the translated order side.
            if ((properties == null) || (properties.OrderInfo == null) || string.IsNullOrEmpty(properties.OrderInfo.Symbol))
            {
                return string.Format("{0} / {1}", Services.TextTranslation.TcTextTranslation.ArabizingFormText(ScreenNameConstants.BuyAndSellScreenDefaultHeader, 1), FormMessageConstants.OrderWindowTitle.ArabizingFormText(0));
            }

            string side = TalsaTroService.TranslateOrderSide(properties.OrderInfo.Side);
            return string.Format("{0} / {1}", Services.TextTranslation.TcTextTranslation.ArabizingFormText(ScreenNameConstants.BuyAndSellScreenDefaultHeader, 1), side);
        }

        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartDockContent.CompanyWindowTitleInfo titleInfo = new TickerChartDockContent.CompanyWindowTitleInfo();
            titleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(CustomTitle);

            // A custom title set by the user takes precedence. Only when it is empty does the
            // title show the company of the order symbol, followed by the header and side text
            // from GetWindowTitle.
            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(properties.OrderInfo.Symbol);
                titleInfo.TitleEndExtraParams.Add(new TickerChartDocking.Docking.WindowTitleTextItem(GetWindowTitle()));
            }

            return titleInfo;
        }

        public TalsaTroOrderSide Side
        {
            // Reads the side from the side selector rather than from properties; BuildUI keeps the
            // two in step.
            get
            {
                return pnlOrderType.OrderSide;
            }
        }

        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsTalsaTroBuySellProperties)value);
            }
        }

        /// <summary>
        /// Syncs the current field values and tab state into properties before returning it.
        /// Persisted or cloned settings therefore include a price and quantity that were typed but
        /// not yet sent.
        /// </summary>
        private clsTalsaTroBuySellProperties GetProperties()
        {
            properties.WindowGUID = WindowGUID;
            UpdateOrderInfoFromFields();
            GetTabProperties(properties);

            // Common Properties
            properties.AutoLink = AutoLink;
            return properties;
        }

        /// <summary>
        /// Adopts the given object as the screen's state without copying it. The portfolio id goes
        /// through InvalidatePortfolioId, and after the portfolio list is refilled the id that
        /// FillPortfolios returns replaces it. Symbol data is loaded before SetOrderInfo pushes
        /// price and quantity into the fields and rebuilds the layout.
        /// </summary>
        private void SetProperties(clsTalsaTroBuySellProperties lProperties)
        {
            properties = lProperties;
            properties.PortfolioId = TalsaTroService.Instance.InvalidatePortfolioId(properties.PortfolioId);
            UpdateRealTimeData(properties.OrderInfo.Symbol);
            properties.PortfolioId = pnlOrderDetails.FillPortfolios(properties.PortfolioId);
            AutoLink = properties.AutoLink;

            SetTabProperties(properties);

            SetOrderInfo();
        }

        /// <summary>
        /// Copies only the five behaviour and display flags. Order details, portfolio and market
        /// depth type stay as they are. It then rebuilds with a height update so that panels
        /// toggled on or off fit the window.
        /// </summary>
        public void LoadDefault(clsTalsaTroBuySellProperties lProperties)
        {
            properties.KeepWindowOpenedAfterSendingOrder = lProperties.KeepWindowOpenedAfterSendingOrder;
            properties.FastOrderWithNoConfirmation = lProperties.FastOrderWithNoConfirmation;
            properties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;
            properties.ShowDetailedCompanySummary = lProperties.ShowDetailedCompanySummary;
            properties.ShowMarketDepth = lProperties.ShowMarketDepth;

            BuildUI(true);
        }

        public bool InEditMode
        {
            get { return inEditMode; }
            private set { inEditMode = value; }
        }

        #region Constructors

        public TalsaTroBuyAndSellScreen() : this(null) { }

        public TalsaTroBuyAndSellScreen(string defaultPortfolioId) : this(defaultPortfolioId, false) { }

        /// <summary>
        /// editMode is stored before Constructor runs because InitDesigner decides which controls
        /// to add based on it.
        /// </summary>
        public TalsaTroBuyAndSellScreen(string portfolioId, bool editMode)
        {
            InEditMode = editMode;
            Constructor(portfolioId);
        }

        private void Constructor(string portfolioId)
        {
            BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            needToFocusWindows = true;

            TalsaTroService.Instance.RegisterBuyAndSellScreen(this);
            Services.MarketSummary.MarketSummaryTopicService.Instance.RegisterSubscriber(this);

            // Starts from the saved default settings for this screen type, then replaces the
            // portfolio with the one passed in, which may be null.
            properties = (clsTalsaTroBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsTalsaTroBuySellProperties));
            properties.PortfolioId = portfolioId;

            // The order matters: the toolbar and panels must exist before InitDesigner adds them,
            // and before the portfolios are filled and Properties is assigned, because
            // SetProperties reads and writes those panels.
            InitializeComponent();
            InitFlatToolbar();
            InitDesigner();
            SetControlsDirection();

            properties.PortfolioId = pnlOrderDetails.FillPortfolios(properties.PortfolioId);
            // Assigning through the property runs SetProperties, which loads the symbol data and
            // lays out the screen.
            Properties = properties;

            Toolbar = toolbarFlat;

            // Registration happens after Properties is set, so QuoteSymbols and MarketDepthSymbol
            // already return the loaded symbol when the services ask for it.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            Services.MarketDepth.MarketDepthTopicService.Instance.RegisterSubscriber(this);

            Load += TalsaTroBuyAndSellScreen_Load;
            Shown += TalsaTroBuyAndSellScreen_Shown;
            DockStateChanged += OnDockStateChanged;

            Disposed += TalsaTroBuyAndSellScreen_Disposed;

            // KeyPreview lets the form receive key events before the focused child control does,
            // so KeyDown can send the order from any field.
            KeyPreview = true;
            KeyDown += TalsaTroBuyAndSellScreen_KeyDown;
            KeyUp += TalsaTroBuyAndSellScreen_KeyUp;
        }

        private void InitDesigner()
        {
            // Window controls
            btnCloseWindow = new InnerButton();
            pnlMainContainer = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();

            pnlCompanyInfo = new TalsaTroBuyAndSellCompanyInfoControl();
            pnlCompanySummary = new Controls.Trading.Common.TradingCompanySummaryControl.TradingCompanySummaryControl();
            pnlOrderType = new TalsaTroBuyAndSellPriceVolumeControl();
            pnlOrderDetails = new TalsaTroOrderDetailsControl(this);
            pnlSendButton = new TalsaTroBuyAndSellSendButtonControl();

            pnlPopupMessageContainer = new PopupMessageContainerControl();

            SuspendLayout();

            #region Toolbar

            // Placed 50 pixels in from the right edge of the width the form has at this point. It
            // is only added to the layout in edit mode.
            btnCloseWindow.Location = new Point(Width - 50, 10);
            btnCloseWindow.Size = new Size(40, 40);
            btnCloseWindow.Click += btnCloseWindow_Click;
            btnCloseWindow.InactiveImage = Common.DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.TalsaTro_Close, 0.5F);
            btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.TalsaTro_Close;
            btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.TalsaTro_Close;
            btnCloseWindow.BackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Form_BackColor;

            #endregion

            #region Company Info

            // Holds the inline success message that OnConfirmOrder shows through ShowOnForm. It is
            // not added to the container here.
            pnlPopupMessageContainer.Height = 40;

            pnlCompanyInfo.BackColor = Color.Transparent;
            pnlCompanyInfo.Location = new Point(0, 0);
            pnlCompanyInfo.Height = 65;
            pnlCompanyInfo.Dock = DockStyle.Top;
            pnlCompanyInfo.BackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Form_BackColor;

            #endregion

            #region Symbol Summary

            pnlCompanySummary.Location = new Point(5, 10);
            // These summary-panel events write back into properties or the order fields; each
            // handler rebuilds the layout where visibility changes.
            pnlCompanySummary.CompanySummaryExtraDataUpdated += CompanySummaryControl_ColumnsSummaryExtraDataRequested;
            pnlCompanySummary.ExtraMarketDepthVisiblityChanged += CompanySummaryControl_ExtraMarketDepthVisiblityChanged;
            pnlCompanySummary.MarketDepthSelectedLevelChanged += CompanySummaryControl_MarketDepthSelectedLevelChanged;
            pnlCompanySummary.PriceValueSelected += CompanySummaryControl_PriceValueChosed;
            pnlCompanySummary.OrderQuantityChanged += CompanySummaryControl_OrderQuantityChanged;
            pnlCompanySummary.MarketDepthTypeChanged += CompanySummaryControl_MarketDepthTypeChanged;

            // Container
            pnlMainContainer.BackColor = Color.Transparent;
            pnlMainContainer.Dock = DockStyle.Fill;
            pnlMainContainer.SizeChanged += TalsaTroBuyAndSellScreen_Resize;

            #endregion

            #region Order Type

            // Initial stacking with 5-pixel gaps. BuildUI recomputes every Top value on each
            // rebuild, so these positions only apply until the first rebuild.
            pnlOrderType.Location = new Point(5, pnlCompanySummary.Bottom + 5);
            pnlOrderType.Size = new Size(pnlMainContainer.Width, 35);
            pnlOrderType.OrderTypeChanged += pnlOrderType_TypeChanged;
            pnlOrderType.TabStop = false;

            #endregion

            #region Order Details

            pnlOrderDetails.BackColor = Color.Transparent;
            pnlOrderDetails.Location = new Point(5, pnlOrderType.Bottom + 5);
            pnlOrderDetails.Width = pnlMainContainer.Width - 10;
            // Details-panel events cover portfolio, validity, price, quantity, the calculator and
            // tooltip requests. Each handler updates properties or the order value, and calls
            // BuildUI where the layout can change.
            pnlOrderDetails.PortfolioChanged += PortfolioChanged;
            pnlOrderDetails.OrderValidityTypeChanged += OrderValidityTypeChanged;
            pnlOrderDetails.OrderValidityExpiryDateChanged += OrderValidityExpiryDateChanged;
            pnlOrderDetails.PriceChanged += PriceChanged;
            pnlOrderDetails.QuantityChanged += QuantityChanged;
            pnlOrderDetails.DisclosedQuantityChanged += DisclosedQuantityChanged;
            pnlOrderDetails.CalculatorClicked += imgQytCalc_Click;
            pnlOrderDetails.OrderTypeChanged += pnlOrderType_ExecutionTypeChanged;
            pnlOrderDetails.PriceToolTipRequested += PnlOrderDetails_PriceToolTipRequested;
            pnlOrderDetails.ShowAdvanceOptionsClicked += btnShowAdvancedOptions_Click;
            pnlOrderDetails.HideAdvanceOptionsClicked += btnHideAdvancedOptions_Click;

            #endregion

            #region Send Order

            pnlSendButton.Location = new Point(5, pnlOrderDetails.Bottom + 5);
            pnlSendButton.Size = new Size(Width - 10, 50);
            pnlSendButton.TabStop = false;
            // Clicks land on the button's inner content container, which is wired to the same
            // btnSend_Click that the Enter key path in KeyDown calls.
            pnlSendButton.ContentContainer.Click += btnSend_Click;

            #endregion

            #region Screen Container Controls

            pnlMainContainer.Controls.Add(pnlCompanySummary);
            pnlMainContainer.Controls.Add(pnlOrderDetails);
            pnlMainContainer.Controls.Add(pnlSendButton);
            Controls.Add(pnlMainContainer);

            // Edit mode puts the close button and company header inside the container and has no
            // toolbar or side selector. New-order mode adds the symbol toolbar to the form and the
            // side selector to the container.
            if (InEditMode)
            {
                pnlMainContainer.Controls.Add(btnCloseWindow);
                pnlMainContainer.Controls.Add(pnlCompanyInfo);
            }
            else
            {
                Controls.Add(toolbarFlat);
                pnlMainContainer.Controls.Add(pnlOrderType);
            }
            #endregion

            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            // Only an Arabic UI switches the form to right-to-left. GetControlKey mirrors X
            // positions to match, so tabbing follows the visual order.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
        }

        #region Flat Toolbar

        private void InitFlatToolbar()
        {
            toolbarFlat = new AutoHideToolbar.CustomAutoHideToolbar();
            toolbarFlat.Dock = DockStyle.Top;
            toolbarFlat.Location = new Point(0, 0);
            toolbarFlat.Padding = new Padding(5);
            toolbarFlat.Size = new Size(544, 30);
            toolbarFlat.TabIndex = 0;
            toolbarFlat.TabStop = true;

            if (GlobalFlags.IsArabic)
            {
                toolbarFlat.RightToLeft = RightToLeft.Yes;
            }

            #region Settings

            TBI_Settings = new AutoHideToolbar.FlatAutoHideToolbarItem();
            TBI_Settings.ItemText = FormMessageConstants.Settings.ArabizingFormText(6);
            TBI_Settings.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            TBI_Settings.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            TBI_Settings.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;
            TBI_Settings.TabStop = false;
            TBI_Settings.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // The menu's check images and enabled states are refreshed just before it opens,
            // through AutoHideToolBar_Settings_BeforeShow, so they match properties at that
            // moment.
            TBI_Settings.ItemBeforePopUpShow = AutoHideToolBar_Settings_BeforeShow;
            toolbarFlat.Controls.Add(TBI_Settings);

            autHide_KeepWindowOpened = new Menu.ContextMenu.FlatContextMenuSubItem();
            autHide_KeepWindowOpened.RightToLeft = TBI_Settings.RightToLeft;
            autHide_KeepWindowOpened.ItemText = FormMessageConstants.KeepWindowOpenedAfterSendingOrder.ArabizingFormText(1);
            autHide_KeepWindowOpened.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autHide_KeepWindowOpened.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            autHide_KeepWindowOpened.ItemImage = null;
            autHide_KeepWindowOpened.ItemHoverImage = null;
            autHide_KeepWindowOpened.Click += AutHideItem_KeepWindowOpened_Click;
            TBI_Settings.MenuItems.Add(autHide_KeepWindowOpened);

            autHide_ShowDetailedCompanySummary = new Menu.ContextMenu.FlatContextMenuSubItem();
            autHide_ShowDetailedCompanySummary.RightToLeft = TBI_Settings.RightToLeft;
            autHide_ShowDetailedCompanySummary.ItemText = FormMessageConstants.ShowColumnsSummary.ArabizingFormText(11);
            autHide_ShowDetailedCompanySummary.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autHide_ShowDetailedCompanySummary.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            autHide_ShowDetailedCompanySummary.ItemImage = null;
            autHide_ShowDetailedCompanySummary.ItemHoverImage = null;
            autHide_ShowDetailedCompanySummary.Click += AutHideItem_ShowDetailedCompanySummary_Click;
            TBI_Settings.MenuItems.Add(autHide_ShowDetailedCompanySummary);

            autHide_ShowMarketDepth = new Menu.ContextMenu.FlatContextMenuSubItem();
            autHide_ShowMarketDepth.RightToLeft = TBI_Settings.RightToLeft;
            autHide_ShowMarketDepth.ItemText = FormMessageConstants.ShowMarketDepth.ArabizingFormText(39);
            autHide_ShowMarketDepth.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autHide_ShowMarketDepth.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            autHide_ShowMarketDepth.ItemImage = null;
            autHide_ShowMarketDepth.ItemHoverImage = null;
            autHide_ShowMarketDepth.Click += AutHideItem_ShowMarketDepth_Click;
            TBI_Settings.MenuItems.Add(autHide_ShowMarketDepth);

            TBI_Settings.AddSeparator();

            autHide_ShowAdvancedOptions = new Menu.ContextMenu.FlatContextMenuSubItem();
            autHide_ShowAdvancedOptions.RightToLeft = TBI_Settings.RightToLeft;
            autHide_ShowAdvancedOptions.ItemText = FormMessageConstants.ShowAdvancedOptions.ArabizingFormText(2);
            autHide_ShowAdvancedOptions.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autHide_ShowAdvancedOptions.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            autHide_ShowAdvancedOptions.ItemImage = null;
            autHide_ShowAdvancedOptions.ItemHoverImage = null;
            autHide_ShowAdvancedOptions.Click += AutHideItem_ShowAdvancedOptions_Click;
            TBI_Settings.MenuItems.Add(autHide_ShowAdvancedOptions);

            TBI_Settings.AddSeparator();

            autHide_Properties = new Menu.ContextMenu.FlatContextMenuSubItem();
            autHide_Properties.RightToLeft = TBI_Settings.RightToLeft;
            autHide_Properties.ItemText = FormMessageConstants.Properties.ArabizingFormText(7);
            autHide_Properties.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autHide_Properties.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            autHide_Properties.ItemImage = ObtaRia.Main.CurrentTheme.Chart_ContextMenu_Properties;
            autHide_Properties.Click += AutHideItem_Properties_Click;
            TBI_Settings.MenuItems.Add(autHide_Properties);

            #endregion

            FlatAutoHideToolbarSeprator1 = new AutoHideToolbar.FlatAutoHideToolbarSeprator();
            FlatAutoHideToolbarSeprator1.TabStop = false;
            toolbarFlat.Controls.Add(FlatAutoHideToolbarSeprator1);

            // Symbol search box. A chosen company goes through UpdateAutoLinkScreen, which rejects
            // symbols the service does not allow to trade.
            TBI_InputBox = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.Equity);
            TBI_InputBox.IsStreched = true;

            if (GlobalFlags.IsArabic)
            {
                TBI_InputBox.RightToLeft = RightToLeft.Yes;
            }
           
            TBI_InputBox.Width = 220;
            TBI_InputBox.DefaultText = Services.TextTranslation.TcTextTranslation.ArabizingFormText(FormMessageConstants.CompanyInputBoxDefaultText, 46);
            TBI_InputBox.ItemSelected += TBI_Item_selected;
            TBI_InputBox.TabIndex = 0;

            toolbarFlat.Controls.Add(TBI_InputBox);
        }

        #endregion

        #endregion

        #region Quotes Events handling

        /// <summary>
        /// Fetches free quantity and purchase power for the starting portfolio, reloads the symbol
        /// data and pushes the order info into the fields. This runs while needToFocusWindows is
        /// still true, so UpdateRealTimeData does not repeat the position fetch.
        /// </summary>
        private void TalsaTroBuyAndSellScreen_Load(object sender, EventArgs e)
        {
            UpdateCompanyFreeQuantityAndPurchasePower(properties.PortfolioId, false);
            UpdateRealTimeData(properties.OrderInfo.Symbol);
            SetOrderInfo();
        }

        /// <summary>
        /// Clears the construction guard, so later dock changes rebuild the layout and later
        /// portfolio or symbol changes refresh the power figures. The cursor starts in the price
        /// field.
        /// </summary>
        private void TalsaTroBuyAndSellScreen_Shown(object sender, EventArgs e)
        {
            needToFocusWindows = false;
            pnlOrderDetails.FoucsOrderPrice();
        }

        /// <summary>
        /// Sizes each panel to the form width less 10 pixels, also subtracting the scrollbar width
        /// when the content runs past the visible area. Example: a width of 303 with a 17-pixel
        /// scrollbar gives 303 - 17 - 10 = 276 per panel.
        /// </summary>
        private void TalsaTroBuyAndSellScreen_Resize(object sender, EventArgs e)
        {
            int controlWidth = Width;

            if (IsVerticalScrollNeeded())
            {
                controlWidth -= pnlMainContainer.VerticalScroll.Width;
            }

            pnlCompanyInfo.Width = controlWidth - 10;
            pnlCompanySummary.Width = controlWidth - 10;
            pnlOrderDetails.Width = controlWidth - 10;
            pnlSendButton.Width = controlWidth - 10;
            pnlOrderType.Width = controlWidth - 10;
            pnlMainContainer.ContentContainer.Refresh();
        }

        /// <summary>
        /// Content overflows when the send button's bottom, plus the current scroll offset, is
        /// below the container's height. Example: scroll 0, button bottom 700 and container height
        /// 650 give 700 &gt; 650, so the scrollbar width is subtracted.
        /// </summary>
        private bool IsVerticalScrollNeeded()
        {
            var verticalValue = pnlMainContainer.VerticalScroll.Value;
            var sendButtonBottom = verticalValue + pnlSendButton.Bounds.Bottom;
            return sendButtonBottom > pnlMainContainer.Bounds.Height;
        }

        /// <summary>
        /// Relays out without changing the height after a dock or float switch. It skips this
        /// before the first Show, while the screen is closing, and once the handle is gone, because
        /// BuildUI touches child controls and parent windows.
        /// </summary>
        private void OnDockStateChanged(object sender, EventArgs eventArgs)
        {
            if (needToFocusWindows)
            {
                return;
            }

            if (IsClosing)
            {
                return;
            }

            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            BuildUI(false);
        }

        private void TalsaTroBuyAndSellScreen_Disposed(object sender, EventArgs e)
        {
            HandleFormDisposed();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Stores the newly selected portfolio. After the first Show, it also refreshes free
        /// quantity and purchase power for that portfolio.
        /// </summary>
        private void PortfolioChanged()
        {
            string portfolio = pnlOrderDetails.SelectedPortfolio;
            properties.PortfolioId = portfolio;

            if (!needToFocusWindows)
            {
                UpdateCompanyFreeQuantityAndPurchasePower(portfolio, false);
            }
        }

        private void OrderValidityTypeChanged(object sender, FenvoVo.CustomControls.RightLeftSelector.ItemValueChangedEventArgs<TalsaTroTimeParameterType> e)
        {
            // The validity choice is written directly to properties, and the rebuild lets the
            // details panel lay itself out again from properties with a height update.
            properties.OrderInfo.TimeParameterType = e.Item.Value;
            BuildUI(true);
        }

        private void OrderValidityExpiryDateChanged(object sender, EventArgs e)
        {
            properties.OrderInfo.ExpiryDate = pnlOrderDetails.OrderExpirationDate;
            BuildUI(true);
        }

        /// <summary>
        /// When the change did not come from typing, the price is snapped down onto the field's
        /// step by cutting off the remainder. For example, 10.37 with step 0.05 leaves 10.37 % 0.05
        /// = 0.02 and becomes 10.35. While the user types, only the range, step and order value are
        /// refreshed, so partial input is left untouched.
        /// </summary>
        private void PriceChanged(object sender, FenvoVo.CustomControls.ValueChangedEventArg.ValueChangedEventArgs e)
        {
            UpdatePriceRangeAndStep();

            if (!e.OnTextChange)
            {
                decimal rPrice = pnlOrderDetails.OrderPrice;
                decimal rStep = pnlOrderDetails.OrderPriceStep;
                decimal rDiv = rPrice % rStep;

                if (rDiv != decimal.Zero)
                {
                    rPrice = rPrice - rDiv;
                }

                // Special case near currentMinPrice. When the market tick size at that level
                // differs from the field step and the entered price is exactly one market tick
                // below it, the price becomes one field step below instead. Example:
                // currentMinPrice 10.00, tick 0.05, step 0.01 and price 9.95 give 9.99.
                decimal tickerStep = (decimal)Services.Market.MarketTickSize.Instance.GetTickSize(Services.Trading.BrokersController.TraderAuthorizedMarketAbrv, (double)currentMinPrice);
                if (tickerStep != rStep && Math.Abs(currentMinPrice - pnlOrderDetails.OrderPrice) == tickerStep)
                {
                    if (pnlOrderDetails.OrderPrice < currentMinPrice)
                    {
                        rPrice = currentMinPrice - rStep;
                    }
                }

                ManualUpdateNumPrice(rPrice);
            }

            UpdateOrderValue();
        }

        /// <summary>
        /// Writes the price with PriceChanged detached, so the write does not re-enter PriceChanged
        /// and snap again. The handler is reattached immediately afterwards.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            pnlOrderDetails.PriceChanged -= PriceChanged;
            pnlOrderDetails.UpdateOrderPrice(newValue, false);
            pnlOrderDetails.PriceChanged += PriceChanged;
        }

        /// <summary>
        /// Recomputes the order value and stores the quantity. A quantity of 50000 or more also
        /// opens the advanced options; smaller quantities leave that panel as it is.
        /// </summary>
        private void QuantityChanged(object sender, System.EventArgs e)
        {
            UpdateOrderValue();
            properties.OrderInfo.Quantity = pnlOrderDetails.SelectedQuantity;

            if (pnlOrderDetails.SelectedQuantity >= 50000)
            {
                btnShowAdvancedOptions_Click(null, null);
            }
        }

        private void DisclosedQuantityChanged(object sender, System.EventArgs e)
        {
            // Stored as entered. UpdateOrderInfoFromFields later replaces it with 0 for any price
            // type other than limit.
            properties.OrderInfo.DisclosedQuantity = pnlOrderDetails.SelectedDisclosedQuantity;
        }

        /// <summary>
        /// Opens the shared buy-quantity calculator, but only for buy orders; on the sell side the
        /// click does nothing. Fields are synced to properties first, so the tooltip receives the
        /// current portfolio, price and buying power, and the buying power serves as its maximum
        /// value.
        /// </summary>
        private void imgQytCalc_Click(decimal quantity, Control parent, Rectangle relativeBound)
        {
            UpdateOrderInfoFromFields();
            decimal price = GetPrice();
            properties.OrderInfo.PortfolioNumber = properties.PortfolioId;

            if (properties.OrderInfo.Side == TalsaTroOrderSide.BUY)
            {
                TickerChartLive.Views.ToolTips.Trading.BuyQuantityToolTip buyQuantityToolTip = TickerChartLive.Views.ToolTips.Trading.BuyQuantityToolTip.Instance;
                buyQuantityToolTip.MaxValue = pnlOrderDetails.PowerValue;
                buyQuantityToolTip.AccountID = properties.OrderInfo.PortfolioNumber;
                buyQuantityToolTip.Price = price;
                buyQuantityToolTip.Quantity = (int)quantity;
                buyQuantityToolTip.ShowMaxQuantityOption = false;

                // The tooltip is a single shared instance. The screen that opened it last is
                // detached before this one attaches, otherwise a quantity chosen in it would reach
                // both screens.
                if (quantityToolTipScreen != null)
                {
                    buyQuantityToolTip.QuantityChanged -= quantityToolTipScreen.BuyQuantityToolTip_QuantityChanged;
                    buyQuantityToolTip.CalculateQuantityRequested -= quantityToolTipScreen.BuyQuantityToolTip_CalculateQuantityRequested;
                }

                quantityToolTipScreen = this;
                buyQuantityToolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                buyQuantityToolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;
                FenvoVo.ToolTips.ToolTipService.Instance.Show(buyQuantityToolTip, parent, parent.RectangleToScreen(relativeBound));
            }
        }

        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            pnlOrderDetails.UpdateOrderQuantity(quantity, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// Converts an amount into a quantity through the service at the current effective price.
        /// With a zero price it answers 0 directly and does not call the service.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, TickerChartLive.Views.ToolTips.Trading.Common.DelegateQuantityCallBack qtyCallBack)
        {
            decimal price = GetPrice();

            if (price == decimal.Zero)
            {
                qtyCallBack(0);
                return;
            }

            qtyCallBack(TalsaTroService.Instance.CalculateQuantityByAmount(amount, price));
        }

        /// <summary>
        /// Opens the shared suggested-price tooltip, using as its step the tick size of the
        /// symbol's market at the given price. As with the quantity tooltip, only the screen that
        /// opened it most recently stays subscribed to its price changes.
        /// </summary>
        private void PnlOrderDetails_PriceToolTipRequested(decimal price, Control parent, Rectangle relativeBound)
        {
            UpdateOrderInfoFromFields();
            double stepSuggestion = Services.Market.MarketTickSize.Instance.GetTickSize(StringSearchUtil.GetMarketAbrvFromSymbol(properties.OrderInfo.Symbol), (double)price);
            properties.OrderInfo.PortfolioNumber = properties.PortfolioId;

            ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.PriceValue = price;
            ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.Step = (decimal)stepSuggestion;
            ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.CompanySymbol = properties.OrderInfo.Symbol;

            if (priceToolTipScreen != null)
            {
                ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.PriceChanged -= priceToolTipScreen.PriceToolTip_PriceChanged;
            }

            priceToolTipScreen = this;
            ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            FenvoVo.ToolTips.ToolTipService.Instance.Show(ToolTips.Trading.OrderSuggestedPriceToolTip.Instance, parent, parent.RectangleToScreen(relativeBound));
        }

        private void PriceToolTip_PriceChanged(object sender, System.EventArgs e)
        {
            pnlOrderDetails.UpdateOrderPrice(ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.PriceValue, true);
            UpdateOrderValue();
        }

        /// <summary>
        /// Stores the new price type and keeps the entered price: ResetValues(false, false) only
        /// reloads the price when it is zero. It then relays out and focuses the price field.
        /// </summary>
        private void pnlOrderType_ExecutionTypeChanged(object sender, EventArgs e)
        {
            properties.OrderInfo.PriceType = pnlOrderDetails.OrderType;

            ResetValues(false, false);
            BuildUI(true);
            pnlOrderDetails.FoucsOrderPrice();
        }

        private void btnShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            // QuantityChanged also calls this, with null arguments, once the quantity reaches
            // 50000.
            properties.ShowAdvancedOptions = true;
            BuildUI(true);
        }

        private void btnHideAdvancedOptions_Click(object sender, EventArgs e)
        {
            properties.ShowAdvancedOptions = false;
            BuildUI(true);
        }

        /// <summary>
        /// Changing side through the selector also forces a limit price type. This happens even
        /// when ChangeOrderSide finds the side unchanged and returns early.
        /// </summary>
        private void pnlOrderType_TypeChanged(object sender, System.EventArgs eventArgs)
        {
            properties.OrderInfo.PriceType = TalsaTroOrderPriceType.LIMIT;
            ChangeOrderSide(((TalsaTroBuyAndSellPriceVolumeControl)sender).OrderSide);
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            // Fast orders skip the confirmation dialog. Both paths check the order before anything
            // is sent.
            if (properties.FastOrderWithNoConfirmation)
            {
                ConfirmOrder();
            }
            else
            {
                PreConfirmOrder();
            }
        }

        private void TalsaTroBuyAndSellScreen_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the first KeyDown of a press is handled. Enter sends the order unless focus is
            // in the symbol box or the send button is disabled, which is the case while
            // StartLoadingState is in effect.
            if (keyPressed)
            {
                return;
            }

            keyPressed = true;

            if (e.KeyCode == Keys.Enter)
            {
                if (TBI_InputBox.ContainsFocus || !pnlSendButton.Enabled)
                {
                    return;
                }

                btnSend_Click(null, null);
            }
        }

        private void TalsaTroBuyAndSellScreen_KeyUp(object sender, KeyEventArgs e)
        {
            keyPressed = false;
        }

        private void TBI_Item_selected(Common.Market.CompanyRowInfo company)
        {
            // Toolbar selections go through the autolink path, so the same empty-symbol and
            // tradability checks apply.
            UpdateAutoLinkScreen(company.Symbol);
        }

        #region AutoHide Toolbar

        private void AutoHideToolBar_Settings_BeforeShow(object sender, EventArgs e)
        {
            try
            {
                // Keep-open can only be changed while the screen floats, and it shows as checked
                // whenever the screen is docked. This matches OnConfirmOrder, which closes the
                // screen after a send only when it floats and keep-open is off.
                autHide_KeepWindowOpened.Enabled = IsFloat;
                autHide_KeepWindowOpened.ItemImage = (properties.KeepWindowOpenedAfterSendingOrder || !IsFloat) ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                autHide_KeepWindowOpened.ItemHoverImage = autHide_KeepWindowOpened.ItemImage;

                autHide_ShowAdvancedOptions.ItemImage = properties.ShowAdvancedOptions ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                autHide_ShowAdvancedOptions.ItemHoverImage = autHide_ShowAdvancedOptions.ItemImage;

                autHide_ShowDetailedCompanySummary.ItemImage = properties.ShowDetailedCompanySummary ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                autHide_ShowDetailedCompanySummary.ItemHoverImage = autHide_ShowDetailedCompanySummary.ItemImage;

                // Market depth can only be toggled while the detailed summary is shown.
                autHide_ShowMarketDepth.Enabled = properties.ShowDetailedCompanySummary;
                autHide_ShowMarketDepth.ItemImage = properties.ShowMarketDepth ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                autHide_ShowMarketDepth.ItemHoverImage = autHide_ShowMarketDepth.ItemImage;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void AutHideItem_ShowMarketDepth_Click(object sender, EventArgs e)
        {
            properties.ShowMarketDepth = !properties.ShowMarketDepth;
            BuildUI(true);
        }

        private void AutHideItem_ShowDetailedCompanySummary_Click(object sender, EventArgs e)
        {
            properties.ShowDetailedCompanySummary = !properties.ShowDetailedCompanySummary;
            BuildUI(true);
        }

        private void AutHideItem_ShowAdvancedOptions_Click(object sender, System.EventArgs e)
        {
            properties.ShowAdvancedOptions = !properties.ShowAdvancedOptions;
            BuildUI(true);
        }

        private void AutHideItem_KeepWindowOpened_Click(object sender, System.EventArgs e)
        {
            // Changes only a flag that is read after a successful send, so no rebuild is needed.
            properties.KeepWindowOpenedAfterSendingOrder = !properties.KeepWindowOpenedAfterSendingOrder;
        }

        private void AutHideItem_FastOrderWithNoConfirmation_Click(object sender, EventArgs e)
        {
            properties.FastOrderWithNoConfirmation = !properties.FastOrderWithNoConfirmation;
            // Rebuilds without a height change; pnlSendButton.WithNoConfirmation picks up the new
            // flag.
            BuildUI(false);
        }

        private void AutHideItem_Properties_Click(object sender, System.EventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves this screen unchanged.
            TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window.TalsaTroBuySellPropertiesDialog pDialog = new TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window.TalsaTroBuySellPropertiesDialog((clsTalsaTroBuySellProperties)clsPropertiesReadWrite.CloneProperties(properties), IsFloat);
            pDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            if (pDialog.ShowDialog(this) == DialogResult.OK)
            {
                clsTalsaTroBuySellProperties propertiesRes = pDialog.Properties;

                // On OK, only the five flags that LoadDefault copies are applied to this screen.
                LoadDefault(propertiesRes);

                if (pDialog.ApplyProperties == ApplyPropertiesTo.AllUnlinkedScreensAndDefault)
                {
                    // For the widest scope, a further clone is written as the default settings
                    // that the constructor reads for new screens.
                    clsProperties propCloned = clsPropertiesReadWrite.CloneProperties(propertiesRes);
                    clsPropertiesReadWrite.WriteDefaultProperties(ref propCloned);
                }
            }
        }

        #endregion

        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            // Closing is left to whoever handles CloseRequested; the button itself closes nothing.
            if (CloseRequested != null)
            {
                CloseRequested(this, null);
            }
        }

        #endregion

        #region Companies Summery Events

        private void CompanySummaryControl_ColumnsSummaryExtraDataRequested(bool showExtraData)
        {
            // These summary toggles write the same flags as the settings menu, so the menu and the
            // panel stay in step.
            properties.ShowDetailedCompanySummary = showExtraData;
            BuildUI(true);
        }

        private void CompanySummaryControl_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData)
        {
            properties.ShowMarketDepth = showExtraMarketDepthData;
            BuildUI(true);
        }

        private void CompanySummaryControl_MarketDepthSelectedLevelChanged(object sender, Controls.Trading.Common.TradingCompanySummaryControl.MarketDepthSelectedLevelChangedEventArgs e)
        {
            // Clicking a depth level copies its price and volume into the order, except when an
            // existing order is being edited.
            if (InEditMode)
            {
                return;
            }

            pnlOrderDetails.UpdateOrderPrice(e.Price, true);
            pnlOrderDetails.UpdateOrderQuantity(e.Volume, true);

            UpdateOrderValue();
        }

        private void CompanySummaryControl_PriceValueChosed(object sender, Controls.Trading.Common.TradingCompanySummaryControl.OrderSelectedPriceChangedEventArgs e)
        {
            // Picking a price from the summary is applied in both modes, unlike depth-level and
            // quantity picks.
            pnlOrderDetails.UpdateOrderPrice(e.Price, true);

            UpdateOrderValue();
        }

        private void CompanySummaryControl_OrderQuantityChanged(int quantity)
        {
            if (InEditMode)
            {
                return;
            }

            pnlOrderDetails.UpdateOrderQuantity(quantity, true);

            UpdateOrderValue();
        }

        private void CompanySummaryControl_MarketDepthTypeChanged(Common.MarketDepth.MarketDepthType marketDepthType)
        {
            // Repeats are ignored. Otherwise the new type is stored and Reset runs, which tells
            // the depth service to resubscribe, so MarketDepthType() reports the new type.
            if (properties.MarketDepthType == marketDepthType)
            {
                return;
            }

            properties.MarketDepthType = marketDepthType;
            Reset();
            BuildUI(true);
        }

        #endregion

        #region Keyboard Handling

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Replaces the standard tab order with one based on screen position. Tab and Shift+Tab
            // move to the next or previous input, and when none of the recognised inputs has
            // focus, the quantity field gets it. Returning true stops the base class from also
            // handling the key.
            if (
                keyData == (Keys.Shift | Keys.Tab))
            {
                Control curFocusedControl = GetFocusedControl();

                if (curFocusedControl == null)
                {
                    pnlOrderDetails.FoucsOrderQuantity();
                }
                else
                {
                    SetFocusToControl(curFocusedControl, true);
                }
                
                return true;
            }

            if (
                 keyData == Keys.Tab)
            {
                Control curFocusedControl = GetFocusedControl();

                if (curFocusedControl == null)
                {
                    pnlOrderDetails.FoucsOrderQuantity();
                }
                else
                {
                    SetFocusToControl(curFocusedControl, false);
                }

                return true;
            }

             return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Autlink

        public void UpdateAutoLinkScreen(string symbol)
        {
            // Empty symbols and symbols the service does not allow to trade are ignored, and the
            // order keeps its current symbol. Otherwise the layout is refreshed, the symbol data
            // reloaded, and the search box shows the symbol.
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            if (!TalsaTroService.Instance.IsCompanyIsAllowedToTrade(symbol))
            {
                return;
            }

            BuildUI(false);
            UpdateRealTimeData(symbol);
            TBI_InputBox.SetSelectedItem(symbol);
        }

        #endregion

        #region Market Summary Events

        public void MarketSummaryUpdated(Services.MarketSummary.MarketSummaryStreamerMessageInfo marketSummaryInfo)
        {
        }

        /// <summary>
        /// Only status changes of the authorized market matter. On pre-open, validities tied to
        /// market close or market open fall back to DAY; on any other status, AtTheOpening falls
        /// back to DAY. The layout is rebuilt on every status change of that market, even when the
        /// validity did not change.
        /// </summary>
        public void MarketSummaryStatusChanged(Services.MarketSummary.MarketSummaryStreamerMessageInfo marketSummaryInfo)
        {
            if (marketSummaryInfo.MarketAbrv != TalsaTroService.Instance.AuthorizedMarketAbrv)
            {
                return;
            }

            if (marketSummaryInfo.Status == Services.MarketSummary.MarketSummaryStatus.PreOpen)
            {
                if ((properties.OrderInfo.TimeParameterType == TalsaTroTimeParameterType.UntilMarketClose) ||
                    (properties.OrderInfo.TimeParameterType == TalsaTroTimeParameterType.UntilMarketOpen))
                {
                    properties.OrderInfo.TimeParameterType = TalsaTroTimeParameterType.DAY;
                }
            }
            else
            {
                if (properties.OrderInfo.TimeParameterType == TalsaTroTimeParameterType.AtTheOpening)
                {
                    properties.OrderInfo.TimeParameterType = TalsaTroTimeParameterType.DAY;
                }
            }

            BuildUI(true);
        }

        #endregion

        #region Public Methods

        public void PrintScreen()
        {
        }

        public void PrintPreviewScreen()
        {
        }

        public void Reset()
        {
            // Reloads the current symbol's data, which also resubscribes quotes and depth and, in
            // new-order mode, marks the price for reload.
            UpdateRealTimeData(properties.OrderInfo.Symbol);
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Used to retrive the symbol for autolink receivers and autolink senders
        /// </summary>
        /// <returns></returns>
        public string GetActiveSymbol()
        {
            return properties.OrderInfo.Symbol;
        }

        #region Window MoreOptions MenuItems

        #region clone

        /// <summary>
        /// Override this when the window can be clone.
        /// </summary>
        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Clone the Window, clone its properties.
        /// </summary>
        public override void CloneScreen()
        {
            // The reason is requested so the unauthorized message can explain it; the open-screen
            // limit is checked afterwards.
            Common.UnAuthorizedFeatureReason unauthorizedReason = default(Common.UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuyAndSellScreen, out unauthorizedReason))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuyAndSellScreen, this, unauthorizedReason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            // Reading through Properties syncs the current fields into properties before cloning.
            // The new screen gets the result of CloneProperties, not this screen's instance.
            clsTalsaTroBuySellProperties clonedProp = (clsTalsaTroBuySellProperties)clsPropertiesReadWrite.CloneProperties(Properties);

            TalsaTroBuyAndSellScreen buyAndSellScreenClone = new TalsaTroBuyAndSellScreen();
            DockPanel myDockPanel = TalsaTroService.Instance.GetActiveDockPanel(ParentForm);

            // When the last parent is the chart center screen, the clone is restricted to
            // floating.
            if (TalsaTroService.Instance.LastParent(ParentForm) is Views.Screens.ChartCenter.ChartCenterScreen)
            {
                buyAndSellScreenClone.DockAreas = DockAreas.Float;
            }

            buyAndSellScreenClone.Properties = clonedProp;
            buyAndSellScreenClone.BuildUI(true);
            // The clone always opens floating in the active dock panel.
            buyAndSellScreenClone.Show(myDockPanel, DockState.Float);
        }

        #endregion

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
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Text = "";
        }

        #endregion

        #region ITalsaTroBuyAndSell Implementation

        public delegate void DelegateHeightChanged(int height);

        /// <summary>
        /// Raised only in edit mode, from BuildUI, with the height it has just given this screen.
        /// </summary>
        public event DelegateHeightChanged HeightChanged;

        public event EventHandler CloseRequested;

        public event EventHandler OrderSubmitted;

        public TickerChartLive_Properties.TalsaTroOrderRequestInfo OrderInfo
        {
            // Replaces the order info object itself and pushes its values into the fields,
            // followed by a full rebuild.
            set
            {
                properties.OrderInfo = value;
                SetOrderInfo();
            }
        }

        public string SuggestedPrice
        {
            set
            {
                // Empty or non-numeric text is ignored, leaving any pending suggestion in place.
                if (!string.IsNullOrEmpty(value) && ConversionUtils.IsNumeric(value))
                {
                    suggestedPrice = ConversionUtils.ToDouble(value);
                }
            }
        }

        public void HandleTalsaTroGeneralSettingsChanged()
        {
            BuildUI(true);
        }

        /// <summary>
        /// Refills the portfolio list and keeps the id that FillPortfolios returns. The layout is
        /// rebuilt only when the number of portfolios changed, for example from 2 before to 3
        /// after.
        /// </summary>
        public void RefreshPortfolios()
        {
            int beforeFillCount = pnlOrderDetails.GetPortfolioCount();
            properties.PortfolioId = pnlOrderDetails.FillPortfolios(properties.PortfolioId);
            
            int afterFillCount = pnlOrderDetails.GetPortfolioCount();

            if (beforeFillCount != afterFillCount)
            {
                BuildUI(true);
            }
        }

        public void AfterPortfolioChanged(string portfolioId)
        {
            // Always refills the portfolio list before refreshing free quantity and power.
            UpdateCompanyFreeQuantityAndPurchasePower(portfolioId, true);
        }

        /// <summary>
        /// Clears the quantity field before switching, so the field ends up at zero even when the
        /// side turns out to be unchanged.
        /// </summary>
        public void ChangeOrderSide(TalsaTroOrderSide orderSide, int quantity)
        {
            pnlOrderDetails.SelectedQuantity = 0; // reset quantity to zero when the side changes
            ChangeOrderSide(orderSide);
        }

        /// <summary>
        /// Does nothing when the side is unchanged. Otherwise ResetValues(true, false) marks the
        /// price for reload for the new side while the quantity stays, then the layout is rebuilt
        /// and the price field focused.
        /// </summary>
        private void ChangeOrderSide(TalsaTroOrderSide orderSide)
        {
            if (properties.OrderInfo.Side == orderSide)
            {
                return;
            }

            properties.OrderInfo.Side = orderSide;

            ResetValues(true, false);
            BuildUI(true);
            pnlOrderDetails.FoucsOrderPrice();
        }

        #endregion

        #region Private Methods

        private void PreConfirmOrder()
        {
            // The check comes first, so a failed check shows its message and nothing is sent.
            // Exceptions are logged, not shown.
            try
            {
                if (IsValidOrderInfo())
                {
                    UpdateOrderInfoFromFields();
                    OnPreConfirmOrder();
                }
            }
            catch (Exception ex) { Common.ServerLogger.ServerLogger.Instance.LogError(ex); }
        }

        private void OnPreConfirmOrder()
        {
            try
            {
                // The confirmation dialog receives properties together with the live snapshot.
                // Cancelling calls ExitLoadingState, so the inputs are enabled again.
                if (properties.FastOrderWithNoConfirmation)
                {
                    ConfirmOrder();
                }
                else if (new Dialogs.Trading.TalsaTro.TalsaTroBuyAndSellConfirmDialog(properties, realTimeData).ShowDialog(this) == DialogResult.OK)
                {
                    ConfirmOrder();
                }
                else
                {
                    ExitLoadingState();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);

                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
            }
        }

        private void ConfirmOrder()
        {
            try
            {
                // Checking and field sync run on the UI thread. Inputs are then disabled, and the
                // send runs on a thread-pool thread through the delegate's BeginInvoke, so the
                // form stays responsive while the service call blocks.
                if (IsValidOrderInfo())
                {
                    UpdateOrderInfoFromFields();
                    StartLoadingState();
                    new Action<TalsaTroOrderRequestInfo>(OnConfirmOrder).BeginInvoke(properties.OrderInfo, null, null);
                }
            }
            catch (Exception ex) { Common.ServerLogger.ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Runs off the UI thread. The place or edit call blocks here, and everything that touches
        /// controls is marshalled back with Invoke. The handle check guards Invoke because the
        /// screen may have been closed in the meantime; if it has, the result is dropped without
        /// any UI feedback.
        /// </summary>
        private void OnConfirmOrder(TalsaTroOrderRequestInfo order)
        {
            try
            {
                TickerChartLive.Loaders.Trading.TalsaTro.TalsaTroResponse response;

                if (InEditMode)
                {
                    response = TalsaTroService.Instance.EditOrderOnThisThread(order);
                }
                else
                {
                    response = TalsaTroService.Instance.PlaceOrderOnThisThread(order, true);
                }

                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(() =>
                                                 {
                                                     bool success = TalsaTroService.Instance.ValidateResponse(response, this, true);
                                                     // Inputs are enabled again before the success check,
                                                     // so after a rejected order the screen is ready for
                                                     // another try.
                                                     ExitLoadingState();

                                                     if (!success)
                                                     {
                                                         return;
                                                     }

                                                     if (InEditMode && (OrderSubmitted != null))
                                                     {
                                                         OrderSubmitted(this, null);
                                                     }

                                                     string orderRefrenceNumber = ((TickerChartLive.Services.Trading.TalsaTro.TalsaTroOrderRequestResult)response.Result).OrderRefrenceNumber;
                                                     string popUpMessage = string.Format(FormMessageConstants.NotificationOrderSuccessTitle.ArabizingFormText(41), orderRefrenceNumber);
                                                     // A floating screen without keep-open closes itself
                                                     // and shows the confirmation over the main form. In
                                                     // every other case the message is shown inline, and
                                                     // ResetValues(true, true) zeroes the quantities and
                                                     // reloads the price for the next order.
                                                     if (IsFloat && !properties.KeepWindowOpenedAfterSendingOrder)
                                                     {
                                                         CloseScreen();
                                                         new FenvoVo.Forms.FloatMessage.PopupMessage(TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm, ObtaRia.Main.CurrentTheme.MessageBox_SuccessImage, FormMessageConstants.Notifications.ArabizingFormText(0), popUpMessage).Show();
                                                     }
                                                     else
                                                     {
                                                         BuildUI(false);
                                                         pnlPopupMessageContainer.Message = popUpMessage;
                                                         pnlPopupMessageContainer.ShowOnForm(this);
                                                         ResetValues(true, true);
                                                     }
                                                     // After a successful buy, its portfolio is stored in
                                                     // the application state.
                                                     if (order.Side == TalsaTroOrderSide.BUY)
                                                     {
                                                         TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.SelectedPortfolioForBuy = order.PortfolioNumber;
                                                     }
                                                 }));
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);

                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new MethodInvoker(ExitLoadingState));
                }
            }
        }

        /// <summary>
        /// Refills the portfolios when asked to, or when none is selected. It then returns early if
        /// a portfolio is selected and differs from the one requested, so an outdated id cannot
        /// overwrite the figures shown. Example: with "A" selected, a request for "B" refreshes
        /// nothing.
        /// </summary>
        private void UpdateCompanyFreeQuantityAndPurchasePower(string portfolioId, bool needRefreshPortfolios)
        {
            if (needRefreshPortfolios || string.IsNullOrEmpty(properties.PortfolioId))
            {
                RefreshPortfolios();
            }

            if (!string.IsNullOrEmpty(properties.PortfolioId) && properties.PortfolioId != portfolioId)
            {
                return;
            }

            RefreshFreeQuantity(portfolioId);
            RefreshPurchasePower(portfolioId);
        }

        private void RefreshFreeQuantity(string portfolioId)
        {
            // Free quantity is set to zero first, so a symbol with no position in the portfolio
            // shows 0 rather than the previous symbol's figure.
            pnlOrderDetails.FreeQuantity = decimal.Zero;

            TalsaTroPositionInfo positionInfo = TalsaTroService.Instance.GetPositionInfo(portfolioId, properties.OrderInfo.Symbol);

            if (positionInfo != null)
            {
                pnlOrderDetails.FreeQuantity = positionInfo.Quantity;
            }

            pnlOrderDetails.UpdatePurchasePower();
            pnlOrderDetails.UpdateQuantityPower();
        }

        private void RefreshPurchasePower(string portfolioId)
        {
            TalsaTroPurchasePowerInfo powerInfo = TalsaTroService.Instance.GetPurchasePower(portfolioId);

            // When the service returns no power record, the power shows zero and the currency is
            // empty.
            pnlOrderDetails.PowerValue = (powerInfo == null) ? decimal.Zero : (decimal)powerInfo.BuyingPower;
            pnlOrderDetails.PowerCurrency = (powerInfo == null) ? "" : powerInfo.AccountCurrency;

            pnlOrderDetails.UpdatePurchasePower();
            pnlOrderDetails.UpdateQuantityPower();
        }

        /// <summary>
        /// The order value is quantity times the effective price from GetPrice, formatted by the
        /// symbol's market; for example, 100 at 12.5 gives 1250. The send button gets the same
        /// price and quantity.
        /// </summary>
        private void UpdateOrderValue()
        {
            decimal rQty = pnlOrderDetails.SelectedQuantity;
            decimal rPrice = GetPrice();
            decimal rValue = rQty * rPrice;

            pnlSendButton.Price = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(properties.OrderInfo.Symbol, (double)rPrice);
            pnlSendButton.Quantity = rQty;

            string text = FormMessageConstants.ValueSummary.ArabizingFormText(12);
            pnlOrderDetails.SetOrderValue(string.Format("{0}: {1}", text, FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(properties.OrderInfo.Symbol, (double)rValue)));
        }

        private decimal GetPrice()
        {
            // Limit orders use the typed price. Any other price type uses the service's default
            // price for the order and the current snapshot.
            decimal rPrice = (decimal)TalsaTroService.Instance.GetOrderDefaultPrice(properties.OrderInfo, realTimeData);

            if (pnlOrderDetails.OrderType == TalsaTroOrderPriceType.LIMIT)
            {
                rPrice = pnlOrderDetails.OrderPrice;
            }

            return rPrice;
        }

        /// <summary>
        /// Central relayout, called after most setting changes. Panels are stacked from their
        /// current heights, with the side selector or the company header on top. With
        /// updateScreenHeight, the window height follows the send button's bottom. The finally
        /// block always reapplies widths and resumes layout, even if a step throws.
        /// </summary>
        public void BuildUI(bool updateScreenHeight)
        {
            try
            {
                pnlMainContainer.ContentContainer.SuspendLayout();
                // The scroll is reset to the top so that the Top values set below are in
                // unscrolled coordinates.
                pnlMainContainer.VerticalScroll.Value = 0;
                UpdateWindowTitle();

                pnlMainContainer.BackColor = Color.Transparent;
                pnlCompanySummary.UpdateUI(properties.ShowDetailedCompanySummary, properties.MarketDepthType, properties.ShowMarketDepth);

                // The 5-pixel gap under the summary is dropped while the detailed summary is
                // shown.
                pnlOrderType.Top = pnlCompanySummary.Bottom + (properties.ShowDetailedCompanySummary ? 0 : 5);
                pnlOrderType.Height = 35;
                pnlOrderType.OrderSide = properties.OrderInfo.Side;

                if (InEditMode)
                {
                    pnlCompanySummary.Top = pnlCompanyInfo.Bottom + 5;
                    pnlOrderDetails.Top = pnlCompanySummary.Bottom + 5;
                }
                else
                {
                    pnlOrderDetails.Top = pnlOrderType.Bottom + 5;
                }

                // The details panel lays itself out from properties here, so its bottom is final
                // before the send button is placed directly under it with no gap.
                pnlOrderDetails.UpdateUI(properties);

                pnlSendButton.Top = pnlOrderDetails.Bottom;
                pnlSendButton.OrderSide = properties.OrderInfo.Side;
                pnlSendButton.Symbol = properties.OrderInfo.Symbol;
                pnlSendButton.WithNoConfirmation = properties.FastOrderWithNoConfirmation;

                if (updateScreenHeight)
                {
                    if (InEditMode)
                    {
                        // In edit mode, the screen sets its own height to the send button's bottom
                        // plus 10 and reports that height through HeightChanged.
                        int rHeight = pnlSendButton.Bottom + 10;
                        Height = rHeight;

                        if (HeightChanged != null)
                        {
                            HeightChanged(rHeight);
                        }
                    }
                    else
                    {
                        switch (DockState)
                        {
                            case DockState.Unknown:
                                // Not docked yet: the default float size, 335 wide and 65 pixels
                                // taller than the content, is set on the main dock panel and, when
                                // present, on the chart center's dock panel.
                                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = new Size(335, pnlSendButton.Bottom + 65);

                                if ((Views.Screens.ChartCenter.ChartCenterScreen.Instance != null) && (Views.Screens.ChartCenter.ChartCenterScreen.Instance.dockPanel != null))
                                {
                                    Views.Screens.ChartCenter.ChartCenterScreen.Instance.dockPanel.DefaultFloatWindowSize = new Size(335, pnlSendButton.Bottom + 65);
                                }
                                break;
                            case DockState.Float:
                                // Floating: the float window two parents up, the same one
                                // CloseScreen closes, is resized to the content height plus 65.
                                Parent.Parent.Height = pnlSendButton.Bottom + 65;
                                break;
                        }
                    }


                }
            }
            finally
            {
                TalsaTroBuyAndSellScreen_Resize(null, null);
                pnlMainContainer.ContentContainer.ResumeLayout();
            }
        }

        /// <summary>
        /// Pushes quantity and price from properties into the fields only when they differ, hands
        /// the remaining order info to the details panel, and then rebuilds with a height update.
        /// </summary>
        private void SetOrderInfo()
        {
            if (pnlOrderDetails.SelectedQuantity != properties.OrderInfo.Quantity)
            {
                pnlOrderDetails.UpdateOrderQuantity(properties.OrderInfo.Quantity, false);
            }

            if (pnlOrderDetails.OrderPrice != (decimal)properties.OrderInfo.Price)
            {
                pnlOrderDetails.UpdateOrderPrice((decimal)properties.OrderInfo.Price, false);
            }

            pnlOrderDetails.SetOrderInfo(properties);
            UpdateOrderValue();
            BuildUI(true);
        }

        private void UpdatePriceRangeAndStep()
        {
            // Until a symbol has resolved to a snapshot there is nothing to base the range on, so
            // nothing changes.
            if (realTimeData == null)
            {
                return;
            }

            string rMarketAbrv = Common.StringSearchUtil.GetMarketAbrvFromSymbol(properties.OrderInfo.Symbol);
            pnlOrderDetails.UpdateOrderPriceRangeAndStep(rMarketAbrv);
        }

        /// <summary>
        /// Refills the price only when a reload is pending or the field is zero. A pending
        /// suggested price is used once and then cleared; otherwise the service default is used.
        /// The flag is cleared in every case, so later quote updates leave a user-entered price
        /// alone.
        /// </summary>
        private void UpdateCurrentPrice()
        {
            if ((needToReloadStep) || (pnlOrderDetails.OrderPrice == decimal.Zero))
            {
                if (suggestedPrice == 0)
                {
                    pnlOrderDetails.UpdateOrderPrice((decimal)TalsaTroService.Instance.GetOrderDefaultPrice(properties.OrderInfo, realTimeData), false);
                }
                else
                {
                    pnlOrderDetails.UpdateOrderPrice((decimal)suggestedPrice, false);
                    suggestedPrice = 0;
                }
            }

            needToReloadStep = false;
            UpdatePriceRangeAndStep();
            UpdateOrderValue();
        }

        /// <summary>
        /// Empty or unknown symbols are ignored, and the current symbol stays. The symbol is stored
        /// as the company record spells it, and a new snapshot is created before the quote and
        /// depth services are told to resubscribe, because they read the symbol back through
        /// QuoteSymbols and MarketDepthSymbol.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol)
        {
            if (string.IsNullOrEmpty(newSymbol))
            {
                return;
            }

            Common.Market.CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);

            if (companyInfo == null)
            {
                return;
            }

            properties.OrderInfo.Symbol = companyInfo.Symbol;
            pnlSendButton.Symbol = newSymbol;

            realTimeData = new TradingRealTimeData(newSymbol);

            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            Services.MarketDepth.MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

            UpdateWindowTitle();
            // New orders reload the price for the new symbol on the next UpdateCurrentPrice; edit
            // mode keeps the order's price.
            needToReloadStep = !InEditMode;

            if (!needToFocusWindows)
            {
                UpdateCompanyFreeQuantityAndPurchasePower(properties.PortfolioId, false);
            }
        }

        /// <summary>
        /// Copies each field into OrderInfo. The expiry date is only taken from the picker for
        /// UntilToDate and is set to the current time otherwise. The disclosed quantity is forced
        /// to 0 for any price type other than limit.
        /// </summary>
        private void UpdateOrderInfoFromFields()
        {
            properties.OrderInfo.PortfolioNumber = pnlOrderDetails.SelectedPortfolio;
            properties.OrderInfo.Side = pnlOrderType.OrderSide;
            properties.OrderInfo.PriceType = pnlOrderDetails.OrderType;
            properties.OrderInfo.Price = (double)pnlOrderDetails.OrderPrice;
            properties.OrderInfo.Quantity = pnlOrderDetails.SelectedQuantity;
            properties.OrderInfo.TimeParameterType = pnlOrderDetails.SelectedExpirationType;
            properties.OrderInfo.ExpiryDate = properties.OrderInfo.TimeParameterType == TalsaTroTimeParameterType.UntilToDate ? pnlOrderDetails.OrderExpirationDate : DateTime.Now;
            properties.OrderInfo.DisclosedQuantity = (properties.OrderInfo.PriceType != TalsaTroOrderPriceType.LIMIT) ? 0 : pnlOrderDetails.SelectedDisclosedQuantity;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a warning and focuses the
        /// offending field. A missing portfolio fails without any message, and any exception is
        /// logged and counts as invalid.
        /// </summary>
        private bool IsValidOrderInfo()
        {
            try
            {
                if (string.IsNullOrEmpty(properties.PortfolioId))
                {
                    return false;
                }

                if (properties.OrderInfo.PortfolioNumber != properties.PortfolioId)
                {
                    properties.OrderInfo.PortfolioNumber = properties.PortfolioId;
                }

                if (pnlOrderDetails.SelectedQuantity <= 0)
                {
                    ShowMessageBox(FormMessageConstants.QuantityMessageValidation.ArabizingFormText(26));
                    pnlOrderDetails.FoucsOrderQuantity();
                    return false;
                }

                // A sell larger than the free quantity is refused only when the free quantity is
                // above zero; with zero free quantity this check passes.
                if ((properties.OrderInfo.Side == TalsaTroOrderSide.SELL) && (pnlOrderDetails.FreeQuantity < pnlOrderDetails.SelectedQuantity) && (pnlOrderDetails.FreeQuantity > decimal.Zero))
                {
                    ShowMessageBox(FormMessageConstants.FreeQuantityMessageValidation.ArabizingFormText(27));
                    pnlOrderDetails.FoucsOrderQuantity();
                    return false;
                }

                if (properties.OrderInfo.PriceType == TalsaTroOrderPriceType.LIMIT)
                {
                    // When given, the disclosed quantity must be at least 5% of the quantity. For
                    // 1000 shares the minimum is 50, so 30 is refused, and 0 means no disclosure.
                    if ((pnlOrderDetails.SelectedDisclosedQuantity != 0) && (pnlOrderDetails.SelectedDisclosedQuantity < (pnlOrderDetails.SelectedQuantity * 0.05M)))
                    {
                        ShowMessageBox(FormMessageConstants.DisclosedQuantityMessageValidation.ArabizingFormText(28));
                        pnlOrderDetails.FoucsDisclosedOrderQuantity();
                        return false;
                    }
                }

                // Limit prices must be positive and a whole multiple of the step. Other price
                // types skip the price checks because their price comes from the service.
                if (pnlOrderDetails.OrderType == TalsaTroOrderPriceType.LIMIT)
                {
                    if (pnlOrderDetails.OrderPrice <= decimal.Zero)
                    {
                        ShowMessageBox(FormMessageConstants.PriceMessageValidation.ArabizingFormText(29));
                        pnlOrderDetails.FoucsOrderPrice();
                        return false;
                    }

                    if (!IsValidPriceAccordingToTick())
                    {
                        ShowMessageBox(FormMessageConstants.PriceNotValidAccordingToTickMessage.ArabizingFormText(45));
                        pnlOrderDetails.FoucsOrderPrice();
                        return false;
                    }
                }

                if (pnlOrderDetails.SelectedExpirationType == TalsaTroTimeParameterType.UntilToDate)
                {
                    // Whole days to expiry are truncated toward zero and then 1 is added. Half a
                    // day ahead gives 0 + 1 = 1 and passes; 1.5 days in the past gives -1 + 1 = 0
                    // and fails; 29.2 days ahead gives 30 and is refused as too far.
                    TimeSpan dateDiff = pnlOrderDetails.OrderExpirationDate - DateTime.Now;
                    int selectedExpaireDays = (int)dateDiff.TotalDays;
                    selectedExpaireDays += 1;

                    if (selectedExpaireDays <= 0)
                    {
                        ShowMessageBox(FormMessageConstants.OrderExpireDayIncorrect.ArabizingFormText(44));
                        pnlOrderDetails.FoucsExpirationDate();
                        return false;
                    }

                    if (selectedExpaireDays >= 30)
                    {
                        ShowMessageBox(FormMessageConstants.OrderNeedToExpirFast.ArabizingFormText(33));
                        pnlOrderDetails.FoucsExpirationDate();
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex) { Common.ServerLogger.ServerLogger.Instance.LogError(ex); }

            return false;
        }

        /// <summary>
        /// With price 10.37 and step 0.05 the remainder is 0.02, so the price is off-tick. A zero
        /// step makes the decimal remainder throw DivideByZeroException, which IsValidOrderInfo
        /// catches and treats as invalid.
        /// </summary>
        private bool IsValidPriceAccordingToTick()
        {
            decimal rPrice = pnlOrderDetails.OrderPrice;
            decimal rStep = pnlOrderDetails.OrderPriceStep;
            return ((rPrice % rStep) == decimal.Zero);
        }

        /// <summary>
        /// Quantity and disclosed quantity go to zero only when asked. The price is reloaded when
        /// resetPrice is true or when the field is zero.
        /// </summary>
        private void ResetValues(bool resetPrice, bool resetQuantity)
        {
            if (resetQuantity)
            {
                pnlOrderDetails.UpdateOrderQuantity(0, false);
                pnlOrderDetails.UpdateOrderDisclosedQuantity(0, false);
            }

            needToReloadStep = resetPrice;
            UpdateCurrentPrice();
        }

        /// <summary>
        /// Disables the inputs and the toolbar while a send is pending. OnConfirmOrder's result and
        /// error paths, and a cancelled confirmation, call ExitLoadingState to enable them again.
        /// </summary>
        public void StartLoadingState()
        {
            pnlSendButton.Enabled = false;
            pnlOrderDetails.Enabled = false;
            pnlOrderType.Enabled = false;
            toolbarFlat.Enabled = false;
            pnlOrderDetails.ShowLoadingImage();
        }

        public void ExitLoadingState()
        {
            pnlSendButton.Enabled = true;
            pnlOrderDetails.Enabled = true;
            pnlOrderType.Enabled = true;
            toolbarFlat.Enabled = true;
            pnlOrderDetails.HideLoadingImage();
        }

        /// <summary>
        /// Finds the focused input among the details panel's children. It looks inside plain panels
        /// and the validity control, and asks composite selectors through IsFocused, because their
        /// inner editor holds focus rather than the selector itself. It then checks the search box
        /// and the send button, and returns null when nothing matches.
        /// </summary>
        private Control GetFocusedControl()
        {
            foreach (Control curControl in pnlOrderDetails.Controls)
            {
                if (curControl is Panel)
                {
                    foreach (Control innnerControl in curControl.Controls)
                    {
                        if (innnerControl.Visible
                            && innnerControl.Enabled
                            && innnerControl.Focused)
                        {
                            return innnerControl;
                        }
                    }

                    continue;
                }

                if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderValidityControl<TickerChartLive_Properties.TalsaTroTimeParameterType>)
                {
                    foreach (Control innnerControl in curControl.Controls)
                    {
                        if (innnerControl.Visible
                            && innnerControl.Enabled)
                        {
                            if (innnerControl is FenvoVo.CustomControls.FlatDatePicker.FlatDatePicker)
                            {
                                if (innnerControl.Focused)
                                {
                                    return innnerControl;
                                }
                            }
                            else if (innnerControl is FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorControl<TalsaTroTimeParameterType>)
                            {
                                FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorControl<TalsaTroTimeParameterType> selectorControl = (FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorControl<TalsaTroTimeParameterType>)innnerControl;

                                if (innnerControl.Enabled && selectorControl.IsFocused())
                                {
                                    return innnerControl;
                                }
                            }
                        }
                    }

                    continue;
                }


                if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderQuantitySelectorControl)
                {
                    OrderQuantitySelectorControl selectorControl = (OrderQuantitySelectorControl)curControl;

                    if (curControl.Enabled && selectorControl.IsFocused())
                    {
                        return curControl;
                    }

                    continue;
                }

                if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderTypeControl<TalsaTroOrderPriceType>)
                {
                    OrderTypeControl<TalsaTroOrderPriceType> selectorControl = (OrderTypeControl<TalsaTroOrderPriceType>)curControl;

                    if (curControl.Enabled && selectorControl.IsFocused())
                    {
                        return curControl;
                    }

                    continue;
                }

                if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderDisclosedQuantitySelectorControl)
                {
                    OrderDisclosedQuantitySelectorControl  selectorControl
                        = (OrderDisclosedQuantitySelectorControl)curControl;

                    if (curControl.Enabled && selectorControl.IsFocused())
                    {
                        return curControl;
                    }

                    continue;
                }

                if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderPriceSelectorControl)
                {
                    OrderPriceSelectorControl selectorControl = (OrderPriceSelectorControl)curControl;

                    if (curControl.Enabled && selectorControl.IsFocused())
                    {
                        return curControl;
                    }

                    continue;
                }

                if (curControl.Enabled && curControl.Focused)
                {
                    return curControl;
                }
            }

            if (TBI_InputBox.ContainsFocus)
            {
                return TBI_InputBox;
            }

            if (pnlSendButton.Focused)
            {
                return pnlSendButton;
            }

            return null;
        }

        /// <summary>
        /// Builds a list of reachable inputs keyed by screen position, finds the current one, and
        /// steps forward or backward with wrap-around. With 4 entries, Tab from the last gives
        /// index 4, wrapped to 0. A control missing from the list gives IndexOfKey -1, so Tab goes
        /// to the first entry and Shift+Tab to the last.
        /// </summary>
        private void SetFocusToControl(Control curFocusedControl, bool lookBackWard)
        {
            // Keys must be distinct: SortedList.Add throws ArgumentException for a second control
            // at the same screen point.
            SortedList<int, Control> controlsList = new SortedList<int, Control>();

            foreach (Control curControl in pnlOrderDetails.Controls)
            {
                if (curControl.Visible && curControl.Enabled)
                {
                    if (curControl is Panel)
                    {
                        // Inside plain panels, only the control that already has focus is listed.
                        foreach (Control innnerControl in curControl.Controls)
                        {
                            if (innnerControl.Visible
                                && innnerControl.Enabled
                                && innnerControl.Focused)
                            {
                                controlsList.Add(GetControlKey(innnerControl), innnerControl);
                            }
                        }

                        continue;
                    }

                    if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderValidityControl<TickerChartLive_Properties.TalsaTroTimeParameterType>)
                    {
                        foreach (Control innnerControl in curControl.Controls)
                        {
                            if (innnerControl.Visible && innnerControl.Enabled)
                            {
                                if (innnerControl is FenvoVo.CustomControls.FlatDatePicker.FlatDatePicker)
                                {
                                    controlsList.Add(GetControlKey(innnerControl), innnerControl);
                                }

                                if (innnerControl is FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorControl<TalsaTroTimeParameterType>)
                                {
                                    controlsList.Add(GetControlKey(innnerControl), innnerControl);
                                }
                            }
                        }

                        continue;
                    }

                    if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderTypeControl<TalsaTroOrderPriceType>)
                    {
                        controlsList.Add(GetControlKey(curControl), curControl);
                    }

                    if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderQuantitySelectorControl)
                    {
                        controlsList.Add(GetControlKey(curControl), curControl);
                    }

                    if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderPriceSelectorControl)
                    {
                        controlsList.Add(GetControlKey(curControl), curControl);
                    }

                    if (curControl is TickerChartLive.Views.Controls.Trading.Common.OrderDisclosedQuantitySelectorControl)
                    {
                        controlsList.Add(GetControlKey(curControl), curControl);
                    }

                    if (curControl is FenvoVo.CustomControls.ComboBox.CustomComboBox)
                    {
                        controlsList.Add(GetControlKey(curControl), curControl);
                    }
                }
            }

            // The search box joins the cycle only in new-order mode, where the toolbar is on the
            // form.
            if (!InEditMode)
            {
                controlsList.Add(GetControlKey(TBI_InputBox), TBI_InputBox);
            }

            controlsList.Add(GetControlKey(pnlSendButton), pnlSendButton);

            int nexIdx = controlsList.IndexOfKey(GetControlKey(curFocusedControl));

            if (lookBackWard)
            {
                nexIdx--;
            }
            else
            {
                nexIdx++;
            }

            if (nexIdx < 0)
            {
                nexIdx = controlsList.Count - 1;
            }

            if (nexIdx >= controlsList.Count)
            {
                nexIdx = 0;
            }

            Control nextControl = controlsList.Values[nexIdx];
            nextControl.Focus();
            pnlSendButton.Invalidate();

            // A numeric editor gets its text selected, so typing replaces the value instead of
            // appending to it.
            if (nextControl is CustomNumericUpDown)
            {
                ((CustomNumericUpDown)nextControl).SelectAllText();
            }
        }

        /// <summary>
        /// Sorts by row first, then by column: the key is screen Y times 100000 plus screen X, so
        /// (30, 200) gives 20000030 and sorts before any control lower down while X stays under
        /// 100000. For Arabic, X is first mirrored within the parent: with a parent 300 wide and a
        /// control 100 wide at X 20, X becomes 180.
        /// </summary>
        private int GetControlKey(Control ctr)
        {
            Point ctrLocation = ctr.Location;

            if (GlobalFlags.IsArabic)
            {
                ctrLocation.X = ctr.Parent.Width - ctr.Width - ctrLocation.X;
            }

            ctrLocation = ctr.Parent.PointToScreen(ctrLocation);

            return ((ctrLocation.Y * 100000) + ctrLocation.X);
        }

        private void ShowMessageBox(string message)
        {
            try
            {
                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.WarningMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(FormMessageConstants.TC_MessageBoxErrorTitle, 0), "", message), this, false);
            }
            catch (Exception ex) { Common.ServerLogger.ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Nothing happens once the handle is gone. In edit mode the host does the closing; a
        /// floating screen closes its float window two parents up; a docked screen closes through
        /// its dock handler.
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
            else
            {
                if (IsFloat)
                {
                    ((TickerChartDocking.Docking.FloatWindow)Parent.Parent).Close();
                }
                else
                {
                    DockHandler.Close();
                }
            }
        }

        #endregion

        #region Service Events Handling

        /// <summary>
        /// Undoes the four service registrations made in the constructor. If this screen is the one
        /// currently hooked to a shared tooltip, it detaches its handlers and clears the static
        /// slot, so the tooltip stops calling into a disposed screen.
        /// </summary>
        public void HandleFormDisposed()
        {
            Services.MarketSummary.MarketSummaryTopicService.Instance.UnRegisterSubscriber(this);
            TalsaTroService.Instance.UnRegisterBuyAndSellScreen(this);
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            Services.MarketDepth.MarketDepthTopicService.Instance.UnRegisterSubscriber(this);

            if (quantityToolTipScreen == this)
            {
                TickerChartLive.Views.ToolTips.Trading.BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                TickerChartLive.Views.ToolTips.Trading.BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                quantityToolTipScreen = null;
            }

            if (priceToolTipScreen == this)
            {
                ToolTips.Trading.OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
                priceToolTipScreen = null;
            }
        }

        #region Quotes

        /// <summary>
        /// Copies only the fields present in the update into the snapshot, and repaints the three
        /// data panels once if any of them changed. An update to today's open runs
        /// UpdateCurrentPrice, which refills the price only when a reload is pending or the field
        /// is zero.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            string updateSymbol = update.CompanyInfo.Symbol;

            bool needToUpdateCompinsContrl = false;
            
            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LAST_TRADE))
            {
                realTimeData.LastTradePrice = update.ChangedData[Common.FieldsConstants.FIELD_LAST_TRADE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_TRADE_CHANGE))
            {
                realTimeData.ChangeValue = update.ChangedData[Common.FieldsConstants.FIELD_TRADE_CHANGE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE))
            {
                realTimeData.ChangePercentValue = update.ChangedData[Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_ASK_PRICE))
            {
                realTimeData.AskPrice = update.ChangedData[Common.FieldsConstants.FIELD_ASK_PRICE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_ASK_QUANTITY))
            {
                realTimeData.AskVolume = update.ChangedData[Common.FieldsConstants.FIELD_ASK_QUANTITY].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_BID_PRICE))
            {
                realTimeData.BidPrice = update.ChangedData[Common.FieldsConstants.FIELD_BID_PRICE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }


            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_BID_QUANTITY))
            {
                realTimeData.BidVolume = update.ChangedData[Common.FieldsConstants.FIELD_BID_QUANTITY].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_MAXPRICE))
            {
                // Max and min keep both the numeric value and the formatted text; the other fields
                // keep only the formatted text.
                realTimeData.MaxPrice = (decimal)update.ChangedData[Common.FieldsConstants.FIELD_MAXPRICE].DoubleValue;
                realTimeData.FormattedMaxPrice = update.ChangedData[Common.FieldsConstants.FIELD_MAXPRICE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_MINPRICE))
            {
                realTimeData.MinPrice = (decimal)update.ChangedData[Common.FieldsConstants.FIELD_MINPRICE].DoubleValue;
                realTimeData.FormattedMinPrice = update.ChangedData[Common.FieldsConstants.FIELD_MINPRICE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_HIGH))
            {
                realTimeData.HighPrice = update.ChangedData[Common.FieldsConstants.FIELD_HIGH].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_LOW))
            {
                realTimeData.LowPrice = update.ChangedData[Common.FieldsConstants.FIELD_LOW].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_TOTAL_VOLUME))
            {
                realTimeData.Volume = update.ChangedData[Common.FieldsConstants.FIELD_TOTAL_VOLUME].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_TOTAL_VALUE))
            {
                realTimeData.Value = update.ChangedData[Common.FieldsConstants.FIELD_TOTAL_VALUE].FormattedValue;
                needToUpdateCompinsContrl = true;
            }

            if (needToUpdateCompinsContrl)
            {
                pnlCompanyInfo.UpdateData(realTimeData);
                pnlOrderType.UpdateData(realTimeData);
                pnlCompanySummary.UpdateData(realTimeData);
            }

            if (update.ChangedData.ContainsKey(Common.FieldsConstants.FIELD_TODAYS_OPEN))
            {
                UpdateCurrentPrice();
            }
        }

        #endregion

        public HashSet<string> QuoteSymbols()
        {
            // Subscribes to the order symbol only when a market abbreviation can be taken from it;
            // otherwise the empty set requests no quotes.
            if (!string.IsNullOrEmpty(Common.StringSearchUtil.GetMarketAbrvFromSymbol(properties.OrderInfo.Symbol)))
            {
                HashSet<string> symbols = new HashSet<string>();
                symbols.Add(properties.OrderInfo.Symbol);
                return symbols;
            }

            return new HashSet<string>();
        }

        public HashSet<string> QuoteRealTimeColumns()
        {
            // Each field that HandleQuoteMessage reads is in this set, including today's open,
            // which drives the price refill.
            HashSet<string> columns = new HashSet<string>();
            columns.Add(Common.FieldsConstants.FIELD_ASK_PRICE);
            columns.Add(Common.FieldsConstants.FIELD_ASK_QUANTITY);
            columns.Add(Common.FieldsConstants.FIELD_BID_QUANTITY);
            columns.Add(Common.FieldsConstants.FIELD_TOTAL_VOLUME);
            columns.Add(Common.FieldsConstants.FIELD_COMPANY_NAME);
            columns.Add(Common.FieldsConstants.FIELD_UNDERLYING);
            columns.Add(Common.FieldsConstants.FIELD_UNIQUE_SYMBOL);
            columns.Add(Common.FieldsConstants.FIELD_LAST_TRADE);
            columns.Add(Common.FieldsConstants.FIELD_DEPTH_LEVEL_ID);
            columns.Add(Common.FieldsConstants.FIELD_PERCENTAGE_CHANGE);
            columns.Add(Common.FieldsConstants.FIELD_BID_PRICE);
            columns.Add(Common.FieldsConstants.FIELD_MAXPRICE);
            columns.Add(Common.FieldsConstants.FIELD_TOTAL_VALUE);
            columns.Add(Common.FieldsConstants.FIELD_HIGH);
            columns.Add(Common.FieldsConstants.FIELD_MINPRICE);
            columns.Add(Common.FieldsConstants.FIELD_TODAYS_OPEN);
            columns.Add(Common.FieldsConstants.FIELD_LOW);
            columns.Add(Common.FieldsConstants.FIELD_TRADE_CHANGE);
            columns.Add(Common.FieldsConstants.FIELD_CLOSE);

            return columns;
        }

        public string QuoteFilterID()
        {
            // Fixed text, so every instance of this screen reports the same filter id.
            return "TalsaTroBuyAndSellScreen";
        }


        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Updates are dropped once the form is disposed or has no handle, and updates for
            // other symbols are skipped.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage update in updates)
            {
                if ((update.CompanyInfo != null) && (update.CompanyInfo.Symbol == properties.OrderInfo.Symbol))
                {
                    HandleQuoteMessage(update);
                }
            }
        }

        public string MarketDepthSymbol()
        {
            // Follows the order symbol, so UpdateRealTimeData sets the symbol before it asks the
            // depth service to resubscribe.
            return properties.OrderInfo.Symbol;
        }

        public Common.MarketDepth.MarketDepthType MarketDepthType()
        {
            // Read from properties, so a new type takes effect when
            // CompanySummaryControl_MarketDepthTypeChanged stores it and Reset resubscribes.
            return properties.MarketDepthType;
        }

        /// <summary>
        /// Depth data without a company is logged locally and dropped. Data for a different symbol
        /// is logged and ignored. Otherwise the full depth replaces the snapshot's depth and the
        /// summary repaints.
        /// </summary>
        public void PushMarketDepthUpdates(Services.MarketDepth.MarketDepthMessage update)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            if (update.FullData.Company == null)
            {
                string logMessage = string.Format("FormName: [{0}] - MarketDepthCompany: [Null Object] - MarketDepthData:[{1}]", Name, update.FullData);
                Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(logMessage);
                return;
            }

            if (update.FullData.Company.Symbol != properties.OrderInfo.Symbol)
            {
                string logMessage = string.Format("FormName: [{0}] - Symbol Mismatch => ControlSymbol: [{1}] - MarketDepthData:[{2}]", Name, properties.OrderInfo.Symbol, update.FullData.Company.Symbol);
                Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(logMessage);
            }
            else
            {
                realTimeData.MarketDepth = update.FullData;
                pnlCompanySummary.UpdateData(realTimeData);
            }
        }

        #endregion
    }
}
