/*
 * A WinForms user control that holds the order-entry fields: portfolio selector, buying-power or
 * sellable-quantity line, order type, price, quantity, order value, and the advanced validity and
 * disclosed-quantity fields. InitDesigner creates and stacks the child controls once. After that,
 * the owning screen pushes order data in through SetOrderInfo and UpdateUI, which rebuild the type
 * and validity lists, recolor by side, toggle visibility and restack the fields top to bottom. The
 * Resize handler then sets each child's horizontal extent and mirrors it when the UI is Arabic.
 * Changes made in the child controls are re-raised as this control's own events, and the two power
 * lines are painted from PowerValue, PowerCurrency and FreeQuantity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Screens.Trading.TalsaTro;
using TickerChartLive_Properties;
using global::Common;
using global::Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class TalsaTroOrderDetailsControl : UserControl
    {
        #region - Delegates & events -----------------------------------------------------------------------------------

        /// <summary>
        /// Raised with the price selector's own sender and arguments whenever its value changes, so
        /// subscribers see the original event data.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> PriceChanged;
        /// <summary>
        /// Parameterless delegate for PortfolioChanged. The subscriber reads the new choice back
        /// through SelectedPortfolio instead of receiving it as an argument.
        /// </summary>
        public delegate void PortfolioChangedEventHandler();
        public event EventHandler<ValueChangedEventArgs> QuantityChanged;
        public event EventHandler<ValueChangedEventArgs> DisclosedQuantityChanged;
        /// <summary>
        /// Shared by the tooltip and calculator events: the current numeric value, the child
        /// control that raised the request, and the bounds that child reported.
        /// </summary>
        public delegate void PriceToolTipEventHandler(decimal price, Control parent, Rectangle releativeBound);
        public event PriceToolTipEventHandler PriceToolTipRequested;
        /// <summary>
        /// Reuses the tooltip signature, but carries the quantity selector's value and the quantity
        /// selector as the parent control.
        /// </summary>
        public event PriceToolTipEventHandler CalculatorClicked;
        public event EventHandler<ItemValueChangedEventArgs<TalsaTroOrderPriceType>> OrderTypeChanged;
        public event EventHandler<ItemValueChangedEventArgs<TalsaTroTimeParameterType>> OrderValidityTypeChanged;
        public event EventHandler OrderValidityExpiryDateChanged;
        public event EventHandler ShowAdvanceOptionsClicked;
        public event EventHandler HideAdvanceOptionsClicked;
        public event PortfolioChangedEventHandler PortfolioChanged;

        #endregion

        #region - Members ----------------------------------------------------------------------------------------------

        /// <summary>
        /// Sellable quantity painted by the sell-side line. Setting it through the property also
        /// refreshes the calculator button for the parent's current side.
        /// </summary>
        private decimal _FreeQuantity;
        /// <summary>
        /// Buying power painted by the buy-side line. Assigning it does not repaint;
        /// UpdatePurchasePower must be called afterwards.
        /// </summary>
        private decimal _PowerValue;
        private string _PowerCurrency;
        /// <summary>
        /// Side colors are read from the theme once in the constructor, so a theme change after
        /// construction is not picked up here.
        /// </summary>
        private Color _BuyOrderDetailsBackColor;
        private Color _SellOrderDetailsBackColor;
        /// <summary>
        /// Owning screen. It is read for InEditMode, Side and the active symbol, so it must be set
        /// before InitDesigner runs.
        /// </summary>
        private TalsaTroBuyAndSellScreen _FormParent;

        private OrderPortfolioControl portfoliosComboBox;
        private CustomLabel lblPurchasePower;
        private CustomLabel lblQuantityPower;
        private OrderTypeControl<TalsaTroOrderPriceType> orderAvailableTypes;
        private OrderPriceSelectorControl txtPrice;
        private OrderMarketPriceControl txtMarketOrderPrice;
        private OrderQuantitySelectorControl txtQuantity;
        private CustomTextBox txtOrderValue;
        private CustomTextButton btnShowAdvancedOptions;
        private OrderValidityControl<TalsaTroTimeParameterType> ctrlValidity;
        private OrderDisclosedQuantitySelectorControl txtDisclosedQuantity;
        private CustomTextButton btnHideAdvancedOptions;
        private CustomLoadingPanel loadingPanel;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region - Properties -------------------------------------------------------------------------------------------

        /// <summary>
        /// Reads the limit-price selector even when the market-price field is the one shown, so
        /// callers should check OrderType first.
        /// </summary>
        public decimal OrderPrice
        {
            get
            {
                return txtPrice.NumValue;
            }
        }

        /// <summary>
        /// Tick step last applied by UpdateOrderPriceRangeAndStep.
        /// </summary>
        public decimal OrderPriceStep
        {
            get
            {
                return txtPrice.Step;
            }
        }

        /// <summary>
        /// The selector holds a decimal. The getter truncates toward zero, for example 12.9 gives
        /// 12. The setter widens the int without loss.
        /// </summary>
        public int SelectedQuantity
        {
            get
            {
                return (int)txtQuantity.NumValue;
            }

            set
            {
                txtQuantity.NumValue = value;
            }
        }

        /// <summary>
        /// Same truncating conversion as SelectedQuantity, applied to the disclosed-quantity
        /// selector.
        /// </summary>
        public int SelectedDisclosedQuantity
        {
            get
            {
                return (int)txtDisclosedQuantity.NumValue;
            }

            set
            {
                this.txtDisclosedQuantity.NumValue = value;
            }
        }

        public TalsaTroOrderPriceType OrderType
        {
            get
            {
                return orderAvailableTypes.OrderType;
            }
        }

        public TalsaTroTimeParameterType SelectedExpirationType
        {
            get
            {
                return ctrlValidity.ValidtyType;
            }

            set
            {
                ctrlValidity.ValidtyType = value;
            }
        }

        public DateTime OrderExpirationDate
        {
            get
            {
                return ctrlValidity.ExpirationDate;
            }

            set
            {
                ctrlValidity.ExpirationDate = value;
            }
        }

        /// <summary>
        /// Passes straight through to the portfolio selector, whose list is filled by
        /// FillPortfolios. Set the list before assigning a value.
        /// </summary>
        public string SelectedPortfolio
        {
            get
            {
                return portfoliosComboBox.SelectedPortfolio;
            }

            set
            {
                portfoliosComboBox.SelectedPortfolio = value;
            }
        }

        public decimal FreeQuantity
        {
            get
            {
                return _FreeQuantity;
            }

            // The calculator button depends on side, so changing the free quantity re-evaluates it
            // using the parent screen's Side. Repainting still needs UpdateQuantityPower.
            set
            {
                _FreeQuantity = value;
                ShowHideCalculatorButton(_FormParent.Side);
            }
        }

        public decimal PowerValue
        {
            get
            {
                return _PowerValue;
            }

            set
            {
                _PowerValue = value;
            }
        }

        public string PowerCurrency
        {
            get
            {
                return _PowerCurrency;
            }

            set
            {
                _PowerCurrency = value;
            }
        }

        #endregion

        #region - Construction -----------------------------------------------------------------------------------------

        /// <summary>
        /// The parent is stored first because InitDesigner decides from InEditMode whether the
        /// advanced-option buttons are added at all.
        /// </summary>
        public TalsaTroOrderDetailsControl(TalsaTroBuyAndSellScreen parent)
        {
            _FormParent = parent;
            _BuyOrderDetailsBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            _SellOrderDetailsBackColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_PriceVolume_SellNotSelected_BackColor;

            InitializeComponent();
            InitDesigner();

            // Attached only after InitDesigner, so the handler, which positions every child
            // control, never runs before those controls exist. The Height assignment inside
            // InitDesigner therefore triggers no repositioning.
            Resize += TalsaTroOrderDetailsControl_Resize;
        }

        /// <summary>
        /// Builds the child controls, wires their events to this control's forwarding handlers, and
        /// stacks them vertically by accumulating curTop. These tops are provisional, because
        /// UpdateControlsLocation restacks everything once order data arrives.
        /// </summary>
        private void InitDesigner()
        {
            // Init Portfolios DropDown
            portfoliosComboBox = new OrderPortfolioControl();

            // Init Purchasing Power lable
            lblPurchasePower = new CustomLabel();

            // Init Quantity Power lable
            lblQuantityPower = new CustomLabel();

            // Init Order Available Types Combo Box
            orderAvailableTypes = new OrderTypeControl<TalsaTroOrderPriceType>();

            // Init Order Quantity Selector
            txtQuantity = new OrderQuantitySelectorControl();

            // Init Order Price Selector
            txtPrice = new OrderPriceSelectorControl();

            // Init Order Market Price Selector
            txtMarketOrderPrice = new OrderMarketPriceControl();

            // Init Order Value text box
            txtOrderValue = new CustomTextBox();

            // Init Show Advanced Options button
            btnShowAdvancedOptions = new CustomTextButton();

            // Init Order Validity type combo box
            ctrlValidity = new OrderValidityControl<TalsaTroTimeParameterType>();

            // Init Disclosed Quantity Selector
            txtDisclosedQuantity = new OrderDisclosedQuantitySelectorControl();

            // Init Hide Advanced Options button
            btnHideAdvancedOptions = new CustomTextButton();

            // Init Order Loading Image
            this.loadingPanel = new CustomLoadingPanel();

            // Layout is suspended while sizes and positions are set. ResumeLayout(false) below
            // does not force an immediate layout pass.
            SuspendLayout();

            // Running vertical cursor: each control is placed at curTop, then curTop moves past
            // that control's bottom plus a gap.
            int curTop = 0;

            portfoliosComboBox.Top = curTop;
            portfoliosComboBox.Height = 32;
            portfoliosComboBox.AlwaysRenderTextLeftToRight = true;
            portfoliosComboBox.PortfolioChanged += ComboPortfolio_PortfolioChanged;
            curTop = portfoliosComboBox.Bottom;

            // The label's own text is not used for drawing. LblPurchasePower_Paint draws caption,
            // value and currency itself, so only font, color and size matter here.
            lblPurchasePower.BackColor = Color.Transparent;
            lblPurchasePower.MinimumSize = new Size(250, 35);
            lblPurchasePower.Top = curTop;
            lblPurchasePower.NonResizableFont = true;
            lblPurchasePower.TextAlign = ContentAlignment.MiddleLeft;
            lblPurchasePower.LabelForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_OrderDetails_Label_ForeColor;
            lblPurchasePower.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblPurchasePower.Paint += LblPurchasePower_Paint;

            // Configured identically to the purchase-power line and placed in the same row.
            // UpdateUI shows exactly one of the two, depending on order side.
            lblQuantityPower.BackColor = Color.Transparent;
            lblQuantityPower.MinimumSize = new Size(250, 35);
            lblQuantityPower.Top = curTop;
            lblQuantityPower.NonResizableFont = true;
            lblQuantityPower.TextAlign = ContentAlignment.MiddleLeft;
            lblQuantityPower.LabelForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_OrderDetails_Label_ForeColor;
            lblQuantityPower.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            lblQuantityPower.Paint += LblQuantityPower_Paint;

            // The cursor advances once for the shared row, using the purchase-power label's height
            // plus a one-pixel gap.
            curTop = curTop + lblPurchasePower.Height + 1;

            orderAvailableTypes.Top = curTop;
            orderAvailableTypes.Height = 32;
            orderAvailableTypes.TabStop = false;
            orderAvailableTypes.OrderTypeChanged += OrderAvailableTypes_OrderTypeChanged;
            curTop = curTop + orderAvailableTypes.Height + 1;

            // The limit-price and market-price controls share one row. UpdateUI shows one or the
            // other depending on the order type.
            txtPrice.Top = curTop;
            txtPrice.Height = 32;
            txtPrice.ValueChanged += OrderPriceSelectorControl_ValueChanged;
            txtPrice.PriceToolTipRequested += OrderPriceSelectorControl_PriceToolTipRequested;

            // Init Market Order  price Control
            txtMarketOrderPrice.Top = curTop;
            txtMarketOrderPrice.Height = 32;

            // The cursor advances past the shared price row, using the market-price control's
            // height plus a 10-pixel gap before quantity.
            curTop = curTop + txtMarketOrderPrice.Height + 10;

            txtQuantity.Top = curTop;
            txtQuantity.Height = 32;
            // Caps the typed quantity at 99999999, which still fits the int returned by
            // SelectedQuantity.
            txtQuantity.MaxValue = 99999999;
            txtQuantity.QuantityChanged += OrderQuantitySelectorControl_QuantityChanged;
            txtQuantity.CalculatorClicked += OrderQuantitySelectorControl_CalculatorClicked;

            curTop = curTop + txtQuantity.Height + 1;


            txtQuantity.Top = curTop;
            txtQuantity.Height = 32;
            txtQuantity.MaxValue = 99999999;

            curTop = curTop + txtQuantity.Height + 1;

            // Read-only display of the order value. Its text is supplied from outside through
            // SetOrderValue; nothing in this control computes it.
            txtOrderValue.HideSelection = true;
            txtOrderValue.Top = curTop;
            txtOrderValue.MyTabStop = true;
            txtOrderValue.SelectedText = "";
            txtOrderValue.SelectionLength = 0;
            txtOrderValue.SelectionStart = 0;
            txtOrderValue.Height = 30;
            txtOrderValue.NonResizableFont = true;
            txtOrderValue.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            txtOrderValue.InnerTextBox.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            txtOrderValue.Readonly = true;
            txtOrderValue.TextForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_PurchasePowerColor;
            txtOrderValue.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderValue.CustomTextBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderValue.CustomTextBackColorMouseHover = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderValue.InnerTextBox.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            txtOrderValue.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;

            curTop = curTop + txtOrderValue.Height + 10;

            // Fixed 150x21 size. The Resize handler centers it horizontally using this width.
            btnShowAdvancedOptions.Size = new Size(150, 21);
            btnShowAdvancedOptions.Top = curTop;
            btnShowAdvancedOptions.BackColor = Color.Transparent;
            btnShowAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_ShowAdvancedOptions;
            btnShowAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_ShowAdvancedOptions_MouseHover;
            // Button captions come from the translation helper, so they follow the current UI
            // language.
            btnShowAdvancedOptions.ButtonText = TcTextTranslation.ArabizingFormText("Show Advanced Options", 5);
            btnShowAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_ShowAdvancedOptions_ForeColor;
            btnShowAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
            btnShowAdvancedOptions.NonResizableFont = true;
            btnShowAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            btnShowAdvancedOptions.ShowInCenter = true;
            btnShowAdvancedOptions.Click += BtnShowAdvancedOptions_Click;

            // The validity control starts in the same row as the show button. UpdateUI shows one
            // or the other depending on whether advanced options are open.
            ctrlValidity.Top = curTop;
            ctrlValidity.Height = 35;
            ctrlValidity.TabStop = false;
            ctrlValidity.OrderValidityTypeChanged += OrderValidityControl_TypeChanged;
            ctrlValidity.ExpiryDateChanged += OrderValidityControl_ExpiryDateChanged;

            curTop = curTop + ctrlValidity.Height + 1;

            txtDisclosedQuantity.Top = curTop;
            txtDisclosedQuantity.Height = 32;
            txtDisclosedQuantity.DisclosedQuantityChanged += OrderDisclosedQuantitySelectorControl_DisclosedQuantityChanged;

            curTop = curTop + txtDisclosedQuantity.Height + 1;

            // The hide button sits below the advanced fields and, like the show button, is
            // centered by the Resize handler.
            btnHideAdvancedOptions.Top = curTop;
            btnHideAdvancedOptions.Size = new Size(150, 21);
            btnHideAdvancedOptions.BackColor = Color.Transparent;
            btnHideAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_HideAdvancedOptions;
            btnHideAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_HideAdvancedOptions_MouseHover;
            btnHideAdvancedOptions.ButtonText = TcTextTranslation.ArabizingFormText("Hide Advanced Options", 8);
            btnHideAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor;
            btnHideAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
            btnHideAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
            btnHideAdvancedOptions.NonResizableFont = true;
            btnHideAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            btnHideAdvancedOptions.ShowInCenter = true;
            btnHideAdvancedOptions.Click += BtnHideAdvancedOptions_Click;

            curTop = btnHideAdvancedOptions.Bottom;

            // The initial height covers every control stacked above. UpdateControlsLocation later
            // shrinks it to only the visible rows.
            Height = curTop;

            // The loading overlay fills the whole control. ShowLoadingImage re-applies the dock
            // before showing it.
            loadingPanel.Location = new System.Drawing.Point(0, 0);
            this.loadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            Controls.Add(portfoliosComboBox);
            Controls.Add(lblPurchasePower);
            Controls.Add(lblQuantityPower);
            Controls.Add(orderAvailableTypes);
            Controls.Add(txtPrice);
            Controls.Add(this.txtMarketOrderPrice);
            Controls.Add(txtQuantity);
            Controls.Add(txtOrderValue);

            // In edit mode neither advanced-option button is added. Because those buttons then
            // have no Parent, Set_XLocation_Width leaves them untouched.
            if (!_FormParent.InEditMode)
            {
                Controls.Add(btnShowAdvancedOptions);
                Controls.Add(btnHideAdvancedOptions);
            }

            Controls.Add(ctrlValidity);
            Controls.Add(txtDisclosedQuantity);
            Controls.Add(loadingPanel);

            ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer container. Child controls in the Controls collection are disposed
        /// by the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #region - Methods ----------------------------------------------------------------------------------------------

        /// <summary>
        /// Refreshes lists, colors, visibility and layout from the given properties. It does
        /// nothing once the control is disposed, because updates may still arrive after the screen
        /// closes.
        /// </summary>
        public void UpdateUI(clsTalsaTroBuySellProperties properties)
        {
            if (IsDisposed)
            {
                return;
            }

            // Both lists are rebuilt first, so the later visibility and layout steps see the
            // current selections.
            SetOrderTypeItems(properties.OrderInfo.PriceType);
            SetExpirationTypes(properties.OrderInfo.PriceType, properties.OrderInfo.TimeParameterType, properties.OrderInfo.ExpiryDate);
            UpdateControlsBackColor(properties.OrderInfo.Side);
            ShowHideCalculatorButton(properties.OrderInfo.Side);

            bool isOrderMarket = properties.OrderInfo.PriceType == TalsaTroOrderPriceType.MARKET;
            // Visibility is decided from the service's portfolio count, while
            // UpdateControlsLocation reserves the row from the selector's own PortfoliosCount.
            bool isMoreThanOnePortfolioAvailable = TalsaTroService.Instance.GetPortfoliosCount() > 1;

            portfoliosComboBox.Visible = isMoreThanOnePortfolioAvailable;
            txtPrice.Visible = !isOrderMarket;
            this.txtMarketOrderPrice.Visible = isOrderMarket;
            lblPurchasePower.Visible = properties.OrderInfo.Side == TalsaTroOrderSide.BUY;
            lblQuantityPower.Visible = properties.OrderInfo.Side == TalsaTroOrderSide.SELL;

            btnShowAdvancedOptions.Visible = !properties.ShowAdvancedOptions;
            btnHideAdvancedOptions.Visible = properties.ShowAdvancedOptions;
            // In edit mode, validity and disclosed quantity stay visible even with advanced
            // options closed. Disclosed quantity is further hidden for market orders, which carry
            // no limit price.
            ctrlValidity.Visible = _FormParent.InEditMode || properties.ShowAdvancedOptions;
            txtDisclosedQuantity.Visible = (_FormParent.InEditMode || properties.ShowAdvancedOptions) && !isOrderMarket;

            // While editing an existing order, the portfolio and order type are locked and the
            // validity type cannot change, but the expiry date and quantities stay editable.
            portfoliosComboBox.Enabled = !_FormParent.InEditMode;
            orderAvailableTypes.Enabled = !_FormParent.InEditMode;
            ctrlValidity.CanChangeValidityType = !_FormParent.InEditMode;

            // Vertical restacking must follow the visibility changes above, because it lays out
            // only the rows that will show.
            UpdateControlsLocation(properties);
            // The Resize handler is called directly, with null arguments it does not use, so
            // horizontal positions and Arabic mirroring are re-applied after the restack.
            this.TalsaTroOrderDetailsControl_Resize(null, null);
        }

        /// <summary>
        /// Rebuilds the validity list on every call because the choices depend on the market
        /// status: pre-open offers AtOpening, any other status offers AtTheClose and IOC instead.
        /// DAY (a new order's validity, and the screen's fallback), GTD, GTT and GoodTillCancel are
        /// always present.
        /// </summary>
        public void SetExpirationTypes(TalsaTroOrderPriceType priceType, TalsaTroTimeParameterType expirationType, DateTime expirationDate)
        {
            // Cleared first so that repeated calls replace the list rather than appending
            // duplicates.
            ctrlValidity.Clear();

            // The market status of the authorized market selects between the pre-open and
            // regular-session entries below.
            MarketSummaryStatus marketStatus = MarketSummaryTopicService.Instance.GetMarketStatus(TalsaTroService.Instance.AuthorizedMarketAbrv);
            ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.DAY));
            ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.GTD));
            ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.GTT));

            if (marketStatus == MarketSummaryStatus.PreOpen)
            {
                ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.AtOpening));
            }
            else
            {
                ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.AtTheClose));
                ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.IOC));
            }

            ctrlValidity.AddItem(CreateValidityItem(TalsaTroTimeParameterType.GoodTillCancel));

            // Selection is applied only after the items exist. The date is set after the type, so
            // it lands on the picker the chosen type shows.
            ctrlValidity.ValidtyType = expirationType;
            ctrlValidity.ExpirationDate = expirationDate;
        }

        private ValidityRightLeftSelectorItem<TalsaTroTimeParameterType> CreateValidityItem(TalsaTroTimeParameterType timeParameterType)
        {
            // The third argument marks the till-date validity (GTD) alone: its date picker shows.
            return new ValidityRightLeftSelectorItem<TalsaTroTimeParameterType>(TalsaTroService.TranslateTimeParameterType(timeParameterType), timeParameterType, timeParameterType == TalsaTroTimeParameterType.GTD);
        }

        /// <summary>
        /// Loads an order's values into the fields. Unlike UpdateUI, it leaves visibility and
        /// layout alone, so it is paired with UpdateUI when the screen also needs restacking.
        /// </summary>
        public void SetOrderInfo(clsTalsaTroBuySellProperties properties)
        {
            // The portfolio is resolved through a fallback chain before assignment, so an order
            // without its own portfolio still gets a default.
            SelectedPortfolio = ValidatePortfolioId(properties);
            txtQuantity.NumValue = properties.OrderInfo.Quantity;
            txtDisclosedQuantity.NumValue = properties.OrderInfo.DisclosedQuantity;
            // The order's price is converted to decimal by an explicit cast before it reaches the
            // price selector.
            txtPrice.NumValue = (decimal)properties.OrderInfo.Price;
            SetOrderTypeItems(properties.OrderInfo.PriceType);
            SetExpirationTypes(properties.OrderInfo.PriceType, properties.OrderInfo.TimeParameterType, properties.OrderInfo.ExpiryDate);
            UpdateControlsBackColor(properties.OrderInfo.Side);
            ShowHideCalculatorButton(properties.OrderInfo.Side);
        }

        /// <summary>
        /// Offers MARKET then LIMIT, with translated captions, and selects the requested type.
        /// Clear comes first so repeated calls do not duplicate the pair.
        /// </summary>
        private void SetOrderTypeItems(TalsaTroOrderPriceType priceType)
        {
            orderAvailableTypes.Clear();
            orderAvailableTypes.AddItem(new RightLeftSelectorItem<TalsaTroOrderPriceType>(TalsaTroService.TranslateOrderPriceType(TalsaTroOrderPriceType.MARKET), TalsaTroOrderPriceType.MARKET));
            orderAvailableTypes.AddItem(new RightLeftSelectorItem<TalsaTroOrderPriceType>(TalsaTroService.TranslateOrderPriceType(TalsaTroOrderPriceType.LIMIT), TalsaTroOrderPriceType.LIMIT));
            orderAvailableTypes.OrderType = priceType;
        }

        /// <summary>
        /// Resolves which portfolio to select. It tries the order's own portfolio number, then the
        /// properties' portfolio id, then a side-based default: the saved buy portfolio for BUY, or
        /// for any other side the first portfolio holding the order's symbol. The result can still
        /// be null or empty if every source is empty.
        /// </summary>
        private string ValidatePortfolioId(clsTalsaTroBuySellProperties properties)
        {
            string portfolioId = properties.OrderInfo.PortfolioNumber;
            if (string.IsNullOrEmpty(portfolioId))
            {
                portfolioId = properties.PortfolioId;
            }

            if (string.IsNullOrEmpty(portfolioId))
            {
                if (properties.OrderInfo.Side == TalsaTroOrderSide.BUY)
                {
                    portfolioId = ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.SelectedPortfolioForBuy;
                }
                else
                {
                    portfolioId = TalsaTroService.Instance.GetFirstPortfolioIdThatContainSymbol(properties.OrderInfo.Symbol);
                }
            }

            return portfolioId;
        }

        /// <summary>
        /// Restacks only the rows that are shown, top to bottom with a 2-pixel gap, and extra
        /// 10-pixel gaps around the order value and the advanced-option buttons. The final cursor
        /// becomes this control's height, so the hosting screen sees the control grow or shrink as
        /// sections open and close.
        /// </summary>
        private void UpdateControlsLocation(clsTalsaTroBuySellProperties properties)
        {
            int spacing = 2;
            int curTop = 0;

            // With one portfolio or none, the selector row is skipped: the power line starts at 0
            // and the hidden selector keeps its old Top.
            if (portfoliosComboBox.PortfoliosCount > 1)
            {
                portfoliosComboBox.Top = curTop;
                curTop = portfoliosComboBox.Bottom + 1;
            }

            // Both power lines get the same Top, since only one of them is visible for a given
            // side.
            lblPurchasePower.Top = curTop + spacing;
            lblQuantityPower.Top = curTop + spacing;

            // The cursor moves from the purchase-power label's bottom even for sell orders. This
            // works because both labels share the same top and minimum size.
            curTop = lblPurchasePower.Bottom + spacing;
            orderAvailableTypes.Top = curTop;
            curTop = orderAvailableTypes.Bottom + spacing;

            bool isOrderMarket = properties.OrderInfo.PriceType == TalsaTroOrderPriceType.MARKET;
            // Only the price control that is shown takes a row. The hidden one keeps its previous
            // Top.
            if (!isOrderMarket)
            {
                txtPrice.Top = curTop;
                curTop = txtPrice.Bottom + spacing;
            }
            else
            {
                this.txtMarketOrderPrice.Top = curTop;
                curTop = this.txtMarketOrderPrice.Bottom + spacing;
            }

            txtQuantity.Top = curTop;
            curTop = txtQuantity.Bottom + spacing;

            // Worked example: if the quantity row ends at 120, the order value goes at 122 + 10 =
            // 132, and the cursor moves to its bottom plus 10.
            txtOrderValue.Top = curTop + 10;
            curTop = txtOrderValue.Bottom + 10;

            // The show button appears only when not editing and the advanced section is closed.
            // This mirrors the visibility rules in UpdateUI.
            if (!_FormParent.InEditMode && !properties.ShowAdvancedOptions)
            {
                btnShowAdvancedOptions.Top = curTop;
                curTop = btnShowAdvancedOptions.Bottom + 10;
            }

            // The advanced rows take space whenever they are visible: in edit mode or when
            // advanced options are open.
            if (_FormParent.InEditMode || properties.ShowAdvancedOptions)
            {
                ctrlValidity.Top = curTop + 2;
                curTop = ctrlValidity.Bottom + spacing;

                if (!isOrderMarket)
                {
                    txtDisclosedQuantity.Top = curTop;
                    curTop = txtDisclosedQuantity.Bottom + spacing;
                }
            }

            // The hide button takes a row only outside edit mode with the advanced section open.
            // In edit mode it is never added to Controls.
            if (!_FormParent.InEditMode && properties.ShowAdvancedOptions)
            {
                btnHideAdvancedOptions.Top = curTop + 10;
                curTop = btnHideAdvancedOptions.Bottom + 10;
            }

            this.Height = curTop;
        }

        /// <summary>
        /// Places a child at a horizontal offset and width measured from the left. Under Arabic the
        /// offset is mirrored against the parent's width. A control not yet parented is skipped
        /// because there is no width to mirror against.
        /// </summary>
        private void Set_XLocation_Width(Control cntrl, int left, int width)
        {
            if (cntrl.Parent == null)
            {
                return;
            }

            if (GlobalFlags.IsArabic)
            {
                // Worked example: with a parent 300 wide, a centered button at left 75 and width
                // 150 mirrors to 300 - 75 - 150 = 75, so centered items stay centered. A
                // full-width item at 0 stays at 0.
                left = cntrl.Parent.Width - left - width;
            }

            cntrl.Left = left;
            cntrl.Width = width;
        }

        /// <summary>
        /// Dock is set to Fill again before showing, so the overlay covers the whole control even
        /// after resizing.
        /// </summary>
        public void ShowLoadingImage()
        {
            this.loadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingPanel.ShowLoadingImage();
        }

        /// <summary>
        /// Hides the overlay, then returns focus to the price field when appropriate. Focus moves
        /// only for a new order whose screen is the active content of an active dock pane, so a
        /// background screen does not take focus.
        /// </summary>
        public void HideLoadingImage()
        {
            this.loadingPanel.HideLoadingImage();

            Form parentForm = FindForm();
            // The type is compared exactly, so a form derived from TalsaTroBuyAndSellScreen does
            // not take this path.
            if (parentForm != null && parentForm.GetType() == typeof(TalsaTroBuyAndSellScreen))
            {
                TalsaTroBuyAndSellScreen talsaTroForm = (TalsaTroBuyAndSellScreen)parentForm;
                if (!talsaTroForm.InEditMode && talsaTroForm.DockPanel != null && talsaTroForm.DockPanel.ActivePane != null && talsaTroForm.DockPanel.ActiveContent == talsaTroForm)
                {
                    txtPrice.Focus();
                }
            }
        }

        /// <summary>
        /// Applies the side's background to the input rows. For a side that is neither BUY nor
        /// SELL, the purchase-power label's current color is reused, leaving the colors as they
        /// were.
        /// </summary>
        private void UpdateControlsBackColor(TalsaTroOrderSide orderside)
        {
            Color backColor = lblPurchasePower.BackColor;

            switch (orderside)
            {
                case TalsaTroOrderSide.BUY:
                    backColor = _BuyOrderDetailsBackColor;
                    break;

                case TalsaTroOrderSide.SELL:
                    backColor = _SellOrderDetailsBackColor;
                    break;
            }

            portfoliosComboBox.BackColor = backColor;
            lblPurchasePower.BackColor = backColor;
            lblQuantityPower.BackColor = backColor;
            orderAvailableTypes.BackColor = backColor;
            txtQuantity.BackColor = backColor;
            txtPrice.BackColor = backColor;
            this.txtMarketOrderPrice.BackColor = backColor;
            ctrlValidity.BackColor = backColor;
            txtDisclosedQuantity.BackColor = backColor;
        }

        /// <summary>
        /// The quantity calculator button is shown only for BUY orders. The null checks let the
        /// FreeQuantity setter call this before InitDesigner has created the child controls, in
        /// which case nothing happens.
        /// </summary>
        private void ShowHideCalculatorButton(TalsaTroOrderSide orderside)
        {
            if (txtQuantity == null)
            {
                return;
            }

            if (orderAvailableTypes == null)
            {
                return;
            }

            bool showButton = orderside == TalsaTroOrderSide.BUY;
            txtQuantity.CalculatorOptionVisible = showButton;
        }

        /// <summary>
        /// Repopulates the selector from every portfolio the service returns, using its display
        /// name as text and its number as value. It then selects the requested id. If the selector
        /// reports a non-empty selection afterwards, that value is returned; otherwise the argument
        /// comes back unchanged. Errors are logged and the argument is returned.
        /// </summary>
        public string FillPortfolios(string selectedPortfolioId)
        {
            try
            {
                portfoliosComboBox.Clear();
                foreach (TalsaTroPortfolioInfo portfolioInfo in TalsaTroService.Instance.GetAllPortfolios())
                {
                    portfoliosComboBox.AddItem(new RightLeftSelectorItem<string>(TalsaTroService.Instance.GetPortfolioName(portfolioInfo.PortfolioNumber), portfolioInfo.PortfolioNumber));
                }

                portfoliosComboBox.SelectedPortfolio = selectedPortfolioId;

                if (!string.IsNullOrEmpty(portfoliosComboBox.SelectedPortfolio))
                {
                    selectedPortfolioId = portfoliosComboBox.SelectedPortfolio;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            return selectedPortfolioId;
        }

        /// <summary>
        /// Focus helpers for the owning screen, for example to move the cursor to a field that
        /// needs attention.
        /// </summary>
        public void FoucsOrderPrice()
        {
            txtPrice.Focus();
        }

        public void FoucsOrderQuantity()
        {
            txtQuantity.Focus();
        }

        public void FoucsExpirationDate()
        {
            ctrlValidity.FoucsExpirationDate();
        }

        public void FoucsDisclosedOrderQuantity()
        {
            txtDisclosedQuantity.Focus();
        }

        /// <summary>
        /// Sets the price step from the market's tick size at the current price, so it should be
        /// called again whenever the price crosses into another tick band. The display uses 2
        /// decimals unless the step has digits past the hundredths, in which case it uses 3.
        /// </summary>
        public void UpdateOrderPriceRangeAndStep(string marketAbrv)
        {
            double step = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)OrderPrice);
            txtPrice.Step = (decimal)step;

            int decimalPlaces = 2;
            // Worked example: step 0.01 gives 1 > 1, which is false, so 2 places; step 0.005 gives
            // 0.5 > 0, which is true, so 3 places. Any step finer than 0.01 that is not a multiple
            // of it gets 3.
            if (step * 100 > (int)(step * 100))
            {
                decimalPlaces = 3;
            }

            // Decimal places are assigned only when they change, avoiding a needless reformat of
            // the selector on every price update.
            if (txtPrice.DecimalPlaces != decimalPlaces)
            {
                txtPrice.DecimalPlaces = decimalPlaces;
            }
        }

        /// <summary>
        /// Setting the quantity programmatically can raise the selector's change event, which is
        /// forwarded as QuantityChanged. The optional animation highlights a value that was filled
        /// in from outside.
        /// </summary>
        public void UpdateOrderQuantity(int quantity, bool applyAnimation = false)
        {
            txtQuantity.NumValue = quantity;
            if (applyAnimation)
            {
                txtQuantity.ApplyAnimation();
            }
        }

        public void UpdateOrderDisclosedQuantity(int disclosedQty, bool applyAnimation = false)
        {
            txtDisclosedQuantity.NumValue = disclosedQty;
            if (applyAnimation)
            {
                txtDisclosedQuantity.ApplyAnimation();
            }
        }

        public void UpdateOrderPrice(decimal price, bool applyAnimation = false)
        {
            txtPrice.NumValue = price;
            if (applyAnimation)
            {
                txtPrice.ApplyAnimation();
            }
        }

        public int GetPortfolioCount()
        {
            return portfoliosComboBox.PortfoliosCount;
        }

        /// <summary>
        /// Repaints the buying-power line after PowerValue or PowerCurrency has changed, because
        /// those setters do not invalidate it themselves.
        /// </summary>
        public void UpdatePurchasePower()
        {
            lblPurchasePower.Invalidate();
        }

        /// <summary>
        /// Repaints the sellable-quantity line after FreeQuantity has changed.
        /// </summary>
        public void UpdateQuantityPower()
        {
            lblQuantityPower.Invalidate();
        }

        public void SetOrderValue(string value)
        {
            txtOrderValue.Text = value;
        }

        #endregion

        #region - Events -----------------------------------------------------------------------------------------------

        /// <summary>
        /// Gives every row the full control width, and centers the two fixed-width buttons at Width
        /// / 2 - buttonWidth / 2. For example, a width of 300 and a button of 150 gives left 75.
        /// Set_XLocation_Width applies the Arabic mirroring and skips unparented controls.
        /// </summary>
        private void TalsaTroOrderDetailsControl_Resize(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            Set_XLocation_Width(portfoliosComboBox, 0, this.Width);
            Set_XLocation_Width(lblPurchasePower, 0, this.Width);
            Set_XLocation_Width(lblQuantityPower, 0, this.Width);
            Set_XLocation_Width(txtQuantity, 0, this.Width);
            Set_XLocation_Width(orderAvailableTypes, 0, this.Width);
            Set_XLocation_Width(this.txtMarketOrderPrice, 0, this.Width);
            Set_XLocation_Width(txtPrice, 0, this.Width);
            Set_XLocation_Width(txtOrderValue, 0, this.Width);
            Set_XLocation_Width(ctrlValidity, 0, this.Width);
            Set_XLocation_Width(txtDisclosedQuantity, 0, this.Width);

            int showAdvancedOptionsLeft = this.Width / 2 - btnShowAdvancedOptions.Width / 2;
            Set_XLocation_Width(btnShowAdvancedOptions, showAdvancedOptionsLeft, btnShowAdvancedOptions.Width);

            int hideAdvancedOptionsLeft = this.Width / 2 - btnHideAdvancedOptions.Width / 2;
            Set_XLocation_Width(btnHideAdvancedOptions, hideAdvancedOptionsLeft, btnHideAdvancedOptions.Width);
        }

        /// <summary>
        /// Each handler below re-raises a child control's event as this control's own event, only
        /// when someone has subscribed. Most pass the child's sender and arguments through
        /// unchanged.
        /// </summary>
        private void ComboPortfolio_PortfolioChanged(object sender, ItemValueChangedEventArgs<string> e)
        {
            if (PortfolioChanged != null)
            {
                PortfolioChanged();
            }
        }

        private void OrderQuantitySelectorControl_QuantityChanged(object sender, ValueChangedEventArgs e)
        {
            if (QuantityChanged != null)
            {
                QuantityChanged(sender, e);
            }
        }

        /// <summary>
        /// Adds the current quantity and the quantity selector to the bounds the selector reported,
        /// so the subscriber can position a calculator next to it.
        /// </summary>
        private void OrderQuantitySelectorControl_CalculatorClicked(Rectangle bounds)
        {
            if (CalculatorClicked != null)
            {
                CalculatorClicked(txtQuantity.NumValue, txtQuantity, bounds);
            }
        }

        private void OrderPriceSelectorControl_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (PriceChanged != null)
            {
                PriceChanged(sender, e);
            }
        }

        /// <summary>
        /// Sends the current price and the price selector along with the reported bounds, so the
        /// tooltip can be anchored to the price field.
        /// </summary>
        private void OrderPriceSelectorControl_PriceToolTipRequested(Rectangle bounds)
        {
            if (PriceToolTipRequested != null)
            {
                PriceToolTipRequested(txtPrice.NumValue, txtPrice, bounds);
            }
        }

        private void OrderValidityControl_TypeChanged(object sender, ItemValueChangedEventArgs<TalsaTroTimeParameterType> e)
        {
            if (OrderValidityTypeChanged != null)
            {
                OrderValidityTypeChanged(sender, e);
            }
        }

        private void OrderValidityControl_ExpiryDateChanged(object sender, EventArgs e)
        {
            if (OrderValidityExpiryDateChanged != null)
            {
                OrderValidityExpiryDateChanged(sender, e);
            }
        }

        private void OrderDisclosedQuantitySelectorControl_DisclosedQuantityChanged(object sender, ValueChangedEventArgs e)
        {
            if (DisclosedQuantityChanged != null)
            {
                DisclosedQuantityChanged(sender, e);
            }
        }

        private void BtnShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            if (ShowAdvanceOptionsClicked != null)
            {
                ShowAdvanceOptionsClicked(sender, e);
            }
        }

        private void BtnHideAdvancedOptions_Click(object sender, EventArgs e)
        {
            if (HideAdvanceOptionsClicked != null)
            {
                HideAdvanceOptionsClicked(sender, e);
            }
        }

        private void OrderAvailableTypes_OrderTypeChanged(object sender, ItemValueChangedEventArgs<TalsaTroOrderPriceType> e)
        {
            if (OrderTypeChanged != null)
            {
                OrderTypeChanged(sender, e);
            }
        }

        /// <summary>
        /// Draws caption, formatted buying power and currency as one centered run, with 5-pixel
        /// gaps. The value uses the large number font and the side's power color. Any drawing or
        /// formatting error is logged, so a failed paint does not propagate out of the paint event.
        /// </summary>
        private void LblPurchasePower_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string purchasingPowerText = TcTextTranslation.ArabizingFormText("Purchase power", 13);
                // The amount is formatted according to the active symbol's market, using "#,0.00"
                // as the pattern handed to the formatter.
                string purchasingPowerValue = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_FormParent.GetActiveSymbol(), (double)PowerValue, "#,0.00");
                SizeF purchasingPowerTextSize = TextUtils.MeasureString(e.Graphics, purchasingPowerText, lblPurchasePower.Font);
                SizeF purchasingPowerValueSize = TextUtils.MeasureString(e.Graphics, purchasingPowerValue, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                SizeF currencyTextSize = TextUtils.MeasureString(e.Graphics, PowerCurrency, lblPurchasePower.Font);

                float itemsWidth = purchasingPowerTextSize.Width + 5 + purchasingPowerValueSize.Width + 5 + currencyTextSize.Width;
                // Worked example: a width of 300 and pieces of 100, 80 and 30 give itemsWidth 220
                // and left 40. The rectangles then start at 40, 145 and 230. If the pieces are
                // wider than the control, left clamps to 0.
                float left = Math.Max(0, (this.Width - itemsWidth) / 2);

                RectangleF purchasingPowerTextRect = new RectangleF(left, 0, purchasingPowerTextSize.Width, lblPurchasePower.Height);
                RectangleF purchasingPowerValueRect = new RectangleF(purchasingPowerTextRect.Right + 5, 0, purchasingPowerValueSize.Width, lblPurchasePower.Height);
                RectangleF currencyTextRect = new RectangleF(purchasingPowerValueRect.Right + 5, 0, currencyTextSize.Width, lblPurchasePower.Height);

                // Under Arabic the run is laid out from the right: with a label 300 wide, the
                // caption starts at 300 - 40 - 100 = 160, the value at 160 - 80 - 5 = 75, and the
                // currency at 75 - 30 - 5 = 40.
                if (GlobalFlags.IsArabic)
                {
                    purchasingPowerTextRect = new RectangleF(lblPurchasePower.Width - left - purchasingPowerTextSize.Width, 0, purchasingPowerTextSize.Width, lblPurchasePower.Height);
                    purchasingPowerValueRect = new RectangleF(purchasingPowerTextRect.X - purchasingPowerValueSize.Width - 5, 0, purchasingPowerValueSize.Width, lblPurchasePower.Height);
                    currencyTextRect = new RectangleF(purchasingPowerValueRect.X - currencyTextSize.Width - 5, 0, currencyTextSize.Width, lblPurchasePower.Height);
                }

                // Text is centered inside each measured rectangle without wrapping, and drawn
                // right-to-left under Arabic.
                StringFormat f = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.OnlySnippingAndTrimming, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                using (Brush br = new SolidBrush(lblPurchasePower.LabelForeColor))
                {
                    TextUtils.DrawString(e.Graphics, purchasingPowerText, lblPurchasePower.Font, br, purchasingPowerTextRect, f);
                }

                using (Brush br = new SolidBrush(ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_PurchasePowerColor))
                {
                    TextUtils.DrawString(e.Graphics, purchasingPowerValue, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, br, purchasingPowerValueRect, f);
                }

                using (Brush br = new SolidBrush(lblPurchasePower.LabelForeColor))
                {
                    TextUtils.DrawString(e.Graphics, PowerCurrency, lblPurchasePower.Font, br, currencyTextRect, f);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same centered three-part layout as the purchase-power line. Here it shows a translated
        /// caption, FreeQuantity formatted for the active symbol's market, and a translated units
        /// word.
        /// </summary>
        private void LblQuantityPower_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string purchasingPowerText = TcTextTranslation.ArabizingFormText("Sale Available", 14);
                string purchasingPowerValue = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_FormParent.GetActiveSymbol(), (double)FreeQuantity, "#,0.00");
                string currencyText = TcTextTranslation.ArabizingFormText("Shares", 15);

                SizeF purchasingPowerTextSize = TextUtils.MeasureString(e.Graphics, purchasingPowerText, lblQuantityPower.Font);
                SizeF purchasingPowerValueSize = TextUtils.MeasureString(e.Graphics, purchasingPowerValue, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                SizeF currencyTextSize = TextUtils.MeasureString(e.Graphics, currencyText, lblQuantityPower.Font);

                float itemsWidth = purchasingPowerTextSize.Width + 5 + purchasingPowerValueSize.Width + 5 + currencyTextSize.Width;
                // Centering uses this control's width, while the Arabic branch mirrors against the
                // label's width. The Resize handler keeps the two equal once the label is
                // parented.
                float left = Math.Max(0, (this.Width - itemsWidth) / 2);

                RectangleF purchasingPowerTextRect = new RectangleF(left, 0, purchasingPowerTextSize.Width, lblQuantityPower.Height);
                RectangleF purchasingPowerValueRect = new RectangleF(purchasingPowerTextRect.Right + 5, 0, purchasingPowerValueSize.Width, lblQuantityPower.Height);
                RectangleF currencyTextRect = new RectangleF(purchasingPowerValueRect.Right + 5, 0, currencyTextSize.Width, lblQuantityPower.Height);

                // Mirrors the run right-to-left exactly as in the purchase-power paint, so the
                // caption sits rightmost and the units word leftmost.
                if (GlobalFlags.IsArabic)
                {
                    purchasingPowerTextRect = new RectangleF(lblQuantityPower.Width - left - purchasingPowerTextSize.Width, 0, purchasingPowerTextSize.Width, lblQuantityPower.Height);
                    purchasingPowerValueRect = new RectangleF(purchasingPowerTextRect.X - purchasingPowerValueSize.Width - 5, 0, purchasingPowerValueSize.Width, lblQuantityPower.Height);
                    currencyTextRect = new RectangleF(purchasingPowerValueRect.X - currencyTextSize.Width - 5, 0, currencyTextSize.Width, lblQuantityPower.Height);
                }

                // Same no-wrap, centered format, with right-to-left direction added under Arabic.
                StringFormat f = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.OnlySnippingAndTrimming, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                using (Brush br = new SolidBrush(lblQuantityPower.LabelForeColor))
                {
                    TextUtils.DrawString(e.Graphics, purchasingPowerText, lblQuantityPower.Font, br, purchasingPowerTextRect, f);
                }

                using (Brush br = new SolidBrush(ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_PurchasePowerColor))
                {
                    TextUtils.DrawString(e.Graphics, purchasingPowerValue, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, br, purchasingPowerValueRect, f);
                }

                using (Brush br = new SolidBrush(lblQuantityPower.LabelForeColor))
                {
                    TextUtils.DrawString(e.Graphics, currencyText, lblQuantityPower.Font, br, currencyTextRect, f);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
    }
}
