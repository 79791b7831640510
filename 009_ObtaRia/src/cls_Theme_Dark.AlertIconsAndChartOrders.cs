/*
 * Stores images and colors for alert icons, chart trade-order markers, moving-average lines, a
 * track bar, two TaltaLor images and paper-trading screens. Every member overrides a cls_Theme
 * property, so code holding a cls_Theme reference to a cls_Theme_Dark instance gets these values.
 * Each getter returns one backing field, and each setter writes that same field, with no checks,
 * events or derived values, so a read returns whatever was last assigned. No member reads another
 * member, so the properties can be set in any order and none needs another to be set first.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region Members

        /// <summary>
        /// Image is a reference type, so the setter stores the caller's object itself, not a copy;
        /// disposing that Image elsewhere also affects what this property returns. A null
        /// assignment is accepted and then returned as null.
        /// </summary>
        public override Image ChartAlert_16 { get { return chartAlert16Icon; } set { chartAlert16Icon = value; } }
        public override Image ChartAlert_12 { get { return chartAlert12Icon; } set { chartAlert12Icon = value; } }
        /// <summary>
        /// The _24, _16 and _12 variants each have their own field, and no getter falls back to a
        /// sibling, so setting TrendAlert_16 leaves TrendAlert_24 and TrendAlert_12 unchanged.
        /// ChartAlert only has _16 and _12 here.
        /// </summary>
        public override Image TrendAlert_24 { get { return trendAlert24Icon; } set { trendAlert24Icon = value; } }
        public override Image TrendAlert_16 { get { return trendAlert16Icon; } set { trendAlert16Icon = value; } }
        public override Image TrendAlert_12 { get { return trendAlert12Icon; } set { trendAlert12Icon = value; } }
        public override Image TrendAlertAchieved { get { return trendAlertAchievedIcon; } set { trendAlertAchievedIcon = value; } }
        /// <summary>
        /// AlertWatch and AlertCenter each have only a _24 and a _16 variant. As above, each is
        /// stored separately and never derived from the other.
        /// </summary>
        public override Image AlertWatch_24 { get { return alertWatch24Icon; } set { alertWatch24Icon = value; } }
        public override Image AlertWatch_16 { get { return alertWatch16Icon; } set { alertWatch16Icon = value; } }
        public override Image AlertCenter_24 { get { return alertCenter24Icon; } set { alertCenter24Icon = value; } }
        public override Image AlertCenter_16 { get { return alertCenter16Icon; } set { alertCenter16Icon = value; } }
        /// <summary>
        /// The four alert-state icons (achieved, active, expired, paused) are stored independently.
        /// Code that picks an icon by alert state must read the matching property itself; nothing
        /// here maps a state to an image.
        /// </summary>
        public override Image AlertAchievedIcon { get { return alertAchievedIcon; } set { alertAchievedIcon = value; } }
        public override Image AlertActiveIcon { get { return alertActiveIcon; } set { alertActiveIcon = value; } }
        public override Image AlertExpiredIcon { get { return alertExpiredIcon; } set { alertExpiredIcon = value; } }
        public override Image AlertPausedIcon { get { return alertPausedIcon; } set { alertPausedIcon = value; } }
        /// <summary>
        /// The two AlertCenterTab images use field names without the underscore that the property
        /// names have. Each property still maps one to one to its own field.
        /// </summary>
        public override Image AlertCenterTab_AlertHistory { get { return alertCenterTabAlertHistory; } set { alertCenterTabAlertHistory = value; } }
        public override Image AlertCenterTab_ViewInChart { get { return alertCenterTabViewInChart; } set { alertCenterTabViewInChart = value; } }
        public override Image ChartContainsAlertsIcon { get { return chartContainsAlertsIcon; } set { chartContainsAlertsIcon = value; } }
        /// <summary>
        /// The chart alerts button has an Idle and a Hover value for each of back, border and text
        /// color. Color is a struct, so each setter copies the value, and later changes to the
        /// caller's variable do not reach the stored color.
        /// </summary>
        public override Color Chart_Alerts_Button_BackColor_Idle { get { return chartAlertsButtonBackColorIdle; } set { chartAlertsButtonBackColorIdle = value; } }
        public override Color Chart_Alerts_Button_BackColor_Hover { get { return chartAlertsButtonBackColorHover; } set { chartAlertsButtonBackColorHover = value; } }
        public override Color Chart_Alerts_Button_BorderColor_Idle { get { return chartAlertsButtonBorderColorIdle; } set { chartAlertsButtonBorderColorIdle = value; } }
        /// <summary>
        /// Changing only the Idle border color leaves the Hover border color as it was. A caller
        /// that wants both states to match must set both.
        /// </summary>
        public override Color Chart_Alerts_Button_BorderColor_Hover { get { return chartAlertsButtonBorderColorHover; } set { chartAlertsButtonBorderColorHover = value; } }
        public override Color Chart_Alerts_Button_TextColor_Idle { get { return chartAlertsButtonTextColorIdle; } set { chartAlertsButtonTextColorIdle = value; } }
        public override Color Chart_Alerts_Button_TextColor_Hover { get { return chartAlertsButtonTextColorHover; } set { chartAlertsButtonTextColorHover = value; } }

        /// <summary>
        /// TrackBarColor and HandleImage are separate values with no link between them. Setting one
        /// never resizes, recolors or replaces the other.
        /// </summary>
        public override Color TrackBarColor { get { return trackBarColor; } set { trackBarColor = value; } }
        public override Image HandleImage { get { return handleImage; } set { handleImage = value; } }
        /// <summary>
        /// SimpleMovingAverageDefault sits among the numbered entries but has its own field. No
        /// getter here uses it in place of an unset numbered color, or the reverse.
        /// </summary>
        public override Color SimpleMovingAverage_10 { get { return simpleMovingAverage10Color; } set { simpleMovingAverage10Color = value; } }
        public override Color SimpleMovingAverageDefault { get { return simpleMovingAverageDefaultColor; } set { simpleMovingAverageDefaultColor = value; } }
        /// <summary>
        /// The numbered SimpleMovingAverage colors (_10, _20, _35, _50, _100, _200) are six
        /// independent fields. A lookup keyed by that suffix has to happen in the caller, since
        /// this class exposes only fixed properties.
        /// </summary>
        public override Color SimpleMovingAverage_20 { get { return simpleMovingAverage20Color; } set { simpleMovingAverage20Color = value; } }
        public override Color SimpleMovingAverage_35 { get { return simpleMovingAverage35Color; } set { simpleMovingAverage35Color = value; } }
        public override Color SimpleMovingAverage_50 { get { return simpleMovingAverage50Color; } set { simpleMovingAverage50Color = value; } }
        public override Color SimpleMovingAverage_100 { get { return simpleMovingAverage100Color; } set { simpleMovingAverage100Color = value; } }
        public override Color SimpleMovingAverage_200 { get { return simpleMovingAverage200Color; } set { simpleMovingAverage200Color = value; } }
        /// <summary>
        /// The ExponentialMovingAverage set mirrors the simple set with the same six suffixes plus
        /// its own Default. It shares no fields with the simple set, so changing
        /// SimpleMovingAverage_20 leaves ExponentialMovingAverage_20 as it was.
        /// </summary>
        public override Color ExponentialMovingAverage_10 { get { return exponentialMovingAverage10Color; } set { exponentialMovingAverage10Color = value; } }
        public override Color ExponentialMovingAverageDefault { get { return exponentialMovingAverageDefaultColor; } set { exponentialMovingAverageDefaultColor = value; } }
        public override Color ExponentialMovingAverage_20 { get { return exponentialMovingAverage20Color; } set { exponentialMovingAverage20Color = value; } }
        public override Color ExponentialMovingAverage_35 { get { return exponentialMovingAverage35Color; } set { exponentialMovingAverage35Color = value; } }
        public override Color ExponentialMovingAverage_50 { get { return exponentialMovingAverage50Color; } set { exponentialMovingAverage50Color = value; } }
        public override Color ExponentialMovingAverage_100 { get { return exponentialMovingAverage100Color; } set { exponentialMovingAverage100Color = value; } }
        public override Color ExponentialMovingAverage_200 { get { return exponentialMovingAverage200Color; } set { exponentialMovingAverage200Color = value; } }
        /// <summary>
        /// ConditionDisabledForeColor is a single color with no enabled counterpart among these
        /// members.
        /// </summary>
        public override Color ConditionDisabledForeColor { get { return conditionDisabledForeColor; } set { conditionDisabledForeColor = value; } }

        /// <summary>
        /// Both TaltaLor images are stored by reference, like the other Image properties. Replacing
        /// one does not dispose the previous object, so the old Image stays alive as long as
        /// something else still refers to it.
        /// </summary>
        public override Image TaltaLor_SplashImage { get { return taltaLorSplashImage; } set { taltaLorSplashImage = value; } }
        public override Image TaltaLor_LongLogo { get { return taltaLorLongLogo; } set { taltaLorLongLogo = value; } }

        /// <summary>
        /// The chart-order tooltip has only a fore color and a border color here, with no back
        /// color member.
        /// </summary>
        public override Color ChartOrder_ToolTip_ForeColor { get { return chartOrderToolTipForeColor; } set { chartOrderToolTipForeColor = value; } }
        public override Color ChartOrder_ToolTip_BorderColor { get { return chartOrderToolTipBorderColor; } set { chartOrderToolTipBorderColor = value; } }
        /// <summary>
        /// The Position group has seven colors: back, border, text, quantity back, quantity text,
        /// and a price-up and price-down pair. Each of the other order groups below has five,
        /// without the price pair.
        /// </summary>
        public override Color ChartOrder_PositionBackColor { get { return chartOrderPositionBackColor; } set { chartOrderPositionBackColor = value; } }
        public override Color ChartOrder_PositionBorderColor { get { return chartOrderPositionBorderColor; } set { chartOrderPositionBorderColor = value; } }
        public override Color ChartOrder_PositionTextColor { get { return chartOrderPositionTextColor; } set { chartOrderPositionTextColor = value; } }
        public override Color ChartOrder_PositionQuantityBackColor { get { return chartOrderPositionQuantityBackColor; } set { chartOrderPositionQuantityBackColor = value; } }
        public override Color ChartOrder_PositionQuantityTextColor { get { return chartOrderPositionQuantityTextColor; } set { chartOrderPositionQuantityTextColor = value; } }
        /// <summary>
        /// PriceUp and PriceDown are two separate fields. The choice between them for a given price
        /// move is left to the caller.
        /// </summary>
        public override Color ChartOrder_PositionPriceUpColor { get { return chartOrderPositionPriceUpColor; } set { chartOrderPositionPriceUpColor = value; } }
        public override Color ChartOrder_PositionPriceDownColor { get { return chartOrderPositionPriceDownColor; } set { chartOrderPositionPriceDownColor = value; } }
        /// <summary>
        /// StopLoss follows the five-color pattern: back, border, text, quantity back, quantity
        /// text. The quantity colors are stored apart from the main back and text colors, so a
        /// quantity area can differ from the rest of the marker.
        /// </summary>
        public override Color ChartOrder_StopLossBackColor { get { return chartOrderStopLossBackColor; } set { chartOrderStopLossBackColor = value; } }
        public override Color ChartOrder_StopLossBorderColor { get { return chartOrderStopLossBorderColor; } set { chartOrderStopLossBorderColor = value; } }
        public override Color ChartOrder_StopLossTextColor { get { return chartOrderStopLossTextColor; } set { chartOrderStopLossTextColor = value; } }
        public override Color ChartOrder_StopLossQuantityBackColor { get { return chartOrderStopLossQuantityBackColor; } set { chartOrderStopLossQuantityBackColor = value; } }
        public override Color ChartOrder_StopLossQuantityTextColor { get { return chartOrderStopLossQuantityTextColor; } set { chartOrderStopLossQuantityTextColor = value; } }
        /// <summary>
        /// TakeProfit uses the same five-color layout as StopLoss, with its own fields. Editing one
        /// group never changes another.
        /// </summary>
        public override Color ChartOrder_TakeProfitBackColor { get { return chartOrderTakeProfitBackColor; } set { chartOrderTakeProfitBackColor = value; } }
        public override Color ChartOrder_TakeProfitBorderColor { get { return chartOrderTakeProfitBorderColor; } set { chartOrderTakeProfitBorderColor = value; } }
        public override Color ChartOrder_TakeProfitTextColor { get { return chartOrderTakeProfitTextColor; } set { chartOrderTakeProfitTextColor = value; } }
        public override Color ChartOrder_TakeProfitQuantityBackColor { get { return chartOrderTakeProfitQuantityBackColor; } set { chartOrderTakeProfitQuantityBackColor = value; } }
        public override Color ChartOrder_TakeProfitQuantityTextColor { get { return chartOrderTakeProfitQuantityTextColor; } set { chartOrderTakeProfitQuantityTextColor = value; } }
        /// <summary>
        /// StopOrder also has five fields of its own, so a stop order can be styled apart from the
        /// stop-loss group above.
        /// </summary>
        public override Color ChartOrder_StopOrderBackColor { get { return chartOrderStopOrderBackColor; } set { chartOrderStopOrderBackColor = value; } }
        public override Color ChartOrder_StopOrderBorderColor { get { return chartOrderStopOrderBorderColor; } set { chartOrderStopOrderBorderColor = value; } }
        public override Color ChartOrder_StopOrderTextColor { get { return chartOrderStopOrderTextColor; } set { chartOrderStopOrderTextColor = value; } }
        public override Color ChartOrder_StopOrderQuantityBackColor { get { return chartOrderStopOrderQuantityBackColor; } set { chartOrderStopOrderQuantityBackColor = value; } }
        public override Color ChartOrder_StopOrderQuantityTextColor { get { return chartOrderStopOrderQuantityTextColor; } set { chartOrderStopOrderQuantityTextColor = value; } }
        /// <summary>
        /// BuyOrder and SellOrder each have the full five-color set. A caller choosing colors by
        /// order side reads one group or the other.
        /// </summary>
        public override Color ChartOrder_BuyOrderBackColor { get { return chartOrderBuyOrderBackColor; } set { chartOrderBuyOrderBackColor = value; } }
        public override Color ChartOrder_BuyOrderBorderColor { get { return chartOrderBuyOrderBorderColor; } set { chartOrderBuyOrderBorderColor = value; } }
        public override Color ChartOrder_BuyOrderTextColor { get { return chartOrderBuyOrderTextColor; } set { chartOrderBuyOrderTextColor = value; } }
        public override Color ChartOrder_BuyOrderQuantityBackColor { get { return chartOrderBuyOrderQuantityBackColor; } set { chartOrderBuyOrderQuantityBackColor = value; } }
        public override Color ChartOrder_BuyOrderQuantityTextColor { get { return chartOrderBuyOrderQuantityTextColor; } set { chartOrderBuyOrderQuantityTextColor = value; } }
        public override Color ChartOrder_SellOrderBackColor { get { return chartOrderSellOrderBackColor; } set { chartOrderSellOrderBackColor = value; } }
        public override Color ChartOrder_SellOrderBorderColor { get { return chartOrderSellOrderBorderColor; } set { chartOrderSellOrderBorderColor = value; } }
        public override Color ChartOrder_SellOrderTextColor { get { return chartOrderSellOrderTextColor; } set { chartOrderSellOrderTextColor = value; } }
        public override Color ChartOrder_SellOrderQuantityBackColor { get { return chartOrderSellOrderQuantityBackColor; } set { chartOrderSellOrderQuantityBackColor = value; } }
        public override Color ChartOrder_SellOrderQuantityTextColor { get { return chartOrderSellOrderQuantityTextColor; } set { chartOrderSellOrderQuantityTextColor = value; } }
        /// <summary>
        /// ChartOrder_Reverse_Icon is the only Image among the chart-order members. All the other
        /// chart-order members are Color values.
        /// </summary>
        public override Image ChartOrder_Reverse_Icon { get { return chartOrderReverseIcon; } set { chartOrderReverseIcon = value; } }

        /// <summary>
        /// PlusSignImage and PaperTradingImage are plain image slots. Like every setter here, they
        /// accept null.
        /// </summary>
        public override Image PlusSignImage { get { return plusSignImage; } set { plusSignImage = value; } }
        public override Image PaperTradingImage { get { return paperTradingImage; } set { paperTradingImage = value; } }
        /// <summary>
        /// The small up, down and equal paper-trading images are three separate fields (Small_Equal
        /// is further down). No getter chooses among them, so a caller must pick the one that
        /// matches its comparison.
        /// </summary>
        public override Image PaperTrading_Small_Arrow_Up { get { return paperTradingSmallArrowUp; } set { paperTradingSmallArrowUp = value; } }
        public override Image PaperTrading_Small_Arrow_Down { get { return paperTradingSmallArrowDown; } set { paperTradingSmallArrowDown = value; } }
        public override Image PaperTrading_Calendar { get { return paperTradingCalendar; } set { paperTradingCalendar = value; } }
        public override Image PaperTrading_Close { get { return paperTradingClose; } set { paperTradingClose = value; } }
        public override Image PaperTrading_Connect { get { return paperTradingConnect; } set { paperTradingConnect = value; } }
        public override Image PaperTrading_Disconnect { get { return paperTradingDisconnect; } set { paperTradingDisconnect = value; } }
        /// <summary>
        /// The main-menu icon has a normal and a MouseEnter image. A hover effect has to swap
        /// between these two properties itself, since nothing here tracks mouse state.
        /// </summary>
        public override Image PaperTrading_MainMenu_Icon { get { return paperTradingMainMenuIcon; } set { paperTradingMainMenuIcon = value; } }
        public override Image PaperTrading_MainMenu_Icon_MouseEnter { get { return paperTradingMainMenuIconMouseEnter; } set { paperTradingMainMenuIconMouseEnter = value; } }
        public override Image PaperTrading_MainMenu_Orders { get { return paperTradingMainMenuOrders; } set { paperTradingMainMenuOrders = value; } }
        public override Image PaperTrading_MainMenu_Portfolio { get { return paperTradingMainMenuPortfolio; } set { paperTradingMainMenuPortfolio = value; } }
        public override Image PaperTrading_Portfolio { get { return paperTradingPortfolio; } set { paperTradingPortfolio = value; } }
        public override Image PaperTrading_Trade_Buy { get { return paperTradingTradeBuy; } set { paperTradingTradeBuy = value; } }
        public override Image PaperTrading_Trade_Sell { get { return paperTradingTradeSell; } set { paperTradingTradeSell = value; } }
        public override Image PaperTrading_Trade_Stop { get { return paperTradingTradeStop; } set { paperTradingTradeStop = value; } }
        public override Image PaperTrading_Trade { get { return paperTradingTrade; } set { paperTradingTrade = value; } }
        public override Image PaperTrading_Order_Details { get { return paperTradingOrderDetails; } set { paperTradingOrderDetails = value; } }
        /// <summary>
        /// Checked and Checked_MouseEnter form a second pair, apart from the unchecked pair above.
        /// A menu entry that can be both checked and hovered needs all four images set to avoid
        /// null reads.
        /// </summary>
        public override Image PaperTrading_MainMenu_Checked { get { return paperTradingMainMenuChecked; } set { paperTradingMainMenuChecked = value; } }
        public override Image PaperTrading_MainMenu_Checked_MouseEnter { get { return paperTradingMainMenuCheckedMouseEnter; } set { paperTradingMainMenuCheckedMouseEnter = value; } }
        public override Image PaperTrading_Small_Equal { get { return paperTradingSmallEqual; } set { paperTradingSmallEqual = value; } }

        /// <summary>
        /// The floating buy/sell panel has three whole-panel colors (back, border, dots) stored
        /// apart from the Buy, Sell and Symbol colors that follow.
        /// </summary>
        public override Color PaperTrading_FloatingBuySell_BackColor { get { return paperTradingFloatingBuySellBackColor; } set { paperTradingFloatingBuySellBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_BorderColor { get { return paperTradingFloatingBuySellBorderColor; } set { paperTradingFloatingBuySellBorderColor = value; } }
        public override Color PaperTrading_FloatingBuySell_DotsColor { get { return paperTradingFloatingBuySellDotsColor; } set { paperTradingFloatingBuySellDotsColor = value; } }
        /// <summary>
        /// Buy has five colors: back, highlight back, highlight font, text and value. The Sell
        /// group below has the same five, so both sides can be styled symmetrically or differently.
        /// </summary>
        public override Color PaperTrading_FloatingBuySell_Buy_BackColor { get { return paperTradingFloatingBuySellBuyBackColor; } set { paperTradingFloatingBuySellBuyBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_HighlightBackColor { get { return paperTradingFloatingBuySellBuyHighlightBackColor; } set { paperTradingFloatingBuySellBuyHighlightBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_HighlightFontColor { get { return paperTradingFloatingBuySellBuyHighlightFontColor; } set { paperTradingFloatingBuySellBuyHighlightFontColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_TextColor { get { return paperTradingFloatingBuySellBuyTextColor; } set { paperTradingFloatingBuySellBuyTextColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_ValueColor { get { return paperTradingFloatingBuySellBuyValueColor; } set { paperTradingFloatingBuySellBuyValueColor = value; } }
        /// <summary>
        /// Sell colors are independent of the Buy colors. Giving both sides the same look means
        /// assigning both groups.
        /// </summary>
        public override Color PaperTrading_FloatingBuySell_Sell_BackColor { get { return paperTradingFloatingBuySellSellBackColor; } set { paperTradingFloatingBuySellSellBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Sell_HighlightBackColor { get { return paperTradingFloatingBuySellSellHighlightBackColor; } set { paperTradingFloatingBuySellSellHighlightBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Sell_HighlightFontColor { get { return paperTradingFloatingBuySellSellHighlightFontColor; } set { paperTradingFloatingBuySellSellHighlightFontColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Sell_TextColor { get { return paperTradingFloatingBuySellSellTextColor; } set { paperTradingFloatingBuySellSellTextColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Sell_ValueColor { get { return paperTradingFloatingBuySellSellValueColor; } set { paperTradingFloatingBuySellSellValueColor = value; } }
        /// <summary>
        /// Symbol has only a text color and a value color, with no back or highlight colors of its
        /// own.
        /// </summary>
        public override Color PaperTrading_FloatingBuySell_Symbol_TextColor { get { return paperTradingFloatingBuySellSymbolTextColor; } set { paperTradingFloatingBuySellSymbolTextColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Symbol_ValueColor { get { return paperTradingFloatingBuySellSymbolValueColor; } set { paperTradingFloatingBuySellSymbolValueColor = value; } }
        /// <summary>
        /// PaperTrading_OrderDetails_Label_ForeColor stores to
        /// paperTradingOrderDetailsLabelForeColor, a different field from the one used by
        /// PaperTrading_OrderDetails_LabelForeColor below. Setting one of the two does not change
        /// the other.
        /// </summary>
        public override Color PaperTrading_OrderDetails_Label_ForeColor { get { return paperTradingOrderDetailsLabelForeColor; } set { paperTradingOrderDetailsLabelForeColor = value; } }
        public override Color PaperTrading_OrderDetails_Rejected_ForeColor { get { return paperTradingOrderDetailsRejectedForeColor; } set { paperTradingOrderDetailsRejectedForeColor = value; } }
        /// <summary>
        /// PaperTrading_OrderDetails_LabelForeColor reads and writes
        /// paperTradingOrderDetailsLabelColor, not the field used by the underscored
        /// Label_ForeColor property above. Each of the two needs its own assignment.
        /// </summary>
        public override Color PaperTrading_OrderDetails_LabelForeColor { get { return paperTradingOrderDetailsLabelColor; } set { paperTradingOrderDetailsLabelColor = value; } }
        /// <summary>
        /// The buy-and-sell form back color is a single stored value, separate from the floating
        /// panel's back color at the start of this group.
        /// </summary>
        public override Color PaperTrading_BuyAndSell_Form_BackColor { get { return paperTradingBuyAndSellFormBackColor; } set { paperTradingBuyAndSellFormBackColor = value; } }

        #endregion
    }
}
