/*
 * Supplies the dark theme's colours and images for the paper-trading and trade-station screens by
 * overriding cls_Theme members, each as a plain get/set over one field. Code holding a cls_Theme
 * reference reaches these through virtual dispatch, so reading or assigning through the base type
 * lands on the fields used here. No property validates, converts or raises a change notification:
 * a set replaces the stored value and the next get returns it. The fields belong to the theme
 * instance, so a value assigned by one screen is what every later reader of that same instance
 * gets.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// Like every Color property here, the getter returns the stored struct by value, so a
        /// caller changing its local copy cannot alter the theme; only the setter does.
        /// </summary>
        public override Color PaperTrading_BuyAndSell_Buy_OrderInfo_BackColor { get { return paperTradingBuyAndSellBuyOrderInfoBackColor; } set { paperTradingBuyAndSellBuyOrderInfoBackColor = value; } }

        /// <summary>
        /// Assigning a new colour does not repaint anything, because the setter only stores it; a
        /// control already drawn keeps the old colour until it reads this property again.
        /// </summary>
        public override Color PaperTrading_BuyAndSell_Buy_PurchasePowerColor { get { return paperTradingBuyAndSellBuyPurchasePowerColor; } set { paperTradingBuyAndSellBuyPurchasePowerColor = value; } }

        public override Color PaperTrading_BuyAndSell_CompanyInfo_FontColor { get { return paperTradingBuyAndSellCompanyInfoFontColor; } set { paperTradingBuyAndSellCompanyInfoFontColor = value; } }

        /// <summary>
        /// Image properties hand back the stored reference itself, not a copy, so every control
        /// given this icon shares one Image object and disposing it through one caller affects the
        /// rest. A null assignment is stored as is and returned by later reads.
        /// </summary>
        public override Image PaperTrading_BuyAndSell_Wraning_Icon { get { return paperTradingBuyAndSellWraningIcon; } set { paperTradingBuyAndSellWraningIcon = value; } }

        /// <summary>
        /// The warning text colour and the warning background on the next property are separate
        /// fields; nothing keeps them in step, so setting one never adjusts the other.
        /// </summary>
        public override Color PaperTrading_BuyAndSell_Warning_FontColor { get { return paperTradingBuyAndSellWarningFontColor; } set { paperTradingBuyAndSellWarningFontColor = value; } }

        public override Color PaperTrading_BuyAndSell_Warning_BackColor { get { return paperTradingBuyAndSellWarningBackColor; } set { paperTradingBuyAndSellWarningBackColor = value; } }

        /// <summary>
        /// This property and the next two hold the portfolio options' normal background, hover
        /// background and hover foreground. Among the three there is no normal-state foreground.
        /// </summary>
        public override Color PaperTrading_MyPortfolio_Options_BackColor { get { return paperTradingMyPortfolioOptionsBackColor; } set { paperTradingMyPortfolioOptionsBackColor = value; } }

        public override Color PaperTrading_MyPortfolio_Options_MouseOver_BackColor { get { return paperTradingMyPortfolioOptionsMouseOverBackColor; } set { paperTradingMyPortfolioOptionsMouseOverBackColor = value; } }

        public override Color PaperTrading_MyPortfolio_Options_MouseOver_ForeColor { get { return paperTradingMyPortfolioOptionsMouseOverForeColor; } set { paperTradingMyPortfolioOptionsMouseOverForeColor = value; } }

        /// <summary>
        /// Backed by its own field, distinct from the one behind TradingAccountBalance further
        /// down, so the two account-balance images can be set independently even though both belong
        /// to paper trading.
        /// </summary>
        public override Image PaperTrading_MyPortfolio_AccountBalance { get { return paperTradingMyPortfolioAccountBalance; } set { paperTradingMyPortfolioAccountBalance = value; } }

        /// <summary>
        /// The my-orders option colours use fields separate from the my-portfolio option colours
        /// above, so the two lists can be styled differently; changing one set leaves the other
        /// untouched.
        /// </summary>
        public override Color PaperTrading_MyOrders_Options_BackColor { get { return paperTradingMyOrdersOptionsBackColor; } set { paperTradingMyOrdersOptionsBackColor = value; } }

        public override Color PaperTrading_MyOrders_Options_MouseOver_BackColor { get { return paperTradingMyOrdersOptionsMouseOverBackColor; } set { paperTradingMyOrdersOptionsMouseOverBackColor = value; } }

        public override Color PaperTrading_MyOrders_Options_MouseOver_ForeColor { get { return paperTradingMyOrdersOptionsMouseOverForeColor; } set { paperTradingMyOrdersOptionsMouseOverForeColor = value; } }

        /// <summary>
        /// Calculator image for the paper-trading order details; the trade-station screen reads a
        /// different field through TradeStation_OrderDetails_Calc.
        /// </summary>
        public override Image PaperTrading_OrderDetails_Calc { get { return paperTradingOrderDetailsCalc; } set { paperTradingOrderDetailsCalc = value; } }

        /// <summary>
        /// This foreground and the border colour on the next property style the same calculation
        /// panel but are stored apart, so either can change without the other.
        /// </summary>
        public override Color PaperTrading_BuyAndSell_Calc_Pnl_ForeColor { get { return paperTradingBuyAndSellCalcPnlForeColor; } set { paperTradingBuyAndSellCalcPnlForeColor = value; } }

        public override Color PaperTrading_BuyAndSell_Calc_Pnl_BorderColor { get { return paperTradingBuyAndSellCalcPnlBorderColor; } set { paperTradingBuyAndSellCalcPnlBorderColor = value; } }

        /// <summary>
        /// One foreground is shared by the buy and sell send buttons, while background and border
        /// are split by side and by hover state: buy and sell each get four colours below (back,
        /// hover back, border, hover border). The property is prefixed PaperTradingBuyAndSell_ but
        /// its field name drops the BuyAndSell part.
        /// </summary>
        public override Color PaperTradingBuyAndSell_SendButton_ForeColor { get { return paperTradingSendButtonForeColor; } set { paperTradingSendButtonForeColor = value; } }

        /// <summary>
        /// The buy hover background is declared ahead of the plain buy background; declaration
        /// order has no effect on behaviour, only the member names matter for the overrides.
        /// </summary>
        public override Color PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor { get { return paperTradingSendButtonBuyHoverBackColor; } set { paperTradingSendButtonBuyHoverBackColor = value; } }

        public override Color PaperTradingBuyAndSell_SendButton_Buy_BackColor { get { return paperTradingSendButtonBuyBackColor; } set { paperTradingSendButtonBuyBackColor = value; } }

        public override Color PaperTradingBuyAndSell_SendButton_Buy_BorderColor { get { return paperTradingSendButtonBuyBorderColor; } set { paperTradingSendButtonBuyBorderColor = value; } }

        public override Color PaperTradingBuyAndSell_SendButton_Buy_HoverBorderColor { get { return paperTradingSendButtonBuyHoverBorderColor; } set { paperTradingSendButtonBuyHoverBorderColor = value; } }

        /// <summary>
        /// Start of the four sell-side send button colours, mirroring the buy side with their own
        /// fields, so a sell button can differ from a buy button in every state except its shared
        /// foreground.
        /// </summary>
        public override Color PaperTradingBuyAndSell_SendButton_Sell_BackColor { get { return paperTradingSendButtonSellBackColor; } set { paperTradingSendButtonSellBackColor = value; } }

        public override Color PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor { get { return paperTradingSendButtonSellHoverBackColor; } set { paperTradingSendButtonSellHoverBackColor = value; } }

        public override Color PaperTradingBuyAndSell_SendButton_Sell_BorderColor { get { return paperTradingSendButtonSellBorderColor; } set { paperTradingSendButtonSellBorderColor = value; } }

        public override Color PaperTradingBuyAndSell_SendButton_Sell_HoverBorderColor { get { return paperTradingSendButtonSellHoverBorderColor; } set { paperTradingSendButtonSellHoverBorderColor = value; } }

        /// <summary>
        /// The price/volume cells use one font colour for the selected state, shared by buy and
        /// sell, and a background per side. A selected buy cell therefore combines this colour with
        /// PaperTradingBuyAndSell_PriceVolume_BuySelected_BackColor.
        /// </summary>
        public override Color PaperTradingBuyAndSell_PriceVolume_SelectedFontColor { get { return paperTradingPriceVolumeSelectedFontColor; } set { paperTradingPriceVolumeSelectedFontColor = value; } }

        public override Color PaperTradingBuyAndSell_PriceVolume_BuySelected_BackColor { get { return paperTradingPriceVolumeBuySelectedBackColor; } set { paperTradingPriceVolumeBuySelectedBackColor = value; } }

        public override Color PaperTradingBuyAndSell_PriceVolume_SellSelected_BackColor { get { return paperTradingPriceVolumeSellSelectedBackColor; } set { paperTradingPriceVolumeSellSelectedBackColor = value; } }

        /// <summary>
        /// The not-selected state follows the same pattern: one font colour shared by both sides,
        /// with the buy and sell not-selected backgrounds on the next two properties.
        /// </summary>
        public override Color PaperTradingBuyAndSell_PriceVolume_NotSelectedFontColor { get { return paperTradingPriceVolumeNotSelectedFontColor; } set { paperTradingPriceVolumeNotSelectedFontColor = value; } }

        public override Color PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor { get { return paperTradingPriceVolumeBuyNotSelectedBackColor; } set { paperTradingPriceVolumeBuyNotSelectedBackColor = value; } }

        public override Color PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor { get { return paperTradingPriceVolumeSellNotSelectedBackColor; } set { paperTradingPriceVolumeSellNotSelectedBackColor = value; } }

        /// <summary>
        /// This property and the next three hold four separate images, one for each combination of
        /// show or hide and normal or mouse-hover; a caller picks one of the four from those two
        /// conditions.
        /// </summary>
        public override Image PaperTradingBuyAndSell_ShowAdvancedOptions { get { return paperTradingShowAdvancedOptionsIcon; } set { paperTradingShowAdvancedOptionsIcon = value; } }

        public override Image PaperTradingBuyAndSell_ShowAdvancedOptions_MouseHover { get { return paperTradingShowAdvancedOptionsMouseHoverIcon; } set { paperTradingShowAdvancedOptionsMouseHoverIcon = value; } }

        public override Image PaperTradingBuyAndSell_HideAdvancedOptions { get { return paperTradingHideAdvancedOptionsIcon; } set { paperTradingHideAdvancedOptionsIcon = value; } }

        public override Image PaperTradingBuyAndSell_HideAdvancedOptions_MouseHover { get { return paperTradingHideAdvancedOptionsMouseHoverIcon; } set { paperTradingHideAdvancedOptionsMouseHoverIcon = value; } }

        /// <summary>
        /// The four foreground colours from here on follow the same show/hide by normal/hover grid
        /// as the four advanced-options images above, each with its own field.
        /// </summary>
        public override Color PaperTradingBuyAndSell_ShowAdvancedOptions_ForeColor { get { return paperTradingShowAdvancedOptionsForeColor; } set { paperTradingShowAdvancedOptionsForeColor = value; } }

        public override Color PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor { get { return paperTradingHideAdvancedOptionsForeColor; } set { paperTradingHideAdvancedOptionsForeColor = value; } }

        public override Color PaperTradingBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover { get { return paperTradingShowAdvancedOptionsForeColorMouseHover; } set { paperTradingShowAdvancedOptionsForeColorMouseHover = value; } }

        public override Color PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover { get { return paperTradingHideAdvancedOptionsForeColorMouseHover; } set { paperTradingHideAdvancedOptionsForeColorMouseHover = value; } }

        /// <summary>
        /// Only a colour is stored for the show-more-details arrow, not an image.
        /// </summary>
        public override Color PaperTradingBuyAndSell_ShowMoreCompanyDetails_ArrowColor { get { return paperTradingShowMoreCompanyDetailsArrowColor; } set { paperTradingShowMoreCompanyDetailsArrowColor = value; } }

        /// <summary>
        /// Although the name has no PaperTrading prefix, the backing field is a paper-trading one,
        /// separate from both PaperTrading_MyPortfolio_AccountBalance and
        /// TradeStationTradingAccountBalance.
        /// </summary>
        public override Image TradingAccountBalance { get { return paperTradingAccountBalanceImage; } set { paperTradingAccountBalanceImage = value; } }

        public override Image TradingCashTransfer { get { return paperTradingCashTransferImage; } set { paperTradingCashTransferImage = value; } }

        /// <summary>
        /// Paper trading and trade station keep separate capital colours for the manual portfolio
        /// control, on this property and TradeStation_ManuallyPortfolioControl_CapitalColor, so one
        /// can change without affecting the other.
        /// </summary>
        public override Color PaperTrading_ManuallyPortfolioControl_CapitalColor { get { return paperTradingManuallyPortfolioCapitalColor; } set { paperTradingManuallyPortfolioCapitalColor = value; } }

        /// <summary>
        /// Logo background colour for paper trading.
        /// </summary>
        public override Color PaperTrading_Logo_BackColor { get { return paperTradingLogoBackColor; } set { paperTradingLogoBackColor = value; } }

        public override Color TradeStation_ManuallyPortfolioControl_CapitalColor { get { return tradeStationManuallyPortfolioCapitalColor; } set { tradeStationManuallyPortfolioCapitalColor = value; } }

        /// <summary>
        /// From here on the trade-station members use their own tradeStation fields; none of them
        /// shares storage with a paper-trading property, even where names match after the prefix.
        /// </summary>
        public override Image TradeStationImage { get { return tradeStationImage; } set { tradeStationImage = value; } }

        public override Image TradeStationTradingAccountBalance { get { return tradeStationTradingAccountBalanceImage; } set { tradeStationTradingAccountBalanceImage = value; } }

        /// <summary>
        /// The up arrow, the down arrow below and TradeStation_Small_Equal are three independent
        /// images; nothing here picks between them.
        /// </summary>
        public override Image TradeStation_Small_Arrow_Up { get { return tradeStationSmallArrowUpImage; } set { tradeStationSmallArrowUpImage = value; } }

        public override Image TradeStation_Small_Arrow_Down { get { return tradeStationSmallArrowDownImage; } set { tradeStationSmallArrowDownImage = value; } }

        public override Image TradeStation_Calendar { get { return tradeStationCalendarImage; } set { tradeStationCalendarImage = value; } }

        public override Image TradeStation_Close { get { return tradeStationCloseImage; } set { tradeStationCloseImage = value; } }

        /// <summary>
        /// Connect and disconnect images are stored separately, so a caller chooses which to show;
        /// the theme holds no connection state itself.
        /// </summary>
        public override Image TradeStation_Connect { get { return tradeStationConnectImage; } set { tradeStationConnectImage = value; } }

        public override Image TradeStation_Disconnect { get { return tradeStationDisconnectImage; } set { tradeStationDisconnectImage = value; } }

        /// <summary>
        /// The main menu icon and its mouse-enter variant are two fields; swapping between them on
        /// hover is up to the caller, and assigning only one leaves the other unchanged.
        /// </summary>
        public override Image TradeStation_MainMenu_Icon { get { return tradeStationMainMenuIcon; } set { tradeStationMainMenuIcon = value; } }

        public override Image TradeStation_MainMenu_Icon_MouseEnter { get { return tradeStationMainMenuIconMouseEnterImage; } set { tradeStationMainMenuIconMouseEnterImage = value; } }

        public override Image TradeStation_MainMenu_Orders { get { return tradeStationMainMenuOrdersImage; } set { tradeStationMainMenuOrdersImage = value; } }

        public override Image TradeStation_MainMenu_Portfolio { get { return tradeStationMainMenuPortfolioImage; } set { tradeStationMainMenuPortfolioImage = value; } }

        public override Image TradeStation_Portfolio { get { return tradeStationPortfolioImage; } set { tradeStationPortfolioImage = value; } }

        /// <summary>
        /// Buy, sell, stop and a general trade image are held in four separate fields.
        /// </summary>
        public override Image TradeStation_Trade_Buy { get { return tradeStationTradeBuyImage; } set { tradeStationTradeBuyImage = value; } }

        public override Image TradeStation_Trade_Sell { get { return tradeStationTradeSellImage; } set { tradeStationTradeSellImage = value; } }

        public override Image TradeStation_Trade_Stop { get { return tradeStationTradeStopImage; } set { tradeStationTradeStopImage = value; } }

        public override Image TradeStation_Trade { get { return tradeStationTradeImage; } set { tradeStationTradeImage = value; } }

        public override Image TradeStation_Order_Details { get { return tradeStationOrderDetailsImage; } set { tradeStationOrderDetailsImage = value; } }

        /// <summary>
        /// The checked menu image and its mouse-enter variant form a second pair alongside the
        /// unchecked icon pair above, giving four menu images in all.
        /// </summary>
        public override Image TradeStation_MainMenu_Checked { get { return tradeStationMainMenuCheckedImage; } set { tradeStationMainMenuCheckedImage = value; } }

        public override Image TradeStation_MainMenu_Checked_MouseEnter { get { return tradeStationMainMenuCheckedMouseEnterImage; } set { tradeStationMainMenuCheckedMouseEnterImage = value; } }

        public override Image TradeStation_Small_Equal { get { return tradeStationSmallEqualImage; } set { tradeStationSmallEqualImage = value; } }

        public override Image TradeStationPlusSignImage { get { return tradeStationPlusSignImage; } set { tradeStationPlusSignImage = value; } }

        /// <summary>
        /// The floating buy/sell panel gets three overall colours (background, border, dots), then
        /// five per side for buy and sell, then two for the symbol, each in its own field.
        /// </summary>
        public override Color TradeStation_FloatingBuySell_BackColor { get { return tradeStationFloatingBuySellBackColor; } set { tradeStationFloatingBuySellBackColor = value; } }

        public override Color TradeStation_FloatingBuySell_BorderColor { get { return tradeStationFloatingBuySellBorderColor; } set { tradeStationFloatingBuySellBorderColor = value; } }

        public override Color TradeStation_FloatingBuySell_DotsColor { get { return tradeStationFloatingBuySellDotsColor; } set { tradeStationFloatingBuySellDotsColor = value; } }

        public override Color TradeStation_FloatingBuySell_Buy_BackColor { get { return tradeStationFloatingBuySellBuyBackColor; } set { tradeStationFloatingBuySellBuyBackColor = value; } }

        /// <summary>
        /// The highlight background and highlight font colour are separate from the normal
        /// background and the text and value colours, so a highlighted buy area can change both
        /// background and font.
        /// </summary>
        public override Color TradeStation_FloatingBuySell_Buy_HighlightBackColor { get { return tradeStationFloatingBuySellBuyHighlightBackColor; } set { tradeStationFloatingBuySellBuyHighlightBackColor = value; } }

        public override Color TradeStation_FloatingBuySell_Buy_HighlightFontColor { get { return tradeStationFloatingBuySellBuyHighlightFontColor; } set { tradeStationFloatingBuySellBuyHighlightFontColor = value; } }

        public override Color TradeStation_FloatingBuySell_Buy_TextColor { get { return tradeStationFloatingBuySellBuyTextColor; } set { tradeStationFloatingBuySellBuyTextColor = value; } }

        public override Color TradeStation_FloatingBuySell_Buy_ValueColor { get { return tradeStationFloatingBuySellBuyValueColor; } set { tradeStationFloatingBuySellBuyValueColor = value; } }

        /// <summary>
        /// Sell-side panel colours mirror the five buy-side ones with their own fields.
        /// </summary>
        public override Color TradeStation_FloatingBuySell_Sell_BackColor { get { return tradeStationFloatingBuySellSellBackColor; } set { tradeStationFloatingBuySellSellBackColor = value; } }

        public override Color TradeStation_FloatingBuySell_Sell_HighlightBackColor { get { return tradeStationFloatingBuySellSellHighlightBackColor; } set { tradeStationFloatingBuySellSellHighlightBackColor = value; } }

        public override Color TradeStation_FloatingBuySell_Sell_HighlightFontColor { get { return tradeStationFloatingBuySellSellHighlightFontColor; } set { tradeStationFloatingBuySellSellHighlightFontColor = value; } }

        public override Color TradeStation_FloatingBuySell_Sell_TextColor { get { return tradeStationFloatingBuySellSellTextColor; } set { tradeStationFloatingBuySellSellTextColor = value; } }

        public override Color TradeStation_FloatingBuySell_Sell_ValueColor { get { return tradeStationFloatingBuySellSellValueColor; } set { tradeStationFloatingBuySellSellValueColor = value; } }

        /// <summary>
        /// The symbol's label and value are coloured independently, matching the text/value split
        /// used on the buy and sell sides.
        /// </summary>
        public override Color TradeStation_FloatingBuySell_Symbol_TextColor { get { return tradeStationFloatingBuySellSymbolTextColor; } set { tradeStationFloatingBuySellSymbolTextColor = value; } }

        public override Color TradeStation_FloatingBuySell_Symbol_ValueColor { get { return tradeStationFloatingBuySellSymbolValueColor; } set { tradeStationFloatingBuySellSymbolValueColor = value; } }

        /// <summary>
        /// This property and TradeStation_OrderDetails_LabelForeColor differ only by an underscore,
        /// yet they read different fields (LabelForeColor versus LabelsForeColor); setting one
        /// leaves the other as it was.
        /// </summary>
        public override Color TradeStation_OrderDetails_Label_ForeColor { get { return tradeStationOrderDetailsLabelForeColor; } set { tradeStationOrderDetailsLabelForeColor = value; } }

        /// <summary>
        /// Colour for rejected order text in the trade-station order details, kept apart from the
        /// label colours around it.
        /// </summary>
        public override Color TradeStation_OrderDetails_Rejected_ForeColor { get { return tradeStationOrderDetailsRejectedForeColor; } set { tradeStationOrderDetailsRejectedForeColor = value; } }

        public override Color TradeStation_OrderDetails_LabelForeColor { get { return tradeStationOrderDetailsLabelsForeColor; } set { tradeStationOrderDetailsLabelsForeColor = value; } }

        /// <summary>
        /// Unlike the paper-trading buy-and-sell group above, the trade-station group starts with a
        /// colour for the whole form background.
        /// </summary>
        public override Color TradeStation_BuyAndSell_Form_BackColor { get { return tradeStationBuyAndSellFormBackColor; } set { tradeStationBuyAndSellFormBackColor = value; } }

        /// <summary>
        /// These trade-station buy-and-sell colours match the paper-trading ones by name after the
        /// prefix but have their own fields, so restyling one screen never changes the other.
        /// </summary>
        public override Color TradeStation_BuyAndSell_Buy_OrderInfo_BackColor { get { return tradeStationBuyAndSellBuyOrderInfoBackColor; } set { tradeStationBuyAndSellBuyOrderInfoBackColor = value; } }

        public override Color TradeStation_BuyAndSell_Buy_PurchasePowerColor { get { return tradeStationBuyAndSellBuyPurchasePowerColor; } set { tradeStationBuyAndSellBuyPurchasePowerColor = value; } }

        public override Color TradeStation_BuyAndSell_CompanyInfo_FontColor { get { return tradeStationBuyAndSellCompanyInfoFontColor; } set { tradeStationBuyAndSellCompanyInfoFontColor = value; } }

        /// <summary>
        /// The trade-station warning icon is a separate Image field from
        /// PaperTrading_BuyAndSell_Wraning_Icon; the two may hold the same object or different
        /// ones, depending on what is assigned.
        /// </summary>
        public override Image TradeStation_BuyAndSell_Wraning_Icon { get { return tradeStationBuyAndSellWraningIcon; } set { tradeStationBuyAndSellWraningIcon = value; } }

        public override Color TradeStation_BuyAndSell_Warning_FontColor { get { return tradeStationBuyAndSellWarningFontColor; } set { tradeStationBuyAndSellWarningFontColor = value; } }

        public override Color TradeStation_BuyAndSell_Warning_BackColor { get { return tradeStationBuyAndSellWarningBackColor; } set { tradeStationBuyAndSellWarningBackColor = value; } }

        public override Color TradeStation_MyPortfolio_Options_BackColor { get { return tradeStationMyPortfolioOptionsBackColor; } set { tradeStationMyPortfolioOptionsBackColor = value; } }

        public override Color TradeStation_MyPortfolio_Options_MouseOver_BackColor { get { return tradeStationMyPortfolioOptionsMouseOverBackColor; } set { tradeStationMyPortfolioOptionsMouseOverBackColor = value; } }

        public override Color TradeStation_MyPortfolio_Options_MouseOver_ForeColor { get { return tradeStationMyPortfolioOptionsMouseOverForeColor; } set { tradeStationMyPortfolioOptionsMouseOverForeColor = value; } }

        /// <summary>
        /// Account balance image for the trade-station portfolio, separate from
        /// TradeStationTradingAccountBalance even though both describe an account balance.
        /// </summary>
        public override Image TradeStation_MyPortfolio_AccountBalance { get { return tradeStationMyPortfolioAccountBalanceImage; } set { tradeStationMyPortfolioAccountBalanceImage = value; } }

        /// <summary>
        /// A reverse-position image, which the paper-trading portfolio members above have no
        /// counterpart for.
        /// </summary>
        public override Image TradeStation_MyPortfolio_ReversePosition { get { return tradeStationMyPortfolioReversePositionImage; } set { tradeStationMyPortfolioReversePositionImage = value; } }

        public override Color TradeStation_MyOrders_Options_BackColor { get { return tradeStationMyOrdersOptionsBackColor; } set { tradeStationMyOrdersOptionsBackColor = value; } }

        public override Color TradeStation_MyOrders_Options_MouseOver_BackColor { get { return tradeStationMyOrdersOptionsMouseOverBackColor; } set { tradeStationMyOrdersOptionsMouseOverBackColor = value; } }

        public override Color TradeStation_MyOrders_Options_MouseOver_ForeColor { get { return tradeStationMyOrdersOptionsMouseOverForeColor; } set { tradeStationMyOrdersOptionsMouseOverForeColor = value; } }

        /// <summary>
        /// Calculator image for trade-station order details, independent of
        /// PaperTrading_OrderDetails_Calc.
        /// </summary>
        public override Image TradeStation_OrderDetails_Calc { get { return tradeStationOrderDetailsCalcImage; } set { tradeStationOrderDetailsCalcImage = value; } }

        public override Color TradeStation_BuyAndSell_Calc_Pnl_ForeColor { get { return tradeStationBuyAndSellCalcPnlForeColor; } set { tradeStationBuyAndSellCalcPnlForeColor = value; } }

        public override Color TradeStation_BuyAndSell_Calc_Pnl_BorderColor { get { return tradeStationBuyAndSellCalcPnlBorderColor; } set { tradeStationBuyAndSellCalcPnlBorderColor = value; } }

        /// <summary>
        /// As with paper trading, one foreground serves both trade-station send buttons, while
        /// background and border colours are split by side and by hover state.
        /// </summary>
        public override Color TradeStationBuyAndSell_SendButton_ForeColor { get { return tradeStationSendButtonForeColor; } set { tradeStationSendButtonForeColor = value; } }

        public override Color TradeStationBuyAndSell_SendButton_Buy_BackColor { get { return tradeStationSendButtonBuyBackColor; } set { tradeStationSendButtonBuyBackColor = value; } }

        public override Color TradeStationBuyAndSell_SendButton_Buy_HoverBackColor { get { return tradeStationSendButtonBuyHoverBackColor; } set { tradeStationSendButtonBuyHoverBackColor = value; } }

        public override Color TradeStationBuyAndSell_SendButton_Buy_BorderColor { get { return tradeStationSendButtonBuyBorderColor; } set { tradeStationSendButtonBuyBorderColor = value; } }

        public override Color TradeStationBuyAndSell_SendButton_Buy_HoverBorderColor { get { return tradeStationSendButtonBuyHoverBorderColor; } set { tradeStationSendButtonBuyHoverBorderColor = value; } }

        /// <summary>
        /// The sell-side trade-station send button colours follow here, each stored separately from
        /// the buy side.
        /// </summary>
        public override Color TradeStationBuyAndSell_SendButton_Sell_BackColor { get { return tradeStationSendButtonSellBackColor; } set { tradeStationSendButtonSellBackColor = value; } }

        public override Color TradeStationBuyAndSell_SendButton_Sell_HoverBackColor { get { return tradeStationSendButtonSellHoverBackColor; } set { tradeStationSendButtonSellHoverBackColor = value; } }
    }
}
