/*
 * Supplies the light theme's colors and images for alerts, chart alert buttons, the track bar,
 * moving-average lines, chart order labels and paper-trading controls by overriding the matching
 * members of cls_Theme. Every member here is the same read/write pass-through: the getter returns
 * one private field and the setter stores the given value in that field unchanged, with no
 * validation, no change event and no link to any other member. Code holding a cls_Theme reference
 * to a cls_Theme_Light instance reads these values through virtual dispatch. Assigning a new value
 * affects only later reads, so anything already drawn keeps the old look until its owner reads the
 * property again.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        #region -- alerts colors

        /// <summary>
        /// Each alert kind has its own text color, and the five are independent fields, so changing
        /// one kind's color never alters another's. Color is a value type, so the setter stores a
        /// copy of the struct and later reads return exactly what was last assigned.
        /// </summary>
        public override Color NormalAlertTextColor { get { return normalAlertTextColor; } set { normalAlertTextColor = value; } }
        public override Color FilterAlertTextColor { get { return filterAlertTextColor; } set { filterAlertTextColor = value; } }
        public override Color ChartAlertTextColor { get { return chartAlertTextColor; } set { chartAlertTextColor = value; } }
        public override Color TrendAlertTextColor { get { return trendAlertTextColor; } set { trendAlertTextColor = value; } }
        public override Color SmartAlertTextColor { get { return smartAlertTextColor; } set { smartAlertTextColor = value; } }

        /// <summary>
        /// The 24, 16 and 12 suffixes name three separate image fields for one alert kind; nothing
        /// here scales or derives one size from another. Replacing NormalAlert_24, for example,
        /// leaves NormalAlert_16 and NormalAlert_12 pointing at their previous images.
        /// </summary>
        public override Image NormalAlert_24 { get { return normalAlert24; } set { normalAlert24 = value; } }
        public override Image NormalAlert_16 { get { return normalAlert16; } set { normalAlert16 = value; } }
        public override Image NormalAlert_12 { get { return normalAlert12; } set { normalAlert12 = value; } }

        /// <summary>
        /// The filter alert images follow the same three-field pattern as the normal alert images,
        /// and each size must be assigned on its own.
        /// </summary>
        public override Image FilterAlert_24 { get { return filterAlert24; } set { filterAlert24 = value; } }
        public override Image FilterAlert_16 { get { return filterAlert16; } set { filterAlert16 = value; } }
        public override Image FilterAlert_12 { get { return filterAlert12; } set { filterAlert12 = value; } }

        /// <summary>
        /// The chart alert images also keep three independent sizes; a caller that wants a
        /// consistent look after a change has to set all three.
        /// </summary>
        public override Image ChartAlert_24 { get { return chartAlert24; } set { chartAlert24 = value; } }
        public override Image ChartAlert_16 { get { return chartAlert16; } set { chartAlert16 = value; } }
        public override Image ChartAlert_12 { get { return chartAlert12; } set { chartAlert12 = value; } }

        /// <summary>
        /// The trend alert images keep the same three sizes, and each is stored as its own field.
        /// </summary>
        public override Image TrendAlert_24 { get { return trendAlert24; } set { trendAlert24 = value; } }
        public override Image TrendAlert_16 { get { return trendAlert16; } set { trendAlert16 = value; } }
        public override Image TrendAlert_12 { get { return trendAlert12; } set { trendAlert12 = value; } }

        /// <summary>
        /// TrendAlertAchieved has a single field and no size variants, so every reader gets the
        /// same image whatever size it draws at.
        /// </summary>
        public override Image TrendAlertAchieved { get { return trendAlertAchieved; } set { trendAlertAchieved = value; } }

        /// <summary>
        /// AlertWatch and AlertCenter each offer only 24 and 16 sizes; there is no 12 member for
        /// them in this class.
        /// </summary>
        public override Image AlertWatch_24 { get { return alertWatch24; } set { alertWatch24 = value; } }
        public override Image AlertWatch_16 { get { return alertWatch16; } set { alertWatch16 = value; } }

        /// <summary>
        /// The setter stores the Image reference itself rather than a copy, so the theme and
        /// whoever supplied the image share one object; disposing it elsewhere leaves this property
        /// returning a disposed image.
        /// </summary>
        public override Image AlertCenter_24 { get { return alertCenter24; } set { alertCenter24 = value; } }
        public override Image AlertCenter_16 { get { return alertCenter16; } set { alertCenter16 = value; } }

        /// <summary>
        /// The four status icons (achieved, active, expired, paused) are separate fields, so the
        /// theme has no mapping from a status value to an icon; choosing the icon for a status is
        /// left to the code that reads these properties.
        /// </summary>
        public override Image AlertAchievedIcon { get { return alertAchievedIcon; } set { alertAchievedIcon = value; } }
        public override Image AlertActiveIcon { get { return alertActiveIcon; } set { alertActiveIcon = value; } }
        public override Image AlertExpiredIcon { get { return alertExpiredIcon; } set { alertExpiredIcon = value; } }
        public override Image AlertPausedIcon { get { return alertPausedIcon; } set { alertPausedIcon = value; } }

        /// <summary>
        /// These two images are stored like every other image member, as a plain reference with no
        /// size variants.
        /// </summary>
        public override Image AlertCenterTab_AlertHistory { get { return alertCenterTabAlertHistory; } set { alertCenterTabAlertHistory = value; } }
        public override Image AlertCenterTab_ViewInChart { get { return alertCenterTabViewInChart; } set { alertCenterTabViewInChart = value; } }



        #endregion

        #region -- Chart Alerts

        /// <summary>
        /// A single image with no size variants, stored and returned as the same reference.
        /// </summary>
        public override Image ChartContainsAlertsIcon { get { return chartContainsAlertsIcon; } set { chartContainsAlertsIcon = value; } }

        /// <summary>
        /// Idle and hover back colors are two independent values, and nothing here switches between
        /// them. The reader picks one by its own mouse state, so both must be set for a complete
        /// hover effect.
        /// </summary>
        public override Color Chart_Alerts_Button_BackColor_Idle { get { return chartAlertsButtonBackColorIdle; } set { chartAlertsButtonBackColorIdle = value; } }
        public override Color Chart_Alerts_Button_BackColor_Hover { get { return chartAlertsButtonBackColorHover; } set { chartAlertsButtonBackColorHover = value; } }

        /// <summary>
        /// The border colors follow the same idle/hover split as the back colors, and each is
        /// stored on its own.
        /// </summary>
        public override Color Chart_Alerts_Button_BorderColor_Idle { get { return chartAlertsButtonBorderColorIdle; } set { chartAlertsButtonBorderColorIdle = value; } }
        public override Color Chart_Alerts_Button_BorderColor_Hover { get { return chartAlertsButtonBorderColorHover; } set { chartAlertsButtonBorderColorHover = value; } }

        /// <summary>
        /// Text colors complete the idle/hover triple of back, border and text for the chart alerts
        /// button, giving six colors in all.
        /// </summary>
        public override Color Chart_Alerts_Button_TextColor_Idle { get { return chartAlertsButtonTextColorIdle; } set { chartAlertsButtonTextColorIdle = value; } }
        public override Color Chart_Alerts_Button_TextColor_Hover { get { return chartAlertsButtonTextColorHover; } set { chartAlertsButtonTextColorHover = value; } }

        #endregion

        /// <summary>
        /// TrackBarColor and HandleImage are separate members, so changing the bar color does not
        /// recolor the handle image; the handle keeps whatever pixels its Image holds.
        /// </summary>
        public override Color TrackBarColor { get { return trackBarColor; } set { trackBarColor = value; } }
        /// <summary>
        /// Stored by reference like the other images, so the same Image object is shared with the
        /// caller that assigned it.
        /// </summary>
        public override Image HandleImage { get { return handleImage; } set { handleImage = value; } }

        #region -- moving averages

        /// <summary>
        /// Each simple moving average period listed (10, 20, 35, 50, 100, 200) has its own color
        /// field. Nothing in this class maps an arbitrary period to one of them, so choosing a
        /// color for a period, or falling back, happens in the code that reads these properties.
        /// </summary>
        public override Color SimpleMovingAverage_10 { get { return simpleMovingAverage10; } set { simpleMovingAverage10 = value; } }
        /// <summary>
        /// SimpleMovingAverageDefault is its own field and is not derived from any of the
        /// period-specific colors, so changing SimpleMovingAverage_20, for example, leaves it
        /// untouched.
        /// </summary>
        public override Color SimpleMovingAverageDefault { get { return simpleMovingAverageDefault; } set { simpleMovingAverageDefault = value; } }
        public override Color SimpleMovingAverage_20 { get { return simpleMovingAverage20; } set { simpleMovingAverage20 = value; } }
        public override Color SimpleMovingAverage_35 { get { return simpleMovingAverage35; } set { simpleMovingAverage35 = value; } }
        public override Color SimpleMovingAverage_50 { get { return simpleMovingAverage50; } set { simpleMovingAverage50 = value; } }
        public override Color SimpleMovingAverage_100 { get { return simpleMovingAverage100; } set { simpleMovingAverage100 = value; } }
        public override Color SimpleMovingAverage_200 { get { return simpleMovingAverage200; } set { simpleMovingAverage200 = value; } }

        /// <summary>
        /// The exponential moving average colors mirror the simple ones period by period, but they
        /// are separate fields, so an EMA and an SMA of the same period can differ.
        /// </summary>
        public override Color ExponentialMovingAverage_10 { get { return exponentialMovingAverage10; } set { exponentialMovingAverage10 = value; } }
        /// <summary>
        /// Like the simple default, the exponential default stands alone and takes no value from
        /// any period color.
        /// </summary>
        public override Color ExponentialMovingAverageDefault { get { return exponentialMovingAverageDefault; } set { exponentialMovingAverageDefault = value; } }
        public override Color ExponentialMovingAverage_20 { get { return exponentialMovingAverage20; } set { exponentialMovingAverage20 = value; } }
        public override Color ExponentialMovingAverage_35 { get { return exponentialMovingAverage35; } set { exponentialMovingAverage35 = value; } }
        public override Color ExponentialMovingAverage_50 { get { return exponentialMovingAverage50; } set { exponentialMovingAverage50 = value; } }
        public override Color ExponentialMovingAverage_100 { get { return exponentialMovingAverage100; } set { exponentialMovingAverage100 = value; } }
        public override Color ExponentialMovingAverage_200 { get { return exponentialMovingAverage200; } set { exponentialMovingAverage200 = value; } }

        #endregion

        /// <summary>
        /// A single fore color; no matching enabled color is defined in this class.
        /// </summary>
        public override Color ConditionDisabledForeColor { get { return conditionDisabledForeColor; } set { conditionDisabledForeColor = value; } }
        /// <summary>
        /// Both images here are stored by reference and returned as assigned, with no size
        /// variants.
        /// </summary>
        public override Image TaltaLor_SplashImage { get { return taltaLorSplashImage; } set { taltaLorSplashImage = value; } }

        public override Image TaltaLor_LongLogo { get { return taltaLorLongLogo; } set { taltaLorLongLogo = value; } }

        /// <summary>
        /// The tooltip has only fore and border colors in this class; no tooltip back color member
        /// is defined here.
        /// </summary>
        public override Color ChartOrder_ToolTip_ForeColor { get { return chartOrderToolTipForeColor; } set { chartOrderToolTipForeColor = value; } }
        public override Color ChartOrder_ToolTip_BorderColor { get { return chartOrderToolTipBorderColor; } set { chartOrderToolTipBorderColor = value; } }

        /// <summary>
        /// The position label has seven colors: the back, border, text, quantity back and quantity
        /// text set shared by every order kind below, plus separate price up and price down colors.
        /// </summary>
        public override Color ChartOrder_PositionBackColor { get { return chartOrderPositionBackColor; } set { chartOrderPositionBackColor = value; } }
        public override Color ChartOrder_PositionBorderColor { get { return chartOrderPositionBorderColor; } set { chartOrderPositionBorderColor = value; } }
        public override Color ChartOrder_PositionTextColor { get { return chartOrderPositionTextColor; } set { chartOrderPositionTextColor = value; } }
        public override Color ChartOrder_PositionQuantityBackColor { get { return chartOrderPositionQuantityBackColor; } set { chartOrderPositionQuantityBackColor = value; } }
        public override Color ChartOrder_PositionQuantityTextColor { get { return chartOrderPositionQuantityTextColor; } set { chartOrderPositionQuantityTextColor = value; } }
        /// <summary>
        /// PriceUp and PriceDown are two plain fields; the theme does not compare prices, so
        /// deciding which one applies is left to the reader of these properties.
        /// </summary>
        public override Color ChartOrder_PositionPriceUpColor { get { return chartOrderPositionPriceUpColor; } set { chartOrderPositionPriceUpColor = value; } }
        public override Color ChartOrder_PositionPriceDownColor { get { return chartOrderPositionPriceDownColor; } set { chartOrderPositionPriceDownColor = value; } }

        /// <summary>
        /// Stop loss, take profit, stop order, buy order and sell order each carry the same five
        /// colors (back, border, text, quantity back, quantity text), and every one is an
        /// independent field.
        /// </summary>
        public override Color ChartOrder_StopLossBackColor { get { return chartOrderStopLossBackColor; } set { chartOrderStopLossBackColor = value; } }
        public override Color ChartOrder_StopLossBorderColor { get { return chartOrderStopLossBorderColor; } set { chartOrderStopLossBorderColor = value; } }
        public override Color ChartOrder_StopLossTextColor { get { return chartOrderStopLossTextColor; } set { chartOrderStopLossTextColor = value; } }
        public override Color ChartOrder_StopLossQuantityBackColor { get { return chartOrderStopLossQuantityBackColor; } set { chartOrderStopLossQuantityBackColor = value; } }
        public override Color ChartOrder_StopLossQuantityTextColor { get { return chartOrderStopLossQuantityTextColor; } set { chartOrderStopLossQuantityTextColor = value; } }

        /// <summary>
        /// Take profit colors follow the same five-member layout; no value is shared with the stop
        /// loss set.
        /// </summary>
        public override Color ChartOrder_TakeProfitBackColor { get { return chartOrderTakeProfitBackColor; } set { chartOrderTakeProfitBackColor = value; } }
        public override Color ChartOrder_TakeProfitBorderColor { get { return chartOrderTakeProfitBorderColor; } set { chartOrderTakeProfitBorderColor = value; } }
        public override Color ChartOrder_TakeProfitTextColor { get { return chartOrderTakeProfitTextColor; } set { chartOrderTakeProfitTextColor = value; } }
        public override Color ChartOrder_TakeProfitQuantityBackColor { get { return chartOrderTakeProfitQuantityBackColor; } set { chartOrderTakeProfitQuantityBackColor = value; } }
        public override Color ChartOrder_TakeProfitQuantityTextColor { get { return chartOrderTakeProfitQuantityTextColor; } set { chartOrderTakeProfitQuantityTextColor = value; } }

        /// <summary>
        /// Stop order colors use the same five-member layout, each color stored separately.
        /// </summary>
        public override Color ChartOrder_StopOrderBackColor { get { return chartOrderStopOrderBackColor; } set { chartOrderStopOrderBackColor = value; } }
        public override Color ChartOrder_StopOrderBorderColor { get { return chartOrderStopOrderBorderColor; } set { chartOrderStopOrderBorderColor = value; } }
        public override Color ChartOrder_StopOrderTextColor { get { return chartOrderStopOrderTextColor; } set { chartOrderStopOrderTextColor = value; } }
        public override Color ChartOrder_StopOrderQuantityBackColor { get { return chartOrderStopOrderQuantityBackColor; } set { chartOrderStopOrderQuantityBackColor = value; } }
        public override Color ChartOrder_StopOrderQuantityTextColor { get { return chartOrderStopOrderQuantityTextColor; } set { chartOrderStopOrderQuantityTextColor = value; } }

        /// <summary>
        /// Buy order colors use the same five-member layout as the other order kinds.
        /// </summary>
        public override Color ChartOrder_BuyOrderBackColor { get { return chartOrderBuyOrderBackColor; } set { chartOrderBuyOrderBackColor = value; } }
        public override Color ChartOrder_BuyOrderBorderColor { get { return chartOrderBuyOrderBorderColor; } set { chartOrderBuyOrderBorderColor = value; } }
        public override Color ChartOrder_BuyOrderTextColor { get { return chartOrderBuyOrderTextColor; } set { chartOrderBuyOrderTextColor = value; } }
        public override Color ChartOrder_BuyOrderQuantityBackColor { get { return chartOrderBuyOrderQuantityBackColor; } set { chartOrderBuyOrderQuantityBackColor = value; } }
        public override Color ChartOrder_BuyOrderQuantityTextColor { get { return chartOrderBuyOrderQuantityTextColor; } set { chartOrderBuyOrderQuantityTextColor = value; } }

        /// <summary>
        /// Sell order colors complete the five-member set, independent of the buy order colors.
        /// </summary>
        public override Color ChartOrder_SellOrderBackColor { get { return chartOrderSellOrderBackColor; } set { chartOrderSellOrderBackColor = value; } }
        public override Color ChartOrder_SellOrderBorderColor { get { return chartOrderSellOrderBorderColor; } set { chartOrderSellOrderBorderColor = value; } }
        public override Color ChartOrder_SellOrderTextColor { get { return chartOrderSellOrderTextColor; } set { chartOrderSellOrderTextColor = value; } }
        public override Color ChartOrder_SellOrderQuantityBackColor { get { return chartOrderSellOrderQuantityBackColor; } set { chartOrderSellOrderQuantityBackColor = value; } }
        public override Color ChartOrder_SellOrderQuantityTextColor { get { return chartOrderSellOrderQuantityTextColor; } set { chartOrderSellOrderQuantityTextColor = value; } }

        /// <summary>
        /// The only image among the chart order members; everything else in the group is a Color.
        /// </summary>
        public override Image ChartOrder_Reverse_Icon { get { return chartOrderReverseIcon; } set { chartOrderReverseIcon = value; } }

        #region -- PaperTrading

        /// <summary>
        /// Each paper trading image is its own field, and the setter keeps the given reference, so
        /// the same Image object can be assigned to several members without being duplicated.
        /// </summary>
        public override Image PlusSignImage { get { return plusSignImage; } set { plusSignImage = value; } }
        public override Image PaperTradingImage { get { return paperTradingImage; } set { paperTradingImage = value; } }
        /// <summary>
        /// The small up and down arrows, with PaperTrading_Small_Equal further down, are three
        /// separate images; choosing one by direction is done by the caller.
        /// </summary>
        public override Image PaperTrading_Small_Arrow_Up { get { return paperTradingSmallArrowUp; } set { paperTradingSmallArrowUp = value; } }
        public override Image PaperTrading_Small_Arrow_Down { get { return paperTradingSmallArrowDown; } set { paperTradingSmallArrowDown = value; } }
        public override Image PaperTrading_Calendar { get { return paperTradingCalendar; } set { paperTradingCalendar = value; } }
        public override Image PaperTrading_Close { get { return paperTradingClose; } set { paperTradingClose = value; } }
        public override Image PaperTrading_Connect { get { return paperTradingConnect; } set { paperTradingConnect = value; } }
        public override Image PaperTrading_Disconnect { get { return paperTradingDisconnect; } set { paperTradingDisconnect = value; } }
        public override Image PaperTrading_MainMenu_Icon { get { return paperTradingMainMenuIcon; } set { paperTradingMainMenuIcon = value; } }
        /// <summary>
        /// The MouseEnter image is a separate field from the normal icon; swapping between them on
        /// hover is up to the control that reads both.
        /// </summary>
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
        /// Checked and Checked_MouseEnter form a second normal/hover pair, independent of the
        /// unchecked icon pair above.
        /// </summary>
        public override Image PaperTrading_MainMenu_Checked { get { return paperTradingMainMenuChecked; } set { paperTradingMainMenuChecked = value; } }
        public override Image PaperTrading_MainMenu_Checked_MouseEnter { get { return paperTradingMainMenuCheckedMouseEnter; } set { paperTradingMainMenuCheckedMouseEnter = value; } }
        public override Image PaperTrading_Small_Equal { get { return paperTradingSmallEqual; } set { paperTradingSmallEqual = value; } }
        /// <summary>
        /// The floating buy/sell panel has its own back, border and dots colors, separate from
        /// every chart order color above.
        /// </summary>
        public override Color PaperTrading_FloatingBuySell_BackColor { get { return paperTradingFloatingBuySellBackColor; } set { paperTradingFloatingBuySellBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_BorderColor { get { return paperTradingFloatingBuySellBorderColor; } set { paperTradingFloatingBuySellBorderColor = value; } }
        public override Color PaperTrading_FloatingBuySell_DotsColor { get { return paperTradingFloatingBuySellDotsColor; } set { paperTradingFloatingBuySellDotsColor = value; } }
        /// <summary>
        /// The buy side keeps five colors: back, highlight back, highlight font, text and value.
        /// The highlight pair is separate from the normal back and text, so a highlighted state
        /// shows only what these fields hold.
        /// </summary>
        public override Color PaperTrading_FloatingBuySell_Buy_BackColor { get { return paperTradingFloatingBuySellBuyBackColor; } set { paperTradingFloatingBuySellBuyBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_HighlightBackColor { get { return paperTradingFloatingBuySellBuyHighlightBackColor; } set { paperTradingFloatingBuySellBuyHighlightBackColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_HighlightFontColor { get { return paperTradingFloatingBuySellBuyHighlightFontColor; } set { paperTradingFloatingBuySellBuyHighlightFontColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_TextColor { get { return paperTradingFloatingBuySellBuyTextColor; } set { paperTradingFloatingBuySellBuyTextColor = value; } }
        public override Color PaperTrading_FloatingBuySell_Buy_ValueColor { get { return paperTradingFloatingBuySellBuyValueColor; } set { paperTradingFloatingBuySellBuyValueColor = value; } }

        #endregion

    }
}
