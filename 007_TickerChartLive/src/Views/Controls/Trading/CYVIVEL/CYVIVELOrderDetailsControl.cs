/*
 * Builds and runs the order-details panel of the buy/sell screen: it stacks portfolio,
 * purchase-power or free-quantity, quantity, order-type, price, order-value, advanced-toggle,
 * validity and disclosed-quantity rows, then keeps their positions, visibility and colours in step
 * with the current order properties. The owner calls SetProperties or UpdateUI to supply a
 * clsCYVIVELBuySellProperties object; UpdateControlsLocation, UpdateControlsVisibility, the paint
 * handlers and SetOrderInfo all read that shared object, so it must be set before they run. User
 * edits in the child controls come back out through this panel's public events, which relay each
 * child event. Horizontal placement is done separately in the Resize handler, which mirrors every
 * row for right-to-left layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Screens.Trading.CYVIVEL;
using TickerChartLive_Properties;
using ObtaRia;
using Common;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
	public partial class CYVIVELOrderDetailsControl : System.Windows.Forms.Panel
	{

		#region "Events "

		/// <summary>
		/// Raised whenever the price selector's value changes; the child control is passed on as
		/// sender.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs> PriceChanged;
		public event EventHandler<ValueChangedEventArgs> QuantityChanged;
		public event EventHandler<ValueChangedEventArgs> DisclosedQuantityChanged;
		public event EventHandler PortfolioChanged;
		/// <summary>
		/// Raised with the price selector's current value, the selector itself and the bounds it
		/// reported, so the owner can place a tooltip over it.
		/// </summary>
		public event PriceToolTipEventHandler PriceToolTipRequested;
		/// <summary>
		/// Shares the tooltip delegate shape, but carries the quantity selector's value and control
		/// rather than the price.
		/// </summary>
		public event PriceToolTipEventHandler CalculatorClicked;
		public event EventHandler<ItemValueChangedEventArgs<CYVIVELOrderPriceType>> OrderTypeChanged;
		public event EventHandler<ItemValueChangedEventArgs<CYVIVELTimeParameterType>> OrderValidityChanged;
        /// <summary>
        /// Relays the validity control's expiry-date change without extra data; readers get the new
        /// date from OrderExpirationDate.
        /// </summary>
        public event EventHandler OrderValidityExpiryDateChanged;
		public event EventHandler ShowAdvanceOptionsClicked;
		public event EventHandler HideAdvanceOptionsClicked;

		#endregion

		#region "Properties"

		/// <summary>
		/// Read straight from the validity control, so the result reflects whatever
		/// FillExpirationTypes or the user selected last.
		/// </summary>
		public CYVIVELTimeParameterType OrderValidity
		{
			get { return orderValidityControl.ValidtyType; }
		}

		public DateTime OrderExpirationDate
		{
			get { return orderValidityControl.ExpirationDate; }
		}

		public CYVIVELOrderPriceType OrderType
		{
			get { return orderTypeControl.OrderType; }
		}

		/// <summary>
		/// Currency text drawn at the right end of the purchase-power row; setting it does not
		/// repaint, so callers invalidate through UpdatePurchasePower.
		/// </summary>
		private string powerCurrency = "";
		public string PowerCurrency
		{
			get
			{
				return powerCurrency;
			}
			set
			{
				powerCurrency = value;
			}
		}
		/// <summary>
		/// Minus one acts as the "no value yet" mark: UpdateControlsVisibility shows the
		/// purchase-power row only when the value is above minus one and the order is a buy.
		/// </summary>
		private decimal powerValue = decimal.MinusOne;
		public decimal PowerValue
		{
			get
			{
				return powerValue;
			}
			set
			{
				// Only stores the value; the label repaints on the next UpdatePurchasePower or
				// other invalidation.
				powerValue = value;
			}
		}

		public string SelectedPortfolio
		{
			get { return orderPortfolioControl.SelectedPortfolio; }
			set { orderPortfolioControl.SelectedPortfolio = value; }
		}

		public int NumOfPortfolios
		{
			get { return orderPortfolioControl.PortfoliosCount; }
		}

		public decimal OrderPriceStep
		{
			get { return orderPriceSelectorControl.Step; }
		}

		public decimal OrderPrice
		{
			get { return orderPriceSelectorControl.NumValue; }
		}

		/// <summary>
		/// Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
		/// even neighbour, so a selector value of 2.5 reads as 2 and 3.5 as 4.
		/// </summary>
		public int SelectedQuantity
		{
			// Any fractional part in the selector is rounded here rather than truncated.
			get { return Convert.ToInt32(orderQuantitySelectorControl.NumValue); }
		}

		public int DisclosedSelectedQuantity
		{
			get { return Convert.ToInt32(orderDisclosedQuantityControl.NumValue); }
		}

		public bool DisclosedQuantityVisibility
		{
			get { return orderDisclosedQuantityControl.Visible; }
		}

		/// <summary>
		/// Free quantity shown in the available-quantity row of sell orders and copied into the
		/// quantity selector on double-click.
		/// </summary>
		private decimal freeQuantity = decimal.Zero;
		public decimal FreeQuantity
		{
			get
			{
				return freeQuantity;
			}
			// Setting the free quantity also refreshes the calculator button for the screen's
			// current sign and repaints the label, so the new figure shows at once.
			set
			{
                freeQuantity = value;

               // Reads the sign from the parent screen's properties rather than the stored
               // buySellProperties, so it works even before SetProperties has been called.
               ShowHideCalculatorButton(parentScreen.BuySellProperties.OrderSignType);
					lblAvailableQuantity.Invalidate();
			}
		}
		#endregion

		#region "Definaitions"

		/// <summary>
		/// Signature shared by the tooltip and calculator events: the value to show, the control it
		/// belongs to, and a rectangle reported by that control.
		/// </summary>
		public delegate void PriceToolTipEventHandler(decimal price, Control parent, Rectangle releativeBound);

		#endregion

		/// <summary>
		/// Theme colours for the buy and sell states, read once in the constructor;
		/// UpdateControlsBackColor paints the rows with one of them.
		/// </summary>
		private System.Drawing.Color buyBackColor;
		private System.Drawing.Color sellBackColor;
		/// <summary>
		/// Fixed at construction: Edit when the parent screen is in edit mode, otherwise New. It
		/// decides whether the advanced-options buttons are ever shown.
		/// </summary>
		private CYVIVELOrderDetailsType detailsType ;
		private CYVIVELBuyAndSellScreen parentScreen;

		private OrderPortfolioControl orderPortfolioControl;
		private OrderQuantitySelectorControl orderQuantitySelectorControl;
		private OrderPriceSelectorControl orderPriceSelectorControl;
		private OrderMarketPriceControl orderMarketPriceControl;
		private OrderTypeControl<CYVIVELOrderPriceType> orderTypeControl;
		private OrderValidityControl<CYVIVELTimeParameterType> orderValidityControl;
		private OrderDisclosedQuantitySelectorControl orderDisclosedQuantityControl;
		private CustomTextBox txtOrderValue;
		private CustomLabel lblPurchasePower;
		private CustomLabel lblAvailableQuantity;
		private CustomTextButton btnShowAdvancedOptions;
		private CustomTextButton btnHideAdvancedOptions;
		private CustomLoadingPanel loadingPanel;
		/// <summary>
		/// Shared order state; null until SetProperties or UpdateUI supplies it.
		/// </summary>
		private clsCYVIVELBuySellProperties buySellProperties;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The edit/new mode and the parent screen must be captured before InitDesigner, and
		/// SetOrderTypeItems must run after it because the order-type control is created there.
		/// </summary>
		public CYVIVELOrderDetailsControl(CYVIVELBuyAndSellScreen parentForm)
		{
			CYVIVELOrderDetailsType modeToSet = parentForm.InEditMode ? CYVIVELOrderDetailsType.Edit : CYVIVELOrderDetailsType.New;
			detailsType = modeToSet;
			parentScreen = parentForm;

			buyBackColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
			sellBackColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor;

			// InitializeComponent sets a default size of 285 by 600, which InitDesigner then
			// overrides in height.
			InitializeComponent();
			InitDesigner();
			SetOrderTypeItems(parentForm.OrderInfo.OrderPriceType);
			// The Resize handler is attached last, so the layout done in InitDesigner is not
			// disturbed by a resize event before all children exist.
			this.Resize += this.CYVIVELOrderDetailsControl_Resize;
		}

		/// <summary>
		/// Creates every child control, wires its events, and stacks them vertically from y = 5,
		/// adding each row's height plus a gap of 1 or 10 pixels; rows that share a line get the
		/// same Top.
		/// </summary>
		private void InitDesigner()
		{
			orderPortfolioControl = new OrderPortfolioControl();
			orderValidityControl = new OrderValidityControl<CYVIVELTimeParameterType>();
			orderTypeControl = new OrderTypeControl<CYVIVELOrderPriceType>();
			orderDisclosedQuantityControl =new OrderDisclosedQuantitySelectorControl();
			orderPriceSelectorControl =new OrderPriceSelectorControl();
			orderQuantitySelectorControl =new OrderQuantitySelectorControl();
			orderMarketPriceControl = new OrderMarketPriceControl();
			txtOrderValue = new CustomTextBox();
			lblPurchasePower = new CustomLabel();
			lblAvailableQuantity = new CustomLabel();
			btnShowAdvancedOptions = new CustomTextButton();
			btnHideAdvancedOptions = new CustomTextButton();
			loadingPanel = new CustomLoadingPanel();

			// Running top coordinate; each row is placed at it and then it is advanced past that
			// row.
			int yLocation = 5;

			orderPortfolioControl.Top = yLocation;
			orderPortfolioControl.Height = 32;
			orderPortfolioControl.PortfolioChanged += ComboPortfolio_PortfolioChanged;

			// Portfolio row is 32 high, so with the 10-pixel gap the next row starts at 5 + 32 +
			// 10 = 47.
			yLocation += orderPortfolioControl.Height + 10;

			lblPurchasePower.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			// Purchase power and available quantity occupy the same slot; UpdateControlsVisibility
			// shows only one of them, depending on whether the order is a buy.
			lblPurchasePower.Top = yLocation;
			lblPurchasePower.NonResizableFont = true;
			lblPurchasePower.MinimumSize = new System.Drawing.Size(250, 35);
			lblPurchasePower.TextAlign = ContentAlignment.MiddleLeft;
			lblPurchasePower.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
			lblPurchasePower.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
				// Text is drawn in the Paint handler rather than through the Text property, so the
				// caption, amount and currency can be placed separately.
				lblPurchasePower.Paint += lblPurchasePower_Paint;

			lblAvailableQuantity.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			lblAvailableQuantity.Top = yLocation;
			lblAvailableQuantity.NonResizableFont = true;
			lblAvailableQuantity.MinimumSize = new System.Drawing.Size(250, 35);
			lblAvailableQuantity.TextAlign = ContentAlignment.MiddleLeft;
			lblAvailableQuantity.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
			lblAvailableQuantity.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
				// Double-clicking the free quantity copies it into the quantity selector.
				lblAvailableQuantity.MouseDoubleClick += LblAvailableQuantity_MouseDoubleClick;
				lblAvailableQuantity.Paint += lblAvailableQuantity_Paint;

			yLocation += lblPurchasePower.Height + 1;

			orderQuantitySelectorControl.Top = yLocation;
			orderQuantitySelectorControl.Height = 32;
			orderQuantitySelectorControl.QuantityChanged += OrderQuantitySelectorControl_QuantityChanged;
			orderQuantitySelectorControl.CalculatorClicked += OrderQuantitySelectorControl_CalculatorClicked;

			yLocation += orderQuantitySelectorControl.Height + 1;

			orderTypeControl.Top = yLocation;
			orderTypeControl.Height = 32;
			orderTypeControl.TabStop = false;
			orderTypeControl.OrderTypeChanged += OrderAvailableTypes_OrderTypeChanged;

			yLocation += orderTypeControl.Height + 1;

			orderPriceSelectorControl.Top = yLocation;
			orderPriceSelectorControl.Height = 32;
			orderPriceSelectorControl.ValueChanged += OrderPriceSelectorControl_ValueChanged;
			orderPriceSelectorControl.PriceToolTipRequested += OrderPriceSelectorControl_PriceToolTipRequested;

			yLocation += orderPriceSelectorControl.Height  +10;

			// Market-price and price selectors share one slot; the order type decides which is
			// visible.
			orderMarketPriceControl.Top = yLocation;
			orderMarketPriceControl.Height = 32;

			txtOrderValue.HideSelection = true;
			txtOrderValue.Top = yLocation;
			txtOrderValue.MyTabStop = true;
			txtOrderValue.SelectedText = "";
			txtOrderValue.SelectionLength = 0;
			txtOrderValue.SelectionStart = 0;
			txtOrderValue.Height = 30;
			txtOrderValue.NonResizableFont = true;
			txtOrderValue.Font = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
			txtOrderValue.InnerTextBox.Font = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
			// Read-only display of the order value, filled only through UpdateOrderValue.
			txtOrderValue.Readonly = true;
			txtOrderValue.TextForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor;
			txtOrderValue.CustomTextBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			txtOrderValue.CustomTextBackColorMouseHover = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			txtOrderValue.InnerTextBox.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			txtOrderValue.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			txtOrderValue.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;

			yLocation += txtOrderValue.Height + 10;

			btnShowAdvancedOptions.Top = yLocation;
			btnShowAdvancedOptions.Size = new Size(150, 21);
			btnShowAdvancedOptions.BackColor = Color.Transparent;
			btnShowAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_ShowAdvancedOptions;
			btnShowAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_ShowAdvancedOptions_MouseHover;
            btnShowAdvancedOptions.ButtonText = TickerChartLive.Services.Localization.Localization.Instance.Translate("TXT_ADVANCED_ORDER_SETTINGS");
			btnShowAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_ShowAdvancedOptions_ForeColor;
			btnShowAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
			btnShowAdvancedOptions.NonResizableFont = true;
			btnShowAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
			btnShowAdvancedOptions.ShowInCenter = true;
			btnShowAdvancedOptions.Click += BtnShowAdvancedOptions_Click;

			yLocation += btnShowAdvancedOptions.Height + 1;

			// Validity sits directly under the show-advanced button here; UpdateControlsLocation
			// later repositions these rows from the actual state.
			orderValidityControl.Top = yLocation;
			orderValidityControl.Height = 35;
			orderValidityControl.TabStop = false;
			orderValidityControl.OrderValidityTypeChanged += OrderValidityOptions_OrderValidityChanged;
			orderValidityControl.ExpiryDateChanged += OrderValidityControl_ExpiryDateChanged;

			yLocation += orderValidityControl.Height + 1;

			orderDisclosedQuantityControl.Top = yLocation;
			orderDisclosedQuantityControl.Height = 35;
			orderDisclosedQuantityControl.DisclosedQuantityChanged += OrderDisclosedQuantity_DisclosedQuantityChanged;

			// Hide button gets the same Top as the disclosed-quantity row for now; the real
			// spacing is set by UpdateControlsLocation once properties are known.
			btnHideAdvancedOptions.Top = yLocation;
			btnHideAdvancedOptions.Size = new Size(150, 21);
			btnHideAdvancedOptions.BackColor = Color.Transparent;
			btnHideAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_HideAdvancedOptions;
			btnHideAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_HideAdvancedOptions_MouseHover;
            btnHideAdvancedOptions.ButtonText = TickerChartLive.Services.Localization.Localization.Instance.Translate("TXT_BASIC_ORDER_SETTINGS");
			btnHideAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor;
			btnHideAdvancedOptions.ButtonForeColor = (ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover);
			btnHideAdvancedOptions.ButtonForeColor = (ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover);
			btnHideAdvancedOptions.NonResizableFont = true;
			btnHideAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
			btnHideAdvancedOptions.ShowInCenter = true;
			btnHideAdvancedOptions.Click += BtnHideAdvancedOptions_Click;

			// Initial height ends after the validity row; UpdateControlsLocation recomputes it
			// whenever the UI is refreshed.
			this.Height = yLocation;

			loadingPanel.Location = new Point(0, 0);
			loadingPanel.Dock = DockStyle.Fill;
			// Loading panel is added first and docked to fill the whole panel.
			this.Controls.Add(loadingPanel);

			this.Controls.Add(orderPortfolioControl);
			this.Controls.Add(lblPurchasePower);
			this.Controls.Add(lblAvailableQuantity);
			this.Controls.Add(orderTypeControl);
			this.Controls.Add(orderPriceSelectorControl);
			this.Controls.Add(orderMarketPriceControl);
			this.Controls.Add(orderQuantitySelectorControl);
			this.Controls.Add(txtOrderValue);
			this.Controls.Add(btnShowAdvancedOptions);
			this.Controls.Add(btnHideAdvancedOptions);
			this.Controls.Add(orderDisclosedQuantityControl);
			this.Controls.Add(orderValidityControl);
		}

		/// <summary>
		/// Copies an existing order into the controls and then rebuilds the type and validity
		/// lists, colours and calculator visibility. It reads most fields from the stored
		/// buySellProperties, so SetProperties must have been called first.
		/// </summary>
		public void SetOrderInfo(clsCYVIVELBuySellProperties properties)
		{
			SelectedPortfolio = properties.OrderInfo.PortfolioId;
			orderTypeControl.OrderType = buySellProperties.OrderInfo.OrderPriceType;
			orderQuantitySelectorControl.NumValue = buySellProperties.OrderInfo.Quantity;
			orderPriceSelectorControl.NumValue = Convert.ToDecimal(buySellProperties.OrderInfo.LimitPrice);
			// A null disclosed quantity is shown as 0.
			orderDisclosedQuantityControl.NumValue = Convert.ToDecimal(buySellProperties.OrderInfo.DiscolsedQuantity != null ? buySellProperties.OrderInfo.DiscolsedQuantity : 0);
			// Expiry date is only pushed when the order is good-till-date.
			if (buySellProperties.OrderInfo.TimeParameterType == CYVIVELTimeParameterType.GTD)
			{
				orderValidityControl.ExpirationDate = properties.OrderInfo.GoodTillDate;
			}

			// FillExpirationTypes runs after the value assignments and sets validity type and
			// expiry date again from the same order.
			SetOrderTypeItems(buySellProperties.OrderInfo.OrderPriceType);
			FillExpirationTypes(buySellProperties.OrderInfo.TimeParameterType, buySellProperties.OrderInfo.GoodTillDate);
			UpdateControlsBackColor(buySellProperties.OrderInfo.OrderSign);
			ShowHideCalculatorButton(buySellProperties.OrderInfo.OrderSign);
		}

		/// <summary>
		/// Stores the shared properties without touching any control; use UpdateUI when the display
		/// should change too.
		/// </summary>
		public void SetProperties(clsCYVIVELBuySellProperties properties)
		{
			buySellProperties = properties;
		}

		/// <summary>
		/// Full refresh from a properties object: rebuild lists, recolour, apply edit-mode locks,
		/// then lay out rows vertically, set visibility and lay out horizontally.
		/// </summary>
		public void UpdateUI(clsCYVIVELBuySellProperties properties)
		{
			// Stored before the disposed check, so later property reads see the latest object even
			// if the panel is gone.
			buySellProperties = properties;

			if (this.IsDisposed)
				return;

			// Order-type items are rebuilt before UpdateControlsVisibility, which reads the order
			// type from this control to choose between market and limit price rows.
			SetOrderTypeItems(buySellProperties.OrderInfo.OrderPriceType);
			FillExpirationTypes(buySellProperties.OrderInfo.TimeParameterType, buySellProperties.OrderInfo.GoodTillDate);
			UpdateControlsBackColor(buySellProperties.OrderInfo.OrderSign);
			ShowHideCalculatorButton(buySellProperties.OrderInfo.OrderSign);

			// The portfolio can only be changed for new orders; in edit mode each other field is
			// enabled according to flags on the order.
			orderPortfolioControl.Enabled = !parentScreen.InEditMode;
			if (parentScreen.InEditMode)
			{
				orderQuantitySelectorControl.Enabled = buySellProperties.OrderInfo.QuantityCanBeChanged;
				orderPriceSelectorControl.Enabled = buySellProperties.OrderInfo.PriceCanBeModified;
				orderTypeControl.Enabled = buySellProperties.OrderInfo.PriceCanBeModified;
				orderValidityControl.Enabled = buySellProperties.OrderInfo.ExpiryDateCanBeModified;
			}

			UpdateControlsLocation();
			UpdateControlsVisibility();

			// Called directly because the Resize event only fires when the size changes; if the
			// recomputed height equals the old one the rows would otherwise keep stale widths.
			CYVIVELOrderDetailsControl_Resize(null, null);
		}

		/// <summary>
		/// Restacks rows from y = 5 based on portfolio count, order type, mode and the
		/// advanced-options flag, and sets the panel height to the final coordinate. Hidden rows
		/// get no slot, so visible rows close up.
		/// </summary>
		private void UpdateControlsLocation()
		{
			int yLocation = 5;

			// With a single portfolio the selector row is skipped, so the next rows start at 5.
			if (CYVIVELService.Instance.GetPortfoliosCount() > 1)
			{
				orderPortfolioControl.Top = yLocation;
				yLocation += orderPortfolioControl.Height + 1;
			}

			lblPurchasePower.Top = yLocation;
			lblAvailableQuantity.Top = yLocation;
			yLocation += lblPurchasePower.Height + 1;

			orderQuantitySelectorControl.Top = yLocation;
			yLocation += orderQuantitySelectorControl.Height + 1;

			orderTypeControl.Top = yLocation;
			yLocation += orderTypeControl.Height + 1;

			orderPriceSelectorControl.Top = yLocation;
			orderMarketPriceControl.Top = yLocation;
			yLocation += orderPriceSelectorControl.Height + 10;

			txtOrderValue.Top = yLocation;
			yLocation += txtOrderValue.Height + 10;

			// For a new order with advanced options collapsed, only the show button is placed
			// after the order value.
			if (detailsType == CYVIVELOrderDetailsType.New && !buySellProperties.ShowAdvancedOptions)
			{
				btnShowAdvancedOptions.Top = yLocation;
				yLocation += btnShowAdvancedOptions.Height + 10;
			}
			// Same test as advancedVisible in UpdateControlsVisibility: edit mode always lays out
			// the validity rows, a new order only when advanced options are open.
			if (detailsType == CYVIVELOrderDetailsType.New ? buySellProperties.ShowAdvancedOptions :true)
			{
				orderValidityControl.Top = yLocation;
				yLocation += orderValidityControl.Height + 1;

				// The disclosed-quantity slot is reserved from the order's stored price type,
				// Limit only.
				if (buySellProperties.OrderInfo.OrderPriceType == CYVIVELOrderPriceType.Limit)
				{
					orderDisclosedQuantityControl.Top = yLocation;
					yLocation += orderDisclosedQuantityControl.Height + 1;
				}

				// Extra 10-pixel gap after the advanced block.
				yLocation += 10;
			}
			// The hide button follows the advanced rows only for a new order with options open;
			// its Bottom plus 10 becomes the panel height.
			if (detailsType == CYVIVELOrderDetailsType.New && buySellProperties.ShowAdvancedOptions)
			{
				btnHideAdvancedOptions.Top = yLocation;
				yLocation = btnHideAdvancedOptions.Bottom + 10;
			}
			this.Height = yLocation;
		}

		/// <summary>
		/// Sets visibility to match the layout: portfolio row for more than one portfolio, purchase
		/// power or free quantity by order sign, price or market price by order type, and advanced
		/// rows by mode and flag.
		/// </summary>
		public void UpdateControlsVisibility()
		{
			int portfoliosCount = CYVIVELService.Instance.GetPortfoliosCount();

			orderPortfolioControl.Visible = portfoliosCount > 1;

			bool isBuyOrder = (buySellProperties.OrderInfo.OrderSign == CYVIVELOrderSign.Buy);
			bool isMarketOrder = (orderTypeControl.OrderType == CYVIVELOrderPriceType.Market);

			// Example: a buy order with PowerValue still at its default minus one hides the row;
			// once set to 0 or more it shows.
			lblPurchasePower.Visible = PowerValue > decimal.MinusOne && isBuyOrder;
			lblAvailableQuantity.Visible = !isBuyOrder;
			orderPriceSelectorControl.Visible = !isMarketOrder;
			orderMarketPriceControl.Visible = isMarketOrder;
			btnShowAdvancedOptions.Visible = detailsType == CYVIVELOrderDetailsType.New && !buySellProperties.ShowAdvancedOptions;
			btnHideAdvancedOptions.Visible = detailsType == CYVIVELOrderDetailsType.New && buySellProperties.ShowAdvancedOptions;
			// True in edit mode, or in new mode when advanced options are open.
			bool advancedVisible = detailsType != CYVIVELOrderDetailsType.New || buySellProperties.ShowAdvancedOptions;
			orderValidityControl.Visible = advancedVisible;
			// Disclosed quantity is hidden for market orders even when the advanced rows are open.
			orderDisclosedQuantityControl.Visible = advancedVisible && !isMarketOrder;
		}

		/// <summary>
		/// Rebuilds the selector with Market then Limit and reselects the given type; Clear empties
		/// it first, so the selection must be set afterwards.
		/// </summary>
		private void SetOrderTypeItems(CYVIVELOrderPriceType type)
		{
			orderTypeControl.Clear();

			orderTypeControl.AddItem(new RightLeftSelectorItem<CYVIVELOrderPriceType>(CYVIVELService.TranslateOrderPriceType(CYVIVELOrderPriceType.Market), CYVIVELOrderPriceType.Market));
			orderTypeControl.AddItem(new RightLeftSelectorItem<CYVIVELOrderPriceType>(CYVIVELService.TranslateOrderPriceType(CYVIVELOrderPriceType.Limit), CYVIVELOrderPriceType.Limit));

			orderTypeControl.OrderType = type;
		}

		/// <summary>
		/// Chooses the buy or sell colour and applies it to every row that shares the background;
		/// any other sign value copies the purchase-power label's current colour to all rows.
		/// </summary>
		private void UpdateControlsBackColor(CYVIVELOrderSign ordersign)
		{
			Color backColor = lblPurchasePower.BackColor;

			switch (ordersign)
			{
				case CYVIVELOrderSign.Buy:
					backColor = buyBackColor;
					break;
				case CYVIVELOrderSign.Sell:
					backColor = sellBackColor;
					break;
			}

			orderPortfolioControl.BackColor = backColor;
			lblPurchasePower.BackColor = backColor;
			orderQuantitySelectorControl.BackColor = backColor;
			lblAvailableQuantity.BackColor = backColor;
			orderPriceSelectorControl.BackColor = backColor;
			orderTypeControl.BackColor = backColor;
			orderValidityControl.BackColor = backColor;
			orderDisclosedQuantityControl.BackColor = backColor;
			orderMarketPriceControl.BackColor = backColor;
		}

		/// <summary>
		/// The null checks let the FreeQuantity setter call this before InitDesigner has created
		/// the controls.
		/// </summary>
		private void ShowHideCalculatorButton(CYVIVELOrderSign sign)
		{
			if (orderQuantitySelectorControl == null)
			{
				return;
			}

			if (orderTypeControl == null)
			{
				return;
			}

			// The calculator option appears only for buy orders.
			orderQuantitySelectorControl.CalculatorOptionVisible = sign == CYVIVELOrderSign.Buy;
		}

		/// <summary>
		/// Sets the value in code; when applyAnimation is true the control's own animation runs
		/// afterwards, after the new value is in place.
		/// </summary>
		public void UpdateOrderDisclosedQuantity(int disclosedQty, bool applyAnimation = false)
		{
			orderDisclosedQuantityControl.NumValue = disclosedQty;
			if (applyAnimation)
			{
				orderDisclosedQuantityControl.ApplyAnimation();
			}
		}

		public void UpdateOrderQuantity(int quantity, bool applyAnimation = false)
		{
			orderQuantitySelectorControl.NumValue = quantity;
			if (applyAnimation)
			{
				orderQuantitySelectorControl.ApplyAnimation();
			}
		}

		public void UpdateOrderPrice(decimal price, bool applyAnimation = false)
		{
			orderPriceSelectorControl.NumValue = price;
			if (applyAnimation)
			{
				orderPriceSelectorControl.ApplyAnimation();
			}
		}

		public void UpdateOrderValue(string orderValueText)
		{
			txtOrderValue.Text = orderValueText;
		}

		/// <summary>
		/// Asks the tick-size service for the step at the current price and chooses 2 or 3 decimal
		/// places from it.
		/// </summary>
		public void UpdateOrderPriceRangeAndStep(string marketAbrv)
		{
			double step = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)OrderPrice);
			orderPriceSelectorControl.Step = Convert.ToDecimal(step);

			int decimals = 2;
			// Three decimals when the step has digits past the hundredths: a step of 0.25 gives
			// 25.0, not above 25, so 2; a step of 0.125 gives 12.5, above 12, so 3.
			if (step * 100.0 > (int)(step * 100.0))
			{
				decimals = 3;
			}

			// DecimalPlaces is written only when it differs, avoiding needless resets of the
			// selector.
			if (!(orderPriceSelectorControl.DecimalPlaces == decimals))
			{
				orderPriceSelectorControl.DecimalPlaces = decimals;
			}

		}

		/// <summary>
		/// Rebuilds the six validity choices and then sets type and date; failures are logged and
		/// leave the control as far as it got.
		/// </summary>
		public void FillExpirationTypes(CYVIVELTimeParameterType type, DateTime expirationTillDate)
		{
			try
			{
				orderValidityControl.Clear();
				orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<CYVIVELTimeParameterType>(CYVIVELService.TranslateTimeParameterType(CYVIVELTimeParameterType.DAY), CYVIVELTimeParameterType.DAY, false));
				orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<CYVIVELTimeParameterType>(CYVIVELService.TranslateTimeParameterType(CYVIVELTimeParameterType.GTC), CYVIVELTimeParameterType.GTC, false));
				orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<CYVIVELTimeParameterType>(CYVIVELService.TranslateTimeParameterType(CYVIVELTimeParameterType.FOK), CYVIVELTimeParameterType.FOK, false));
				orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<CYVIVELTimeParameterType>(CYVIVELService.TranslateTimeParameterType(CYVIVELTimeParameterType.FAK), CYVIVELTimeParameterType.FAK, false));
				// GTD is the only item created with the third argument true.
				orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<CYVIVELTimeParameterType>(CYVIVELService.TranslateTimeParameterType(CYVIVELTimeParameterType.GTD), CYVIVELTimeParameterType.GTD, true));
				orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<CYVIVELTimeParameterType>(CYVIVELService.TranslateTimeParameterType(CYVIVELTimeParameterType.BB), CYVIVELTimeParameterType.BB, false));
				// Selection and date are assigned after the list is rebuilt, since Clear removes
				// the previous items.
				orderValidityControl.ValidtyType = type;
				orderValidityControl.ExpirationDate = expirationTillDate;
			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Loads every portfolio from the service under its display name, then tries to select the
		/// given id. Returns the control's selection when it is non-empty, otherwise the id passed
		/// in, including when an exception was logged.
		/// </summary>
		public string FillPortfolios(string selectedPortfoilioID)
		{
			try
			{
				orderPortfolioControl.Clear();
				foreach (CYVIVELPortfolioInfo portfolio in CYVIVELService.Instance.GetAllPortfolios())
				{
					orderPortfolioControl.AddItem(new RightLeftSelectorItem<string>(CYVIVELService.Instance.GetPortfolioName(portfolio.PortfolioId), portfolio.PortfolioId));
				}

				orderPortfolioControl.SelectedPortfolio = selectedPortfoilioID;
				// If the requested id is not matched and the selection comes back empty, the
				// caller's id is returned unchanged.
				if (!(string.IsNullOrEmpty(orderPortfolioControl.SelectedPortfolio)))
				{
					selectedPortfoilioID = orderPortfolioControl.SelectedPortfolio;
				}
			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return selectedPortfoilioID;
		}

		/// <summary>
		/// Re-docks the loading panel to fill before showing it so it covers all rows.
		/// </summary>
		public void ShowLoadingImage()
		{
			loadingPanel.Dock = DockStyle.Fill;
			loadingPanel.ShowLoadingImage();
		}

		/// <summary>
		/// After hiding the loader, focus moves to the price selector only for a new order whose
		/// screen is the active content of its dock panel, so a background screen does not take
		/// focus.
		/// </summary>
		public void HideLoadingImage()
		{
			loadingPanel.HideLoadingImage();

			Form parentForm = this.FindForm();
			// Exact type match: a form of any derived type does not take this path.
			if ((parentForm != null) && parentForm.GetType() == typeof(CYVIVELBuyAndSellScreen))
			{
				CYVIVELBuyAndSellScreen tradeScreen = (CYVIVELBuyAndSellScreen)parentForm;

				if (!tradeScreen.InEditMode && !(tradeScreen.DockPanel == null) && !(tradeScreen.DockPanel.ActivePane == null) && tradeScreen.DockPanel.ActiveContent == tradeScreen)
				{
					orderPriceSelectorControl.Focus();
				}
			}
		}

		public void FocusOrderPrice()
		{
			orderPriceSelectorControl.Focus();
		}

		public void FocusOrderQuantity()
		{
			orderQuantitySelectorControl.Focus();
		}

		public void FocusOrderDisclosedQuantity()
		{
			orderDisclosedQuantityControl.Focus();
		}

		/// <summary>
		/// Forces a repaint so new PowerValue and PowerCurrency values are drawn.
		/// </summary>
		public void UpdatePurchasePower()
		{
			lblPurchasePower.Invalidate();
		}

		/// <summary>
		/// Places a control by a left offset and width; in Arabic layout the offset is measured
		/// from the right edge of the parent. Example: parent width 285, left 67, width 150 gives
		/// 285 - 67 - 150 = 68.
		/// </summary>
		private void Set_XLocation_Width(Control cntrl, int left, int width)
		{
			// Needs the control to have a parent; every control passed here is added to this panel
			// in InitDesigner.
			if (global::Common.GlobalFlags.IsArabic)
				left = cntrl.Parent.Width - left - width;

			cntrl.Left = left;
			cntrl.Width = width;
		}

		/// <summary>
		/// Stretches all rows to the full width, insets the order value by 5 pixels on each side
		/// and centres the two advanced buttons; called on every resize and explicitly from
		/// UpdateUI.
		/// </summary>
		private void CYVIVELOrderDetailsControl_Resize(object sender, EventArgs e)
		{

			if (this.IsDisposed)
			{
				return;
			}

			Set_XLocation_Width(orderPortfolioControl, 0, this.Width);
			Set_XLocation_Width(lblPurchasePower, 0, this.Width);
			Set_XLocation_Width(lblAvailableQuantity, 0, this.Width);
			Set_XLocation_Width(orderTypeControl, 0, this.Width);
			Set_XLocation_Width(orderPriceSelectorControl, 0, this.Width);
			Set_XLocation_Width(orderMarketPriceControl, 0, this.Width);
			Set_XLocation_Width(orderQuantitySelectorControl, 0, this.Width);
			// Example: width 285 places the order value at 5 with width 275, which is also 5 from
			// the right, so mirroring keeps it in place.
			Set_XLocation_Width(txtOrderValue, 5, this.Width - 10);
			Set_XLocation_Width(orderValidityControl, 0, this.Width);
			Set_XLocation_Width(orderDisclosedQuantityControl, 0, this.Width);

			// Centring: width 285 and a 150-wide button give 142 - 75 = 67.
			int btnLeft = (int)((double)this.Width / 2) - (int)((double)btnShowAdvancedOptions.Width / 2);
			Set_XLocation_Width(btnShowAdvancedOptions, btnLeft, btnShowAdvancedOptions.Width);

			int btnLeft2 = (int)((double)this.Width / 2) - (int)((double)btnHideAdvancedOptions.Width / 2);
			Set_XLocation_Width(btnHideAdvancedOptions, btnLeft2, btnHideAdvancedOptions.Width);
		}

		/// <summary>
		/// Draws three pieces on the purchase-power row: caption at the left, amount in a 150-wide
		/// box starting 185 pixels from the right edge, and currency flush right with a 3-pixel
		/// margin. Arabic layout mirrors caption and currency and puts the amount just right of the
		/// currency.
		/// </summary>
		private void lblPurchasePower_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string powerText = Services.Localization.Localization.Instance.Translate("TXT_POWER_TEXT");
				// The amount is formatted by the market rules for the order's symbol; if
				// buySellProperties is not yet set this throws and the catch below logs it instead
				// of failing the paint.
				string pValue = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(buySellProperties.OrderInfo.Symbol, (double)PowerValue, "m");
				SizeF sizePwrStr = global::Common.TextUtils.MeasureString(e.Graphics, powerText, lblPurchasePower.Font);
				SizeF sizePwrCurStr = global::Common.TextUtils.MeasureString(e.Graphics, PowerCurrency, lblPurchasePower.Font);

				RectangleF pwrStr = new RectangleF(3, 0, sizePwrStr.Width, lblPurchasePower.Height);
				// Example: label width 285 puts the amount box from 100 to 250, leaving the right
				// end for the currency.
				RectangleF pValueStr = new RectangleF(lblPurchasePower.Width - 185, 0, 150, lblPurchasePower.Height);
				RectangleF pwrcurStr = new RectangleF(lblPurchasePower.Width - (sizePwrCurStr.Width + 3), 0, sizePwrCurStr.Width, lblPurchasePower.Height);

				if (global::Common.GlobalFlags.IsArabic)
				{
					pwrStr = new RectangleF(lblPurchasePower.Width - (3 + sizePwrStr.Width), 0, sizePwrStr.Width, lblPurchasePower.Height);
					pwrcurStr = new RectangleF(3, 0, sizePwrCurStr.Width, lblPurchasePower.Height);
					pValueStr = new RectangleF(pwrcurStr.Right, 0, 150, lblPurchasePower.Height);
				}

				StringFormat sfCenter = global::Common.StringFormatUtil.GetStringFormat(global::Common.StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, global::Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

				// Each brush is disposed in its own finally block so it is released even if
				// drawing fails.
				Brush b1 = new SolidBrush(lblPurchasePower.LabelForeColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, powerText, lblPurchasePower.Font, b1, pwrStr, sfCenter);
				}
				finally
				{
					if (b1 != null)
						b1.Dispose();
				}
				Brush b2 = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, pValue, lblPurchasePower.Font, b2, pValueStr, sfCenter);
				}
				finally
				{
					if (b2 != null)
						b2.Dispose();
				}
				Brush b3 = new SolidBrush(lblPurchasePower.LabelForeColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, PowerCurrency, lblPurchasePower.Font, b3, pwrcurStr, sfCenter);
				}
				finally
				{
					if (b3 != null)
						b3.Dispose();
				}

			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Same three-part layout as the purchase-power row, showing the free-quantity caption, the
		/// formatted FreeQuantity and a translated unit word in place of a currency.
		/// </summary>
		private void lblAvailableQuantity_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string powerText = Services.Localization.Localization.Instance.Translate("TXT_FREE_QUANTITY");
				string pValue = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(buySellProperties.OrderInfo.Symbol, (double)FreeQuantity, "m");
				string pwrCur = TickerChartLive.Services.Localization.Localization.Instance.Translate("TXT_SHARE");

				SizeF sizePwrStr = global::Common.TextUtils.MeasureString(e.Graphics, powerText, lblAvailableQuantity.Font);
				SizeF sizePwrCurStr = global::Common.TextUtils.MeasureString(e.Graphics, pwrCur, lblAvailableQuantity.Font);

				RectangleF pwrStr = new RectangleF(3, 0, sizePwrStr.Width, lblAvailableQuantity.Height);
				RectangleF pValueStr = new RectangleF(lblAvailableQuantity.Width - 185, 0, 150, lblAvailableQuantity.Height);
				RectangleF pwrcurStr = new RectangleF(lblAvailableQuantity.Width - (sizePwrCurStr.Width + 3), 0, sizePwrCurStr.Width, lblAvailableQuantity.Height);

				if (global::Common.GlobalFlags.IsArabic)
				{
					pwrStr = new RectangleF(lblAvailableQuantity.Width - (3 + sizePwrStr.Width), 0, sizePwrStr.Width, lblAvailableQuantity.Height);
					pwrcurStr = new RectangleF(3, 0, sizePwrCurStr.Width, lblAvailableQuantity.Height);
					pValueStr = new RectangleF(pwrcurStr.Right, 0, 150, lblAvailableQuantity.Height);
				}

				StringFormat sfCenter = global::Common.StringFormatUtil.GetStringFormat(global::Common.StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, global::Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

				Brush b1 = new SolidBrush(lblAvailableQuantity.LabelForeColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, powerText, lblAvailableQuantity.Font, b1, pwrStr, sfCenter);
				}
				finally
				{
					if (b1 != null)
						b1.Dispose();
				}

				Brush b2 = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, pValue, lblAvailableQuantity.Font, b2, pValueStr, sfCenter);
				}
				finally
				{
					if (b2 != null)
						b2.Dispose();
				}

				Brush b3 = new SolidBrush(lblAvailableQuantity.LabelForeColor);
				try
				{
					global::Common.TextUtils.DrawString(e.Graphics, pwrCur, lblAvailableQuantity.Font, b3, pwrcurStr, sfCenter);
				}
				finally
				{
					if (b3 != null)
						b3.Dispose();
				}
			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Copies the full free quantity into the quantity selector and focuses it; the field is
		/// read rather than the property, with the same value.
		/// </summary>
		private void LblAvailableQuantity_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			orderQuantitySelectorControl.NumValue = freeQuantity;
			orderQuantitySelectorControl.Focus();
		}

		/// <summary>
		/// This handler and the ones after it only relay a child event to this panel's matching
		/// public event when a handler is attached, keeping the child as sender.
		/// </summary>
		private void OrderAvailableTypes_OrderTypeChanged(object sender, ItemValueChangedEventArgs<CYVIVELOrderPriceType> e)
		{
			if (OrderTypeChanged != null)
				OrderTypeChanged(sender, e);
		}

		private void OrderQuantitySelectorControl_QuantityChanged(object sender, ValueChangedEventArgs e)
		{
			if (QuantityChanged != null)
				QuantityChanged(sender, e);
		}

		private void OrderPriceSelectorControl_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (PriceChanged != null)
				PriceChanged(sender, e);
		}

		/// <summary>
		/// Adds the quantity selector's current value and the selector itself to the bounds it
		/// reported.
		/// </summary>
		private void OrderQuantitySelectorControl_CalculatorClicked(Rectangle bounds)
		{
			if (CalculatorClicked != null)
				CalculatorClicked(orderQuantitySelectorControl.NumValue, orderQuantitySelectorControl, bounds);
		}

		/// <summary>
		/// Same shape as the calculator relay, but for the price selector's value.
		/// </summary>
		private void OrderPriceSelectorControl_PriceToolTipRequested(Rectangle bounds)
		{
			if (PriceToolTipRequested != null)
				PriceToolTipRequested(orderPriceSelectorControl.NumValue, orderPriceSelectorControl, bounds);
		}

		private void OrderValidityOptions_OrderValidityChanged(object sender,ItemValueChangedEventArgs<CYVIVELTimeParameterType> e)
		{
			if (OrderValidityChanged != null)
				OrderValidityChanged(sender, e);
		}

		private void OrderValidityControl_ExpiryDateChanged(object sender, EventArgs e)
		{
			if (OrderValidityExpiryDateChanged != null)
				OrderValidityExpiryDateChanged(sender, e);
		}

		private void OrderDisclosedQuantity_DisclosedQuantityChanged(object sender, ValueChangedEventArgs e)
		{
			if (DisclosedQuantityChanged != null)
				DisclosedQuantityChanged(sender, e);
		}

		private void ComboPortfolio_PortfolioChanged(object sender, EventArgs e)
		{
			if (PortfolioChanged != null)
				PortfolioChanged(sender, e);
		}

		/// <summary>
		/// The panel does not change its own layout on click; the owner is expected to update
		/// ShowAdvancedOptions and call UpdateUI.
		/// </summary>
		private void BtnShowAdvancedOptions_Click(object sender, EventArgs e)
		{
			if (ShowAdvanceOptionsClicked != null)
				ShowAdvanceOptionsClicked(sender, e);
		}

		private void BtnHideAdvancedOptions_Click(object sender, EventArgs e)
		{
			if (HideAdvanceOptionsClicked != null)
				HideAdvanceOptionsClicked(sender, e);
		}

		/// <summary>
		/// Disposes the designer container; the child controls in Controls are disposed by the base
		/// Control.Dispose.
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
		/// Creates the component container used by Dispose and gives the panel a default 285 by 600
		/// size, which InitDesigner then overrides in height.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new Size(285, 600);
		}
	}
}
