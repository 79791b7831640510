/*
 * Drives a paper-trading order ticket. The user picks a symbol, side, order type, price and
 * quantity, and the screen checks them and sends a new or edited order to PaperTradingService on a
 * background delegate. Live quotes and market depth arrive through the IQuotesSubscriber and
 * IMarketDepthSubscriber callbacks and are kept in one TradingRealTimeData per symbol, which feeds
 * the header controls; a last-trade update can reprice the order. _Properties and its OrderInfo
 * are the shared state: UpdateOrderInfoFromFields copies control values into it, SetOrderInfo
 * copies it back, and BuildUI lays out the stacked controls again after any display option
 * changes. The constructor must run InitFlatToolbar before InitDesigner, and Load picks an
 * account, refreshes purchase power and real-time data, then applies the order info.
 */
#region Using Directives

using Common;
using Common.Market;
using Common.MarketDepth;
using Common.ServerLogger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.FlatDatePicker;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading.Properties_Window;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive_Properties;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
	public class PaperTradingBuyAndSellScreen : BrokerDockContent, IScreen, IPaperTradingBuyAndSellScreen, IQuotesSubscriber, IMarketDepthSubscriber
	{
		/// <summary>The order's side as the price and volume panel holds it, read by the order details.</summary>
		internal PaperTradingBuyAndSellPriceVolumeControl eOnRequest { get { return _Header_PaperTradingBuyAndSellPriceVolume; } }

		#region Public Properties

		/// <summary>
		/// Carries the new height in pixels that BuildUI gave the screen in edit mode.
		/// </summary>
		public delegate void DelegateHeightChanged(int height);

		/// <summary>
		/// Raised only from BuildUI, when InEditMode is set and the height is recalculated, so a
		/// host that embeds the ticket can resize to match.
		/// </summary>
		public event DelegateHeightChanged HeightChanged
		{
			add { HeightChangedEvent += value; }
			remove { HeightChangedEvent -= value; }
		}

		/// <summary>
		/// Raised by the close button and by CloseScreen in edit mode. In that mode the screen
		/// leaves closing to its listeners, so nothing closes if no handler is attached.
		/// </summary>
		public event EventHandler CloseRequested
		{
			add { CloseRequestedEvent += value; }
			remove { CloseRequestedEvent -= value; }
		}

		/// <summary>
		/// Raised after a successful submit, only when InEditMode is set, from the UI-thread
		/// callback that OnConfirmOrder posts.
		/// </summary>
		public event EventHandler OrderSubmited
		{
			add { OrderSubmitedEvent += value; }
			remove { OrderSubmitedEvent -= value; }
		}

		/// <summary>
		/// Replaces the order shown and pushes its quantity into the details panel with the second
		/// argument false. Programmatic updates use false throughout this screen; user-driven picks
		/// pass true. The layout is then rebuilt. A null value throws at value.Quantity.
		/// </summary>
		public cls_PaperTradingOrderInfo OrderInfo
		{
			set
			{
				_Properties.OrderInfo = value;
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(value.Quantity, false);

				BuildUI(true);
			}
		}

		/// <summary>
		/// Only non-empty numeric text is kept; anything else leaves the previous suggestion in
		/// place. UpdateCurrentPrice uses the stored price once, in place of the market price, at
		/// the next reprice and then sets it back to 0, so 0 means no suggestion is pending.
		/// </summary>
		public string SuggestedPrice
		{
			set
			{
				if (!string.IsNullOrEmpty(value) && ConversionUtils.IsNumeric(value))
					_double_Price = ConversionUtils.ToDouble(value);
			}
		}

		/// <summary>
		/// Fixed by the constructor. Edit mode shows the close button and the company-info header
		/// in place of the toolbar and side selector. It ignores depth-level and quantity picks
		/// from the summary, and it adds the order's own quantity and value to the free quantity
		/// and power.
		/// </summary>
		public bool InEditMode { get; private set; }

		#endregion

		#region IScreen Members

		public override ScreenType Type
		{
			get { return ScreenType.PaperTradingBuyAndSell; }
		}

		public override Size DefaultSize
		{
			get { return new Size(1020, 750); }
		}

		/// <summary>
		/// Both checks must pass: the Trading feature must be authorized, and the number of open
		/// screens of this type must not already exceed its limit.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
					return false;

				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
					return false;

				return true;
			}
		}

		public override string GetWatchlistID()
		{
			return null;
		}

		/// <summary>
		/// Produces the type's full name, a pipe, and then WindowGUID, which lets a saved layout
		/// tell this screen apart from other screens of the same type.
		/// </summary>
		protected override string GetPersistString()
		{
			return GetType() + "|" + WindowGUID;
		}

		/// <summary>
		/// Falls back to a generic two-part title while there is no order or symbol yet. Otherwise
		/// it adds the translated side of the current order after the screen label.
		/// </summary>
		private string GetWindowTitle()
		{
			if (_Properties == null || _Properties.OrderInfo == null || string.IsNullOrEmpty(_Properties.OrderInfo.Symbol))
				return string.Format("{0} / {1}", "LBL_SCREEN_PAPER_TRADING_ORDER".ArabizingFormText(), "TranslatePaperTradingOrderSide".ArabizingFormText());

			string sideString = PaperTradingService.TranslatePaperTradingOrderSide(_Properties.OrderInfo.Side);
			return string.Format("{0} - {1}", "LBL_SCREEN_PAPER_TRADING_ORDER".ArabizingFormText(), sideString);
		}

		/// <summary>
		/// A non-empty CustomTitle is used as it stands. Only when it is empty does the method look
		/// up the company for the current full symbol and add the generated order title after it.
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			CompanyWindowTitleInfo value = new CompanyWindowTitleInfo();
			value.Title = new WindowTitleTextItem(CustomTitle);

			if (string.IsNullOrEmpty(value.Title.Text))
			{
				value.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(_Properties.OrderInfo.FullSymbol);
				value.TitleEndExtraParams.Add((new WindowTitleTextItem(GetWindowTitle())));
			}

			return value;
		}

		#endregion

		#region IScreenProperties

		/// <summary>
		/// The getter returns the live _Properties object after syncing it from the controls, not a
		/// copy, so a caller that keeps it should clone it, as CloneScreen does. The setter casts,
		/// so any other properties type throws InvalidCastException.
		/// </summary>
		public clsProperties Properties
		{
			get { return GetProperties(); }
			set { SetProperties((clsPaperTradingBuySellProperties)value); }
		}

		/// <summary>
		/// Order matters: control values are copied into OrderInfo before the tab and auto-link
		/// settings are taken, so saved properties hold what the user typed.
		/// </summary>
		private clsPaperTradingBuySellProperties GetProperties()
		{
			_Properties.WindowGUID = WindowGUID;
			UpdateOrderInfoFromFields();
			GetTabProperties(_Properties);
			_Properties.AutoLink = AutoLink;

			return _Properties;
		}

		/// <summary>
		/// Adopts the given object as the screen state, then reloads market data for its symbol and
		/// applies its order to the controls. _Properties already holds the new symbol when
		/// UpdateRealTimeData compares symbols, so the stop-loss and take-profit fields are not
		/// zeroed on this path.
		/// </summary>
		private void SetProperties(clsPaperTradingBuySellProperties lProperties)
		{
			_Properties = lProperties;
			// The account is checked through InValidateAccountID before any lookup uses it, so the
			// later purchase-power and commission lookups run on the value that call returns.
			_Properties.AccountID = PaperTradingService.Instance.InValidateAccountID(_Properties.AccountID);
			UpdateRealTimeData(_Properties.OrderInfo.FullSymbol);
			AutoLink = _Properties.AutoLink;
			SetTabProperties(_Properties);

			SetOrderInfo();
		}

		/// <summary>
		/// Copies only the four display options. The order, account and market depth type stay as
		/// they are, and the layout is rebuilt to show or hide the affected parts.
		/// </summary>
		public void LoadDefault(clsPaperTradingBuySellProperties lProperties)
		{
			_Properties.KeepWindowOpenedAfterSendingOrder = lProperties.KeepWindowOpenedAfterSendingOrder;
			_Properties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;
			_Properties.ShowDetailedCompanySummary = lProperties.ShowDetailedCompanySummary;
			_Properties.ShowMarketDepth = lProperties.ShowMarketDepth;

			BuildUI(true);
		}
        public override Trader TraderType
        {
            get { return Trader.NillTrading; }
        }
		#endregion

		#region Constructor

		/// <summary>
		/// Backing delegates for the custom event accessors above. Each is raised directly after a
		/// null check.
		/// </summary>
		private DelegateHeightChanged HeightChangedEvent;
		private EventHandler OrderSubmitedEvent;
		private EventHandler CloseRequestedEvent;
		/// <summary>
		/// Suggested price set through SuggestedPrice; 0 means none is pending.
		/// </summary>
		private double _double_Price = 0;
		private clsPaperTradingBuySellProperties _Properties;
		/// <summary>
		/// Set by the caller before the screen is shown. Shown reads it to choose which price field
		/// gets focus first.
		/// </summary>
		public ChartOrderType FocusedOrderType;
		/// <summary>
		/// True from the constructor until Shown, so dock-state changes during setup do not trigger
		/// BuildUI.
		/// </summary>
		private bool _bool_Initializing;

		internal CustomPanel _PnlPreview;
		internal InnerButton _BtnClose;
		internal CustomAutoHideToolbar _AutoHideToolbar;
		internal TradingCompanySummaryControl _CompanySummaryControl;
		internal PaperTradingBuyAndSellPriceVolumeControl _Header_PaperTradingBuyAndSellPriceVolume;
		internal PaperTradingBuyAndSellCompanyInfoControl _Header_PaperTradingBuyAndSellCompanyInfo;
		internal PaperTradingOrderDetailsControl _Header_PaperTradingBuyAndSellOrderDetails;
		internal PaperTradingBuyAndSellSendButtonControl _Header_PaperTradingBuyAndSellSendButton;
		/// <summary>
		/// This control is not added to Controls here. OnConfirmOrder shows it over the form with
		/// ShowOnForm after a successful send.
		/// </summary>
		internal PopupMessageContainerControl _Header_PopupMessage;

		private FlatAutoHideToolbarItem _FlatToolBarItemSettings;
		private FlatContextMenuSubItem _FlatToolBarItemSettings_KeepWindowOpened;
		private FlatContextMenuSubItem _FlatToolBarItemSettings_ShowDetailedCompanySummary;
		private FlatContextMenuSubItem _FlatToolBarItemSettings_ShowMarketDepth;
		private FlatContextMenuSubItem _FlatToolBarItemSettings_ShowAdvancedOptions;
		private FlatContextMenuSubItem _FlatToolBarItemSettings_Properties;
		private FlatAutoHideToolbarSeprator _AutoHideToolbar_Seprator0;
		/// <summary>
		/// Symbol search box in the toolbar. Choosing a company relinks the screen to it, and
		/// outside edit mode the box is also a stop in the custom Tab cycle.
		/// </summary>
		private CustomAutoCompleteTextBoxControl _PnlCompaniesCombol;

		private IContainer components;

		/// <summary>
		/// When true, the next UpdateCurrentPrice replaces the order price with the market or
		/// suggested price even if a price is already entered. UpdateCurrentPrice clears it again.
		/// </summary>
		private bool _NeedResetOrderPriceWhenReceiveRealTimeData;
		/// <summary>
		/// Order price as it stood at the previous PriceSelectorValueChanged call. It is used to
		/// detect a step down across a tick-size boundary.
		/// </summary>
		private decimal _decimal_OldPrice;
		/// <summary>
		/// Set on any KeyDown and cleared on KeyUp, so the repeated KeyDown events sent while a key
		/// is held are ignored.
		/// </summary>
		private bool _bool_AltKeyPressed;
		/// <summary>
		/// Quote and depth snapshot for the current symbol. It is replaced on each symbol change,
		/// and it stays null until the first accepted UpdateRealTimeData; the range-and-step
		/// helpers check for that.
		/// </summary>
		private TradingRealTimeData _TradingRealTimeData;
		/// <summary>
		/// Lock object taken by HandleQuoteMessage.
		/// </summary>
		private object _objectLocker;

		public PaperTradingBuyAndSellScreen()
			: this(null)
		{
		}

		/// <summary>
		/// A null or empty account ID is replaced with the first account when the screen loads.
		/// </summary>
		public PaperTradingBuyAndSellScreen(string defaultAccountID)
			: this(defaultAccountID, false)
		{
		}

		/// <summary>
		/// InEditMode must be set before Constructor runs, because InitDesigner chooses from it
		/// which controls to add.
		/// </summary>
		public PaperTradingBuyAndSellScreen(string accountID, bool editMode)
		{
			FocusedOrderType = ChartOrderType.Buy;
			_objectLocker = new object();

			InEditMode = editMode;
			Constructor(accountID);
		}

		/// <summary>
		/// Registers with PaperTradingService and both topic services at construction; the Disposed
		/// handler undoes all three. InitFlatToolbar must run before InitDesigner, because
		/// InitDesigner adds _AutoHideToolbar to Controls outside edit mode. The starting state
		/// comes from the saved default properties, with only the account ID overridden.
		/// </summary>
		private void Constructor(string accountID)
		{
			_bool_Initializing = true;

			BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;

			PaperTradingService.Instance.RegisterBuyAndSellScreen(this);

			// New screens start from the defaults that the Properties dialog writes when the user
			// applies to all screens.
			_Properties = (clsPaperTradingBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsPaperTradingBuySellProperties));
			_Properties.AccountID = accountID;

			InitializeComponent();

			InitFlatToolbar();
			InitDesigner();

			RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

			Toolbar = _AutoHideToolbar;
			QuotesTopicService.Instance.RegisterSubscriber(this);
			MarketDepthTopicService.Instance.RegisterSubscriber(this);

			// Load and Shown run the first data fill and the first focus; the dock-state and
			// Disposed handlers keep the layout and subscriptions in step with the window's life.
			Load += PaperTrading_BuyAndSell_Load;
			Shown += PaperTrading_BuyAndSell_Shown;
			DockStateChanged += new EventHandler(OnDockStateChanged);
			Disposed += PaperTrading_BuyAndSell_Disposed;

			// KeyPreview lets the form see Enter before the focused child control does; the
			// KeyDown handler uses that to send the order.
			KeyPreview = true;
			KeyDown += PaperTrading_BuyAndSell_KeyDown;
			KeyUp += PaperTrading_BuyAndSell_KeyUp;
		}

		/// <summary>
		/// Creates and wires the child controls. The positions set here are only a first layout,
		/// because BuildUI recomputes every Top from the display options.
		/// </summary>
		private void InitDesigner()
		{
			_CompanySummaryControl = new TradingCompanySummaryControl();
			_BtnClose = new InnerButton();
			_PnlPreview = new CustomPanel();

			_Header_PaperTradingBuyAndSellCompanyInfo = new PaperTradingBuyAndSellCompanyInfoControl();
			_Header_PaperTradingBuyAndSellPriceVolume = new PaperTradingBuyAndSellPriceVolumeControl();
			_Header_PaperTradingBuyAndSellOrderDetails = new PaperTradingOrderDetailsControl(this);
			_Header_PaperTradingBuyAndSellSendButton = new PaperTradingBuyAndSellSendButtonControl();
			_Header_PopupMessage = new PopupMessageContainerControl();

			SuspendLayout();

            _Header_PopupMessage.Height = 30;

			_BtnClose.Top = 10;
			_BtnClose.Size = new Size(40, 40);
			// The inactive image is the same close image drawn at half opacity.
			_BtnClose.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.PaperTrading_Close, 0.5f);
			_BtnClose.ActiveImage = ObtaRia.Main.CurrentTheme.PaperTrading_Close;
			_BtnClose.HighlightedImage = ObtaRia.Main.CurrentTheme.PaperTrading_Close;
			_BtnClose.BackColor = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;
			_BtnClose.Click += new EventHandler(btnCloseWindow_Click);

			_PnlPreview.BackColor = Color.Transparent;
			_PnlPreview.Dock = DockStyle.Fill;
			// Any size change of the scrolling panel refits the child widths through
			// PnlOrderInfo_SizeChanged.
			_PnlPreview.SizeChanged += new EventHandler(PnlOrderInfo_SizeChanged);

			_Header_PaperTradingBuyAndSellCompanyInfo.BackColor = Color.Transparent;
			_Header_PaperTradingBuyAndSellCompanyInfo.Location = new Point(0, 0);
			_Header_PaperTradingBuyAndSellCompanyInfo.Height = 60;
			_Header_PaperTradingBuyAndSellCompanyInfo.Dock = DockStyle.Top;
			_Header_PaperTradingBuyAndSellCompanyInfo.BackColor = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

			_CompanySummaryControl.Location = new Point(5, 10);
			// The company summary can change the display options, pick a price, a depth level or a
			// quantity, and switch the depth type. Each handler below writes into _Properties or
			// the order details and then rebuilds the layout or recomputes the order value.
			_CompanySummaryControl.CompanySummaryExtraDataUpdated += new TradingCompanySummaryControl.CompanySummaryShownDataUpdatedEventHandler(CompanySummaryControl_ColumnsSummaryExtraDataRequested);
			_CompanySummaryControl.ExtraMarketDepthVisiblityChanged += new TradingCompanySummaryControl.ExtraNMarketDepthDataUpdatedEventHandler(CompanySummaryControl_ExtraMarketDepthVisiblityChanged);
			_CompanySummaryControl.MarketDepthSelectedLevelChanged += new EventHandler<MarketDepthSelectedLevelChangedEventArgs>(CompanySummaryControl_MarketDepthSelectedLevelChanged);
			_CompanySummaryControl.PriceValueSelected += new EventHandler<OrderSelectedPriceChangedEventArgs>(CompanySummaryControl_PriceValueChosed);
			_CompanySummaryControl.OrderQuantityChanged += new TradingCompanySummaryControl.OrderQuantityChangedEventHandler(CompanySummaryControl_OrderQuantityChanged);
			_CompanySummaryControl.MarketDepthTypeChanged += CompanySummaryControl_MarketDepthTypeChanged;

			_Header_PaperTradingBuyAndSellPriceVolume.Location = new Point(5, _CompanySummaryControl.Bottom + 5);
			_Header_PaperTradingBuyAndSellPriceVolume.Size = new Size(_PnlPreview.Width, 35);
			_Header_PaperTradingBuyAndSellPriceVolume.TabStop = false;
			_Header_PaperTradingBuyAndSellPriceVolume.OrderSideChanged += new EventHandler(PnlBuySellOrderSideChanged);

			_Header_PaperTradingBuyAndSellOrderDetails.BackColor = Color.Transparent;
			_Header_PaperTradingBuyAndSellOrderDetails.Location = new Point(5, _Header_PaperTradingBuyAndSellPriceVolume.Bottom + 5);
			_Header_PaperTradingBuyAndSellOrderDetails.Width = _PnlPreview.Width - 10;
			_Header_PaperTradingBuyAndSellOrderDetails.OrderTypeChanged += new EventHandler<ItemValueChangedEventArgs<PaperTradingOrderType>>(PnlOrderTypeOrderTypeChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.PriceChanged += new EventHandler<ValueChangedEventArgs>(PriceSelectorValueChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.PriceToolTipRequested += new PaperTradingOrderDetailsControl.PriceToolTipEventHandler(PnlOrderDetails_PriceToolTipRequested);
			_Header_PaperTradingBuyAndSellOrderDetails.QuantityChanged += new EventHandler<ValueChangedEventArgs>(PnlOrderDetails_QuantityValueChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.CalculatorClicked += new PaperTradingOrderDetailsControl.PriceToolTipEventHandler(PnlOrderDetails_CalculatorClick);
			_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitCheckedChanged += new PaperTradingOrderDetailsControl.CheckedChangedEventHandler(ChkTakeProfitPrice_CheckedChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitValueChanged += new EventHandler<ValueChangedEventArgs>(NumTakeProfitPrice_ValueChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitToolTipRequested += new PaperTradingOrderDetailsControl.PriceToolTipEventHandler(TakeProfitPriceSelector_ToolTipRequested);
			_Header_PaperTradingBuyAndSellOrderDetails.StopLossCheckedChanged += new PaperTradingOrderDetailsControl.CheckedChangedEventHandler(chkStopPrice_CheckedChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.StopLossValueChanged += new EventHandler<ValueChangedEventArgs>(numStopPrice_ValueChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.StopLossToolTipRequested += new PaperTradingOrderDetailsControl.PriceToolTipEventHandler(StopPriceSelector_ToolTipRequested);
			_Header_PaperTradingBuyAndSellOrderDetails.ShowAdvanceOptionsClicked += BtnShowAdvancedOptions_Click;
			_Header_PaperTradingBuyAndSellOrderDetails.HideAdvanceOptionsClicked += BtnHideAdvancedOptions_Click;

			_Header_PaperTradingBuyAndSellSendButton.Location = new Point(5, _Header_PaperTradingBuyAndSellOrderDetails.Bottom + 5);
			_Header_PaperTradingBuyAndSellSendButton.Size = new Size(Width - 10, 50);
			_Header_PaperTradingBuyAndSellSendButton.TabStop = false;
			// Only clicks on the button's content container send the order. Enter reaches
			// BtnSend_Click through the form's KeyDown handler instead.
			_Header_PaperTradingBuyAndSellSendButton.ContentContainer.Click += new EventHandler(BtnSend_Click);

			_PnlPreview.Controls.Add(_CompanySummaryControl);
			_PnlPreview.Controls.Add(_Header_PaperTradingBuyAndSellOrderDetails);
			_PnlPreview.Controls.Add(_Header_PaperTradingBuyAndSellSendButton);
			Controls.Add(_PnlPreview);

			// Edit mode shows the close button and a fixed company-info header and has no toolbar
			// or side selector, so the side cannot be switched from this screen. Other modes get
			// the toolbar with the symbol search and the side selector.
			if (InEditMode)
			{
				_PnlPreview.Controls.Add(_BtnClose);
				_PnlPreview.Controls.Add(_Header_PaperTradingBuyAndSellCompanyInfo);
			}
			else
			{
				Controls.Add(_AutoHideToolbar);
				_PnlPreview.Controls.Add(_Header_PaperTradingBuyAndSellPriceVolume);
			}

			ResumeLayout();
		}

		/// <summary>
		/// Stacks the controls from the current options. The company summary comes first, then the
		/// side selector (normal mode) or the summary under the company header (edit mode), then
		/// the order details, then the send button 10 pixels lower. With updateScreenHeight true,
		/// the height is the send button's bottom plus padding: 10 in edit mode, 65 for a float
		/// window.
		/// </summary>
		public void BuildUI(bool updateScreenHeight)
		{
			try
			{
				_PnlPreview.ContentContainer.SuspendLayout();
				_PnlPreview.VerticalScroll.Value = 0;

				UpdateWindowTitle();
				_CompanySummaryControl.UpdateUI(_Properties.ShowDetailedCompanySummary, _Properties.MarketDepthType, _Properties.ShowMarketDepth);

				// The side selector sits 5 pixels below the summary only while the detailed
				// summary is hidden; with it shown, the two touch.
				_Header_PaperTradingBuyAndSellPriceVolume.Top = _CompanySummaryControl.Bottom + (_Properties.ShowDetailedCompanySummary ? 0 : 5);
				_Header_PaperTradingBuyAndSellPriceVolume.OrderSide = _Properties.OrderInfo.Side;

				if (InEditMode)
				{
					_CompanySummaryControl.Top = this._Header_PaperTradingBuyAndSellCompanyInfo.Bottom + 5;
					_Header_PaperTradingBuyAndSellOrderDetails.Top = _CompanySummaryControl.Bottom + 5;
				}
				else
					_Header_PaperTradingBuyAndSellOrderDetails.Top = _Header_PaperTradingBuyAndSellPriceVolume.Bottom + 5;

				// The order details are re-laid out from _Properties before the send button is
				// placed, because the button's Top depends on the details' new Bottom.
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateUI(_Properties);
				_Header_PaperTradingBuyAndSellSendButton.Top = _Header_PaperTradingBuyAndSellOrderDetails.Bottom + 10;
				_Header_PaperTradingBuyAndSellSendButton.OrderSide = _Properties.OrderInfo.Side;
				_Header_PaperTradingBuyAndSellSendButton.Symbol = _Properties.OrderInfo.FullSymbol;


				if (updateScreenHeight)
				{
					if (InEditMode)
					{
						// Example: a send button ending at 480 gives a screen height of 490, and
						// 490 is passed to HeightChanged listeners.
						int height = _Header_PaperTradingBuyAndSellSendButton.Bottom + 10;
						Height = height;
						if (HeightChangedEvent != null)
							HeightChangedEvent(height);
					}
					else
					{
						// Outside edit mode, only two dock states change the size. Unknown sets
						// the default size for float windows created later, in the main dock panel
						// and in the chart center's panel if there is one. Float resizes the
						// hosting float window, Parent.Parent, directly. Docked states keep their
						// size.
						switch (DockState)
						{
							case DockState.Unknown:
								TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = new Size(335, _Header_PaperTradingBuyAndSellSendButton.Bottom + 65);
								if (ChartCenterScreen.Instance != null && ChartCenterScreen.Instance.dockPanel != null)
								{
									ChartCenterScreen.Instance.dockPanel.DefaultFloatWindowSize = new Size(335, _Header_PaperTradingBuyAndSellSendButton.Bottom + 65);
								}
								break;
							case DockState.Float:
								Parent.Parent.Height = _Header_PaperTradingBuyAndSellSendButton.Bottom + 65;
								break;
						}

					}
				}
			}
			finally
			{
				// Placed in finally so the widths are refitted and layout is resumed even if a
				// step above throws.
				PnlOrderInfo_SizeChanged(null, null);
				_PnlPreview.ContentContainer.ResumeLayout();
			}
		}

		/// <summary>
		/// Disables the inputs and toolbar while an order is being sent, so a second send cannot
		/// start. ExitLoadingState reverses every change.
		/// </summary>
		private void StartLoadingState()
		{
			_Header_PaperTradingBuyAndSellSendButton.Enabled = false;
			_Header_PaperTradingBuyAndSellOrderDetails.Enabled = false;
			_Header_PaperTradingBuyAndSellPriceVolume.Enabled = false;
			_AutoHideToolbar.Enabled = false;

			_Header_PaperTradingBuyAndSellOrderDetails.ShowLoadingImage();
		}

		private void ExitLoadingState()
		{
			_Header_PaperTradingBuyAndSellSendButton.Enabled = true;
			_Header_PaperTradingBuyAndSellOrderDetails.Enabled = true;
			_Header_PaperTradingBuyAndSellPriceVolume.Enabled = true;
			_AutoHideToolbar.Enabled = true;

			_Header_PaperTradingBuyAndSellOrderDetails.HideLoadingImage();
		}

		#endregion

		#region Toolbar

		/// <summary>
		/// Builds the toolbar: a Settings drop-down with five items divided by separators, then a
		/// toolbar separator and the symbol search box. The menu items' tick state is not set here;
		/// AutoHideToolBar_Settings_BeforeShow sets it each time the menu opens.
		/// </summary>
		private void InitFlatToolbar()
		{
			_AutoHideToolbar = new CustomAutoHideToolbar();

			_AutoHideToolbar.Dock = DockStyle.Top;
			_AutoHideToolbar.Location = new Point(0, 0);
			_AutoHideToolbar.Padding = new Padding(5);
			_AutoHideToolbar.Size = new Size(544, 30);
			_AutoHideToolbar.TabIndex = 0;
			_AutoHideToolbar.TabStop = true;
            if (Common.GlobalFlags.IsArabic)
            {
                _AutoHideToolbar.RightToLeft = RightToLeft.Yes;
            }

			_FlatToolBarItemSettings = new FlatAutoHideToolbarItem();
			_FlatToolBarItemSettings.ItemText = "LBL_SETTINGS".ArabizingFormText();
			_FlatToolBarItemSettings.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_FlatToolBarItemSettings.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_FlatToolBarItemSettings.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;
			_FlatToolBarItemSettings.TabStop = false;
			_FlatToolBarItemSettings.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			_FlatToolBarItemSettings.ItemBeforePopUpShow = new EventHandler(AutoHideToolBar_Settings_BeforeShow);
			_AutoHideToolbar.Controls.Add(_FlatToolBarItemSettings);


			_FlatToolBarItemSettings_KeepWindowOpened = new FlatContextMenuSubItem();
			_FlatToolBarItemSettings_KeepWindowOpened.RightToLeft = _FlatToolBarItemSettings.RightToLeft;
			_FlatToolBarItemSettings_KeepWindowOpened.ItemText = "LBL_KEEP_WINDOW_OPENED_AFTER_BUY_SELL".ArabizingFormText();
			_FlatToolBarItemSettings_KeepWindowOpened.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_FlatToolBarItemSettings_KeepWindowOpened.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_FlatToolBarItemSettings_KeepWindowOpened.ItemImage = null;
			_FlatToolBarItemSettings_KeepWindowOpened.ItemHoverImage = null;
			_FlatToolBarItemSettings_KeepWindowOpened.Click += new EventHandler(AutHideItem_KeepWindowOpened_Click);
			_FlatToolBarItemSettings.MenuItems.Add(_FlatToolBarItemSettings_KeepWindowOpened);

			_FlatToolBarItemSettings.AddSeparator();


			_FlatToolBarItemSettings_ShowDetailedCompanySummary = new FlatContextMenuSubItem();
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.RightToLeft = _FlatToolBarItemSettings.RightToLeft;
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.ItemText = "LBL_SHOW_DETAILED_COMPANY_SUMMARY".ArabizingFormText();
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.ItemImage = null;
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.ItemHoverImage = null;
			_FlatToolBarItemSettings_ShowDetailedCompanySummary.Click += new EventHandler(AutHideItem_ShowDetailedCompanySummary_Click);
			_FlatToolBarItemSettings.MenuItems.Add(_FlatToolBarItemSettings_ShowDetailedCompanySummary);

			_FlatToolBarItemSettings.AddSeparator();

			_FlatToolBarItemSettings_ShowMarketDepth = new FlatContextMenuSubItem();
			_FlatToolBarItemSettings_ShowMarketDepth.RightToLeft = _FlatToolBarItemSettings.RightToLeft;
			_FlatToolBarItemSettings_ShowMarketDepth.ItemText = "LBL_SHOW_MARKET_DEPTH".ArabizingFormText();
			_FlatToolBarItemSettings_ShowMarketDepth.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_FlatToolBarItemSettings_ShowMarketDepth.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_FlatToolBarItemSettings_ShowMarketDepth.ItemImage = null;
			_FlatToolBarItemSettings_ShowMarketDepth.ItemHoverImage = null;
			_FlatToolBarItemSettings_ShowMarketDepth.Click += new EventHandler(AutHideItem_ShowMarketDepth_Click);
			_FlatToolBarItemSettings.MenuItems.Add(_FlatToolBarItemSettings_ShowMarketDepth);

			_FlatToolBarItemSettings.AddSeparator();

			_FlatToolBarItemSettings_ShowAdvancedOptions = new FlatContextMenuSubItem();
			_FlatToolBarItemSettings_ShowAdvancedOptions.RightToLeft = _FlatToolBarItemSettings.RightToLeft;
			_FlatToolBarItemSettings_ShowAdvancedOptions.ItemText = "LBL_COMM_SHOW_ADVANCED_OPTIONS".ArabizingFormText();
			_FlatToolBarItemSettings_ShowAdvancedOptions.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_FlatToolBarItemSettings_ShowAdvancedOptions.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_FlatToolBarItemSettings_ShowAdvancedOptions.ItemImage = null;
			_FlatToolBarItemSettings_ShowAdvancedOptions.ItemHoverImage = null;
			_FlatToolBarItemSettings_ShowAdvancedOptions.Click += new EventHandler(AutHideItem_ShowAdvancedOptions_Click);
			_FlatToolBarItemSettings.MenuItems.Add(_FlatToolBarItemSettings_ShowAdvancedOptions);

			_FlatToolBarItemSettings.AddSeparator();

			_FlatToolBarItemSettings_Properties = new FlatContextMenuSubItem();
			_FlatToolBarItemSettings_Properties.RightToLeft = _FlatToolBarItemSettings.RightToLeft;
			_FlatToolBarItemSettings_Properties.ItemText = "LBL_COMM_PROPERTIES".ArabizingFormText();
			_FlatToolBarItemSettings_Properties.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_FlatToolBarItemSettings_Properties.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_FlatToolBarItemSettings_Properties.ItemImage = ObtaRia.Main.CurrentTheme.Chart_ContextMenu_Properties;
			_FlatToolBarItemSettings_Properties.Click += new EventHandler(AutHideItem_Properties_Click);
			_FlatToolBarItemSettings.MenuItems.Add(_FlatToolBarItemSettings_Properties);

			_AutoHideToolbar_Seprator0 = new FlatAutoHideToolbarSeprator();
			_AutoHideToolbar_Seprator0.TabStop = false;
			_AutoHideToolbar.Controls.Add(_AutoHideToolbar_Seprator0);

			// Selections go through TBI_Item_selected to UpdateAutoLinkScreen, which also rejects
			// symbols that paper trading does not allow.
			_PnlCompaniesCombol = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.OnlyIndices);
			_PnlCompaniesCombol.IsStreched = true;
			if (Common.GlobalFlags.IsArabic)
				_PnlCompaniesCombol.RightToLeft = RightToLeft.Yes;
			_PnlCompaniesCombol.Width = 220;
			_PnlCompaniesCombol.DefaultText = "TXT_PAPER_TRADING_SYMBOL_TO_TRADE_DEFAULT_VALUE".ArabizingFormText();
			_PnlCompaniesCombol.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(TBI_Item_selected);
			_PnlCompaniesCombol.TabIndex = 0;
			_AutoHideToolbar.Controls.Add(_PnlCompaniesCombol);
		}

		/// <summary>
		/// Toggles the option and rebuilds; the new value reaches the company summary through
		/// BuildUI's call to UpdateUI.
		/// </summary>
		private void AutHideItem_ShowMarketDepth_Click(object sender, EventArgs e)
		{
			_Properties.ShowMarketDepth = !_Properties.ShowMarketDepth;
			BuildUI(true);
		}

		private void AutHideItem_ShowDetailedCompanySummary_Click(object sender, EventArgs e)
		{
			_Properties.ShowDetailedCompanySummary = !_Properties.ShowDetailedCompanySummary;
			BuildUI(true);
		}

		/// <summary>
		/// Uses the check image as a tick: an item shows it while its option is on. Keeping the
		/// window open only applies to floating screens, so that item is disabled when the screen
		/// is docked and shown ticked there. Show market depth is enabled only while the detailed
		/// summary is shown. Any exception is logged so the menu can still open.
		/// </summary>
		private void AutoHideToolBar_Settings_BeforeShow(object sender, EventArgs e)
		{
			try
			{
				_FlatToolBarItemSettings_KeepWindowOpened.Enabled = IsFloat;
				_FlatToolBarItemSettings_KeepWindowOpened.ItemImage = _Properties.KeepWindowOpenedAfterSendingOrder || !IsFloat ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
				_FlatToolBarItemSettings_KeepWindowOpened.ItemHoverImage = _FlatToolBarItemSettings_KeepWindowOpened.ItemImage;

				_FlatToolBarItemSettings_ShowAdvancedOptions.ItemImage = _Properties.ShowAdvancedOptions ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
				_FlatToolBarItemSettings_ShowAdvancedOptions.ItemHoverImage = _FlatToolBarItemSettings_ShowAdvancedOptions.ItemImage;

				_FlatToolBarItemSettings_ShowDetailedCompanySummary.ItemImage = _Properties.ShowDetailedCompanySummary ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
				_FlatToolBarItemSettings_ShowDetailedCompanySummary.ItemHoverImage = _FlatToolBarItemSettings_ShowDetailedCompanySummary.ItemImage;

				_FlatToolBarItemSettings_ShowMarketDepth.Enabled = _Properties.ShowDetailedCompanySummary;
				_FlatToolBarItemSettings_ShowMarketDepth.ItemImage = _Properties.ShowMarketDepth ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
				_FlatToolBarItemSettings_ShowMarketDepth.ItemHoverImage = _FlatToolBarItemSettings_ShowMarketDepth.ItemImage;
			}
			catch (Exception exp)
			{
				ServerLogger.Instance.LogError(exp);
			}
		}

		/// <summary>
		/// No rebuild is needed, because the flag is read only after a successful submit.
		/// </summary>
		private void AutHideItem_KeepWindowOpened_Click(object sender, EventArgs e)
		{
			_Properties.KeepWindowOpenedAfterSendingOrder = !_Properties.KeepWindowOpenedAfterSendingOrder;
		}

		private void AutHideItem_ShowAdvancedOptions_Click(object sender, EventArgs e)
		{
			_Properties.ShowAdvancedOptions = !_Properties.ShowAdvancedOptions;
			BuildUI(true);
		}

		private void AutHideItem_Properties_Click(object sender, EventArgs e)
		{
            // The dialog edits a clone, so Cancel leaves this screen unchanged. The IsFloat
            // argument tells the dialog whether the screen is floating.
            PaperTradingBuySellPropertiesDialog dlg = new PaperTradingBuySellPropertiesDialog((clsPaperTradingBuySellProperties)clsPropertiesReadWrite.CloneProperties(this._Properties), IsFloat);
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				clsPaperTradingBuySellProperties lProperties = dlg.Properties;
				this.LoadDefault(lProperties);
				// With apply-to-all, a second clone is saved as the defaults that new screens read
				// in their constructor. Screens already open keep their own settings.
				if (dlg.ApplyProperties == ApplyPropertiesTo.ApplytoAllScreens)
				{
					clsProperties cloned = clsPropertiesReadWrite.CloneProperties(lProperties);
					clsPropertiesReadWrite.WriteDefaultProperties(ref cloned);
				}
			}
		}

		#endregion

		#region Controls Events

		/// <summary>
		/// Edit mode ignores quantity picks from the summary, so the order being edited keeps its
		/// own quantity.
		/// </summary>
		private void CompanySummaryControl_OrderQuantityChanged(int quantity)
		{
			if (InEditMode)
				return;

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(quantity, true);
			UpdateOrderValue();
		}

		/// <summary>
		/// Picking a depth level copies both its price and its volume into the order. Edit mode
		/// ignores it.
		/// </summary>
		private void CompanySummaryControl_MarketDepthSelectedLevelChanged(object sender, MarketDepthSelectedLevelChangedEventArgs e)
		{
			if (InEditMode)
				return;

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice(e.Price, true);
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(e.Volume, true);
			UpdateOrderValue();
		}

		/// <summary>
		/// Unlike the two handlers above, a chosen price is applied in edit mode too.
		/// </summary>
		private void CompanySummaryControl_PriceValueChosed(object sender, OrderSelectedPriceChangedEventArgs e)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice(e.Price, true);
			UpdateOrderValue();
		}

		/// <summary>
		/// Gives each stacked control the screen width less 10 pixels, and less the scroll bar
		/// width too when the content is taller than the panel. BuildUI's finally block calls it
		/// with null arguments.
		/// </summary>
		private void PnlOrderInfo_SizeChanged(object sender, EventArgs e)
		{
			int newWidth = Width;

			if (IsVerticalScrollNeeded())
				newWidth -= _PnlPreview.VerticalScroll.Width;

			_Header_PaperTradingBuyAndSellCompanyInfo.Width = newWidth - 10;
			_CompanySummaryControl.Width = newWidth - 10;
			_Header_PaperTradingBuyAndSellOrderDetails.Width = newWidth - 10;
			_Header_PaperTradingBuyAndSellSendButton.Width = newWidth - 10;
			_Header_PaperTradingBuyAndSellPriceVolume.Width = newWidth - 10;

			_PnlPreview.ContentContainer.Refresh();
		}

		/// <summary>
		/// Example: with a scroll value of 0, a send button ending at 650 and a panel 600 pixels
		/// high, 650 &gt; 600, so the scroll bar width is taken into account.
		/// </summary>
		private bool IsVerticalScrollNeeded()
		{
			int top = _PnlPreview.VerticalScroll.Value + _Header_PaperTradingBuyAndSellSendButton.Bounds.Bottom;
			return top > _PnlPreview.Bounds.Height;
		}

		/// <summary>
		/// Choosing the same type again is ignored. Otherwise Reset runs UpdateRealTimeData again,
		/// which tells the depth topic service that the topics changed so it reads the new
		/// MarketDepthType.
		/// </summary>
		private void CompanySummaryControl_MarketDepthTypeChanged(MarketDepthType marketDepthType)
		{
			if (_Properties.MarketDepthType == marketDepthType)
				return;

			_Properties.MarketDepthType = marketDepthType;
			Reset();

			BuildUI(true);
		}

		private void CompanySummaryControl_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData)
		{
			_Properties.ShowMarketDepth = showExtraMarketDepthData;
			BuildUI(true);
		}

		private void CompanySummaryControl_ColumnsSummaryExtraDataRequested(bool showExtraData)
		{
			_Properties.ShowDetailedCompanySummary = showExtraData;
			BuildUI(true);
		}

		#endregion

		#region IScreen

		public void PrintScreen()
		{
		}

		public void PrintPreviewScreen()
		{
		}

		/// <summary>
		/// Rejects empty symbols and symbols PaperTradingService does not allow. An accepted symbol
		/// reloads real-time data, which zeroes stop loss and take profit when the symbol differs,
		/// and the search box is set to match.
		/// </summary>
		public void UpdateAutoLinkScreen(string symbol)
		{
			if (String.IsNullOrEmpty(symbol))
				return;

			if (!PaperTradingService.Instance.IsCompanyIsAllowedToTrade(symbol))
				return;

			BuildUI(false);
			UpdateRealTimeData(symbol);

			//update selected company
			_PnlCompaniesCombol.SetSelectedItem(symbol);
		}

		/// <summary>
		/// Resubscribes to the current symbol and refreshes purchase power. Outside edit mode, the
		/// price is marked for reset on the next last-trade quote. Entered stop and take-profit
		/// values stay because the symbol is unchanged.
		/// </summary>
		public void Reset()
		{
			UpdateRealTimeData(_Properties.OrderInfo.FullSymbol);
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
		}

		public void NotesUpdated(string symbol)
		{
		}

		public string GetActiveSymbol()
		{
			return _Properties.OrderInfo.FullSymbol;
		}

		#endregion

		#region IPaperTradingBuyAndSell

		/// <summary>
		/// Delegates to RefreshPurchasePower, which ignores calls for any account other than the
		/// screen's own.
		/// </summary>
		public void RefreshPurchasePowerAndPortfolio(string accountID)
		{
			RefreshPurchasePower(accountID);
		}

		/// <summary>
		/// Returns early when the screen has no account or the call is for another account. Free
		/// quantity and OrderQuantity come from the position in the current symbol, or are 0 when
		/// there is none. In edit mode the order's own quantity and total value are added back so
		/// the edited order is not counted against itself: 100 free shares plus an order of 40
		/// gives 140.
		/// </summary>
		private void RefreshPurchasePower(string accountID)
		{
			if (string.IsNullOrEmpty(_Properties.AccountID))
				return;

			if (_Properties.AccountID != accountID)
				return;

			cls_PaperTradingPositionInfo positionInfo = PaperTradingService.Instance.Accounts.GetPositionInfoBySymbol(accountID, _Properties.OrderInfo.FullSymbol);

			if (positionInfo != null)
				_Header_PaperTradingBuyAndSellOrderDetails.FreeQuantity = positionInfo.FreeQuantity;
			else
				_Header_PaperTradingBuyAndSellOrderDetails.FreeQuantity = 0;

			if (positionInfo != null)
				_Header_PaperTradingBuyAndSellOrderDetails.OrderQuantity = positionInfo.Quantity;
			else
				_Header_PaperTradingBuyAndSellOrderDetails.OrderQuantity = 0;

			// Power is set before the edit-mode adjustment, because that adjustment adds to it.
			_Header_PaperTradingBuyAndSellOrderDetails.PowerValue = (decimal)PaperTradingService.Instance.Accounts.GetPurchasePower(accountID);
			if (InEditMode)
			{
				_Header_PaperTradingBuyAndSellOrderDetails.FreeQuantity += _Properties.OrderInfo.Quantity;
				_Header_PaperTradingBuyAndSellOrderDetails.PowerValue += GetOrderTotalValue();
			}

			string accountCurrency = PaperTradingService.Instance.GetAccountCurrency(accountID);
			if (!String.IsNullOrEmpty(accountCurrency))
			{
				// Enum.Parse throws ArgumentException if the account currency text is not the name
				// of a PaperTradingCurrencyType member.
				cls_CurrencyInfo currencyInfo = PaperTradingService.Instance.GetCurrentCurrency((PaperTradingCurrencyType)Enum.Parse(typeof(PaperTradingCurrencyType), accountCurrency));
				_Header_PaperTradingBuyAndSellOrderDetails.PowerCurrency = currencyInfo.ShortName;
			}

			UpdateOrderValue();

			_Header_PaperTradingBuyAndSellOrderDetails.Refresh();
		}

		private void FireOrderSubmited()
		{
			if (OrderSubmitedEvent != null)
				OrderSubmitedEvent(this, null);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Does nothing for a screen without a handle or one already disposed. In edit mode the
		/// host is asked to close through CloseRequested. Otherwise a floating screen closes its
		/// FloatWindow, which is Parent.Parent, and a docked one closes through DockHandler.
		/// </summary>
		public void CloseScreen()
		{
			if (!IsHandleCreated || IsDisposed)
				return;

			if (InEditMode)
			{
				if (CloseRequestedEvent != null)
					CloseRequestedEvent(this, null);
			}
			else
			{
				if (IsFloat)
					((FloatWindow)Parent.Parent).Close();
				else
					DockHandler.Close();
			}
		}

		public void RefreshPositions(string accountID)
		{ }

		public void RefreshOrders(string accountID)
		{ }

		public void RefreshTransactions(string accountID)
		{ }

		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// Needs the Trading feature and room under the open-screen limit; an unauthorized user is
		/// shown the reason. The copy gets a clone of the synced properties, so the two screens
		/// share no state, and it always opens floating.
		/// </summary>
		public override void CloneScreen()
		{
			FeatureType featureType = FeatureType.Trading;
			UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
			if (!AuthorizationService.Instance.IsAuthorized(featureType, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(featureType, this, reason);
				return;
			}

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(this.Type))
            {
                return;
            }

			clsPaperTradingBuySellProperties properties = (clsPaperTradingBuySellProperties)clsPropertiesReadWrite.CloneProperties(Properties);
			PaperTradingBuyAndSellScreen screen = new PaperTradingBuyAndSellScreen();
            // When the last parent is the chart center screen, the copy is limited to floating
            // only, so it cannot be docked into that panel.
            DockPanel dockPanel = PaperTradingService.Instance.GetActiveDockPanel(ParentForm);
            if (PaperTradingService.Instance.LastParent(ParentForm) is ChartCenterScreen)
            {
                screen.DockAreas = DockAreas.Float;
            }
            // Setting Properties runs SetProperties on the new screen, which loads the clone's
            // symbol and order before the screen is shown.
            screen.Properties = properties;
			screen.BuildUI(true);
			screen.Show(dockPanel, DockState.Float);
		}

		#endregion

		#region DesignerContainer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
				this.components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text = "PaperTrading_Dialog_OrderPreview";
		}

		#endregion


		#region Buy and sell order

		/// <summary>
		/// Enum.Parse here is case-sensitive and throws on a name that is not a
		/// PaperTradingOrderType member.
		/// </summary>
		public PaperTradingOrderType GetTypeFromString(string value)
		{
			return (PaperTradingOrderType)Enum.Parse(typeof(PaperTradingOrderType), value);
		}

		/// <summary>
		/// Recomputes the value, commission and total through PaperTradingService from the current
		/// price and the selected quantity, and shows them on the send button and in the order
		/// details. Before that, the account is checked through InValidateAccountID and the result
		/// is stored back.
		/// </summary>
		private void UpdateOrderValue()
		{

			int selectedQuantity = _Header_PaperTradingBuyAndSellOrderDetails.SelectedQuantity;
			decimal price = GetPrice();
			_Properties.AccountID = PaperTradingService.Instance.InValidateAccountID(_Properties.AccountID);
			decimal commissionPct = (decimal)PaperTradingService.Instance.Accounts.GetCommissionPct(_Properties.AccountID);

			decimal orderValue = PaperTradingService.Instance.GetOrderValue(price, selectedQuantity);
			decimal orderCommissionValue = PaperTradingService.Instance.GetOrderCommissionValue(orderValue, commissionPct);
			decimal orderTotalValue = PaperTradingService.Instance.GetOrderTotalValue(_Properties.OrderInfo.Side, orderValue, orderCommissionValue);

			//update preview    
			_Header_PaperTradingBuyAndSellSendButton.Price = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_Properties.OrderInfo.FullSymbol, (double)price, "000.000");

			// For Oco orders the send button shows OrderQuantity, the value RefreshPurchasePower
			// takes from the position; other types show the selected quantity.
			_Header_PaperTradingBuyAndSellSendButton.Quantity = _Properties.OrderInfo.Type == PaperTradingOrderType.Oco ? _Header_PaperTradingBuyAndSellOrderDetails.OrderQuantity : selectedQuantity;

			string strOrderTotalValueLable = "PaperTrading_Dialog_Preview_Value_Total".ArabizingFormText();
			string strOrderCommissionValueLable = "PaperTrading_Dialog_OrderCommissionValue".ArabizingFormText();

			string strOrderValuePreview = string.Format("{0}: {1} {2}: {3}",
																strOrderTotalValueLable,
																FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_Properties.OrderInfo.FullSymbol, (double)orderTotalValue, "000,000.000"),
																strOrderCommissionValueLable,
																FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_Properties.OrderInfo.FullSymbol, (double)orderCommissionValue, "000,000.000"));

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderValue(strOrderValuePreview);
		}

		/// <summary>
		/// Same calculation as UpdateOrderValue, without touching any control. It is used to check
		/// buying power and, in edit mode, to add the edited order back to that power.
		/// </summary>
		private decimal GetOrderTotalValue()
		{
			decimal quantity = _Header_PaperTradingBuyAndSellOrderDetails.SelectedQuantity;
			decimal price = GetPrice();
			decimal commissionPct = (decimal)PaperTradingService.Instance.Accounts.GetCommissionPct(_Properties.AccountID);

			decimal orderValue = PaperTradingService.Instance.GetOrderValue(price, quantity);
			decimal orderCommissionValue = PaperTradingService.Instance.GetOrderCommissionValue(orderValue, commissionPct);

			return PaperTradingService.Instance.GetOrderTotalValue(_Properties.OrderInfo.Side, orderValue, orderCommissionValue);
		}

		/// <summary>
		/// LIMIT and Oco orders use the price typed in the details. Any other type is valued at the
		/// market price from GetOrderDefaultPrice.
		/// </summary>
		private decimal GetPrice()
		{
			decimal price = (decimal)GetOrderDefaultPrice();
			switch (_Header_PaperTradingBuyAndSellOrderDetails.OrderType)
			{
				case PaperTradingOrderType.LIMIT:
				case PaperTradingOrderType.Oco:
					price = _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice;
					break;
			}

			return price;
		}

		/// <summary>
		/// A buy is priced at the ask and a sell at the bid. When that quote is not numeric or is
		/// 0, the last trade price is used: a buy with ask "0" and last trade "12.5" gives 12.5.
		/// Returns 0 while there is no order or no real-time data.
		/// </summary>
		private double GetOrderDefaultPrice()
		{
			if (_Properties.OrderInfo == null || _TradingRealTimeData == null)
				return 0;

			string ratePrice = "0";

			switch (_Properties.OrderInfo.Side)
			{
				case PaperTradingOrderSide.BUY:
					ratePrice = _TradingRealTimeData.AskPrice;
					break;
				case PaperTradingOrderSide.SELL:
					ratePrice = _TradingRealTimeData.BidPrice;
					break;
			}

			//no data, if is nill or 0
			if (!ConversionUtils.IsNumeric(ratePrice) || ConversionUtils.ToDouble(ratePrice) == 0)
				ratePrice = _TradingRealTimeData.LastTradePrice;

			return ConversionUtils.ToDouble_WithHandlingSpecificValues(ratePrice);
		}

		private void UpdatePriceRangeAndStep()
		{
			if (_TradingRealTimeData == null)
				return;

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPriceRangeAndStep(_Properties.OrderInfo.MarketAbrv);
		}

		/// <summary>
		/// The default take profit is 10% above the given price, truncated down to the tick. With a
		/// tick of 0.05, a price of 20.35 gives 22.385; the remainder 0.035 is dropped, leaving
		/// 22.35.
		/// </summary>
		private void UpdateTakeProfitValue(decimal newValue)
		{
			newValue = UpdatePriceAccordingToStepPrice(_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitPrice, newValue + (newValue * (decimal)0.1));
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitPrice(_Properties.OrderInfo.MarketAbrv, newValue, false);
		}

		/// <summary>
		/// The default stop loss is 5% below the given price: 20.00 gives 19.00, which stays as it
		/// is when 19.00 is already a multiple of the tick.
		/// </summary>
		private void UpdateStopLossValue(decimal newValue)
		{
			newValue = UpdatePriceAccordingToStepPrice(_Header_PaperTradingBuyAndSellOrderDetails.StopLossPrice, newValue - (newValue * (decimal)0.05));
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopLossPrice(_Properties.OrderInfo.MarketAbrv, newValue, false);
		}

		/// <summary>
		/// Truncates newValue down to a multiple of the tick size at its own price. The extra
		/// branch applies only when the tick sizes at the old and new values differ and the
		/// stop-loss field is exactly one old tick below oldValue; then the result is oldValue less
		/// one new tick.
		/// </summary>
		private decimal UpdatePriceAccordingToStepPrice(decimal oldValue, decimal newValue)
		{
			decimal oldStep = (decimal)MarketTickSize.Instance.GetTickSize(_Properties.OrderInfo.MarketAbrv, (double)oldValue);
			decimal newStep = (decimal)MarketTickSize.Instance.GetTickSize(_Properties.OrderInfo.MarketAbrv, (double)newValue);

			// A zero tick size would throw DivideByZeroException here, because decimal remainder
			// by zero throws.
			decimal remainder = newValue % newStep;

			if (remainder != 0)
				newValue = newValue - remainder;

			if (oldStep != newStep &&
				Math.Abs(oldValue - _Header_PaperTradingBuyAndSellOrderDetails.StopLossPrice) == oldStep &&
				_Header_PaperTradingBuyAndSellOrderDetails.StopLossPrice < oldValue)
			{
				////correct the price according to its maket tick
				newValue = oldValue - newStep;
			}

			return newValue;
		}

		private void UpdateStopPriceRangeAndStep()
		{
			if (_TradingRealTimeData == null)
				return;

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopPriceRangeAndStep(_Properties.OrderInfo.MarketAbrv);
		}

		private void UpdateTakeProfitPriceRangeAndStep()
		{
			if (_TradingRealTimeData == null)
				return;

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitPriceRangeAndStep(_Properties.OrderInfo.MarketAbrv);
		}

		/// <summary>
		/// Reprices only when a reset is pending or no price is entered. A pending suggested price
		/// wins once; otherwise the market price is used, and take profit and stop loss are derived
		/// again from the result. The flag is cleared either way, and the price range and order
		/// value are refreshed on every call.
		/// </summary>
		private void UpdateCurrentPrice()
		{
			if (_NeedResetOrderPriceWhenReceiveRealTimeData || _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice == 0)
			{
				if (_double_Price == 0)
					_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice((decimal)GetOrderDefaultPrice(), false);
				else
				{ //suggestion price any way
					_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice((decimal)_double_Price, false);
					_double_Price = 0;
				}
				UpdateTakeProfitValue(_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice);
				UpdateStopLossValue(_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice);
			}

			_NeedResetOrderPriceWhenReceiveRealTimeData = false;
			UpdatePriceRangeAndStep();
			UpdateOrderValue();
		}

		/// <summary>
		/// Pushes OrderInfo into the detail controls, touching quantity and price only when they
		/// differ. A saved stop or take-profit price comes back with its box ticked. A missing one
		/// leaves the box unticked and fills in the default 5% below or 10% above the order price.
		/// Ends with a value update and a full rebuild.
		/// </summary>
		private void SetOrderInfo()
		{
			if (_Header_PaperTradingBuyAndSellOrderDetails.SelectedQuantity != _Properties.OrderInfo.Quantity)
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(_Properties.OrderInfo.Quantity, false);

			if (_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice != (decimal)_Properties.OrderInfo.Price)
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice((decimal)_Properties.OrderInfo.Price, false);

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopLossCheckedState(_Properties.OrderInfo.StopPrice.HasValue);
			if (_Properties.OrderInfo.StopPrice.HasValue)
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopLossPrice(_Properties.OrderInfo.MarketAbrv, (decimal)_Properties.OrderInfo.StopPrice.Value, false);
			else
				UpdateStopLossValue((decimal)_Properties.OrderInfo.Price);

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitCheckedState(_Properties.OrderInfo.TakeProfitPrice.HasValue);
			if (_Properties.OrderInfo.TakeProfitPrice.HasValue)
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitPrice(_Properties.OrderInfo.MarketAbrv, (decimal)_Properties.OrderInfo.TakeProfitPrice.Value, false);
			else
				UpdateTakeProfitValue((decimal)_Properties.OrderInfo.Price);

			UpdateOrderValue();
			BuildUI(true);
		}

		/// <summary>
		/// The reverse of SetOrderInfo: reads the controls into OrderInfo, storing null for an
		/// unticked stop loss or take profit. It runs before saving, validating, sending and
		/// opening any price or quantity helper, so OrderInfo is current at each of those points.
		/// </summary>
		private void UpdateOrderInfoFromFields()
		{
			_Properties.OrderInfo.Type = _Header_PaperTradingBuyAndSellOrderDetails.OrderType;
			_Properties.OrderInfo.Price = (double)_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice;
			_Properties.OrderInfo.Quantity = _Header_PaperTradingBuyAndSellOrderDetails.SelectedQuantity;


			if (_Header_PaperTradingBuyAndSellOrderDetails.StopLossChecked)
				_Properties.OrderInfo.StopPrice = (double)_Header_PaperTradingBuyAndSellOrderDetails.StopLossPrice;
			else
				_Properties.OrderInfo.StopPrice = null;


			if (_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitChecked)
				_Properties.OrderInfo.TakeProfitPrice = (double)_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitPrice;
			else
				_Properties.OrderInfo.TakeProfitPrice = null;

			_Properties.OrderInfo.ExpirationDate = _Header_PaperTradingBuyAndSellOrderDetails.OrderExpirationDate;
		}

		/// <summary>
		/// Checks run in order. The first failure shows a warning, focuses the field at fault and
		/// returns false; an empty account fails with no message. Oco orders need a quantity of at
		/// least 1, a positive price and, when an ask is known, a price below that ask. Other
		/// orders need a positive quantity, and a LIMIT order needs a positive price on the tick.
		/// Buys must fit the purchase power and have take profit and stop loss on the tick, with
		/// take profit above the order price and stop loss not above it. Sells may not exceed the
		/// free quantity.
		/// </summary>
		private bool IsValidOrderInfo()
		{
			if (string.IsNullOrEmpty(_Properties.AccountID))
				return false;

			if (_Header_PaperTradingBuyAndSellOrderDetails.OrderType == PaperTradingOrderType.Oco)
			{
				if (_Header_PaperTradingBuyAndSellOrderDetails.OrderQuantity < 1)
				{
					ShowMessageBox("MSG_PROVIDE_POSITIVE_QUANTITY".ArabizingFormText());
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderQuantity();
					return false;
				}

				if (_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice <= 0)
				{
					ShowMessageBox("MSG_PROVIDE_POSITIVE_PRICE".ArabizingFormText());
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
					return false;
				}

				// An ask that is missing or not positive skips this check.
				double ask = ConversionUtils.ToDouble_WithHandlingSpecificValues(_TradingRealTimeData.AskPrice);
				if (ask > 0 && _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice >= (decimal)ask)
				{
					ShowMessageBox("MSG_STOP_PRICE_SHOULD_BE_BELOW_MARKET_PRICE".ArabizingFormText());
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
					return false;
				}
			}
			else
			{
				if (_Header_PaperTradingBuyAndSellOrderDetails.SelectedQuantity <= 0)
				{
					ShowMessageBox("MSG_PROVIDE_POSITIVE_QUANTITY".ArabizingFormText());
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderQuantity();
					return false;
				}

				if (_Header_PaperTradingBuyAndSellOrderDetails.OrderType == PaperTradingOrderType.LIMIT)
				{
					if (_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice <= 0)
					{
						ShowMessageBox("MSG_PROVIDE_POSITIVE_PRICE".ArabizingFormText());
						_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
						return false;
					}

					if (!IsValidPriceAccordingToTick(_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice, _Header_PaperTradingBuyAndSellOrderDetails.OrderPriceStep))
					{
						ShowMessageBox("MSG_PROVIDE_VALID_PRICE_ACCORDING_TO_MARKET_TICK".ArabizingFormText());
						_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
						return false;
					}
				}

				if (_Properties.OrderInfo.Side == PaperTradingOrderSide.BUY)
				{
					// Buying power is compared with the total from GetOrderTotalValue, which uses
					// the same price rule as GetPrice.
					if (GetOrderTotalValue() > _Header_PaperTradingBuyAndSellOrderDetails.PowerValue)
					{
						ShowMessageBox("MSG_INSUFFICENT_POWER".ArabizingFormText());
						_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
						return false;
					}

					if (_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitChecked)
					{
						if (!IsValidPriceAccordingToTick(_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitPrice, _Header_PaperTradingBuyAndSellOrderDetails.TakeProfitPriceStep))
						{
							ShowMessageBox("MSG_TAKE_PROFIT_DONT_FOLLOW_MARKET_TICK".ArabizingFormText());
							_Header_PaperTradingBuyAndSellOrderDetails.FoucsTakeProfitPrice();
							return false;
						}
						else if (_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitPrice <= _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice)
						{
							ShowMessageBox("MSG_TAKE_PROFIT_SHOULD_BE_GREATER_THAN_ORDER_PRICE".ArabizingFormText());
							_Header_PaperTradingBuyAndSellOrderDetails.FoucsTakeProfitPrice();
							return false;
						}
					}

					// The stop-loss checks run only while the entered order price is positive.
					if (_Header_PaperTradingBuyAndSellOrderDetails.StopLossChecked && (_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice > 0))
					{
						if (!IsValidPriceAccordingToTick(_Header_PaperTradingBuyAndSellOrderDetails.StopLossPrice, _Header_PaperTradingBuyAndSellOrderDetails.StopLossPriceStep))
						{
							ShowMessageBox("MSG_STOP_LOSS_DONT_FOLLOW_MARKET_TICK".ArabizingFormText());
							_Header_PaperTradingBuyAndSellOrderDetails.FoucsStopLossPrice();
							return false;
						}
						else if (_Header_PaperTradingBuyAndSellOrderDetails.StopLossPrice > _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice)
						{
							ShowMessageBox("MSG_STOP_PRICE_SHOULD_BE_BELOW_MARKET_PRICE".ArabizingFormText());
							_Header_PaperTradingBuyAndSellOrderDetails.FoucsStopLossPrice();
							return false;
						}
					}
				}
				else
				{
					// A sell can use only the free quantity that RefreshPurchasePower loaded,
					// which in edit mode includes the order's own quantity.
					if (_Header_PaperTradingBuyAndSellOrderDetails.SelectedQuantity > _Header_PaperTradingBuyAndSellOrderDetails.FreeQuantity)
					{
						ShowMessageBox("MSG_INSUFFICENT_POWER_AT_ORDER_PLACE_SHHORT".ArabizingFormText());
						_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderQuantity();
						return false;
					}
				}


				// TimeSpan.Days truncates toward zero, so only an expiration a full day or more in
				// the past is rejected: 10 hours ago gives Days 0 and passes.
				if (_Header_PaperTradingBuyAndSellOrderDetails.OrderType == PaperTradingOrderType.LIMIT)
				{
					TimeSpan diff = _Header_PaperTradingBuyAndSellOrderDetails.OrderExpirationDate - DateTime.Now;
					if (diff.Days < 0)
					{
						ShowMessageBox("MSG_EXPIRATION_DATE_SHOULD_BE_FUTURE_DATE".ArabizingFormText());
						_Header_PaperTradingBuyAndSellOrderDetails.FoucsExpirationDate();
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// True when newValue is an exact multiple of tickSize: 10.05 with a tick of 0.05 passes,
		/// and 10.07 does not.
		/// </summary>
		private bool IsValidPriceAccordingToTick(decimal newValue, decimal tickSize)
		{
			return newValue % tickSize == 0;
		}

		private void ShowMessageBox(string message)
		{
			MessageBoxService.ShowMessageBox(new WarningMessageBoxParams("LBL_MARKET_DATA_ALERT".ArabizingFormText(), "", message), this);
		}

		/// <summary>
		/// Validation runs on the UI thread. The delegate's BeginInvoke then runs OnConfirmOrder
		/// asynchronously, and the controls stay disabled until it posts ExitLoadingState back.
		/// </summary>
		private void ConfirmOrder()
		{
			UpdateOrderInfoFromFields();
			if (!IsValidOrderInfo())
				return;

			StartLoadingState();
			OnConfirmOrderDelegate DlgOnConfirmOrder = OnConfirmOrder;
			DlgOnConfirmOrder.BeginInvoke(_Properties.AccountID, _Properties.OrderInfo, null, null);
		}

		private delegate void OnConfirmOrderDelegate(string portfolioId, cls_PaperTradingOrderInfo order);

		/// <summary>
		/// Runs off the UI thread, so every control access is posted with Control.BeginInvoke, and
		/// nothing is posted once the handle is gone. IsNewOrder decides between AddOrder and
		/// UpdateOrder. On success the accounts are refreshed, and that refresh result replaces the
		/// response checked on the UI thread, while the order ID is kept from the first result.
		/// ExitLoadingState may be posted twice; it only re-enables controls.
		/// </summary>
		private void OnConfirmOrder(string accountID, cls_PaperTradingOrderInfo order)
		{
			PaperTradingResponse response = null;
			string orderID = null;
			try
			{
				if (PaperTradingService.Instance.IsNewOrder(order))
					response = PaperTradingService.Instance.AddOrder(accountID, order);
				else
					response = PaperTradingService.Instance.UpdateOrder(accountID, order);

				if (IsHandleCreated)
				{
					orderID = null;
					if (response.IsSuccess)
					{
						orderID = ConversionUtils.ToString(response.Result);
						response = PaperTradingService.Instance.RefreshAccounts(true);
					}

					// If the service call throws, the exception is logged and shown to the
					// user. The finally block still posts ExitLoadingState.
					BeginInvoke(new MethodInvoker(delegate
					{
						if (response.IsSuccess)
						{
							ExitLoadingState();

							if (InEditMode)
								FireOrderSubmited();

							// A floating screen closes after sending unless keep-open is on.
							// Docked and kept-open screens show the confirmation popup and clear
							// price and quantity for the next order.
							if (IsFloat && !_Properties.KeepWindowOpenedAfterSendingOrder)
								CloseScreen();
							else
							{
								BuildUI(false);
								// The translated text is a format string that receives the order
								// ID as its first argument.
								_Header_PopupMessage.Message = string.Format("PaperTrading_Dialog_OrderSubmitedSucessfully".ArabizingFormText(), orderID);
								_Header_PopupMessage.ShowOnForm(this);
								ResetValues(true, true);
							}
						}
						else
						{
							PaperTradingService.Instance.ShowErrorMessage(this, response);
							ExitLoadingState();
						}
					}));
				}
			}
			catch (Exception exp)
			{
				ServerLogger.Instance.LogError(exp);
				if (IsHandleCreated)
					BeginInvoke(new MethodInvoker(delegate { ShowMessageBox(exp.Message); }));
			}
			finally
			{
				if (IsHandleCreated)
					BeginInvoke(new MethodInvoker(ExitLoadingState));
			}
		}

		/// <summary>
		/// resetPrice takes effect at once, because UpdateCurrentPrice runs right after the flag is
		/// set. Quantity is zeroed only when asked, and stop loss and take profit are always
		/// unticked.
		/// </summary>
		private void ResetValues(bool resetPrice, bool resetQuantity)
		{
			_NeedResetOrderPriceWhenReceiveRealTimeData = resetPrice;
			if (resetQuantity)
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(0, false);

			UpdateCurrentPrice();

			_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopLossCheckedState(false);
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitCheckedState(false);
		}

		/// <summary>
		/// Sets the quantity first, then switches the side. The switch resets the price but not the
		/// quantity, so the quantity given here survives.
		/// </summary>
		public void ChangeOrderSide(PaperTradingOrderSide side, bool isStop, int quantity)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(quantity, false);
			ChangeOrderSide(side, isStop);
		}

		#endregion

		#region Order Events

		/// <summary>
		/// Ticking the box fills in the default take profit 10% above the order price; unticking
		/// leaves the value as it is.
		/// </summary>
		private void ChkTakeProfitPrice_CheckedChanged(bool checkedState)
		{
			if (checkedState)
				UpdateTakeProfitValue(_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice);
		}

		/// <summary>
		/// Ticking the box fills in the default stop loss 5% below the order price.
		/// </summary>
		private void chkStopPrice_CheckedChanged(bool checkedState)
		{
			if (checkedState)
				UpdateStopLossValue(_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice);
		}


		/// <summary>
		/// Runs when the order price changes. Unless the text is still being typed (OnTextChange),
		/// the price is truncated to its tick and written back without entering this handler again.
		/// A step down across a tick-size boundary is corrected: if ticks were 0.05 at 10.00 and
		/// 0.01 at 9.95, a step from 10.00 to 9.95 gives 10.00 - 0.01 = 9.99. Ticked take profit
		/// and stop loss follow the new price.
		/// </summary>
		private void PriceSelectorValueChanged(object sender, ValueChangedEventArgs e)
		{
			UpdatePriceRangeAndStep();

			if (!e.OnTextChange)
			{
				decimal newValue = _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice;

				decimal tickStep = _Header_PaperTradingBuyAndSellOrderDetails.OrderPriceStep;

				decimal remainder = newValue % tickStep;
				if (remainder != 0)
					newValue -= remainder;

				decimal oldStep = (decimal)MarketTickSize.Instance.GetTickSize(_Properties.OrderInfo.MarketAbrv, (double)_decimal_OldPrice);
				if (oldStep != tickStep && Math.Abs(_decimal_OldPrice - _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice) == oldStep &&
					_Header_PaperTradingBuyAndSellOrderDetails.OrderPrice < _decimal_OldPrice)
				{
					//move to new tick with old step
					newValue = _decimal_OldPrice - tickStep;
				}

				ManualUpdateNumPrice(newValue);
			}

			UpdateOrderValue();

			decimal _price = GetPrice();
			if (_Header_PaperTradingBuyAndSellOrderDetails.TakeProfitChecked)
				UpdateTakeProfitValue(_price);

			if (_Header_PaperTradingBuyAndSellOrderDetails.StopLossChecked)
				UpdateStopLossValue(_price);

			// Recorded after every update, so the next call compares against the price this call
			// settled on.
			_decimal_OldPrice = _Header_PaperTradingBuyAndSellOrderDetails.OrderPrice;
		}

		/// <summary>
		/// Detaches this handler during the update so the programmatic price change does not call
		/// PriceSelectorValueChanged again. A newly created delegate can remove it because
		/// delegates compare by target and method.
		/// </summary>
		private void ManualUpdateNumPrice(decimal newValue)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.PriceChanged -= new EventHandler<ValueChangedEventArgs>(PriceSelectorValueChanged);
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice(newValue, false);
			_Header_PaperTradingBuyAndSellOrderDetails.PriceChanged += new EventHandler<ValueChangedEventArgs>(PriceSelectorValueChanged);
		}

		/// <summary>
		/// Only the allowed range and step are refreshed; the stop-loss value itself is not
		/// changed.
		/// </summary>
		private void numStopPrice_ValueChanged(object sender, EventArgs e)
		{
			UpdateStopPriceRangeAndStep();
		}

		private void NumTakeProfitPrice_ValueChanged(object sender, EventArgs e)
		{
			UpdateTakeProfitPriceRangeAndStep();
		}

		private void PnlOrderDetails_QuantityValueChanged(object sender, EventArgs e)
		{
			UpdateOrderValue();
		}

		/// <summary>
		/// Opens the shared suggested-price tooltip for take profit with the tick at the given
		/// price. Its PriceChanged is rewired so that only this screen's take-profit handler
		/// receives the pick.
		/// </summary>
		private void TakeProfitPriceSelector_ToolTipRequested(decimal price, Control parent, Rectangle relativeBound)
		{
			UpdateOrderInfoFromFields();
			_Properties.OrderInfo.AccountID = _Properties.AccountID;

			double tickSize = MarketTickSize.Instance.GetTickSize(_Properties.OrderInfo.MarketAbrv, (double)price);

			OrderSuggestedPriceToolTip.Instance.PriceValue = price;
			OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
			OrderSuggestedPriceToolTip.Instance.CompanySymbol = _Properties.OrderInfo.FullSymbol;
			// The shared singleton tooltip keeps only the handler for the current request.
			DetachSuggestedPriceHandlers();
			OrderSuggestedPriceToolTip.Instance.PriceChanged += new EventHandler(PriceToolTip_TakeProfitPriceChanged);

			ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, _Header_PaperTradingBuyAndSellOrderDetails, parent.RectangleToScreen(relativeBound));
		}

		/// <summary>
		/// Static because the tooltips are singletons. Each field holds the screen whose handlers
		/// are attached now, so the next screen can detach them and Disposed can release them.
		/// </summary>
		private static PaperTradingBuyAndSellScreen priceToolTipScreen;
		private static PaperTradingBuyAndSellScreen quantityToolTipScreen;

		/// <summary>
		/// Removes the three possible price handlers of the screen that last used the tooltip, or
		/// of this screen if none has, then records this screen as the current user. It must run
		/// before a handler is added, or a pick could reach an earlier screen or fire twice.
		/// </summary>
		private void DetachSuggestedPriceHandlers()
		{
			PaperTradingBuyAndSellScreen screen = priceToolTipScreen ?? this;
			OrderSuggestedPriceToolTip.Instance.PriceChanged -= new EventHandler(screen.PriceToolTip_TakeProfitPriceChanged);
			OrderSuggestedPriceToolTip.Instance.PriceChanged -= new EventHandler(screen.StopPriceToolTip_PriceChanged);
			OrderSuggestedPriceToolTip.Instance.PriceChanged -= new EventHandler(screen.PriceToolTip_PriceChanged);
			priceToolTipScreen = this;
		}

		/// <summary>
		/// Applies the picked price as take profit and closes the tooltip.
		/// </summary>
		private void PriceToolTip_TakeProfitPriceChanged(object sender, EventArgs e)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitPrice(_Properties.OrderInfo.MarketAbrv, OrderSuggestedPriceToolTip.Instance.PriceValue, true);
			OrderSuggestedPriceToolTip.Instance.Close();
		}

		private void StopPriceSelector_ToolTipRequested(decimal price, Control parent, Rectangle relativeBound)
		{
			UpdateOrderInfoFromFields();
			_Properties.OrderInfo.AccountID = _Properties.AccountID;

			double tickSize = MarketTickSize.Instance.GetTickSize(_Properties.OrderInfo.MarketAbrv, (double)price);

			OrderSuggestedPriceToolTip.Instance.PriceValue = price;
			OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
			OrderSuggestedPriceToolTip.Instance.CompanySymbol = _Properties.OrderInfo.FullSymbol;
			DetachSuggestedPriceHandlers();
			OrderSuggestedPriceToolTip.Instance.PriceChanged += new EventHandler(StopPriceToolTip_PriceChanged);

			ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, parent, parent.RectangleToScreen(relativeBound));
		}

		/// <summary>
		/// Applies the picked price as stop loss and closes the tooltip.
		/// </summary>
		private void StopPriceToolTip_PriceChanged(object sender, EventArgs e)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopLossPrice(_Properties.OrderInfo.MarketAbrv, OrderSuggestedPriceToolTip.Instance.PriceValue, true);
			OrderSuggestedPriceToolTip.Instance.Close();
		}

		private void PnlOrderDetails_PriceToolTipRequested(decimal price, Control parent, Rectangle relativeBound)
		{
			UpdateOrderInfoFromFields();
			double tickSize = MarketTickSize.Instance.GetTickSize(_Properties.OrderInfo.MarketAbrv, (double)price);

			_Properties.OrderInfo.AccountID = _Properties.AccountID;
			OrderSuggestedPriceToolTip.Instance.PriceValue = price;
			OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
			OrderSuggestedPriceToolTip.Instance.CompanySymbol = _Properties.OrderInfo.FullSymbol;
			DetachSuggestedPriceHandlers();
			OrderSuggestedPriceToolTip.Instance.PriceChanged += new EventHandler(PriceToolTip_PriceChanged);

			ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, parent, parent.RectangleToScreen(relativeBound));
		}

		/// <summary>
		/// Unlike the stop and take-profit handlers, this one leaves the tooltip open and also
		/// refreshes the order value.
		/// </summary>
		private void PriceToolTip_PriceChanged(object sender, EventArgs e)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderPrice(OrderSuggestedPriceToolTip.Instance.PriceValue, true);
			UpdateOrderValue();
		}

		/// <summary>
		/// Only buy orders open the quantity calculator; for a sell the click does nothing. The
		/// calculator is capped at the current purchase power and priced with GetPrice. Its two
		/// events move from the previous screen to this one the same way as the price tooltip's.
		/// </summary>
		private void PnlOrderDetails_CalculatorClick(decimal quantity, Control parent, Rectangle relativeBound)
		{
			UpdateOrderInfoFromFields();

			decimal orderPrice = GetPrice();
			_Properties.OrderInfo.AccountID = _Properties.AccountID;
			if (_Properties.OrderInfo.Side == PaperTradingOrderSide.BUY)
			{
				BuyQuantityToolTip ctrlBuyCalulator = BuyQuantityToolTip.Instance;
				ctrlBuyCalulator.MaxValue = _Header_PaperTradingBuyAndSellOrderDetails.PowerValue;
				ctrlBuyCalulator.AccountID = _Properties.OrderInfo.AccountID;
				ctrlBuyCalulator.Price = orderPrice;
				ctrlBuyCalulator.Quantity = (int)quantity;
				PaperTradingBuyAndSellScreen screen = quantityToolTipScreen ?? this;
				ctrlBuyCalulator.CalculateQuantityRequested -= new Views.ToolTips.Trading.Common.DelegateCalculateQuantity(screen.BuyQuantityToolTip_CalculateQuantityRequested);
				ctrlBuyCalulator.QuantityChanged -= new EventHandler<int>(screen.BuyQuantityToolTip_QuantityChanged);
				quantityToolTipScreen = this;
				ctrlBuyCalulator.CalculateQuantityRequested += new Views.ToolTips.Trading.Common.DelegateCalculateQuantity(BuyQuantityToolTip_CalculateQuantityRequested);
				ctrlBuyCalulator.QuantityChanged += new EventHandler<int>(BuyQuantityToolTip_QuantityChanged);

				ToolTipService.Instance.Show(ctrlBuyCalulator, parent, parent.RectangleToScreen(relativeBound));
			}
		}

		/// <summary>
		/// Finds the largest quantity whose value plus commission fits within the amount, starting
		/// from amount / price cut to a whole number and counting down. Example: 1000 at 9.90
		/// starts at 101; if 101 costs more than 1000 with commission, 100 is tried next. A price
		/// of 0, or no quantity that fits, reports 0.
		/// </summary>
		private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, Views.ToolTips.Trading.Common.DelegateQuantityCallBack qtyCallBack)
		{
			decimal orderPrice = GetPrice();

			if (orderPrice == 0)
			{
				qtyCallBack(0);
				return;
			}

			decimal commissionPct = PaperTradingService.Instance.CalculateCommissionPct(_Properties.OrderInfo.AccountID);

			int quantity = (int)(amount / orderPrice);
			while (quantity > 0)
			{
				decimal orderValue = PaperTradingService.Instance.GetOrderValue(orderPrice, quantity);
				decimal orderCommissionValue = PaperTradingService.Instance.GetOrderCommissionValue(orderValue, commissionPct);

				decimal leftPower = orderValue + orderCommissionValue;
				if (amount >= leftPower)
				{
					qtyCallBack(quantity);
					return;
				}

				quantity--;
			}

			qtyCallBack(0);
		}

		private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
		{
			_Header_PaperTradingBuyAndSellOrderDetails.UpdateOrderQuantity(quantity, true);
			UpdateOrderValue();
		}

		#endregion

		#region Buy and sell pnl events

		private void PnlBuySellOrderSideChanged(object sender, EventArgs eventArgs)
		{
			ChangeOrderSide(_Header_PaperTradingBuyAndSellPriceVolume.OrderSide);
		}

		/// <summary>
		/// Changing the type unticks stop loss and take profit but keeps price and quantity; the
		/// price is filled in again only if it is 0. Focus then goes to the price for LIMIT orders
		/// and to the quantity otherwise.
		/// </summary>
		private void PnlOrderTypeOrderTypeChanged(object sender, ItemValueChangedEventArgs<PaperTradingOrderType> eventArgs)
		{
			_Properties.OrderInfo.Type = eventArgs.Item.Value;
			ResetValues(false, false);
			BuildUI(true);

			if (_Properties.OrderInfo.Type == PaperTradingOrderType.LIMIT)
				_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
			else
				_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderQuantity();
		}

		private void BtnShowAdvancedOptions_Click(object sender, EventArgs e)
		{
			_Properties.ShowAdvancedOptions = true;
			BuildUI(true);
		}

		private void BtnHideAdvancedOptions_Click(object sender, EventArgs e)
		{
			_Properties.ShowAdvancedOptions = false;
			BuildUI(true);
		}

		/// <summary>
		/// Oco is kept only for sells, so switching to buy turns an Oco order into LIMIT. Nothing
		/// happens when the side is unchanged and no type change was forced. Otherwise the price is
		/// reset to the market price for the new side and the layout is rebuilt.
		/// </summary>
		private void ChangeOrderSide(PaperTradingOrderSide side, bool isStop = false)
		{
			bool ocoOrderTypeChanged = false;
			if (side == PaperTradingOrderSide.BUY && _Properties.OrderInfo.Type == PaperTradingOrderType.Oco)
			{
				_Properties.OrderInfo.Type = PaperTradingOrderType.LIMIT;
				ocoOrderTypeChanged = true;
			}

			if (_Properties.OrderInfo.Side == side && (!ocoOrderTypeChanged))
				return;

			_Properties.OrderInfo.Side = side;

			ResetValues(true, false);
			BuildUI(true);
			_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
		}

		/// <summary>
		/// Logs the click before validating, so the attempt is recorded even when validation fails.
		/// </summary>
		private void BtnSend_Click(object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.SendClick_PaperTrading);
			ConfirmOrder();
		}

		#endregion

		#region Controls Events

		private void TBI_Item_selected(CompanyRowInfo company)
		{
			UpdateAutoLinkScreen(company.Symbol);
		}

		#endregion

		#region Screen Events

		/// <summary>
		/// Order matters. The account must be set before purchase power is read, and
		/// UpdateRealTimeData must store the market abbreviation before SetOrderInfo looks up ticks
		/// for the default stop and take-profit prices.
		/// </summary>
		private void PaperTrading_BuyAndSell_Load(object sender, EventArgs e)
		{
			// The first account is chosen on load only when no account ID was given.
			if (string.IsNullOrEmpty(_Properties.AccountID))
				_Properties.AccountID = PaperTradingService.Instance.Accounts.GetFirstAccountID();

			RefreshPurchasePower(_Properties.AccountID);
			UpdateRealTimeData(_Properties.OrderInfo.FullSymbol);
			SetOrderInfo();
		}

		/// <summary>
		/// Ends the setup phase, then focuses the field that matches FocusedOrderType; any other
		/// value leaves focus where it is.
		/// </summary>
		private void PaperTrading_BuyAndSell_Shown(object sender, EventArgs e)
		{
			_bool_Initializing = false;

			switch (FocusedOrderType)
			{
				case ChartOrderType.Buy:
				case ChartOrderType.Sell:
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsOrderPrice();
					break;
				case ChartOrderType.TakeProfit:
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsTakeProfitPrice();
					break;
				case ChartOrderType.StopLoss:
					_Header_PaperTradingBuyAndSellOrderDetails.FoucsStopLossPrice();
					break;
			}
		}

		/// <summary>
		/// Enter sends the order, except while the symbol search has focus or the send button is
		/// disabled during a send.
		/// </summary>
		private void PaperTrading_BuyAndSell_KeyDown(object sender, KeyEventArgs e)
		{
			if (_bool_AltKeyPressed)
				return;

			_bool_AltKeyPressed = true;

			if (e.KeyCode == Keys.Enter)
			{
				if (_PnlCompaniesCombol.ContainsFocus || !_Header_PaperTradingBuyAndSellSendButton.Enabled) 
					return;
				
				BtnSend_Click(null, null);
			}
		}

		private void PaperTrading_BuyAndSell_KeyUp(object sender, KeyEventArgs e)
		{
			_bool_AltKeyPressed = false;
		}

		/// <summary>
		/// Replaces normal Tab handling with a cycle through the order fields in screen order, with
		/// Shift+Tab going backward; returning true consumes the key. When nothing has focus, the
		/// details panel's default control is the starting point.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Tab | Keys.Shift))
			{
				Control curFocusedControl = GetFocusedControl();
				if (curFocusedControl == null)
					curFocusedControl = _Header_PaperTradingBuyAndSellOrderDetails.GetDefaultFocucedControl();

				SetFocusToControl(curFocusedControl, true);

				return true;
			}
			else if (keyData == Keys.Tab)
			{
				Control curFocusedControl = GetFocusedControl();
				if (curFocusedControl == null)
					curFocusedControl = _Header_PaperTradingBuyAndSellOrderDetails.GetDefaultFocucedControl();

				SetFocusToControl(curFocusedControl, false);

				return true;
			}
			else
				return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Sort key that orders controls top to bottom, then by X: a control at screen point (30,
		/// 200) gets 200 * 100000 + 30 = 20000030. In Arabic layout X is first mirrored within the
		/// parent, so within a row the rightmost control comes first.
		/// </summary>
		private int GetControlKey(Control ctr)
		{
			Point screenPoint = ctr.Location;
			if (Common.GlobalFlags.IsArabic)
				screenPoint.X = ctr.Parent.Width - ctr.Width - screenPoint.X;

			screenPoint = ctr.Parent.PointToScreen(screenPoint);
			return screenPoint.Y * 100000 + screenPoint.X;
		}

		private void btnCloseWindow_Click(object sender, EventArgs e)
		{
			if (CloseRequestedEvent != null)
				CloseRequestedEvent(this, null);
		}

		#endregion

		#region DockStateChanged

		/// <summary>
		/// Rebuilds so the height matches the new dock state, except during setup or while closing.
		/// </summary>
		private void OnDockStateChanged(object sender, EventArgs eventArgs)
		{
			if (_bool_Initializing || IsClosing)
				return;

			BuildUI(true);
		}

		#endregion

		/// <summary>
		/// Builds a sorted list of the visible, enabled order fields, plus the symbol search
		/// outside edit mode and the send button, and moves one place from the current control,
		/// wrapping at both ends. If the current control is not in the list, IndexOfKey gives -1,
		/// so Tab lands on the first entry and Shift+Tab on the last. Keys must be unique, because
		/// SortedList.Add throws ArgumentException on a duplicate.
		/// </summary>
		private void SetFocusToControl(Control curFocusedControl, bool lookBacwWard)
		{
			SortedList<int, Control> orderedControlsByScreenPoint = new SortedList<int, Control>();
			foreach (Control ctr in _Header_PaperTradingBuyAndSellOrderDetails.Controls)
			{
				if (!ctr.Visible || !ctr.Enabled)
					continue;

				if (ctr is Panel)
				{
					foreach (Control ctrInPanel in ctr.Controls)
					{
						if (!ctrInPanel.Visible || !ctrInPanel.Enabled)
							continue;

						// Inside checkable price selectors each inner control is a stop, except
						// the image buttons.
						if (ctrInPanel is OrderCheckablePriceSelectorControl)
						{
							foreach (Control ctrInFrame in ctrInPanel.Controls)
							{
								if (ctrInFrame.Visible && ctrInFrame.Enabled && !(ctrInFrame is ImagedButton))
									orderedControlsByScreenPoint.Add(GetControlKey(ctrInFrame), ctrInFrame);
							}
						}
						if (ctrInPanel is FlatDatePicker)
							orderedControlsByScreenPoint.Add(GetControlKey(ctrInPanel), ctrInPanel);
					}
				}
				else
				{
                    if(ctr is OrderTypeControl<PaperTradingOrderType>)
                    {
                        orderedControlsByScreenPoint.Add(GetControlKey(ctr), ctr);
                    }
                    if (ctr is OrderQuantitySelectorControl)
						orderedControlsByScreenPoint.Add(GetControlKey(ctr), ctr);

					if (ctr is OrderPriceSelectorControl)
						orderedControlsByScreenPoint.Add(GetControlKey(ctr), ctr);

					if (ctr is FlatDatePicker)
						orderedControlsByScreenPoint.Add(GetControlKey(ctr), ctr);
				}
			}

			if (!InEditMode)
				orderedControlsByScreenPoint.Add(GetControlKey(_PnlCompaniesCombol), _PnlCompaniesCombol);

			orderedControlsByScreenPoint.Add(GetControlKey(_Header_PaperTradingBuyAndSellSendButton), _Header_PaperTradingBuyAndSellSendButton);
			int controlIndex = orderedControlsByScreenPoint.IndexOfKey(GetControlKey(curFocusedControl));
			if (lookBacwWard)
				controlIndex--;
			else
				controlIndex++;

			if (controlIndex < 0)
				controlIndex = orderedControlsByScreenPoint.Count - 1;

			if (controlIndex >= orderedControlsByScreenPoint.Count)
				controlIndex = 0;

			Control ctrNew = orderedControlsByScreenPoint.Values[controlIndex];
			ctrNew.Focus();

			_Header_PaperTradingBuyAndSellSendButton.Invalidate();
			// Numeric fields get all their text selected so that typing replaces the value.
			if (ctrNew is CustomNumericUpDown)
				((CustomNumericUpDown)ctrNew).SelectAllText();
		}

		/// <summary>
		/// Releases everything the screen registered: the service registration, the static tooltip
		/// links if this screen holds them, and both topic subscriptions, so no later update
		/// reaches a disposed screen.
		/// </summary>
		private void PaperTrading_BuyAndSell_Disposed(object sender, EventArgs e)
		{
			PaperTradingService.Instance.UnRegisterBuyAndSellScreen(this);
			if (priceToolTipScreen == this)
			{
				DetachSuggestedPriceHandlers();
				priceToolTipScreen = null;
			}
			if (quantityToolTipScreen == this)
			{
				BuyQuantityToolTip.Instance.CalculateQuantityRequested -= new Views.ToolTips.Trading.Common.DelegateCalculateQuantity(BuyQuantityToolTip_CalculateQuantityRequested);
				BuyQuantityToolTip.Instance.QuantityChanged -= new EventHandler<int>(BuyQuantityToolTip_QuantityChanged);
				quantityToolTipScreen = null;
			}
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
			MarketDepthTopicService.Instance.UnRegisterSubscriber(this);
		}

		/// <summary>
		/// Searches the same containers as SetFocusToControl. Composite selectors report focus
		/// through IsFocused, including the plus-minus numeric control inside a checkable selector.
		/// Returns null when nothing in the ticket has focus.
		/// </summary>
		private Control GetFocusedControl()
		{
			foreach (Control ctr in _Header_PaperTradingBuyAndSellOrderDetails.Controls)
			{
				if (ctr is Panel)
				{
					foreach (Control ctrInPanel in ctr.Controls)
					{
						if (ctrInPanel.Visible && ctrInPanel.Enabled)
						{
							if (ctrInPanel is OrderCheckablePriceSelectorControl)
							{
								foreach (Control ctrInFrame in ctrInPanel.Controls)
								{
									if (ctrInFrame.Visible && ctrInFrame.Enabled)
									{
										if (ctrInFrame is FenvoVo.CustomControls.NumericPlusMinusControl.NumericPlusMinusControl && ((FenvoVo.CustomControls.NumericPlusMinusControl.NumericPlusMinusControl)ctrInFrame).IsFocused())
											return ctrInFrame;

										if (ctrInFrame.Focused)
											return ctrInFrame;
									}
								}
								continue;
							}

							if (ctrInPanel.Enabled && ctrInPanel.Focused)
								return ctrInPanel;
						}
					}
				}
				else
				{
                    if(ctr is OrderTypeControl<PaperTradingOrderType>)
                    {
                        OrderTypeControl<PaperTradingOrderType> orderCtr = (OrderTypeControl<PaperTradingOrderType>)ctr;
                        if (ctr.Enabled && orderCtr.IsFocused())
                            return ctr;
                    }
                    else if (ctr is OrderQuantitySelectorControl)
					{
						OrderQuantitySelectorControl orderCtr = (OrderQuantitySelectorControl)ctr;
						if (ctr.Enabled && orderCtr.IsFocused())
							return ctr;
					}
					else if (ctr is OrderPriceSelectorControl)
					{
						OrderPriceSelectorControl orderCtr = (OrderPriceSelectorControl)ctr;
						if (ctr.Enabled && orderCtr.IsFocused())
							return ctr;
					}
					else if (ctr.Enabled && ctr.Focused)
						return ctr;
				}
			}

			if (_PnlCompaniesCombol.ContainsFocus)
				return _PnlCompaniesCombol;
			else if (_Header_PaperTradingBuyAndSellSendButton.Focused)
				return _Header_PaperTradingBuyAndSellSendButton;
			else
				return null;
		}

		/// <summary>
		/// Ignores empty or unknown symbols. For a different symbol, stop loss and take profit are
		/// zeroed first. Then the symbol and market are stored, a new TradingRealTimeData replaces
		/// the old one, and both topic services are told the subscriptions changed. Outside edit
		/// mode the next last-trade quote reprices the order, and purchase power is reloaded for
		/// the new symbol's position.
		/// </summary>
		private void UpdateRealTimeData(string newSymbol)
		{
			MarketsInfoService.Instance.GetCompanyInfo(_Properties.OrderInfo.FullSymbol);

			if (string.IsNullOrEmpty(newSymbol))
				return;

			CompanyRowInfo newCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);
			if (newCompanyInfo == null)
				return;

			// The comparison ignores case, so a change only in letter case keeps stop loss and
			// take profit.
			if (!string.Equals(_Properties.OrderInfo.FullSymbol, newSymbol, StringComparison.InvariantCultureIgnoreCase))
			{
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateStopLossPrice(_Properties.OrderInfo.MarketAbrv, 0, false);
				_Header_PaperTradingBuyAndSellOrderDetails.UpdateTakeProfitPrice(_Properties.OrderInfo.MarketAbrv, 0, false);
			}

			_Properties.OrderInfo.Symbol = newCompanyInfo.SymbolWithoutAbrv;
			_Properties.OrderInfo.MarketAbrv = newCompanyInfo.Market.Abrv;

			_Header_PaperTradingBuyAndSellSendButton.Symbol = newSymbol;
			_TradingRealTimeData = new TradingRealTimeData(newSymbol);

			// After this call the services read QuoteSymbols, Symbol and MarketDepthType again,
			// and those now return the new symbol.
			QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
			MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

			UpdateWindowTitle();

			_NeedResetOrderPriceWhenReceiveRealTimeData = !InEditMode;
			RefreshPurchasePower(_Properties.AccountID);
		}

		#region QuoteTopicSubscriber

		/// <summary>
		/// Copies each field present in the update into the snapshot. If any was present, the three
		/// header views are refreshed; only a last-trade change reprices the order through
		/// UpdateCurrentPrice.
		/// </summary>
		private void HandleQuoteMessage(QuoteMessage update)
		{
			// Quote updates are handled on the UI thread. The lock serialises them against each
			// other.
			lock (_objectLocker)
			{
				bool needUpdateRealtimeValues = false;

				if (update.ChangedData.ContainsKey("LASTTRADEPRICE"))
				{
					_TradingRealTimeData.LastTradePrice = update.ChangedData["LASTTRADEPRICE"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("CHANGEVALUE"))
				{
					_TradingRealTimeData.ChangeValue = update.ChangedData["CHANGEVALUE"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("PERCENTCHANGE"))
				{
					_TradingRealTimeData.ChangePercentValue = update.ChangedData["PERCENTCHANGE"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("ASK"))
				{
					_TradingRealTimeData.AskPrice = update.ChangedData["ASK"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("ASKSIZE"))
				{
					_TradingRealTimeData.AskVolume = update.ChangedData["ASKSIZE"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("BID"))
				{
					_TradingRealTimeData.BidPrice = update.ChangedData["BID"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("BIDSIZE"))
				{
					_TradingRealTimeData.BidVolume = update.ChangedData["BIDSIZE"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("MAX"))
				{
					// MAX and MIN are kept both as decimal numbers and as formatted text, while
					// the other fields keep only the formatted text.
					_TradingRealTimeData.MaxPrice = (decimal)update.ChangedData["MAX"].DoubleValue;
					_TradingRealTimeData.FormattedMaxPrice = update.ChangedData["MAX"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("MIN"))
				{
					_TradingRealTimeData.MinPrice = (decimal)update.ChangedData["MIN"].DoubleValue;
					_TradingRealTimeData.FormattedMinPrice = update.ChangedData["MIN"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("HIGH"))
				{
					_TradingRealTimeData.HighPrice = update.ChangedData["HIGH"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("LOW"))
				{
					_TradingRealTimeData.LowPrice = update.ChangedData["LOW"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("VOLUME"))
				{
					_TradingRealTimeData.Volume = update.ChangedData["VOLUME"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (update.ChangedData.ContainsKey("VALUE"))
				{
					_TradingRealTimeData.Value = update.ChangedData["VALUE"].FormattedValue;
					needUpdateRealtimeValues = true;
				}

				if (needUpdateRealtimeValues)
				{
					_Header_PaperTradingBuyAndSellCompanyInfo.UpdateData(_TradingRealTimeData);
					_Header_PaperTradingBuyAndSellPriceVolume.UpdateData(_TradingRealTimeData);
					_CompanySummaryControl.UpdateData(_TradingRealTimeData);
				}

				if (update.ChangedData.ContainsKey("LASTTRADEPRICE"))
					UpdateCurrentPrice();
			}
		}

		/// <summary>
		/// Drops all updates once the screen is disposed or before its handle exists. It handles
		/// only messages whose company symbol equals the current full symbol under ordinal,
		/// case-sensitive ==.
		/// </summary>
		public void PushQuoteUpdates(List<QuoteMessage> update)
		{
			if (IsDisposed || !IsHandleCreated)
				return;

			foreach (QuoteMessage message in update)
			{
				if (message.CompanyInfo != null)
				{
					if (message.CompanyInfo.Symbol == _Properties.OrderInfo.FullSymbol)
						HandleQuoteMessage(message);
				}
			}
		}

		public string QuoteFilterID()
		{
			return "ScreenBuyAndSellFilter";
		}

		/// <summary>
		/// Returns an empty set when no market abbreviation can be taken from the symbol, so no
		/// quotes are requested until a full symbol is set.
		/// </summary>
		public HashSet<string> QuoteSymbols()
		{
			if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(_Properties.OrderInfo.FullSymbol)))
			{
				HashSet<string> symbols = new HashSet<string>();
				symbols.Add(_Properties.OrderInfo.FullSymbol);
				return symbols;
			}
			else
				return new HashSet<string>();
		}

		public HashSet<string> QuoteRealTimeColumns()
		{
			HashSet<string> columns = new HashSet<string>();
			columns.Add("ASK");
			columns.Add("ASKSIZE");
			columns.Add("BID");
			columns.Add("BIDSIZE");
			columns.Add("CHANGEVALUE");
			columns.Add("HIGH");
			columns.Add("LASTTRADEPRICE");
			columns.Add("LOW");
			columns.Add("MAX");
			columns.Add("MIN");
			columns.Add("PERCENTCHANGE");
			columns.Add("PREVCLOSE");
			columns.Add("VALUE");
			columns.Add("VOLUME");
			columns.Add("CLOSINGPRICE");
			columns.Add("TODCLOSINGPRICE");
			columns.Add("OPEN");
			columns.Add("SMALLSIZE");
			columns.Add("STRIKE");

			return columns;
		}

		#endregion

		#region IMarketDepthSubscriber Members

		/// <summary>
		/// Same rule as QuoteSymbols, but returns null in place of an empty set.
		/// </summary>
		public string Symbol()
		{
			if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(_Properties.OrderInfo.FullSymbol)))
				return _Properties.OrderInfo.FullSymbol;
			else
				return null;
		}

		/// <summary>
		/// This explicit implementation returns the full symbol without the market-abbreviation
		/// check.
		/// </summary>
		string IMarketDepthSubscriber.MarketDepthSymbol()
		{
			return _Properties.OrderInfo.FullSymbol;
		}

		public MarketDepthType MarketDepthType()
		{
			return _Properties.MarketDepthType;
		}

		/// <summary>
		/// Updates without a company, or for another symbol, are logged locally and dropped. A
		/// matching update replaces the depth in the snapshot and refreshes only the company
		/// summary.
		/// </summary>
		public void PushMarketDepthUpdates(MarketDepthMessage update)
		{
			if (IsDisposed || !IsHandleCreated)
				return;

			if (update.FullData.Company == null)
			{
				string sMessage = string.Format("{0} we got empty data with no company attallched, symbol: {0}", this.Name, _Properties.OrderInfo.FullSymbol);
				ServerLogger.Instance.LogInfoLocally(sMessage);
				return;
			}

			if (update.FullData.Company.Symbol != _Properties.OrderInfo.FullSymbol)
			{
				string sMessage = string.Format("{0} we got empty data, our symbol: {0}, wrong symbol : {0}", this.Name, _Properties.OrderInfo.FullSymbol, update.FullData.Company.Symbol);
				ServerLogger.Instance.LogInfoLocally(sMessage);
				return;
			}

			_TradingRealTimeData.MarketDepth = update.FullData;
			_CompanySummaryControl.UpdateData(_TradingRealTimeData);
		}

		#endregion
	}
}
