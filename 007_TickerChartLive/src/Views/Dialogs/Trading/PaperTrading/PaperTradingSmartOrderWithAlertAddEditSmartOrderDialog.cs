/*
 * Builds a modal WinForms dialog that collects a paper-trading smart order for one symbol: side,
 * quantity, order type and, for the All_Market type only, a price, then writes them into
 * SmartOrderInfo when OK is accepted. The constructor creates the buy/sell panel and the details
 * panel, wires their events, stacks them vertically and seeds the price from the quote snapshot's
 * last value. OnLoad then overwrites those fields from SmartOrderInfo, so a caller editing an
 * order must assign the property before the form is shown. Each change of side, type, price or
 * quantity rebuilds the OK button's text and colours. Price edits are snapped to the selector's
 * step, and shared tooltip instances supply quantity and suggested price, with their handlers
 * detached when the form closes.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using My.Resources;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    public class PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog : CustomForm
    {
        #region Fields

        /// <summary>
        /// Symbol passed to the constructor; it drives the snapshot lookup, the market abbreviation
        /// used for price steps, and the company lookup for the price tooltip.
        /// </summary>
        private string lastSymbol;

        /// <summary>
        /// Null means a new order; btnOk_Click creates an instance only when none was assigned,
        /// otherwise it updates the caller's object in place.
        /// </summary>
        private clsSmartOrderInfo _SmartOrderInfo;
        internal PaperTradingBuyAndSellPriceVolumeControl pnlBuySell;
        internal PaperTradingSmartOrderDetailsControl pnlOrderDetails;
        internal CustomFlatButton btnOk;
        /// <summary>
        /// Price selector value as it stood after the previous ValueChanged handling; starts at 0
        /// and is compared with the new value to detect a single downward tick.
        /// </summary>
        private decimal lastNumPriceValue;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Properties

        public clsSmartOrderInfo SmartOrderInfo { get { return _SmartOrderInfo; } set { _SmartOrderInfo = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run before InitDesign because the panel and button widths are
        /// derived from this.Width (295 - 20 = 275), and InitDesign must run before the direction,
        /// text and layout steps that touch the created controls.
        /// </summary>
        public PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog(string symbol)
        {
            lastSymbol = symbol;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            InitializeComponent();
            InitDesign();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // load default price
            ConcurrentDictionary<string, TickerChartLive.Services.DataStreaming.FieldInfo> snapShot = QuotesTopicService.Instance.GetCompanySnapshot(lastSymbol);
            // Stays 0 when there is no snapshot or it lacks the Last field; an All_Market order at
            // that price is then rejected by btnOk_Click until the user enters one.
            double last = 0.0;
            if (snapShot != null && snapShot.ContainsKey(TickerChartLive.Services.DataStreaming.StreamFields.Tickerchart.Last))
            {
                last = snapShot[TickerChartLive.Services.DataStreaming.StreamFields.Tickerchart.Last].DoubleValue;
            }
            pnlOrderDetails.ctrlPriceSelector.NumValue = (decimal)last;

            // events handling
            this.Load += OnLoad;
        }

        #endregion

        #region Init UI Design

        private void InitDesign()
        {
            // BuySell price and volume panel
            pnlBuySell = new PaperTradingBuyAndSellPriceVolumeControl();
            // Side changes are routed through this form so the details panel and the OK button are
            // refreshed together.
            pnlBuySell.OrderSideChanged += PnlBuySell_OnOrderSideChanged;

            // Order Details panel
            pnlOrderDetails = new PaperTradingSmartOrderDetailsControl(pnlBuySell);
            pnlOrderDetails.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
            pnlOrderDetails.ctrlPriceSelector.PriceToolTipRequested += CtrlPriceSelector_ArrowDownClicked;
            pnlOrderDetails.ctrlOrderQuantity.CalculatorClicked += imgQytCalc_Click;
            pnlOrderDetails.ctrlOrderQuantity.QuantityChanged += CtrlOrderQuantity_ValueChanged;

            pnlOrderDetails.ctrlOrderType.OrderTypeChanged += PnlOrderType_OrderTypeChanged;

            // OK button
            btnOk = new CustomFlatButton();
            btnOk.Click += btnOk_Click;

            pnlBuySell.BackColor = Color.Transparent;
            pnlBuySell.Size = new Size(this.Width - 20, 40);
            pnlBuySell.TabStop = false;

            pnlBuySell.CompactView = true;

            pnlOrderDetails.Width = this.Width - 20;
            pnlOrderDetails.ctrlPriceSelector.DecimalPlaces = 2;
            // Default quantity of 1 means the "greater than zero" check in btnOk_Click passes
            // without user input.
            pnlOrderDetails.ctrlOrderQuantity.NumValue = 1;

            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            btnOk.Size = new Size(this.Width - 20, 40);
            btnOk.TabIndex = 4;
            btnOk.ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            btnOk.NonResizableFont = true;

            btnOk.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;
            btnOk.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;

            this.Controls.Add(pnlBuySell);
            this.Controls.Add(pnlOrderDetails);
            this.Controls.Add(btnOk);
        }

        /// <summary>
        /// Right-to-left is applied only for the Arabic interface; otherwise the form keeps its
        /// default direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = "Order".ArabizingFormText(17);
            btnOk.Text = "Ok".ArabizingFormText(9);
        }

        /// <summary>
        /// Stacks the controls with 10-pixel gaps starting at y = 40; UpdateUI runs before the
        /// details panel's Bottom is read so the button lands under its final height, and the form
        /// height is then fitted to the button.
        /// </summary>
        private void UpdateLayout()
        {
            pnlBuySell.Location = new Point(10, 40);

            pnlOrderDetails.UpdateUI();
            pnlOrderDetails.Location = new Point(10, pnlBuySell.Bottom + 10);

            btnOk.Location = new Point(10, pnlOrderDetails.Bottom + 10);

            this.Height = btnOk.Bottom + 11;
        }

        #endregion Init UI Design

        #region Events handling

        /// <summary>
        /// Restores an existing order; the price is taken from it only for All_Market, so other
        /// types keep the snapshot price loaded in the constructor.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // load old values

            if (SmartOrderInfo != null)
            {
                pnlOrderDetails.ctrlOrderQuantity.NumValue = SmartOrderInfo.Quantity;
                // Any side other than BUY maps to SELL.
                pnlBuySell.OrderSide = SmartOrderInfo.OrderSide == SmartOrderSide.BUY ? PaperTradingOrderSide.BUY : PaperTradingOrderSide.SELL;
                pnlOrderDetails.ctrlOrderType.OrderType = SmartOrderInfo.OrderType;
                if (pnlOrderDetails.ctrlOrderType.OrderType == SmartOrderType.All_Market)
                {
                    pnlOrderDetails.ctrlPriceSelector.NumValue = (decimal)SmartOrderInfo.OrderPrice;
                }
            }

            RefreshButtonOkText();
        }

        /// <summary>
        /// Pushes the new side into the details panel and re-lays it out before the button text and
        /// colours are rebuilt from that side.
        /// </summary>
        private void PnlBuySell_OnOrderSideChanged(object sender, EventArgs eventArgs)
        {
            pnlOrderDetails.SetOrderSideChanges(pnlBuySell.OrderSide);
            pnlOrderDetails.UpdateUI();

            RefreshButtonOkText();
        }

        private void PnlOrderType_OrderTypeChanged(Object sender, EventArgs eventArgs)
        {
            pnlOrderDetails.UpdateUI();
            RefreshButtonOkText();
        }

        /// <summary>
        /// Opens the quantity calculator only on the BUY side; on SELL the click does nothing.
        /// Purchase power of the last used account caps the tooltip, and the current quantity is
        /// truncated to an int.
        /// </summary>
        private void imgQytCalc_Click(Rectangle bounds)
        {
            string accountID = PaperTradingService.Instance.LastUsedAccountID;
            decimal price = pnlOrderDetails.ctrlPriceSelector.NumValue;
            decimal purchasePower = (decimal)PaperTradingService.Instance.Accounts.GetPurchasePower(accountID);

            if (pnlBuySell.OrderSide == PaperTradingOrderSide.BUY)
            {
                BuyQuantityToolTip buyQtyTooltip = BuyQuantityToolTip.Instance;

                buyQtyTooltip.MaxValue = purchasePower;
                buyQtyTooltip.AccountID = accountID;
                buyQtyTooltip.Price = price;
                buyQtyTooltip.Quantity = (int)(pnlOrderDetails.ctrlOrderQuantity.NumValue);
                // The tooltip is a shared instance, so these handlers are removed before being added
                // again and each click leaves a single subscription.
                buyQtyTooltip.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                buyQtyTooltip.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                buyQtyTooltip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                buyQtyTooltip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;

                ToolTipService.Instance.Show(buyQtyTooltip, pnlOrderDetails.ctrlOrderQuantity, pnlOrderDetails.ctrlOrderQuantity.RectangleToScreen(bounds));
            }
        }

        /// <summary>
        /// Finds the largest whole quantity whose order value plus commission fits within amount,
        /// starting at amount / price truncated and counting down. Example: amount 1000 at price 10
        /// starts at 100; if 100 shares plus commission exceed 1000 it tries 99, and so on. A zero
        /// price answers 0 before dividing, and if no quantity fits (including a non-positive
        /// amount) the answer is 0.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            decimal price = pnlOrderDetails.ctrlPriceSelector.NumValue;

            if (price == Decimal.Zero)
            {
                qtyCallBack(0);
                return;
            }

            decimal commissionPct = PaperTradingService.Instance.CalculateCommissionPct(PaperTradingService.Instance.LastUsedAccountID);

            int quantity;
            for (quantity = (int)(amount / price); quantity > 0; quantity--)
            {
                decimal orderValue = PaperTradingService.Instance.GetOrderValue(price, quantity);
                decimal commissionValue = PaperTradingService.Instance.GetOrderCommissionValue(orderValue, commissionPct);
                decimal orderNetAmount = orderValue + commissionValue;

                if (amount >= orderNetAmount)
                {
                    qtyCallBack(quantity);
                    return;
                }
            }

            qtyCallBack(0);
        }

        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            pnlOrderDetails.ctrlOrderQuantity.NumValue = quantity;
            pnlOrderDetails.ctrlOrderQuantity.ApplyAnimation();
        }

        /// <summary>
        /// Refreshes the market's price range and step first so Step below matches the current
        /// price; snapping only happens for changes not made by typing, so partial text input is
        /// left alone.
        /// </summary>
        private void CtrlPriceSelector_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(lastSymbol);
            pnlOrderDetails.UpdateOrderPriceRangeAndStep(marketAbrv);
            if (!e.OnTextChange)
            {
                decimal numPriceValue = pnlOrderDetails.ctrlPriceSelector.NumValue;
                decimal numPriceStep = pnlOrderDetails.ctrlPriceSelector.Step;

                // Rounds down to a step multiple. Example: value 10.07 with step 0.05 leaves
                // remainder 0.02, giving 10.05.
                decimal rem = numPriceValue % numPriceStep;
                if (rem != Decimal.Zero)
                {
                    numPriceValue -= rem;
                }

                decimal tickSize = (decimal)MarketTickSize.Instance.GetTickSize(marketAbrv, (double)lastNumPriceValue);
                // When the step at the new price differs from the tick size at the previous price
                // and the value fell by exactly that previous tick, the result is recomputed from
                // the previous price with the new step. Example: previous 10.00 with tick 0.05,
                // new value 9.95 and new step 0.01 gives 9.99.
                if (tickSize != numPriceStep && Math.Abs(lastNumPriceValue - pnlOrderDetails.ctrlPriceSelector.NumValue) == tickSize && pnlOrderDetails.ctrlPriceSelector.NumValue < lastNumPriceValue)
                {
                    numPriceValue = lastNumPriceValue - numPriceStep;
                }

                // Written through ManualUpdateNumPrice so this assignment does not re-enter this
                // handler.
                ManualUpdateNumPrice(numPriceValue);
            }

            RefreshButtonOkText();

            lastNumPriceValue = pnlOrderDetails.ctrlPriceSelector.NumValue;
        }

        /// <summary>
        /// Opens the suggested-price tooltip seeded with the current price and the market tick size
        /// at that price; nothing opens when the symbol has no company info.
        /// </summary>
        private void CtrlPriceSelector_ArrowDownClicked(Rectangle bounds)
        {
            CompanyRowInfo comp = MarketsInfoService.Instance.GetCompanyInfo(lastSymbol);
            if (comp == null)
                return;

            string accountID = PaperTradingService.Instance.LastUsedAccountID;
            decimal price = pnlOrderDetails.ctrlPriceSelector.NumValue;

            double tickSize = MarketTickSize.Instance.GetTickSize(comp.Market.Abrv, (double)pnlOrderDetails.ctrlPriceSelector.NumValue);

            OrderSuggestedPriceToolTip.Instance.CompanySymbol = lastSymbol;
            OrderSuggestedPriceToolTip.Instance.PriceValue = price;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;

            // This subscribes to a shared instance on every open, so the handler is removed first
            // and PriceChanged reaches it only once.
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, pnlOrderDetails.ctrlPriceSelector, pnlOrderDetails.ctrlPriceSelector.RectangleToScreen(bounds));
        }

        /// <summary>
        /// Copies the price picked in the shared tooltip into the selector, which then goes through
        /// the usual ValueChanged handling.
        /// </summary>
        private void PriceToolTip_PriceChanged(Object sender, EventArgs e)
        {
            pnlOrderDetails.ctrlPriceSelector.NumValue = OrderSuggestedPriceToolTip.Instance.PriceValue;
            pnlOrderDetails.ctrlPriceSelector.ApplyAnimation();
        }

        /// <summary>
        /// Detaches the ValueChanged handler around the assignment so a programmatic write does not
        /// trigger another round of snapping; the caller is responsible for updating
        /// lastNumPriceValue.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            pnlOrderDetails.ctrlPriceSelector.ValueChanged -= CtrlPriceSelector_OnValueChanged;
            pnlOrderDetails.ctrlPriceSelector.NumValue = newValue;
            pnlOrderDetails.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
        }

        private void CtrlOrderQuantity_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            RefreshButtonOkText();
        }

        /// <summary>
        /// Checks run in order (quantity, then positive price and step alignment for All_Market
        /// only); any failure shows a message and keeps the dialog open without touching
        /// SmartOrderInfo.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //validation
            if (pnlOrderDetails.ctrlOrderQuantity.NumValue < 1)
            {
                ErrorMessageBoxParams msgBoxParams = new ErrorMessageBoxParams("Wrong Quantity Value".ArabizingFormText(11), "", "Order Quantity must be greater than zero".ArabizingFormText(14));
                MessageBoxService.ShowMessageBox(msgBoxParams, this, false);
                return;
            }

            if (pnlOrderDetails.ctrlOrderType.OrderType == SmartOrderType.All_Market)
            {
                if (pnlOrderDetails.ctrlPriceSelector.NumValue <= 0)
                {
                    ShowMessageBox("Cannot add order with zero or negative price.".ArabizingFormText(46));
                    pnlOrderDetails.ctrlPriceSelector.Focus();
                    return;
                }
                if (!IsValidPriceAccordingToTick(pnlOrderDetails.ctrlPriceSelector.NumValue))
                {
                    ShowMessageBox("Cannot add order with price not in the correct price step of the market.".ArabizingFormText(119));
                    pnlOrderDetails.ctrlPriceSelector.Focus();
                    return;
                }
            }

            if (SmartOrderInfo == null)
                SmartOrderInfo = new clsSmartOrderInfo();

            // The account comes from the service's last used account at the moment OK is pressed,
            // not from the order loaded in OnLoad.
            SmartOrderInfo.AccountId = PaperTradingService.Instance.LastUsedAccountID;
            SmartOrderInfo.OrderSide = pnlBuySell.OrderSide == PaperTradingOrderSide.BUY ? SmartOrderSide.BUY : SmartOrderSide.SELL;
            SmartOrderInfo.OrderType = pnlOrderDetails.ctrlOrderType.OrderType;
            SmartOrderInfo.TraderType = SmartOrderTraderType.PaperTrading;
            SmartOrderInfo.Quantity = (int)pnlOrderDetails.ctrlOrderQuantity.NumValue;
            // Non-All_Market types always store a price of 0.
            SmartOrderInfo.OrderPrice = pnlOrderDetails.ctrlOrderType.OrderType == SmartOrderType.All_Market ? (double)pnlOrderDetails.ctrlPriceSelector.NumValue : 0;
            // Setting DialogResult before Close lets the caller that showed the dialog see OK and
            // read SmartOrderInfo.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// True only for an exact multiple of the selector's current step. Example: 10.05 with step
        /// 0.05 passes, 10.07 fails.
        /// </summary>
        private bool IsValidPriceAccordingToTick(decimal newValue)
        {
            decimal numPriceStep = pnlOrderDetails.ctrlPriceSelector.Step;
            return newValue % numPriceStep == Decimal.Zero;
        }

        /// <summary>
        /// Shared warning box for the price validation failures in btnOk_Click; the quantity
        /// failure uses an error box instead.
        /// </summary>
        private void ShowMessageBox(string message)
        {
            var msgBoxParams = new WarningMessageBoxParams("Cannot add order".ArabizingFormText(0), "", message);
            MessageBoxService.ShowMessageBox(msgBoxParams, this, false);
        }

        #endregion Events handling

        #region Other functions

        /// <summary>
        /// Rebuilds the OK button as an order equation from side, quantity formatted with thousands
        /// separators, and price (empty for types other than All_Market), then applies the buy or
        /// sell colour set from the current theme.
        /// </summary>
        private void RefreshButtonOkText()
        {
            string orderSideString = PaperTradingService.TranslatePaperTradingOrderSide(pnlBuySell.OrderSide);
            string orderQtyString = ConversionUtils.ToString((int)pnlOrderDetails.ctrlOrderQuantity.NumValue, "#,###");
            string orderPriceString = pnlOrderDetails.ctrlOrderType.OrderType == SmartOrderType.All_Market ? ConversionUtils.ToString((double)pnlOrderDetails.ctrlPriceSelector.NumValue) : "";
            btnOk.Text = SmartOrdersService.GetSmartOrderEquation(orderSideString, orderQtyString, orderPriceString);

            if (pnlBuySell.OrderSide == PaperTradingOrderSide.BUY)
            {
                btnOk.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BackColor;
                btnOk.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;

                btnOk.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BorderColor;
                btnOk.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBorderColor;

                btnOk.Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;
            }
            else
            {
                btnOk.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BackColor;
                btnOk.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;

                btnOk.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BorderColor;
                btnOk.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBorderColor;

                btnOk.Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;
            }

            // Repaints immediately so the new text and colours show without waiting for the next
            // paint.
            btnOk.Refresh();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Removes this form's handlers from the shared tooltip instances so they no longer
        /// reference or call into a closed form.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
            BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial 295 by 600 size; the width feeds InitDesign and the height is later
        /// replaced by UpdateLayout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(295, 600);
            this.ShowInTaskbar = false;
        }

        #endregion
    }
}
