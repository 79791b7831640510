/*
 * Builds a Windows Forms panel that collects the details of a TradeStation order. It holds an
 * order-type selector, three per-type sub-panels for quantity and prices, a read-only order-value
 * line, and an advanced section with take-profit, stop-loss, routing and expiration inputs. The
 * constructor creates and stacks every child control once, then fills the routing and expiration
 * lists. SetOrderInfo must then be called to pick the visible sub-panel, load values without
 * echoing events, restack the controls vertically and set the height. User edits in any child are
 * relayed outward through this class's events, and horizontal layout is redone on each resize,
 * mirrored when GlobalFlags.IsArabic is set.
 */
using TickerChartLive.Services.TextTranslation;
using Common;
namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using static FenvoVo.ComboDropDown;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ComboBox;
    using FenvoVo.CustomControls.DatePicker;

    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Trading;
    using TickerChartLive.Services.Trading.TradeStation;
    using TickerChartLive.Views.Controls.Trading.Common;

    using TickerChartLive_Properties;


    using ObtaRia;


    #endregion

    /// <summary>
    /// The panel keeps no order state of its own beyond what its controls display; the owner holds
    /// the order, listens to the events below, and pushes snapshots back through SetOrderInfo and
    /// UpdateOrderTextValue.
    /// </summary>
    public class TradeStationOrderDetailsControl : System.Windows.Forms.Panel
    {
        #region Delegates

        /// <summary>
        /// The duration changed event args.
        /// </summary>
        /// <param name="duration">
        /// The duration.
        /// </param>
        public delegate void DurationChangedEventArgs(TradeStationAddOrderDuration duration);

        /// <summary>
        /// The duration good till date changed event args.
        /// </summary>
        /// <param name="duration">
        /// The good till date.
        /// </param>
        public delegate void DurationGoodTillDateChangedEventArgs(DateTime duration);

        /// <summary>
        /// The hide advanced options event args.
        /// </summary>
        public delegate void HideAdvancedOptionsEventArgs();

        /// <summary>
        /// The limit price selector value changed event args.
        /// </summary>
        /// <param name="limit">
        /// The limit.
        /// </param>
        public delegate void LimitPriceSelectorValueChangedEventArgs(decimal limit);

        /// <summary>
        /// The num quantity value changed event args.
        /// </summary>
        /// <param name="quantity">
        /// The quantity.
        /// </param>
        public delegate void NumQuantityValueChangedEventArgs(int quantity);

        /// <summary>
        /// Parameterless signature used when any of the three sub-panels asks for the quantity
        /// calculator; the request is relayed unchanged through
        /// FireOpenQuantityCalculatorRequested.
        /// </summary>
        public delegate void OpenQuantityCalculatorRequestedEventHandler();

        /// <summary>
        /// The order type changed event handler.
        /// </summary>
        /// <param name="orderType">
        /// The order type.
        /// </param>
        public delegate void OrderTypeChangedEventHandler(TradeStationOrderType orderType);

        /// <summary> 
        /// The routing changed event args.
        /// </summary>
        /// <param name="routing">
        /// The routing.
        /// </param>
        public delegate void RoutingChangedEventArgs(string routing);

        /// <summary>
        /// The show advanced options event args.
        /// </summary>
        public delegate void ShowAdvancedOptionsEventArgs();

        /// <summary>
        /// The stop loss price changed event args.
        /// </summary>
        /// <param name="stopLossPrice">
        /// The stop loss price.
        /// </param>
        public delegate void StopLossPriceChangedEventArgs(decimal stopLossPrice);

        /// <summary>
        /// The check box checked changed.
        /// </summary>
        /// <param name="isChecked">
        /// The use/not use.
        /// </param>
        public delegate void StopLossPriceCheckedChangedEventArgs(bool isChecked);

        /// <summary>
        /// The stop price selector value changed event args.
        /// </summary>
        /// <param name="stop">
        /// The stop.
        /// </param>
        public delegate void StopPriceSelectorValueChangedEventArgs(decimal stop);

        /// <summary>
        /// The take profit price changed.
        /// </summary>
        /// <param name="takeProfitPrice">
        /// The take profit price.
        /// </param>
        public delegate void TakeProfitPriceChangedEventArgs(decimal takeProfitPrice);

        /// <summary>
        /// Signature for TakeProfitPriceCheckedChanged, carrying the check box's new Checked value;
        /// SetOrderInfo detaches the handler while it sets the box, so this only fires for changes
        /// not made by SetOrderInfo.
        /// </summary>
        public delegate void TakeProfitPriceCheckedChangedEventArgs(bool isChecked);

        /// <summary>
        /// The trailing stop amount value changed event args.
        /// </summary>
        /// <param name="trailingStopAmount">
        /// The trailing stop amount.
        /// </param>
        public delegate void TrailingStopAmountValueChangedEventArgs(decimal trailingStopAmount);

        /// <summary>
        /// The trailing stop percent value changed event args.
        /// </summary>
        /// <param name="trailingStopPercent">
        /// The trailing stop percent.
        /// </param>
        public delegate void TrailingStopPercentValueChangedEventArgs(decimal trailingStopPercent);

        /// <summary>
        /// The trailing stop type changed event args.
        /// </summary>
        /// <param name="tradeStationTrailingStopType">
        /// The trade station trailing stop type.
        /// </param>
        public delegate void TrailingStopTypeChangedEventArgs(TradeStationTrailingStop tradeStationTrailingStopType);

        #endregion

        /// <summary>
        /// Raised from two sources: the top selector, whose UI enum is mapped in
        /// PnlOrderTypeOrderTypeChanged, and the stop sub-panel, whose order type is passed through
        /// as is.
        /// </summary>
        public event OrderTypeChangedEventHandler OrderTypeChanged;

        /// <summary>
        /// All three sub-panels feed this one event through OnNumQuantityValueChanged, so the
        /// argument carries no hint of which panel changed.
        /// </summary>
        public event NumQuantityValueChangedEventArgs NumQuantityValueChanged;

        /// <summary>
        /// Fed by both the limit sub-panel and the stop sub-panel; subscribers must use the current
        /// order type to know which limit field the value came from.
        /// </summary>
        public event LimitPriceSelectorValueChangedEventArgs LimitPriceSelectorValueChanged;

        /// <summary>
        /// Only the stop sub-panel raises the source events for this and the three trailing-stop
        /// events below.
        /// </summary>
        public event StopPriceSelectorValueChangedEventArgs StopPriceSelectorValueChanged;

        public event TrailingStopAmountValueChangedEventArgs TrailingStopAmountValueChanged;

        public event TrailingStopPercentValueChangedEventArgs TrailingStopPercentValueChanged;

        public event TrailingStopTypeChangedEventArgs TrailingStopTypeChanged;

        /// <summary>
        /// Clicking the show button only raises this; the panel does not change its own layout, so
        /// the owner must call SetOrderInfo again with showAdvancedOptions set to see any change.
        /// </summary>
        public event ShowAdvancedOptionsEventArgs FireShowAdvancedOptions;

        /// <summary>
        /// Mirror of FireShowAdvancedOptions for the hide button; again no layout change happens
        /// until the owner calls SetOrderInfo.
        /// </summary>
        public event HideAdvancedOptionsEventArgs FireHideAdvancedOptions;

        public event TakeProfitPriceCheckedChangedEventArgs TakeProfitPriceCheckedChanged;

        public event StopLossPriceCheckedChangedEventArgs StopLossPriceCheckedChanged;

        /// <summary>
        /// Carries the numeric box's NumValue, which stays within the box's range of zero up to
        /// decimal.MaxValue.
        /// </summary>
        public event TakeProfitPriceChangedEventArgs TakeProfitPriceChanged;

        public event StopLossPriceChangedEventArgs StopLossPriceChanged;

        /// <summary>
        /// Carries the selected routing item's ItemValue converted to a string, which is the
        /// exchange info Id stored by FillRouting.
        /// </summary>
        public event RoutingChangedEventArgs RoutingChanged;

        /// <summary>
        /// Carries the duration recovered by Enum.Parse from the selected expiration item's stored
        /// enum name.
        /// </summary>
        public event DurationChangedEventArgs DurationChanged;

        /// <summary>
        /// Carries the date picker's Value; SetOrderInfo suppresses it while loading a stored GTD
        /// date.
        /// </summary>
        public event DurationGoodTillDateChangedEventArgs DurationGoodTillDateChanged;

        public event OpenQuantityCalculatorRequestedEventHandler FireOpenQuantityCalculatorRequested;

        /// <summary>
        /// Top row selector; its order-type changes arrive in PnlOrderTypeOrderTypeChanged and are
        /// mapped before being raised.
        /// </summary>
        private TradeStationBuyAndSellOrderTypeControl pnlOrderType;

        /// <summary>
        /// The three sub-panels share one vertical slot below the selector; SetOrderInfo makes
        /// exactly one of them visible for the listed order types.
        /// </summary>
        private TradeStationOrderDetailes_MarketOrder_Control pnlMarketOrder;

        private TradeStationOrderDetailes_LimitOrder_Control pnlLimitOrder;

        private TradeStationOrderDetailes_StopOrder_Control pnlStopOrder;

        /// <summary>
        /// Read-only line whose text is rewritten by UpdateOrderTextValue with the translated title
        /// and the formatted order total.
        /// </summary>
        private CustomTextBox txtOrderValue;

        /// <summary>
        /// Both toggle buttons are always created but are only added to Controls outside edit mode.
        /// </summary>
        private CustomTextButton btnShowAdvancedOptions;

        /// <summary>
        /// Shares its top with the show button; outside edit mode SetOrderInfo gives them opposite
        /// visibility, so one or the other fills that row.
        /// </summary>
        private CustomHorizentalSeparator sepAdvancedOptions;

        /// <summary>
        /// Sits above the take-profit and stop-loss inputs; its visibility always matches theirs as
        /// a group.
        /// </summary>
        private CustomLabel lblExpiryHeader;

        private CustomCheckBox chkTakeProfitPrice;

        /// <summary>
        /// Starts disabled; SetOrderInfo enables it from orderInfo.UseTakeProfit, not from the
        /// check box event.
        /// </summary>
        private CustomNumericUpDown numTakeProfitPrice;

        private CustomCheckBox chkStopLossPrice;

        private CustomNumericUpDown numStopLossPrice;

        private CustomHorizentalSeparator sepTakeProfitStopLoss;

        private CustomLabel lblExpiration;

        private CustomComboBox cmboExpiration;

        /// <summary>
        /// Shown only when the duration is GTD or GDX and, outside edit mode, the advanced section
        /// is open.
        /// </summary>
        private CustomDatePicker dtpickerExpiration;

        private CustomLabel lblRouting;

        private CustomComboBox cmboRouting;

        private CustomTextButton btnHideAdvancedOptions;

        /// <summary>
        /// Docked to fill the whole panel; driven only through ShowLoadingImage and
        /// HideLoadingImage.
        /// </summary>
        private CustomLoadingPanel pnlLoading;

        /// <summary>
        /// Must be assigned before FillPriceSelectors is called, since FillPriceSelector reads its
        /// MaxPrice and MinPrice.
        /// </summary>
        public TradingRealTimeData RealTimeData;

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Edit mode is fixed here for the control's lifetime; it decides which buttons exist as
        /// children and how SetOrderInfo lays out the advanced section.
        /// </summary>
        public TradeStationOrderDetailsControl(bool inEditMode)
        {
            TickerChartLive.Services.Logging.LoggerService.Instance.TrackClassPath();
            // Must be set before InitDesigner runs, because InitDesigner reads it to decide
            // whether to add the two toggle buttons.
            this.InEditMode = inEditMode;
            // Gives the panel its starting 285 by 600 size; InitDesigner reads this.Width for the
            // separator widths, so this call must come first.
            InitializeComponent();

            this.InitDesigner();
            this.MinimumSize = new System.Drawing.Size(200, 100);
            // Wired only after InitDesigner has created every child, because the handler
            // dereferences all of them.
            this.Resize += new System.EventHandler(this.ctrl_TradeStationOrderDetails_Resize);

            // Both fills need the combo boxes made in InitDesigner; with no arguments each selects
            // its first item without raising its change event.
            this.FillRouting();
            this.FillExpiration();
        }

        #region Properties

        /// <summary>
        /// Read in InitDesigner, SetOrderInfo and the resize handler; it has a private setter and
        /// is only assigned in the constructor.
        /// </summary>
        private bool InEditMode { get; set; }

        #endregion

        /// <summary>
        /// Creates each child control, subscribes its events to the relay handlers, and stacks them
        /// with a running top value, adding them to Controls at the end. Only tops and heights are
        /// set here; left edges and widths come from the resize handler, and SetOrderInfo later
        /// recomputes nearly every top.
        /// </summary>
        private void InitDesigner()
        {
            // Running vertical cursor: each block advances it by the block height plus a gap,
            // usually 10 pixels.
            var top = 10;
            this.pnlOrderType = new TradeStationBuyAndSellOrderTypeControl();
            this.pnlOrderType.Top = top;
            this.pnlOrderType.Height = 32;
            this.pnlOrderType.TabStop = false;
            this.pnlOrderType.OrderTypeChanged += this.PnlOrderTypeOrderTypeChanged;

            // The sub-panels get no Top here; SetOrderInfo places the visible one ten pixels below
            // the selector's Bottom.
            top += this.pnlOrderType.Height + 20;
            // market order panel            
            this.pnlMarketOrder = new TradeStationOrderDetailes_MarketOrder_Control();
            // Every sub-panel forwards quantity and calculator requests into the same shared
            // handlers, so subscribers see one stream regardless of order type.
            this.pnlMarketOrder.NumQuantityValueChanged += this.OnNumQuantityValueChanged;
            this.pnlMarketOrder.OpenQuantityCalculatorRequested += this.OpenQuantityCalculatorRequested;

            // limit order panel
            this.pnlLimitOrder = new TradeStationOrderDetailes_LimitOrder_Control();
            this.pnlLimitOrder.NumQuantityValueChanged += this.OnNumQuantityValueChanged;
            this.pnlLimitOrder.LimitPriceSelectorValueChanged += this.OnLimitPriceSelectorValueChanged;
            this.pnlLimitOrder.OpenQuantityCalculatorRequested += this.OpenQuantityCalculatorRequested;

            // stop order panel
            this.pnlStopOrder = new TradeStationOrderDetailes_StopOrder_Control();
            this.pnlStopOrder.NumQuantityValueChanged += this.OnNumQuantityValueChanged;
            this.pnlStopOrder.LimitPriceSelectorValueChanged += this.OnLimitPriceSelectorValueChanged;
            this.pnlStopOrder.TrailingStopTypeChanged += this.OnTrailingStopTypeChanged;
            this.pnlStopOrder.StopPriceSelectorValueChanged += this.OnStopPriceSelectorValueChanged;
            this.pnlStopOrder.TrailingStopAmountValueChanged += this.OnTrailingStopAmountValueChanged;
            this.pnlStopOrder.TrailingStopPercentValueChanged += this.OnTrailingStopPercentValueChanged;
            this.pnlStopOrder.OpenQuantityCalculatorRequested += this.OpenQuantityCalculatorRequested;
            // The stop sub-panel can report an order-type change itself; it reaches the same
            // OrderTypeChanged event as the top selector but without any mapping.
            this.pnlStopOrder.OrderTypeChanged += this.StopOrderOnOrderTypeChanged;

            // All three sub-panels share one slot, so the cursor advances by the market panel's
            // height alone; SetOrderInfo later uses the visible panel's Bottom instead.
            top = top + this.pnlMarketOrder.Height + 10;

            // Read-only and styled with the child-form back color for every state, so it reads as
            // a label that can still be focused and selected.
            this.txtOrderValue = new CustomTextBox 
                            {
                                HideSelection = true, 
                                Top = top, 
                                MyTabStop = true, 
                                SelectedText = "", 
                                SelectionLength = 0, 
                                SelectionStart = 0, 
                                Height = 30, 
                                NonResizableFont = true, 
                                Font = Main.CurrentTheme.XXSmallBoldFont.NonResizableFont, 
                                Readonly = true, 
                                TextForeColor = Main.CurrentTheme.TradeStation_BuyAndSell_Buy_PurchasePowerColor, 
                                CustomTextBackColor = Main.CurrentTheme.ChildForm_BackColor, 
                                CustomTextBackColorMouseHover = Main.CurrentTheme.ChildForm_BackColor, 
                                BackColor = Main.CurrentTheme.ChildForm_BackColor, 
                                TextBoxBackColor = Main.CurrentTheme.ChildForm_BackColor
                            };

            // The inner text box is styled directly as well as through the wrapper's properties.
            this.txtOrderValue.InnerTextBox.Font = Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            this.txtOrderValue.InnerTextBox.BackColor = Main.CurrentTheme.ChildForm_BackColor;

            top = top + this.txtOrderValue.Height + 10;

            // Show Advanced Options
            this.btnShowAdvancedOptions = new CustomTextButton
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(150, 21), 
                               BackColor = System.Drawing.Color.Transparent, 
                               ButtonImage = Main.CurrentTheme.TradeStationBuyAndSell_ShowAdvancedOptions, 
                               ButtonImageHover = Main.CurrentTheme.TradeStationBuyAndSell_ShowAdvancedOptions_MouseHover, 
                               ButtonText =
                                   TcTextTranslation.ArabizingFormText(
                                       @"TRADESTATION_ORDERDETAILS_SHOWADVANCEDOPTIONS", 108), 
                               ButtonForeColorHover =
                                   Main.CurrentTheme.TradeStationBuyAndSell_ShowAdvancedOptions_ForeColor, 
                               ButtonForeColor = Main.CurrentTheme.TradeStationBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover, 
                               NonResizableFont = true, 
                               ButtonFont = Main.CurrentTheme.XSmallBoldFont, 
                               ShowInCenter = true
                           };

            // The click only raises FireShowAdvancedOptions; visibility is decided later in
            // SetOrderInfo.
            this.btnShowAdvancedOptions.Click += this.btnShowAdvancedOptions_Click;

            // Seperator
            this.sepAdvancedOptions = new CustomHorizentalSeparator
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(this.Width, 1), 
                               BackColor = Main.CurrentTheme.LabelForeDisabledColor
                           };

            // The separator is 1 pixel high, so the expiry header starts 11 pixels below the
            // shared row.
            top = top + this.sepAdvancedOptions.Height + 10;

            // Expiry
            this.lblExpiryHeader = new CustomLabel
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top, 
                               NonResizableFont = true, 
                               Text =
                                   TcTextTranslation.ArabizingFormText(
                                       @"TRADESTATION_ORDERDETAILS_EXPIRATIONHEADER", 107), 
                               TextAlign = System.Drawing.ContentAlignment.MiddleLeft
                           };

            // Font is applied through SetFont after construction rather than in the initializer.
            this.lblExpiryHeader.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);

            top = top + this.lblExpiryHeader.Height + 10;

            // Take Profit CheckBox
            this.chkTakeProfitPrice = new CustomCheckBox
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top, 
                               Height = 21, 
                               Text =
                                   TcTextTranslation.ArabizingFormText(
                                       @"TRADESTATION_ORDERDETAILS_TAKEPROFITPRICE", 103), 
                               NonResizableFont = true, 
                               Font = Main.CurrentTheme.SmallFont.NonResizableFont
                           };

            this.chkTakeProfitPrice.CheckedChanged += this.chkTakeProfitPrice_CheckedChanged;

            // Stop Loss
            this.chkStopLossPrice = new CustomCheckBox
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top, 
                               Height = 21, 
                               Text = TcTextTranslation.ArabizingFormText(@"TRADESTATION_ORDERDETAILS_STOPLOSS", 93), 
                               NonResizableFont = true, 
                               Font = Main.CurrentTheme.SmallFont.NonResizableFont
                           };

            this.chkStopLossPrice.CheckedChanged += this.chkStopLossPrice_CheckedChanged;

            // The numeric boxes start 3 pixels below the 21-pixel check boxes, keeping each box
            // tied to its check box.
            top = top + this.chkTakeProfitPrice.Height + 3;

            // Take Profit numeric
            this.numTakeProfitPrice = new CustomNumericUpDown
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top, 
                               Height = 30, 
                               MaxValue = decimal.MaxValue, 
                               MinValue = decimal.Zero, 
                               Step = 0.01m, 
                               Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont, 
                               DecimalPlaces = 2, 
                               Enabled = false
                           };

            this.numTakeProfitPrice.ValueChanged += this.numTakeProfitPrice_ValueChanged;

            // Stop Loss numeric
            this.numStopLossPrice = new CustomNumericUpDown
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top, 
                               Height = 30, 
                               MaxValue = decimal.MaxValue, 
                               MinValue = decimal.Zero, 
                               Step = 0.01m, 
                               Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont, 
                               DecimalPlaces = 2, 
                               Enabled = false
                           };

            this.numStopLossPrice.ValueChanged += this.numStopLossPrice_ValueChanged;

            // Bottom is used here because both numeric boxes share a top, so the stop-loss box's
            // Bottom closes the two-column row.
            top = this.numStopLossPrice.Bottom + 10;

            // Separator
            this.sepTakeProfitStopLoss = new CustomHorizentalSeparator
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(this.Width, 1), 
                               BackColor = Main.CurrentTheme.LabelForeDisabledColor
                           };

            top = top + this.sepTakeProfitStopLoss.Height + 10;

            // routing
            this.lblRouting = new CustomLabel
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top + 1, 
                               AutoSize = true, 
                               Text =
                                   TcTextTranslation.ArabizingFormText(
                                       @"TRADESTATION_ORDERDETAILS_ROUTINGHEADER", 119), 
                               TextAlign = System.Drawing.ContentAlignment.MiddleCenter, 
                               NonResizableFont = true
                           };

            // No selection until FillRouting runs from the constructor and picks an item without
            // raising events.
            this.cmboRouting = new CustomComboBox
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(120, 22), 
                               Name = @"cmboRouting", 
                               SelectedIndex = -1, 
                               SelectedItem = null
                           };

            // Raises RoutingChanged only for selections made outside FillRouting, which uses the
            // event-free setters.
            this.cmboRouting.ComboBox_SelectedIndexChanged += this.cmboRouting_ComboBox_SelectedIndexChanged;

            top = this.cmboRouting.Bottom + 10;

            // Expiry
            this.lblExpiration = new CustomLabel
                           {
                               BackColor = System.Drawing.Color.Transparent, 
                               Top = top + 1, 
                               AutoSize = true, 
                               Text =
                                   TcTextTranslation.ArabizingFormText(
                                       @"TRADESTATION_ORDERDETAILS_EXPIRATION", 
                                       15), 
                               TextAlign = System.Drawing.ContentAlignment.MiddleCenter, 
                               NonResizableFont = true
                           };

            // Its item order is fixed by FillExpiration, whose index switch depends on that order.
            this.cmboExpiration = new CustomComboBox
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(160, 22), 
                               Name = @"cmboExpiration", 
                               SelectedIndex = -1, 
                               SelectedItem = null
                           };

            this.cmboExpiration.ComboBox_SelectedIndexChanged += this.cmboExpiration_ComboBox_SelectedIndexChanged;

            top = this.cmboExpiration.Bottom + 10;

            // Starts one month from the current date with time hidden; SetOrderInfo replaces the
            // value only when the duration is GTD or GDX.
            this.dtpickerExpiration = new CustomDatePicker
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(105, 22), 
                               Name = @"dtpickerExpiration", 
                               Value = DateTime.Now.AddMonths(1), 
                               DateOnly = true, 
                               Font = Main.CurrentTheme.XSmallFont.NonResizableFont, 
                               NonResizeableFont = true
                           };

            this.dtpickerExpiration.ValueChanged += this.dtpickerExpiration_ValueChanged;

            top = this.dtpickerExpiration.Bottom + 10;

            // Hide Advanced Options
            this.btnHideAdvancedOptions = new CustomTextButton
                           {
                               Top = top, 
                               Size = new System.Drawing.Size(150, 21), 
                               BackColor = System.Drawing.Color.Transparent, 
                               ButtonImage = Main.CurrentTheme.TradeStationBuyAndSell_HideAdvancedOptions, 
                               ButtonImageHover = Main.CurrentTheme.TradeStationBuyAndSell_HideAdvancedOptions_MouseHover, 
                               ButtonText =
                                   TcTextTranslation.ArabizingFormText(
                                       @"TRADESTATION_ORDERDETAILS_HIDEADVANCEDOPTIONS", 
                                       109), 
                               ButtonForeColorHover =
                                   Main.CurrentTheme.TradeStationBuyAndSell_HideAdvancedOptions_ForeColor, 
                               ButtonForeColor =
                                   Main.CurrentTheme.TradeStationBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover, 
                               NonResizableFont = true, 
                               ButtonFont = Main.CurrentTheme.XSmallBoldFont, 
                               ShowInCenter = true
                           };

            this.btnHideAdvancedOptions.Click += this.btnHideAdvancedOptions_Click;

            // The hide button closes the fully expanded layout, so its Bottom becomes the initial
            // panel height.
            top = this.btnHideAdvancedOptions.Bottom;

            this.Height = top;

            // loading panel
            this.pnlLoading = new CustomLoadingPanel { Location = new System.Drawing.Point(0, 0), Dock = System.Windows.Forms.DockStyle.Fill };

            // Only now are the children added; adding them here gives each a Parent, which the
            // Arabic branch of Set_XLocation_Width needs to compute mirrored positions.
            this.Controls.Add(this.pnlOrderType);

            // market order panel
            this.Controls.Add(this.pnlMarketOrder);

            // limit order panel
            this.Controls.Add(this.pnlLimitOrder);

            // stop order panel
            this.Controls.Add(this.pnlStopOrder);

            // price control
            this.Controls.Add(this.txtOrderValue);

            // In edit mode the toggle buttons stay out of Controls, so they have no Parent and are
            // never shown, though later code still sets their properties.
            if (!this.InEditMode)
            {
                this.Controls.Add(this.btnShowAdvancedOptions);
                this.Controls.Add(this.btnHideAdvancedOptions);
                
            }

            this.Controls.Add(this.sepAdvancedOptions);

            // Expiry
            this.Controls.Add(this.lblExpiryHeader);

            // Take Profit Prcie
            this.Controls.Add(this.chkTakeProfitPrice);
            this.Controls.Add(this.numTakeProfitPrice);

            // Up/Down Control
            this.Controls.Add(this.chkStopLossPrice);
            this.Controls.Add(this.numStopLossPrice);

            // Sep
            this.Controls.Add(this.sepTakeProfitStopLoss);

            // routing
            this.Controls.Add(this.lblRouting);
            this.Controls.Add(this.cmboRouting);

            // Exipration
            this.Controls.Add(this.lblExpiration);
            this.Controls.Add(this.cmboExpiration);
            this.Controls.Add(this.dtpickerExpiration);

            // Added last, after every other child.
            this.Controls.Add(this.pnlLoading);
        }

        /// <summary>
        /// Rebuilds the expiration list with thirteen durations in a fixed order; each item stores
        /// the enum's name as its value and a translated text for display. It then selects the
        /// requested duration, or the first item when none is given, using the event-free setter so
        /// DurationChanged is not raised.
        /// </summary>
        private void FillExpiration(
            TradeStationAddOrderDuration? selectedExpiration = null)
        {
            // Layout is suspended during the rebuild; the finally block resumes it even if a
            // translation call throws.
            this.cmboExpiration.SuspendLayout();
            this.cmboExpiration.Items.Clear();

            try
            {
                // The order of these Add calls defines the indices used by the switch below;
                // reordering or inserting an item means updating both places together.
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.DAY.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.DAY)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.GTC.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.GTC)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.GTC_EXT.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.GTC_EXT)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.DYE.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.DYE)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.GTD.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.GTD)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.GDX.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.GDX)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.OPG.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.OPG)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.IOC.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.IOC)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.CLO.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.CLO)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.FOK.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.FOK)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.DTE.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.DTE)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.GCX.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.GCX)));
                this.cmboExpiration.Items.Add(
                    new global::Common.ExtendedComboBoxItem(
                        TradeStationAddOrderDuration.GNR.ToString(), 
                        TradeStationService.TranslateDuration(TradeStationAddOrderDuration.GNR)));

                // For example, GTD was added fifth, so it maps to index 4; the switch mirrors the
                // Add order exactly.
                if (selectedExpiration != null)
                {
                    // A duration value without a case here gets no explicit selection after the
                    // list is rebuilt.
                    switch (selectedExpiration.GetValueOrDefault())
                    {
                        case TradeStationAddOrderDuration.DAY:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 0;
                            break;
                        case TradeStationAddOrderDuration.GTC:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 1;
                            break;
                        case TradeStationAddOrderDuration.GTC_EXT:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 2;
                            break;
                        case TradeStationAddOrderDuration.DYE:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 3;
                            break;
                        case TradeStationAddOrderDuration.GTD:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 4;
                            break;
                        case TradeStationAddOrderDuration.GDX:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 5;
                            break;
                        case TradeStationAddOrderDuration.OPG:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 6;
                            break;
                        case TradeStationAddOrderDuration.IOC:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 7;
                            break;
                        case TradeStationAddOrderDuration.CLO:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 8;
                            break;
                        case TradeStationAddOrderDuration.FOK:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 9;
                            break;
                        case TradeStationAddOrderDuration.DTE:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 10;
                            break;
                        case TradeStationAddOrderDuration.GCX:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 11;
                            break;
                        case TradeStationAddOrderDuration.GNR:
                            this.cmboExpiration.SelectedIndexWithoutEvetns = 12;
                            break;
                    }
                }
                else
                {
                    // With no duration passed, the first item, DAY, is selected, matching what the
                    // constructor call produces.
                    this.cmboExpiration.SelectedIndexWithoutEvetns = 0;
                }
            }
            finally
            {
                this.cmboExpiration.ResumeLayout();
            }
        }

        /// <summary>
        /// Public so the owner can rebuild the list with a preselected routing; the constructor
        /// calls it with no argument, which selects the first item.
        /// </summary>
        public void FillRouting(string routing = null)
        {
            this.cmboRouting.SuspendLayout();
            this.cmboRouting.Items.Clear();
            try
            {
                // The routing list comes from the account service's exchange info; each item keeps
                // the Id as value and Name as display text.
                var routings = TradeStationService.Instance.Accounts.GetAvailableExchangeInfo();
                global::Common.ExtendedComboBoxItem selectedRouting = null;
                foreach (var info in routings)
                {
                    var comboBoxExtendedItem = new global::Common.ExtendedComboBoxItem(info.Id, info.Name);

                    this.cmboRouting.Items.Add(comboBoxExtendedItem);

                    // Matching is by Id and only when a non-empty routing is given; if several
                    // entries share the Id, the last one matched wins.
                    if (!string.IsNullOrEmpty(routing) && info.Id == routing)
                    {
                        selectedRouting = comboBoxExtendedItem;
                    }
                }


                // The selection is set without events, so filling the list never raises
                // RoutingChanged.
                if (selectedRouting != null)
                {
                    this.cmboRouting.SelectedItemWithoutEvents = selectedRouting;
                }
                else
                {
                    // An unmatched or missing routing falls back to the first entry.
                    this.cmboRouting.SelectedIndexWithoutEvetns = 0;
                }
            }
            finally
            {
                this.cmboRouting.ResumeLayout();
                // Refresh follows ResumeLayout so the combo redraws with its new items and
                // selection.
                this.cmboRouting.Refresh();
            }
        }

        #region Public Methods and Operators

        /// <summary>
        /// Selecting all text after focusing lets a typed value replace the current price outright;
        /// FocusOnStopLoss does the same for the stop-loss box.
        /// </summary>
        public void FocusOnTakeProfit()
        {
            this.numTakeProfitPrice.Focus();
            this.numTakeProfitPrice.SelectAllText();
        }

        public void FocusOnStopLoss()
        {
            this.numStopLossPrice.Focus();
            this.numStopLossPrice.SelectAllText();
        }

        /// <summary>
        /// The date picker only gets focus; no text selection is applied.
        /// </summary>
        public void FocusOnGoodTillDate()
        {
            this.dtpickerExpiration.Focus();
        }

        /// <summary>
        /// Routes focus to the quantity field of the sub-panel for the given type; stop-market and
        /// stop-limit share the stop panel, and unlisted types do nothing.
        /// </summary>
        public void FocusOnQuantity(TradeStationOrderType orderType)
        {
            switch (orderType)
            {
                case TradeStationOrderType.Market:
                    this.pnlMarketOrder.FocusOnQuantity();
                    break;
                case TradeStationOrderType.Limit:
                    this.pnlLimitOrder.FocusOnQuantity();
                    break;
                case TradeStationOrderType.StopMarket:
                case TradeStationOrderType.StopLimit:
                    this.pnlStopOrder.FocusOnQuantity();
                    break;
            }
        }

        /// <summary>
        /// Market and StopMarket have no limit field, so for them this does nothing.
        /// </summary>
        public void FocusOnLimit(TradeStationOrderType orderType)
        {
            switch (orderType)
            {
                case TradeStationOrderType.Limit:
                    this.pnlLimitOrder.FocusOnLimit();
                    break;
                case TradeStationOrderType.StopLimit:
                    this.pnlStopOrder.FocusOnLimit();
                    break;
            }
        }

        /// <summary>
        /// Only the two stop types have a stop field; other types leave focus where it is.
        /// </summary>
        public void FocusOnStop(TradeStationOrderType orderType)
        {
            switch (orderType)
            {
                case TradeStationOrderType.StopLimit:
                case TradeStationOrderType.StopMarket:
                    this.pnlStopOrder.FocusOnStop();
                    break;
            }
        }

        /// <summary>
        /// The trailing-stop type is passed to the stop panel, which chooses the field to focus;
        /// non-stop types do nothing.
        /// </summary>
        public void FocusOnTrailingStop(
            TradeStationOrderType orderType, 
            TradeStationTrailingStop trailingStopType)
        {
            switch (orderType)
            {
                case TradeStationOrderType.StopLimit:
                case TradeStationOrderType.StopMarket:
                    this.pnlStopOrder.FocusOnTrailingStop(trailingStopType);
                    break;
            }
        }

        public void ShowLoadingImage()
        {
            this.pnlLoading.ShowLoadingImage();
        }

        /// <summary>
        /// After hiding the loading image, focus goes to the limit field, which only happens for
        /// Limit and StopLimit per FocusOnLimit.
        /// </summary>
        public void HideLoadingImage(TradeStationOrderType orderType)
        {
            this.pnlLoading.HideLoadingImage();
            this.FocusOnLimit(orderType);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each handler from here through StopOrderOnOrderTypeChanged relays a child notification
        /// through the matching public event, checking for null first because an event with no
        /// subscribers is null.
        /// </summary>
        private void OpenQuantityCalculatorRequested()
        {
            if (this.FireOpenQuantityCalculatorRequested != null)
            {
                this.FireOpenQuantityCalculatorRequested();
            }
        }

        /// <summary>
        /// Shared by the market, limit and stop sub-panels.
        /// </summary>
        private void OnNumQuantityValueChanged(int quantity)
        {
            if (this.NumQuantityValueChanged != null)
            {
                this.NumQuantityValueChanged(quantity);
            }
        }

        /// <summary>
        /// Shared by the limit and stop sub-panels' limit price selectors.
        /// </summary>
        private void OnLimitPriceSelectorValueChanged(decimal limitprice)
        {
            if (this.LimitPriceSelectorValueChanged != null)
            {
                this.LimitPriceSelectorValueChanged(limitprice);
            }
        }

        private void OnTrailingStopTypeChanged(TradeStationTrailingStop tradestationtrailingstoptype)
        {
            if (this.TrailingStopTypeChanged != null)
            {
                this.TrailingStopTypeChanged(tradestationtrailingstoptype);
            }
        }

        private void OnStopPriceSelectorValueChanged(decimal stopPrice)
        {
            if (this.StopPriceSelectorValueChanged != null)
            {
                this.StopPriceSelectorValueChanged(stopPrice);
            }
        }

        private void OnTrailingStopAmountValueChanged(decimal trailingStopAmount)
        {
            if (this.TrailingStopAmountValueChanged != null)
            {
                this.TrailingStopAmountValueChanged(trailingStopAmount);
            }
        }

        private void OnTrailingStopPercentValueChanged(decimal trailingStopPercent)
        {
            if (this.TrailingStopPercentValueChanged != null)
            {
                this.TrailingStopPercentValueChanged(trailingStopPercent);
            }
        }

        /// <summary>
        /// Passes the stop panel's order type straight through, unlike
        /// PnlOrderTypeOrderTypeChanged, which maps from the UI enum.
        /// </summary>
        private void StopOrderOnOrderTypeChanged(TradeStationOrderType orderType)
        {
            if (this.OrderTypeChanged != null)
            {
                this.OrderTypeChanged(orderType);
            }
        }

        /// <summary>
        /// Only notifies; the owner decides whether to reopen the panel with showAdvancedOptions
        /// set through SetOrderInfo.
        /// </summary>
        private void btnShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            if (this.FireShowAdvancedOptions != null)
            {
                this.FireShowAdvancedOptions();
            }
        }

        private void btnHideAdvancedOptions_Click(object sender, EventArgs e)
        {
            if (this.FireHideAdvancedOptions != null)
            {
                this.FireHideAdvancedOptions();
            }
        }

        /// <summary>
        /// Reads Checked from the field rather than from sender; SetOrderInfo detaches this handler
        /// while it loads the stored value.
        /// </summary>
        private void chkTakeProfitPrice_CheckedChanged(object sender, EventArgs e)
        {
            var isChecked = this.chkTakeProfitPrice.Checked;

            if (this.TakeProfitPriceCheckedChanged != null)
            {
                this.TakeProfitPriceCheckedChanged(isChecked);
            }
        }

        private void chkStopLossPrice_CheckedChanged(object sender, EventArgs e)
        {
            var useStopLoss = this.chkStopLossPrice.Checked;

            if (this.StopLossPriceCheckedChanged != null)
            {
                this.StopLossPriceCheckedChanged(useStopLoss);
            }
        }

        /// <summary>
        /// Sends NumValue; SetOrderInfo detaches this handler when it loads a stored take-profit
        /// price, and numStopLossPrice_ValueChanged works the same way.
        /// </summary>
        private void numTakeProfitPrice_ValueChanged(object sender, EventArgs e)
        {
            if (this.TakeProfitPriceChanged != null)
            {
                this.TakeProfitPriceChanged(this.numTakeProfitPrice.NumValue);
            }
        }

        private void numStopLossPrice_ValueChanged(object sender, EventArgs e)
        {
            if (this.StopLossPriceChanged != null)
            {
                this.StopLossPriceChanged(this.numStopLossPrice.NumValue);
            }
        }

        /// <summary>
        /// The cast holds because FillRouting adds only ExtendedComboBoxItem entries; ItemValue is
        /// the exchange info Id, converted with ConversionUtils.ToString.
        /// </summary>
        private void cmboRouting_ComboBox_SelectedIndexChanged(object sender, EventArgs object_e)
        {
            if (this.RoutingChanged != null)
            {
                var extendedComboBoxItem = (global::Common.ExtendedComboBoxItem)this.cmboRouting.SelectedItem;
                var routing = global::Common.ConversionUtils.ToString(extendedComboBoxItem.ItemValue);
                this.RoutingChanged(routing);
            }
        }

        /// <summary>
        /// Returns early when nobody listens, so no selected item is read or parsed in that case.
        /// </summary>
        private void cmboExpiration_ComboBox_SelectedIndexChanged(object sender, EventArgs object_e)
        {
            if (this.DurationChanged == null)
            {
                return;
            }

            var extendedComboBoxItem = (global::Common.ExtendedComboBoxItem)this.cmboExpiration.SelectedItem;
            // Enum.Parse works because FillExpiration stored each duration's ToString name as
            // ItemValue; for example an item holding "GTC" yields
            // TradeStationAddOrderDuration.GTC.
            var expiration = (TradeStationAddOrderDuration)Enum.Parse(typeof(TradeStationAddOrderDuration), extendedComboBoxItem.ItemValue);
            this.DurationChanged(expiration);
        }

        /// <summary>
        /// Raised only by user changes; SetOrderInfo detaches this handler while it loads
        /// orderInfo.GTDDate.
        /// </summary>
        private void dtpickerExpiration_ValueChanged(object sender, EventArgs object_e)
        {
            if (this.DurationGoodTillDateChanged != null)
            {
                this.DurationGoodTillDateChanged(this.dtpickerExpiration.Value);
            }
        }

        /// <summary>
        /// Maps the selector's UI enum to the order enum: Market to Market, Limit to Limit, Stop to
        /// StopMarket; the selector has no separate stop-limit choice here.
        /// </summary>
        private void PnlOrderTypeOrderTypeChanged(TradeStationBuyAndSellUIOrderType uiOrderType)
        {
            if (this.OrderTypeChanged == null)
            {
                return;
            }

            // Any UI value without a case below is reported as Market.
            var orderType = TradeStationOrderType.Market;

            switch (uiOrderType)
            {
                case TradeStationBuyAndSellUIOrderType.Market:
                    orderType = TradeStationOrderType.Market;
                    break;
                case TradeStationBuyAndSellUIOrderType.Limit:
                    orderType = TradeStationOrderType.Limit;
                    break;
                case TradeStationBuyAndSellUIOrderType.Stop:
                    orderType = TradeStationOrderType.StopMarket;
                    break;
            }

            this.OrderTypeChanged(orderType);
        }

        /// <summary>
        /// Applies an order snapshot to the panel: shows only the sub-panel for its type, refreshes
        /// the order-value text, decides which advanced controls are visible from edit mode and
        /// showAdvancedOptions, loads values with their handlers detached, restacks every control
        /// from the top, sets Height, then reruns horizontal layout. In edit mode with no OrderId
        /// it returns partway through.
        /// </summary>
        public void SetOrderInfo(
            TradeStationOrderInfo orderInfo, bool showAdvancedOptions, double defaultPrice)
        {
            int top = 0;
            // The selector receives edit mode so it can adapt its own options.
            this.pnlOrderType.SetOrderInfo(orderInfo, this.InEditMode);

            // StopLimit and StopMarket share the stop panel; an order type with no case leaves
            // every sub-panel's visibility unchanged and top at 0.
            switch (orderInfo.OrderType)
            {
                case TradeStationOrderType.Market:
                    this.pnlMarketOrder.Visible = true;
                    this.pnlLimitOrder.Visible = false;
                    this.pnlStopOrder.Visible = false;

                    // The visible sub-panel is placed ten pixels under the selector, and its
                    // Bottom plus ten becomes the top of the order-value line.
                    this.pnlMarketOrder.Top = this.pnlOrderType.Bottom + 10;
                    this.pnlMarketOrder.SetOrderInfo(orderInfo);
                    top = this.pnlMarketOrder.Bottom + 10;
                    break;
                case TradeStationOrderType.Limit:
                    this.pnlLimitOrder.Visible = true;
                    this.pnlMarketOrder.Visible = false;
                    this.pnlStopOrder.Visible = false;

                    this.pnlLimitOrder.Top = this.pnlOrderType.Bottom + 10;
                    this.pnlLimitOrder.SetOrderInfo(orderInfo);
                    top = this.pnlLimitOrder.Bottom + 10;
                    break;
                case TradeStationOrderType.StopLimit:
                case TradeStationOrderType.StopMarket:
                    this.pnlStopOrder.Visible = true;
                    this.pnlMarketOrder.Visible = false;
                    this.pnlLimitOrder.Visible = false;

                    this.pnlStopOrder.Top = this.pnlOrderType.Bottom + 10;
                    // Only the stop panel gets edit mode, alongside the order info.
                    this.pnlStopOrder.SetOrderInfo(orderInfo, this.InEditMode);
                    top = this.pnlStopOrder.Bottom + 10;
                    break;
            }

            // The text is refreshed before any layout so it always reflects this snapshot's price
            // and quantity.
            this.UpdateOrderTextValue(orderInfo, defaultPrice);

            // Price control
            if (this.txtOrderValue != null)
            {
                this.txtOrderValue.Top = top;
            }

            // Show Advanced Options
            if (this.btnShowAdvancedOptions != null)
            {
                // Outside edit mode the show button and the separator below get opposite
                // visibility and the same top, so one replaces the other in that row.
                this.btnShowAdvancedOptions.Visible = !this.InEditMode && !showAdvancedOptions;
            }

            if (this.btnShowAdvancedOptions != null)
            {
                this.btnShowAdvancedOptions.Top = this.txtOrderValue.Bottom + 10;
            }

            // Seperator
            if (this.sepAdvancedOptions != null)
            {
                // In edit mode the separator always shows, since the toggle buttons are not
                // children then.
                this.sepAdvancedOptions.Visible = showAdvancedOptions || this.InEditMode;
            }

            if (this.sepAdvancedOptions != null)
            {
                this.sepAdvancedOptions.Top = this.txtOrderValue.Bottom + 10;
            }

            // These flags feed only the routing placement further down: routing drops below the
            // take-profit and stop-loss row when the order is not a stop order and the action is
            // Buy or SellShort.
            bool isBuy = orderInfo.TradeAction == TradeStationOrderAction.Buy;
            bool isSellShort = orderInfo.TradeAction == TradeStationOrderAction.SellShort;
            bool isStopLimit = orderInfo.OrderType == TradeStationOrderType.StopLimit;
            bool isStopMarket = orderInfo.OrderType == TradeStationOrderType.StopMarket;
            bool isStop = isStopLimit || isStopMarket;
            bool showTpAndSl = isBuy || isSellShort;

            // In edit mode the take-profit and stop-loss visibility comes from the stored order
            // looked up by id, not from the snapshot's flags.
            if (this.InEditMode)
            {
                // Without an OrderId the method stops here, so values, routing, expiration, height
                // and horizontal layout keep their previous state.
                if (orderInfo.OrderId == null)
                {
                    return;
                }

                var order = TradeStationService.Instance.Accounts.GetOrder(orderInfo.OrderId);
                // The expiry header and the lower separator show when the stored order uses either
                // take-profit or stop-loss, while each input pair follows its own flag.
                var showTakeAndLoss = order.UseTakeProfit || order.UseStopLoss;
                if (this.lblExpiryHeader != null)
                {
                    this.lblExpiryHeader.Visible = showTakeAndLoss;
                }

                if (this.chkTakeProfitPrice != null)
                {
                    this.chkTakeProfitPrice.Visible = order.UseTakeProfit;
                }

                if (this.numTakeProfitPrice != null)
                {
                    this.numTakeProfitPrice.Visible = order.UseTakeProfit;
                }

                if (this.chkStopLossPrice != null)
                {
                    this.chkStopLossPrice.Visible = order.UseStopLoss;
                }

                if (this.numStopLossPrice != null)
                {
                    this.numStopLossPrice.Visible = order.UseStopLoss;
                }

                if (this.sepTakeProfitStopLoss != null)
                {
                    this.sepTakeProfitStopLoss.Visible = showTakeAndLoss;
                }
            }
            else
            {
                // Outside edit mode all six controls share one flag: the service must allow
                // take-profit and stop-loss for this order and the advanced section must be open.
                var showTakeProfitAndStopLoss = TradeStationService.Instance.IsTakeProfitAndStopAreAllowed(orderInfo) && showAdvancedOptions;

                if (this.lblExpiryHeader != null)
                {
                    this.lblExpiryHeader.Visible = showTakeProfitAndStopLoss;
                }

                if (this.chkTakeProfitPrice != null)
                {
                    this.chkTakeProfitPrice.Visible = showTakeProfitAndStopLoss;
                }

                if (this.numTakeProfitPrice != null)
                {
                    this.numTakeProfitPrice.Visible = showTakeProfitAndStopLoss;
                }

                if (this.chkStopLossPrice != null)
                {
                    this.chkStopLossPrice.Visible = showTakeProfitAndStopLoss;
                }

                if (this.numStopLossPrice != null)
                {
                    this.numStopLossPrice.Visible = showTakeProfitAndStopLoss;
                }

                if (this.sepTakeProfitStopLoss != null)
                {
                    this.sepTakeProfitStopLoss.Visible = showTakeProfitAndStopLoss;
                }
            }

            // Enabled state follows the snapshot's flags independently of visibility, so a hidden
            // box can still be enabled.
            if (this.numTakeProfitPrice != null)
            {
                this.numTakeProfitPrice.Enabled = orderInfo.UseTakeProfit;
            }

            if (this.numStopLossPrice != null)
            {
                this.numStopLossPrice.Enabled = orderInfo.UseStopLoss;
            }

            // Restack the take-profit and stop-loss block under the advanced separator: header ten
            // pixels down, both check boxes ten below it, each numeric box three below its check
            // box.
            if (this.lblExpiryHeader != null)
            {
                this.lblExpiryHeader.Top = this.sepAdvancedOptions.Bottom + 10;
            }

            if (this.chkTakeProfitPrice != null)
            {
                this.chkTakeProfitPrice.Top = this.lblExpiryHeader.Bottom + 10;
            }

            if (this.numTakeProfitPrice != null)
            {
                this.numTakeProfitPrice.Top = this.chkTakeProfitPrice.Bottom + 3;
            }

            if (this.chkStopLossPrice != null)
            {
                this.chkStopLossPrice.Top = this.lblExpiryHeader.Bottom + 10;
            }

            if (this.numStopLossPrice != null)
            {
                this.numStopLossPrice.Top = this.chkStopLossPrice.Bottom + 3;
            }

            // Each value is loaded with its handler detached and reattached, so setting it does
            // not echo the owner's own value back through an event.
            if (this.chkTakeProfitPrice != null)
            {
                this.chkTakeProfitPrice.CheckedChanged -= this.chkTakeProfitPrice_CheckedChanged;
                this.chkTakeProfitPrice.Checked = orderInfo.UseTakeProfit;
                this.chkTakeProfitPrice.CheckedChanged += this.chkTakeProfitPrice_CheckedChanged;
            }

            if (this.numTakeProfitPrice != null)
            {
                this.numTakeProfitPrice.ValueChanged -= this.numTakeProfitPrice_ValueChanged;
                // The snapshot's price is cast to decimal for the numeric box.
                this.numTakeProfitPrice.NumValue = (decimal)orderInfo.TakeProfitPrice;
                this.numTakeProfitPrice.ValueChanged += this.numTakeProfitPrice_ValueChanged;
            }

            if (this.chkStopLossPrice != null)
            {
                this.chkStopLossPrice.CheckedChanged -= this.chkStopLossPrice_CheckedChanged;
                this.chkStopLossPrice.Checked = orderInfo.UseStopLoss;
                this.chkStopLossPrice.CheckedChanged += this.chkStopLossPrice_CheckedChanged;
            }

            if (this.numStopLossPrice != null)
            {
                this.numStopLossPrice.ValueChanged -= this.numStopLossPrice_ValueChanged;
                this.numStopLossPrice.NumValue = (decimal)orderInfo.StopLossPrice;
                this.numStopLossPrice.ValueChanged += this.numStopLossPrice_ValueChanged;
            }

            // Routing is shown whenever the advanced section is open, in both modes.
            if (this.lblRouting != null)
            {
                this.lblRouting.Visible = showAdvancedOptions;
            }

            if (this.cmboRouting != null)
            {
                this.cmboRouting.Visible = showAdvancedOptions;
            }

            // Placed under the stop-loss box whether or not that box is visible, since positions
            // here do not depend on visibility.
            this.sepTakeProfitStopLoss.Top = this.numStopLossPrice.Bottom + 10;

            if (this.lblRouting != null)
            {
                // Example: a limit order whose action is Buy puts routing below the
                // take-profit/stop-loss separator; a stop order, or any action other than Buy or
                // SellShort, puts it directly below the advanced separator. The extra 1 keeps the
                // label one pixel lower than the section gap.
                this.lblRouting.Top = (!isStop && showTpAndSl)
                                   ? this.sepTakeProfitStopLoss.Bottom + 10 + 1
                                   : this.sepAdvancedOptions.Bottom + 10 + 1;
            }

            if (this.cmboRouting != null)
            {
                // The combo sits one pixel below the label's top.
                this.cmboRouting.Top = this.lblRouting.Top + 1;
            }

            if (this.lblExpiration != null)
            {
                this.lblExpiration.Visible = showAdvancedOptions;
            }

            if (this.cmboExpiration != null)
            {
                this.cmboExpiration.Visible = showAdvancedOptions;
            }

            // Rebuilds the list and selects the snapshot's duration without raising
            // DurationChanged.
            this.FillExpiration(orderInfo.Duration);

            // Only GTD and GDX carry a good-till date, so only they need the date picker.
            var useGoodTillDate = (orderInfo.Duration == TradeStationAddOrderDuration.GTD)
                                  || (orderInfo.Duration == TradeStationAddOrderDuration.GDX);
            var showGoodTillDate = showAdvancedOptions && useGoodTillDate;

            if (this.dtpickerExpiration != null)
            {
                this.dtpickerExpiration.Visible = showGoodTillDate;
            }

            if (this.lblExpiration != null)
            {
                // Default expiration placement is under routing; edit mode overrides it further
                // down.
                this.lblExpiration.Top = this.cmboRouting.Bottom + 10;
            }

            if (this.cmboExpiration != null)
            {
                this.cmboExpiration.Top = this.cmboRouting.Bottom + 10 + 1;
            }

            if (this.dtpickerExpiration != null)
            {
                this.dtpickerExpiration.Top = this.cmboExpiration.Bottom + 10;
            }

            // The picker value is replaced only for date-based durations; otherwise it keeps
            // whatever date it held before.
            if (useGoodTillDate)
            {
                if (this.dtpickerExpiration != null)
                {
                    this.dtpickerExpiration.ValueChanged -= this.dtpickerExpiration_ValueChanged;
                    this.dtpickerExpiration.Value = orderInfo.GTDDate;
                    this.dtpickerExpiration.ValueChanged += this.dtpickerExpiration_ValueChanged;
                }
            }

            // In edit mode expiration is always shown but locked, and the date picker shows for
            // date-based durations even if the advanced section is closed.
            if (this.InEditMode)
            {
                if (this.lblExpiration != null)
                {
                    this.lblExpiration.Visible = true;
                }

                if (this.cmboExpiration != null)
                {
                    this.cmboExpiration.Visible = true;
                }

                if (this.dtpickerExpiration != null)
                {
                    this.dtpickerExpiration.Visible = useGoodTillDate;
                }

                if (this.cmboExpiration != null)
                {
                    this.cmboExpiration.Enabled = false;
                }

                if (this.dtpickerExpiration != null)
                {
                    this.dtpickerExpiration.Enabled = false;
                }

                if (orderInfo.OrderId == null)
                {
                    return;
                }

                // The stored order is looked up again to choose where expiration sits: under the
                // take-profit/stop-loss separator when either is used, otherwise right under the
                // advanced separator. Routing keeps the position computed above.
                var order = TradeStationService.Instance.Accounts.GetOrder(orderInfo.OrderId);
                var showTakeAndLoss = order.UseTakeProfit || order.UseStopLoss;

                if (showTakeAndLoss)
                {
                    if (this.lblExpiration != null)
                    {
                        this.lblExpiration.Top = this.sepTakeProfitStopLoss.Bottom + 10;
                    }

                    if (this.cmboExpiration != null)
                    {
                        this.cmboExpiration.Top = this.sepTakeProfitStopLoss.Bottom + 10 + 1;
                    }
                }
                else
                {
                    if (this.lblExpiration != null)
                    {
                        this.lblExpiration.Top = this.sepAdvancedOptions.Bottom + 10;
                    }

                    if (this.cmboExpiration != null)
                    {
                        this.cmboExpiration.Top = this.sepAdvancedOptions.Bottom + 10 + 1;
                    }
                }

                if (this.dtpickerExpiration != null)
                {
                    this.dtpickerExpiration.Top = this.cmboExpiration.Bottom + 10;
                }
            }

            if (this.btnHideAdvancedOptions != null)
            {
                // The hide button closes the section under whichever expiration control is lowest:
                // the date picker when it is shown, otherwise the combo box.
                this.btnHideAdvancedOptions.Top = showGoodTillDate ? this.dtpickerExpiration.Bottom + 10 : this.cmboExpiration.Bottom + 10;
            }

            if (this.btnHideAdvancedOptions != null)
            {
                this.btnHideAdvancedOptions.Visible = !this.InEditMode && showAdvancedOptions;
            }

            // Height ends at the last shown row: the date picker or expiration combo in edit mode,
            // the hide button when the section is open, and the show button when it is closed.
            if (this.InEditMode)
            {
                this.Height = useGoodTillDate ? this.dtpickerExpiration.Bottom : this.cmboExpiration.Bottom;
            }
            else if (showAdvancedOptions)
            {
                this.Height = this.btnHideAdvancedOptions.Bottom;
            }
            else
            {
                this.Height = this.btnShowAdvancedOptions.Bottom;
            }

            // Horizontal layout depends on which take-profit and stop-loss controls are visible,
            // so it is redone after every snapshot.
            this.ctrl_TradeStationOrderDetails_Resize(null, null);
        }

        /// <summary>
        ///     The fill price selector.
        /// </summary>
        /// <param name="priceSelector">
        ///     The price selector box.
        /// </param>
        /// <param name="fullSymbol">
        ///     The full symbol.
        /// </param>
        private void FillPriceSelector(CustomPriceSelectorControl priceSelector, string fullSymbol)
        {
            // Clearing first means a symbol with no company info leaves the selector empty rather
            // than holding the previous symbol's prices.
            priceSelector.Items.Clear();
            priceSelector.DropDownMenuNeedClosing = true;

            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(fullSymbol);

            if (companyInfo == null)
            {
                return;
            }

            // The price range comes from RealTimeData's maximum and minimum, cast to double;
            // RealTimeData must already be set.
            var availablePrices =
                PriceSelectorService.GetAvailablePrices(
                    companyInfo.Symbol, 
                    (double)RealTimeData.MaxPrice, 
                    (double)RealTimeData.MinPrice). 
                    ToList();

            // Prices are added only when the service returns at least one.
            if (availablePrices.Count > 0)
            {
                priceSelector.Items.AddRange(availablePrices.ToArray());
            }
        }
        
        /// <summary>
        /// Fills all three price selectors with the same symbol's prices, whichever sub-panel is
        /// currently visible.
        /// </summary>
        public void FillPriceSelectors(string fullSymbol)
        {
            this.FillPriceSelector(this.pnlLimitOrder._numLimitPrice, fullSymbol);
            this.FillPriceSelector(this.pnlStopOrder.limitPriceSelector, fullSymbol);
            this.FillPriceSelector(this.pnlStopOrder.stopPriceSelector, fullSymbol);
        }

        /// <summary>
        /// Computes the order total shown in the read-only line: a price from GetPrice, an order
        /// value from that price and the quantity, the commission for the order's account, and a
        /// total that also depends on the trade action. The total is formatted as currency ("C")
        /// according to the symbol's market and prefixed by a translated title.
        /// </summary>
        public void UpdateOrderTextValue(TradeStationOrderInfo orderInfo, double defaultPrice)
        {
            var quantity = orderInfo.Quantity;
            var price = this.GetPrice(orderInfo, defaultPrice);

            // order value
            var orderValue = TradeStationService.Instance.GetOrderValue(price, quantity);
            var commission = TradeStationService.Instance.Accounts.GetCommission(orderInfo.AccountName);
            var orderTotalValue = TradeStationService.Instance.GetOrderTotalValue(
                orderInfo.TradeAction, orderValue, commission);

            // order total text
            var itemTitle = TcTextTranslation.ArabizingFormText(@"TRADESTATION_ORDERDETAILS_MAXVALUEORDER", 104);

            // Rewrites the whole text each call, so nothing from an earlier order remains.
            this.txtOrderValue.Text = $@"{itemTitle}: {FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderInfo.FullSymbol, orderTotalValue, @"C")}";
        }

        /// <summary>
        ///     The get price.
        /// </summary>
        /// <param name="orderInfo">
        ///     The order info.
        /// </param>
        /// <param name="defaultPrice">
        ///     The default price.
        /// </param>
        /// <returns>
        ///     The <see cref="double" />.
        /// </returns>
        public double GetPrice(TradeStationOrderInfo orderInfo, double defaultPrice)
        {
            // The default price is kept for Market orders and for any type or trailing-stop kind
            // without a case below.
            var price = defaultPrice;

            switch (orderInfo.OrderType)
            {
                case TradeStationOrderType.Limit:
                    price = orderInfo.LimitPrice;
                    break;
                // Stop-market orders derive the price from the trailing-stop kind: Price uses the
                // stop price, Amount adds the trailing amount to the default price, and Percent
                // adds that percentage of the default price. Example: default 50 with amount 2
                // gives 52.
                case TradeStationOrderType.StopMarket:
                    switch (orderInfo.TrailingStopType)
                    {
                        case TradeStationTrailingStop.Price:
                            price = orderInfo.StopPrice;
                            break;
                        case TradeStationTrailingStop.Amount:
                            price = price + orderInfo.TrailingStopAmount;
                            break;
                        case TradeStationTrailingStop.Percent:
                            price = price + (price * (orderInfo.TrailingStopPercent / 100));
                            break;
                    }

                    break;
                // Stop-limit orders use the stop price, not the limit price.
                case TradeStationOrderType.StopLimit:
                    price = orderInfo.StopPrice;
                    break;
            }

            return price;
        }

        /// <summary>
        ///     Triggered When User Change Size
        /// </summary>
        private void ctrl_TradeStationOrderDetails_Resize(object sender, EventArgs object_e)
        {
            // Sets left edges and widths only; vertical placement belongs to InitDesigner and
            // SetOrderInfo.
            Set_XLocation_Width(this.pnlOrderType, 0, this.Width);
            this.pnlMarketOrder.Resize(this.Width);
            this.pnlLimitOrder.Resize(this.Width);
            this.pnlStopOrder.Resize(this.Width);

            // Spans both columns plus the gap between them; at the initial width of 285,
            // ColumnWidth is 127, so this is 5 to 279.
            Set_XLocation_Width(this.txtOrderValue, this.LeftColumnX, (2 * this.ColumnWidth)  + 20);
            Set_XLocation_Width(this.sepAdvancedOptions, 0, this.Width);
            Set_XLocation_Width(this.lblExpiryHeader, this.LeftColumnX, (2 * this.ColumnWidth) + 20);

            Set_XLocation_Width(this.chkTakeProfitPrice, this.LeftColumnX + 4, this.ColumnWidth);

            // When take-profit is hidden, stop-loss moves into the left column instead of leaving
            // a gap; the numeric boxes below follow the same rule.
            if (this.chkTakeProfitPrice.Visible)
            {
                Set_XLocation_Width(this.chkStopLossPrice, this.RightColumnX + 4, this.ColumnWidth);
            }
            else
            {
                Set_XLocation_Width(this.chkStopLossPrice, this.LeftColumnX + 4, this.ColumnWidth);
            }

            Set_XLocation_Width(this.numTakeProfitPrice, this.LeftColumnX, this.ColumnWidth);

            if (this.numTakeProfitPrice.Visible)
            {
                Set_XLocation_Width(this.numStopLossPrice, this.RightColumnX, this.ColumnWidth);
            }
            else
            {
                Set_XLocation_Width(this.numStopLossPrice, this.LeftColumnX, this.ColumnWidth);
            }

            Set_XLocation_Width(this.sepTakeProfitStopLoss, 0, this.Width);

            // The toggle buttons are centered by their own width and skipped in edit mode, when
            // they are not children. Example: a width of 285 with a 150-wide button gives 142 - 75
            // = 67.
            if (!this.InEditMode)
            {
                var showDetails = this.Width / 2 - this.btnShowAdvancedOptions.Width / 2;
                Set_XLocation_Width(this.btnShowAdvancedOptions, showDetails, this.btnShowAdvancedOptions.Width);

                var hideDetails = this.Width / 2 - this.btnHideAdvancedOptions.Width / 2;
                Set_XLocation_Width(this.btnHideAdvancedOptions, hideDetails, this.btnHideAdvancedOptions.Width);
            }

            // The label, a 2-pixel gap and the combo box are centered as one group; expiration
            // below is centered the same way.
            var left = this.Width / 2 - (this.lblRouting.Width + 2 + this.cmboRouting.Width) / 2;
            Set_XLocation_Width(this.lblRouting, left, this.lblRouting.Width);
            Set_XLocation_Width(this.cmboRouting, left + this.lblRouting.Width + 2, this.cmboRouting.Width);

            var right = this.Width / 2 - (this.lblExpiration.Width + 2 + this.cmboExpiration.Width) / 2;
            Set_XLocation_Width(this.lblExpiration, right, this.lblExpiration.Width);
            Set_XLocation_Width(this.cmboExpiration, right + this.lblExpiration.Width + 2, this.cmboExpiration.Width);

            // The date picker is centered alone under the expiration row.
            var center = this.Width / 2 - this.dtpickerExpiration.Width / 2;
            Set_XLocation_Width(this.dtpickerExpiration, center, this.dtpickerExpiration.Width);
        }
        
        /// <summary>
        /// Two columns with a 20-pixel gap and 10 more pixels of margin share the width; for 285
        /// this is (285 - 30) / 2 = 127 in integer division.
        /// </summary>
        private int ColumnWidth
        {
            get
            {
                return (this.Width - 20 - 10) / 2;
            }
        }

        /// <summary>
        /// Fixed 5-pixel left margin for the left column.
        /// </summary>
        private int LeftColumnX
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Starts after the left column and the 20-pixel gap; for 285 this is 5 + 127 + 20 = 152.
        /// </summary>
        private int RightColumnX
        {
            get
            {
                return 5 + this.ColumnWidth + 20;
            }
        }

        /// <summary>
        /// Applies a left edge and width, mirroring the left edge across the parent in Arabic mode.
        /// Example: parent width 285, left 5 and width 127 become left 285 - 5 - 127 = 153. In
        /// Arabic mode a control with no parent is left untouched.
        /// </summary>
        private void Set_XLocation_Width(System.Windows.Forms.Control cntrl, int left, int width)
        {
            if (global::Common.GlobalFlags.IsArabic)
            {
                if (cntrl.Parent != null)
                {
                    left = cntrl.Parent.Width - left - width;
                }
                else
                {
                    return;
                }
            }

            cntrl.Left = left;
            cntrl.Width = width;
        }

        /// <summary>
        /// Builds the keyboard tab sequence: the visible sub-panel's controls first, then the
        /// take-profit check box, its numeric box when visible and enabled, the stop-loss check
        /// box, and its numeric box on the same terms. Routing and expiration controls are not
        /// included.
        /// </summary>
        public List<System.Windows.Forms.Control> GetCurrentControlsByOrder()
        {
            var result = new List<System.Windows.Forms.Control>();

            if (this.pnlMarketOrder.Visible)
            {
                result.AddRange(this.pnlMarketOrder.GetCurrentControlsByOrder());
            }

            if (this.pnlLimitOrder.Visible)
            {
                result.AddRange(this.pnlLimitOrder.GetCurrentControlsByOrder());
            }

            if (this.pnlStopOrder.Visible)
            {
                result.AddRange(this.pnlStopOrder.GetCurrentControlsByOrder());
            }

            if (this.chkTakeProfitPrice.Visible)
            {
                result.Add(this.chkTakeProfitPrice);
            }

            if (this.numTakeProfitPrice.Visible && this.numTakeProfitPrice.Enabled)
            {
                result.Add(this.numTakeProfitPrice);
            }

            if (this.chkStopLossPrice.Visible)
            {
                result.Add(this.chkStopLossPrice);
            }

            if (this.numStopLossPrice.Visible && this.numStopLossPrice.Enabled)
            {
                result.Add(this.numStopLossPrice);
            }

            return result;
        }

        #endregion

        #region Overriden Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base Panel handles the rest of
            // disposal.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.Size = new System.Drawing.Size(285, 600);
        }

        #endregion
    }
}
