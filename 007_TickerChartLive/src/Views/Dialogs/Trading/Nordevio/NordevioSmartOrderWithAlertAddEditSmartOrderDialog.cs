/*
 * Dialog for creating or editing a smart order on one symbol: buy or sell, price or market order
 * type, quantity and price, copied into SmartOrderInfo when OK passes validation. The constructor
 * builds the child controls and seeds the price from the symbol's quote snapshot. OnLoad then
 * copies an existing SmartOrderInfo into the controls and calls BuildUI. Side, type, price and
 * quantity changes all end in BuildUI or RefreshButtonOkText, so the OK button always shows the
 * current order. Purchase-power and quantity lookups run on asynchronous delegates and return to
 * the UI thread through Invoke. Handlers on the shared tooltip singletons are detached before
 * being attached again, and again on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.ValueChangedEventArg;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.Nordevio;

using TickerChartLive_Properties;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;

using static ObtaRia.Main;
using Common;
#region Namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
	public class NordevioSmartOrderWithAlertAddEditSmartOrderDialog : CustomForm
	{

        /// <summary>
        /// Symbol given to the constructor; it drives the quote snapshot, market info lookups, the
        /// market abbreviation for tick sizes and the suggested-price tooltip.
        /// </summary>
        string _symbol;

        #region Public Properties

        /// <summary>
        /// Holds no state of its own; reads and writes go straight to the details panel, so it only
        /// works after InitDesign has created that panel.
        /// </summary>
        public string SelectedPortfolio
        {
            get { return _pnlSmartOrderDetail.SelectedPortfolio; }
            set { _pnlSmartOrderDetail.SelectedPortfolio = value; }
        }

        /// <summary>
        /// Set by the caller before showing the dialog to edit an existing order; null means a new
        /// order. btnOk_Click fills it (creating it if null), so the caller reads it back after
        /// DialogResult.OK.
        /// </summary>
        public clsSmartOrderInfo SmartOrderInfo { get; set; }

        #endregion
        
        #region Init
        
        /// <summary>
        /// Order matters: _symbol must be set before FillPriceSelector reads it, and InitDesign
        /// must create the controls before the text, layout and price steps touch them.
        /// InitializeComponent runs first so Width (295) is known when InitDesign sizes the
        /// children.
        /// </summary>
        public NordevioSmartOrderWithAlertAddEditSmartOrderDialog(string symbol)
        {
            _symbol = symbol;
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
        /// Builds the buy/sell control first because the details panel takes it in its constructor.
        /// Child widths are Width - 20, so with x = 10 in UpdateLayout each side gets a 10 px
        /// margin (295 - 20 = 275).
        /// </summary>
        void InitDesign()
        {
            _ctrlBuyAndSell = new NordevioBuyAndSellPriceVolumeControl();
            // Changing buy/sell rebuilds the UI so the panel and the OK button colors follow the
            // new side.
            _ctrlBuyAndSell.OrderTypeChanged += PnlBuySellOnOrderSideChanged;
            
            _pnlSmartOrderDetail = new NordevioSmartOrderDetailsControl(_ctrlBuyAndSell);
            _pnlSmartOrderDetail.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
            _pnlSmartOrderDetail.ctrlPriceSelector.PriceToolTipRequested += CtrlPriceSelector_PriceToolTipRequested;
            _pnlSmartOrderDetail.ctrlOrderQuantity.CalculatorClicked += CtrlOrderQuantity_CalculatorClicked;
            _pnlSmartOrderDetail.ctrlOrderQuantity.QuantityChanged += CtrlOrderQuantity_ValueChanged;
            _pnlSmartOrderDetail.orderTypeSelector.OrderTypeChanged += PnlOrderTypeOrderTypeChanged;

            
            // The loading panel is docked to fill the whole form and is added before the other
            // controls.
            _loadingPanel = new CustomLoadingPanel();

            _btnOK = new CustomFlatButton();
            _btnOK.Click += btnOk_Click;
            
            //
            // _loadingPanel
            //
            _loadingPanel.Location = new Point(0, 0);
            _loadingPanel.Dock = DockStyle.Fill;
            
            //
            // _pnlSmartOrderDetail
            //            
            _ctrlBuyAndSell.BackColor = Color.Transparent;
            _ctrlBuyAndSell.Width = Width - 20;
            _ctrlBuyAndSell.Height = 40;
            _ctrlBuyAndSell.TabStop = false;
            _ctrlBuyAndSell.CompactView = true;            
            
            _pnlSmartOrderDetail.Width = Width - 20;
            _pnlSmartOrderDetail.ctrlPriceSelector.DecimalPlaces = 2;
            // New orders start with a quantity of 1, which is the minimum btnOk_Click accepts.
            _pnlSmartOrderDetail.ctrlOrderQuantity.NumValue=1;
           
            
            //
            // _btnOK
            //
            
            _btnOK.Size = new Size(Width - 20, 40);
            _btnOK.TabIndex = 4;
            _btnOK.NonResizableFont = true;
            _btnOK.ButtonFont = CurrentTheme.NormalBoldFont;
            _btnOK.NonResizableFont  =true;
            _btnOK.Button_ForeColor_Idle = CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor; 
            _btnOK.Button_ForeColor_Hover = CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor; 
            
            // Provisional height only; UpdateLayout recomputes it once the controls are stacked.
            Height = _btnOK.Bottom + 11;

            //
            // NordevioSmartOrderWithAlertAddEditSmartOrderDialog
            //
            BackColor = CurrentTheme.ChildForm_BackColor;
            Controls.Add(_loadingPanel);
            Controls.Add(_ctrlBuyAndSell);
            
            Controls.Add(_pnlSmartOrderDetail);
            Controls.Add(_btnOK);
        }

        void SetControlsDirection()
        {
            // Layout is mirrored only for the Arabic interface; otherwise the default direction is
            // kept.
            if (GlobalFlags.IsArabic == false)
            { return; }
            
            RightToLeft = RightToLeft.Yes;
        }

        void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Smart_Orders_Popup_Title", 17);
            
            _btnOK.Text=TcTextTranslation.ArabizingFormText("OK",9);
        }

        #endregion
       
        #region Layout
        /// <summary>
        /// Stacks the controls vertically: buy/sell at y = 40, the panel 10 px below it, the button
        /// 10 px below the panel, and the form ends 11 px below the button. With a 40 px buy/sell
        /// control the panel starts at y = 90.
        /// </summary>
        void UpdateLayout()
        {
            _ctrlBuyAndSell.Location = new Point(10,40);
            // The panel is refreshed before its Bottom is read, so the button is placed below the
            // panel's updated size.
            _pnlSmartOrderDetail.UpdateUI();

			_pnlSmartOrderDetail.Location = new Point(10, _ctrlBuyAndSell.Bottom + 10);
            _btnOK.Location = new Point(10, _pnlSmartOrderDetail.Bottom + 10);
			
			Height = _btnOK.Bottom + 11;

        }

        /// <summary>
        /// Shows the numeric price selector for Price orders and the market price label for MARKET
        /// orders; any other type leaves visibility as it was. Then the current side is passed to
        /// the panel, the panel redraws and the button text is rebuilt. Form height is not
        /// recomputed here.
        /// </summary>
        void BuildUI()
        {
            switch (_pnlSmartOrderDetail.orderTypeSelector.OrderType)
            {
                case SmartOrderType.Price:
                    _pnlSmartOrderDetail.ctrlPriceSelector.Visible = true;
                    _pnlSmartOrderDetail.ctrlPriceMarket.Visible = false;
                    break;
                case SmartOrderType.MARKET:
                    _pnlSmartOrderDetail.ctrlPriceSelector.Visible = false;
                    _pnlSmartOrderDetail.ctrlPriceMarket.Visible = true;
                    break;
                default:
                    break;
            }
            // The side is pushed after the visibility change so the panel redraws with both the
            // new type and the current side.
            _pnlSmartOrderDetail.SetOrderSideChanges(_ctrlBuyAndSell.OrderType);
            _pnlSmartOrderDetail.UpdateUI();
            RefreshButtonOkText();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// edit smart order fill with the sent parameter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        void OnLoad(object sender, EventArgs eventArgs)
        {
            // Edit mode only: the stored order is copied into the controls. Any side other than
            // BUY maps to Sell. The price is copied only for Price orders; other types keep the
            // snapshot price set by FillPriceSelector. BuildUI runs in both modes so the visible
            // fields and button text match the loaded values.
            if (SmartOrderInfo != null)
            {
                //أول ما يفتح الايديت لازم يعرض حساب الصفقة في الكومبو بوكس
                SelectedPortfolio = SmartOrderInfo.AccountId;
                
                _pnlSmartOrderDetail.ctrlOrderQuantity.NumValue = SmartOrderInfo.Quantity;
                _ctrlBuyAndSell.OrderType = (SmartOrderInfo.OrderSide == SmartOrderSide.BUY
                                                 ? NordevioOrderType.Buy
                                                 : NordevioOrderType.Sell);
                _pnlSmartOrderDetail.orderTypeSelector.OrderType = SmartOrderInfo.OrderType;
                //تتغير الواجهة حسب الباراميتر للأمر
                if (_pnlSmartOrderDetail.orderTypeSelector.OrderType == SmartOrderType.Price)
                {
                    _pnlSmartOrderDetail.ctrlPriceSelector.NumValue = (decimal)SmartOrderInfo.OrderPrice;
                }
            }
            BuildUI();
        }

        void PnlBuySellOnOrderSideChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        void PnlOrderTypeOrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        /// <summary>
        /// Seeds the price selector from the quote snapshot. If the snapshot is null or lacks the
        /// key, the price stays 0, which btnOk_Click rejects for Price orders.
        /// </summary>
        void FillPriceSelector()
        {
            var snapshot = QuotesTopicService.Instance.GetCompanySnapshot(_symbol);
            var priceValue = 0.0;
            if (snapshot != null && snapshot.ContainsKey("65"))
            {
                priceValue = snapshot["65"].DoubleValue;
            }
            _pnlSmartOrderDetail.ctrlPriceSelector.NumValue = (decimal)priceValue;
        }

        void CtrlOrderQuantity_ValueChanged(object sender, EventArgs eventArgs)
        {
            RefreshButtonOkText();
        }
        /// <summary>
        /// Reads all order fields here on the UI thread, then runs the purchase-power request
        /// asynchronously so the service call does not block the dialog. Without market info for
        /// the symbol nothing happens.
        /// </summary>
        void CtrlOrderQuantity_CalculatorClicked(Rectangle bounds)
        {
            var marketInfo = MarketsInfoService.Instance.GetCompanyInfo(_symbol);
            if(marketInfo== null)
            {return;}
            
            var orderInfo = new cls_NordevioOrderInfo()
                   {
                       Symbol = marketInfo.SymbolWithoutAbrv,
                       ExecutionType = _pnlSmartOrderDetail.orderTypeSelector.OrderType != SmartOrderType.Price ? NordevioOrderExecutionType.MarketOrderBuy: NordevioOrderExecutionType.NormalOrderBuy,
                       Price = (double)_pnlSmartOrderDetail.ctrlPriceSelector.NumValue,
                       Type = _ctrlBuyAndSell.OrderType,
                       PortfolioNumber = SelectedPortfolio,
                       ExchangeCode = NordevioService.Instance.GetExchangeCode(marketInfo.SymbolWithoutAbrv)
                   };
            
            new Action<cls_NordevioOrderInfo, Rectangle>(GetOrderExchangeCode).BeginInvoke(orderInfo, bounds, null, null);
        }


        /// <summary>
        /// Runs off the UI thread: the purchase-power request is made here, then Invoke moves
        /// validation and all control access to the UI thread. Only the Buy side shows the quantity
        /// tooltip; Sell does nothing after validation.
        /// </summary>
        private void GetOrderExchangeCode(cls_NordevioOrderInfo nordevioOrderInfo, Rectangle bounds)
        {
            var responseObj = NordevioService.Instance.GetPurchasePower(SelectedPortfolio, nordevioOrderInfo.ExchangeCode,
                                                                        nordevioOrderInfo.Symbol);
            Invoke((MethodInvoker)delegate
               {

                   if (!NordevioService.Instance.ValidateResponse(responseObj, true))
                   { return; }

                   var powerInfo = ((cls_NordevioPurchasePowerInfo)responseObj.Result);

                   if (_ctrlBuyAndSell.OrderType == NordevioOrderType.Buy)
                   {
                       // A power value of -1 is shown as 0, so the tooltip's maximum is never
                       // negative.
                       if (powerInfo.PowerValue == -1)
                           powerInfo.PowerValue = 0;
                       var buyToolTip = BuyQuantityToolTip.Instance;
                       buyToolTip.MaxValue = powerInfo.PowerValue;
                       buyToolTip.AccountID = _pnlSmartOrderDetail.SelectedPortfolio;
                       buyToolTip.Price = _pnlSmartOrderDetail.ctrlPriceSelector.NumValue;
                       buyToolTip.Quantity = (int)_pnlSmartOrderDetail.ctrlOrderQuantity.NumValue;
                       // The tooltip is a shared instance. Any earlier subscription from this
                       // dialog is removed first, so one quantity change runs the handler once.
                       buyToolTip.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                       buyToolTip.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                       buyToolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                       buyToolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;

                       // bounds comes from the quantity control, so it is turned into screen
                       // coordinates relative to that control before the tooltip is positioned.
                       ToolTipService.Instance.Show(buyToolTip, _pnlSmartOrderDetail.ctrlOrderQuantity,
                                                    _pnlSmartOrderDetail.ctrlOrderQuantity.RectangleToScreen(bounds));
                   }
               });
            
        }

        /// <summary>
        /// The tooltip asks for the quantity an amount can buy; the lookup runs asynchronously and
        /// its answer reaches the tooltip later through qtyCallBack.
        /// </summary>
        void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            new Action<decimal, DelegateQuantityCallBack>(CalculateQuantityByAmountOnNewThread).BeginInvoke(amount, qtyCallBack, null, null);
        }

        /// <summary>
        /// Builds the same order description as the calculator click, then asks the service for the
        /// quantity the amount can buy. A missing market info or a response that fails validation
        /// ends the call without invoking the callback.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            var marketInfo = MarketsInfoService.Instance.GetCompanyInfo(_symbol);
            if (marketInfo == null)
                return;
            var orderInfo = new cls_NordevioOrderInfo()
            {
                Symbol = marketInfo.SymbolWithoutAbrv,
                ExecutionType = _pnlSmartOrderDetail.orderTypeSelector.OrderType != SmartOrderType.Price ? NordevioOrderExecutionType.MarketOrderBuy : NordevioOrderExecutionType.NormalOrderBuy,
                Price = (double)_pnlSmartOrderDetail.ctrlPriceSelector.NumValue,
                Type = _ctrlBuyAndSell.OrderType,
                PortfolioNumber = SelectedPortfolio,
                ExchangeCode = NordevioService.Instance.GetExchangeCode(marketInfo.SymbolWithoutAbrv)
            };
           var responseObj = NordevioService.Instance.GetQuantityCanBuy(orderInfo, amount);
            if (!NordevioService.Instance.ValidateResponse(responseObj, true))
            { return; }

            var quantityCanPurchaseInfo = (cls_NordevioQuantityCanPurchaseInfo)responseObj.Result;
            // The dialog may have been closed while the request was pending; Invoke on a form
            // without a handle or already disposed would throw, so the callback is dropped
            // instead.
            if (!IsHandleCreated || IsDisposed)
            { return; }
            // The cast to int drops any fraction of the estimated quantity.
            Invoke((MethodInvoker)delegate { qtyCallBack((int) quantityCanPurchaseInfo.EstimatedOrderQty); });
        }

        /// <summary>
        /// The quantity chosen in the tooltip is written back into the quantity control and
        /// highlighted with an animation.
        /// </summary>
        void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            _pnlSmartOrderDetail.ctrlOrderQuantity.NumValue = quantity;
            _pnlSmartOrderDetail.ctrlOrderQuantity.ApplyAnimation();
        }

        /// <summary>
        /// Refreshes the price range and step for the symbol's market, then for changes not made by
        /// typing snaps the price down to a step multiple: with step 0.05, 10.07 leaves remainder
        /// 0.02 and becomes 10.05. Typed values are left as entered and are checked by
        /// IsValidPriceAccordingToTick on OK.
        /// </summary>
        void CtrlPriceSelector_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            var marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(_symbol);
            _pnlSmartOrderDetail.UpdateOrderPriceRangeAndStep(marketAbrv);

            if (e.OnTextChange == false)
            {
                var currentValue = _pnlSmartOrderDetail.ctrlPriceSelector.NumValue;
                var step = _pnlSmartOrderDetail.ctrlPriceSelector.Step;
            
                decimal remainder = currentValue % step;
                if (remainder != 0)
                {
                    currentValue = currentValue - remainder;
                }

                // The tick is looked up for the previous price, not the new one; on the first
                // change _prePriceValue is still 0.
                var newTicks = (decimal)MarketTickSize.Instance.GetTickSize(marketAbrv, (double)_prePriceValue);
                //if ticks are different and difference between old and current price is equal to tick
                if(newTicks!=step && Math.Abs(_prePriceValue - _pnlSmartOrderDetail.ctrlPriceSelector.NumValue)==newTicks && _pnlSmartOrderDetail.ctrlPriceSelector.NumValue<_prePriceValue)
                {
                    // Taken when the price fell by exactly the previous price's tick but the
                    // current step differs. With previous price 10.00, a previous tick of 0.05, a
                    // drop to 9.95 and a current step of 0.01, the result is 10.00 - 0.01 = 9.99.
                    currentValue = _prePriceValue - step;
                }
                // Written without raising ValueChanged, so this handler does not run again on its
                // own result.
                ManualUpdateNumPrice(currentValue);
            }
            RefreshButtonOkText();
            // Recorded after any snapping so the next change compares against the value the
            // control actually holds.
            _prePriceValue = _pnlSmartOrderDetail.ctrlPriceSelector.NumValue;
        }

        /// <summary>
        /// The tick size comes from the trader's authorized market abbreviation and the current
        /// price; the tooltip receives the price, that step and the symbol.
        /// </summary>
        private void CtrlPriceSelector_PriceToolTipRequested(Rectangle bounds)
        {
            var tickSize = MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv, (double)_pnlSmartOrderDetail.ctrlPriceSelector.NumValue);

            OrderSuggestedPriceToolTip.Instance.PriceValue = _pnlSmartOrderDetail.ctrlPriceSelector.NumValue;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = _symbol;
            // The shared tooltip keeps a single PriceChanged handler from this dialog, so each
            // request sets the price once.
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, _pnlSmartOrderDetail.ctrlPriceSelector, _pnlSmartOrderDetail.ctrlPriceSelector.RectangleToScreen(bounds));
        }

        /// <summary>
        /// Copies the tooltip's price into the selector; this goes through the normal setter, so
        /// the value-changed handler can still adjust it.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            _pnlSmartOrderDetail.ctrlPriceSelector.NumValue = OrderSuggestedPriceToolTip.Instance.PriceValue;
            _pnlSmartOrderDetail.ctrlPriceSelector.ApplyAnimation();
        }

        /// <summary>
        /// has to bypass valuechanged and manually changet the price, because value changed is used to update current price.
        /// </summary>
        /// <param name="newValue"></param>
        void ManualUpdateNumPrice(decimal newValue)
        {
            // Detaching first keeps the snapped value from re-entering
            // CtrlPriceSelector_OnValueChanged; re-attaching right after restores exactly one
            // subscription.
            _pnlSmartOrderDetail.ctrlPriceSelector.ValueChanged -= CtrlPriceSelector_OnValueChanged;
            _pnlSmartOrderDetail.ctrlPriceSelector.NumValue = newValue;
            _pnlSmartOrderDetail.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: quantity at least 1, then for Price
        /// orders a price above 0 and on a step multiple. The quantity failure shows an error box;
        /// the price failures show a warning and focus the price.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            //Validate on the order quantity
            if (_pnlSmartOrderDetail.ctrlOrderQuantity.NumValue < 1)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                                     TcTextTranslation.ArabizingFormText("Mandatory_Field", 11), "",
                                                     TcTextTranslation.ArabizingFormText("Order_Quantity_Invalid", 14)), this);
                return;
            }

            //Validate on the order price if the order type is price.  
            if (_pnlSmartOrderDetail.orderTypeSelector.OrderType == SmartOrderType.Price)
            {
                if(_pnlSmartOrderDetail.ctrlPriceSelector.NumValue<=0)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("Mandatory_Field", 46));
                    _pnlSmartOrderDetail.ctrlPriceSelector.Focus();
                    return;
                }

                if(!IsValidPriceAccordingToTick(_pnlSmartOrderDetail.ctrlPriceSelector.NumValue))
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("Price_not_valid", 92));
                    _pnlSmartOrderDetail.ctrlPriceSelector.Focus();
                    return;
                }
            }

            
            // Creating the object only when null keeps the caller's instance in edit mode, so its
            // edits are visible to the caller.
            if (SmartOrderInfo == null)
            {
                SmartOrderInfo = new clsSmartOrderInfo();
            }
            SmartOrderInfo.AccountId = SelectedPortfolio;
            SmartOrderInfo.OrderSide = _ctrlBuyAndSell.OrderType == NordevioOrderType.Buy ? SmartOrderSide.BUY : SmartOrderSide.SELL;
            SmartOrderInfo.OrderType = _pnlSmartOrderDetail.orderTypeSelector.OrderType;
            SmartOrderInfo.TraderType = SmartOrderTraderType.Nordevio;

            // Quantity is truncated to an int; market and other non-Price orders store a price of
            // 0.
            SmartOrderInfo.Quantity = (int)_pnlSmartOrderDetail.ctrlOrderQuantity.NumValue;
            SmartOrderInfo.OrderPrice = _pnlSmartOrderDetail.orderTypeSelector.OrderType != SmartOrderType.Price
                                           ? 0
                                           : (double) _pnlSmartOrderDetail.ctrlPriceSelector.NumValue;

            // Setting DialogResult before Close lets the caller tell a confirmed order from a
            // cancelled one.
            DialogResult = DialogResult.OK;
            Close();

            
        }
        #endregion
        #region Validations

        /// <summary>
        /// Uses exact decimal arithmetic: with step 0.05, 10.10 gives remainder 0 and passes, while
        /// 10.12 leaves 0.02 and fails.
        /// </summary>
        bool IsValidPriceAccordingToTick(decimal newValue)
        {
            var tick = _pnlSmartOrderDetail.ctrlPriceSelector.Step;
          return  newValue % tick == 0;
        }

        /// <summary>
        /// Warnings use a translated title, an empty second field and this dialog as owner.
        /// </summary>
        void ShowMessageBox(string message)
        {
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Warning", 0), "",
                message), this);
        }
        #endregion


        /// <summary>
        /// Builds the OK text from the translated side, the quantity in "#,0" format (1500 gives
        /// "1,500") and either the market price label or the numeric price. Buy and Sell get
        /// different back and border colors, and Refresh repaints the button at once.
        /// </summary>
        void RefreshButtonOkText()
        {
            var action = NordevioService.TranslateNordevioOrderType(_ctrlBuyAndSell.OrderType);
            string quantity = ConversionUtils.ToString((int)_pnlSmartOrderDetail.ctrlOrderQuantity.NumValue, "#,0");
            string price = _pnlSmartOrderDetail.orderTypeSelector.OrderType != SmartOrderType.Price
                               ? _pnlSmartOrderDetail.ctrlPriceMarket.Text
                               : ConversionUtils.ToString((double)_pnlSmartOrderDetail.ctrlPriceSelector.NumValue);
            _btnOK.Text =  SmartOrdersService.GetSmartOrderEquation(action, quantity, price);
            if (_ctrlBuyAndSell.OrderType == NordevioOrderType.Buy)
            {
                _btnOK.Button_BackColor_Idle = CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BackColor;
                _btnOK.Button_BackColor_Hover = CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
                _btnOK.Button_BorderColor_Idle = CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BorderColor;
                _btnOK.Button_BorderColor_Hover = CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBorderColor;
                _btnOK.Button_Pressed_BackColor = CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
                
            }
            else
            {
                _btnOK.Button_BackColor_Idle = CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BackColor;
                _btnOK.Button_BackColor_Hover = CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
                _btnOK.Button_BorderColor_Idle = CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BorderColor;
                _btnOK.Button_BorderColor_Hover = CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBorderColor;
                _btnOK.Button_Pressed_BackColor = CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
            }
            _btnOK.Refresh();
        }


        #region UI Elements

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;


        

        #endregion

        #region Dispose

        /// <summary>
        /// The tooltips are shared singletons that outlive this dialog; detaching here stops them
        /// from holding the closed form and calling into it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
            BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing is true; base disposal
            // always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
         #endregion

        #region Windows Forms Designer generated code
        /// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(295, 600);
			this.ShowInTaskbar = false;
		}
        #endregion
        /// <summary>
        /// Side selector (buy or sell); its OrderType sets the order side, button colors and
        /// whether the purchase-power tooltip appears.
        /// </summary>
        internal NordevioBuyAndSellPriceVolumeControl _ctrlBuyAndSell;
        /// <summary>
        /// Details panel holding the portfolio, order type, price and quantity controls;
        /// SelectedPortfolio reads and writes through it.
        /// </summary>
        private NordevioSmartOrderDetailsControl _pnlSmartOrderDetail;
        internal CustomLoadingPanel _loadingPanel;
        /// <summary>
        /// OK button; its text and colors describe the pending order and are rebuilt by
        /// RefreshButtonOkText.
        /// </summary>
        internal CustomFlatButton _btnOK;
        /// <summary>
        /// Last price seen by the price handler, used to detect a one-tick drop when the tick size
        /// changes.
        /// </summary>
        private decimal _prePriceValue;
    }
}
#endregion
