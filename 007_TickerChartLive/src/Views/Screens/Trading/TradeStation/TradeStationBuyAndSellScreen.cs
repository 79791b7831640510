/*
 * Dockable order-ticket window that places a new TradeStation buy or sell order, or edits an
 * existing one, through TradeStationService. The constructor loads default properties into
 * m_tsBuySellProperties. Its OrderInfo is the order state that the child-control handlers write to
 * and that BuildUI reads back to show or hide controls, stack them vertically and resize the host
 * window. Live quotes arrive through the IQuotesSubscriber members, are copied into the
 * order-details control's real-time data, and seed any limit, stop, take-profit or stop-loss price
 * still at zero. Sending validates with IsValidOrderInfo, runs the confirm, submit or update call
 * on a background delegate and marshals the outcome back to the UI thread, where the loading state
 * is lifted; construction registers with TradeStationService and QuotesTopicService and the
 * Disposed handler removes both registrations.
 */
using Common;
using Common.Market;
using Common.ServerLogger;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive_Properties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Views.Controls.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.Trading.TradeStation.Properties_Window;
using TickerChartLive.Views.Screens.ChartCenter;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using TickerChartDocking.Docking;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
	public class TradeStationBuyAndSellScreen : BrokerDockContent, IScreen, ITradeStationBuyAndSellScreen, IQuotesSubscriber
	{
		#region Members...

		/// <summary>
		/// Signature of HeightChanged; the int is the window height that BuildUI or
		/// HandleUnSupportedCompany has just applied while the screen is in edit mode.
		/// </summary>
		public delegate void DelegateHeightChanged(int height);
	
		/// <summary>
		/// Raised by FireOrderSubmited after a successful update of an existing order, or after a
		/// successful submit while in edit mode.
		/// </summary>
		public new event EventHandler OrderSubmited;
		/// <summary>
		/// Raised when the edit-mode close button is clicked or when CloseScreen runs in edit mode;
		/// in that mode the screen does not close itself, the subscriber does.
		/// </summary>
		public new event EventHandler CloseRequested;
		public event DelegateHeightChanged HeightChanged;

		public override ScreenType Type => ScreenType.TradeStationBuyAndSell;

	    public override Size DefaultSize => new Size(250, 150);

	    public override string GetWatchlistID()
	    {
	        return null;
	    }

	    public override Trader TraderType
	    {
	        get { return Trader.TradeStation; }
	    }

		/// <summary>
		/// Persist key is the runtime type name, a pipe, then the window GUID, so each saved layout
		/// entry maps back to one screen instance.
		/// </summary>
		protected override string GetPersistString()
		{
			return this.GetType() + "|" + WindowGUID;
		}

		/// <summary>
		/// Without an order or symbol the title is the translated "Order Ticket" text plus a fixed
		/// translated suffix. Once a symbol is set it becomes "Order Ticket : " followed by the
		/// translated trade action.
		/// </summary>
		private string GetWindowTitle()
		{
			if (this.m_tsBuySellProperties == null || this.m_tsBuySellProperties.OrderInfo == null || string.IsNullOrEmpty(this.m_tsBuySellProperties.OrderInfo.Symbol))
				return string.Format("{0} - {1}", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Order Ticket", 1), "".ArabizingFormText(136));

			string ActionTranslated = TradeStationService.TranslateOrderAction(this.m_tsBuySellProperties.OrderInfo.TradeAction);
			return  string.Format("{0} : {1}", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Order Ticket", 1), 
							  ActionTranslated);
		}

		/// <summary>
		/// A non-empty custom title is used alone; otherwise the title is built from the company
		/// info of the current full symbol, with the GetWindowTitle text appended after it.
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			TickerChartLive.Views.Screens.TickerChartDockContent.CompanyWindowTitleInfo Result = new TickerChartDockContent.CompanyWindowTitleInfo();
			Result.Title = new WindowTitleTextItem(this.CustomTitle);
			if (string.IsNullOrEmpty(Result.Title.Text))
			{
				Result.CompanyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(this.m_tsBuySellProperties.OrderInfo.FullSymbol);
				Result.TitleEndExtraParams.Add(new WindowTitleTextItem(GetWindowTitle()));
			}

			return Result;
		}

		/// <summary>
		/// The getter copies the GUID, tab and auto-link values into the live properties object
		/// before returning it. The setter replaces that object and re-applies account, quotes and
		/// layout through SetProperties.
		/// </summary>
		public clsProperties Properties
		{
			get { return this.GetProperties(); }
			set { this.SetProperties((TradeStationBuySellProperties)value); }
		}

		/// <summary>
		/// Holds the account name, the option flags and OrderInfo; every handler in this class
		/// mutates this object and BuildUI renders it.
		/// </summary>
		private TradeStationBuySellProperties m_tsBuySellProperties;
        /// <summary>
        /// Chooses which price field the Shown handler focuses first; it stays Limit unless a
        /// caller changes it before the window is shown.
        /// </summary>
        public ChartOrderType FocusedOrderType = ChartOrderType.Limit;

		/// <summary>
		/// Set once in the constructor. When true, an existing order is being edited: the toolbar
		/// is disabled and not added, the buy/sell panel is left out, the company header and close
		/// button are shown, the account combo is locked and closing goes through CloseRequested.
		/// </summary>
		private bool m_inEditMode = false;
		public bool InEditMode
		{
			get { return m_inEditMode; }
			private set { m_inEditMode = value; }
		}

		public WarningMessageControl cntrl_WarningMessage;
		public InnerButton btnCloseWindow;
		public CustomAutoHideToolbar AHT_Main;

		private CustomPanel pnlMainContainer;

		private TradeStationBuyAndSellPriceControl pnlBuySell;
		public TradeStationBuyAndSellCompanyInfoControl pnlCompanyInfo;
		internal CustomComboBox cmb_Portfolio;
		private TradeStationPurchasePowerControl PurchasePower;
		private CustomLabel lblOrderQuantity;
		private CustomLabel lblFreeQuantity;
		private TradeStationOrderDetailsControl tsBuyAndSellOrderDetails;
		private TradeStationBuyAndSellSendButtonControl tsBuySellSendButton;
		private int tsPreviousHeight;
        /// <summary>
        /// Free quantity for the current account and symbol, drawn by lblFreeQuantity_Paint; in
        /// edit mode it also includes the remaining quantity of the order being edited.
        /// </summary>
        private int FreeQuantity;
		/// <summary>
		/// Copy of the free quantity taken before the edit-mode adjustment, drawn by
		/// lblOrderQuantity_Paint.
		/// </summary>
		private int OrderQuantity;
		private FlatAutoHideToolbarItem fahti_Settings;
		private FlatContextMenuSubItem fcsi_keepWindowOpened;
		private FlatContextMenuSubItem fcsi_withNoConfirmation;
		private FlatContextMenuSubItem fcsi_showAdvancedOptions;
		private FlatContextMenuSubItem fcsi_Properties;
		private PopupMessageContainerControl pnlPopupMessage;
		private IContainer components;
		private CustomAutoCompleteTextBoxControl ctrl_AutoCompleteTextBox;

		private Common.AsyncWorker.clsRequestInfo m_OrderRequestInfo;
		/// <summary>
		/// True from construction until the Shown event. While it is set, portfolio selection
		/// changes and dock-state changes do not rebuild the order; the constructor and Load
		/// handler build it instead.
		/// </summary>
		private bool m_ScreenLaunchInProgress;

        /// <summary>
        /// Features are allowed only when the buy-and-sell trading feature is authorized and
        /// opening another screen of this type would not exceed the open-screen limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuyAndSellScreen))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
                    return false;

                return true;
            }
        }
            

        #endregion

        #region Construction...

        /// <summary>
        /// Parameterless constructor used by CloneScreen; it starts with no account, outside edit
        /// mode, and with the order from the stored default properties.
        /// </summary>
        public TradeStationBuyAndSellScreen()
            : this(null, false, null)
        {
        }

        /// <summary>
        /// Step order matters here. InEditMode is set before InitFlatToolbar and InitDesigner
        /// because both read it, and InitFlatToolbar must run before InitDesigner because
        /// InitDesigner adds AHT_Main to the form's controls outside edit mode.
        /// </summary>
        public TradeStationBuyAndSellScreen(string accountName, bool editMode, TradeStationOrderInfo orderInfo)
		{
	
			this.FocusedOrderType = ChartOrderType.Limit;
            this.InEditMode = editMode;
            this.m_ScreenLaunchInProgress = true;

			//Register Order Type Screen
			TradeStationService.Instance.RegisterBuyAndSellScreen(this);

			// Starts from the stored default properties. A supplied orderInfo replaces their
			// order, and accountName is applied exactly as given, even when it is null.
			this.m_tsBuySellProperties = (TradeStationBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(TradeStationBuySellProperties));

			if (orderInfo != null)
				this.m_tsBuySellProperties.OrderInfo = orderInfo;
			this.m_tsBuySellProperties.AccountName = accountName;

			this.InitializeComponent();

			this.InitFlatToolbar();
			this.InitDesigner();
			this.SetControlsDirection();
			this.Toolbar = this.AHT_Main;

			// Subscribes for quotes; QuoteSymbols decides which symbol is actually requested.
			QuotesTopicService.Instance.RegisterSubscriber(this);

            this.Load += new System.EventHandler(this.frm_TradeStation_BuyAndSell_Load);
            this.Shown += new EventHandler(this.frm_TradeStation_BuyAndSell_Shown);
            this.Resize += new EventHandler(this.frm_TradeStation_BuyAndSell_Resize);
            this.DockStateChanged += new EventHandler(OnDockStateChanged);

            // KeyPreview lets the form see Enter before the focused child control does, so the
            // KeyDown handler can send the order from any field.
            this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler(this.frm_TradeStation_BuyAndSell_KeyDown);
			this.KeyUp += new KeyEventHandler(this.frm_TradeStation_BuyAndSell_KeyUp);

            this.Disposed += new EventHandler(frm_TradeStation_BuyAndSell_Disposed);

			//Sync TP & SL If Needed
			if (orderInfo != null && orderInfo.LimitPrice > 0)
			{
				// When an order arrives with a limit price, take-profit and stop-loss are derived
				// from that price using the trade action of the order just assigned to the
				// properties. For example, a Buy at 50 gets 55 and 47.5, while Sell and BuyToCover
				// get 0 for both.
				orderInfo.TakeProfitPrice = UpdateTakeProfitValue(orderInfo.LimitPrice);
				orderInfo.StopLossPrice = UpdateStopLossValue(orderInfo.LimitPrice);
			}

			//Initialize Form
			this.BuildUI(true);

		}

		/// <summary>
		/// Creates every child control in code and wires its events. BuildUI repositions the
		/// controls, so the top positions given here only matter until the first build.
		/// </summary>
		private void InitDesigner()
		{
			this.BackColor = Main.CurrentTheme.ChildForm_BackColor;

			//Popup Control
			this.pnlPopupMessage = new PopupMessageContainerControl();		
			this.pnlPopupMessage.Height = 40;

			//Close window button
			this.btnCloseWindow = new InnerButton();
			this.btnCloseWindow.BackColor = Main.CurrentTheme.TradeStation_BuyAndSell_Form_BackColor;
			// Positioned from the form's width at construction time; the button is only added to
			// the container in edit mode.
			this.btnCloseWindow.Location = new Point(this.Width - 50, 10);
			this.btnCloseWindow.Size = new Size(40, 40);
			this.btnCloseWindow.Click += new EventHandler(btnCloseWindow_Click);
			this.btnCloseWindow.InactiveImage = Common.DrawingUtils.CreateAlphaImage(Main.CurrentTheme.TradeStation_Close, 0.5f);
			this.btnCloseWindow.ActiveImage = Main.CurrentTheme.TradeStation_Close;
			this.btnCloseWindow.HighlightedImage = Main.CurrentTheme.TradeStation_Close;	

			//Warning control
			this.cntrl_WarningMessage = new WarningMessageControl(WarningMessageType.Warning);
			this.cntrl_WarningMessage.Dock = DockStyle.Fill;
			this.cntrl_WarningMessage.Message = "".ArabizingFormText(38);
			this.cntrl_WarningMessage.Visible = false;

			//Company info panel
			this.pnlCompanyInfo = new TradeStationBuyAndSellCompanyInfoControl();
			this.pnlCompanyInfo.BackColor = Main.CurrentTheme.TradeStation_BuyAndSell_Form_BackColor;
			this.pnlCompanyInfo.Location = new Point(0, 0);
			this.pnlCompanyInfo.Height = 65;
			this.pnlCompanyInfo.Dock = DockStyle.Top;

			//main container panel
			this.pnlMainContainer = new CustomPanel();
			this.pnlMainContainer.BackColor = Color.Transparent;
			this.pnlMainContainer.Dock = DockStyle.Fill;
			this.pnlMainContainer.TabIndex = 1;
			// When the container's vertical scrollbar appears or disappears, the resize handler
			// runs, so child widths shrink or grow to leave room for it.
			this.pnlMainContainer.VerticalScroll.VisibleChanged += new EventHandler(frm_TradeStation_BuyAndSell_Resize);

			//Buy & Sell panel
			this.pnlBuySell = new TradeStationBuyAndSellPriceControl();
			this.pnlBuySell.Location = new Point(0, 5);
			this.pnlBuySell.Width = this.pnlMainContainer.Width;
			this.pnlBuySell.Height = 35;
			this.pnlBuySell.TabStop = false;
			this.pnlBuySell.OrderActionChanged += new EventHandler(this.pnlBuySell_OrderActionChanged);

			//Portfolio CMB
			this.cmb_Portfolio = new CustomComboBox(null);
			this.cmb_Portfolio.BackColor = Color.Transparent;
			this.cmb_Portfolio.Top = this.pnlBuySell.Bottom + 5;
			this.cmb_Portfolio.SelectedIndex = -1;
			this.cmb_Portfolio.SelectedItem = null;
			this.cmb_Portfolio.NonResizableFont = true;
			this.cmb_Portfolio.Height = 30;
	
			this.cmb_Portfolio.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.comboPortfolio_SelectedIndexChanged);

			//Purchase Power Text
			this.PurchasePower = new TradeStationPurchasePowerControl();
			this.PurchasePower.BackColor = Color.Transparent;
			this.PurchasePower.Top = this.cmb_Portfolio.Bottom + 5;
			this.PurchasePower.ForeColor = Main.CurrentTheme.TradeStation_OrderDetails_LabelForeColor;
			this.PurchasePower.Font = Main.CurrentTheme.LargeFont.NonResizableFont;
			this.PurchasePower.Height = 23;

			//Free Quantity Text
			this.lblFreeQuantity = new CustomLabel();
			this.lblFreeQuantity.BackColor = Color.Transparent;
			this.lblFreeQuantity.Top = this.pnlBuySell.Bottom + 5;
			this.lblFreeQuantity.NonResizableFont = true;
			this.lblFreeQuantity.TextAlign = ContentAlignment.MiddleLeft;
			this.lblFreeQuantity.LabelForeColor = Main.CurrentTheme.TradeStation_OrderDetails_LabelForeColor;
			this.lblFreeQuantity.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
			this.lblFreeQuantity.Paint += new PaintEventHandler(lblFreeQuantity_Paint);

			//Order Quantity Text
			this.lblOrderQuantity = new CustomLabel();
			this.lblOrderQuantity.BackColor = Color.Transparent;
			this.lblOrderQuantity.Top = this.pnlBuySell.Bottom + 5;
			this.lblOrderQuantity.NonResizableFont = true;
			this.lblOrderQuantity.TextAlign = ContentAlignment.MiddleLeft;
			this.lblOrderQuantity.LabelForeColor = Main.CurrentTheme.TradeStation_OrderDetails_LabelForeColor;
			this.lblOrderQuantity.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
			this.lblOrderQuantity.Paint += new PaintEventHandler(lblOrderQuantity_Paint);

			//Order Details Panel
			this.tsBuyAndSellOrderDetails = new TradeStationOrderDetailsControl(InEditMode);
			this.tsBuyAndSellOrderDetails.BackColor = Color.Transparent;
			this.tsBuyAndSellOrderDetails.Location = new Point(5, lblOrderQuantity.Bottom+5);
			this.tsBuyAndSellOrderDetails.Width = this.pnlMainContainer.Width - 10;
			this.tsBuyAndSellOrderDetails.TabIndex = 2;
			this.tsBuyAndSellOrderDetails.OrderTypeChanged += new TradeStationOrderDetailsControl.OrderTypeChangedEventHandler(this.OrderTypeChanged);
			this.tsBuyAndSellOrderDetails.NumQuantityValueChanged += new TradeStationOrderDetailsControl.NumQuantityValueChangedEventArgs(this.NumQuantityValueChanged);
			this.tsBuyAndSellOrderDetails.LimitPriceSelectorValueChanged += new TradeStationOrderDetailsControl.LimitPriceSelectorValueChangedEventArgs(this.LimitPriceSelectorValueChanged);
			this.tsBuyAndSellOrderDetails.StopPriceSelectorValueChanged += new TradeStationOrderDetailsControl.StopPriceSelectorValueChangedEventArgs(this.StopPriceSelectorValueChanged);
			this.tsBuyAndSellOrderDetails.TrailingStopAmountValueChanged += new TradeStationOrderDetailsControl.TrailingStopAmountValueChangedEventArgs(this.TrailingStopAmountValueChanged);
			this.tsBuyAndSellOrderDetails.TrailingStopPercentValueChanged += new TradeStationOrderDetailsControl.TrailingStopPercentValueChangedEventArgs(this.TrailingStopPercentValueChanged);
			this.tsBuyAndSellOrderDetails.TrailingStopTypeChanged += new TradeStationOrderDetailsControl.TrailingStopTypeChangedEventArgs(this.TrailingStopTypeChanged);
			this.tsBuyAndSellOrderDetails.FireShowAdvancedOptions += new TradeStationOrderDetailsControl.ShowAdvancedOptionsEventArgs(this.FireShowAdvancedOptions);
			this.tsBuyAndSellOrderDetails.FireHideAdvancedOptions += new TradeStationOrderDetailsControl.HideAdvancedOptionsEventArgs(this.FireHideAdvancedOptions);
			this.tsBuyAndSellOrderDetails.TakeProfitPriceCheckedChanged += new TradeStationOrderDetailsControl.TakeProfitPriceCheckedChangedEventArgs(this.TakeProfitPriceCheckedChanged);
			this.tsBuyAndSellOrderDetails.StopLossPriceCheckedChanged += new TradeStationOrderDetailsControl.StopLossPriceCheckedChangedEventArgs(this.StopLossPriceCheckedChanged);
			this.tsBuyAndSellOrderDetails.TakeProfitPriceChanged += new TradeStationOrderDetailsControl.TakeProfitPriceChangedEventArgs(this.TakeProfitPriceChanged);
			this.tsBuyAndSellOrderDetails.StopLossPriceChanged += new TradeStationOrderDetailsControl.StopLossPriceChangedEventArgs(this.StopLossPriceChanged);
			this.tsBuyAndSellOrderDetails.RoutingChanged += new TradeStationOrderDetailsControl.RoutingChangedEventArgs(this.RoutingChanged);
			this.tsBuyAndSellOrderDetails.DurationChanged += new TradeStationOrderDetailsControl.DurationChangedEventArgs(this.DurationChanged);
			this.tsBuyAndSellOrderDetails.DurationGoodTillDateChanged += new TradeStationOrderDetailsControl.DurationGoodTillDateChangedEventArgs(this.DurationGoodTillDateChanged);
			this.tsBuyAndSellOrderDetails.FireOpenQuantityCalculatorRequested += new TradeStationOrderDetailsControl.OpenQuantityCalculatorRequestedEventHandler(this.FireOpenQuantityCalculatorRequested);

			//Send Button
			this.tsBuySellSendButton = new TradeStationBuyAndSellSendButtonControl();
			this.tsBuySellSendButton.Location = new Point(5, tsBuyAndSellOrderDetails.Bottom + 5);
			this.tsBuySellSendButton.Size = new Size(this.Width - 10, 50);
			this.tsBuySellSendButton.TabStop = false;
			this.tsBuySellSendButton.TabIndex = 2;
			// Clicking the send button's content runs btnSend_Click, the same path the Enter key
			// takes.
			this.tsBuySellSendButton.ContentContainer.Click += new EventHandler(this.btnSend_Click);
		

			this.pnlMainContainer.Controls.Add(this.cmb_Portfolio);
			this.pnlMainContainer.Controls.Add(this.PurchasePower);
			this.pnlMainContainer.Controls.Add(this.lblFreeQuantity);
			this.pnlMainContainer.Controls.Add(this.lblOrderQuantity);
			this.pnlMainContainer.Controls.Add(this.tsBuyAndSellOrderDetails);
			this.pnlMainContainer.Controls.Add(this.tsBuySellSendButton);		
			this.pnlMainContainer.Controls.Add(this.cntrl_WarningMessage);

			this.Controls.Add(this.pnlMainContainer);

			// Edit mode puts the company header and close button inside the container and leaves
			// out the toolbar and the buy/sell action panel; otherwise it is the reverse.
			// pnlBuySell still exists in edit mode, and BuildUI still reads its Bottom for
			// placement.
			if (InEditMode)
			{
				pnlMainContainer.Controls.Add(this.btnCloseWindow);
				pnlMainContainer.Controls.Add(this.pnlCompanyInfo);
			}
			else
			{
				this.Controls.Add(this.AHT_Main);
				pnlMainContainer.Controls.Add(this.pnlBuySell);
			}

		}

		/// <summary>
		/// Builds the top toolbar. It has a settings item whose popup holds the no-confirmation,
		/// keep-open, advanced-options and properties entries, then a separator and the symbol
		/// search box. The whole toolbar is disabled in edit mode, so neither symbol nor options
		/// can be changed there.
		/// </summary>
		private void InitFlatToolbar()
		{
            this.AHT_Main = new CustomAutoHideToolbar();
            this.AHT_Main.Dock = DockStyle.Top;
            this.AHT_Main.Location = new Point(0, 0);
            this.AHT_Main.Padding = new Padding(5);
            this.AHT_Main.Size = new Size(544, 30);
            this.AHT_Main.TabIndex = 0;
            this.AHT_Main.TabStop = true;
            this.AHT_Main.Enabled = !InEditMode;

			if (GlobalFlags.IsArabic)
               this.AHT_Main.RightToLeft = RightToLeft.Yes;

			fahti_Settings = new FlatAutoHideToolbarItem();
			this.fahti_Settings.ItemText = "".ArabizingFormText(6);
			this.fahti_Settings.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.fahti_Settings.ItemFont = Main.CurrentTheme.NormalFont;
			this.fahti_Settings.ItemImage = Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;
			this.fahti_Settings.TabStop = false;
			this.fahti_Settings.RightToLeft = (GlobalFlags.IsArabic) ? RightToLeft.Yes : RightToLeft.No;
			// Before the settings popup opens, AutoHideToolBar_Settings_BeforeShow refreshes the
			// check images from the current properties.
			this.fahti_Settings.ItemBeforePopUpShow = new EventHandler(this.AutoHideToolBar_Settings_BeforeShow);
			this.AHT_Main.Controls.Add(this.fahti_Settings);


            //With No Confirmation Order (FCMI)
            this.fcsi_withNoConfirmation = new FlatContextMenuSubItem();
			this.fcsi_withNoConfirmation.RightToLeft = this.fahti_Settings.RightToLeft;
			this.fcsi_withNoConfirmation.ItemText = "".ArabizingFormText(11);
			this.fcsi_withNoConfirmation.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.fcsi_withNoConfirmation.TextFont = Main.CurrentTheme.NormalFont;
			this.fcsi_withNoConfirmation.ItemImage = null;
			this.fcsi_withNoConfirmation.ItemHoverImage = null;
			this.fcsi_withNoConfirmation.Click += new EventHandler(this.AutoHideItem_WithNoConfirmationOrder_Click);
			this.fahti_Settings.MenuItems.Add(this.fcsi_withNoConfirmation);

			//Keep Window Opened After Submiting (FCMI)
			this.fcsi_keepWindowOpened = new FlatContextMenuSubItem();
			this.fcsi_keepWindowOpened.RightToLeft = this.fahti_Settings.RightToLeft;
			this.fcsi_keepWindowOpened.ItemText = "".ArabizingFormText(3);
			this.fcsi_keepWindowOpened.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.fcsi_keepWindowOpened.TextFont = Main.CurrentTheme.NormalFont;
			this.fcsi_keepWindowOpened.ItemImage = null;
			this.fcsi_keepWindowOpened.ItemHoverImage = null;
			this.fcsi_keepWindowOpened.Click += new EventHandler(this.AutoHideItem_KeepWindowOpened_Click);
			this.fahti_Settings.MenuItems.Add(this.fcsi_keepWindowOpened);
			this.fahti_Settings.AddSeparator();

			this.fcsi_showAdvancedOptions = new FlatContextMenuSubItem();
			this.fcsi_showAdvancedOptions.RightToLeft = this.fahti_Settings.RightToLeft;
			this.fcsi_showAdvancedOptions.ItemText = "".ArabizingFormText(5);
			this.fcsi_showAdvancedOptions.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.fcsi_showAdvancedOptions.TextFont = Main.CurrentTheme.NormalFont;
			this.fcsi_showAdvancedOptions.ItemImage = null;
			this.fcsi_showAdvancedOptions.ItemHoverImage = null;
			this.fcsi_showAdvancedOptions.Click += new EventHandler(this.AutoHideItem_ShowAdvancedOptions_Click);
			this.fahti_Settings.MenuItems.Add(this.fcsi_showAdvancedOptions);
			this.fahti_Settings.AddSeparator();

			//Settings
			this.fcsi_Properties = new FlatContextMenuSubItem();
			this.fcsi_Properties.RightToLeft = this.fahti_Settings.RightToLeft;
			this.fcsi_Properties.ItemText = "".ArabizingFormText(7);
			this.fcsi_Properties.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.fcsi_Properties.TextFont = Main.CurrentTheme.NormalFont;
			this.fcsi_Properties.ItemImage = Main.CurrentTheme.Chart_ContextMenu_Properties;
			this.fcsi_Properties.Click += new EventHandler(this.AutoHideItem_Properties_Click);
			this.fahti_Settings.MenuItems.Add(this.fcsi_Properties);

			//Separator
			FlatAutoHideToolbarSeprator fahti_separator1 = new FlatAutoHideToolbarSeprator();
			fahti_separator1.TabStop = false;
			this.AHT_Main.Controls.Add(fahti_separator1);


			//Auto Complete TextBox
            this.ctrl_AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.Otc);
			this.ctrl_AutoCompleteTextBox.IsStreched = true;
			if (GlobalFlags.IsArabic)
				this.ctrl_AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
			this.ctrl_AutoCompleteTextBox.Width = 220;
			this.ctrl_AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Company Name/Symbol", 46);
			this.ctrl_AutoCompleteTextBox.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(this.TBI_Item_selected);
			this.ctrl_AutoCompleteTextBox.TabIndex = 0;

			this.AHT_Main.Controls.Add(this.ctrl_AutoCompleteTextBox);

		}

		/// <summary>
		/// Only the form's own RightToLeft is flipped for Arabic. The toolbar and its items were
		/// set in InitFlatToolbar, and the painted quantity labels mirror their layout themselves.
		/// </summary>
		private void SetControlsDirection()
		{
			if (GlobalFlags.IsArabic == false)
				return;

			this.RightToLeft = RightToLeft.Yes;
		}

		#endregion

		#region Screen Publics...

		public void PrintScreen()
		{
		}

		public void PrintPreviewScreen()
		{
		}

		/// <summary>
		/// Switches the ticket to another symbol. Empty symbols and symbols the service does not
		/// allow to trade are ignored. Limit and stop are cleared first, so the next last-trade
		/// quote for the new symbol seeds them from the current ask or bid.
		/// </summary>
		public void UpdateAutoLinkScreen(string symbol)
		{
			if (string.IsNullOrEmpty(symbol))
				return;

			if (TradeStationService.Instance.IsCompanyIsAllowedToTrade(symbol) == false)
				return;

			this.m_tsBuySellProperties.OrderInfo.LimitPrice = 0;
			this.m_tsBuySellProperties.OrderInfo.StopPrice = 0;

			this.UpdateRealTimeData(symbol);
			this.BuildUI(true);

			//Update Selected Symbol
			this.ctrl_AutoCompleteTextBox.SetSelectedItem(symbol);
		}

		/// <summary>
		/// Refreshes real-time data and the quote subscription for the current symbol.
		/// UpdateRealTimeData only clears prices when the symbol differs, so here they stay as they
		/// are.
		/// </summary>
		public void Reset()
		{
			this.UpdateRealTimeData(this.m_tsBuySellProperties.OrderInfo.FullSymbol);
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
			 
		}
	    public void NotesUpdated(string symbol)
	    {
	        
	    }

	    public string GetActiveSymbol()
		{
			return this.m_tsBuySellProperties.OrderInfo.FullSymbol;
		}

		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// Opens a second ticket carrying a copy of this one's properties. An authorization failure
		/// shows a message; if the screen may not be opened, the method just returns. Properties
		/// are read through the getter, so the GUID, tab and auto-link values are current before
		/// cloning.
		/// </summary>
		public override void CloneScreen()
		{
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuyAndSellScreen, out unAuthorizedFeatureReason)== false)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuyAndSellScreen, this, unAuthorizedFeatureReason);
                return;
            }


            if (DockableScreensService.Instance.IsAllowToOpenScreen(Type) == false)
				return;

			var cloneProperties = (TradeStationBuySellProperties)clsPropertiesReadWrite.CloneProperties(this.Properties);

			// The new screen registers itself and reads defaults in its constructor. Assigning
			// Properties then replaces them and runs SetOrderInfo, which builds once, and the
			// explicit BuildUI builds again.
			TradeStationBuyAndSellScreen frm_ts = new TradeStationBuyAndSellScreen();

			var dp = TradeStationService.Instance.GetActiveDockPanel(this.ParentForm);
			// When the last parent was the chart center screen, the clone is limited to floating.
			if (TradeStationService.Instance.LastParent(this.ParentForm) is ChartCenterScreen)
				frm_ts.DockAreas = DockAreas.Float;

			frm_ts.Properties = cloneProperties;
			frm_ts.BuildUI(true);
			frm_ts.Show(dp, DockState.Float);
		}

        #endregion

        #region Private...

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text = "";
		}

		/// <summary>
		/// Returns the live properties object, not a copy, after copying the window GUID, tab
		/// settings and auto-link flag into it. Callers that need an independent object clone it,
		/// as CloneScreen does.
		/// </summary>
		private TradeStationBuySellProperties GetProperties()
		{
			this.m_tsBuySellProperties.WindowGUID = this.WindowGUID;
			this.GetTabProperties(this.m_tsBuySellProperties);

			this.m_tsBuySellProperties.AutoLink = AutoLink;

			return this.m_tsBuySellProperties;
		}

		/// <summary>
		/// Replaces the whole properties object, then applies auto-link and tab settings. It then
		/// calls SetOrderInfo, which resets the account to the last used one, refreshes quotes and
		/// rebuilds.
		/// </summary>
		private void SetProperties(TradeStationBuySellProperties lProperties)
		{
			this.m_tsBuySellProperties = lProperties;

			this.AutoLink = this.m_tsBuySellProperties.AutoLink;
			this.SetTabProperties(this.m_tsBuySellProperties);

			this.SetOrderInfo();
		}

		/// <summary>
		/// Replaces the order form with the warning message for symbols BuildUI treats as
		/// unsupported. The height is fixed at 400. Edit mode resizes itself and raises
		/// HeightChanged, and a still-Unknown dock state changes the default float size of the main
		/// and chart-center dock panels. A floating screen resizes its float window, and other dock
		/// states keep their size.
		/// </summary>
		private void HandleUnSupportedCompany(bool updateScreenHeight)
		{
			this.cmb_Portfolio.Visible = false;
			this.PurchasePower.Visible = false;
			this.lblFreeQuantity.Visible = false;
			this.lblOrderQuantity.Visible = false;
			this.tsBuyAndSellOrderDetails.Visible = false;
			this.tsBuySellSendButton.Visible = false;
			this.pnlBuySell.Visible = false;

			this.cntrl_WarningMessage.Message = "".ArabizingFormText(38);
			this.cntrl_WarningMessage.Visible = true;

			btnCloseWindow.BringToFront();

			if (updateScreenHeight)
			{
				int NewHeight = 400;
				if (InEditMode)
				{
					this.Height = NewHeight;
					this.HeightChanged?.Invoke(NewHeight);
				}
				else
				{
					switch (this.DockState)
					{
						case DockState.Unknown:
							TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = new Size(267, NewHeight);
							if (ChartCenterScreen.Instance != null && ChartCenterScreen.Instance.MainDockPanel != null)
								ChartCenterScreen.Instance.MainDockPanel.DefaultFloatWindowSize = new Size(267, NewHeight);
							break;
			
						case DockState.Float:
							// In a float window, the screen's parent's parent is the window whose
							// height is set; CloseScreen relies on the same nesting.
							this.Parent.Parent.Height = NewHeight;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Renders OrderInfo into the controls; nearly every change handler ends here. It
		/// normalizes the trade action, refreshes the title and account list, picks the info line,
		/// hands the order to the child controls and stacks them top to bottom. When
		/// updateScreenHeight is true it also resizes the host. Layout is suspended for the whole
		/// run and resumed in finally, including on the OTC early return.
		/// </summary>
		public void BuildUI(bool updateScreenHeight)
		{
			try
			{
                this.pnlMainContainer.SuspendLayout();

                // Check for OTC company
                if (MarketsInfoService.Instance.IsOTCCompany(this.m_tsBuySellProperties.OrderInfo.FullSymbol))
                {
                    HandleUnSupportedCompany(updateScreenHeight);
                    return;
                }
                          
                //Update Visual Controls
				this.cmb_Portfolio.Visible = true;
				this.PurchasePower.Visible = true;
				this.lblFreeQuantity.Visible = true;
				this.lblOrderQuantity.Visible = true;
				this.tsBuyAndSellOrderDetails.Visible = true;
				this.tsBuySellSendButton.Visible = true;
				this.pnlBuySell.Visible = true;
				this.cntrl_WarningMessage.Visible = false;

				#region Fixing Action...

				TradeStationOrderAction NewAction;

				// Keeps the side of the order but lets the service pick the variant. Buy or
				// BuyToCover becomes BuyToCover when IsBuyToCoverAction says so and Buy otherwise;
				// every other action becomes SellShort or Sell the same way. This runs before
				// anything else reads TradeAction, so panels, default price and offsets see the
				// corrected action.
				if (this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.Buy ||
					this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
				{
					NewAction = this.m_tsBuySellProperties.OrderInfo.TradeAction;

					bool buyToCover = TradeStationService.Instance.IsBuyToCoverAction(this.m_tsBuySellProperties.OrderInfo);
					if (buyToCover)
						NewAction = TradeStationOrderAction.BuyToCover;
					else
						NewAction = TradeStationOrderAction.Buy;

					this.m_tsBuySellProperties.OrderInfo.TradeAction = NewAction;
				}
				else
				{
					NewAction = this.m_tsBuySellProperties.OrderInfo.TradeAction;

					bool sellShort = TradeStationService.Instance.IsSellShortAction(this.m_tsBuySellProperties.OrderInfo);
					if (sellShort)
						NewAction = TradeStationOrderAction.SellShort;
					else
						NewAction = TradeStationOrderAction.Sell;

					this.m_tsBuySellProperties.OrderInfo.TradeAction = NewAction;
				}

				#endregion

				this.UpdateWindowTitle();

				// Start of the info line: 15 below the buy/sell panel, or 5 below the company
				// header in edit mode. It is replaced by 5 below the account combo when there is
				// more than one account. For example, with the buy/sell panel's bottom at 40, the
				// line starts at 55.
				int xtop = this.pnlBuySell.Bottom + 15;
				if (InEditMode)
					xtop = this.pnlCompanyInfo.Bottom + 5;

				//Update Portfolio CMB
				int numOfAccounts = TradeStationService.Instance.Accounts.Count;
                this.cmb_Portfolio.Visible = (numOfAccounts > 1);
                this.cmb_Portfolio.Enabled = !this.InEditMode;
				this.cmb_Portfolio.Top = this.pnlBuySell.Bottom + 5;

				// The selection handler is detached while the list is refilled. Otherwise
				// selecting the saved account would run comboPortfolio_SelectedIndexChanged, which
				// calls SetOrderInfo and rebuilds from inside this build.
				this.cmb_Portfolio.ComboBox_SelectedIndexChanged -= new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.comboPortfolio_SelectedIndexChanged);
				this.FillPortfolios();
				this.cmb_Portfolio.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.comboPortfolio_SelectedIndexChanged);

				if (numOfAccounts > 1)
					xtop = this.cmb_Portfolio.Bottom + 5;

				// Picks the single line shown under the account combo. Purchase power is shown for
				// Buy and BuyToCover, free quantity for sells with non-stop types, and order
				// quantity for sells with StopMarket or StopLimit; all three share the same top.
				bool ShowOrderDetails = false;
				if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopMarket ||
					this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopLimit)
					ShowOrderDetails = true;

				bool ShowPurchasePower = false;
				if (this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.Buy ||
					this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
					ShowPurchasePower = true;

				this.PurchasePower.Visible = ShowPurchasePower;
				this.lblFreeQuantity.Visible = (!ShowPurchasePower) && (!ShowOrderDetails);
				this.lblOrderQuantity.Visible = (!ShowPurchasePower) && (ShowOrderDetails);

				this.pnlBuySell.OrderInfo = this.m_tsBuySellProperties.OrderInfo;

				// Fill the remain UI with the properties...

				//Calc Default Price...
				var DefaultPrice = GetOrderDefaultPrice();

				this.tsBuyAndSellOrderDetails.SetOrderInfo(this.m_tsBuySellProperties.OrderInfo, this.m_tsBuySellProperties.ShowAdvancedOptions, DefaultPrice);

				// Fill the launch button properties...
				this.tsBuySellSendButton.OrderInfo = this.m_tsBuySellProperties.OrderInfo;
				this.tsBuySellSendButton.WithNoConfirmation = this.m_tsBuySellProperties.WithNoConfirmationOrder;

				// In edit mode the info lines sit 5 below the company header; otherwise they sit
				// at xtop. The details panel always follows 5 below the purchase-power control's
				// bottom, even when that control is hidden, and the send button goes 10 below the
				// details.
				if (this.InEditMode)
				{
					PurchasePower.Top = pnlCompanyInfo.Bottom + 5;
					lblFreeQuantity.Top = pnlCompanyInfo.Bottom + 5;
					lblOrderQuantity.Top = pnlCompanyInfo.Bottom + 5;
            	    this.tsBuyAndSellOrderDetails.Top = PurchasePower.Bottom + 5;
				}
				else
				{
					PurchasePower.Top = xtop;
					lblFreeQuantity.Top = xtop;
					lblOrderQuantity.Top = xtop;
					this.tsBuyAndSellOrderDetails.Top = PurchasePower.Bottom + 5;
				}				

				tsBuySellSendButton.Top = this.tsBuyAndSellOrderDetails.Bottom + 10;

				// Edit mode sizes itself to the send button's bottom + 10 and reports it through
				// HeightChanged. An Unknown dock state sets both dock panels' default float size
				// to 267 by bottom + 65, a floating window is resized to bottom + 65, and other
				// states are left alone. For example, a send button ending at 420 gives 430 in
				// edit mode and 485 when floating.
				if (updateScreenHeight)
				{
					int NewHeight = 0;
					if (InEditMode)
					{
						NewHeight = tsBuySellSendButton.Bottom + 10;
						this.Height = NewHeight;
						this.HeightChanged?.Invoke(NewHeight);
					}
					else
					{
						switch (this.DockState)
						{
							case DockState.Unknown:
								NewHeight = tsBuySellSendButton.Bottom + 65;
                                TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = new Size(267, NewHeight);
								if (ChartCenterScreen.Instance != null && ChartCenterScreen.Instance.MainDockPanel != null)
									ChartCenterScreen.Instance.MainDockPanel.DefaultFloatWindowSize = new Size(267, NewHeight);
								break;

							case DockState.Float:
								this.Parent.Parent.Height = tsBuySellSendButton.Bottom + 65;
								break;
						}
					}
				}
			}
			finally
			{
				this.pnlMainContainer.ResumeLayout(false);
			}
		}

		#region Update UI & related...

		/// <summary>
		/// Values the order by passing the price the details control reports and the quantity to
		/// the service. The service then combines that value with the account commission according
		/// to the trade action. In edit mode the result is added back into purchase power.
		/// </summary>
		private double GetOrderTotalValue()
		{
			int quantity = this.m_tsBuySellProperties.OrderInfo.Quantity;
			double Price = this.tsBuyAndSellOrderDetails.GetPrice(this.m_tsBuySellProperties.OrderInfo, GetOrderDefaultPrice());

			var CalculatedVal = TradeStationService.Instance.GetOrderValue(Price, quantity);
			var Commission = (double)TradeStationService.Instance.Accounts.GetCommission(this.m_tsBuySellProperties.AccountName);
		
			return TradeStationService.Instance.GetOrderTotalValue(this.m_tsBuySellProperties.OrderInfo.TradeAction, CalculatedVal, Commission);
		}

		/// <summary>
		/// Reference price from live data: ask for Buy and BuyToCover, bid for Sell and SellShort.
		/// If that text is not numeric or is zero, the last trade price is used instead; for
		/// example, a Buy with ask "0" and last trade "12.5" yields 12.5. Returns 0 before an order
		/// or real-time data exists.
		/// </summary>
		private double GetOrderDefaultPrice()
		{
			//Get Default Price
			if (this.m_tsBuySellProperties.OrderInfo == null || this.tsBuyAndSellOrderDetails.RealTimeData == null)
				return 0;

			// Starting from a non-numeric value sends any other action straight to the last-trade
			// fallback.
			var UsedPrice = "MKT";
			if (this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.Buy ||
				this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
				UsedPrice = this.tsBuyAndSellOrderDetails.RealTimeData.AskPrice;
			else if (this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.Sell ||
					 this.m_tsBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.SellShort)
				UsedPrice = this.tsBuyAndSellOrderDetails.RealTimeData.BidPrice;

			if (!ConversionUtils.IsNumeric(UsedPrice) || ConversionUtils.ToDouble(UsedPrice) == 0)
				UsedPrice = this.tsBuyAndSellOrderDetails.RealTimeData.LastTradePrice;

			return UsedPrice.ToDouble_WithHandlingSpecificValues();
		}

		/// <summary>
		/// Entry point for switching the action and setting a quantity in one step. The quantity is
		/// written first, so ResetValues(false) keeps it.
		/// </summary>
		public void ChangeOrderAction(TradeStationOrderAction action, bool isStop, int quantity)
		{
			this.m_tsBuySellProperties.OrderInfo.Quantity = quantity;
			ChangeOrderAction(action, isStop);
		}

		/// <summary>
		/// Adjusts the order type for the new action, stores the action, then resets prices. For
		/// Sell or SellShort, a stop type is kept only when isStop is true and otherwise becomes
		/// Limit, and a non-stop type becomes StopMarket when isStop is true. BuyToCover leaves the
		/// type as it is.
		/// </summary>
		private void ChangeOrderAction(TradeStationOrderAction action, bool isStop = false)
		{
			if (action == TradeStationOrderAction.Sell ||
				action == TradeStationOrderAction.SellShort)
			{
				if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopMarket ||
					this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopLimit)
				{
					if (isStop == false)
						this.m_tsBuySellProperties.OrderInfo.OrderType = TradeStationOrderType.Limit;
				}

				if ((this.m_tsBuySellProperties.OrderInfo.OrderType != TradeStationOrderType.StopMarket) &&
					(this.m_tsBuySellProperties.OrderInfo.OrderType != TradeStationOrderType.StopLimit) &&
					isStop)
				{
					this.m_tsBuySellProperties.OrderInfo.OrderType = TradeStationOrderType.StopMarket;
				}
			}
			else if (action == TradeStationOrderAction.Buy)
			{
				if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopMarket ||
					this.m_tsBuySellProperties.OrderInfo.OrderType != TradeStationOrderType.StopLimit)
				{
					this.m_tsBuySellProperties.OrderInfo.OrderType = TradeStationOrderType.Limit;
				}
			}

			// The action is stored before ResetValues, so the default price and the take-profit
			// and stop-loss offsets follow the new side.
			this.m_tsBuySellProperties.OrderInfo.TradeAction = action;

			ResetValues(false);
			this.BuildUI(true);
			this.tsBuyAndSellOrderDetails.FocusOnLimit(this.m_tsBuySellProperties.OrderInfo.OrderType);		
		}

		/// <summary>
		/// Restores a fresh ticket at the current reference price. Take-profit and stop-loss are
		/// switched off, limit and stop take the default price, and both protective prices are
		/// recomputed; for example, a Buy with ask 20 gets limit 20, stop 20, take-profit 22 and
		/// stop-loss 19. Quantity is cleared only when resetQuantity is true, which happens after a
		/// successful submit.
		/// </summary>
		private void ResetValues(bool resetQuantity)
		{
			//Reset default values
			if (resetQuantity)
				this.m_tsBuySellProperties.OrderInfo.Quantity = 0;

			this.m_tsBuySellProperties.OrderInfo.UseTakeProfit = false;
			this.m_tsBuySellProperties.OrderInfo.UseStopLoss = false;
            
			double order_default_price = GetOrderDefaultPrice();
			this.m_tsBuySellProperties.OrderInfo.LimitPrice = order_default_price;
			this.m_tsBuySellProperties.OrderInfo.StopPrice = order_default_price;
			this.m_tsBuySellProperties.OrderInfo.TakeProfitPrice = UpdateTakeProfitValue(order_default_price);
			this.m_tsBuySellProperties.OrderInfo.StopLossPrice = UpdateStopLossValue(order_default_price);

			this.tsBuyAndSellOrderDetails.FillPriceSelectors(this.m_tsBuySellProperties.OrderInfo.FullSymbol);
		}

		/// <summary>
		/// Suggested take-profit 10% beyond the price on the profitable side: a Buy at 100 gives
		/// 110 and a SellShort at 100 gives 90. Sell and BuyToCover give 0, which
		/// HandleQuoteMessage treats as unset.
		/// </summary>
		private double UpdateTakeProfitValue(double newValue)
		{
            switch (this.m_tsBuySellProperties.OrderInfo.TradeAction)
			{
				case TradeStationOrderAction.Buy:
					return newValue + (newValue * 0.10);

				case TradeStationOrderAction.SellShort:
					return newValue - (newValue * 0.10);

                default: return 0;
			}		
		}

		/// <summary>
		/// Suggested stop-loss 5% against the position: a Buy at 100 gives 95 and a SellShort at
		/// 100 gives 105. Every other action gives 0.
		/// </summary>
		private double UpdateStopLossValue(double newValue)
		{
            switch (this.m_tsBuySellProperties.OrderInfo.TradeAction)
			{
				case TradeStationOrderAction.Buy:
					return newValue - (newValue * 0.05);

				case TradeStationOrderAction.SellShort:
					return newValue + (newValue * 0.05);

                default: return 0;
			}
		}

		#endregion

		#region Orders Methods
	
		/// <summary>
		/// First step of a confirmed send. After validation the controls are locked and
		/// OnPreConfirmOrder runs asynchronously through delegate BeginInvoke, so the service call
		/// does not block the UI thread.
		/// </summary>
		private delegate void PreConfirmOrderHandler(string accountName, TradeStationOrderInfo order);
		private void PreConfirmOrder()
		{
			if(this.IsValidOrderInfo() == false)
				return;

			this.StartLoadingState();

			PreConfirmOrderHandler handler = this.OnPreConfirmOrder;
			handler.BeginInvoke(this.m_tsBuySellProperties.AccountName, this.m_tsBuySellProperties.OrderInfo, null, null);
		}
		/// <summary>
		/// Runs off the UI thread. The account's name is stamped on the order before the service is
		/// asked for a confirmation. If the form handle no longer exists, the result is dropped.
		/// Otherwise the rest runs on the UI thread through Invoke, which keeps this worker waiting
		/// until the confirmation dialog closes.
		/// </summary>
		private void OnPreConfirmOrder(string accountName, TradeStationOrderInfo order)
		{	
			var tsAccountInfo = TradeStationService.Instance.Accounts.GetAccountInfo(accountName);
			order.AccountName = tsAccountInfo.Name;

			TradeStationResponse result = TradeStationService.Instance.ConfirmOrder(order);

			if(!this.IsHandleCreated)
				return;

			this.Invoke(new MethodInvoker(delegate
			{
				if (result.IsSuccess)
				{
					// Quantity and symbol from the order are copied onto the confirmation info
					// before it is handed to the dialog.
					TradeStationConfirmOrderResultInfo confirmInfo = (TradeStationConfirmOrderResultInfo)result.Result;
					confirmInfo.Quantity = order.Quantity;
					confirmInfo.Symbol = order.Symbol;

					TradeStationBuyAndSellConfirmDialog buyAndSell_Confirm_dialog = new TradeStationBuyAndSellConfirmDialog(confirmInfo, this.m_tsBuySellProperties);
					if (buyAndSell_Confirm_dialog.ShowDialog(this) == DialogResult.OK)
					{
						// Choosing not to be asked again writes WithNoConfirmationOrder = true
						// into the stored default properties, not into this screen's properties,
						// and then tells the service that the confirmation state changed.
						if (buyAndSell_Confirm_dialog.DontShowConfimrationAgain)
						{
							//Never again confirm order
							var tsProperties = (TradeStationBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(TradeStationBuySellProperties));
							tsProperties.WithNoConfirmationOrder = true;

							var cModifiedProperties = clsPropertiesReadWrite.CloneProperties(tsProperties);
							clsPropertiesReadWrite.WriteDefaultProperties(ref cModifiedProperties);
							TradeStationService.Instance.ConfirmationOrderStateChanged();
						}

						// Launch the order...
						ConfirmOrder(confirmInfo.OrderConfirmId);
					}
					else
					{
						// Exit the loading...
						ExitLoadingState();
					}
				}
				else
				{
					TradeStationService.Instance.ShowErrorMessage(this, result);

					// Exit the loading...
					this.ExitLoadingState();
				}
			}));
		}

		private delegate void ConfirmOrderHandler(string accountName, TradeStationOrderInfo order, string orderConfirmId);
		/// <summary>
		/// Submits the order with the given confirm id. With confirmation off, btnSend_Click calls
		/// this directly with a newly generated GUID, so validation and locking happen here as
		/// well.
		/// </summary>
		private void ConfirmOrder(string orderConfirmId)
		{
			if (IsValidOrderInfo() == false)
				return;

			this.StartLoadingState();

			ConfirmOrderHandler handler =  this.OnConfirmOrder;
			handler.BeginInvoke(m_tsBuySellProperties.AccountName, m_tsBuySellProperties.OrderInfo, orderConfirmId, null, null);
		}
		/// <summary>
		/// Worker-thread half of the submit. On a successful submit the account data is refreshed
		/// and that response replaces result, so the UI branch below tests the refresh. The UI work
		/// is queued with BeginInvoke, and the finally block queues one more ExitLoadingState. Both
		/// run in order on the UI thread, so while the handle exists the controls are unlocked even
		/// if the service call throws.
		/// </summary>
		private void OnConfirmOrder(string accountName, TradeStationOrderInfo order, string orderConfirmId)
		{
            try
            {
                TradeStationResponse result = TradeStationService.Instance.SubmitOrderFromServer(order, orderConfirmId);

                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    TradeStationSubmitOrderResultInfo orderResultInfo = null;
                    if (result.IsSuccess)
                    {
                        orderResultInfo = (TradeStationSubmitOrderResultInfo)result.Result;

                        //Refresh necessary data...
                        result = TradeStationService.Instance.RefreshAccounts(true);
                    }

                    //Go back
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        //Build UI
                        if (result.IsSuccess)
                        {
                            //Exit the loading...
                            this.ExitLoadingState();

                            // A submit whose own status is not Success shows an error and leaves
                            // the ticket as it is.
                            if (orderResultInfo.OrderResultStatus !=  TradeStationOrderResultStatus.Success)
                            {
                                TradeStationService.Instance.ShowErrorMessage(this, result);
                                return;
                            }

                            if (this.InEditMode)
                                this.FireOrderSubmited();

                            // Floating tickets close after a successful submit unless keep-open is
                            // set. Docked tickets, or tickets kept open, show the server message
                            // in a popup and start over with an empty quantity at the current
                            // price.
                            if (this.IsFloat && !m_tsBuySellProperties.KeepWindowOpenedAfterSendingOrder)
                            {
                                this.CloseScreen();
                            }
                            else
                            {
                                this.pnlPopupMessage.Message = orderResultInfo.Message;
                                this.pnlPopupMessage.ShowOnForm(this);

                                //Reset values
                                ResetValues(true);

                                //Re-build UI
                                this.BuildUI(true);
                            }
						}
                        else
                        {
                            TradeStationService.Instance.ShowErrorMessage(this, result);

                            // Exit the loading...
                            this.ExitLoadingState();
                        }
                    }));
                }
            }
            finally
            {
                if (this.IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(ExitLoadingState));
                }
            }
		}

		private delegate void UpdateOrderHandler(string accountName, TradeStationOrderInfo order);
		/// <summary>
		/// Sends changes to an existing order using the same lock, background-call and marshal
		/// steps as ConfirmOrder, but without a confirmation step.
		/// </summary>
		private void UpdateOrder()
		{
			if (IsValidOrderInfo() == false)
				return;

			this.StartLoadingState();

			UpdateOrderHandler handler = this.OnUpdateOrder;
			handler.BeginInvoke(this.m_tsBuySellProperties.AccountName, this.m_tsBuySellProperties.OrderInfo, null, null);			
		}
		/// <summary>
		/// On success the accounts are refreshed, subscribers are told through OrderSubmited and
		/// the screen closes; on failure the error is shown and the controls are unlocked. If the
		/// handle no longer exists, the result is dropped before any of this.
		/// </summary>
		private void OnUpdateOrder(string accountName, TradeStationOrderInfo order)
		{
			var tsAccountInfo = TradeStationService.Instance.Accounts.GetAccountInfo(accountName);
			order.AccountName = tsAccountInfo.Name;

			TradeStationResponse result = TradeStationService.Instance.UpdateOrderFromServer(order);

			if (this.IsHandleCreated == false)
				return;

			if (result.IsSuccess)
			{
				//Refresh necessary data...
				result = TradeStationService.Instance.RefreshAccounts(true);
			}

			//Go back
			BeginInvoke(new MethodInvoker(delegate {
				//Build UI
				if (result.IsSuccess)
				{
					//Exit the loading...
					this.ExitLoadingState();
					this.FireOrderSubmited();
					this.CloseScreen();
				}
				else
				{
                    TradeStationService.Instance.ShowErrorMessage(this, result);

					// Exit the loading...
					this.ExitLoadingState();
				}
			}));
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, which shows a message and
		/// focuses the offending field; a missing account fails without a message. Limit orders
		/// need a limit above zero, and StopMarket needs a stop price, trailing amount or trailing
		/// percent above zero depending on the trailing-stop type. StopLimit needs both stop and
		/// limit, and other types need no price here.
		/// </summary>
		private bool IsValidOrderInfo()
		{
			if (string.IsNullOrEmpty(this.m_tsBuySellProperties.AccountName))
				return false;

			if (this.m_tsBuySellProperties.OrderInfo.Quantity < 1)
			{
				ShowMessageBox(TcTextTranslation.ArabizingFormText("Quantity cannot be empty", 48));
				this.tsBuyAndSellOrderDetails.FocusOnQuantity(this.m_tsBuySellProperties.OrderInfo.OrderType);
				return false;
			}

			if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.Limit)
			{
				if (this.m_tsBuySellProperties.OrderInfo.LimitPrice <= 0)
				{
					ShowMessageBox(TcTextTranslation.ArabizingFormText("Limit price cannot be empty", 46));
					this.tsBuyAndSellOrderDetails.FocusOnLimit(this.m_tsBuySellProperties.OrderInfo.OrderType);
					return false;
				}
			}
			else if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopMarket)
			{
				if (this.m_tsBuySellProperties.OrderInfo.TrailingStopType == TradeStationTrailingStop.None)
				{
					if (this.m_tsBuySellProperties.OrderInfo.StopPrice <= 0)
					{
						ShowMessageBox(TcTextTranslation.ArabizingFormText("The stop price can not be empty. If you are not sure what price to set, you can check our help section for more details or contact our support for any urgent questions.", 95));
						this.tsBuyAndSellOrderDetails.FocusOnStop(this.m_tsBuySellProperties.OrderInfo.OrderType);
						return false;
					}
				}
				else if (this.m_tsBuySellProperties.OrderInfo.TrailingStopType == TradeStationTrailingStop.Amount)
				{
					if (this.m_tsBuySellProperties.OrderInfo.TrailingStopAmount <= 0)
					{
						ShowMessageBox(TcTextTranslation.ArabizingFormText("Please define trailing stop amount", 134));
						this.tsBuyAndSellOrderDetails.FocusOnTrailingStop(this.m_tsBuySellProperties.OrderInfo.OrderType, this.m_tsBuySellProperties.OrderInfo.TrailingStopType);
						return false;
					}
				}
				else if (this.m_tsBuySellProperties.OrderInfo.TrailingStopType == TradeStationTrailingStop.Percentage)
				{
					if (this.m_tsBuySellProperties.OrderInfo.TrailingStopPercent <= 0)
					{
						ShowMessageBox(TcTextTranslation.ArabizingFormText("Please define trailing stop %", 135));
						this.tsBuyAndSellOrderDetails.FocusOnTrailingStop(this.m_tsBuySellProperties.OrderInfo.OrderType, this.m_tsBuySellProperties.OrderInfo.TrailingStopType);
						return false;
					}
				}
			}
			else if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopLimit)
			{
				if (this.m_tsBuySellProperties.OrderInfo.StopPrice <= 0)
				{
					ShowMessageBox(TcTextTranslation.ArabizingFormText("Stop price can not be empty", 46));
					this.tsBuyAndSellOrderDetails.FocusOnStop(this.m_tsBuySellProperties.OrderInfo.OrderType);
					return false;
				}
				if (this.m_tsBuySellProperties.OrderInfo.LimitPrice <= 0)
				{
					ShowMessageBox(TcTextTranslation.ArabizingFormText("Limit price cannot be empty", 46));
					this.tsBuyAndSellOrderDetails.FocusOnLimit(this.m_tsBuySellProperties.OrderInfo.OrderType);
					return false;
				}
			}

			// Take-profit and stop-loss are checked only when enabled and allowed by the service
			// for this order. Market orders compare against the default price; every other type
			// compares against LimitPrice. Buys need take-profit at or above the reference and
			// stop-loss at or below it, and sells the reverse. For example, a Buy limit at 50
			// rejects take-profit 49 and stop-loss 51 but accepts 50 for both.
			bool IsTakeProfitAndStopAreAllowed = TradeStationService.Instance.IsTakeProfitAndStopAreAllowed(this.m_tsBuySellProperties.OrderInfo);

			if (IsTakeProfitAndStopAreAllowed)
			{
				if (this.m_tsBuySellProperties.OrderInfo.UseTakeProfit)
				{
					if (m_tsBuySellProperties.OrderInfo.TakeProfitPrice <= 0)
					{
						ShowMessageBox(TcTextTranslation.ArabizingFormText("Take profit price cannot be empty", 102));
						this.tsBuyAndSellOrderDetails.FocusOnTakeProfit();
						return false;
					}

					if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.Market)
					{
						double takeProfit_Value = this.m_tsBuySellProperties.OrderInfo.TakeProfitPrice;
						var DefaultPrice = GetOrderDefaultPrice();

						switch (this.m_tsBuySellProperties.OrderInfo.TradeAction)
						{
							case TradeStationOrderAction.Buy:
							case TradeStationOrderAction.BuyToCover:
								if (takeProfit_Value < DefaultPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(133)), this, false);    						
									this.tsBuyAndSellOrderDetails.FocusOnTakeProfit();
									return false;
								}
								break;

							case TradeStationOrderAction.Sell:
							case TradeStationOrderAction.SellShort:
								if (takeProfit_Value > DefaultPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(132)), this, false);    						
									this.tsBuyAndSellOrderDetails.FocusOnTakeProfit();
									return false;
								}
								break;
						}
					}
					else
					{
						switch (this.m_tsBuySellProperties.OrderInfo.TradeAction)
						{
							case TradeStationOrderAction.Buy:
							case TradeStationOrderAction.BuyToCover:
								if (m_tsBuySellProperties.OrderInfo.TakeProfitPrice < m_tsBuySellProperties.OrderInfo.LimitPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(133)), this, false);
									this.tsBuyAndSellOrderDetails.FocusOnTakeProfit();
									return false;
								}
								break;

							case TradeStationOrderAction.Sell:
							case TradeStationOrderAction.SellShort:
								if (m_tsBuySellProperties.OrderInfo.TakeProfitPrice > m_tsBuySellProperties.OrderInfo.LimitPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(132)), this, false);
									this.tsBuyAndSellOrderDetails.FocusOnTakeProfit();
									return false;
								}
								break;
						}
					}
				}

				if (this.m_tsBuySellProperties.OrderInfo.UseStopLoss)
				{
					if (m_tsBuySellProperties.OrderInfo.StopLossPrice <= 0)
					{
						ShowMessageBox(TcTextTranslation.ArabizingFormText("Stop loss price cannot be empty", 95));
						this.tsBuyAndSellOrderDetails.FocusOnStopLoss();
						return false;
					}

					if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.Market)
					{
						double orderPrice = GetOrderDefaultPrice();

						switch (this.m_tsBuySellProperties.OrderInfo.TradeAction)
						{
							case TradeStationOrderAction.Buy:
							case TradeStationOrderAction.BuyToCover:
								if (m_tsBuySellProperties.OrderInfo.StopLossPrice > orderPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(131)), this, false);
									this.tsBuyAndSellOrderDetails.FocusOnStopLoss();
									return false;
								}
								break;

							case TradeStationOrderAction.Sell:
							case TradeStationOrderAction.SellShort:
								if (m_tsBuySellProperties.OrderInfo.StopLossPrice < orderPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(130)), this, false);
									this.tsBuyAndSellOrderDetails.FocusOnStopLoss();
									return false;
								}
								break;
						}
					}
					else
					{
						switch (this.m_tsBuySellProperties.OrderInfo.TradeAction)
						{
							case TradeStationOrderAction.Buy:
							case TradeStationOrderAction.BuyToCover:
								if (m_tsBuySellProperties.OrderInfo.StopLossPrice > m_tsBuySellProperties.OrderInfo.LimitPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(131)), this, false);
									this.tsBuyAndSellOrderDetails.FocusOnStopLoss();
									return false;
								}
								break;

							case TradeStationOrderAction.Sell:
							case TradeStationOrderAction.SellShort:
								if (m_tsBuySellProperties.OrderInfo.StopLossPrice < m_tsBuySellProperties.OrderInfo.LimitPrice)
								{
									FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error".ArabizingFormText(0), "", "".ArabizingFormText(130)), this, false);
									this.tsBuyAndSellOrderDetails.FocusOnStopLoss();
									return false;
								}
								break;
						}
					}
				}
			}

			// Good-till-date and good-day orders may not carry a past date. TimeSpan.Days
			// truncates toward zero, so a date 30 hours ago gives -1 and is rejected, while one 10
			// hours ago gives 0 and passes.
			if (this.m_tsBuySellProperties.OrderInfo.Duration == TradeStationAddOrderDuration.GTD ||
				this.m_tsBuySellProperties.OrderInfo.Duration == TradeStationAddOrderDuration.GD)
			{
				TimeSpan ts = m_tsBuySellProperties.OrderInfo.GTDDate - DateTime.Now;
				if (ts.Days < 0)
				{
					ShowMessageBox(TcTextTranslation.ArabizingFormText("Good till date and Good Day orders cannot be a past date", 45));
					this.tsBuyAndSellOrderDetails.FocusOnGoodTillDate();
					return false;
				}
			}

			return true;
		}
		
		#endregion

		#endregion

		#region Private...

		#region Events...

		private void FireOrderSubmited()
		{
			if (this.OrderSubmited != null)
				this.OrderSubmited(this, null);
		}

		private void ShowMessageBox(string message)
		{
			MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Warning", 0), "", message), this, false);
		}

		/// <summary>
		/// Locks every input and the send button and shows the loading image while a service call
		/// is in flight; ExitLoadingState reverses each step.
		/// </summary>
		private void StartLoadingState()
		{
			this.tsBuySellSendButton.Enabled = false;
			this.tsBuyAndSellOrderDetails.Enabled = false;
			this.pnlBuySell.Enabled = false;
            this.AHT_Main.Enabled = false;
			this.tsBuyAndSellOrderDetails.ShowLoadingImage();
		}

		/// <summary>
		/// Unlocks what StartLoadingState locked. It can run more than once per send, because
		/// OnConfirmOrder queues it from both its result handler and its finally block.
		/// </summary>
		private void ExitLoadingState()
		{
			this.tsBuySellSendButton.Enabled = true;
			this.tsBuyAndSellOrderDetails.Enabled = true;
			this.pnlBuySell.Enabled = true;
            this.AHT_Main.Enabled = true;

			this.tsBuyAndSellOrderDetails.HideLoadingImage(this.m_tsBuySellProperties.OrderInfo.OrderType);
		}

		/// <summary>
		/// Draws "You Own: &lt;quantity&gt; Shares" as three runs, with the number in the large
		/// number font and the purchase-power colour. The runs are measured, separated by 5 pixels
		/// and centred on the screen's width; for example, runs of 60, 40 and 50 on a 260-wide
		/// screen start at (260 - 160) / 2 = 50. Arabic mirrors the order from the label's right
		/// edge, and paint errors are logged rather than thrown.
		/// </summary>
		private void lblFreeQuantity_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string left_Part = "You Own:".ArabizingFormText(82);

				string middle_Part = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(
				   m_tsBuySellProperties.OrderInfo.Symbol,
				   FreeQuantity,
				   FenvoVo.CustomReportsControl.FontType.ALL.ToString());

				string right_Part = "Shares".ArabizingFormText(52);

				SizeF leftSizeF = Common.TextUtils.MeasureString(e.Graphics, left_Part, this.lblFreeQuantity.Font);
				SizeF middleSizeF = Common.TextUtils.MeasureString(e.Graphics, middle_Part, Main.CurrentTheme.LargeNumberFont.NonResizableFont);
				SizeF rightSizeF = Common.TextUtils.MeasureString(e.Graphics, right_Part, this.lblFreeQuantity.Font);

				float totalWidthOfAll = leftSizeF.Width + 5 + middleSizeF.Width + 5 + rightSizeF.Width;

				// Clamped at 0, so text wider than the screen starts at the left edge instead of
				// at a negative x.
				float xWhereToStart = Math.Max(0, (this.Width - totalWidthOfAll) / 2.0f);

				RectangleF leftRect = new RectangleF(xWhereToStart, 0, leftSizeF.Width, this.lblFreeQuantity.Height);
				RectangleF middleRect = new RectangleF(leftRect.Right + 5, 0, middleSizeF.Width, this.lblFreeQuantity.Height);
				RectangleF rightRect = new RectangleF(middleRect.Right + 5, 0, rightSizeF.Width, this.lblFreeQuantity.Height);

				if (GlobalFlags.IsArabic)
				{
					leftRect = new RectangleF(this.lblFreeQuantity.Width - xWhereToStart - leftSizeF.Width, 0, leftSizeF.Width, this.lblFreeQuantity.Height);
					middleRect = new RectangleF(leftRect.X - middleSizeF.Width - 5, 0, middleSizeF.Width, this.lblFreeQuantity.Height);
					rightRect = new RectangleF(middleRect.X - rightSizeF.Width - 5, 0, rightSizeF.Width, this.lblFreeQuantity.Height);
				}

				StringFormat stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
			
				using (SolidBrush solidBrush = new SolidBrush(lblFreeQuantity.LabelForeColor))
				{
					Common.TextUtils.DrawString(e.Graphics, left_Part, this.lblFreeQuantity.Font, solidBrush, leftRect, stringFormat, false);
				}

				using (SolidBrush solidBrush = new SolidBrush(Main.CurrentTheme.TradeStation_BuyAndSell_Buy_PurchasePowerColor))
				{
					Common.TextUtils.DrawString(e.Graphics, middle_Part, Main.CurrentTheme.LargeNumberFont.NonResizableFont, solidBrush, middleRect, stringFormat, false);
				}

				using (SolidBrush solidBrush = new SolidBrush(lblFreeQuantity.LabelForeColor))
				{
					Common.TextUtils.DrawString(e.Graphics, right_Part, this.lblFreeQuantity.Font, solidBrush, rightRect, stringFormat, false);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Same three-run layout as lblFreeQuantity_Paint, showing the OrderQuantity value under
		/// the order-quantity caption.
		/// </summary>
		private void lblOrderQuantity_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string left_Part = "Order Quantity:".ArabizingFormText(115);

				string middle_Part = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(
				   m_tsBuySellProperties.OrderInfo.Symbol,
				   OrderQuantity,
				   FenvoVo.CustomReportsControl.FontType.ALL.ToString());

				string right_Part = "Shares".ArabizingFormText(52);

				SizeF leftSizeF = Common.TextUtils.MeasureString(e.Graphics, left_Part, this.lblOrderQuantity.Font);
				SizeF middleSizeF = Common.TextUtils.MeasureString(e.Graphics, middle_Part, Main.CurrentTheme.LargeNumberFont.NonResizableFont);
				SizeF rightSizeF = Common.TextUtils.MeasureString(e.Graphics, right_Part, this.lblOrderQuantity.Font);

				float totalWidthOfAll = leftSizeF.Width + 5 + middleSizeF.Width + 5 + rightSizeF.Width;

				float xWhereToStart = Math.Max(0, (this.Width - totalWidthOfAll) / 2.0f);

				RectangleF leftRect = new RectangleF(xWhereToStart, 0, leftSizeF.Width, this.lblOrderQuantity.Height);
				RectangleF middleRect = new RectangleF(leftRect.Right + 5, 0, middleSizeF.Width, this.lblOrderQuantity.Height);
				RectangleF rightRect = new RectangleF(middleRect.Right + 5, 0, rightSizeF.Width, this.lblOrderQuantity.Height);

				if (GlobalFlags.IsArabic)
				{
					leftRect = new RectangleF(this.lblOrderQuantity.Width - xWhereToStart - leftSizeF.Width, 0, leftSizeF.Width, this.lblOrderQuantity.Height);
					middleRect = new RectangleF(leftRect.X - middleSizeF.Width - 5, 0, middleSizeF.Width, this.lblOrderQuantity.Height);
					rightRect = new RectangleF(middleRect.X - rightSizeF.Width - 5, 0, rightSizeF.Width, this.lblOrderQuantity.Height);
				}

				StringFormat stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

				using (SolidBrush solidBrush = new SolidBrush(this.lblOrderQuantity.LabelForeColor))
				{
					Common.TextUtils.DrawString(e.Graphics, left_Part, this.lblOrderQuantity.Font, solidBrush, leftRect, stringFormat, false);
				}

				using (SolidBrush solidBrush = new SolidBrush(Main.CurrentTheme.TradeStation_BuyAndSell_Buy_PurchasePowerColor))
				{
					Common.TextUtils.DrawString(e.Graphics, middle_Part, Main.CurrentTheme.LargeNumberFont.NonResizableFont, solidBrush, middleRect, stringFormat, false);
				}

				using (SolidBrush solidBrush = new SolidBrush(this.lblOrderQuantity.LabelForeColor))
				{
					Common.TextUtils.DrawString(e.Graphics, right_Part, this.lblOrderQuantity.Font, solidBrush, rightRect, stringFormat, false);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Points the ticket at a new symbol. The old company info is looked up before OrderInfo
		/// changes, so the comparison below uses the previous symbol. Empty or unknown symbols
		/// leave everything unchanged. A new TradingRealTimeData replaces the previous symbol's
		/// quotes, and QuotesTopicService is told the subscription changed.
		/// </summary>
		private void UpdateRealTimeData(string newSymbol)
		{
			//Cancel Previous Subscription
			var oldCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.m_tsBuySellProperties.OrderInfo.FullSymbol);

			if (string.IsNullOrEmpty(newSymbol))
				return;

			//New One
			var newCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);
			if (newCompanyInfo == null)
				return;

			this.m_tsBuySellProperties.OrderInfo.AccountName = TradeStationService.Instance.InValidateAccountName(TradeStationService.Instance.LastUsedAccountName);

			this.m_tsBuySellProperties.OrderInfo.Symbol = newCompanyInfo.SymbolWithoutAbrv;

			this.tsBuyAndSellOrderDetails.RealTimeData = new TradingRealTimeData(newSymbol);
			// Outside edit mode, a change of symbol clears limit and stop so the next last-trade
			// quote reseeds them; an edited order keeps its prices.
			if (this.InEditMode == false)
			{
				if (oldCompanyInfo == null || oldCompanyInfo.Symbol != newCompanyInfo.Symbol)
				{
					this.m_tsBuySellProperties.OrderInfo.LimitPrice = 0;
					this.m_tsBuySellProperties.OrderInfo.StopPrice = 0;
				}
			}

			QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

			this.UpdateWindowTitle();
			this.RefreshPurchasePowerAndFreeQuantity(this.m_tsBuySellProperties.AccountName);
		}

		/// <summary>
		/// Copies the changed last, ask, bid and 52-week high and low values into the real-time
		/// data, and any of them marks the UI for refresh. Only a last-trade change seeds prices:
		/// limit, take-profit and stop-loss at or below zero, and a stop not above zero, take the
		/// default price or the offsets derived from it. The price selectors are then refilled and
		/// the form is rebuilt without resizing.
		/// </summary>
		private void HandleQuoteMessage(QuoteMessage update)
		{
			bool needToUpdateOrderValues = update.ChangedData.ContainsKey(TsBaseColumns.LASTTRADE.ToString());
			bool needUpdateUI = false;

			if (update.ChangedData.ContainsKey(TsBaseColumns.LASTTRADE.ToString()))
			{
				this.tsBuyAndSellOrderDetails.RealTimeData.LastTradePrice = update.ChangedData[TsBaseColumns.LASTTRADE.ToString()].FormattedValue;
				needUpdateUI = true;
			}

			if (update.ChangedData.ContainsKey(TsBaseColumns.ASK.ToString()))
			{
				this.tsBuyAndSellOrderDetails.RealTimeData.AskPrice = update.ChangedData[TsBaseColumns.ASK.ToString()].FormattedValue;
				needUpdateUI = true;
			}

			if (update.ChangedData.ContainsKey(TsBaseColumns.BID.ToString()))
			{
				this.tsBuyAndSellOrderDetails.RealTimeData.BidPrice = update.ChangedData[TsBaseColumns.BID.ToString()].FormattedValue;
				needUpdateUI = true;
			}

			if (update.ChangedData.ContainsKey(TsBaseColumns._52WEEKHI.ToString()))
			{
				this.tsBuyAndSellOrderDetails.RealTimeData.MaxPrice = (decimal)update.ChangedData[TsBaseColumns._52WEEKHI.ToString()].DoubleValue;
				this.tsBuyAndSellOrderDetails.RealTimeData.FormattedMaxPrice = update.ChangedData[TsBaseColumns._52WEEKHI.ToString()].FormattedValue;
				needUpdateUI = true;
			}

			if (update.ChangedData.ContainsKey(TsBaseColumns._52WEEKLO.ToString()))
			{
				this.tsBuyAndSellOrderDetails.RealTimeData.MinPrice = (decimal)update.ChangedData[TsBaseColumns._52WEEKLO.ToString()].DoubleValue;
				this.tsBuyAndSellOrderDetails.RealTimeData.FormattedMinPrice = update.ChangedData[TsBaseColumns._52WEEKLO.ToString()].FormattedValue;
				needUpdateUI = true;
			}

			//Update Any Non-Initialized Order Values If Needed
			double orderPrice = GetOrderDefaultPrice();

			if (needToUpdateOrderValues)
			{
				bool needToResetLimit = this.m_tsBuySellProperties.OrderInfo.LimitPrice <= 0;
				bool needToResetTakeProfit = (this.m_tsBuySellProperties.OrderInfo.TakeProfitPrice <= 0);
				bool needToResetStopLoss = (this.m_tsBuySellProperties.OrderInfo.StopLossPrice <= 0);

				if (needToResetLimit || needToResetTakeProfit || needToResetStopLoss)
				{
					if (needToResetLimit)
						this.m_tsBuySellProperties.OrderInfo.LimitPrice = orderPrice;

					if (needToResetTakeProfit)
						this.m_tsBuySellProperties.OrderInfo.TakeProfitPrice = UpdateTakeProfitValue(orderPrice);

					if (needToResetStopLoss)
						this.m_tsBuySellProperties.OrderInfo.StopLossPrice = UpdateStopLossValue(orderPrice);

					needUpdateUI = true;
				}

				// Written as !(x > 0), so a NaN stop price is also reseeded.
				if (!(this.m_tsBuySellProperties.OrderInfo.StopPrice > 0))
				{
					this.m_tsBuySellProperties.OrderInfo.StopPrice = orderPrice;
					needUpdateUI = true;
				}

				this.tsBuyAndSellOrderDetails.FillPriceSelectors(this.m_tsBuySellProperties.OrderInfo.FullSymbol);

				if (needUpdateUI)
					this.BuildUI(false);
			}

			// Runs for every quote that touched a tracked field, pushing the new data into the
			// header, the buy/sell panel and the order value text.
			if (needUpdateUI)
			{
				pnlCompanyInfo.UpdateData(tsBuyAndSellOrderDetails.RealTimeData);
				pnlBuySell.UpdateData(tsBuyAndSellOrderDetails.RealTimeData);
				tsBuyAndSellOrderDetails.UpdateOrderTextValue(this.m_tsBuySellProperties.OrderInfo, orderPrice);
			}
		}

		#endregion

		#region Form Events...

		/// <summary>
		/// A new ticket picks the last used account, loads quotes and builds; an edited order keeps
		/// the account passed to the constructor.
		/// </summary>
		private void frm_TradeStation_BuyAndSell_Load(object sender, EventArgs e)
		{
			if (this.InEditMode == false)
				this.SetOrderInfo();
		}

		/// <summary>
		/// Launch is over once the form is shown, so combo and dock-state changes rebuild from here
		/// on. Focus goes to the field for FocusedOrderType; for Stop it goes to the trailing-stop
		/// field on StopMarket orders and to the stop price otherwise.
		/// </summary>
		private void frm_TradeStation_BuyAndSell_Shown(object sender, EventArgs e)
		{
            m_ScreenLaunchInProgress = false;

			switch (this.FocusedOrderType)
			{
				case ChartOrderType.Limit:

					this.tsBuyAndSellOrderDetails.FocusOnLimit(this.m_tsBuySellProperties.OrderInfo.OrderType);
					break;

				case ChartOrderType.TakeProfit:
					this.tsBuyAndSellOrderDetails.FocusOnTakeProfit();
					break;

				case ChartOrderType.StopLoss:
					this.tsBuyAndSellOrderDetails.FocusOnStopLoss();
					break;

				case ChartOrderType.Stop:
					if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.StopMarket)
						this.tsBuyAndSellOrderDetails.FocusOnTrailingStop(this.m_tsBuySellProperties.OrderInfo.OrderType, this.m_tsBuySellProperties.OrderInfo.TrailingStopType);
					else
						this.tsBuyAndSellOrderDetails.FocusOnStop(this.m_tsBuySellProperties.OrderInfo.OrderType);
					break;
			}
		}

		/// <summary>
		/// Widths follow the container. With the vertical scrollbar visible, the buy/sell panel
		/// loses 17 pixels and the other controls 27; otherwise they lose 0 and 10. For example, a
		/// 267-wide container gives 250 and 240 with the scrollbar, or 267 and 257 without it. The
		/// send button copies the details panel's width.
		/// </summary>
		private void frm_TradeStation_BuyAndSell_Resize(object sender, EventArgs e)
		{
			this.pnlBuySell.Left = 0;

			if (this.pnlMainContainer.VerticalScroll.Visible)
			{
				this.pnlBuySell.Width = this.pnlMainContainer.Width - 17;
				this.cmb_Portfolio.Width = this.pnlMainContainer.Width - 27;
				this.PurchasePower.Width = this.pnlMainContainer.Width - 27;
				this.lblFreeQuantity.Width = this.pnlMainContainer.Width - 27;
				this.lblOrderQuantity.Width = this.pnlMainContainer.Width - 27;
				this.tsBuyAndSellOrderDetails.Width = this.pnlMainContainer.Width - 27;
			}
			else
			{
				this.pnlBuySell.Width = this.pnlMainContainer.Width;
				this.cmb_Portfolio.Width = this.pnlMainContainer.Width - 10;
				this.PurchasePower.Width = this.pnlMainContainer.Width - 10;
				this.lblFreeQuantity.Width = this.pnlMainContainer.Width - 10;
				this.lblOrderQuantity.Width = this.pnlMainContainer.Width - 10;
				this.tsBuyAndSellOrderDetails.Width = this.pnlMainContainer.Width - 10;
			}
			
			this.tsBuySellSendButton.Width = this.tsBuyAndSellOrderDetails.Width;
		}

		/// <summary>
		/// Rebuilds without resizing after a dock-state change, except during launch or while
		/// closing.
		/// </summary>
		private void OnDockStateChanged(object sender, EventArgs eventArgs)
		{
			if (this.m_ScreenLaunchInProgress || this.IsClosing)
				return;

			BuildUI(false);
		}
			
		/// <summary>
		/// Removes the two registrations made in the constructor.
		/// </summary>
		private void frm_TradeStation_BuyAndSell_Disposed(object sender, EventArgs e)
		{
			TradeStationService.Instance.UnRegisterBuyAndSellScreen(this);
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}

		#endregion

		#region Context Menu Integration...

		/// <summary>
		/// Refreshes the check images before the menu shows, and keep-open is enabled only for
		/// floating screens. Keep-open and no-confirmation show the check image when their flag is
		/// set and also whenever the screen is not floating; advanced options shows it only from
		/// its flag.
		/// </summary>
		private void AutoHideToolBar_Settings_BeforeShow(object sender, EventArgs e)
		{
			this.fcsi_keepWindowOpened.Enabled = this.IsFloat;
			this.fcsi_keepWindowOpened.ItemImage = (this.m_tsBuySellProperties.KeepWindowOpenedAfterSendingOrder || IsFloat == false) ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
			this.fcsi_keepWindowOpened.ItemHoverImage = this.fcsi_keepWindowOpened.ItemImage;

			this.fcsi_withNoConfirmation.ItemImage = (this.m_tsBuySellProperties.WithNoConfirmationOrder || IsFloat == false) ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
			this.fcsi_withNoConfirmation.ItemHoverImage = this.fcsi_withNoConfirmation.ItemImage;

			this.fcsi_showAdvancedOptions.ItemImage = this.m_tsBuySellProperties.ShowAdvancedOptions ? Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
			this.fcsi_showAdvancedOptions.ItemHoverImage = this.fcsi_showAdvancedOptions.ItemImage;
		}

		/// <summary>
		/// Only toggles the flag; it is read when a submit succeeds, so no rebuild is needed.
		/// </summary>
		private void AutoHideItem_KeepWindowOpened_Click(object sender, EventArgs e)
		{
			this.m_tsBuySellProperties.KeepWindowOpenedAfterSendingOrder = !this.m_tsBuySellProperties.KeepWindowOpenedAfterSendingOrder;
		}

		/// <summary>
		/// Toggles the flag and rebuilds so the send button receives the new value; btnSend_Click
		/// reads the flag from the properties directly.
		/// </summary>
		private void AutoHideItem_WithNoConfirmationOrder_Click(object sender, EventArgs e)
		{
			this.m_tsBuySellProperties.WithNoConfirmationOrder = !this.m_tsBuySellProperties.WithNoConfirmationOrder;
			this.BuildUI(true);
		}

		private void AutoHideItem_ShowAdvancedOptions_Click(object sender, EventArgs e)
		{
			this.m_tsBuySellProperties.ShowAdvancedOptions = !this.m_tsBuySellProperties.ShowAdvancedOptions;
			this.BuildUI(true);
		}

		/// <summary>
		/// The dialog edits a clone, so cancelling leaves this screen untouched. On OK the three
		/// option flags are applied here. If the user chose to apply to defaults, a further clone
		/// is written as the stored default.
		/// </summary>
		private void AutoHideItem_Properties_Click(object sender, EventArgs e)
		{
			TradeStationBuySellPropertiesDialog frm_TSBuySellProperties = new TradeStationBuySellPropertiesDialog((TradeStationBuySellProperties)clsPropertiesReadWrite.CloneProperties(this.m_tsBuySellProperties), IsFloat);
			frm_TSBuySellProperties.StartPosition = FormStartPosition.CenterParent;
			if (frm_TSBuySellProperties.ShowDialog(this) == DialogResult.OK)
			{
				var LoadedProperties = frm_TSBuySellProperties.Properties;
				this.LoadDefault(LoadedProperties);

				if (frm_TSBuySellProperties.ApplyProperties == ApplyPropertiesTo.DefaultProperties)
				{
					clsProperties CloneProperies = clsPropertiesReadWrite.CloneProperties(LoadedProperties);
					clsPropertiesReadWrite.WriteDefaultProperties(ref CloneProperies);
				}
			}
		}

		/// <summary>
		/// Copies only the confirmation, keep-open and advanced-options flags; account, order and
		/// layout stay as they are. PropertiesChanged uses this as well.
		/// </summary>
		private void LoadDefault(TradeStationBuySellProperties lProperties)
		{
			this.m_tsBuySellProperties.WithNoConfirmationOrder = lProperties.WithNoConfirmationOrder;
			this.m_tsBuySellProperties.KeepWindowOpenedAfterSendingOrder = lProperties.KeepWindowOpenedAfterSendingOrder;
			this.m_tsBuySellProperties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;

			this.BuildUI(true);
		}

		private void TBI_Item_selected(CompanyRowInfo company)
		{
			this.UpdateAutoLinkScreen(company.Symbol);
		}

		#endregion

		#region TradeStation Integration...

		/// <summary>
		/// Re-reads the account from the service's last used account name passed through
		/// InValidateAccountName. It then refreshes purchase power and free quantity, re-subscribes
		/// quotes for the current symbol and rebuilds with resizing. UpdateRealTimeData refreshes
		/// the numbers again after the subscription changes.
		/// </summary>
		private void SetOrderInfo()
		{
			this.m_tsBuySellProperties.AccountName = TradeStationService.Instance.InValidateAccountName(TradeStationService.Instance.LastUsedAccountName);

			this.RefreshPurchasePowerAndFreeQuantity(this.m_tsBuySellProperties.AccountName);
			this.UpdateRealTimeData(this.m_tsBuySellProperties.OrderInfo.FullSymbol);
			this.BuildUI(true);
		}

		/// <summary>
		/// Called when accounts change: the current account is passed through InValidateAccountName
		/// again and the numbers are reloaded, but the layout is not rebuilt.
		/// </summary>
		public void AccountsRefreshed()
		{
			this.m_tsBuySellProperties.AccountName = TradeStationService.Instance.InValidateAccountName(this.m_tsBuySellProperties.AccountName);
			this.RefreshPurchasePowerAndFreeQuantity(this.m_tsBuySellProperties.AccountName);
		}

		public void AvailableExchangesChanged()
		{
			this.tsBuyAndSellOrderDetails.FillRouting(null);
		}

		/// <summary>
		/// Ignored when no account is selected or when the account argument differs from this
		/// ticket's account. Free quantity is read from the service and copied into OrderQuantity.
		/// In edit mode, the order's remaining quantity is added to free quantity and the order's
		/// total value to purchase power; for example, power 1000 and an order worth 300 show 1300.
		/// </summary>
		private void RefreshPurchasePowerAndFreeQuantity(string accountName)
		{
			if (string.IsNullOrEmpty(this.m_tsBuySellProperties.AccountName))
				return;

			if (this.m_tsBuySellProperties.AccountName != accountName)
				return;

            TradeStationService.Instance.Accounts.GetPositionInfoBySymbol(accountName, this.m_tsBuySellProperties.OrderInfo.FullSymbol);
            int FreeQuantity = TradeStationService.Instance.Accounts.GetFreeQuantity(accountName, this.m_tsBuySellProperties.OrderInfo.FullSymbol);

            this.FreeQuantity = FreeQuantity;
			this.OrderQuantity = this.FreeQuantity;

			double purchasePower = TradeStationService.Instance.Accounts.GetPurchasePower(accountName);
			if (this.InEditMode)
			{
				this.FreeQuantity = this.FreeQuantity + TradeStationService.Instance.Accounts.GetReminigQuantity(accountName, this.m_tsBuySellProperties.OrderInfo.OrderId);
				purchasePower = purchasePower + GetOrderTotalValue();
			}

			// The purchase-power control is repainted only when its account or value actually
			// changed; the free-quantity label is repainted on every call.
			bool needUpdateUI = (this.PurchasePower.AccountName != accountName) || (this.PurchasePower.PowerValue.Equals(purchasePower) == false);
			this.PurchasePower.AccountName = accountName;
			this.PurchasePower.PowerValue = purchasePower;

			if(needUpdateUI)
				this.PurchasePower.Refresh();

			this.lblFreeQuantity.Refresh();
		}

		/// <summary>
		/// Clicking buy or sell on the action panel always starts from a Limit order before
		/// ChangeOrderAction adjusts the type for the new side.
		/// </summary>
		private void pnlBuySell_OrderActionChanged(object sender, EventArgs eventArgs)
		{
			this.m_tsBuySellProperties.OrderInfo.OrderType = TradeStationOrderType.Limit;
			this.ChangeOrderAction(((TradeStationBuyAndSellPriceControl)sender).OrderInfo.TradeAction);
		}

		// This is called after the user clicks the [send] button...
		private void btnSend_Click(object sender, EventArgs e)
		{
            // New orders go through the confirmation dialog unless WithNoConfirmationOrder is set;
            // in that case they are submitted directly with a newly generated GUID as the confirm
            // id. Orders the service does not treat as new are updated instead.
            ServerLogger.Instance.LogAction(ServerLogMessageType.TS_BuyAndSell_Send, "", "");

			if (TradeStationService.Instance.IsNewOrder(this.m_tsBuySellProperties.OrderInfo))
			{
				if (this.m_tsBuySellProperties.WithNoConfirmationOrder)
					this.ConfirmOrder(Guid.NewGuid().ToString());
				else
					this.PreConfirmOrder();
			}
			else
			{
				this.UpdateOrder();
			}
		}

		/// <summary>
		/// Set on the first KeyDown and cleared on KeyUp, so holding Enter, whose auto-repeat
		/// raises KeyDown again, sends only once. Any other held key also blocks Enter until that
		/// key is released.
		/// </summary>
		private bool m_KeyUpFired;
		private void frm_TradeStation_BuyAndSell_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.m_KeyUpFired)
				return;

			this.m_KeyUpFired = true;

			if (e.KeyCode == Keys.Return)
			{
				// Enter does nothing while the search box has focus, while a send is in progress
				// and the send button is disabled, or while the unsupported-company warning is
				// shown.
				if (this.ctrl_AutoCompleteTextBox.ContainsFocus || !this.tsBuySellSendButton.Enabled)		//Autocomplete fires the search
					return;

				if (this.cntrl_WarningMessage.Visible)
					return;

				btnSend_Click(null, null);
			}
		}

		
		private void frm_TradeStation_BuyAndSell_KeyUp(object sender, KeyEventArgs e)
		{
			this.m_KeyUpFired = false;
		}


		/// <summary>
		/// Edit-mode close button; the owner does the closing through CloseRequested.
		/// </summary>
		private void btnCloseWindow_Click(object sender, EventArgs e)
		{
			if(CloseRequested != null)
				CloseRequested(this, null);
		}

		#endregion

		#endregion

		#region ITradeStationScreen Members...

		/// <summary>
		/// Closes according to how the screen is hosted. Edit mode asks the owner through
		/// CloseRequested, a floating screen closes its float window (the parent's parent), and a
		/// docked screen closes through its dock handler. Nothing happens once the handle is gone
		/// or the form is disposed.
		/// </summary>
		public void CloseScreen()
		{
			if (!this.IsHandleCreated || this.IsDisposed)
				return;

			if (InEditMode)
			{
				if (CloseRequested != null)
					CloseRequested(this, null);
			}
			else if (this.IsFloat)
			{
				FloatWindow fw = (FloatWindow)this.Parent.Parent;
				fw.Close();
			}
			else
			{
				this.DockHandler.Close();
			}
		}

		/// <summary>
		/// Sets the no-confirmation flag on this screen's properties; this method only ever sets it
		/// to true.
		/// </summary>
		public void ConfirmationOrderStateChanged()
		{
			this.m_tsBuySellProperties.WithNoConfirmationOrder = true;
		}

		public void PropertiesChanged(TradeStationBuySellProperties updatedProperties)
		{
			this.LoadDefault(updatedProperties);
		}

		#endregion

		#region OverRides...

		/// <summary>
		/// Tab and Shift+Tab cycle through the list from GetCurrentControlsByOrder instead of the
		/// standard tab order, and every other key goes to the base class. If none of those
		/// controls has focus, the quantity field is focused first and the cycle continues from it.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Shift | Keys.Tab))
			{
				System.Windows.Forms.Control currentControl = GetFocusedControl();
				if (currentControl == null)
				{
					//Set focus to the default control if the focus is not on any control
					tsBuyAndSellOrderDetails.FocusOnQuantity(this.m_tsBuySellProperties.OrderInfo.OrderType);
					currentControl = GetFocusedControl();
				}
				SetFocusToControl(currentControl, true);
				return true;
			}
			else if (keyData == Keys.Tab)
			{
				System.Windows.Forms.Control currentControl = GetFocusedControl();
				if (currentControl == null)
				{
					//Set focus to the default control if the focus is not on any control
					tsBuyAndSellOrderDetails.FocusOnQuantity(this.m_tsBuySellProperties.OrderInfo.OrderType);
					currentControl = GetFocusedControl();
				}
				SetFocusToControl(currentControl, false);
				return true;
			}
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		/// <summary>
		/// Returns the first listed control whose Focused is true, or null. Focused is true only on
		/// the control that holds focus itself, not on its parents.
		/// </summary>
		private Control GetFocusedControl()
		{
			//order by tab index
			var controlOrder = GetCurrentControlsByOrder();

			foreach (var currentControl in controlOrder)
			{
				if (currentControl.Focused)
				{
					return currentControl;
				}
			}
			return null;
		}

		/// <summary>
		/// Cycle order: the symbol search box, then the fields the details control returns in its
		/// order, then the send button. The list is built fresh on each call.
		/// </summary>
		private List<Control> GetCurrentControlsByOrder()
		{
			List<Control> controlOrder = new List<Control>();
			controlOrder.Add(this.ctrl_AutoCompleteTextBox);

			controlOrder.AddRange(this.tsBuyAndSellOrderDetails.GetCurrentControlsByOrder());
			controlOrder.Add(this.tsBuySellSendButton);

			return controlOrder;
		}

		/// <summary>
		/// Moves one step and wraps: past the send button goes back to the search box, and before
		/// the search box goes to the send button. A control not in the list has index -1, so Tab
		/// lands on the first entry and Shift+Tab, at -2, on the last. Numeric fields get their
		/// text selected so typing replaces it.
		/// </summary>
		private void SetFocusToControl(Control currentFocusedControl, bool lookBacwWard)
		{
			var controlOrder = GetCurrentControlsByOrder();

			int indexOfcurrentControl = controlOrder.IndexOf(currentFocusedControl);
			if (lookBacwWard)
				indexOfcurrentControl--;
			else
				indexOfcurrentControl++;
	
			if (indexOfcurrentControl < 0)
			{
				indexOfcurrentControl = controlOrder.Count - 1;
			}
			else if (indexOfcurrentControl >= controlOrder.Count)
			{
				indexOfcurrentControl = 0;
			}

			Control newFocusControl = controlOrder[indexOfcurrentControl];			
			newFocusControl.Focus();

			if (newFocusControl is CustomNumericUpDown)
			{
				((CustomNumericUpDown)newFocusControl).SelectAllText();
			}

			if (newFocusControl is TickerChartLive.Views.Controls.Trading.Common.CustomPriceSelectorControl)
			{
				((TickerChartLive.Views.Controls.Trading.Common.CustomPriceSelectorControl)(newFocusControl)).numPriceSelector.SelectAllText();
			}
		}

		#endregion

		#region Quantity Calculator...
		/// <summary>
		/// Opens the quantity calculator with the current price, the ticket's account and the
		/// displayed purchase power; the account is copied into OrderInfo first. A chosen quantity
		/// replaces the order's quantity, and the form rebuilds either way.
		/// </summary>
		private void FireOpenQuantityCalculatorRequested()
		{
            ServerLogger.Instance.LogAction(ServerLogMessageType.TS_BuyAndSell_CalcQuantity, "", "");

		
			double price = this.tsBuyAndSellOrderDetails.GetPrice(this.m_tsBuySellProperties.OrderInfo, GetOrderDefaultPrice());

			this.m_tsBuySellProperties.OrderInfo.AccountName = this.m_tsBuySellProperties.AccountName;			
			TradeStationQuantityCalcDialog frm = new TradeStationQuantityCalcDialog(this.m_tsBuySellProperties.OrderInfo.FullSymbol, this.m_tsBuySellProperties.OrderInfo.AccountName, this.PurchasePower.PowerValue, price);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				this.m_tsBuySellProperties.OrderInfo.Quantity = frm.SelectedQuantity;
			}

			this.BuildUI(false);
		}

		/// <summary>
		/// Each handler from here copies one value from the details control into OrderInfo and
		/// rebuilds. Duration, advanced-options, trailing-stop-type and order-type changes rebuild
		/// with resizing; plain value edits rebuild without it.
		/// </summary>
		private void DurationGoodTillDateChanged(DateTime duration)
		{
			this.m_tsBuySellProperties.OrderInfo.GTDDate = duration;
			this.BuildUI(false);
		}

		private void DurationChanged(TradeStationAddOrderDuration duration)
		{
			this.m_tsBuySellProperties.OrderInfo.Duration = duration;
			this.BuildUI(true);
		}

		private void RoutingChanged(string routing)
		{
			this.m_tsBuySellProperties.OrderInfo.Route = routing;
			this.BuildUI(false);
		}

		private void StopLossPriceChanged(decimal stopLossPrice)
		{
			this.m_tsBuySellProperties.OrderInfo.StopLossPrice = (double)stopLossPrice;
			this.BuildUI(false);
		}

		private void TakeProfitPriceChanged(decimal takeProfitPrice)
		{
			this.m_tsBuySellProperties.OrderInfo.TakeProfitPrice = (double)takeProfitPrice;
			this.BuildUI(false);
		}

		private void StopLossPriceCheckedChanged(bool ischecked)
		{
			this.m_tsBuySellProperties.OrderInfo.UseStopLoss = ischecked;
			this.BuildUI(false);
		}

		private void TakeProfitPriceCheckedChanged(bool ischecked)
		{
			this.m_tsBuySellProperties.OrderInfo.UseTakeProfit = ischecked;
			this.BuildUI(false);
		}

		private void FireHideAdvancedOptions()
		{
			this.m_tsBuySellProperties.ShowAdvancedOptions = false;
			this.BuildUI(true);
		}

		private void FireShowAdvancedOptions()
		{
			this.m_tsBuySellProperties.ShowAdvancedOptions = true;
			this.BuildUI(true);
		}

		/// <summary>
		/// Choosing an amount or percentage trailing stop forces StopMarket, the only type for
		/// which IsValidOrderInfo checks trailing values; None leaves the order type unchanged.
		/// </summary>
		private void TrailingStopTypeChanged(TradeStationTrailingStop tradeStationTrailingStop)
		{
			this.m_tsBuySellProperties.OrderInfo.TrailingStopType = tradeStationTrailingStop;
			switch (this.m_tsBuySellProperties.OrderInfo.TrailingStopType)
			{
				case TradeStationTrailingStop.Amount:
				case TradeStationTrailingStop.Percentage:
					this.m_tsBuySellProperties.OrderInfo.OrderType = TradeStationOrderType.StopMarket;
					break;
			}
			this.BuildUI(true);
		}

		private void TrailingStopPercentValueChanged(decimal trailingStopPercent)
		{
			this.m_tsBuySellProperties.OrderInfo.TrailingStopPercent = (double)trailingStopPercent;
			this.BuildUI(false);
		}

		private void TrailingStopAmountValueChanged(decimal trailingStopAmount)
		{
			this.m_tsBuySellProperties.OrderInfo.TrailingStopAmount = (double)trailingStopAmount;
			this.BuildUI(false);
		}

		private void StopPriceSelectorValueChanged(decimal stop)
		{
			this.m_tsBuySellProperties.OrderInfo.StopPrice = (double)stop;
			this.BuildUI(false);
		}

		/// <summary>
		/// For Limit orders, take-profit and stop-loss follow each limit edit and overwrite any
		/// manual values; for example, a Buy limit of 40 sets 44 and 38. Other types keep their
		/// protective prices.
		/// </summary>
		private void LimitPriceSelectorValueChanged(decimal limit)
		{
			this.m_tsBuySellProperties.OrderInfo.LimitPrice = (double)limit;
			if (this.m_tsBuySellProperties.OrderInfo.OrderType == TradeStationOrderType.Limit)
			{
				this.m_tsBuySellProperties.OrderInfo.TakeProfitPrice = UpdateTakeProfitValue(this.m_tsBuySellProperties.OrderInfo.LimitPrice);
				this.m_tsBuySellProperties.OrderInfo.StopLossPrice = UpdateStopLossValue(this.m_tsBuySellProperties.OrderInfo.LimitPrice);
			}
			this.BuildUI(false);
		}

		/// <summary>
		/// An unchanged quantity returns early and skips the rebuild.
		/// </summary>
		private void NumQuantityValueChanged(int quantity)
		{
			if (this.m_tsBuySellProperties.OrderInfo.Quantity == quantity)
				return;

			this.m_tsBuySellProperties.OrderInfo.Quantity = quantity;
			this.BuildUI(false);
		}

		private void OrderTypeChanged(TradeStationOrderType ordertype)
		{
			this.m_tsBuySellProperties.OrderInfo.OrderType = ordertype;
			this.BuildUI(true);
		}

		#endregion

		#region ComboBox Management

		/// <summary>
		/// Lists every account by name, used as both text and value. The saved account is selected
		/// if present; otherwise the first account is selected and becomes the ticket's account.
		/// With no accounts, the account name is left as it was, and failures are logged rather
		/// than thrown.
		/// </summary>
		public void FillPortfolios()
		{
			try
			{
				this.cmb_Portfolio.Items.Clear();
				ExtendedComboBoxItem defaultSelectedItem = null;
				foreach (TradeStationAccountInfo accountInfo in TradeStationService.Instance.Accounts.ListAccounts)
				{
					ExtendedComboBoxItem cmbBoxItem = new ExtendedComboBoxItem(accountInfo.Name, accountInfo.Name);

					this.cmb_Portfolio.Items.Add(cmbBoxItem);
					if (this.m_tsBuySellProperties.AccountName == accountInfo.Name)
						defaultSelectedItem = cmbBoxItem;
				}

				if (defaultSelectedItem != null)
					this.cmb_Portfolio.SelectedItem = defaultSelectedItem;
				else if (cmb_Portfolio.Items.Count > 0)
				{
					this.cmb_Portfolio.SelectedIndex = 0;
					var selectedItem = (ExtendedComboBoxItem)this.cmb_Portfolio.Items[0];
					this.m_tsBuySellProperties.AccountName = selectedItem.ItemValue;
				}
			}
			catch (Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Stores the chosen account on both the properties and the order, and records it as the
		/// application's last used account. After launch, SetOrderInfo then rebuilds for it; before
		/// launch completes, only the values are stored.
		/// </summary>
		private void comboPortfolio_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.m_tsBuySellProperties.AccountName = ((ExtendedComboBoxItem)this.cmb_Portfolio.SelectedItem).ItemValue;
			this.m_tsBuySellProperties.OrderInfo.AccountName = m_tsBuySellProperties.AccountName;


			ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.LastUsedAccountName = this.m_tsBuySellProperties.AccountName;

			if (m_ScreenLaunchInProgress == false)
				this.SetOrderInfo();
		}

		#endregion

		#region IQuotesSubscriber Members

		/// <summary>
		/// Requests quotes only for a full symbol that yields a market abbreviation; otherwise it
		/// returns an empty set.
		/// </summary>
		public HashSet<string> QuoteSymbols()
		{
			if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(this.m_tsBuySellProperties.OrderInfo.FullSymbol)))
			{
				HashSet<string> retVal = new HashSet<string>();
				retVal.Add(this.m_tsBuySellProperties.OrderInfo.FullSymbol);
				return retVal;
			}
			return new HashSet<string>();
		}


		/// <summary>
		/// Columns requested for the symbol; HandleQuoteMessage reads last trade, ask, bid and the
		/// 52-week high and low from them.
		/// </summary>
		public HashSet<string> QuoteRealTimeColumns()
		{
			HashSet<string> retVal = new HashSet<string>();
			retVal.Add(TsBaseColumns.BID.ToString());
			retVal.Add(TsBaseColumns.LASTTRADE.ToString());
			retVal.Add(TsBaseColumns.NAME.ToString());
			retVal.Add(TsBaseColumns.OPEN.ToString());
			retVal.Add(TsBaseColumns.ASK.ToString());
			retVal.Add(TsBaseColumns.SYMBOL.ToString());
			retVal.Add(TsBaseColumns._52WEEKHI.ToString());
			retVal.Add(TsBaseColumns.PREVCLOSE.ToString());
			retVal.Add(TsBaseColumns._52WEEKLO.ToString());
			retVal.Add(TsBaseColumns.TIME.ToString());
			return retVal;
		}


		/// <summary>
		/// All instances share the type name as their filter id.
		/// </summary>
		public string QuoteFilterID()
		{
			return this.GetType().ToString();
		}

		/// <summary>
		/// Drops updates after disposal or before the handle exists, skips messages without company
		/// info, and handles only those whose symbol equals this ticket's full symbol.
		/// </summary>
		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			if (this.IsDisposed || !this.IsHandleCreated)
				return;

			foreach (QuoteMessage update in updates)
			{
				if (update.CompanyInfo == null)
					continue;

				if (update.CompanyInfo.Symbol == this.m_tsBuySellProperties.OrderInfo.FullSymbol)
				{
					this.HandleQuoteMessage(update);
				}
			}
		}

		#endregion
	}
}
