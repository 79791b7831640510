/*
 * Builds the order-entry panel of a buy/sell screen: it stacks the portfolio selector, a power
 * label, the order type, the price, the quantity, the order value and the advanced validity and
 * disclosed-quantity rows in one column, and passes each inner control's events outward through
 * its own public events. The owning screen first pushes values with SetOrderInfo and then calls
 * UpdateUI, which rebuilds the selector items, recolours the rows for the order side, picks the
 * visible rows, restacks them vertically and finally places them horizontally. Horizontal
 * placement is mirrored when the Arabic flag is set. The two power labels are painted by hand from
 * values that callers store in FreeQuantity, PowerValue and PowerCurrency.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Screens.Trading.LorriLix;
using TickerChartLive_Properties;
using MiveDex;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using ObtaRia;
using Common;
using TickerChartLive.Services.Localization;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
    public class LorriLixOrderDetailsControl : UserControl
    {
        /// <summary>
        /// Raised with no arguments, so subscribers read the new choice through SelectedPortfolio.
        /// </summary>
        public delegate void PortfolioChangedEventHandler();
        /// <summary>
        /// Shared by the price tool-tip and the calculator requests: it carries a value, the inner
        /// control that asked and the bounds that control reported.
        /// </summary>
        public delegate void PriceToolTipEventHandler(decimal price, Control parent, Rectangle releativeBound);

        /// <summary>
        /// These events relay the inner controls' own events, with the same sender and arguments,
        /// so a subscriber receives the inner control as sender rather than this panel.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> PriceChanged;
        public event EventHandler<ValueChangedEventArgs> QuantityChanged;
        public event EventHandler<ValueChangedEventArgs> DisclosedQuantityChanged;
        public event PriceToolTipEventHandler PriceToolTipRequested;
        public event PriceToolTipEventHandler CalculatorClicked;
        public event EventHandler<ItemValueChangedEventArgs<LorriLixOrderPriceType>> OrderTypeChanged;
        public event EventHandler<ItemValueChangedEventArgs<LorriLixTimeParameterType>> OrderValidityTypeChanged;
        public event EventHandler OrderValidityExpiryDateChanged;
        public event EventHandler ShowAdvanceOptionsClicked;
        public event EventHandler HideAdvanceOptionsClicked;
        public event PortfolioChangedEventHandler PortfolioChanged;

        /// <summary>
        /// Stored values read only by the paint handlers; setting them does not repaint, so callers
        /// follow up with UpdateQuantityPower or UpdatePurchasePower.
        /// </summary>
        private decimal _freeQuantity;
        private decimal _powerValue;
        private string _powerCurrency;
        /// <summary>
        /// Read from the theme once, in the constructor, and reused by every later
        /// UpdateControlsBackColor call.
        /// </summary>
        private Color _buyBackColor;
        private Color _sellBackColor;
        /// <summary>
        /// Owning screen, queried for InEditMode, Side and the active symbol.
        /// </summary>
        private LorriLixBuyAndSellScreen screen;
        private IContainer components;

        public LorriLixOrderDetailsControl(LorriLixBuyAndSellScreen parent)
        {
            // Must be assigned before InitDesigner runs, because InitDesigner reads
            // screen.InEditMode to decide whether the advanced-option buttons are added at all.
            screen = parent;
            _buyBackColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            _sellBackColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_SellNotSelected_BackColor;
            InitializeComponent();
            InitDesigner();
            // Hooked only after every inner control exists, since the handler positions all of
            // them.
            this.Resize += LorriLixOrderDetailsControl_Resize;
        }

        /// <summary>
        /// Creates the inner controls with provisional tops from a running counter. Rows that are
        /// never visible together are given the same top, and UpdateControlsLocation later replaces
        /// all of these values. Left edges and widths are left to the Resize handler.
        /// </summary>
        private void InitDesigner()
        {
            this.SuspendLayout();
            int top = 0;

            // comboPortfolio
            this.comboPortfolio = new OrderPortfolioControl();
            this.comboPortfolio.Top = top;
            this.comboPortfolio.Height = 32;
            this.comboPortfolio.AlwaysRenderTextLeftToRight = true;
            this.comboPortfolio.PortfolioChanged += ComboPortfolio_PortfolioChanged;
            // The portfolio row is counted here, but UpdateControlsLocation drops it when the
            // combo holds at most one portfolio.
            top = this.comboPortfolio.Bottom;

            // lblPurchasePower
            this.lblPurchasePower = new CustomLabel();
            this.lblPurchasePower.BackColor = Color.Transparent;
            this.lblPurchasePower.MinimumSize = new Size(250, 35);
            this.lblPurchasePower.Top = top;
            this.lblPurchasePower.NonResizableFont = true;
            this.lblPurchasePower.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPurchasePower.LabelForeColor = ObtaRia.Main.CurrentTheme.LorriLix_OrderDetails_Label_ForeColor;
            this.lblPurchasePower.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            this.lblPurchasePower.Paint += LblPurchasePower_Paint;

            // lblQuantityPower
            this.lblQuantityPower = new CustomLabel();
            this.lblQuantityPower.BackColor = Color.Transparent;
            this.lblQuantityPower.MinimumSize = new Size(250, 35);
            // Shares the row with lblPurchasePower, because UpdateUI shows only the label that
            // matches the order side. The counter is advanced once for both.
            this.lblQuantityPower.Top = top;
            this.lblQuantityPower.NonResizableFont = true;
            this.lblQuantityPower.TextAlign = ContentAlignment.MiddleLeft;
            this.lblQuantityPower.LabelForeColor = ObtaRia.Main.CurrentTheme.LorriLix_OrderDetails_Label_ForeColor;
            this.lblQuantityPower.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            this.lblQuantityPower.Paint += LblQuantityPower_Paint;

            top += this.lblPurchasePower.Height + 1;
            //
            // ucOrderType
            //
            this.ucOrderType = new OrderTypeControl<LorriLixOrderPriceType>();
            this.ucOrderType.Top = top;
            this.ucOrderType.Height = 32;
            this.ucOrderType.TabStop = false;
            this.ucOrderType.OrderTypeChanged += OrderAvailableTypes_OrderTypeChanged;
            top += this.ucOrderType.Height + 1;

            //
            // ucOrderPriceSelector
            //
            this.ucOrderPriceSelector = new OrderPriceSelectorControl();
            this.ucOrderPriceSelector.Top = top;
            this.ucOrderPriceSelector.Height = 32;
            this.ucOrderPriceSelector.ValueChanged += OrderPriceSelectorControl_ValueChanged;
            // The counter is not advanced here, because the market-price control below takes the
            // same row and UpdateUI shows only one of the two.
            this.ucOrderPriceSelector.PriceToolTipRequested += OrderPriceSelectorControl_PriceToolTipRequested;

            //
            // ucOrderMarketPrice
            //
            this.ucOrderMarketPrice = new OrderMarketPriceControl();
            this.ucOrderMarketPrice.Top = top;
            this.ucOrderMarketPrice.Height = 32;
            top += this.ucOrderMarketPrice.Height + 10;

            //
            // ucOrderQuantity
            //
            this.ucOrderQuantity = new OrderQuantitySelectorControl();
            this.ucOrderQuantity.Top = top;
            this.ucOrderQuantity.Height = 32;
            // A limit of 99999999 also keeps the int casts in SelectedQuantity within range.
            this.ucOrderQuantity.MaxValue = 99999999;
            this.ucOrderQuantity.QuantityChanged += OrderQuantitySelectorControl_QuantityChanged;
            this.ucOrderQuantity.CalculatorClicked += OrderQuantitySelectorControl_CalculatorClicked;
            top += this.ucOrderQuantity.Height + 1;
            this.ucOrderQuantity.Top = top;
            this.ucOrderQuantity.Height = 32;
            this.ucOrderQuantity.MaxValue = 99999999;
            top += this.ucOrderQuantity.Height + 1;

            //
            // labelValue
            //
            this.labelValue = new CustomTextBox();
            this.labelValue.HideSelection = true;
            this.labelValue.Top = top;
            this.labelValue.MyTabStop = true;
            this.labelValue.SelectedText = "";
            this.labelValue.SelectionLength = 0;
            this.labelValue.SelectionStart = 0;
            this.labelValue.Height = 30;
            this.labelValue.NonResizableFont = true;
            this.labelValue.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            this.labelValue.InnerTextBox.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            this.labelValue.Readonly = true;
            this.labelValue.TextForeColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_PurchasePowerColor;
            this.labelValue.TextBoxBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.labelValue.CustomTextBackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.labelValue.CustomTextBackColorMouseHover = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.labelValue.InnerTextBox.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.labelValue.BackColor = ObtaRia.Main.CurrentTheme.BuyAndSellScreenBackColor;
            top += this.labelValue.Height + 10;

            //
            // btnShowAdvancedOptions
            //
            this.btnShowAdvancedOptions = new CustomTextButton();
            this.btnShowAdvancedOptions.Size = new Size(150, 21);
            this.btnShowAdvancedOptions.Top = top;
            this.btnShowAdvancedOptions.BackColor = Color.Transparent;
            this.btnShowAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_ShowAdvancedOptions;
            this.btnShowAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_ShowAdvancedOptions_MouseHover;
            this.btnShowAdvancedOptions.ButtonText = Localization.GetStringOrDefault("MSG_ADVANCED", "Advanced");
            this.btnShowAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_ShowAdvancedOptions_ForeColor;
            this.btnShowAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover;
            this.btnShowAdvancedOptions.NonResizableFont = true;
            this.btnShowAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            this.btnShowAdvancedOptions.ShowInCenter = true;
            this.btnShowAdvancedOptions.Click += BtnShowAdvancedOptions_Click;

            //
            // ucOrderValidity
            //
            this.ucOrderValidity = new OrderValidityControl<LorriLixTimeParameterType>();
            this.ucOrderValidity.Top = top;
            this.ucOrderValidity.Height = 35;
            this.ucOrderValidity.TabStop = false;
            this.ucOrderValidity.OrderValidityTypeChanged += OrderValidityControl_TypeChanged;
            this.ucOrderValidity.ExpiryDateChanged += OrderValidityControl_ExpiryDateChanged;
            top += this.ucOrderValidity.Height + 1;

            //
            // ucDisclosedQuantity
            //
            this.ucDisclosedQuantity = new OrderDisclosedQuantitySelectorControl();
            this.ucDisclosedQuantity.Top = top;
            this.ucDisclosedQuantity.Height = 32;
            this.ucDisclosedQuantity.DisclosedQuantityChanged += OrderDisclosedQuantitySelectorControl_DisclosedQuantityChanged;
            top += this.ucDisclosedQuantity.Height + 1;

            //
            // btnHideAdvancedOptions
            //
            this.btnHideAdvancedOptions = new CustomTextButton();
            this.btnHideAdvancedOptions.Top = top;
            this.btnHideAdvancedOptions.Size = new Size(150, 21);
            this.btnHideAdvancedOptions.BackColor = Color.Transparent;
            this.btnHideAdvancedOptions.ButtonImage = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_HideAdvancedOptions;
            this.btnHideAdvancedOptions.ButtonImageHover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_HideAdvancedOptions_MouseHover;
            this.btnHideAdvancedOptions.ButtonText = Localization.GetStringOrDefault("MSG_TRADING_HIDE_ADVANCED_OPTIONS", "Hide Advanced Options");
            this.btnHideAdvancedOptions.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor;
            this.btnHideAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
            this.btnHideAdvancedOptions.ButtonForeColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover;
            this.btnHideAdvancedOptions.NonResizableFont = true;
            this.btnHideAdvancedOptions.ButtonFont = ObtaRia.Main.CurrentTheme.XSmallBoldFont;
            this.btnHideAdvancedOptions.ShowInCenter = true;
            this.btnHideAdvancedOptions.Click += BtnHideAdvancedOptions_Click;
            top = this.btnHideAdvancedOptions.Bottom;

            //
            // LorriLixOrderDetailsControl
            //
            this.Height = top;
            this.loadingPanel = new CustomLoadingPanel();
            this.loadingPanel.Location = new Point(0, 0);
            // Fills the whole panel; ShowLoadingImage sets the same dock again before showing the
            // image.
            this.loadingPanel.Dock = DockStyle.Fill;
            this.Controls.Add(this.comboPortfolio);
            this.Controls.Add(this.lblPurchasePower);
            this.Controls.Add(this.lblQuantityPower);
            this.Controls.Add(this.ucOrderType);
            this.Controls.Add(this.ucOrderPriceSelector);
            this.Controls.Add(this.ucOrderMarketPrice);
            this.Controls.Add(this.ucOrderQuantity);
            this.Controls.Add(this.labelValue);
            // In edit mode the advanced-option buttons are never parented, so Set_XLocation_Width
            // returns early for them and UpdateControlsLocation never positions them.
            if (!screen.InEditMode)
            {
                this.Controls.Add(this.btnShowAdvancedOptions);
                this.Controls.Add(this.btnHideAdvancedOptions);
            }
            this.Controls.Add(this.ucOrderValidity);
            this.Controls.Add(this.ucDisclosedQuantity);
            this.Controls.Add(this.loadingPanel);
            // No layout pass is forced, because every position is assigned explicitly by
            // UpdateControlsLocation and the Resize handler.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies a full state snapshot in a fixed order: rebuild the selector items, recolour,
        /// set the calculator option, choose visibility, restack vertically, then place
        /// horizontally. The restack must follow the visibility choices because it uses the same
        /// conditions. For example, a SELL limit order outside edit mode with advanced options
        /// hidden shows the price selector, the sellable-quantity label and the show button, and
        /// hides the validity and disclosed-quantity rows.
        /// </summary>
        public void UpdateUI(clsLorriLixBuySellProperties properties)
        {
            if(this.IsDisposed)
                return;

            SetOrderTypeItems(properties.OrderInfo.PriceType);

            SetExpirationTypes(properties.OrderInfo.PriceType, properties.OrderInfo.TimeParameterType, properties.OrderInfo.ExpiryDate);

            UpdateControlsBackColor(properties.OrderInfo.Side);

            ShowHideCalculatorButton(properties.OrderInfo.Side);

            var isMarketPriceType = properties.OrderInfo.PriceType == LorriLixOrderPriceType.MarketPrice;

            // Visibility comes from the service's portfolio count, while UpdateControlsLocation
            // reserves the row from the combo's own item count, which FillPortfolios fills.
            var showPortfolio = LorriLixService.Instance.GetPortfoliosCount() > 1;

            comboPortfolio.Visible = showPortfolio;
            ucOrderPriceSelector.Visible = !isMarketPriceType;
            ucOrderMarketPrice.Visible = isMarketPriceType;

            lblPurchasePower.Visible = (properties.OrderInfo.Side == LorriLixOrderSide.BUY);
            lblQuantityPower.Visible = (properties.OrderInfo.Side == LorriLixOrderSide.SELL);

            btnShowAdvancedOptions.Visible = !properties.ShowAdvancedOptions;
            btnHideAdvancedOptions.Visible = properties.ShowAdvancedOptions;
            ucOrderValidity.Visible = screen.InEditMode || properties.ShowAdvancedOptions;
            // Disclosed quantity is never offered for market-price orders, even when the advanced
            // options are open.
            ucDisclosedQuantity.Visible = (screen.InEditMode || properties.ShowAdvancedOptions) && !isMarketPriceType;

            // The portfolio stays visible in edit mode but cannot be changed there.
            comboPortfolio.Enabled = !screen.InEditMode;

            UpdateControlsLocation(properties);

            // Invoked directly to redo the horizontal placement; the handler ignores both
            // arguments, so null is acceptable.
            LorriLixOrderDetailsControl_Resize(null, null);
        }

        /// <summary>
        /// Rebuilds the validity choices from the current market status on every call. DAY,
        /// TillCancel and TillDate are always offered. In pre-open ValidateAtOpening is added,
        /// giving four items; otherwise FillAndKill and FillOrKill are added, giving five. The
        /// requested type and date are applied only after the list is complete.
        /// </summary>
        public void SetExpirationTypes(LorriLixOrderPriceType priceType, LorriLixTimeParameterType expirationType, DateTime expirationDate)
        {
            ucOrderValidity.Clear();

            var marketStatus = MarketSummaryTopicService.Instance.GetMarketStatus(LorriLixService.Instance.AuthorizedMarketAbrv);

            ucOrderValidity.AddItem(
                CreateValidityItem(LorriLixTimeParameterType.DAY)
            );

            ucOrderValidity.AddItem(
                CreateValidityItem(LorriLixTimeParameterType.TillCancel)
            );

            if (marketStatus == MarketSummaryStatus.PreOpen)
            {

                ucOrderValidity.AddItem(
                    CreateValidityItem(LorriLixTimeParameterType.ValidateAtOpening)
                );
            }
            else
            {
                ucOrderValidity.AddItem(
                    CreateValidityItem(LorriLixTimeParameterType.FillAndKill)
                );

                ucOrderValidity.AddItem(
                   CreateValidityItem(LorriLixTimeParameterType.FillOrKill)
                );
            }

            ucOrderValidity.AddItem(
                CreateValidityItem(LorriLixTimeParameterType.TillDate)
            );

            // Selection is set after the items are added so that the requested type can be matched
            // against the new list.
            ucOrderValidity.ValidtyType = expirationType;

            ucOrderValidity.ExpirationDate = expirationDate;
        }

        /// <summary>
        /// Pairs the translated display text with the enum value. The boolean argument is true only
        /// for TillDate.
        /// </summary>
        private ValidityRightLeftSelectorItem<LorriLixTimeParameterType> CreateValidityItem(LorriLixTimeParameterType timeParameterType)
        {
            return new ValidityRightLeftSelectorItem<LorriLixTimeParameterType>(LorriLixService.TranslateTimeParameterType(timeParameterType),
                                                                                       timeParameterType,
                                                                                       timeParameterType == LorriLixTimeParameterType.TillDate);

        }

        /// <summary>
        /// Pushes the order's values into the inner controls and rebuilds the type and validity
        /// lists. It does not change visibility or layout, which is why callers also need UpdateUI.
        /// </summary>
        public void SetOrderInfo(clsLorriLixBuySellProperties properties)
        {
            // The chosen id is handed straight to the combo, so it should already hold that
            // portfolio from FillPortfolios.
            SelectedPortfolio = ValidatePortfolioId(properties);

            ucOrderQuantity.NumValue = properties.OrderInfo.Quantity;

            ucDisclosedQuantity.NumValue = properties.OrderInfo.DisclosedQuantity;

            ucOrderPriceSelector.NumValue = (decimal)properties.OrderInfo.Price;

            SetOrderTypeItems(properties.OrderInfo.PriceType);

            SetExpirationTypes(properties.OrderInfo.PriceType, properties.OrderInfo.TimeParameterType, properties.OrderInfo.ExpiryDate);

            UpdateControlsBackColor(properties.OrderInfo.Side);

            ShowHideCalculatorButton(properties.OrderInfo.Side);
        }

        /// <summary>
        /// Always offers exactly two order types, MarketPrice first and LimitOrder second, then
        /// selects the given one.
        /// </summary>
        private void SetOrderTypeItems(LorriLixOrderPriceType priceType)
        {
            ucOrderType.Clear();
            ucOrderType.AddItem(
              new RightLeftSelectorItem<LorriLixOrderPriceType>(
                  LorriLixService.TranslateOrderPriceType(LorriLixOrderPriceType.MarketPrice),
                  LorriLixOrderPriceType.MarketPrice
              )
            );
            ucOrderType.AddItem(
                new RightLeftSelectorItem<LorriLixOrderPriceType>(
                    LorriLixService.TranslateOrderPriceType(LorriLixOrderPriceType.LimitOrder),
                    LorriLixOrderPriceType.LimitOrder
                )
            );
            ucOrderType.OrderType = priceType;
        }

        /// <summary>
        /// Picks the first non-empty source: the order's own portfolio number, then the properties'
        /// PortfolioId, then a side-dependent default. For example, a SELL order with both ids
        /// empty falls back to the first portfolio holding the symbol. The result is not checked
        /// against the known portfolios and may still be null or empty.
        /// </summary>
        private string ValidatePortfolioId(clsLorriLixBuySellProperties properties)
        {
            var portfolioId = properties.OrderInfo.PortfolioNumber;

            if (string.IsNullOrEmpty(portfolioId))
                portfolioId = properties.PortfolioId;

            if (string.IsNullOrEmpty(portfolioId))
            {
                if (properties.OrderInfo.Side == LorriLixOrderSide.BUY)
                    portfolioId = ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.SelectedPortfolioForBuy;
                else
                    portfolioId = LorriLixService.Instance.GetFirstPortfolioIdThatContainSymbol(properties.OrderInfo.Symbol);
            }

            return portfolioId;
        }

        /// <summary>
        /// Restacks only the rows that UpdateUI made visible, using the same conditions, and then
        /// sets the panel height to the last bottom edge. With the heights set in InitDesigner, a
        /// hidden portfolio row, a 35-pixel label, a limit order and closed advanced options, the
        /// stack runs: label at 2, order type at 39, price at 73, quantity at 107, value at 149,
        /// show button at 189, height 220.
        /// </summary>
        private void UpdateControlsLocation(clsLorriLixBuySellProperties properties)
        {
            // Despite the name, the value is used here as the 2-pixel vertical gap between rows.
            int XOffsetFromEdge = 2;
            int YTop = 0;

            // With one portfolio or none, the combo keeps its old top and the stack starts at
            // zero.
            if (comboPortfolio.PortfoliosCount > 1)
            {
                comboPortfolio.Top = YTop;
                YTop = comboPortfolio.Bottom + 1;
            }

            // Both side labels get the same top, so the stack advances by one label height
            // whichever label is visible.
            lblPurchasePower.Top = YTop + XOffsetFromEdge;
            lblQuantityPower.Top = YTop + XOffsetFromEdge;

            YTop = lblPurchasePower.Bottom + XOffsetFromEdge;

            ucOrderType.Top = YTop;
            YTop = ucOrderType.Bottom + XOffsetFromEdge;

            var isMarketPriceType = (properties.OrderInfo.PriceType == LorriLixOrderPriceType.MarketPrice);

            if (!isMarketPriceType)
            {
                ucOrderPriceSelector.Top = YTop;
                YTop = ucOrderPriceSelector.Bottom + XOffsetFromEdge;
            }
            else
            {
                ucOrderMarketPrice.Top = YTop;
                YTop = ucOrderMarketPrice.Bottom + XOffsetFromEdge;
            }

            ucOrderQuantity.Top = YTop;
            YTop = ucOrderQuantity.Bottom + XOffsetFromEdge;

            // The order value gets an extra 10 pixels above and below to set it apart from the
            // editable rows.
            labelValue.Top = YTop + 10;
            YTop = labelValue.Bottom + 10;

            // The show button takes space only outside edit mode while the advanced rows are
            // closed.
            if (!this.screen.InEditMode && !properties.ShowAdvancedOptions)
            {
                btnShowAdvancedOptions.Top = YTop;
                YTop = btnShowAdvancedOptions.Bottom + 10;
            }

            // Edit mode always shows the validity row, matching the visibility rule in UpdateUI.
            if (screen.InEditMode || properties.ShowAdvancedOptions)
            {
                ucOrderValidity.Top = YTop + 2;
                YTop = ucOrderValidity.Bottom + XOffsetFromEdge;

                if (!isMarketPriceType)
                {
                    ucDisclosedQuantity.Top = YTop;
                    YTop = ucDisclosedQuantity.Bottom + XOffsetFromEdge;
                }
            }

            // The hide button exists only outside edit mode, so it is positioned only there.
            if (!screen.InEditMode && properties.ShowAdvancedOptions)
            {
                btnHideAdvancedOptions.Top = YTop + 10;
                YTop = btnHideAdvancedOptions.Bottom + 10;
            }
            // The height follows the content so the parent can size its own layout to this panel.
            this.Height = YTop;
        }

        /// <summary>
        /// Sets a left edge and width given for left-to-right layout, mirroring the edge inside the
        /// parent when the Arabic flag is set. For example, with a parent 300 wide, left 20 and
        /// width 100 become left 180. Controls without a parent are skipped, which covers the
        /// advanced buttons in edit mode.
        /// </summary>
        private void Set_XLocation_Width(Control cntrl, int left, int width)
        {
            if (cntrl.Parent == null)
                return;

            if (global::Common.GlobalFlags.IsArabic)
                left = cntrl.Parent.Width - left - width;

            cntrl.Left = left;
            cntrl.Width = width;
        }

        public void ShowLoadingImage()
        {
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.ShowLoadingImage();
        }

        public void HideLoadingImage()
        {
            // The image is hidden before focus is moved, so focus lands on a usable control.
            loadingPanel.HideLoadingImage();
            var form = this.FindForm();
            // An exact type match is required, so a form derived from LorriLixBuyAndSellScreen
            // does not take focus here.
            if (form != null && form.GetType() == typeof(LorriLixBuyAndSellScreen))
            {
                var alScreen = ((LorriLixBuyAndSellScreen)form);
                if (!alScreen.InEditMode &&                         // If not in edit mode
                    alScreen.DockPanel != null &&                   // In a dock panel
                    alScreen.DockPanel.ActivePane != null &&        // There is an active Pane
                    alScreen.DockPanel.ActiveContent == alScreen)   // This form is the active content, not child content for example user control window
                {
                    ucOrderPriceSelector.Focus();
                }
            }
        }

        /// <summary>
        /// Colours every row for the order side. Any other side keeps the current colour of
        /// lblPurchasePower. The value box and the advanced buttons are not recoloured.
        /// </summary>
        private void UpdateControlsBackColor(LorriLixOrderSide orderside)
        {
            Color color = lblPurchasePower.BackColor;

            switch (orderside)
            {
                case LorriLixOrderSide.BUY:
                    {
                        color = _buyBackColor;
                        break;
                    }
                case LorriLixOrderSide.SELL:
                    {
                        color = _sellBackColor;
                        break;
                    }
            }
            comboPortfolio.BackColor = color;
            lblPurchasePower.BackColor = color;
            lblQuantityPower.BackColor = color;
            ucOrderType.BackColor = color;
            ucOrderQuantity.BackColor = color;
            ucOrderPriceSelector.BackColor = color;
            ucOrderMarketPrice.BackColor = color;
            ucOrderValidity.BackColor = color;
            ucDisclosedQuantity.BackColor = color;
        }

        /// <summary>
        /// The calculator option on the quantity row is offered only for BUY orders.
        /// </summary>
        private void ShowHideCalculatorButton(LorriLixOrderSide orderside)
        {
            if (ucOrderQuantity == null)
                return;

            if (ucOrderType == null)
                return;

            ucOrderQuantity.CalculatorOptionVisible = (orderside == LorriLixOrderSide.BUY);
        }

        /// <summary>
        /// Reloads the combo with every portfolio from the service and tries to select the
        /// requested id. It returns the combo's selection when the combo reports a non-empty one,
        /// and otherwise returns the id it was given. Any exception is logged and does not
        /// propagate, and the id known at that point is returned.
        /// </summary>
        public string FillPortfolios(string selectedPortfolioId)
        {
            try
            {
                comboPortfolio.Clear();

                foreach (var portfolioInfo in LorriLixService.Instance.GetAllPortfolios())
                {
                    comboPortfolio.AddItem(new RightLeftSelectorItem<string>(LorriLixService.Instance.GetPortfolioName(portfolioInfo.PortfolioNumber),
                                                                                portfolioInfo.PortfolioNumber));
                }

                comboPortfolio.SelectedPortfolio = selectedPortfolioId;

                if (!string.IsNullOrEmpty(comboPortfolio.SelectedPortfolio))
                    selectedPortfolioId = comboPortfolio.SelectedPortfolio;
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return selectedPortfolioId;
        }

        public void FoucsOrderPrice()
        {
            ucOrderPriceSelector.Focus();
        }

        public void FoucsOrderQuantity()
        {
            ucOrderQuantity.Focus();
        }

        public void FoucsExpirationDate()
        {
            ucOrderValidity.FoucsExpirationDate();
        }

        public void FoucsDisclosedOrderQuantity()
        {
            ucDisclosedQuantity.Focus();
        }

        /// <summary>
        /// The tick size depends on the current price, so this should run after the price is set.
        /// Only 2 or 3 decimal places are ever chosen: a step of 0.25 gives 25 when multiplied by
        /// 100, which has no fraction, so 2 places; a step of 0.005 gives 0.5, so 3 places. Steps
        /// finer than thousandths still get 3.
        /// </summary>
        public void UpdateOrderPriceRangeAndStep(string marketAbrv)
        {
            var priceStep = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)OrderPrice);

            ucOrderPriceSelector.Step = (decimal)priceStep;

            int decimalPlaces = 2;
            if (priceStep * 100 > (int)(priceStep * 100))
                decimalPlaces = 3;

            // Assigned only on change, so an unchanged precision is not reapplied to the selector.
            if (ucOrderPriceSelector.DecimalPlaces != decimalPlaces)
                ucOrderPriceSelector.DecimalPlaces = decimalPlaces;
        }

        /// <summary>
        /// Sets the quantity and can optionally play the selector's highlight animation; the two
        /// price and quantity methods below follow the same pattern.
        /// </summary>
        public void UpdateOrderQuantity(int quantity, bool applyAnimation = false)
        {
            ucOrderQuantity.NumValue = quantity;

            if (applyAnimation)
                ucOrderQuantity.ApplyAnimation();
        }

        public void UpdateOrderDisclosedQuantity(int disclosedQty, bool applyAnimation = false)
        {
            ucDisclosedQuantity.NumValue = disclosedQty;
            if (applyAnimation)
                ucDisclosedQuantity.ApplyAnimation();
        }

        public void UpdateOrderPrice(decimal price, bool applyAnimation = false)
        {
            ucOrderPriceSelector.NumValue = price;
            if (applyAnimation)
                ucOrderPriceSelector.ApplyAnimation();
        }

        public int GetPortfolioCount()
        {
            return comboPortfolio.PortfoliosCount;
        }

        public void UpdatePurchasePower()
        {
            lblPurchasePower.Invalidate();
        }

        public void UpdateQuantityPower()
        {
            lblQuantityPower.Invalidate();
        }

        public void SetOrderValue(string value)
        {
            labelValue.Text = value;
        }

        public void SetDisclosedQuantityEnabilityState(bool state)
        {
            ucDisclosedQuantity.Enabled = state;
        }

        public decimal OrderPrice
        {
            get { return ucOrderPriceSelector.NumValue; }
        }

        public decimal OrderPriceStep
        {
            get { return ucOrderPriceSelector.Step; }
        }

        /// <summary>
        /// The cast truncates any fractional part of the decimal; the 99999999 maximum stays inside
        /// the int range.
        /// </summary>
        public int SelectedQuantity
        {
            get { return (int)ucOrderQuantity.NumValue; }
            set { ucOrderQuantity.NumValue = value; }
        }

        public int SelectedDisclosedQuantity
        {
            get { return (int)ucDisclosedQuantity.NumValue; }
            set { ucDisclosedQuantity.NumValue = value; }
        }

        public LorriLixOrderPriceType OrderType
        {
            get { return ucOrderType.OrderType; }
        }

        public LorriLixTimeParameterType SelectedExpirationType
        {
            get { return ucOrderValidity.ValidtyType; }
            set { ucOrderValidity.ValidtyType = value; }
        }

        public DateTime OrderExpirationDate
        {
            get { return ucOrderValidity.ExpirationDate; }
            set { ucOrderValidity.ExpirationDate = value; }
        }

        public string SelectedPortfolio
        {
            get { return comboPortfolio.SelectedPortfolio; }
            set { comboPortfolio.SelectedPortfolio = value; }
        }

        /// <summary>
        /// Setting it refreshes the calculator option for the screen's current side but does not
        /// repaint the sellable-quantity label.
        /// </summary>
        public decimal FreeQuantity
        {
            get { return _freeQuantity; }
            set
            {
                _freeQuantity = value;
                ShowHideCalculatorButton(screen.Side);
            }
        }

        public decimal PowerValue
        {
            get { return _powerValue; }
            set { _powerValue = value; }
        }

        public string PowerCurrency
        {
            get { return _powerCurrency; }
            set { _powerCurrency = value; }
        }

        /// <summary>
        /// Stretches every row across the full width and centres the two advanced buttons. For
        /// example, a panel 300 wide with a 150-wide button puts it at left 75. Each placement goes
        /// through Set_XLocation_Width, so it is mirrored for Arabic.
        /// </summary>
        private void LorriLixOrderDetailsControl_Resize(object sender, EventArgs e)
        {
            if (this.IsDisposed)
                return;

            Set_XLocation_Width(comboPortfolio, 0, this.Width);
            Set_XLocation_Width(lblPurchasePower, 0, this.Width);
            Set_XLocation_Width(lblQuantityPower, 0, this.Width);
            Set_XLocation_Width(ucOrderQuantity, 0, this.Width);
            Set_XLocation_Width(ucOrderType, 0, this.Width);
            Set_XLocation_Width(ucOrderMarketPrice, 0, this.Width);
            Set_XLocation_Width(ucOrderPriceSelector, 0, this.Width);
            Set_XLocation_Width(labelValue, 0, this.Width);
            Set_XLocation_Width(ucOrderValidity, 0, this.Width);
            Set_XLocation_Width(ucDisclosedQuantity, 0, this.Width);

            int showLeft = this.Width / 2 - btnShowAdvancedOptions.Width / 2;
            Set_XLocation_Width(btnShowAdvancedOptions, showLeft, btnShowAdvancedOptions.Width);

            int hideLeft = this.Width / 2 - btnHideAdvancedOptions.Width / 2;
            Set_XLocation_Width(btnHideAdvancedOptions, hideLeft, btnHideAdvancedOptions.Width);
        }

        /// <summary>
        /// The combo's event arguments are dropped, because PortfolioChanged carries none.
        /// </summary>
        private void ComboPortfolio_PortfolioChanged(object sender, ItemValueChangedEventArgs<string> e)
        {
            if (PortfolioChanged != null)
                PortfolioChanged();
        }

        private void OrderQuantitySelectorControl_QuantityChanged(object sender, ValueChangedEventArgs e)
        {
            if (QuantityChanged != null)
                QuantityChanged(sender, e);
        }

        /// <summary>
        /// Passes the current quantity as the delegate's decimal argument and the quantity control
        /// as the parent, so a calculator popup can anchor to that row.
        /// </summary>
        private void OrderQuantitySelectorControl_CalculatorClicked(Rectangle bounds)
        {
            if (CalculatorClicked != null)
                CalculatorClicked(ucOrderQuantity.NumValue, ucOrderQuantity, bounds);
        }

        private void OrderPriceSelectorControl_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (PriceChanged != null)
                PriceChanged(sender, e);
        }

        /// <summary>
        /// Passes the current price and the price selector as the anchor for the tool-tip.
        /// </summary>
        private void OrderPriceSelectorControl_PriceToolTipRequested(Rectangle bounds)
        {
            if (PriceToolTipRequested != null)
                PriceToolTipRequested(ucOrderPriceSelector.NumValue, ucOrderPriceSelector, bounds);
        }

        private void OrderValidityControl_TypeChanged(object sender, ItemValueChangedEventArgs<LorriLixTimeParameterType> e)
        {
            if (OrderValidityTypeChanged != null)
                OrderValidityTypeChanged(sender, e);
        }

        private void OrderValidityControl_ExpiryDateChanged(object sender, EventArgs e)
        {
            if (OrderValidityExpiryDateChanged != null)
                OrderValidityExpiryDateChanged(sender, e);
        }

        private void OrderDisclosedQuantitySelectorControl_DisclosedQuantityChanged(object sender, ValueChangedEventArgs e)
        {
            if (DisclosedQuantityChanged != null)
                DisclosedQuantityChanged(sender, e);
        }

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

        private void OrderAvailableTypes_OrderTypeChanged(object sender, ItemValueChangedEventArgs<LorriLixOrderPriceType> e)
        {
            if (OrderTypeChanged != null)
                OrderTypeChanged(sender, e);
        }

        /// <summary>
        /// Draws three runs side by side, each 5 pixels apart: the caption, the formatted power
        /// value in the large number font and the currency. The group is centred on the panel
        /// width. For example, runs 100, 60 and 30 wide in a 300-wide panel give a group 200 wide
        /// starting at 50, with rectangles at 50, 155 and 220. With the Arabic flag, and a label
        /// 300 wide, the runs are laid out from the right at 150, 85 and 50. Errors are logged so
        /// that a failed paint does not propagate.
        /// </summary>
        private void LblPurchasePower_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string labelForeContent = Localization.GetStringOrDefault("MSG_LABLE_PURCHASE_POWER", "Purchase Power");
                var currency = PowerCurrency;
                var formatedPrice = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.screen.GetActiveSymbol(), (double)PowerValue, Constants.SYMBOL_DEFAULT_DECIMAL_POINTS);

                var pLabelMeasuredWidth = global::Common.TextUtils.MeasureString(e.Graphics, labelForeContent, lblPurchasePower.Font);
                var pBoldFontMeasuredWidth = global::Common.TextUtils.MeasureString(e.Graphics, formatedPrice, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                var pCurrencyMeasuredWidth = global::Common.TextUtils.MeasureString(e.Graphics, currency, lblPurchasePower.Font);

                var width = pLabelMeasuredWidth.Width + 5 + pBoldFontMeasuredWidth.Width + 5 + pCurrencyMeasuredWidth.Width;
                // Math.Max keeps the group at the left edge when the text is wider than the panel.
                float x = (float)Math.Max(0, (this.Width - width) / 2);

                RectangleF rectLabelFitText = new RectangleF(x, 0, pLabelMeasuredWidth.Width, this.lblPurchasePower.Height);
                RectangleF rectBoldFontFitText = new RectangleF(rectLabelFitText.Right + 5, 0, pBoldFontMeasuredWidth.Width, this.lblPurchasePower.Height);
                RectangleF rectCurrencyFitText = new RectangleF(rectBoldFontFitText.Right + 5, 0, pCurrencyMeasuredWidth.Width, this.lblPurchasePower.Height);

                if (global::Common.GlobalFlags.IsArabic)
                {
                    rectLabelFitText = new RectangleF((this.lblPurchasePower.Width - x - pLabelMeasuredWidth.Width), 0, pLabelMeasuredWidth.Width, this.lblPurchasePower.Height);
                    rectBoldFontFitText = new RectangleF(rectLabelFitText.X - pBoldFontMeasuredWidth.Width - 5, 0, pBoldFontMeasuredWidth.Width, this.lblPurchasePower.Height);
                    rectCurrencyFitText = new RectangleF(rectBoldFontFitText.X - pCurrencyMeasuredWidth.Width - 5, 0, pCurrencyMeasuredWidth.Width, this.lblPurchasePower.Height);
                }

                // Right-to-left drawing is added only for Arabic; wrapping is always off so each
                // run stays on one line inside its measured rectangle.
                var stringFormat = global::Common.StringFormatUtil.GetStringFormat(global::Common.StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Center, global::Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                // Draw Label
                using (SolidBrush brush = new SolidBrush(lblPurchasePower.LabelForeColor))
                    global::Common.TextUtils.DrawString(e.Graphics, labelForeContent, lblPurchasePower.Font, brush, rectLabelFitText, stringFormat);

                // Draw PurchasePower
                using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_PurchasePowerColor))
                    global::Common.TextUtils.DrawString(e.Graphics, formatedPrice, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, brush, rectBoldFontFitText, stringFormat);

                // Draw Currency
                using (SolidBrush brush = new SolidBrush(lblPurchasePower.LabelForeColor))
                    global::Common.TextUtils.DrawString(e.Graphics, currency, lblPurchasePower.Font, brush, rectCurrencyFitText, stringFormat);
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Uses the same three-run layout as the purchase-power label, showing the caption,
        /// FreeQuantity formatted for the active symbol and the localized percent text. The number
        /// uses the theme's purchase-power colour.
        /// </summary>
        private void LblQuantityPower_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string labelText = Localization.GetStringOrDefault("MSG_LABLE_SELLABLE_QUANTITY", "Sellable Q.");
                string quantityNum = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.screen.GetActiveSymbol(), (double)FreeQuantity, Constants.SYMBOL_DEFAULT_DECIMAL_POINTS);
                string labelPersent = Localization.GetStringOrDefault("LBL_PERSENT", "%");

                var pLabelMeasuredWidth = global::Common.TextUtils.MeasureString(e.Graphics, labelText, lblQuantityPower.Font);
                var pBoldFontMeasuredWidth = global::Common.TextUtils.MeasureString(e.Graphics, quantityNum, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont);
                var pStrMeasuredWidth = global::Common.TextUtils.MeasureString(e.Graphics, labelPersent, lblQuantityPower.Font);

                var width = pLabelMeasuredWidth.Width + 5 + pBoldFontMeasuredWidth.Width + 5 + pStrMeasuredWidth.Width;
                // The centring offset comes from the panel width, as in the purchase-power
                // painter.
                float x = (float)Math.Max(0, (this.Width - width) / 2);

                RectangleF rectLabelFitText = new RectangleF(x, 0, pLabelMeasuredWidth.Width, this.lblQuantityPower.Height);
                RectangleF rectBoldFontFitText = new RectangleF(rectLabelFitText.Right + 5, 0, pBoldFontMeasuredWidth.Width, this.lblQuantityPower.Height);
                RectangleF rectStrFitText = new RectangleF(rectBoldFontFitText.Right + 5, 0, pStrMeasuredWidth.Width, this.lblQuantityPower.Height);

                if (global::Common.GlobalFlags.IsArabic)
                {
                    rectLabelFitText = new RectangleF((this.lblQuantityPower.Width - x - pLabelMeasuredWidth.Width), 0, pLabelMeasuredWidth.Width, this.lblQuantityPower.Height);
                    rectBoldFontFitText = new RectangleF(rectLabelFitText.X - pBoldFontMeasuredWidth.Width - 5, 0, pBoldFontMeasuredWidth.Width, this.lblQuantityPower.Height);
                    rectStrFitText = new RectangleF(rectBoldFontFitText.X - pStrMeasuredWidth.Width - 5, 0, pStrMeasuredWidth.Width, this.lblQuantityPower.Height);
                }

                var stringFormat = global::Common.StringFormatUtil.GetStringFormat(global::Common.StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Center, global::Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                // Draw Label
                using (SolidBrush brush = new SolidBrush(lblQuantityPower.LabelForeColor))
                    global::Common.TextUtils.DrawString(e.Graphics, labelText, lblQuantityPower.Font, brush, rectLabelFitText, stringFormat);

                // Draw QuantityNum
                using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_PurchasePowerColor))
                    global::Common.TextUtils.DrawString(e.Graphics, quantityNum, ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont, brush, rectBoldFontFitText, stringFormat);

                // Draw Persent
                using (SolidBrush brush = new SolidBrush(lblQuantityPower.LabelForeColor))
                    global::Common.TextUtils.DrawString(e.Graphics, labelPersent, lblQuantityPower.Font, brush, rectStrFitText, stringFormat);

            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Inner controls added to Controls are disposed by the base class; only the components
        /// container is released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs before InitDesigner and creates the container and the font-based scaling mode.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #region inner controls
        private OrderPortfolioControl comboPortfolio;
        private CustomLabel lblPurchasePower;
        private CustomLabel lblQuantityPower;
        private OrderTypeControl<LorriLixOrderPriceType> ucOrderType;
        private OrderPriceSelectorControl ucOrderPriceSelector;
        private OrderMarketPriceControl ucOrderMarketPrice;
        private OrderQuantitySelectorControl ucOrderQuantity;
        private CustomTextBox labelValue;
        private CustomTextButton btnShowAdvancedOptions;
        private OrderValidityControl<LorriLixTimeParameterType> ucOrderValidity;
        private OrderDisclosedQuantitySelectorControl ucDisclosedQuantity;
        private CustomTextButton btnHideAdvancedOptions;
        private CustomLoadingPanel loadingPanel;
        #endregion
    }
}
