/*
 * Builds and lays out the order entry panel of a buy/sell screen: portfolio picker, purchase-power
 * or free-quantity line, quantity, order type, price or market price, a read-only info box, an
 * expandable block with validity and disclosed quantity, and a loading overlay. The constructor
 * creates every child once. SetProperties or UpdateUI then stores the order properties in
 * _orderInfo, and the layout, visibility and paint code all read them from there, so one of those
 * must run before layout or painting. UpdateUI chains the steps in a fixed order: refill
 * selectors, recolor, lock fields in edit mode, stack controls vertically, set visibility, then
 * place them horizontally through the resize handler. Events from the child controls are re-raised
 * unchanged through this control's own events, so the owning screen subscribes here rather than to
 * the children.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using global::Common;
using bv;
using TickerChartLive_Properties;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.Nordevio;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using TickerChartLive.Views.Screens.Trading.Nordevio;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    /// <summary>
    /// A panel that owns a fixed set of child controls and positions them by hand; nothing is
    /// docked except the loading panel. Whether it edits an existing order or enters a new one is
    /// decided once in the constructor and never changes afterwards.
    /// </summary>
    public class NordevioOrderDetailsControl : Panel
    {
        /// <summary>
        /// The three value events forward the inner selectors' events, so the sender is the inner
        /// selector control, not this panel.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> PriceChanged;
        public event EventHandler<ValueChangedEventArgs> QuantityChanged;
        public event EventHandler<ValueChangedEventArgs> DisclosedQuantityChanged;

        public event EventHandler PortfolioChanged;
        public event EventHandler PurchasePowerLinkClicked;

        /// <summary>
        /// Both tooltip-style events use the nested PriceToolTipEventHandler delegate, which passes
        /// a value, the control it belongs to, and a bounds rectangle instead of sender/EventArgs.
        /// </summary>
        public event PriceToolTipEventHandler PriceToolTipRequested;
        public event PriceToolTipEventHandler CalculatorClicked;


        public event EventHandler<ItemValueChangedEventArgs<NordevioOrderExecutionType>> OrderTypeChanged;
        public event EventHandler<ItemValueChangedEventArgs<NordevioOrderExpirationType>> OrderValidityChanged;
        public event EventHandler OrderValidityExpiryDateChanged;


        /// <summary>
        /// Pass-through to the portfolio selector; setting a number that is not in its list is
        /// handled by that selector.
        /// </summary>
        public string SelectedPortfolio { get { return portfoliosSelector.SelectedPortfolio; } set { portfoliosSelector.SelectedPortfolio = value; } }
        /// <summary>
        /// Both expiration values are read live from the validity control, so they reflect what the
        /// user picked and not what _orderInfo holds.
        /// </summary>
        public NordevioOrderExpirationType SelectedExpirationType { get { return orderValidityControl.ValidtyType; } }
        public DateTime OrderExpirationDate { get { return orderValidityControl.ExpirationDate; } }


        /// <summary>
        /// Backing field for PowerValue; the paint handler formats it as the purchase-power amount.
        /// </summary>
        private decimal purchasePowersPower;
        /// <summary>
        /// Setting the value repaints the purchase-power label. Visibility is not recomputed here:
        /// UpdateControlsVisibility shows the amount for values above -1 and the enable link for
        /// exactly -1, so call it after changing the value across that boundary.
        /// </summary>
        public decimal PowerValue
        {
            get { return purchasePowersPower; }
            set { purchasePowersPower = value; lblPurchasePower.Invalidate(); }
        }
        /// <summary>
        /// Currency text drawn beside the purchase-power amount; it is only read when the label
        /// paints.
        /// </summary>
        public string PowerCurrency;
        private decimal quantityPower;
        /// <summary>
        /// Setting the free quantity also refreshes the calculator button from the parent screen's
        /// current order type and repaints the quantity line, so parentScreen must already be set,
        /// which the constructor does first.
        /// </summary>
        public decimal FreeQuantity
        {
            get { return quantityPower; }
            set { quantityPower = value; ShowHideCalculatorButton(parentScreen.OrderProperties.OrderType); lblQuantityPower.Invalidate(); }
        }

        /// <summary>
        /// Number of entries loaded into the portfolio selector, which can differ from the
        /// service's count if FillPortfolios has not run or failed partway.
        /// </summary>
        public int NumOfPortfolios { get { return portfoliosSelector.PortfoliosCount; } }


        //Theme colors
        private Color PurchaseOrder_Buy_BackColor;
        /// <summary>
        /// Both theme colors are read once in the constructor, so a later theme switch does not
        /// change them for this instance.
        /// </summary>
        private Color PurchaseOrder_Sell_BackColor;


        /// <summary>
        /// New or Edit, fixed at construction from the parent screen's InEditMode; layout and
        /// visibility branch on it to decide whether the advanced block is optional or always
        /// shown.
        /// </summary>
        private NordevioOrderDetailsType orderDetailsType;
        public NordevioOrderExecutionType OrderType { get { return orderAvailableTypes.OrderType; } }
        /// <summary>
        /// The explicit decimal-to-int cast truncates toward zero, e.g. 12.9 becomes 12, and would
        /// throw OverflowException for values outside the int range; the same holds for
        /// DisclosedSelectedQuantity.
        /// </summary>
        public int SelectedQuantity { get { return (int)quantitySelector.NumValue; } }
        /// <summary>
        /// Step comes from UpdatePriceRangeAndStep, which derives it from the market tick size at
        /// the current price.
        /// </summary>
        public decimal OrderPriceStep { get { return priceSelector.Step; } }
        public decimal OrderPrice { get { return priceSelector.NumValue; } }
        public int DisclosedSelectedQuantity { get { return (int)orderDisclosedQty.NumValue; } }
        /// <summary>
        /// Reflects the control's Visible flag, which in turn depends on the advanced options being
        /// shown and the order type not being Market.
        /// </summary>
        public bool DisclosedQuantityVisibility { get { return orderDisclosedQty.Visible; } }


        //Main form reference
        private NordevioBuyAndSellScreen parentScreen;


        //theme controls
        private OrderPortfolioControl portfoliosSelector;
        private OrderTypeControl<NordevioOrderExecutionType> orderAvailableTypes;
        private OrderPriceSelectorControl priceSelector;
        private OrderMarketPriceControl marketPrice;
        private OrderQuantitySelectorControl quantitySelector;
        private OrderValidityControl<NordevioOrderExpirationType> orderValidityControl;
        private OrderDisclosedQuantitySelectorControl orderDisclosedQty;

        /// <summary>
        /// Shown only for buy orders with a power value above -1; its text is drawn entirely in
        /// lblPurchasePower_Paint.
        /// </summary>
        internal CustomLabel lblPurchasePower;

        /// <summary>
        /// Link shown in the same spot as lblPurchasePower when the power value is exactly -1, and
        /// centered horizontally by the resize handler.
        /// </summary>
        internal CustomLinkLabel lblEnablePurchasingPower;
        /// <summary>
        /// Shown only for sell orders, occupying the same row as the purchase-power label; its text
        /// is drawn in lblQuantityPower_Paint.
        /// </summary>
        internal CustomLabel lblQuantityPower;

        internal CustomTextBox txtOrderLocationInfo;
        internal CustomLabel lblTransactionValue;
        internal CustomTextButton btnShowDetails;
        internal CustomTextButton btnHideDetails;

        internal CustomLoadingPanel loadingPanel;

        /// <summary>
        /// Current order properties; every layout, visibility and paint method dereferences it, so
        /// it stays null until SetProperties or UpdateUI assigns it.
        /// </summary>
        private clsNordevioBuySellProperties _orderInfo;
        #region Designer
        private IContainer components;

        /// <summary>
        /// InitializeComponent runs before InitDesigner so the default 285-pixel width already
        /// exists when InitDesigner sizes the enable link from this.Width.
        /// </summary>
        public NordevioOrderDetailsControl(NordevioBuyAndSellScreen parentForm)
        {
            bw.ajz.adtl();
            // Captured once; a later change of the parent's edit mode does not switch this control
            // between New and Edit layouts.
            orderDetailsType = ((parentForm.InEditMode) ? NordevioOrderDetailsType.Edit : NordevioOrderDetailsType.New);
            parentScreen = parentForm;

            PurchaseOrder_Buy_BackColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            PurchaseOrder_Sell_BackColor = ObtaRia.Main.CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor;

            InitializeComponent();
            InitDesigner();

            // Fills the Market/Limit selector and selects the parent's current execution type so
            // the type is readable before the first UpdateUI.
            SetOrderTypeItems(parentForm.OrderInfo.ExecutionType);
            // Subscribed only after all children exist, because the handler positions every one of
            // them; the size set in InitializeComponent therefore does not trigger it.
            Resize += new EventHandler(ctrl_NordevioOrderDetails_Resize);
        }

        // Controls initializer
        private void InitDesigner()
        {
            // Creates every child before any is configured, because some settings refer to other
            // children, e.g. the enable link copies lblPurchasePower's height.
            portfoliosSelector = new OrderPortfolioControl();

            orderAvailableTypes = new OrderTypeControl<NordevioOrderExecutionType>();
            priceSelector = new OrderPriceSelectorControl();
            marketPrice = new OrderMarketPriceControl();
            quantitySelector = new OrderQuantitySelectorControl();
            orderValidityControl = new OrderValidityControl<NordevioOrderExpirationType>();
            orderDisclosedQty = new OrderDisclosedQuantitySelectorControl();
            lblPurchasePower = new CustomLabel();
            lblEnablePurchasingPower = new CustomLinkLabel();
            lblQuantityPower = new CustomLabel();
            txtOrderLocationInfo = new CustomTextBox();
            lblTransactionValue = new CustomLabel();
            btnShowDetails = new CustomTextButton();
            btnHideDetails = new CustomTextButton();
            loadingPanel = new CustomLoadingPanel();

            // Running vertical offset; each block is placed at top and then top grows by that
            // block's height plus a 1- or 10-pixel gap. UpdateControlsLocation redoes this
            // stacking later with the real visibility rules.
            int top = 0;

            // 
            // portfoliosSelector
            // 
            portfoliosSelector.Top = top;
            portfoliosSelector.Height = 32;
            portfoliosSelector.PortfolioChanged += new EventHandler<ItemValueChangedEventArgs<string>>(ComboPortfolio_PortfolioChanged);
            // Portfolio row is 32 high with a 10-pixel gap here, so the next row starts at 42;
            // UpdateControlsLocation uses a 1-pixel gap instead and skips the row when there is
            // only one portfolio.
            top += (portfoliosSelector.Height + 10);

            //
            // lblPurchasePower
            // 
            lblPurchasePower.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            // MinimumSize keeps the label at least 250 by 35, and that height drives the row
            // height used for the following controls.
            lblPurchasePower.MinimumSize = new Size(250, 35);
            lblPurchasePower.Top = top;
            lblPurchasePower.NonResizableFont = true;
            lblPurchasePower.TextAlign = ContentAlignment.MiddleLeft;
            lblPurchasePower.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
            lblPurchasePower.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblPurchasePower.Paint += lblPurchasePower_Paint;
            // Hidden until UpdateControlsVisibility decides between this label, the enable link
            // and the quantity label.
            lblPurchasePower.Visible = false;

            // 
            // lblEnablePurchasingPower
            // 
            lblEnablePurchasingPower.BackColor = Color.Transparent;
            lblEnablePurchasingPower.Top = top;
            lblEnablePurchasingPower.TextAlign = ContentAlignment.MiddleCenter;
            lblEnablePurchasingPower.LinkBehavior = LinkBehavior.NeverUnderline;
            lblEnablePurchasingPower.Height = lblPurchasePower.Height;
            // Width is this.Width - 10 taken at this moment, i.e. 275 for the default width of 285
            // set in InitializeComponent.
            lblEnablePurchasingPower.MinimumSize = new Size(this.Width - 10, lblPurchasePower.Height);
            lblEnablePurchasingPower.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536848811), 88);
            lblEnablePurchasingPower.FontMapper = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            lblEnablePurchasingPower.NonResizableFont = true;

            // 
            // lblQuantityPower
            // 
            lblQuantityPower.BackColor = ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor;
            lblQuantityPower.MinimumSize = new Size(250, 35);
            // The purchase-power label, enable link and quantity label share one row because only
            // one of them is visible for a given order.
            lblQuantityPower.Top = top;
            lblQuantityPower.NonResizableFont = true;
            lblQuantityPower.TextAlign = ContentAlignment.MiddleLeft;
            lblQuantityPower.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
            lblQuantityPower.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblQuantityPower.Paint += lblQuantityPower_Paint;
            // Advances by the purchase-power label's height for the whole shared row; with that
            // label at its 35-pixel minimum, top goes from 42 to 78.
            top += (lblPurchasePower.Height + 1);

            // quantitySelector
            quantitySelector.Top = top;
            quantitySelector.Height = 32;
            quantitySelector.QuantityChanged += OrderQuantitySelectorControl_QuantityChanged;
            quantitySelector.CalculatorClicked += OrderQuantitySelectorControl_CalculatorClicked;
            top += (quantitySelector.Height + 1);

            //
            // orderAvailableTypes
            //
            orderAvailableTypes.Top = top;
            orderAvailableTypes.Height = 32;
            orderAvailableTypes.TabStop = false;
            orderAvailableTypes.OrderTypeChanged += OrderAvailableTypes_OrderTypeChanged;
            top += (orderAvailableTypes.Height + 1);

            // 
            // priceSelector
            // 
            priceSelector.Top = top;
            priceSelector.Height = 32;
            priceSelector.ValueChanged += OrderPriceSelectorControl_ValueChanged;
            // The price selector and market price share one row; no top increment follows the
            // price selector because marketPrice is placed at the same offset.
            priceSelector.PriceToolTipRequested += OrderPriceSelectorControl_PriceToolTipRequested;

            // 
            // marketPrice
            // 
            marketPrice.Top = top;
            marketPrice.Height = 32;
            // One increment covers both the price selector and the market price display, since
            // only one of them is visible.
            top += (priceSelector.Height + 10);

            // 
            // txtOrderLocationInfo
            // 
            txtOrderLocationInfo.HideSelection = true;
            txtOrderLocationInfo.Top = top;
            txtOrderLocationInfo.MyTabStop = true;
            // Clears any selection so the read-only box shows no highlighted text.
            txtOrderLocationInfo.SelectedText = "";
            txtOrderLocationInfo.SelectionLength = 0;
            txtOrderLocationInfo.SelectionStart = 0;
            txtOrderLocationInfo.Height = 30;
            txtOrderLocationInfo.NonResizableFont = true;
            txtOrderLocationInfo.Font = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            txtOrderLocationInfo.InnerTextBox.Font = ObtaRia.Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            // Read-only; the box is used only to display information, and it takes the theme's
            // purchase-power color for its text.
            txtOrderLocationInfo.Readonly = true;
            txtOrderLocationInfo.TextForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor;
            txtOrderLocationInfo.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderLocationInfo.CustomTextBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderLocationInfo.CustomTextBackColorMouseHover = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderLocationInfo.InnerTextBox.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderLocationInfo.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            top += (txtOrderLocationInfo.Height + 10);

            // 
            // lblTransactionValue
            // 
            lblTransactionValue.Top = top;
            lblTransactionValue.Size = new Size(250, 21);
            lblTransactionValue.BackColor = Color.Transparent;
            lblTransactionValue.TextAlign = ContentAlignment.MiddleLeft;
            lblTransactionValue.LabelForeColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
            top += (lblTransactionValue.Height + 1);

            // 
            // btnShowDetails
            // 
            btnShowDetails.Top = top;
            btnShowDetails.Size = new Size(150, 21);
            btnShowDetails.BackColor = Color.Transparent;
            btnShowDetails.ButtonImage = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_ShowAdvancedOptions;
            btnShowDetails.ButtonImageHover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_ShowAdvancedOptions_MouseHover;
            btnShowDetails.ButtonText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2086189940 ^ 2086146606), 75);
            btnShowDetails.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_ShowAdvancedOptions_ForeColor;
            btnShowDetails.ButtonForeColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
            btnShowDetails.NonResizableFont = true;
            btnShowDetails.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            btnShowDetails.ShowInCenter = true;
            // The show-details button is stacked here above the advanced block; when details are
            // expanded UpdateControlsLocation leaves it out of the stack and it is hidden.
            top += (btnShowDetails.Height + 1);

            // 
            // orderValidityControl
            // 
            orderValidityControl.Top = top;
            // Validity and disclosed quantity form the advanced block, shown only in edit mode or
            // when advanced options are expanded.
            orderValidityControl.Height = 35;
            orderValidityControl.TabStop = false;
            orderValidityControl.OrderValidityTypeChanged += OrderValidityOptions_OrderValidityChanged;
            orderValidityControl.ExpiryDateChanged += OrderValidityControl_ExpiryDateChanged;
            top += (orderValidityControl.Height + 1);

            // 
            // orderDisclosedQty
            // 
            orderDisclosedQty.Top = top;
            orderDisclosedQty.Height = 35;
            orderDisclosedQty.DisclosedQuantityChanged += OrderDisclosedQuantity_DisclosedQuantityChanged;
            top += (orderDisclosedQty.Height + 1);

            // 
            // btnHideDetails
            // 
            btnHideDetails.Top = top;
            btnHideDetails.Size = new Size(150, 21);
            btnHideDetails.BackColor = Color.Transparent;
            btnHideDetails.ButtonImage = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_HideAdvancedOptions;
            btnHideDetails.ButtonImageHover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_HideAdvancedOptions_MouseHover;
            btnHideDetails.ButtonText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290889721), 76);
            btnHideDetails.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor;
            btnHideDetails.ButtonForeColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
            btnHideDetails.ButtonForeColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
            btnHideDetails.NonResizableFont = true;
            btnHideDetails.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            btnHideDetails.ShowInCenter = true;

            // Provisional height for everything stacked above; UpdateControlsLocation replaces it
            // with the height of only the rows that are shown.
            this.Height = top;

            // 
            // loadingPanel
            // 
            loadingPanel.Location = new Point(0, 0);
            // Dock Fill makes the overlay cover the whole client area regardless of the hand-set
            // positions of the other children.
            loadingPanel.Dock = DockStyle.Fill;

            //
            // add controls
            //
            Controls.Add(portfoliosSelector);
            Controls.Add(lblPurchasePower);
            Controls.Add(lblEnablePurchasingPower);
            Controls.Add(lblQuantityPower);
            Controls.Add(orderAvailableTypes);
            Controls.Add(priceSelector);
            Controls.Add(marketPrice);
            Controls.Add(quantitySelector);
            Controls.Add(txtOrderLocationInfo);
            Controls.Add(lblTransactionValue);
            Controls.Add(btnShowDetails);
            Controls.Add(orderValidityControl);
            Controls.Add(orderDisclosedQty);
            Controls.Add(btnHideDetails);
            Controls.Add(loadingPanel);
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Pushes a full order into the editable fields: portfolio, quantity, price, disclosed
        /// quantity, order type, expiration, colors and calculator. It does not store the
        /// properties, so _orderInfo must still be set through SetProperties or UpdateUI before
        /// layout or painting.
        /// </summary>
        public void SetOrderInfo(clsNordevioBuySellProperties properties)
        {
            SelectedPortfolio = properties.OrderInfo.PortfolioNumber;

            this.quantitySelector.NumValue = properties.OrderInfo.Quantity;
            // The stored price is cast to decimal, since the price selector works in decimals.
            this.priceSelector.NumValue = (decimal)properties.OrderInfo.Price;
            this.orderDisclosedQty.NumValue = properties.OrderInfo.DiscloseQuantity;

            SetOrderTypeItems(properties.OrderInfo.ExecutionType);
            // Runs after SetOrderTypeItems because the list of expiration types depends on the
            // execution type: Specific is offered only for Limit orders.
            FillExpirationTypes(properties.OrderInfo.ExecutionType, properties.OrderInfo.ExpirationType, properties.OrderInfo.ExpirationTillDate);

            UpdateControlsBackColor(properties.OrderInfo.Type);
            ShowHideCalculatorButton(properties.OrderInfo.Type);
        }
        /// <summary>
        /// Stores the properties without touching the UI; layout, visibility and paint use them on
        /// their next run.
        /// </summary>
        public void SetProperties(clsNordevioBuySellProperties properties)
        {
            _orderInfo = properties;
        }

        /// <summary>
        /// Full refresh from new properties. The properties are stored even when the control is
        /// already disposed, but all UI work is skipped in that case.
        /// </summary>
        public void UpdateUI(clsNordevioBuySellProperties properties)
        {
            _orderInfo = properties;

            if (IsDisposed)
                return;

            SetOrderTypeItems(_orderInfo.OrderInfo.ExecutionType);
            FillExpirationTypes(_orderInfo.OrderInfo.ExecutionType, _orderInfo.OrderInfo.ExpirationType, _orderInfo.OrderInfo.ExpirationTillDate);

            UpdateControlsBackColor(_orderInfo.OrderInfo.Type);
            ShowHideCalculatorButton(_orderInfo.OrderInfo.Type);

            // Portfolio and execution type cannot be changed while editing an existing order, and
            // the validity type is locked for the same reason.
            portfoliosSelector.Enabled = !parentScreen.InEditMode;
            orderAvailableTypes.Enabled = !parentScreen.InEditMode;
            orderValidityControl.CanChangeValidityType = !parentScreen.InEditMode;

            // Vertical layout must run before visibility and horizontal placement so heights and
            // tops are final when the resize handler centers the buttons.
            UpdateControlsLocation();
            UpdateControlsVisibility();

            // Calls the resize handler directly with null arguments to redo horizontal placement;
            // the handler ignores its parameters.
            ctrl_NordevioOrderDetails_Resize(null, null);
        }

        /// <summary>
        /// Restacks only the rows that will be visible, using the same tests as
        /// UpdateControlsVisibility, and ends by setting the panel height to the total. Example for
        /// a new Market order with one portfolio and collapsed options: the row starts at 0, then
        /// quantity, type, price, info box and show-details button, and the height stops there.
        /// </summary>
        private void UpdateControlsLocation()
        {
            int top = 0;
            // With a single portfolio the selector row takes no space, matching its hidden state
            // in UpdateControlsVisibility.
            if (NordevioService.Instance.Portfolios.Portfolios.Count > 1)
            {
                portfoliosSelector.Top = top;
                top += (portfoliosSelector.Height + 1);
            }

            lblPurchasePower.Top = top;
            lblEnablePurchasingPower.Top = top;
            lblQuantityPower.Top = top;
            top += (lblPurchasePower.Height + 1);

            quantitySelector.Top = top;
            top += (quantitySelector.Height + 1);

            orderAvailableTypes.Top = top;
            top += (orderAvailableTypes.Height + 1);

            priceSelector.Top = top;
            marketPrice.Top = top;
            top += (priceSelector.Height + 10);

            txtOrderLocationInfo.Top = top;
            top += (txtOrderLocationInfo.Height + 10);

            // In a new order with options collapsed, the show-details button sits directly under
            // the info box and the advanced block is skipped.
            if (orderDetailsType == NordevioOrderDetailsType.New && !_orderInfo.ShowAdvancedOptions)
            {
                btnShowDetails.Top = top;
                top += (btnShowDetails.Height + 10);
            }

            // Edit mode always shows the advanced block; a new order shows it only when
            // ShowAdvancedOptions is set.
            bool showAdvancedOptions = orderDetailsType == NordevioOrderDetailsType.Edit || _orderInfo.ShowAdvancedOptions;
            if (showAdvancedOptions)
            {
                orderValidityControl.Top = top;
                top += (orderValidityControl.Height + 1);

                // Space for the disclosed quantity is reserved based on the stored execution type
                // in _orderInfo, while its visibility uses the type currently chosen in the
                // selector.
                if (_orderInfo.OrderInfo.ExecutionType == NordevioOrderExecutionType.Limit)
                {
                    orderDisclosedQty.Top = top;
                    top += (orderDisclosedQty.Height + 1);
                }

                top += 10;
            }

            // The hide-details button goes below the expanded block and only for new orders; in
            // edit mode neither toggle button appears.
            if (orderDetailsType == NordevioOrderDetailsType.New && _orderInfo.ShowAdvancedOptions)
            {
                btnHideDetails.Top = top;
                // Uses the button's Bottom after setting Top, which equals Top plus its 21-pixel
                // height, then adds the 10-pixel gap.
                top = btnHideDetails.Bottom + 10;
            }

            this.Height = top;
        }

        /// <summary>
        /// Shows or hides each child based on the portfolio count, the order side from _orderInfo,
        /// the execution type in the selector, New/Edit mode and the advanced flag. It requires
        /// _orderInfo to be set, and it is public so the screen can call it after changing
        /// PowerValue or the order type.
        /// </summary>
        public void UpdateControlsVisibility()
        {
            int protfolisCount = NordevioService.Instance.Portfolios.Portfolios.Count;
            portfoliosSelector.Visible = protfolisCount > 1;

            bool isBuyOrder = _orderInfo.OrderInfo.Type == NordevioOrderType.Buy;
            bool isMarketPrice = this.orderAvailableTypes.OrderType == NordevioOrderExecutionType.Market;

            // A power value above -1 shows the amount, exactly -1 shows the enable link instead,
            // and anything below -1 shows neither; for sell orders both stay hidden and the
            // free-quantity line shows.
            lblPurchasePower.Visible = (PowerValue > -1) && isBuyOrder;
            lblEnablePurchasingPower.Visible = PowerValue == -1 && isBuyOrder;
            lblQuantityPower.Visible = !isBuyOrder;

            // A Market order has no price to enter, so the price selector gives way to the market
            // price display on the same row.
            priceSelector.Visible = !isMarketPrice;
            marketPrice.Visible = isMarketPrice;

            btnShowDetails.Visible = (orderDetailsType == NordevioOrderDetailsType.New && !_orderInfo.ShowAdvancedOptions);
            btnHideDetails.Visible = (orderDetailsType == NordevioOrderDetailsType.New && _orderInfo.ShowAdvancedOptions);

            bool showAdvancedOptions = orderDetailsType == NordevioOrderDetailsType.Edit || _orderInfo.ShowAdvancedOptions;

            orderValidityControl.Visible = showAdvancedOptions;
            // Disclosed quantity appears only inside the advanced block and never for Market
            // orders.
            orderDisclosedQty.Visible = showAdvancedOptions && !isMarketPrice;
        }


        /// <summary>
        /// Rebuilds the order type selector with Market then Limit, each labeled through the
        /// service's translation, and selects the requested type.
        /// </summary>
        private void SetOrderTypeItems(NordevioOrderExecutionType type)
        {
            orderAvailableTypes.Clear();

            orderAvailableTypes.AddItem(new RightLeftSelectorItem<NordevioOrderExecutionType>(NordevioService.TranslateNordevioOrderExecutionType(NordevioOrderExecutionType.Market), NordevioOrderExecutionType.Market));
            orderAvailableTypes.AddItem(new RightLeftSelectorItem<NordevioOrderExecutionType>(NordevioService.TranslateNordevioOrderExecutionType(NordevioOrderExecutionType.Limit), NordevioOrderExecutionType.Limit));
            orderAvailableTypes.OrderType = type;
        }
        /// <summary>
        /// Picks the buy or sell theme color and applies it to the order field controls. Any other
        /// order side keeps lblPurchasePower's current back color, so the controls stay as they
        /// were. The enable link, info box and toggle buttons are left untouched.
        /// </summary>
        private void UpdateControlsBackColor(NordevioOrderType ordersign)
        {
            Color backColor = lblPurchasePower.BackColor;
            switch (ordersign)
            {
                case NordevioOrderType.Buy: backColor = PurchaseOrder_Buy_BackColor; break;
                case NordevioOrderType.Sell: backColor = PurchaseOrder_Sell_BackColor; break;
            }

            portfoliosSelector.BackColor = backColor;
            orderAvailableTypes.BackColor = backColor;

            lblPurchasePower.BackColor = backColor;
            quantitySelector.BackColor = backColor;
            lblQuantityPower.BackColor = backColor;

            priceSelector.BackColor = backColor;
            marketPrice.BackColor = backColor;
            quantitySelector.BackColor = backColor;

            orderValidityControl.BackColor = backColor;
            orderDisclosedQty.BackColor = backColor;
        }
        /// <summary>
        /// The calculator option on the quantity selector is shown only for buy orders; the null
        /// guard makes the call a no-op if the selector does not exist yet.
        /// </summary>
        private void ShowHideCalculatorButton(NordevioOrderType sign)
        {
            if (quantitySelector == null)
                return;

            quantitySelector.CalculatorOptionVisible = sign == NordevioOrderType.Buy;
        }
        #endregion


        /// <summary>
        /// Places a control by a left-to-right offset and width, mirroring the offset when the UI
        /// is Arabic. Example with parent width 285: left 5 and width 275 give 285 - 5 - 275 = 5,
        /// so symmetric placements are unchanged, while left 0 and width 100 becomes left 185. The
        /// control must already have a parent.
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

        #region Loading Image show/hide functions
        public void ShowLoadingImage()
        {
            // Docking is set again before showing in case it was changed after construction, so
            // the overlay always covers the whole panel while loading.
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.ShowLoadingImage();
        }
        /// <summary>
        /// Hides the overlay and, only for a new order whose screen is the active content of its
        /// dock panel, moves keyboard focus to the price field, so focus is not taken from another
        /// docked window.
        /// </summary>
        public void HideLoadingImage()
        {
            loadingPanel.HideLoadingImage();

            Form parentForm = this.FindForm();
            // The exact type comparison means a subclass of the buy/sell screen would not get the
            // focus behavior.
            if (parentForm != null && parentForm.GetType() == typeof(NordevioBuyAndSellScreen))
            {
                NordevioBuyAndSellScreen parentBuyAndSellScreen = (NordevioBuyAndSellScreen)parentForm;
                if (!parentBuyAndSellScreen.InEditMode && parentBuyAndSellScreen.DockPanel != null && parentBuyAndSellScreen.DockPanel.ActivePane != null && parentBuyAndSellScreen.DockPanel.ActiveContent == parentBuyAndSellScreen)
                    priceSelector.Focus();
            }
        }
        #endregion


        #region Update Control UI
        /// <summary>
        /// Sets the quantity and optionally plays the selector's animation to draw attention to a
        /// value set from outside; the price and disclosed quantity methods below work the same
        /// way.
        /// </summary>
        public void UpdateOrderQuantity(int quantity, bool applyAnimation = false)
        {
            this.quantitySelector.NumValue = quantity;
            if (applyAnimation)
                this.quantitySelector.ApplyAnimation();
        }
        public void UpdateOrderPrice(decimal price, bool applyAnimation = false)
        {
            this.priceSelector.NumValue = price;
            if (applyAnimation)
                this.priceSelector.ApplyAnimation();
        }
        public void UpdateOrderDisclosedQuantity(int disclosedQty, bool applyAnimation = false)
        {
            orderDisclosedQty.NumValue = disclosedQty;
            if (applyAnimation)
                orderDisclosedQty.ApplyAnimation();
        }

        public void FocusOrderPrice()
        {
            priceSelector.Focus();
        }

        //Methods to focus in the quantity element
        public void FocusOrderQuantity()
        {
            quantitySelector.Focus();
        }

        //Method to focus in the expiration date element
        public void FoucsExpirationDate()
        {
            // Delegates to the validity control, which owns the expiration date field.
            orderValidityControl.FoucsExpirationDate();
        }

        //Methods to focus in the disclosed quantity element
        public void FocusOrderDisclosedQuantity()
        {
            orderDisclosedQty.Focus();
        }
        #endregion


        #region Fill Functions
        /// <summary>
        /// Reloads the portfolio selector with one item per portfolio from the service, showing its
        /// name and keeping its number as the value, then selects the given number. Any exception
        /// is logged and swallowed, which can leave the list partly filled.
        /// </summary>
        public void FillPortfolios(string selectedPortfoilioID)
        {
            try
            {
                portfoliosSelector.Clear();

                foreach (cls_NordevioPortfolioInfo info in NordevioService.Instance.GetAllPortfolios())
                    portfoliosSelector.AddItem(new RightLeftSelectorItem<string>(NordevioService.Instance.GetPortfolioName(info.PortfolioNumber), info.PortfolioNumber));

                portfoliosSelector.SelectedPortfolio = selectedPortfoilioID;
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the validity choices: Day, Week, Month and Year always, Specific only for Limit
        /// orders. For a non-Limit order a requested Specific falls back to Day, e.g. Market with
        /// Specific ends up selecting Day. The expiration date is applied whatever type was chosen,
        /// and errors are logged rather than thrown.
        /// </summary>
        public void FillExpirationTypes(NordevioOrderExecutionType executionType, NordevioOrderExpirationType type, DateTime expirationTillDate)
        {
            try
            {
                orderValidityControl.Clear();

                orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<NordevioOrderExpirationType>(NordevioService.TranslateNordevioOrderExpirationType(NordevioOrderExpirationType.Day), NordevioOrderExpirationType.Day));
                orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<NordevioOrderExpirationType>(NordevioService.TranslateNordevioOrderExpirationType(NordevioOrderExpirationType.Week), NordevioOrderExpirationType.Week));
                orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<NordevioOrderExpirationType>(NordevioService.TranslateNordevioOrderExpirationType(NordevioOrderExpirationType.Month), NordevioOrderExpirationType.Month));
                orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<NordevioOrderExpirationType>(NordevioService.TranslateNordevioOrderExpirationType(NordevioOrderExpirationType.Year), NordevioOrderExpirationType.Year));

                if (executionType == NordevioOrderExecutionType.Limit)
                    orderValidityControl.AddItem(new ValidityRightLeftSelectorItem<NordevioOrderExpirationType>(NordevioService.TranslateNordevioOrderExpirationType(NordevioOrderExpirationType.Specific), NordevioOrderExpirationType.Specific, true));
                else if (type == NordevioOrderExpirationType.Specific)
                    type = NordevioOrderExpirationType.Day;

                orderValidityControl.ValidtyType = type;
                orderValidityControl.ExpirationDate = expirationTillDate;
            }
            catch (Exception exx)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(exx);
            }
        }


        //Updates the step value of the price textbox based on the actual actual market value
        public void UpdatePriceRangeAndStep()
        {
            double stepValue = MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv, (double)priceSelector.NumValue);
            priceSelector.Step = (decimal)stepValue;

            // decide number of digits
            int decimalPlaces = 2;
            if (stepValue * 100 > (int)(stepValue * 100)) // has decimal digits
                decimalPlaces = 3;

            if (priceSelector.DecimalPlaces != decimalPlaces)
                priceSelector.DecimalPlaces = decimalPlaces;
        }
        #endregion


        /** Resize **/
        private void ctrl_NordevioOrderDetails_Resize(object sender, EventArgs e)
        {
            // Resize can fire during teardown, and the children may already be gone by then.
            if (IsDisposed)
                return;

            Set_XLocation_Width(portfoliosSelector, 0, this.Width);
            Set_XLocation_Width(lblPurchasePower, 0, this.Width);

            int xLabel = this.Width / 2 - lblEnablePurchasingPower.Width / 2;
            Set_XLocation_Width(lblEnablePurchasingPower, xLabel, lblEnablePurchasingPower.Width);

            Set_XLocation_Width(lblQuantityPower, 0, this.Width);
            Set_XLocation_Width(orderAvailableTypes, 0, this.Width);
            Set_XLocation_Width(quantitySelector, 0, this.Width);
            Set_XLocation_Width(priceSelector, 0, this.Width);
            Set_XLocation_Width(marketPrice, 0, this.Width);
            Set_XLocation_Width(txtOrderLocationInfo, 5, this.Width - 10);
            Set_XLocation_Width(orderValidityControl, 0, this.Width);
            Set_XLocation_Width(orderDisclosedQty, 0, this.Width);

            int xBtn = this.Width / 2 - btnShowDetails.Width / 2;
            Set_XLocation_Width(btnShowDetails, xBtn, btnShowDetails.Width);
            int xBtn2 = this.Width / 2 - btnHideDetails.Width / 2;
            Set_XLocation_Width(btnHideDetails, xBtn2, btnHideDetails.Width);
        }

        /** Paint lblPurchasePower Event **/
        private void lblPurchasePower_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string lblPurchasePowerText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266322470), 77);
                // The amount is formatted according to the market, using a key made from the
                // order's symbol, a fixed string and the trader's market abbreviation, so
                // _orderInfo must be set before the label paints.
                string purchasePowerText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_orderInfo.OrderInfo.Symbol + bv.ajj.tE1kD1vbB(2086189940 ^ 2086175440) + BrokersController.TraderAuthorizedMarketAbrv, (double)PowerValue, bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211410341));
                SizeF lblPurchasePowerTextSize = TextUtils.MeasureString(e.Graphics, lblPurchasePowerText, lblPurchasePower.Font);
                SizeF purchasePowerTextSize = TextUtils.MeasureString(e.Graphics, purchasePowerText, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                SizeF CurrencyTextSize = TextUtils.MeasureString(e.Graphics, PowerCurrency, lblPurchasePower.Font);

                RectangleF lblPurchasePowerTextRect = new RectangleF(5, 0, lblPurchasePowerTextSize.Width, lblPurchasePower.Height);
                RectangleF purchasePowerTextRect = new RectangleF(lblPurchasePower.Width - 185, 0, 150, lblPurchasePower.Height);
                RectangleF CurrencyTextRect = new RectangleF(lblPurchasePower.Width - (CurrencyTextSize.Width + 5), 0, CurrencyTextSize.Width, lblPurchasePower.Height);

                if (GlobalFlags.IsArabic)
                {
                    lblPurchasePowerTextRect = new RectangleF(lblPurchasePower.Width - (5 + lblPurchasePowerTextSize.Width), 0, lblPurchasePowerTextSize.Width, lblPurchasePower.Height);
                    CurrencyTextRect = new RectangleF(5, 0, CurrencyTextSize.Width, lblPurchasePower.Height);
                    purchasePowerTextRect = new RectangleF(CurrencyTextRect.Right, 0, 150, lblPurchasePower.Height);
                }

                // Text is centered both ways inside each rectangle and never wraps; right-to-left
                // direction is added only for Arabic.
                StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Default, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                using (SolidBrush SB = new SolidBrush(lblPurchasePower.LabelForeColor))
                    TextUtils.DrawString(e.Graphics, lblPurchasePowerText, lblPurchasePower.Font, SB, lblPurchasePowerTextRect, sf, false);

                using (SolidBrush SB = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor))
                    TextUtils.DrawString(e.Graphics, purchasePowerText, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, SB, purchasePowerTextRect, sf, false);

                using (SolidBrush SB = new SolidBrush(lblPurchasePower.LabelForeColor))
                    TextUtils.DrawString(e.Graphics, PowerCurrency, lblPurchasePower.Font, SB, CurrencyTextRect, sf, false);
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Same three-part layout as the purchase-power label, but for sell orders: caption,
        /// formatted FreeQuantity in the large number font, and a translated trailing text at the
        /// right edge, mirrored the same way in Arabic.
        /// </summary>
        private void lblQuantityPower_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string quantityPowerText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1384818230 ^ 1384779628), 78);
                string qtyText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_orderInfo.OrderInfo.Symbol + bv.ajj.tE1kD1vbB(-235736382 ^ -235746458) + BrokersController.TraderAuthorizedMarketAbrv, (double)FreeQuantity, bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424804093));
                string symbolText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8060595), 52);
                SizeF lblQuantityPowerTextSize = TextUtils.MeasureString(e.Graphics, quantityPowerText, lblQuantityPower.Font);
                SizeF qtyTextSize = TextUtils.MeasureString(e.Graphics, qtyText, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                SizeF symbolTextSize = TextUtils.MeasureString(e.Graphics, symbolText, lblQuantityPower.Font);
                RectangleF lblQuantityPowerTextRect = new RectangleF(5, 0, lblQuantityPowerTextSize.Width, lblQuantityPower.Height);
                RectangleF qtyTextRect = new RectangleF(lblQuantityPower.Width - 185, 0, 150, lblQuantityPower.Height);
                RectangleF symbolTextRect = new RectangleF(lblQuantityPower.Width - (symbolTextSize.Width + 5), 0, symbolTextSize.Width, lblQuantityPower.Height);

                if (GlobalFlags.IsArabic)
                {
                    lblQuantityPowerTextRect = new RectangleF(lblQuantityPower.Width - (lblQuantityPowerTextSize.Width + 5), 0, lblQuantityPowerTextSize.Width, lblQuantityPower.Height);
                    symbolTextRect = new RectangleF(5, 0, symbolTextSize.Width, lblQuantityPower.Height);
                    qtyTextRect = new RectangleF(symbolTextRect.Right, 0, 150, lblQuantityPower.Height);
                }

                StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Default, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                using (SolidBrush SB = new SolidBrush(lblQuantityPower.LabelForeColor))
                    TextUtils.DrawString(e.Graphics, quantityPowerText, lblQuantityPower.Font, SB, lblQuantityPowerTextRect, sf, false);
                using (SolidBrush SB = new SolidBrush(ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor))
                    TextUtils.DrawString(e.Graphics, qtyText, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, SB, qtyTextRect, sf, false);
                using (SolidBrush SB = new SolidBrush(lblQuantityPower.LabelForeColor))
                    TextUtils.DrawString(e.Graphics, symbolText, lblQuantityPower.Font, SB, symbolTextRect, sf, false);
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /** Events **/
        private void ComboPortfolio_PortfolioChanged(object sender, EventArgs e)
        {
            if (PortfolioChanged != null)
                PortfolioChanged(sender, e);
        }
        private void OrderAvailableTypes_OrderTypeChanged(object sender, ItemValueChangedEventArgs<NordevioOrderExecutionType> e)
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
        /// Forwards the calculator click with the current quantity in the value slot of the
        /// delegate and the quantity selector as the control, so subscribers get the quantity even
        /// though the parameter is named price.
        /// </summary>
        private void OrderQuantitySelectorControl_CalculatorClicked(Rectangle bounds)
        {
            if (CalculatorClicked != null)
                CalculatorClicked(quantitySelector.NumValue, quantitySelector, bounds);
        }
        /// <summary>
        /// Forwards the current price and the price selector together with the bounds supplied by
        /// the selector.
        /// </summary>
        private void OrderPriceSelectorControl_PriceToolTipRequested(Rectangle bounds)
        {
            if (PriceToolTipRequested != null)
                PriceToolTipRequested(priceSelector.NumValue, priceSelector, bounds);
        }
        private void OrderValidityOptions_OrderValidityChanged(object sender, ItemValueChangedEventArgs<NordevioOrderExpirationType> e)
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


        /// <summary>
        /// Disposes the designer component container; the child controls belong to Controls and are
        /// disposed by the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets a default size of 285 by 600; InitDesigner then replaces the height with the height
        /// of the stacked rows, while the width stays until the parent resizes the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Text = bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373663011);
            this.Size = new System.Drawing.Size(285, 600);
        }

        /// <summary>
        /// Signature shared by PriceToolTipRequested and CalculatorClicked: the value to show, the
        /// child control it belongs to, and the bounds reported by that control.
        /// </summary>
        public delegate void PriceToolTipEventHandler(decimal price, Control parent, Rectangle releativeBound);
    }
}
