/*
 * Builds and lays out the order-entry panel of the paper-trading buy/sell screen: a header row for
 * purchase power, free quantity or order quantity, then rows for quantity, order type, price,
 * order value, good-till-date and take-profit/stop-loss. The host screen pushes state in through
 * UpdateUI, the Update* methods and the settable properties, and reads the user's choices back
 * through the getter properties, while child-control events are relayed outward as this control's
 * own events. InitDesigner creates and stacks the children once; UpdateUI then resets vertical
 * positions, visibility and height for the current side, type and advanced-options state; the
 * Resize handler sets horizontal positions and mirrors them for Arabic. Several rows share one
 * vertical slot, and UpdateUI's visibility flags keep only one of them showing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.FlatDatePicker;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using Common;
using TickerChartLive;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
	/// <summary>
	/// Plain Panel that owns every child control itself and positions them by hand; no layout panel
	/// or docking is used except for the loading overlay.
	/// </summary>
	public class PaperTradingOrderDetailsControl : Panel
	{
		/// <summary>
		/// Carries the checkbox's new state directly instead of sender and event args.
		/// </summary>
		public delegate void CheckedChangedEventHandler(bool checkedState);

		/// <summary>
		/// The decimal is the relaying selector's current NumValue, the Control is that selector,
		/// and the Rectangle is the bounds the selector reported, so a handler can place a popup
		/// relative to the row.
		/// </summary>
		public delegate void PriceToolTipEventHandler(decimal price, Control parent, Rectangle releativeBound);

		public event CheckedChangedEventHandler TakeProfitCheckedChanged;

		public event CheckedChangedEventHandler StopLossCheckedChanged;

		public event EventHandler<ValueChangedEventArgs> PriceChanged;

		public event EventHandler<ValueChangedEventArgs> QuantityChanged;

		public event EventHandler<ValueChangedEventArgs> TakeProfitValueChanged;

		public event EventHandler<ValueChangedEventArgs> StopLossValueChanged;

		/// <summary>
		/// Raised only for the main price selector; the sender passed is the selector control, not
		/// this panel.
		/// </summary>
		public event PriceToolTipEventHandler PriceToolTipRequested;

		public event PriceToolTipEventHandler StopLossToolTipRequested;

		public event PriceToolTipEventHandler TakeProfitToolTipRequested;

		/// <summary>
		/// Shares the price tooltip signature, so its decimal argument is the quantity selector's
		/// current value, not a price.
		/// </summary>
		public event PriceToolTipEventHandler CalculatorClicked;

		/// <summary>
		/// Relays the type selector's change with that selector as sender; this control does not
		/// call UpdateUI itself when the type changes.
		/// </summary>
		public event EventHandler<ItemValueChangedEventArgs<PaperTradingOrderType>> OrderTypeChanged;

		/// <summary>
		/// This control never changes the advanced-options state on its own; the host must react
		/// and pass the new ShowAdvancedOptions value back through UpdateUI.
		/// </summary>
		public event EventHandler ShowAdvanceOptionsClicked;

		public event EventHandler HideAdvanceOptionsClicked;

		public decimal OrderPrice
		{
			get
			{
				return this.orderPriceSelectorControl.NumValue;
			}
		}

		/// <summary>
		/// Tick size last set by UpdateOrderPriceRangeAndStep for the current order price.
		/// </summary>
		public decimal OrderPriceStep
		{
			get
			{
				return this.orderPriceSelectorControl.Step;
			}
		}

		/// <summary>
		/// The explicit decimal-to-int cast drops any fraction toward zero and throws
		/// OverflowException for values outside the int range.
		/// </summary>
		public int SelectedQuantity
		{
			get
			{
				return (int)this.orderQuantitySelectorControl.NumValue;
			}
		}

		public PaperTradingOrderType OrderType
		{
			get
			{
				return this.ordertypeSelectorControl.OrderType;
			}
		}

		public decimal TakeProfitPrice
		{
			get
			{
				return this.takeProfitPriceSelectorControl.NumValue;
			}
		}

		public decimal StopLossPrice
		{
			get
			{
				return this.stopLossPriceSelectorControl.NumValue;
			}
		}

		public decimal TakeProfitPriceStep
		{
			get
			{
				return this.takeProfitPriceSelectorControl.Step;
			}
		}

		public decimal StopLossPriceStep
		{
			get
			{
				return this.stopLossPriceSelectorControl.Step;
			}
		}

		public bool StopLossChecked
		{
			get
			{
				return this.stopLossPriceSelectorControl.Checked;
			}
		}

		public bool TakeProfitChecked
		{
			get
			{
				return this.takeProfitPriceSelectorControl.Checked;
			}
		}

		public DateTime OrderExpirationDate
		{
			get
			{
				return this.dtpOrderExpirationDate.Value;
			}
		}

		/// <summary>
		/// Host-supplied quantity shown in the Order Quantity header label, separate from the
		/// quantity selector's value; the setter only stores the field, and the label picks it up
		/// when it next paints.
		/// </summary>
		public decimal OrderQuantity
		{
			get
			{
				return this.orderQuantity;
			}
			set
			{
				this.orderQuantity = value;
			}
		}

		/// <summary>
		/// Amount drawn in the Purchase Power header; like PowerCurrency, the setter only stores
		/// the field for the next repaint.
		/// </summary>
		public decimal PowerValue
		{
			get
			{
				return this.powerValue;
			}
			set
			{
				this.powerValue = value;
			}
		}

		public string PowerCurrency
		{
			get
			{
				return this.powerCurrency;
			}
			set
			{
				this.powerCurrency = value;
			}
		}

		/// <summary>
		/// Shown in the Free Quantity header and copied into the quantity selector on double-click.
		/// </summary>
		public decimal FreeQuantity
		{
			get
			{
				return this.freeQuantity;
			}
			set
			{
				this.freeQuantity = value;
				// Reapplies the calculator visibility for the host's current side;
				// ShowHideCalculatorButton returns early while the selectors are still null, so
				// this setter does no harm before InitDesigner has run.
				this.ShowHideCalculatorButton(this._parentForm.eOnRequest.OrderSide);
			}
		}

		/// <summary>
		/// The construction order matters: InitializeComponent sets the default size, InitDesigner
		/// creates the children, and only then can SetOrderSideChanges fill the type list and
		/// colour the rows.
		/// </summary>
		public PaperTradingOrderDetailsControl(PaperTradingBuyAndSellScreen parentForm)
		{
			this._parentForm = parentForm;
			// Both colours are read from the theme once here and reused by every later
			// UpdateControlsBackColor call.
			this.backColorSelectedBuy = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
			this.backColorSelectedSell = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor;
			this.OrderQuantity = decimal.Zero;
			this.InitializeComponent();
			this.InitDesigner();
			// Starts every new panel as a Limit order on the host's current side.
			this.SetOrderSideChanges(this._parentForm.eOnRequest.OrderSide, PaperTradingOrderType.LIMIT);
			// Subscribed last, so the Height change inside InitDesigner does not run the handler;
			// horizontal layout first happens on a later resize or through UpdateUI.
			this.Resize += this.PaperTradingOrderDetailsControl_Resize;
		}

		/// <summary>
		/// Creates all children, sets their theme styling, stacks them top to bottom with the
		/// running nextTop offset, wires their events and adds them to the panel; the vertical
		/// positions set here are only the starting layout, since UpdateUI resets them.
		/// </summary>
		private void InitDesigner()
		{
			this.lblPurchasePower = new CustomLabel();
			this.lblFreeQuantity = new CustomLabel();
			this.lblOrderQuantity = new CustomLabel();
			this.ordertypeSelectorControl = new OrderTypeControl<PaperTradingOrderType>();
			this.orderQuantitySelectorControl = new OrderQuantitySelectorControl();
			this.orderPriceSelectorControl = new OrderPriceSelectorControl();
			this.orderMarketPriceControl = new OrderMarketPriceControl();
			this.button1 = new CustomTextBox();
			this.btnShowAdvancedOptions = new CustomTextButton();
			this.pnlTakeProfitAndStopLoss = new Panel();
			this.lblCondition = new CustomLabel();
			this.stopLossPriceSelectorControl = new OrderCheckablePriceSelectorControl();
			this.takeProfitPriceSelectorControl = new OrderCheckablePriceSelectorControl();
			this.pnlGoodTillDate = new Panel();
			this.lblGoodTillDate = new CustomLabel();
			this.dtpOrderExpirationDate = new FlatDatePicker();
			this.btnHideAdvancedOptions = new CustomTextButton();
			this.loadingPanel = new CustomLoadingPanel();
			// Paired with ResumeLayout(false) at the end, so no layout pass runs while dozens of
			// properties are being set.
			this.SuspendLayout();
			int nextTop = 0;
			this.lblPurchasePower.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			this.lblPurchasePower.MinimumSize = new Size(250, 35);
			// All three header labels share the top slot; UpdateUI leaves exactly one of them
			// visible.
			this.lblPurchasePower.Top = nextTop;
			this.lblPurchasePower.NonResizableFont = true;
			this.lblPurchasePower.TextAlign = ContentAlignment.MiddleLeft;
			this.lblPurchasePower.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
			this.lblPurchasePower.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
			this.lblPurchasePower.Paint += this.LblPurchasePower_Paint;
			this.lblFreeQuantity.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			this.lblFreeQuantity.MinimumSize = new Size(250, 35);
			this.lblFreeQuantity.Top = nextTop;
			this.lblFreeQuantity.NonResizableFont = true;
			this.lblFreeQuantity.TextAlign = ContentAlignment.MiddleLeft;
			this.lblFreeQuantity.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
			this.lblFreeQuantity.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
			this.lblFreeQuantity.MouseDoubleClick += this.LblFreeQuantity_MouseDoubleClick;
			this.lblFreeQuantity.Paint += this.LblFreeQuantity_Paint;
			this.lblOrderQuantity.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			this.lblOrderQuantity.MinimumSize = new Size(250, 35);
			this.lblOrderQuantity.Top = nextTop;
			this.lblOrderQuantity.NonResizableFont = true;
			this.lblOrderQuantity.TextAlign = ContentAlignment.MiddleLeft;
			this.lblOrderQuantity.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
			this.lblOrderQuantity.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
			this.lblOrderQuantity.Paint += this.LblOrderQuantity_Paint;
			// MinimumSize keeps the label at least 35 pixels tall, so the quantity row starts at
			// 36 or lower.
			nextTop += this.lblPurchasePower.Height + 1;
			this.orderQuantitySelectorControl.Top = nextTop;
			this.orderQuantitySelectorControl.Height = 32;
			this.orderQuantitySelectorControl.QuantityChanged += this.OrderQuantitySelectorControl_QuantityChanged;
			this.orderQuantitySelectorControl.CalculatorClicked += this.OrderQuantitySelectorControl_CalculatorClicked;
			nextTop += this.orderQuantitySelectorControl.Height + 1;
			this.ordertypeSelectorControl.Top = nextTop;
			this.ordertypeSelectorControl.Height = 32;
			this.ordertypeSelectorControl.TabStop = false;
			this.ordertypeSelectorControl.OrderTypeChanged += this.OrderAvailableTypes_OrderTypeChanged;
			nextTop += this.ordertypeSelectorControl.Height + 1;
			this.orderPriceSelectorControl.Top = nextTop;
			this.orderPriceSelectorControl.Height = 32;
			this.orderPriceSelectorControl.ValueChanged += this.OrderPriceSelectorControl_ValueChanged;
			this.orderPriceSelectorControl.PriceToolTipRequested += this.OrderPriceSelectorControl_PriceToolTipRequested;
			// The market-price display occupies the same row as the price selector; UpdateUI shows
			// one or the other depending on whether the order is Market.
			this.orderMarketPriceControl.Top = nextTop;
			this.orderMarketPriceControl.Height = 32;
			// A 10-pixel gap, rather than 1, separates the price row from the order-value box.
			nextTop += this.orderPriceSelectorControl.Height + 10;
			// Read-only box that shows the order value text the host passes to UpdateOrderValue.
			this.button1.HideSelection = true;
			this.button1.Top = nextTop;
			this.button1.MyTabStop = true;
			this.button1.SelectedText = "";
			this.button1.SelectionLength = 0;
			this.button1.SelectionStart = 0;
			this.button1.Height = 30;
			this.button1.NonResizableFont = true;
			this.button1.Font = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
			this.button1.InnerTextBox.Font = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
			this.button1.Readonly = true;
			this.button1.TextForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor;
			this.button1.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.CustomTextBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.CustomTextBackColorMouseHover = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.CustomTextBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.InnerTextBox.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			this.button1.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
			nextTop += this.button1.Height + 10;
			// The Show button and the Good Till Date panel get the same Top; they are never
			// visible together outside edit mode, because the panel only shows once advanced
			// options are on, which hides the Show button.
			this.btnShowAdvancedOptions.Size = new Size(150, 21);
			this.btnShowAdvancedOptions.Top = nextTop;
			this.btnShowAdvancedOptions.BackColor = Color.Transparent;
			this.btnShowAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_ShowAdvancedOptions;
			this.btnShowAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_ShowAdvancedOptions_MouseHover;
			this.btnShowAdvancedOptions.ButtonText = TcTextTranslation.ArabizingFormText("Show Advanced Order Options", 108);
			this.btnShowAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_ShowAdvancedOptions_ForeColor;
			this.btnShowAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
			this.btnShowAdvancedOptions.NonResizableFont = true;
			this.btnShowAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
			this.btnShowAdvancedOptions.ShowInCenter = true;
			this.btnShowAdvancedOptions.Click += this.BtnShowAdvancedOptions_Click;
			this.pnlGoodTillDate.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			this.pnlGoodTillDate.Size = new Size(250, 40);
			this.pnlGoodTillDate.Top = nextTop;
			this.lblGoodTillDate.BackColor = Color.Transparent;
			this.lblGoodTillDate.Top = 10;
			this.lblGoodTillDate.AutoSize = true;
			this.lblGoodTillDate.Text = TcTextTranslation.ArabizingFormText("Good Till Date", 15);
			this.lblGoodTillDate.TextAlign = ContentAlignment.MiddleCenter;
			this.lblGoodTillDate.NonResizableFont = true;
			this.dtpOrderExpirationDate.Top = 0;
			this.dtpOrderExpirationDate.Size = new Size(140, 35);
			this.dtpOrderExpirationDate.Name = "dtpOrderExpirationDate";
			// Mirrors the date picker for Arabic, matching the mirroring Set_XLocation_Width
			// applies to the other children.
			this.dtpOrderExpirationDate.RightToLeft = (global::Common.GlobalFlags.IsArabic
				? RightToLeft.Yes
				: RightToLeft.No);
			// Defaults expiry to one month ahead of the current local time, with DateOnly set so
			// only the date part is edited.
			this.dtpOrderExpirationDate.Value = DateTime.Now.AddMonths(1);
			this.dtpOrderExpirationDate.DateOnly = true;
			// The Good Till Date panel is 40 pixels tall, so the take-profit/stop-loss panel
			// starts one pixel below it.
			nextTop = this.pnlGoodTillDate.Bottom + 1;
			this.pnlTakeProfitAndStopLoss.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
			this.pnlTakeProfitAndStopLoss.Size = new Size(250, 120);
			this.pnlTakeProfitAndStopLoss.Top = nextTop;
			this.lblCondition.Top = 0;
			this.lblCondition.BackColor = Color.Transparent;
			this.lblCondition.Size = new Size(200, 40);
			this.lblCondition.NonResizableFont = true;
			this.lblCondition.Text = TcTextTranslation.ArabizingFormText("Take Profit / Stop Loss", 107);
			this.lblCondition.TextAlign = ContentAlignment.MiddleLeft;
			this.lblCondition.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
			// Take profit sits 5 pixels below the 40-pixel caption and stop loss 5 pixels below
			// take profit, all in coordinates of the inner panel.
			this.takeProfitPriceSelectorControl.Top = this.lblCondition.Bottom + 5;
			this.takeProfitPriceSelectorControl.Text = TcTextTranslation.ArabizingFormText("Take Profit", 103);
			this.takeProfitPriceSelectorControl.CheckedChanged += this.TakeProfitPriceSelectorControl_CheckedChanged;
			this.takeProfitPriceSelectorControl.ValueChanged += this.TakeProfitPriceSelectorControl_ValueChanged;
			this.takeProfitPriceSelectorControl.ToolTipRequested += this.TakeProfitPriceSelectorControl_ToolTipRequested;
			this.stopLossPriceSelectorControl.Top = this.takeProfitPriceSelectorControl.Bottom + 5;
			this.stopLossPriceSelectorControl.Text = TcTextTranslation.ArabizingFormText("Stop Loss", 93);
			this.stopLossPriceSelectorControl.CheckedChanged += this.StopPriceSelectorControl_CheckedChanged;
			this.stopLossPriceSelectorControl.ValueChanged += this.StopPriceSelectorControl_ValueChanged;
			this.stopLossPriceSelectorControl.ToolTipRequested += this.StopPriceSelectorControl_ToolTipRequested;
			// nextTop already equals the panel's Top here, and Bottom includes that Top again, so the
			// Hide button lands about one panel-offset lower than the panel's bottom. UpdateUI
			// resets the button's Top anyway.
			nextTop = nextTop + this.pnlTakeProfitAndStopLoss.Bottom + 1;
			this.btnHideAdvancedOptions.Top = nextTop;
			this.btnHideAdvancedOptions.Size = new Size(150, 21);
			this.btnHideAdvancedOptions.BackColor = Color.Transparent;
			this.btnHideAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_HideAdvancedOptions;
			this.btnHideAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_HideAdvancedOptions_MouseHover;
			this.btnHideAdvancedOptions.ButtonText = TcTextTranslation.ArabizingFormText("Hide Advanced Order Options", 109);
			this.btnHideAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor;
			this.btnHideAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
			this.btnHideAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
			this.btnHideAdvancedOptions.NonResizableFont = true;
			this.btnHideAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
			this.btnHideAdvancedOptions.ShowInCenter = true;
			this.btnHideAdvancedOptions.Click += this.BtnHideAdvancedOptions_Click;
			nextTop = this.btnHideAdvancedOptions.Bottom;
			// The panel's initial height ends at the Hide button, replacing the 600 set in
			// InitializeComponent.
			this.Height = nextTop;
			this.loadingPanel.Location = new Point(0, 0);
			// Fill docking makes the loading overlay cover the whole panel whatever its height.
			this.loadingPanel.Dock = DockStyle.Fill;
			this.pnlGoodTillDate.Controls.Add(this.lblGoodTillDate);
			this.pnlGoodTillDate.Controls.Add(this.dtpOrderExpirationDate);
			this.pnlTakeProfitAndStopLoss.Controls.Add(this.lblCondition);
			this.pnlTakeProfitAndStopLoss.Controls.Add(this.takeProfitPriceSelectorControl);
			this.pnlTakeProfitAndStopLoss.Controls.Add(this.stopLossPriceSelectorControl);
			this.Controls.Add(this.lblPurchasePower);
			this.Controls.Add(this.lblFreeQuantity);
			this.Controls.Add(this.lblOrderQuantity);
			this.Controls.Add(this.ordertypeSelectorControl);
			this.Controls.Add(this.orderPriceSelectorControl);
			this.Controls.Add(this.orderMarketPriceControl);
			this.Controls.Add(this.orderQuantitySelectorControl);
			this.Controls.Add(this.button1);
			// In edit mode the advanced-option buttons are never parented, which is why the Resize
			// handler skips them there: Set_XLocation_Width reads Parent in Arabic mode.
			if (!this._parentForm.InEditMode)
			{
				this.Controls.Add(this.btnShowAdvancedOptions);
				this.Controls.Add(this.btnHideAdvancedOptions);
			}
			this.Controls.Add(this.pnlTakeProfitAndStopLoss);
			this.Controls.Add(this.pnlGoodTillDate);
			this.Controls.Add(this.loadingPanel);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Applies the host's order state to layout and visibility. A StopLimit order hides the
		/// quantity, value, expiry, take-profit/stop-loss and advanced-option controls, and moves
		/// the type selector up under the label slot. For every other type, the rows stack
		/// quantity, then type, then price. Take-profit and stop-loss only appear on Buy, in edit
		/// mode or with advanced options on. This method does nothing once the control is disposed.
		/// </summary>
		public void UpdateUI(clsPaperTradingBuySellProperties properties)
		{
			// Returns early because the host can still call this after the panel is disposed, and
			// touching disposed child controls would fail.
			if (base.IsDisposed)
			{
				return;
			}
			// StopLimit is only offered on the Sell side (see SetOrderTypeItems), so isStopLimit being
			// true in practice means a Sell order.
			bool isStopLimit = properties.OrderInfo.Type == PaperTradingOrderType.StopLimit;
			bool isBuy = properties.OrderInfo.Side == PaperTradingOrderSide.BUY;
			bool isMarket = properties.OrderInfo.Type == PaperTradingOrderType.MARKET;
			if (isStopLimit)
			{
				// With the quantity selector hidden, the type selector moves up into the quantity
				// row directly below the header label.
				this.ordertypeSelectorControl.Top = this.lblFreeQuantity.Bottom + 1;
				this.orderPriceSelectorControl.Top = this.ordertypeSelectorControl.Bottom + 1;
				this.orderQuantitySelectorControl.Visible = false;
				this.button1.Visible = false;
				this.pnlGoodTillDate.Visible = false;
				this.lblGoodTillDate.Visible = false;
				this.dtpOrderExpirationDate.Visible = false;
				this.pnlTakeProfitAndStopLoss.Visible = false;
				this.stopLossPriceSelectorControl.Visible = false;
				this.takeProfitPriceSelectorControl.Visible = false;
				this.btnShowAdvancedOptions.Visible = false;
				this.btnHideAdvancedOptions.Visible = false;
				// The panel shrinks to end 10 pixels below the price row, since every row beneath
				// it is hidden.
				this.Height = this.orderPriceSelectorControl.Bottom + 10;
			}
			else
			{
				// Recreates InitDesigner's stacking of quantity, type and price, so the
				// market-price control, positioned only in InitDesigner, lines up with the price
				// row while the row heights stay as InitDesigner set them.
				this.ordertypeSelectorControl.Top = this.orderQuantitySelectorControl.Bottom + 1;
				this.orderPriceSelectorControl.Top = this.ordertypeSelectorControl.Bottom + 1;
				// The Hide button goes below the take-profit/stop-loss panel only when that panel
				// is shown, meaning Buy with advanced options; otherwise it sits 10 pixels below
				// the Good Till Date panel.
				this.btnHideAdvancedOptions.Top = ((!isBuy || !properties.ShowAdvancedOptions) ? (this.pnlGoodTillDate.Bottom + 10) : (this.pnlTakeProfitAndStopLoss.Bottom + 10));
				// Calculated after the Hide button has moved, so its Bottom is current. For
				// example, in edit mode a Buy ends at the take-profit/stop-loss panel and a Sell
				// at the Good Till Date panel; outside edit mode, advanced options on ends at the
				// Hide button, off ends at the Show button.
				this.Height = (this._parentForm.InEditMode ? (isBuy ? this.pnlTakeProfitAndStopLoss.Bottom : this.pnlGoodTillDate.Bottom) : (properties.ShowAdvancedOptions ? this.btnHideAdvancedOptions.Bottom : this.btnShowAdvancedOptions.Bottom));
				this.orderQuantitySelectorControl.Visible = true;
				this.button1.Visible = true;
				// Edit mode always shows the advanced rows, with no buttons to toggle them.
				bool advancedPanelsShown = this._parentForm.InEditMode || properties.ShowAdvancedOptions;
				this.pnlTakeProfitAndStopLoss.Visible = (isBuy && advancedPanelsShown);
				this.stopLossPriceSelectorControl.Visible = (isBuy && advancedPanelsShown);
				this.takeProfitPriceSelectorControl.Visible = (isBuy && advancedPanelsShown);
				this.pnlGoodTillDate.Visible = advancedPanelsShown;
				this.lblGoodTillDate.Visible = advancedPanelsShown;
				this.dtpOrderExpirationDate.Visible = advancedPanelsShown;
				this.btnShowAdvancedOptions.Visible = (!this._parentForm.InEditMode && !properties.ShowAdvancedOptions);
				this.btnHideAdvancedOptions.Visible = (!this._parentForm.InEditMode && properties.ShowAdvancedOptions);
			}
			// In edit mode the order type stays as it is, so the selector is made read-only.
			this.ordertypeSelectorControl.IsReadOnly = this._parentForm.InEditMode;
			// A Market order has no user price, so the price selector is read-only as well as
			// hidden below.
			this.orderPriceSelectorControl.ReadOnly = isMarket;
			// Exactly one header label ends up visible: purchase power on Buy, free quantity on a
			// non-StopLimit Sell, order quantity on a StopLimit Sell.
			this.lblPurchasePower.Visible = isBuy;
			this.lblFreeQuantity.Visible = (!isBuy && !isStopLimit);
			this.lblOrderQuantity.Visible = (!isBuy && isStopLimit);
			this.orderPriceSelectorControl.Visible = !isMarket;
			this.orderMarketPriceControl.Visible = isMarket;
			// Rebuilds the type list for the side, which also reselects the type and reapplies the
			// side colours and calculator visibility.
			this.SetOrderSideChanges(properties.OrderInfo.Side, properties.OrderInfo.Type);
			// Runs the horizontal layout directly because changed visibility and tops do not raise
			// Resize; the handler ignores both arguments.
			this.PaperTradingOrderDetailsControl_Resize(null, null);
		}

		public void ShowLoadingImage()
		{
			this.loadingPanel.ShowLoadingImage();
		}

		/// <summary>
		/// Moves focus back to the price selector once the overlay is hidden.
		/// </summary>
		public void HideLoadingImage()
		{
			this.loadingPanel.HideLoadingImage();
			this.orderPriceSelectorControl.Focus();
		}

		/// <summary>
		/// Type items, colours and calculator visibility all depend on the side, so the host calls
		/// this whenever the side or type changes.
		/// </summary>
		public void SetOrderSideChanges(PaperTradingOrderSide side, PaperTradingOrderType type)
		{
			this.SetOrderTypeItems(side, type);
			this.UpdateControlsBackColor(side);
			this.ShowHideCalculatorButton(side);
		}

		/// <summary>
		/// Clears and refills the selector on every call. Buy offers Market and Limit, Sell also
		/// offers StopLimit, and any other side leaves the list empty before the requested type is
		/// assigned.
		/// </summary>
		private void SetOrderTypeItems(PaperTradingOrderSide side, PaperTradingOrderType type)
		{
			this.ordertypeSelectorControl.Clear();
			switch (side)
			{
			case PaperTradingOrderSide.BUY:
				this.ordertypeSelectorControl.AddItem(new RightLeftSelectorItem<PaperTradingOrderType>(PaperTradingService.TranslatePaperTradingOrderType(PaperTradingOrderType.MARKET), PaperTradingOrderType.MARKET));
				this.ordertypeSelectorControl.AddItem(new RightLeftSelectorItem<PaperTradingOrderType>(PaperTradingService.TranslatePaperTradingOrderType(PaperTradingOrderType.LIMIT), PaperTradingOrderType.LIMIT));
				break;
			case PaperTradingOrderSide.SELL:
				this.ordertypeSelectorControl.AddItem(new RightLeftSelectorItem<PaperTradingOrderType>(PaperTradingService.TranslatePaperTradingOrderType(PaperTradingOrderType.MARKET), PaperTradingOrderType.MARKET));
				this.ordertypeSelectorControl.AddItem(new RightLeftSelectorItem<PaperTradingOrderType>(PaperTradingService.TranslatePaperTradingOrderType(PaperTradingOrderType.LIMIT), PaperTradingOrderType.LIMIT));
				this.ordertypeSelectorControl.AddItem(new RightLeftSelectorItem<PaperTradingOrderType>(PaperTradingService.TranslatePaperTradingOrderType(PaperTradingOrderType.StopLimit), PaperTradingOrderType.StopLimit));
				break;
			}
			// Assigned after the items are added, so the requested type can be matched against the
			// new list.
			this.ordertypeSelectorControl.OrderType = type;
		}

		/// <summary>
		/// The null checks make this a no-op while the child controls have not been created yet, as
		/// can happen when FreeQuantity is set early.
		/// </summary>
		private void ShowHideCalculatorButton(PaperTradingOrderSide side)
		{
			if (this.orderQuantitySelectorControl == null)
			{
				return;
			}
			if (this.ordertypeSelectorControl == null)
			{
				return;
			}
			// The quantity calculator is offered only on the Buy side.
			this.orderQuantitySelectorControl.CalculatorOptionVisible = (side == PaperTradingOrderSide.BUY);
		}

		/// <summary>
		/// Sets a child's horizontal position given in left-to-right terms, flipping it within the
		/// parent for Arabic. For example, a parent 285 wide with left 5 and width 140 gives 285 −
		/// 5 − 140 = 140 in Arabic. Parent is read only in the Arabic branch, so there the child
		/// must already be added to a container.
		/// </summary>
		private void Set_XLocation_Width(Control cntrl, int left, int width)
		{
			if (GlobalFlags.IsArabic)
			{
				left = cntrl.Parent.Width - left - width;
			}
			cntrl.Left = left;
			cntrl.Width = width;
		}

		/// <summary>
		/// Any side other than Buy or Sell falls through with the purchase power label's current
		/// colour, which is then reapplied to every row.
		/// </summary>
		private void UpdateControlsBackColor(PaperTradingOrderSide orderside)
		{
			Color backColor = this.lblPurchasePower.BackColor;
			switch (orderside)
			{
			case PaperTradingOrderSide.BUY:
				backColor = this.backColorSelectedBuy;
				break;
			case PaperTradingOrderSide.SELL:
				backColor = this.backColorSelectedSell;
				break;
			}
			this.lblPurchasePower.BackColor = backColor;
			this.lblFreeQuantity.BackColor = backColor;
			this.lblOrderQuantity.BackColor = backColor;
			this.ordertypeSelectorControl.BackColor = backColor;
			this.orderQuantitySelectorControl.BackColor = backColor;
			this.orderPriceSelectorControl.BackColor = backColor;
			this.orderMarketPriceControl.BackColor = backColor;
			this.pnlTakeProfitAndStopLoss.BackColor = backColor;
			this.takeProfitPriceSelectorControl.BackColor = backColor;
			this.stopLossPriceSelectorControl.BackColor = backColor;
			this.pnlGoodTillDate.BackColor = backColor;
			this.dtpOrderExpirationDate.BackColor = backColor;
		}

		/// <summary>
		/// Only the selector's value changes here; the optional animation is the selector's own
		/// visual cue for a value set from outside.
		/// </summary>
		public void UpdateOrderQuantity(int quantity, bool applyAnimation = false)
		{
			this.orderQuantitySelectorControl.NumValue = quantity;
			if (applyAnimation)
			{
				this.orderQuantitySelectorControl.ApplyAnimation();
			}
		}

		public void UpdateOrderPrice(decimal price, bool applyAnimation = false)
		{
			this.orderPriceSelectorControl.NumValue = price;
			if (applyAnimation)
			{
				this.orderPriceSelectorControl.ApplyAnimation();
			}
		}

		/// <summary>
		/// The price is set before the step lookup because the tick size is chosen from the
		/// selector's current price.
		/// </summary>
		public void UpdateTakeProfitPrice(string marketAbrv, decimal price, bool applyAnimation = false)
		{
			this.takeProfitPriceSelectorControl.NumValue = price;
			this.UpdateTakeProfitPriceRangeAndStep(marketAbrv);
			if (applyAnimation)
			{
				this.takeProfitPriceSelectorControl.ApplyAnimation();
			}
		}

		public void UpdateStopLossPrice(string marketAbrv, decimal price, bool applyAnimation = false)
		{
			this.stopLossPriceSelectorControl.NumValue = price;
			this.UpdateStopPriceRangeAndStep(marketAbrv);
			if (applyAnimation)
			{
				this.stopLossPriceSelectorControl.ApplyAnimation();
			}
		}

		/// <summary>
		/// These focus helpers let the host move the cursor to a specific field, for example after
		/// validation.
		/// </summary>
		public void FoucsOrderPrice()
		{
			this.orderPriceSelectorControl.Focus();
		}

		public void FoucsOrderQuantity()
		{
			this.orderQuantitySelectorControl.Focus();
		}

		public void FoucsTakeProfitPrice()
		{
			this.takeProfitPriceSelectorControl.Focus();
		}

		public void FoucsStopLossPrice()
		{
			this.stopLossPriceSelectorControl.Focus();
		}

		public void FoucsExpirationDate()
		{
			this.dtpOrderExpirationDate.Focus();
		}

		/// <summary>
		/// Looks up the market's tick size for the current stop-loss price and uses it as the
		/// selector's step, then picks decimal places from it: a tick of 0.25 gives 25 against 25,
		/// so two places, while a tick of 0.005 gives 0.5 against 0, so three. DecimalPlaces is
		/// assigned only when it differs.
		/// </summary>
		public void UpdateStopPriceRangeAndStep(string marketAbrv)
		{
			double tickSize = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)this.StopLossPrice);
			this.stopLossPriceSelectorControl.Step = (decimal)tickSize;
			int decimalPlaces = 2;
			if (tickSize * 100.0 > (int)(tickSize * 100.0))
			{
				decimalPlaces = 3;
			}
			if (this.stopLossPriceSelectorControl.DecimalPlaces != decimalPlaces)
			{
				this.stopLossPriceSelectorControl.DecimalPlaces = decimalPlaces;
			}
		}

		/// <summary>
		/// Same tick and decimal rule as the stop-loss version, driven by the current order price.
		/// </summary>
		public void UpdateOrderPriceRangeAndStep(string marketAbrv)
		{
			double tickSize = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)this.OrderPrice);
			this.orderPriceSelectorControl.Step = (decimal)tickSize;
			int decimalPlaces = 2;
			if (tickSize * 100.0 > (int)(tickSize * 100.0))
			{
				decimalPlaces = 3;
			}
			if (this.orderPriceSelectorControl.DecimalPlaces != decimalPlaces)
			{
				this.orderPriceSelectorControl.DecimalPlaces = decimalPlaces;
			}
		}

		/// <summary>
		/// Same tick and decimal rule, driven by the current take-profit price.
		/// </summary>
		public void UpdateTakeProfitPriceRangeAndStep(string marketAbrv)
		{
			double tickSize = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)this.TakeProfitPrice);
			this.takeProfitPriceSelectorControl.Step = (decimal)tickSize;
			int decimalPlaces = 2;
			if (tickSize * 100.0 > (int)(tickSize * 100.0))
			{
				decimalPlaces = 3;
			}
			if (this.takeProfitPriceSelectorControl.DecimalPlaces != decimalPlaces)
			{
				this.takeProfitPriceSelectorControl.DecimalPlaces = decimalPlaces;
			}
		}

		/// <summary>
		/// Only displays the text; the host formats the order value before passing it in.
		/// </summary>
		public void UpdateOrderValue(string orderValueText)
		{
			this.button1.Text = orderValueText;
		}

		public void UpdateTakeProfitCheckedState(bool checkedState)
		{
			this.takeProfitPriceSelectorControl.Checked = checkedState;
		}

		public void UpdateStopLossCheckedState(bool checkedState)
		{
			this.stopLossPriceSelectorControl.Checked = checkedState;
		}

		/// <summary>
		/// The host can use this control as the initial focus target of the panel.
		/// </summary>
		public Control GetDefaultFocucedControl()
		{
			return this.orderQuantitySelectorControl;
		}

		/// <summary>
		/// Widths are set from this panel's width, and each container is sized before its children,
		/// because mirrored children are placed against their parent's new width.
		/// </summary>
		private void PaperTradingOrderDetailsControl_Resize(object sender, EventArgs e)
		{
			if (base.IsDisposed)
			{
				return;
			}
			this.Set_XLocation_Width(this.lblPurchasePower, 0, this.Width);
			this.Set_XLocation_Width(this.lblFreeQuantity, 0, this.Width);
			this.Set_XLocation_Width(this.lblOrderQuantity, 0, this.Width);
			this.Set_XLocation_Width(this.ordertypeSelectorControl, 0, this.Width);
			this.Set_XLocation_Width(this.orderQuantitySelectorControl, 0, this.Width);
			this.Set_XLocation_Width(this.orderPriceSelectorControl, 0, this.Width);
			this.Set_XLocation_Width(this.orderMarketPriceControl, 0, this.Width);
			// The order-value box is inset 5 pixels on each side.
			this.Set_XLocation_Width(this.button1, 5, this.Width - 10);
			this.Set_XLocation_Width(this.pnlTakeProfitAndStopLoss, 0, this.Width);
			// The caption keeps its own width and only gets its left offset, which is mirrored in
			// Arabic.
			this.Set_XLocation_Width(this.lblCondition, 5, this.lblCondition.Width);
			this.Set_XLocation_Width(this.takeProfitPriceSelectorControl, 0, this.Width);
			this.Set_XLocation_Width(this.stopLossPriceSelectorControl, 0, this.Width);
			this.Set_XLocation_Width(this.pnlGoodTillDate, 0, this.Width);
			if (!this._parentForm.InEditMode)
			{
				// Centres the 150-wide button: for a width of 285, 142 − 75 = 67.
				int x = this.Width / 2 - this.btnShowAdvancedOptions.Width / 2;
				this.Set_XLocation_Width(this.btnShowAdvancedOptions, x, this.btnShowAdvancedOptions.Width);
				int x2 = this.Width / 2 - this.btnHideAdvancedOptions.Width / 2;
				this.Set_XLocation_Width(this.btnHideAdvancedOptions, x2, this.btnHideAdvancedOptions.Width);
			}
			this.Set_XLocation_Width(this.lblGoodTillDate, 5, this.lblGoodTillDate.Width);
			// Pins the date picker 5 pixels from the panel's far edge: a 285-wide panel gives 285
			// − 140 − 5 = 140.
			this.Set_XLocation_Width(this.dtpOrderExpirationDate, this.pnlGoodTillDate.Width - this.dtpOrderExpirationDate.Width - 5, this.dtpOrderExpirationDate.Width);
		}

		/// <summary>
		/// Draws the label's content by hand instead of using its Text: caption at the leading
		/// edge, the formatted amount in a fixed 150-wide box, and the currency at the trailing
		/// edge.
		/// </summary>
		private void LblPurchasePower_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string caption = TcTextTranslation.ArabizingFormText("Purchase Power", 81);
				// Formats with the active symbol's market rules, using the N1 pattern for one
				// decimal.
				string valueText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this._parentForm.GetActiveSymbol(), (double)this.PowerValue, "N1");
				SizeF sizeF = TextUtils.MeasureString(e.Graphics, caption, this.lblPurchasePower.Font);
				SizeF sizeF2 = TextUtils.MeasureString(e.Graphics, this.PowerCurrency, this.lblPurchasePower.Font);
				RectangleF rectangleF = new RectangleF(5f, 0f, sizeF.Width, this.lblPurchasePower.Height);
				// The amount box ends 35 pixels before the trailing edge: for a 285-wide label it
				// spans 100 to 250.
				RectangleF rectangleF2 = new RectangleF(this.lblPurchasePower.Width - 185, 0f, 150f, this.lblPurchasePower.Height);
				RectangleF rectangleF3 = new RectangleF(this.lblPurchasePower.Width - (sizeF2.Width + 5f), 0f, sizeF2.Width, this.lblPurchasePower.Height);
				// In Arabic the caption moves to the right edge, the currency to the left at 5,
				// and the amount starts right after the currency.
				if (GlobalFlags.IsArabic)
				{
	                rectangleF = new RectangleF(this.lblPurchasePower.Width - (5f + sizeF.Width), 0f, sizeF.Width, this.lblPurchasePower.Height);
	                rectangleF3 = new RectangleF(5f, 0f, sizeF2.Width, this.lblPurchasePower.Height);
	                rectangleF2 = new RectangleF(rectangleF3.Right, 0f, 150f, this.lblPurchasePower.Height);
				}
				// The same centred, non-wrapping format is used for all three parts, with
				// right-to-left direction added for Arabic.
				StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterAligned, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);
				using (SolidBrush solidBrush = new SolidBrush(this.lblPurchasePower.LabelForeColor))
				{
					TextUtils.DrawString(e.Graphics, caption, this.lblPurchasePower.Font, solidBrush, rectangleF, stringFormat, false);
				}
				using (SolidBrush solidBrush2 = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor))
				{
					TextUtils.DrawString(e.Graphics, valueText, this.lblPurchasePower.Font, solidBrush2, rectangleF2, stringFormat, false);
				}
				using (SolidBrush solidBrush3 = new SolidBrush(this.lblPurchasePower.LabelForeColor))
				{
					TextUtils.DrawString(e.Graphics, this.PowerCurrency, this.lblPurchasePower.Font, solidBrush3, rectangleF3, stringFormat, false);
				}
			}
			catch (Exception ex)
			{
				// Paint errors are logged and swallowed so one bad value cannot break repainting
				// of the screen.
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Same three-part layout as the purchase power label, showing the free quantity with a
		/// share unit.
		/// </summary>
		private void LblFreeQuantity_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string caption = TcTextTranslation.ArabizingFormText("Free Quantity", 82);
				// Uses the N0 pattern, so the quantity is drawn without decimals.
				string valueText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this._parentForm.GetActiveSymbol(), (double)this.freeQuantity, "N0");
				string unitText = TcTextTranslation.ArabizingFormText("Share", 52);
				SizeF sizeF = TextUtils.MeasureString(e.Graphics, caption, this.lblFreeQuantity.Font);
				SizeF sizeF2 = TextUtils.MeasureString(e.Graphics, unitText, this.lblFreeQuantity.Font);
				RectangleF rectangleF = new RectangleF(5f, 0f, sizeF.Width, this.lblFreeQuantity.Height);
				RectangleF rectangleF2 = new RectangleF(this.lblFreeQuantity.Width - 185, 0f, 150f, this.lblFreeQuantity.Height);
				RectangleF rectangleF3 = new RectangleF(this.lblFreeQuantity.Width - (sizeF2.Width + 5f), 0f, sizeF2.Width, this.lblFreeQuantity.Height);
				if (GlobalFlags.IsArabic)
				{
	                rectangleF = new RectangleF(this.lblFreeQuantity.Width - (sizeF.Width + 5f), 0f, sizeF.Width, this.lblFreeQuantity.Height);
	                rectangleF3 = new RectangleF(5f, 0f, sizeF2.Width, this.lblFreeQuantity.Height);
	                rectangleF2 = new RectangleF(rectangleF3.Right, 0f, 150f, this.lblFreeQuantity.Height);
				}
				StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterAligned, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);
				using (SolidBrush solidBrush = new SolidBrush(this.lblFreeQuantity.LabelForeColor))
				{
					TextUtils.DrawString(e.Graphics, caption, this.lblFreeQuantity.Font, solidBrush, rectangleF, stringFormat, false);
				}
				using (SolidBrush solidBrush2 = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor))
				{
					TextUtils.DrawString(e.Graphics, valueText, this.lblFreeQuantity.Font, solidBrush2, rectangleF2, stringFormat, false);
				}
				using (SolidBrush solidBrush3 = new SolidBrush(this.lblFreeQuantity.LabelForeColor))
				{
					TextUtils.DrawString(e.Graphics, unitText, this.lblFreeQuantity.Font, solidBrush3, rectangleF3, stringFormat, false);
				}
			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Same three-part layout, showing the host-set OrderQuantity rather than the quantity
		/// selector's value.
		/// </summary>
		private void LblOrderQuantity_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string caption = TcTextTranslation.ArabizingFormText("Order Quantity", 115);
				string valueText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this._parentForm.GetActiveSymbol(), (double)this.OrderQuantity, "N0");
				string unitText = TcTextTranslation.ArabizingFormText("Share", 52);
				SizeF sizeF = TextUtils.MeasureString(e.Graphics, caption, this.lblOrderQuantity.Font);
				SizeF sizeF2 = TextUtils.MeasureString(e.Graphics, unitText, this.lblOrderQuantity.Font);
				RectangleF rectangleF = new RectangleF(5f, 0f, sizeF.Width, this.lblOrderQuantity.Height);
				RectangleF rectangleF2 = new RectangleF(this.lblOrderQuantity.Width - 185, 0f, 150f, this.lblOrderQuantity.Height);
				RectangleF rectangleF3 = new RectangleF(this.lblOrderQuantity.Width - (sizeF2.Width + 5f), 0f, sizeF2.Width, this.lblOrderQuantity.Height);
				if (GlobalFlags.IsArabic)
				{
	                rectangleF = new RectangleF(this.lblOrderQuantity.Width - (sizeF.Width + 5f), 0f, sizeF.Width, this.lblOrderQuantity.Height);
	                rectangleF3 = new RectangleF(5f, 0f, sizeF2.Width, this.lblOrderQuantity.Height);
	                rectangleF2 = new RectangleF(rectangleF3.Right, 0f, 150f, this.lblOrderQuantity.Height);
				}
				StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterAligned, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);
				using (SolidBrush solidBrush = new SolidBrush(this.lblOrderQuantity.LabelForeColor))
				{
					TextUtils.DrawString(e.Graphics, caption, this.lblOrderQuantity.Font, solidBrush, rectangleF, stringFormat, false);
				}
				using (SolidBrush solidBrush2 = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor))
				{
					TextUtils.DrawString(e.Graphics, valueText, this.lblOrderQuantity.Font, solidBrush2, rectangleF2, stringFormat, false);
				}
				using (SolidBrush solidBrush3 = new SolidBrush(this.lblOrderQuantity.LabelForeColor))
				{
					TextUtils.DrawString(e.Graphics, unitText, this.lblOrderQuantity.Font, solidBrush3, rectangleF3, stringFormat, false);
				}
			}
			catch (Exception ex)
			{
				global::Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Double-clicking the free quantity fills the quantity selector with the whole free
		/// quantity and focuses it.
		/// </summary>
		private void LblFreeQuantity_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.orderQuantitySelectorControl.NumValue = this.freeQuantity;
			this.orderQuantitySelectorControl.Focus();
		}

		/// <summary>
		/// Relays the click unchanged; visibility of the advanced rows changes only when the host
		/// calls UpdateUI.
		/// </summary>
		private void BtnShowAdvancedOptions_Click(object sender, EventArgs e)
		{
			if (this.ShowAdvanceOptionsClicked != null)
			{
				this.ShowAdvanceOptionsClicked(sender, e);
			}
		}

		private void BtnHideAdvancedOptions_Click(object sender, EventArgs e)
		{
			if (this.HideAdvanceOptionsClicked != null)
			{
				this.HideAdvanceOptionsClicked(sender, e);
			}
		}

		private void OrderAvailableTypes_OrderTypeChanged(object sender, ItemValueChangedEventArgs<PaperTradingOrderType> e)
		{
			if (this.OrderTypeChanged != null)
			{
				this.OrderTypeChanged(sender, e);
			}
		}

		/// <summary>
		/// Turns the selector's bounds-only callback into the richer tooltip event carrying the
		/// stop-loss value and its control.
		/// </summary>
		private void StopPriceSelectorControl_ToolTipRequested(Rectangle bounds)
		{
			if (this.StopLossToolTipRequested != null)
			{
				this.StopLossToolTipRequested(this.stopLossPriceSelectorControl.NumValue, this.stopLossPriceSelectorControl, bounds);
			}
		}

		private void TakeProfitPriceSelectorControl_ToolTipRequested(Rectangle bounds)
		{
			if (this.TakeProfitToolTipRequested != null)
			{
				this.TakeProfitToolTipRequested(this.takeProfitPriceSelectorControl.NumValue, this.takeProfitPriceSelectorControl, bounds);
			}
		}

		private void StopPriceSelectorControl_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.StopLossValueChanged != null)
			{
				this.StopLossValueChanged(sender, e);
			}
		}

		private void TakeProfitPriceSelectorControl_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.TakeProfitValueChanged != null)
			{
				this.TakeProfitValueChanged(sender, e);
			}
		}

		/// <summary>
		/// Passes the current quantity and the quantity selector so the host can open its
		/// calculator next to that row.
		/// </summary>
		private void OrderQuantitySelectorControl_CalculatorClicked(Rectangle bounds)
		{
			if (this.CalculatorClicked != null)
			{
				this.CalculatorClicked(this.orderQuantitySelectorControl.NumValue, this.orderQuantitySelectorControl, bounds);
			}
		}

		/// <summary>
		/// Relays the quantity selector's event with that selector as sender.
		/// </summary>
		private void OrderQuantitySelectorControl_QuantityChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.QuantityChanged != null)
			{
				this.QuantityChanged(sender, e);
			}
		}

		private void OrderPriceSelectorControl_PriceToolTipRequested(Rectangle bounds)
		{
			if (this.PriceToolTipRequested != null)
			{
				this.PriceToolTipRequested(this.orderPriceSelectorControl.NumValue, this.orderPriceSelectorControl, bounds);
			}
		}

		/// <summary>
		/// Relays the price selector's event with that selector as sender.
		/// </summary>
		private void OrderPriceSelectorControl_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.PriceChanged != null)
			{
				this.PriceChanged(sender, e);
			}
		}

		/// <summary>
		/// Forwards the checkbox's current state rather than the event args.
		/// </summary>
		private void StopPriceSelectorControl_CheckedChanged(object sender, EventArgs e)
		{
			if (this.StopLossCheckedChanged != null)
			{
				this.StopLossCheckedChanged(this.stopLossPriceSelectorControl.Checked);
			}
		}

		private void TakeProfitPriceSelectorControl_CheckedChanged(object sender, EventArgs e)
		{
			if (this.TakeProfitCheckedChanged != null)
			{
				this.TakeProfitCheckedChanged(this.takeProfitPriceSelectorControl.Checked);
			}
		}

		/// <summary>
		/// _components holds no child controls; those are in Controls and are disposed by the base
		/// Control.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this._components != null)
			{
				this._components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the component container and the default 285×600 size; InitDesigner replaces the
		/// height afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this._components = new Container();
			this.Size = new Size(285, 600);
		}

		private decimal orderQuantity;

		private decimal powerValue;

		private string powerCurrency;

		private decimal freeQuantity;

		/// <summary>
		/// Colours applied to all rows by UpdateControlsBackColor for Buy and Sell respectively.
		/// </summary>
		private Color backColorSelectedBuy;

		private Color backColorSelectedSell;

		/// <summary>
		/// Host screen supplying the current side, edit mode and active symbol used throughout
		/// layout and painting.
		/// </summary>
		private PaperTradingBuyAndSellScreen _parentForm;

		/// <summary>
		/// The three header labels share one slot and draw their content in their Paint handlers.
		/// </summary>
		private CustomLabel lblPurchasePower;

		private CustomLabel lblFreeQuantity;

		private CustomLabel lblOrderQuantity;

		private OrderTypeControl<PaperTradingOrderType> ordertypeSelectorControl;

		private OrderQuantitySelectorControl orderQuantitySelectorControl;

		private OrderPriceSelectorControl orderPriceSelectorControl;

		/// <summary>
		/// Display used in place of the price selector for Market orders.
		/// </summary>
		private OrderMarketPriceControl orderMarketPriceControl;

		/// <summary>
		/// Read-only text box that shows the order value text.
		/// </summary>
		private CustomTextBox button1;

		private CustomTextButton btnShowAdvancedOptions;

		/// <summary>
		/// Holds the caption and the take-profit and stop-loss selectors; shown only on Buy with
		/// advanced rows.
		/// </summary>
		private Panel pnlTakeProfitAndStopLoss;

		private CustomLabel lblCondition;

		private OrderCheckablePriceSelectorControl stopLossPriceSelectorControl;

		private OrderCheckablePriceSelectorControl takeProfitPriceSelectorControl;

		/// <summary>
		/// Holds the Good Till Date caption and expiry picker; shown whenever the advanced rows
		/// are.
		/// </summary>
		private Panel pnlGoodTillDate;

		private CustomLabel lblGoodTillDate;

		private FlatDatePicker dtpOrderExpirationDate;

		private CustomTextButton btnHideAdvancedOptions;

		/// <summary>
		/// Overlay that covers the panel while the host is busy.
		/// </summary>
		private CustomLoadingPanel loadingPanel;

		private IContainer _components;
	}
}
