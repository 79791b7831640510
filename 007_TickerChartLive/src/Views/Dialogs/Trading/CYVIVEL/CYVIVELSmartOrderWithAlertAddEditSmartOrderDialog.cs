/*
 * Collects the order half of a smart order for one symbol (portfolio, buy or sell side, quantity,
 * order type and, for price orders, a limit price) and writes it into a clsSmartOrderInfo when the
 * user confirms. The constructor builds and wires the child controls, stacks them vertically and
 * seeds the price with the symbol's last traded price. OnLoad then copies any SmartOrderInfo the
 * caller set into the controls before the first BuildUI, so the caller must set that property
 * before the form loads. Every side, type, price and quantity change ends in BuildUI or
 * RefreshButtonOkText, which keep the OK button's equation text and buy or sell colours current.
 * Typed prices are snapped to the selector step, and the buy-quantity calculator runs its
 * maximum-quantity request on a pool thread and marshals the result back with Invoke.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Controls.Trading.CYVIVEL;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    public class CYVIVELSmartOrderWithAlertAddEditSmartOrderDialog : FenvoVo.CustomControls.CustomForm
    {
        /// <summary>
        /// Owns the portfolio, quantity, order type, price selector and market price controls; it
        /// is built around m_PnlPriceVolume, so that panel must exist first.
        /// </summary>
        private CYVIVELSmartOrderDetailsControl m_ctrlPnlBuyAndSell;
        /// <summary>
        /// Holds the buy or sell choice; its OrderSignType drives the order side, the button
        /// colours and whether the quantity calculator opens.
        /// </summary>
        private CYVIVELBuyAndSellPriceVolumeControl m_PnlPriceVolume;
        private CustomFlatButton m_btnOk;
        private string m_CompanySymbol;
        /// <summary>
        /// Price seen after the last price change; it starts at 0, so the first change compares
        /// against zero and uses the tick size for a price of 0.
        /// </summary>
        private decimal m_OldSelectorValue;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passes straight through to the details control; buying power, the portfolio lookup and
        /// the saved AccountId all read this value.
        /// </summary>
        public string SelectedPortfolio
        {
            get { return m_ctrlPnlBuyAndSell.SelectedPortfolio; }
            set { m_ctrlPnlBuyAndSell.SelectedPortfolio = value; }
        }


        /// <summary>
        /// Null means a new order; btnOk_Click creates one if needed, and the caller reads the
        /// filled object after a DialogResult of OK.
        /// </summary>
        private clsSmartOrderInfo m_SmartOrderInfo;

        public clsSmartOrderInfo SmartOrderInfo
        {
            get { return m_SmartOrderInfo; }
            set { m_SmartOrderInfo = value; }
        }

        /// <summary>
        /// Order matters here: InitializeComponent sets the 295 pixel width that InitDesign uses to
        /// size the children, and SetControlsText and UpdateLayout need the controls that
        /// InitDesign creates.
        /// </summary>
        public CYVIVELSmartOrderWithAlertAddEditSmartOrderDialog(string symbol)
        {
            m_CompanySymbol = symbol;
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();

            InitDesign();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();

            UpdateLayout();

            FillPriceSelector();

            Load += OnLoad;
        }

        /// <summary>
        /// Creates the children, subscribes every change event to this form, and sizes each one 20
        /// pixels narrower than the form, which leaves a 10 pixel margin on each side.
        /// </summary>
        private void InitDesign()
        {
            m_PnlPriceVolume = new CYVIVELBuyAndSellPriceVolumeControl();
            m_PnlPriceVolume.OrderTypeChanged += PnlBuySellOnOrderSideChanged;

            // The price and volume panel goes into the details control's constructor, so it has to
            // be created first.
            m_ctrlPnlBuyAndSell = new CYVIVELSmartOrderDetailsControl(m_PnlPriceVolume);
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.PriceToolTipRequested += CtrlPriceSelector_PriceToolTipRequested;
            m_ctrlPnlBuyAndSell.ctrlOrderQuantity.CalculatorClicked += CtrlOrderQuantity_CalculatorClicked;
            m_ctrlPnlBuyAndSell.ctrlOrderQuantity.QuantityChanged += CtrlOrderQuantity_ValueChanged;
            m_ctrlPnlBuyAndSell.ctrlOrderType.OrderTypeChanged += PnlOrderTypeOrderTypeChanged;

            m_btnOk = new CustomFlatButton();
            m_btnOk.Click += btnOk_Click;

            m_PnlPriceVolume.BackColor = Color.Transparent;
            m_PnlPriceVolume.Width = Width - 20;
            m_PnlPriceVolume.Height = 40;
            m_PnlPriceVolume.TabStop = false;
            m_PnlPriceVolume.CompactView = true;

            m_ctrlPnlBuyAndSell.Width = Width - 20;
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.DecimalPlaces = 2;
            // A starting quantity of 1 is the smallest value that btnOk_Click accepts.
            m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue = 1;

            m_btnOk.Size = new Size(Width - 20, 40);
            m_btnOk.TabIndex = 4;
            m_btnOk.ButtonFont = Main.CurrentTheme.NormalBoldFont;
            m_btnOk.NonResizableFont = true;
            m_btnOk.Button_ForeColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;
            m_btnOk.Button_ForeColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;

            // Provisional height; UpdateLayout sets the final height once the controls have been
            // positioned.
            Height = m_btnOk.Bottom + 11;
            BackColor = Main.CurrentTheme.ChildForm_BackColor;
            Controls.Add(m_PnlPriceVolume);
            Controls.Add(m_ctrlPnlBuyAndSell);
            Controls.Add(m_btnOk);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) { return; }
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Advanced Order Info", 17);
            m_btnOk.Text = TcTextTranslation.ArabizingFormText("Set Order Info", 9);
        }

        /// <summary>
        /// Stacks the controls with 10 pixel gaps: the price panel at y=40, then the details
        /// control, then the button, with the form ending 11 pixels below the button.
        /// </summary>
        private void UpdateLayout()
        {
            m_PnlPriceVolume.Location = new Point(10, 40);
            // The details control recomputes its size here, so its Bottom is current before the
            // button is placed under it.
            m_ctrlPnlBuyAndSell.UpdateUI();
            m_ctrlPnlBuyAndSell.Location = new Point(10, m_PnlPriceVolume.Bottom + 10);
            m_btnOk.Location = new Point(10, m_ctrlPnlBuyAndSell.Bottom + 10);
            Height = m_btnOk.Bottom + 11;
        }

        /// <summary>
        /// Applies the current order type and side: Price shows the editable selector, MARKET shows
        /// the read-only market label, and any other type leaves visibility as it was.
        /// </summary>
        private void BuildUI()
        {
            switch (m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType)
            {
                case SmartOrderType.Price:
                    m_ctrlPnlBuyAndSell.ctrlPriceSelector.Visible = true;
                    m_ctrlPnlBuyAndSell.ctrlPriceMarket.Visible = false;
                    break;
                case SmartOrderType.MARKET:
                    m_ctrlPnlBuyAndSell.ctrlPriceSelector.Visible = false;
                    m_ctrlPnlBuyAndSell.ctrlPriceMarket.Visible = true;
                    break;
            }

            // Passes the side to the details control before its UpdateUI and before the button
            // text is rebuilt.
            m_ctrlPnlBuyAndSell.SetOrderSideChanges(m_PnlPriceVolume.OrderSignType);
            m_ctrlPnlBuyAndSell.UpdateUI();

            RefreshButtonOkText();
        }

        /// <summary>
        /// Seeds the price from the quote snapshot's last price; a missing snapshot or field leaves
        /// 0, which btnOk_Click rejects for Price orders until the user enters a price.
        /// </summary>
        private void FillPriceSelector()
        {
            ConcurrentDictionary<string, FieldInfo> snap = QuotesTopicService.Instance.GetCompanySnapshot(m_CompanySymbol);
            double lastTrade = 0;
            if (snap != null && snap.ContainsKey(QuoteColumns.LastPrice.GetX()))
            {
                lastTrade = snap[QuoteColumns.LastPrice.GetX()].DoubleValue;
            }
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue = (decimal)lastTrade;
        }

        /// <summary>
        /// Detaches the value-changed handler while writing a snapped price, so the write does not
        /// re-enter CtrlPriceSelector_OnValueChanged and snap again.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.ValueChanged -= CtrlPriceSelector_OnValueChanged;
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue = newValue;
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
        }

        /// <summary>
        /// Copies a saved order into the controls. The order type is set before the check that
        /// reads it, and the saved price is restored only for Price orders, so other types keep the
        /// last traded price.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            if (SmartOrderInfo != null)
            {
                SelectedPortfolio = SmartOrderInfo.AccountId;
                m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue = SmartOrderInfo.Quantity;
                m_PnlPriceVolume.OrderSignType = SmartOrderInfo.OrderSide == SmartOrderSide.BUY ? CYVIVELOrderSign.Buy : CYVIVELOrderSign.Sell;
                m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType = SmartOrderInfo.OrderType;
                if (m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType == SmartOrderType.Price)
                {
                    m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue = (decimal)SmartOrderInfo.OrderPrice;
                }
            }
            // Runs whether or not a saved order exists, so the visibility and button text always
            // match the controls' starting state.
            BuildUI();
        }

        private void PnlBuySellOnOrderSideChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        private void PnlOrderTypeOrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        /// <summary>
        /// Refreshes the selector's range and step for the symbol's market, snaps non-typed changes
        /// to the step, then refreshes the button and records the price for the next comparison.
        /// </summary>
        private void CtrlPriceSelector_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            string abrv = StringSearchUtil.GetMarketAbrvFromSymbol(m_CompanySymbol);
            m_ctrlPnlBuyAndSell.UpdateOrderPriceRangeAndStep(abrv);

            // Snapping is skipped while the user is typing, so partial text is not rewritten;
            // m_OldSelectorValue is still updated.
            if (!e.OnTextChange)
            {
                decimal selectorNewValue = m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue;
                decimal priceStep = m_ctrlPnlBuyAndSell.ctrlPriceSelector.Step;

                // Rounds toward zero onto the step grid, e.g. step 0.05 and value 10.07 give a
                // remainder of 0.02 and a result of 10.05.
                decimal remainder = selectorNewValue % priceStep;
                if (remainder != 0) { selectorNewValue -= remainder; }

                decimal tickSize = (decimal)MarketTickSize.Instance.GetTickSize(abrv, (double)m_OldSelectorValue);
                // When the step is coarser than the tick size at the old price, a one-tick move
                // downward is treated as one full step down, e.g. old 10.03, step 0.05 and tick
                // 0.01: a raw 9.02-style drop to 10.02 becomes 10.03 - 0.05 = 9.98.
                if (priceStep != tickSize)
                {
                    // Compares the raw selector value, not the snapped one, against the old value.
                    if (Math.Abs(m_OldSelectorValue - m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue) == tickSize && m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue < m_OldSelectorValue)
                    {
                        selectorNewValue = m_OldSelectorValue - priceStep;
                    }
                }

                ManualUpdateNumPrice(selectorNewValue);
            }

            RefreshButtonOkText();

            m_OldSelectorValue = m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue;
        }

        private void CtrlOrderQuantity_ValueChanged(object sender, EventArgs eventArgs)
        {
            RefreshButtonOkText();
        }

        /// <summary>
        /// Opens the shared buy-quantity tooltip with the portfolio's buying power as the maximum
        /// and the current price and quantity; on the sell side nothing happens.
        /// </summary>
        private void CtrlOrderQuantity_CalculatorClicked(Rectangle bounds)
        {

            CYVIVELCashAccountBuyingPowerInfo purchasePowerInfo = CYVIVELService.Instance.GetPurchasePower(SelectedPortfolio);
            if (m_PnlPriceVolume.OrderSignType == CYVIVELOrderSign.Buy)
            {
                BuyQuantityToolTip toolTip = BuyQuantityToolTip.Instance;
                toolTip.MaxValue = (decimal)purchasePowerInfo.BuyingPower;
                toolTip.AccountID = SelectedPortfolio;
                toolTip.Price = m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue;
                // The quantity is truncated to an int for the tooltip.
                toolTip.Quantity = (int)m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue;
                toolTip.UseMaximumBuyPowerOnly = true;

                // Removing each handler before adding it keeps exactly one subscription on the
                // singleton tooltip, however often the calculator is clicked.
                toolTip.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                toolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                toolTip.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                toolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;

                ToolTipService.Instance.Show(toolTip, m_ctrlPnlBuyAndSell.ctrlOrderQuantity, m_ctrlPnlBuyAndSell.ctrlOrderQuantity.RectangleToScreen(bounds));
            }
        }

        /// <summary>
        /// Starts CalculateQuantityByAmountOnNewThread on a thread-pool thread through the
        /// delegate's BeginInvoke, so the tooltip is not blocked while the service request runs.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            new Action<decimal, DelegateQuantityCallBack>(CalculateQuantityByAmountOnNewThread)
            .BeginInvoke(amount, qtyCallBack, null, null);
        }

        /// <summary>
        /// Builds a new-order request from the current controls, copies its fields into a
        /// maximum-quantity request, sends it on the calling thread and returns EvaluatedQuantity
        /// through qtyCallBack. If the company is unknown or the response fails validation, it
        /// returns without calling the callback.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            CYVIVELPortfolioInfo pInfo = CYVIVELService.Instance.GetPortfolio(SelectedPortfolio);
            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(m_CompanySymbol);
            if (companyRowInfo == null)
            {
                return;
            }

            CYVIVELNewOrderRequestInfo newOrderRequestInfo = new CYVIVELNewOrderRequestInfo();
            newOrderRequestInfo.GBSCustomerCode = pInfo.GBSCustomerCode;
            newOrderRequestInfo.PortfolioId = pInfo.PortfolioId;
            newOrderRequestInfo.SymbolWithoutAbrv = companyRowInfo.SymbolWithoutAbrv;
            newOrderRequestInfo.Symbol = companyRowInfo.Symbol;
            newOrderRequestInfo.OrderSign = m_PnlPriceVolume.OrderSignType;
            // Every order type except Price is sent as a Market order.
            newOrderRequestInfo.OrderPriceType = m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType != SmartOrderType.Price ? CYVIVELOrderPriceType.Market : CYVIVELOrderPriceType.Limit;
            newOrderRequestInfo.LimitPrice = (double)m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue;
            newOrderRequestInfo.Quantity = (int)m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue;
            newOrderRequestInfo.TimeParameterType = CYVIVELTimeParameterType.GoodTillDate;
            // The evaluation assumes a good-till-date order that expires 29 days from now.
            newOrderRequestInfo.GoodTillDate = DateTime.Now.AddDays(29);

            // Evaluate maximum quantity
            CYVIVELEvaluatingMaximumQuantityRequestInfo elRequest = new CYVIVELEvaluatingMaximumQuantityRequestInfo();
            elRequest.PortfolioInfo = pInfo;
            elRequest.SymbolWithoutAbrv = companyRowInfo.SymbolWithoutAbrv;
            elRequest.Symbol = companyRowInfo.Symbol;
            elRequest.LimitPrice = newOrderRequestInfo.LimitPrice;
            elRequest.OrderSign = newOrderRequestInfo.OrderSign;
            elRequest.TimeParameterType = newOrderRequestInfo.TimeParameterType;
            elRequest.GoodTillDateOrderType = newOrderRequestInfo.GoodTillDateOrderType;
            elRequest.ExpiryDays = newOrderRequestInfo.ExpiryDays;
            elRequest.GoodTillDate = newOrderRequestInfo.GoodTillDate;
            elRequest.DiscolsedQuantity = newOrderRequestInfo.DiscolsedQuantity;
            elRequest.MinimumFillQuantity = newOrderRequestInfo.MinimumFillQuantity;
            elRequest.OrderLimitPriceType = newOrderRequestInfo.OrderPriceType;

            var response = CYVIVELService.Instance.EvaluatingMaximumQuantityOnThisThread(elRequest);
            // ValidateResponse receives this form, and the method stops here when it returns
            // false, so no quantity is delivered.
            if (!CYVIVELService.Instance.ValidateResponse(response, this, true)) { return; }

            CYVIVELEvaluatingMaximumQuantityInfo info = (CYVIVELEvaluatingMaximumQuantityInfo)response.Result;
            int qty = info.EvaluatedQuantity;

            // The callback runs on the UI thread through Invoke, and only if the form still has a
            // handle and is not disposed, so a result for a closed dialog is dropped.
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke((MethodInvoker)delegate { qtyCallBack(qty); });
            }
        }

        /// <summary>
        /// Writes the quantity the tooltip chose and animates the field; the QuantityChanged
        /// handler then refreshes the button text.
        /// </summary>
        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue = quantity;
            m_ctrlPnlBuyAndSell.ctrlOrderQuantity.ApplyAnimation();
        }

        /// <summary>
        /// Opens the suggested-price tooltip using the tick size at the current price. That tick
        /// size comes from BrokersController.TraderAuthorizedMarketAbrv, while the price handler
        /// uses the symbol's own market.
        /// </summary>
        private void CtrlPriceSelector_PriceToolTipRequested(Rectangle bounds)
        {
            double tickSize = MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv, (double)m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue);
            OrderSuggestedPriceToolTip.Instance.PriceValue = m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = m_CompanySymbol;
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, m_ctrlPnlBuyAndSell.ctrlPriceSelector, m_ctrlPnlBuyAndSell.ctrlPriceSelector.RectangleToScreen(bounds));
        }

        /// <summary>
        /// Unlike ManualUpdateNumPrice, this leaves the value-changed handler attached, so a price
        /// chosen from the tooltip goes through the normal snapping path.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue = OrderSuggestedPriceToolTip.Instance.PriceValue;
            m_ctrlPnlBuyAndSell.ctrlPriceSelector.ApplyAnimation();
        }

        /// <summary>
        /// Checks run in order and the first failure stops with a message: quantity below 1, then,
        /// for Price orders only, a price of 0 or less, then a price off the step grid.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue < 1)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Quantity Value Invalid", 11), "", TcTextTranslation.ArabizingFormText("Quantity must be a number greater than 0", 14)), this, false);
                return;
            }

            if (m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType == SmartOrderType.Price)
            {
                if (m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue <= 0)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("Invalid Value, greate then 0", 29));
                    m_ctrlPnlBuyAndSell.ctrlPriceSelector.Focus();
                    return;
                }

                if (!IsValidPriceAccordingToTick(m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue))
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("Invalid Price according to tick, please update.", 44));
                    m_ctrlPnlBuyAndSell.ctrlPriceSelector.Focus();
                    return;
                }

            }

            // Creating the object only when it is null lets an edit update the caller's instance
            // in place.
            if (SmartOrderInfo == null)
            {
                SmartOrderInfo = new clsSmartOrderInfo();
            }

            SmartOrderInfo.AccountId = SelectedPortfolio;
            SmartOrderInfo.OrderSide = m_PnlPriceVolume.OrderSignType == CYVIVELOrderSign.Buy ? SmartOrderSide.BUY : SmartOrderSide.SELL;
            SmartOrderInfo.OrderType = m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType;
            // The trader type is always DTR, whatever the user chose.
            SmartOrderInfo.TraderType = SmartOrderTraderType.DTR;
            SmartOrderInfo.Quantity = (int)m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue;
            // Non-Price orders are stored with a price of 0; the selector value is ignored for
            // them.
            SmartOrderInfo.OrderPrice = m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType != SmartOrderType.Price ? 0 : (double)m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue;

            // DialogResult is set before Close so the caller sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Checks that the price is a whole multiple of the selector's current step, e.g. step
        /// 0.05: 10.05 passes, while 10.07 leaves 0.02 and fails.
        /// </summary>
        private bool IsValidPriceAccordingToTick(decimal newValue)
        {
            decimal remainder = m_ctrlPnlBuyAndSell.ctrlPriceSelector.Step;
            return newValue % remainder == 0;
        }

        private void ShowMessageBox(string message)
        {
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Warning", 0), "", message), this, false);
        }

        /// <summary>
        /// Builds the button caption from the side, the whole-number quantity and either the market
        /// label text or the limit price, then applies the buy colours for Buy and the sell colours
        /// for any other side.
        /// </summary>
        private void RefreshButtonOkText()
        {
            string symbolType = CYVIVELService.TranslateOrderSignType(m_PnlPriceVolume.OrderSignType);
            string quantity = ConversionUtils.ToString((int)m_ctrlPnlBuyAndSell.ctrlOrderQuantity.NumValue, "N0");
            string price = m_ctrlPnlBuyAndSell.ctrlOrderType.OrderType != SmartOrderType.Price ? m_ctrlPnlBuyAndSell.ctrlPriceMarket.Text : ConversionUtils.ToString((double)m_ctrlPnlBuyAndSell.ctrlPriceSelector.NumValue);
            m_btnOk.Text = SmartOrdersService.GetSmartOrderEquation(symbolType, quantity, price);

            if (m_PnlPriceVolume.OrderSignType == CYVIVELOrderSign.Buy)
            {
                m_btnOk.Button_BackColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BackColor;
                m_btnOk.Button_BackColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor;
                m_btnOk.Button_BorderColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BorderColor;
                m_btnOk.Button_BorderColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor;
            }
            else
            {
                m_btnOk.Button_BackColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BackColor;
                m_btnOk.Button_BackColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor;
                m_btnOk.Button_BorderColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BorderColor;
                m_btnOk.Button_BorderColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor;
            }

            // Forces a repaint so the new colours appear at once.
            m_btnOk.Refresh();
        }

        /// <summary>
        /// The tooltips are shared singletons that outlive this form, so the handlers are detached
        /// to stop them calling back into a closed dialog.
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting 295 by 600 size and hides the form from the taskbar; the height is
        /// replaced later by InitDesign and UpdateLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(295, 600);
            this.ShowInTaskbar = false;
        }
    }
}
