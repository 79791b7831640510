/*
 * Supplies the light theme's Nordevio and SeldaBex images and colors by overriding cls_Theme
 * properties, each of which reads and writes one private field with no checks, conversion or
 * change notification. Code that holds a cls_Theme reference reaches these values through virtual
 * dispatch, so a value assigned through either the base or the derived type is what every later
 * read on the same object returns. Image members hand back the stored reference itself, so a
 * caller that disposes or draws into a returned Image affects every later reader of that member.
 * Color members are System.Drawing.Color values and are returned as copies. Nothing here fixes an
 * order of calls: a property read before any assignment returns whatever its field held when the
 * object was built.
 */
using System.Drawing;

namespace ObtaRia
{
    /// <summary>
    /// Light Theme
    /// </summary>
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// The getter returns the stored Image reference unchanged and the setter stores whatever
        /// it is given, null included, so assigning null makes the next read return null and any
        /// control drawing from it gets no image.
        /// </summary>
        public override Image Nordevio_Small_Arrow_Up
        {
            get { return this.nordevioSmallArrowUp; }
            set { this.nordevioSmallArrowUp = value; }
        }

        /// <summary>
        /// Up and Down keep separate fields, so replacing one arrow leaves the other as it was; a
        /// caller that wants a matching pair must assign both.
        /// </summary>
        public override Image Nordevio_Small_Arrow_Down
        {
            get { return this.nordevioSmallArrowDown; }
            set { this.nordevioSmallArrowDown = value; }
        }

        /// <summary>
        /// Stored and returned as is; no copy of the Image is made on either side, so the theme and
        /// its caller share one object.
        /// </summary>
        public override Image Nordevio_Calendar
        {
            get { return this.nordevioCalendar; }
            set { this.nordevioCalendar = value; }
        }

        /// <summary>
        /// Like every member here, the setter raises no event, so controls already showing the old
        /// image keep it until they read this property again.
        /// </summary>
        public override Image Nordevio_Close
        {
            get { return this.nordevioClose; }
            set { this.nordevioClose = value; }
        }

        /// <summary>
        /// Connect and Disconnect are independent fields and nothing here keeps them in step; a
        /// caller choosing between them reads whichever member it asks for.
        /// </summary>
        public override Image Nordevio_Connect
        {
            get { return this.nordevioConnect; }
            set { this.nordevioConnect = value; }
        }

        public override Image Nordevio_Disconnect
        {
            get { return this.nordevioDisconnect; }
            set { this.nordevioDisconnect = value; }
        }

        /// <summary>
        /// The normal icon and its MouseEnter variant are separate fields, and the hover image does
        /// not fall back to the normal one; assigning only this member leaves the hover read
        /// returning its earlier value.
        /// </summary>
        public override Image Nordevio_MainMenu_Icon
        {
            get { return this.nordevioMainMenuIcon; }
            set { this.nordevioMainMenuIcon = value; }
        }

        public override Image Nordevio_MainMenu_Icon_MouseEnter
        {
            get { return this.nordevioMainMenuIconMouseEnter; }
            set { this.nordevioMainMenuIconMouseEnter = value; }
        }

        /// <summary>
        /// MainMenu_Orders and Orders have similar names but separate fields, so setting one image
        /// never changes what the other returns.
        /// </summary>
        public override Image Nordevio_MainMenu_Orders
        {
            get { return this.nordevioMainMenuOrders; }
            set { this.nordevioMainMenuOrders = value; }
        }

        public override Image Nordevio_Orders
        {
            get { return this.nordevioOrders; }
            set { this.nordevioOrders = value; }
        }

        /// <summary>
        /// MainMenu_Portfolio and Portfolio follow the same split as the two Orders images: two
        /// fields, no link between them.
        /// </summary>
        public override Image Nordevio_MainMenu_Portfolio
        {
            get { return this.nordevioMainMenuPortfolio; }
            set { this.nordevioMainMenuPortfolio = value; }
        }

        public override Image Nordevio_Portfolio
        {
            get { return this.nordevioPortfolio; }
            set { this.nordevioPortfolio = value; }
        }

        /// <summary>
        /// Trade_Buy, Trade_Sell, Trade_Stop and Trade each read and write their own field;
        /// replacing the Buy image leaves Sell, Stop and Trade untouched.
        /// </summary>
        public override Image Nordevio_Trade_Buy
        {
            get { return this.nordevioTradeBuy; }
            set { this.nordevioTradeBuy = value; }
        }

        public override Image Nordevio_Trade_Sell
        {
            get { return this.nordevioTradeSell; }
            set { this.nordevioTradeSell = value; }
        }

        public override Image Nordevio_Trade_Stop
        {
            get { return this.nordevioTradeStop; }
            set { this.nordevioTradeStop = value; }
        }

        public override Image Nordevio_Trade
        {
            get { return this.nordevioTrade; }
            set { this.nordevioTrade = value; }
        }

        /// <summary>
        /// This is an Image; the OrderDetails colors further down are separate Color members with
        /// their own fields and are not taken from this image.
        /// </summary>
        public override Image Nordevio_Order_Details
        {
            get { return this.nordevioOrderDetails; }
            set { this.nordevioOrderDetails = value; }
        }

        /// <summary>
        /// Checked and Checked_MouseEnter form a normal and hover pair held in two fields, so a
        /// restyle of the checked state needs both assigned.
        /// </summary>
        public override Image Nordevio_MainMenu_Checked
        {
            get { return this.nordevioMainMenuChecked; }
            set { this.nordevioMainMenuChecked = value; }
        }

        public override Image Nordevio_MainMenu_Checked_MouseEnter
        {
            get { return this.nordevioMainMenuCheckedMouseEnter; }
            set { this.nordevioMainMenuCheckedMouseEnter = value; }
        }

        /// <summary>
        /// This member and its MouseEnter variant have no Nordevio prefix, so a search for Nordevio
        /// members does not find them; look them up by their exact names.
        /// </summary>
        public override Image MainMenu_HowToConnectWithBroker
        {
            get { return this.mainMenuHowToConnectWithBroker; }
            set { this.mainMenuHowToConnectWithBroker = value; }
        }

        public override Image MainMenu_HowToConnectWithBroker_MouseEnter
        {
            get { return this.mainMenuHowToConnectWithBrokerMouseEnter; }
            set { this.mainMenuHowToConnectWithBrokerMouseEnter = value; }
        }

        /// <summary>
        /// A Color rather than an Image and without the Nordevio prefix; since Color is a value
        /// type, the setter stores a copy and later changes to the caller's variable do not reach
        /// the theme.
        /// </summary>
        public override Color BrokerControl_MessageForeColor
        {
            get { return this.brokerControlMessageForeColor; }
            set { this.brokerControlMessageForeColor = value; }
        }

        /// <summary>
        /// Small_Equal has its own field beside the up and down arrows, so all three small images
        /// must be set separately for a consistent look.
        /// </summary>
        public override Image Nordevio_Small_Equal
        {
            get { return this.nordevioSmallEqual; }
            set { this.nordevioSmallEqual = value; }
        }

        /// <summary>
        /// The floating buy and sell panel takes its panel-wide back, border and dots colors from
        /// these three members, while the Buy, Sell and Symbol members that follow cover its parts.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_BackColor
        {
            get { return this.nordevioFloatingBuySellBackColor; }
            set { this.nordevioFloatingBuySellBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_BorderColor
        {
            get { return this.nordevioFloatingBuySellBorderColor; }
            set { this.nordevioFloatingBuySellBorderColor = value; }
        }

        /// <summary>
        /// No value is checked, so Color.Empty or a fully transparent color is stored and returned
        /// just like any other.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_DotsColor
        {
            get { return this.nordevioFloatingBuySellDotsColor; }
            set { this.nordevioFloatingBuySellDotsColor = value; }
        }

        /// <summary>
        /// The Buy members from here to Buy_ValueColor mirror the Sell members below name for name;
        /// a change to one side is never copied to the other.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Buy_BackColor
        {
            get { return this.nordevioFloatingBuySellBuyBackColor; }
            set { this.nordevioFloatingBuySellBuyBackColor = value; }
        }

        /// <summary>
        /// Highlight back and highlight font colors are separate fields, so a highlight that needs
        /// text readable on its background must have both assigned together.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Buy_HighlightBackColor
        {
            get { return this.nordevioFloatingBuySellBuyHighlightBackColor; }
            set { this.nordevioFloatingBuySellBuyHighlightBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Buy_HighlightFontColor
        {
            get { return this.nordevioFloatingBuySellBuyHighlightFontColor; }
            set { this.nordevioFloatingBuySellBuyHighlightFontColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Buy_TextColor
        {
            get { return this.nordevioFloatingBuySellBuyTextColor; }
            set { this.nordevioFloatingBuySellBuyTextColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Buy_ValueColor
        {
            get { return this.nordevioFloatingBuySellBuyValueColor; }
            set { this.nordevioFloatingBuySellBuyValueColor = value; }
        }

        /// <summary>
        /// The Sell side keeps its own five fields, matching the Buy ones above; reading a Sell
        /// member never falls back to the Buy value.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Sell_BackColor
        {
            get { return this.nordevioFloatingBuySellSellBackColor; }
            set { this.nordevioFloatingBuySellSellBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_HighlightBackColor
        {
            get { return this.nordevioFloatingBuySellSellHighlightBackColor; }
            set { this.nordevioFloatingBuySellSellHighlightBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_HighlightFontColor
        {
            get { return this.nordevioFloatingBuySellSellHighlightFontColor; }
            set { this.nordevioFloatingBuySellSellHighlightFontColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_TextColor
        {
            get { return this.nordevioFloatingBuySellSellTextColor; }
            set { this.nordevioFloatingBuySellSellTextColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_ValueColor
        {
            get { return this.nordevioFloatingBuySellSellValueColor; }
            set { this.nordevioFloatingBuySellSellValueColor = value; }
        }

        /// <summary>
        /// Symbol text and value colors apply to neither side in particular and are the same for
        /// Buy and Sell reads.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Symbol_TextColor
        {
            get { return this.nordevioFloatingBuySellSymbolTextColor; }
            set { this.nordevioFloatingBuySellSymbolTextColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Symbol_ValueColor
        {
            get { return this.nordevioFloatingBuySellSymbolValueColor; }
            set { this.nordevioFloatingBuySellSymbolValueColor = value; }
        }

        /// <summary>
        /// Label and Rejected fore colors are independent; setting the label color leaves rejected
        /// entries with whatever color this member already held.
        /// </summary>
        public override Color Nordevio_OrderDetails_Label_ForeColor
        {
            get { return this.nordevioOrderDetailsLabelForeColor; }
            set { this.nordevioOrderDetailsLabelForeColor = value; }
        }

        public override Color Nordevio_OrderDetails_Rejected_ForeColor
        {
            get { return this.nordevioOrderDetailsRejectedForeColor; }
            set { this.nordevioOrderDetailsRejectedForeColor = value; }
        }

        /// <summary>
        /// Label fore color and form back color are separate fields, so keeping the labels readable
        /// against the form means setting them as a pair.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Label_ForeColor
        {
            get { return this.nordevioBuyAndSellLabelForeColor; }
            set { this.nordevioBuyAndSellLabelForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Form_BackColor
        {
            get { return this.nordevioBuyAndSellFormBackColor; }
            set { this.nordevioBuyAndSellFormBackColor = value; }
        }

        /// <summary>
        /// The Buy members from OrderInfo_BackColor to ReadOnlyText_BackColor have Sell
        /// counterparts below with their own fields; changing one side leaves the other untouched.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get { return this.nordevioBuyAndSellBuyOrderInfoBackColor; }
            set { this.nordevioBuyAndSellBuyOrderInfoBackColor = value; }
        }

        /// <summary>
        /// PurchasePowerColor appears on the Buy side only; the Sell side's matching slot is
        /// Sell_FreeQuantityColor further down, a different member with a different field.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_PurchasePowerColor
        {
            get { return this.nordevioBuyAndSellBuyPurchasePowerColor; }
            set { this.nordevioBuyAndSellBuyPurchasePowerColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_TextBox_BorderColor
        {
            get { return this.nordevioBuyAndSellBuyTextBoxBorderColor; }
            set { this.nordevioBuyAndSellBuyTextBoxBorderColor = value; }
        }

        /// <summary>
        /// Each button has a normal and a hover back color held apart, so a hover color left
        /// unassigned keeps its earlier value even after the normal color changes.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get { return this.nordevioBuyAndSellBuyButtonContinueBackColor; }
            set { this.nordevioBuyAndSellBuyButtonContinueBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get { return this.nordevioBuyAndSellBuyButtonContinueHoverBackColor; }
            set { this.nordevioBuyAndSellBuyButtonContinueHoverBackColor = value; }
        }

        /// <summary>
        /// Buy_Buttons_ForeColor is one fore color for the Buy buttons; there is no separate fore
        /// color per Buy button among these members.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_Buttons_ForeColor
        {
            get { return this.nordevioBuyAndSellBuyButtonsForeColor; }
            set { this.nordevioBuyAndSellBuyButtonsForeColor = value; }
        }

        /// <summary>
        /// Cancel back and hover colors are independent of the Continue and Edit ones, so each
        /// button's two colors are set on their own.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get { return this.nordevioBuyAndSellBuyButtonCancelBackColor; }
            set { this.nordevioBuyAndSellBuyButtonCancelBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get { return this.nordevioBuyAndSellBuyButtonCancelHoverBackColor; }
            set { this.nordevioBuyAndSellBuyButtonCancelHoverBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            get { return this.nordevioBuyAndSellBuyButtonEditBackColor; }
            set { this.nordevioBuyAndSellBuyButtonEditBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            get { return this.nordevioBuyAndSellBuyButtonEditHoverBackColor; }
            set { this.nordevioBuyAndSellBuyButtonEditHoverBackColor = value; }
        }

        /// <summary>
        /// Read-only text back color for the Buy side; the Sell side reads its own ReadOnlyText
        /// member, not this one.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            get { return this.nordevioBuyAndSellBuyReadOnlyTextBackColor; }
            set { this.nordevioBuyAndSellBuyReadOnlyTextBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_OrderInfo_BackColor
        {
            get { return this.nordevioBuyAndSellSellOrderInfoBackColor; }
            set { this.nordevioBuyAndSellSellOrderInfoBackColor = value; }
        }

        /// <summary>
        /// The Sell-side counterpart of Buy_PurchasePowerColor, kept in its own field.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Sell_FreeQuantityColor
        {
            get { return this.nordevioBuyAndSellSellFreeQuantityColor; }
            set { this.nordevioBuyAndSellSellFreeQuantityColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_TextBox_BorderColor
        {
            get { return this.nordevioBuyAndSellSellTextBoxBorderColor; }
            set { this.nordevioBuyAndSellSellTextBoxBorderColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            get { return this.nordevioBuyAndSellSellButtonContinueBackColor; }
            set { this.nordevioBuyAndSellSellButtonContinueBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            get { return this.nordevioBuyAndSellSellButtonContinueHoverBackColor; }
            set { this.nordevioBuyAndSellSellButtonContinueHoverBackColor = value; }
        }

        /// <summary>
        /// Unlike the Buy side's single Buttons_ForeColor, this Sell fore color names Continue and
        /// Edit only, and no Sell cancel fore color member appears among these properties.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            get { return this.nordevioBuyAndSellSellButtonsContinueAndEditForeColor; }
            set { this.nordevioBuyAndSellSellButtonsContinueAndEditForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get { return this.nordevioBuyAndSellSellButtonCancelBackColor; }
            set { this.nordevioBuyAndSellSellButtonCancelBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get { return this.nordevioBuyAndSellSellButtonCancelHoverBackColor; }
            set { this.nordevioBuyAndSellSellButtonCancelHoverBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            get { return this.nordevioBuyAndSellSellButtonEditBackColor; }
            set { this.nordevioBuyAndSellSellButtonEditBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            get { return this.nordevioBuyAndSellSellButtonEditHoverBackColor; }
            set { this.nordevioBuyAndSellSellButtonEditHoverBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            get { return this.nordevioBuyAndSellSellReadOnlyTextBackColor; }
            set { this.nordevioBuyAndSellSellReadOnlyTextBackColor = value; }
        }

        /// <summary>
        /// CompanyInfo_FontColor has no Buy or Sell part, so one value serves both sides.
        /// </summary>
        public override Color Nordevio_BuyAndSell_CompanyInfo_FontColor
        {
            get { return this.nordevioBuyAndSellCompanyInfoFontColor; }
            set { this.nordevioBuyAndSellCompanyInfoFontColor = value; }
        }

        /// <summary>
        /// The property name is spelled Wraning while the two color members after it use Warning;
        /// look each one up by its exact spelling.
        /// </summary>
        public override Image Nordevio_BuyAndSell_Wraning_Icon
        {
            get { return this.nordevioBuyAndSellWraningIcon; }
            set { this.nordevioBuyAndSellWraningIcon = value; }
        }

        /// <summary>
        /// Warning font and back colors are separate fields; changing the background without the
        /// font can leave the warning text hard to read.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Warning_FontColor
        {
            get { return this.nordevioBuyAndSellWarningFontColor; }
            set { this.nordevioBuyAndSellWarningFontColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Warning_BackColor
        {
            get { return this.nordevioBuyAndSellWarningBackColor; }
            set { this.nordevioBuyAndSellWarningBackColor = value; }
        }

        /// <summary>
        /// Each options set has a back color plus mouse-over back and fore colors, but no plain
        /// fore color; the non-hover text color is not taken from these members.
        /// </summary>
        public override Color Nordevio_MyPortfolio_Options_BackColor
        {
            get { return this.nordevioMyPortfolioOptionsBackColor; }
            set { this.nordevioMyPortfolioOptionsBackColor = value; }
        }

        public override Color Nordevio_MyPortfolio_Options_MouseOver_BackColor
        {
            get { return this.nordevioMyPortfolioOptionsMouseOverBackColor; }
            set { this.nordevioMyPortfolioOptionsMouseOverBackColor = value; }
        }

        public override Color Nordevio_MyPortfolio_Options_MouseOver_ForeColor
        {
            get { return this.nordevioMyPortfolioOptionsMouseOverForeColor; }
            set { this.nordevioMyPortfolioOptionsMouseOverForeColor = value; }
        }

        /// <summary>
        /// MyOrders options hold their own three fields and never share values with the MyPortfolio
        /// options above.
        /// </summary>
        public override Color Nordevio_MyOrders_Options_BackColor
        {
            get { return this.nordevioMyOrdersOptionsBackColor; }
            set { this.nordevioMyOrdersOptionsBackColor = value; }
        }

        public override Color Nordevio_MyOrders_Options_MouseOver_BackColor
        {
            get { return this.nordevioMyOrdersOptionsMouseOverBackColor; }
            set { this.nordevioMyOrdersOptionsMouseOverBackColor = value; }
        }

        public override Color Nordevio_MyOrders_Options_MouseOver_ForeColor
        {
            get { return this.nordevioMyOrdersOptionsMouseOverForeColor; }
            set { this.nordevioMyOrdersOptionsMouseOverForeColor = value; }
        }

        /// <summary>
        /// The Calc image and the two Calc_Pnl colors are independent members; the colors are not
        /// derived from the image.
        /// </summary>
        public override Image Nordevio_BuyAndSell_Calc
        {
            get { return this.nordevioBuyAndSellCalc; }
            set { this.nordevioBuyAndSellCalc = value; }
        }

        public override Color Nordevio_BuyAndSell_Calc_Pnl_ForeColor
        {
            get { return this.nordevioBuyAndSellCalcPnlForeColor; }
            set { this.nordevioBuyAndSellCalcPnlForeColor = value; }
        }

        /// <summary>
        /// Border color of the calc panel, kept apart from its fore color above.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Calc_Pnl_BorderColor
        {
            get { return this.nordevioBuyAndSellCalcPnlBorderColor; }
            set { this.nordevioBuyAndSellCalcPnlBorderColor = value; }
        }

        /// <summary>
        /// These SendButton members start with NordevioBuyAndSell, with no underscore after
        /// Nordevio, unlike the other Nordevio_BuyAndSell members. Look them up by this exact name.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_ForeColor
        {
            get { return this.nordevioBuyAndSellSendButtonForeColor; }
            set { this.nordevioBuyAndSellSendButtonForeColor = value; }
        }

        /// <summary>
        /// For Buy, HoverBackColor is listed before BackColor while Sell lists BackColor first; the
        /// order of members has no effect on what any of them returns.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_Buy_HoverBackColor
        {
            get { return this.nordevioBuyAndSellSendButtonBuyHoverBackColor; }
            set { this.nordevioBuyAndSellSendButtonBuyHoverBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Buy_BackColor
        {
            get { return this.nordevioBuyAndSellSendButtonBuyBackColor; }
            set { this.nordevioBuyAndSellSendButtonBuyBackColor = value; }
        }

        /// <summary>
        /// A send button's hover look changes both fill and border, so BorderColor and
        /// HoverBorderColor must each be set along with the two back colors.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_Buy_BorderColor
        {
            get { return this.nordevioBuyAndSellSendButtonBuyBorderColor; }
            set { this.nordevioBuyAndSellSendButtonBuyBorderColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            get { return this.nordevioBuyAndSellSendButtonBuyHoverBorderColor; }
            set { this.nordevioBuyAndSellSendButtonBuyHoverBorderColor = value; }
        }

        /// <summary>
        /// The Sell send button keeps four fields that mirror the Buy ones; nothing copies values
        /// between the two sides.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_Sell_BackColor
        {
            get { return this.nordevioBuyAndSellSendButtonSellBackColor; }
            set { this.nordevioBuyAndSellSendButtonSellBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Sell_HoverBackColor
        {
            get { return this.nordevioBuyAndSellSendButtonSellHoverBackColor; }
            set { this.nordevioBuyAndSellSendButtonSellHoverBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Sell_BorderColor
        {
            get { return this.nordevioBuyAndSellSendButtonSellBorderColor; }
            set { this.nordevioBuyAndSellSendButtonSellBorderColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get { return this.nordevioBuyAndSellSendButtonSellHoverBorderColor; }
            set { this.nordevioBuyAndSellSendButtonSellHoverBorderColor = value; }
        }

        /// <summary>
        /// The logo back color stands alone, with no hover or side variant among these members.
        /// </summary>
        public override Color Nordevio_Logo_BackColor
        {
            get { return this.nordevioLogoBackColor; }
            set { this.nordevioLogoBackColor = value; }
        }

        /// <summary>
        /// Selected and NotSelected price-volume entries share one font color per state across Buy
        /// and Sell, while each side keeps its own back color per state.
        /// </summary>
        public override Color Nordevio_BuyAndSell_PriceVolume_SelectedFontColor
        {
            get { return this.nordevioBuyAndSellPriceVolumeSelectedFontColor; }
            set { this.nordevioBuyAndSellPriceVolumeSelectedFontColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get { return this.nordevioBuyAndSellPriceVolumeBuySelectedBackColor; }
            set { this.nordevioBuyAndSellPriceVolumeBuySelectedBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get { return this.nordevioBuyAndSellPriceVolumeSellSelectedBackColor; }
            set { this.nordevioBuyAndSellPriceVolumeSellSelectedBackColor = value; }
        }

        /// <summary>
        /// The not-selected font color is independent of the selected one, so switching an entry's
        /// state makes the caller read a different member.
        /// </summary>
        public override Color Nordevio_BuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get { return this.nordevioBuyAndSellPriceVolumeNotSelectedFontColor; }
            set { this.nordevioBuyAndSellPriceVolumeNotSelectedFontColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get { return this.nordevioBuyAndSellPriceVolumeBuyNotSelectedBackColor; }
            set { this.nordevioBuyAndSellPriceVolumeBuyNotSelectedBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get { return this.nordevioBuyAndSellPriceVolumeSellNotSelectedBackColor; }
            set { this.nordevioBuyAndSellPriceVolumeSellNotSelectedBackColor = value; }
        }

        /// <summary>
        /// Show and Hide each have a normal and a MouseHover image, four fields in all; a change
        /// between shown and hidden means reading a different pair.
        /// </summary>
        public override Image Nordevio_BuyAndSell_ShowAdvancedOptions
        {
            get { return this.nordevioBuyAndSellShowAdvancedOptions; }
            set { this.nordevioBuyAndSellShowAdvancedOptions = value; }
        }

        public override Image Nordevio_BuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get { return this.nordevioBuyAndSellShowAdvancedOptionsMouseHover; }
            set { this.nordevioBuyAndSellShowAdvancedOptionsMouseHover = value; }
        }

        public override Image Nordevio_BuyAndSell_HideAdvancedOptions
        {
            get { return this.nordevioBuyAndSellHideAdvancedOptions; }
            set { this.nordevioBuyAndSellHideAdvancedOptions = value; }
        }

        public override Image Nordevio_BuyAndSell_HideAdvancedOptions_MouseHover
        {
            get { return this.nordevioBuyAndSellHideAdvancedOptionsMouseHover; }
            set { this.nordevioBuyAndSellHideAdvancedOptionsMouseHover = value; }
        }

        /// <summary>
        /// The four advanced-options fore colors follow the same Show and Hide, normal and hover
        /// split as the images above, each in its own field.
        /// </summary>
        public override Color Nordevio_BuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get { return this.nordevioBuyAndSellShowAdvancedOptionsForeColor; }
            set { this.nordevioBuyAndSellShowAdvancedOptionsForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor
        {
            get { return this.nordevioBuyAndSellHideAdvancedOptionsForeColor; }
            set { this.nordevioBuyAndSellHideAdvancedOptionsForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get { return this.nordevioBuyAndSellShowAdvancedOptionsForeColorMouseHover; }
            set { this.nordevioBuyAndSellShowAdvancedOptionsForeColorMouseHover = value; }
        }

        public override Color Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get { return this.nordevioBuyAndSellHideAdvancedOptionsForeColorMouseHover; }
            set { this.nordevioBuyAndSellHideAdvancedOptionsForeColorMouseHover = value; }
        }

        /// <summary>
        /// The SeldaBex members repeat the Nordevio image set under a second prefix, each with its
        /// own field. Changing a Nordevio image never changes its SeldaBex counterpart.
        /// </summary>
        public override Image SeldaBexImage
        {
            // SeldaBexImage has no Nordevio-named counterpart among these members.
            get { return this.seldaBexImage; }
            set { this.seldaBexImage = value; }
        }

        /// <summary>
        /// The SeldaBex set covers the arrows, calendar, close, connect, disconnect and main menu
        /// icon with its hover variant; no SeldaBex Orders, Portfolio or Trade image appears among
        /// these members.
        /// </summary>
        public override Image SeldaBex_Small_Arrow_Up
        {
            get { return this.seldaBexSmallArrowUp; }
            set { this.seldaBexSmallArrowUp = value; }
        }

        public override Image SeldaBex_Small_Arrow_Down
        {
            get { return this.seldaBexSmallArrowDown; }
            set { this.seldaBexSmallArrowDown = value; }
        }

        public override Image SeldaBex_Calendar
        {
            get { return this.seldaBexCalendar; }
            set { this.seldaBexCalendar = value; }
        }

        public override Image SeldaBex_Close
        {
            get { return this.seldaBexClose; }
            set { this.seldaBexClose = value; }
        }

        public override Image SeldaBex_Connect
        {
            get { return this.seldaBexConnect; }
            set { this.seldaBexConnect = value; }
        }

        public override Image SeldaBex_Disconnect
        {
            get { return this.seldaBexDisconnect; }
            set { this.seldaBexDisconnect = value; }
        }

        /// <summary>
        /// The main menu icon and its MouseEnter variant are separate fields, as on the Nordevio
        /// side, so the hover image does not follow changes to the normal one.
        /// </summary>
        public override Image SeldaBex_MainMenu_Icon
        {
            get { return this.seldaBexMainMenuIcon; }
            set { this.seldaBexMainMenuIcon = value; }
        }

        /// <summary>
        /// The backing field name ends in Image, unlike its siblings, while the public name follows
        /// the same pattern as Nordevio_MainMenu_Icon_MouseEnter.
        /// </summary>
        public override Image SeldaBex_MainMenu_Icon_MouseEnter
        {
            get { return this.seldaBexMainMenuIconMouseEnterImage; }
            set { this.seldaBexMainMenuIconMouseEnterImage = value; }
        }

    }
}
