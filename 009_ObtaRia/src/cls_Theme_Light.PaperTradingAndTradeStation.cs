#pragma warning disable 1591

namespace ObtaRia
{
    
    
    public partial class cls_Theme_Light : ObtaRia.cls_Theme
    {
        
        /// <summary>
        /// Starts the paper-trading floating buy/sell colors. The getter returns the backing field
        /// unchanged and the setter overwrites it. Color is a value type, so the theme holds its
        /// own copy, and later changes to the caller's variable never reach the stored value.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Sell_BackColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSellBackColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSellBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The highlight background for the sell side has its own field, separate from
        /// Sell_BackColor above. Assigning either one leaves the other as it was, and nothing
        /// checks that the two colors differ.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Sell_HighlightBackColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSellHighlightBackColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSellHighlightBackColorValue = value;
            }
        }
        
        /// <summary>
        /// This font color pairs with the sell highlight background but is stored on its own. When
        /// the highlight scheme changes, both need assigning, because setting the background never
        /// adjusts this color.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Sell_HighlightFontColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSellHighlightFontColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSellHighlightFontColorValue = value;
            }
        }
        
        /// <summary>
        /// Sell_TextColor and Sell_ValueColor below are independent fields. The getter never falls
        /// back to the sibling value, so an assignment to one leaves the other untouched.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Sell_TextColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSellTextColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSellTextColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell value color follows the same get/set pattern, with no range or transparency
        /// check. Whatever Color is assigned, including a fully transparent one, is returned as
        /// given.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Sell_ValueColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSellValueColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSellValueColorValue = value;
            }
        }
        
        /// <summary>
        /// The symbol text color has its own field. The symbol value color below also has its own
        /// field, so the two halves of the symbol line can be themed apart.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Symbol_TextColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSymbolTextColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSymbolTextColorValue = value;
            }
        }
        
        /// <summary>
        /// The setter stores the color as is, and the getter returns it without any lookup in
        /// cls_Theme. The override therefore fully replaces whatever the base class would supply
        /// for this member.
        /// </summary>
        public override System.Drawing.Color PaperTrading_FloatingBuySell_Symbol_ValueColor
        {
            get
            {
                return this.paperTradingFloatingBuySellSymbolValueColorValue;
            }
            set
            {
                this.paperTradingFloatingBuySellSymbolValueColorValue = value;
            }
        }
        
        /// <summary>
        /// The property names PaperTrading_OrderDetails_Label_ForeColor and
        /// PaperTrading_OrderDetails_LabelForeColor (further below) differ only by an underscore.
        /// They are backed by two different fields, the second ending in AltValue, so setting one
        /// never changes what the other returns.
        /// </summary>
        public override System.Drawing.Color PaperTrading_OrderDetails_Label_ForeColor
        {
            get
            {
                return this.paperTradingOrderDetailsLabelForeColorValue;
            }
            set
            {
                this.paperTradingOrderDetailsLabelForeColorValue = value;
            }
        }
        
        /// <summary>
        /// The rejected-order text color is stored independently of the label colors. Nothing ties
        /// it to them, so a change to the label colors leaves it unchanged.
        /// </summary>
        public override System.Drawing.Color PaperTrading_OrderDetails_Rejected_ForeColor
        {
            get
            {
                return this.paperTradingOrderDetailsRejectedForeColorValue;
            }
            set
            {
                this.paperTradingOrderDetailsRejectedForeColorValue = value;
            }
        }
        
        /// <summary>
        /// This property reads and writes the AltValue field, not the field behind Label_ForeColor
        /// above. Code that picks the wrong one of these two near-identical names gets a different
        /// color and no compile error.
        /// </summary>
        public override System.Drawing.Color PaperTrading_OrderDetails_LabelForeColor
        {
            get
            {
                return this.paperTradingOrderDetailsLabelForeColorAltValue;
            }
            set
            {
                this.paperTradingOrderDetailsLabelForeColorAltValue = value;
            }
        }
        
        /// <summary>
        /// The buy-and-sell form background has its own field. Nested panel colors such as the
        /// order-info background below are not derived from it.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Form_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellFormBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellFormBackColorValue = value;
            }
        }
        
        /// <summary>
        /// Only a Buy variant of the order-info background exists among these members. The getter
        /// returns exactly the stored color.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellBuyOrderInfoBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellBuyOrderInfoBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The purchase-power color is a plain stored value. The getter does no conditional
        /// selection, so any change of color for different amounts has to happen in the caller.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Buy_PurchasePowerColor
        {
            get
            {
                return this.paperTradingBuyAndSellBuyPurchasePowerColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellBuyPurchasePowerColorValue = value;
            }
        }
        
        /// <summary>
        /// The company-info font color for the buy-and-sell screen is kept apart from the floating
        /// buy/sell colors. Theming one screen does not affect the other.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_CompanyInfo_FontColor
        {
            get
            {
                return this.paperTradingBuyAndSellCompanyInfoFontColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellCompanyInfoFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The name is used with its spelling as it stands, and callers must match it exactly.
        /// Image is a reference type, so the field holds the very object passed in, and every
        /// caller gets that same shared object back. Disposing it through any one caller affects
        /// all controls that read this property. The setter accepts null because it has no check.
        /// </summary>
        public override System.Drawing.Image PaperTrading_BuyAndSell_Wraning_Icon
        {
            get
            {
                return this.paperTradingBuyAndSellWraningIconValue;
            }
            set
            {
                this.paperTradingBuyAndSellWraningIconValue = value;
            }
        }
        
        /// <summary>
        /// The warning font color and the warning background below are separate fields with no
        /// contrast check between them. Readability depends on assigning them as a pair.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Warning_FontColor
        {
            get
            {
                return this.paperTradingBuyAndSellWarningFontColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellWarningFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The warning background is set and read independently of the warning icon. Replacing the
        /// icon image leaves this color as it was.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Warning_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellWarningBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellWarningBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The portfolio options area has a normal background here, and the two mouse-over colors
        /// below each have their own field. Hover styling comes only from those two members, never
        /// from this one.
        /// </summary>
        public override System.Drawing.Color PaperTrading_MyPortfolio_Options_BackColor
        {
            get
            {
                return this.paperTradingMyPortfolioOptionsBackColorValue;
            }
            set
            {
                this.paperTradingMyPortfolioOptionsBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-over background is returned without regard to the current pointer state.
        /// Swapping between it and the normal background is up to whoever handles the hover.
        /// </summary>
        public override System.Drawing.Color PaperTrading_MyPortfolio_Options_MouseOver_BackColor
        {
            get
            {
                return this.paperTradingMyPortfolioOptionsMouseOverBackColorValue;
            }
            set
            {
                this.paperTradingMyPortfolioOptionsMouseOverBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-over fore color pairs with the mouse-over background above. It has no
        /// non-hover fore color counterpart among these members.
        /// </summary>
        public override System.Drawing.Color PaperTrading_MyPortfolio_Options_MouseOver_ForeColor
        {
            get
            {
                return this.paperTradingMyPortfolioOptionsMouseOverForeColorValue;
            }
            set
            {
                this.paperTradingMyPortfolioOptionsMouseOverForeColorValue = value;
            }
        }
        
        /// <summary>
        /// This is an Image, not a Color, despite sitting among the portfolio colors. It has its
        /// own field, distinct from TradingAccountBalance and
        /// TradeStation_MyPortfolio_AccountBalance, so each can hold a different picture.
        /// </summary>
        public override System.Drawing.Image PaperTrading_MyPortfolio_AccountBalance
        {
            get
            {
                return this.paperTradingMyPortfolioAccountBalanceValue;
            }
            set
            {
                this.paperTradingMyPortfolioAccountBalanceValue = value;
            }
        }
        
        /// <summary>
        /// The orders options colors mirror the portfolio options set but use separate fields.
        /// Assigning a portfolio color never carries over to the orders screen.
        /// </summary>
        public override System.Drawing.Color PaperTrading_MyOrders_Options_BackColor
        {
            get
            {
                return this.paperTradingMyOrdersOptionsBackColorValue;
            }
            set
            {
                this.paperTradingMyOrdersOptionsBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-over background for the orders options is stored apart from the portfolio one.
        /// The two can match only if both are assigned the same value.
        /// </summary>
        public override System.Drawing.Color PaperTrading_MyOrders_Options_MouseOver_BackColor
        {
            get
            {
                return this.paperTradingMyOrdersOptionsMouseOverBackColorValue;
            }
            set
            {
                this.paperTradingMyOrdersOptionsMouseOverBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-over fore color for the orders options follows the same pattern: a raw field
        /// read and write, with no event raised on change.
        /// </summary>
        public override System.Drawing.Color PaperTrading_MyOrders_Options_MouseOver_ForeColor
        {
            get
            {
                return this.paperTradingMyOrdersOptionsMouseOverForeColorValue;
            }
            set
            {
                this.paperTradingMyOrdersOptionsMouseOverForeColorValue = value;
            }
        }
        
        /// <summary>
        /// This order-details image is named Calc and is backed by its own Image field. The stored
        /// reference is shared with every reader, and null is accepted.
        /// </summary>
        public override System.Drawing.Image PaperTrading_OrderDetails_Calc
        {
            get
            {
                return this.paperTradingOrderDetailsCalcValue;
            }
            set
            {
                this.paperTradingOrderDetailsCalcValue = value;
            }
        }
        
        /// <summary>
        /// The calc panel fore color and the border color below are two independent stored values.
        /// The getter returns exactly what was last set.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Calc_Pnl_ForeColor
        {
            get
            {
                return this.paperTradingBuyAndSellCalcPnlForeColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellCalcPnlForeColorValue = value;
            }
        }
        
        /// <summary>
        /// The border color has no width or style attached. Drawing the border with this color is
        /// left entirely to the caller.
        /// </summary>
        public override System.Drawing.Color PaperTrading_BuyAndSell_Calc_Pnl_BorderColor
        {
            get
            {
                return this.paperTradingBuyAndSellCalcPnlBorderColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellCalcPnlBorderColorValue = value;
            }
        }
        
        /// <summary>
        /// From here on, the names start with PaperTradingBuyAndSell_ with no underscore after
        /// PaperTrading, so callers must match that spelling exactly. Only one fore color exists
        /// for the send button, while the back and border colors below come in Buy and Sell
        /// variants, each with a hover counterpart.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_ForeColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonForeColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonForeColorValue = value;
            }
        }
        
        /// <summary>
        /// Each send-button state, buy or sell and normal or hover, has its own field, which makes
        /// eight colors in all. Setting the buy hover background changes only this one value.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonBuyHoverBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonBuyHoverBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The normal buy background is stored independently of the hover background above. Nothing
        /// falls back to this value when the hover color is left as it was.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Buy_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonBuyBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonBuyBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy border and the buy hover border below are separate fields. A caller that
        /// switches on hover must read both to keep the border in step with the background.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Buy_BorderColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonBuyBorderColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonBuyBorderColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy hover border color is a plain stored value. It has no link to the sell side, so
        /// changing it leaves every sell border as it was.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonBuyHoverBorderColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonBuyHoverBorderColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell send-button colors repeat the buy set with their own four fields. Changing a
        /// buy color leaves every sell color unchanged.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Sell_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonSellBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonSellBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell hover background is returned as stored, with no change of brightness derived
        /// from Sell_BackColor.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonSellHoverBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonSellHoverBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell border color for the normal state has its own field and does not follow the
        /// hover variant below.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Sell_BorderColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonSellBorderColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonSellBorderColorValue = value;
            }
        }
        
        /// <summary>
        /// This is the last of the eight send-button colors. Like the others, it is a direct field
        /// read and write with no notification, so an already drawn button keeps its old border
        /// until it reads again.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get
            {
                return this.paperTradingBuyAndSellSendButtonSellHoverBorderColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellSendButtonSellHoverBorderColorValue = value;
            }
        }
        
        /// <summary>
        /// In the price/volume selector, one selected font color serves both sides, while the
        /// backgrounds split into Buy and Sell. The selected and not-selected states are separate
        /// members, so selection styling is chosen by which property the caller reads.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_PriceVolume_SelectedFontColor
        {
            get
            {
                return this.paperTradingBuyAndSellPriceVolumeSelectedFontColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellPriceVolumeSelectedFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy-side selected background is independent of the sell-side one below. Both pair
        /// with the single selected font color above.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellPriceVolumeBuySelectedBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellPriceVolumeBuySelectedBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell-side selected background has its own field. Changing it affects no buy-side or
        /// not-selected color.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get
            {
                return this.paperTradingBuyAndSellPriceVolumeSellSelectedBackColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellPriceVolumeSellSelectedBackColorValue = value;
            }
        }
        
        /// <summary>
        /// One not-selected font color is shared by both sides, mirroring the selected font color.
        /// The backgrounds below differ per side.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get
            {
                return this.paperTradingBuyAndSellPriceVolumeNotSelectedFontColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellPriceVolumeNotSelectedFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The backing field here follows a different naming pattern: it lacks the BuyAndSell
        /// segment and the Value suffix. A search for the usual field name will not find it,
        /// although the property still reads and writes one dedicated field.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get
            {
                return this.paperTradingPriceVolumeBuyNotSelectedBackColor;
            }
            set
            {
                this.paperTradingPriceVolumeBuyNotSelectedBackColor = value;
            }
        }
        
        /// <summary>
        /// The field for the sell not-selected background shares that shorter naming pattern. It
        /// stays distinct from the buy not-selected field.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get
            {
                return this.paperTradingPriceVolumeSellNotSelectedBackColor;
            }
            set
            {
                this.paperTradingPriceVolumeSellNotSelectedBackColor = value;
            }
        }
        
        /// <summary>
        /// The advanced-options toggle has four images: show, show on hover, hide and hide on
        /// hover. Each is its own stored reference, and none is derived from another.
        /// </summary>
        public override System.Drawing.Image PaperTradingBuyAndSell_ShowAdvancedOptions
        {
            get
            {
                return this.paperTradingBuyAndSellShowAdvancedOptionsImageValue;
            }
            set
            {
                this.paperTradingBuyAndSellShowAdvancedOptionsImageValue = value;
            }
        }
        
        /// <summary>
        /// The hover image for show-advanced-options uses a field ending in Icon rather than
        /// ImageValue. The getter returns that field, or null if null was assigned.
        /// </summary>
        public override System.Drawing.Image PaperTradingBuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get
            {
                return this.paperTradingShowAdvancedOptionsMouseHoverIcon;
            }
            set
            {
                this.paperTradingShowAdvancedOptionsMouseHoverIcon = value;
            }
        }
        
        /// <summary>
        /// The hide image is independent of the show image. Which one a control displays depends on
        /// the caller's own state, not on anything stored in the theme.
        /// </summary>
        public override System.Drawing.Image PaperTradingBuyAndSell_HideAdvancedOptions
        {
            get
            {
                return this.paperTradingBuyAndSellHideAdvancedOptionsImageValue;
            }
            set
            {
                this.paperTradingBuyAndSellHideAdvancedOptionsImageValue = value;
            }
        }
        
        /// <summary>
        /// The hover image for hide-advanced-options is held in its own field. Disposing the image
        /// through this property also disposes it for every other reader of the same reference.
        /// </summary>
        public override System.Drawing.Image PaperTradingBuyAndSell_HideAdvancedOptions_MouseHover
        {
            get
            {
                return this.paperTradingHideAdvancedOptionsMouseHoverIcon;
            }
            set
            {
                this.paperTradingHideAdvancedOptionsMouseHoverIcon = value;
            }
        }
        
        /// <summary>
        /// Text colors for the advanced-options toggle follow the same four-way split as the
        /// images: show and hide, each with a hover variant below.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get
            {
                return this.paperTradingBuyAndSellShowAdvancedOptionsForeColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellShowAdvancedOptionsForeColorValue = value;
            }
        }
        
        /// <summary>
        /// The hide text color is stored separately from the show text color, so the two states can
        /// differ.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor
        {
            get
            {
                return this.paperTradingBuyAndSellHideAdvancedOptionsForeColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellHideAdvancedOptionsForeColorValue = value;
            }
        }
        
        /// <summary>
        /// The hover fore color for show uses a field with no Value suffix. It is still a direct
        /// read and write of a dedicated field.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return this.paperTradingShowAdvancedOptionsForeColorMouseHover;
            }
            set
            {
                this.paperTradingShowAdvancedOptionsForeColorMouseHover = value;
            }
        }
        
        /// <summary>
        /// The hover fore color for hide completes the four text colors. No member combines state
        /// and hover into one lookup, so the caller picks among the four.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return this.paperTradingHideAdvancedOptionsForeColorMouseHover;
            }
            set
            {
                this.paperTradingHideAdvancedOptionsForeColorMouseHover = value;
            }
        }
        
        /// <summary>
        /// The arrow color for the show-more company details control is a single stored Color, with
        /// no separate hover or expanded variant among these members.
        /// </summary>
        public override System.Drawing.Color PaperTradingBuyAndSell_ShowMoreCompanyDetails_ArrowColor
        {
            get
            {
                return this.paperTradingBuyAndSellShowMoreCompanyDetailsArrowColorValue;
            }
            set
            {
                this.paperTradingBuyAndSellShowMoreCompanyDetailsArrowColorValue = value;
            }
        }
        
        /// <summary>
        /// This account-balance image carries no PaperTrading or TradeStation prefix. It is still
        /// backed by its own field, separate from both prefixed account-balance images.
        /// </summary>
        public override System.Drawing.Image TradingAccountBalance
        {
            get
            {
                return this.tradingAccountBalanceValue;
            }
            set
            {
                this.tradingAccountBalanceValue = value;
            }
        }
        
        /// <summary>
        /// The cash-transfer image has no prefixed counterpart here. It is stored and returned by
        /// reference like the other images.
        /// </summary>
        public override System.Drawing.Image TradingCashTransfer
        {
            get
            {
                return this.tradingCashTransferValue;
            }
            set
            {
                this.tradingCashTransferValue = value;
            }
        }
        
        /// <summary>
        /// The paper-trading capital color and the TradeStation capital color further below are
        /// separate fields. Each screen family can show capital in a different color.
        /// </summary>
        public override System.Drawing.Color PaperTrading_ManuallyPortfolioControl_CapitalColor
        {
            get
            {
                return this.paperTradingManuallyPortfolioControlCapitalColorValue;
            }
            set
            {
                this.paperTradingManuallyPortfolioControlCapitalColorValue = value;
            }
        }
        
        /// <summary>
        /// The paper-trading logo background is a plain stored color. No logo image is held
        /// alongside it among these members.
        /// </summary>
        public override System.Drawing.Color PaperTrading_Logo_BackColor
        {
            get
            {
                return this.paperTradingLogoBackColorValue;
            }
            set
            {
                this.paperTradingLogoBackColorValue = value;
            }
        }
        
        /// <summary>
        /// TradeStation counterpart of the paper-trading capital color. Assigning one never updates
        /// the other.
        /// </summary>
        public override System.Drawing.Color TradeStation_ManuallyPortfolioControl_CapitalColor
        {
            get
            {
                return this.tradeStationManuallyPortfolioControlCapitalColorValue;
            }
            set
            {
                this.tradeStationManuallyPortfolioControlCapitalColorValue = value;
            }
        }
        
        /// <summary>
        /// The TradeStation images start here. Each holds a reference to the Image object passed
        /// in, so callers share that object and the setter accepts null.
        /// </summary>
        public override System.Drawing.Image TradeStationImage
        {
            get
            {
                return this.tradeStationImageValue;
            }
            set
            {
                this.tradeStationImageValue = value;
            }
        }
        
        /// <summary>
        /// This TradeStation account-balance image is separate from TradingAccountBalance and from
        /// TradeStation_MyPortfolio_AccountBalance. Three distinct fields serve the two
        /// TradeStation balance images and the unprefixed one.
        /// </summary>
        public override System.Drawing.Image TradeStationTradingAccountBalance
        {
            get
            {
                return this.tradeStationTradingAccountBalanceValue;
            }
            set
            {
                this.tradeStationTradingAccountBalanceValue = value;
            }
        }
        
        /// <summary>
        /// The small up, down and equal indicator images each have a field. The getter selects none
        /// of them, so picking one for a rising, falling or unchanged value is the caller's job.
        /// </summary>
        public override System.Drawing.Image TradeStation_Small_Arrow_Up
        {
            get
            {
                return this.tradeStationSmallArrowUpValue;
            }
            set
            {
                this.tradeStationSmallArrowUpValue = value;
            }
        }
        
        /// <summary>
        /// The small down arrow is independent of the small up arrow. Replacing one image does not
        /// affect the other.
        /// </summary>
        public override System.Drawing.Image TradeStation_Small_Arrow_Down
        {
            get
            {
                return this.tradeStationSmallArrowDownValue;
            }
            set
            {
                this.tradeStationSmallArrowDownValue = value;
            }
        }
        
        /// <summary>
        /// The calendar image is returned exactly as stored, with no resizing or copying.
        /// </summary>
        public override System.Drawing.Image TradeStation_Calendar
        {
            get
            {
                return this.tradeStationCalendarValue;
            }
            set
            {
                this.tradeStationCalendarValue = value;
            }
        }
        
        /// <summary>
        /// The close image is a shared reference. A control that takes it and later disposes it
        /// also disposes the theme's copy.
        /// </summary>
        public override System.Drawing.Image TradeStation_Close
        {
            get
            {
                return this.tradeStationCloseValue;
            }
            set
            {
                this.tradeStationCloseValue = value;
            }
        }
        
        /// <summary>
        /// Connect and disconnect images are separate fields. Switching between them on connection
        /// state is done by the caller.
        /// </summary>
        public override System.Drawing.Image TradeStation_Connect
        {
            get
            {
                return this.tradeStationConnectValue;
            }
            set
            {
                this.tradeStationConnectValue = value;
            }
        }
        
        /// <summary>
        /// The disconnect image follows the same direct field access, with no fallback to the
        /// connect image.
        /// </summary>
        public override System.Drawing.Image TradeStation_Disconnect
        {
            get
            {
                return this.tradeStationDisconnectValue;
            }
            set
            {
                this.tradeStationDisconnectValue = value;
            }
        }
        
        /// <summary>
        /// The main-menu icon has a normal and a mouse-enter image, each stored separately. The
        /// hover image is not derived from the normal one.
        /// </summary>
        public override System.Drawing.Image TradeStation_MainMenu_Icon
        {
            get
            {
                return this.tradeStationMainMenuIconValue;
            }
            set
            {
                this.tradeStationMainMenuIconValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-enter main-menu icon is returned as stored. Swapping it in on mouse enter and
        /// back on mouse leave is left to the caller.
        /// </summary>
        public override System.Drawing.Image TradeStation_MainMenu_Icon_MouseEnter
        {
            get
            {
                return this.tradeStationMainMenuIconMouseEnterValue;
            }
            set
            {
                this.tradeStationMainMenuIconMouseEnterValue = value;
            }
        }
        
        /// <summary>
        /// The orders and portfolio main-menu images have their own fields. They are distinct from
        /// the TradeStation_Portfolio image below.
        /// </summary>
        public override System.Drawing.Image TradeStation_MainMenu_Orders
        {
            get
            {
                return this.tradeStationMainMenuOrdersValue;
            }
            set
            {
                this.tradeStationMainMenuOrdersValue = value;
            }
        }
        
        /// <summary>
        /// The portfolio main-menu image is separate from TradeStation_Portfolio, so the menu and
        /// the screen can use different pictures.
        /// </summary>
        public override System.Drawing.Image TradeStation_MainMenu_Portfolio
        {
            get
            {
                return this.tradeStationMainMenuPortfolioValue;
            }
            set
            {
                this.tradeStationMainMenuPortfolioValue = value;
            }
        }
        
        /// <summary>
        /// This portfolio image has its own field, apart from the main-menu portfolio image above.
        /// </summary>
        public override System.Drawing.Image TradeStation_Portfolio
        {
            get
            {
                return this.tradeStationPortfolioValue;
            }
            set
            {
                this.tradeStationPortfolioValue = value;
            }
        }
        
        /// <summary>
        /// Buy, sell and stop trade images are three independent fields. TradeStation_Trade below
        /// is a fourth, general one.
        /// </summary>
        public override System.Drawing.Image TradeStation_Trade_Buy
        {
            get
            {
                return this.tradeStationTradeBuyValue;
            }
            set
            {
                this.tradeStationTradeBuyValue = value;
            }
        }
        
        /// <summary>
        /// The sell trade image is stored independently of the buy image.
        /// </summary>
        public override System.Drawing.Image TradeStation_Trade_Sell
        {
            get
            {
                return this.tradeStationTradeSellValue;
            }
            set
            {
                this.tradeStationTradeSellValue = value;
            }
        }
        
        /// <summary>
        /// The stop trade image is returned by reference, with no check that it was assigned.
        /// </summary>
        public override System.Drawing.Image TradeStation_Trade_Stop
        {
            get
            {
                return this.tradeStationTradeStopValue;
            }
            set
            {
                this.tradeStationTradeStopValue = value;
            }
        }
        
        /// <summary>
        /// The general trade image has its own field, separate from the buy, sell and stop
        /// variants.
        /// </summary>
        public override System.Drawing.Image TradeStation_Trade
        {
            get
            {
                return this.tradeStationTradeValue;
            }
            set
            {
                this.tradeStationTradeValue = value;
            }
        }
        
        /// <summary>
        /// The order-details image for TradeStation is distinct from the paper-trading
        /// order-details Calc image.
        /// </summary>
        public override System.Drawing.Image TradeStation_Order_Details
        {
            get
            {
                return this.tradeStationOrderDetailsValue;
            }
            set
            {
                this.tradeStationOrderDetailsValue = value;
            }
        }
        
        /// <summary>
        /// The checked main-menu image has a mouse-enter variant below. The checked and unchecked
        /// menu images are separate members, so the caller chooses among four for state and hover.
        /// </summary>
        public override System.Drawing.Image TradeStation_MainMenu_Checked
        {
            get
            {
                return this.tradeStationMainMenuCheckedValue;
            }
            set
            {
                this.tradeStationMainMenuCheckedValue = value;
            }
        }
        
        /// <summary>
        /// The checked mouse-enter image completes that set. Like the others, it is only stored and
        /// returned.
        /// </summary>
        public override System.Drawing.Image TradeStation_MainMenu_Checked_MouseEnter
        {
            get
            {
                return this.tradeStationMainMenuCheckedMouseEnterValue;
            }
            set
            {
                this.tradeStationMainMenuCheckedMouseEnterValue = value;
            }
        }
        
        /// <summary>
        /// The small equal image sits alongside the small up and down arrows and is stored in its
        /// own field.
        /// </summary>
        public override System.Drawing.Image TradeStation_Small_Equal
        {
            get
            {
                return this.tradeStationSmallEqualValue;
            }
            set
            {
                this.tradeStationSmallEqualValue = value;
            }
        }
        
        /// <summary>
        /// The plus-sign image has no Trade or MainMenu segment in its name. It is still a plain
        /// stored reference.
        /// </summary>
        public override System.Drawing.Image TradeStationPlusSignImage
        {
            get
            {
                return this.tradeStationPlusSignImageValue;
            }
            set
            {
                this.tradeStationPlusSignImageValue = value;
            }
        }
        
        /// <summary>
        /// The TradeStation floating buy/sell colors start here. Unlike the paper-trading set, they
        /// include the panel background, border and dots colors, each in its own field.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_BackColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBackColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The border color is independent of the background color above. Neither is derived from
        /// the other.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_BorderColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBorderColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBorderColorValue = value;
            }
        }
        
        /// <summary>
        /// The dots color is a single stored value with no hover variant.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_DotsColor
        {
            get
            {
                return this.tradeStationFloatingBuySellDotsColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellDotsColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy side starts here with its normal background. The highlight colors below are
        /// separate, so the highlighted look comes only from them.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Buy_BackColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBuyBackColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBuyBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy highlight background pairs with the buy highlight font color below. The two have
        /// no automatic contrast check.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Buy_HighlightBackColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBuyHighlightBackColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBuyHighlightBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy highlight font color is stored on its own. Changing the highlight background
        /// leaves it unchanged.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Buy_HighlightFontColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBuyHighlightFontColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBuyHighlightFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy text and value colors are independent fields. Neither falls back to the other.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Buy_TextColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBuyTextColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBuyTextColorValue = value;
            }
        }
        
        /// <summary>
        /// The buy value color is returned exactly as assigned.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Buy_ValueColor
        {
            get
            {
                return this.tradeStationFloatingBuySellBuyValueColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellBuyValueColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell side mirrors the buy side with its own fields. It also stays separate from the
        /// paper-trading sell colors with similar names.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Sell_BackColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSellBackColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSellBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell highlight background is independent of the sell normal background.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Sell_HighlightBackColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSellHighlightBackColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSellHighlightBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell highlight font color pairs with the highlight background above. Both need
        /// assigning together when either changes.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Sell_HighlightFontColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSellHighlightFontColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSellHighlightFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell text color does not follow the sell value color below.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Sell_TextColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSellTextColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSellTextColorValue = value;
            }
        }
        
        /// <summary>
        /// The sell value color is a direct field read and write.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Sell_ValueColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSellValueColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSellValueColorValue = value;
            }
        }
        
        /// <summary>
        /// The symbol text and value colors for TradeStation are separate from the paper-trading
        /// symbol colors.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Symbol_TextColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSymbolTextColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSymbolTextColorValue = value;
            }
        }
        
        /// <summary>
        /// The symbol value color is stored on its own, with no notification on change.
        /// </summary>
        public override System.Drawing.Color TradeStation_FloatingBuySell_Symbol_ValueColor
        {
            get
            {
                return this.tradeStationFloatingBuySellSymbolValueColorValue;
            }
            set
            {
                this.tradeStationFloatingBuySellSymbolValueColorValue = value;
            }
        }
        
        /// <summary>
        /// As with paper trading, TradeStation_OrderDetails_Label_ForeColor and
        /// TradeStation_OrderDetails_LabelForeColor differ only by an underscore. They map to two
        /// different fields, the second ending in AltValue.
        /// </summary>
        public override System.Drawing.Color TradeStation_OrderDetails_Label_ForeColor
        {
            get
            {
                return this.tradeStationOrderDetailsLabelForeColorValue;
            }
            set
            {
                this.tradeStationOrderDetailsLabelForeColorValue = value;
            }
        }
        
        /// <summary>
        /// The rejected-order color for TradeStation is independent of both label colors.
        /// </summary>
        public override System.Drawing.Color TradeStation_OrderDetails_Rejected_ForeColor
        {
            get
            {
                return this.tradeStationOrderDetailsRejectedForeColorValue;
            }
            set
            {
                this.tradeStationOrderDetailsRejectedForeColorValue = value;
            }
        }
        
        /// <summary>
        /// This property uses the AltValue field. Choosing it instead of Label_ForeColor returns a
        /// different stored color, with no compile-time hint.
        /// </summary>
        public override System.Drawing.Color TradeStation_OrderDetails_LabelForeColor
        {
            get
            {
                return this.tradeStationOrderDetailsLabelForeColorAltValue;
            }
            set
            {
                this.tradeStationOrderDetailsLabelForeColorAltValue = value;
            }
        }
        
        /// <summary>
        /// The TradeStation buy-and-sell colors repeat the paper-trading set, with dedicated fields
        /// for each member.
        /// </summary>
        public override System.Drawing.Color TradeStation_BuyAndSell_Form_BackColor
        {
            get
            {
                return this.tradeStationBuyAndSellFormBackColorValue;
            }
            set
            {
                this.tradeStationBuyAndSellFormBackColorValue = value;
            }
        }
        
        /// <summary>
        /// Only a Buy variant of the order-info background appears here, backed by its own
        /// TradeStation field.
        /// </summary>
        public override System.Drawing.Color TradeStation_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get
            {
                return this.tradeStationBuyAndSellBuyOrderInfoBackColorValue;
            }
            set
            {
                this.tradeStationBuyAndSellBuyOrderInfoBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The purchase-power color is stored as given. Any change based on the amount is left to
        /// the caller.
        /// </summary>
        public override System.Drawing.Color TradeStation_BuyAndSell_Buy_PurchasePowerColor
        {
            get
            {
                return this.tradeStationBuyAndSellBuyPurchasePowerColorValue;
            }
            set
            {
                this.tradeStationBuyAndSellBuyPurchasePowerColorValue = value;
            }
        }
        
        /// <summary>
        /// The company-info font color for TradeStation does not follow the paper-trading one.
        /// </summary>
        public override System.Drawing.Color TradeStation_BuyAndSell_CompanyInfo_FontColor
        {
            get
            {
                return this.tradeStationBuyAndSellCompanyInfoFontColorValue;
            }
            set
            {
                this.tradeStationBuyAndSellCompanyInfoFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The name keeps the same spelling as its paper-trading counterpart, and callers must
        /// match it exactly. The image reference is shared with every reader, and null is accepted.
        /// </summary>
        public override System.Drawing.Image TradeStation_BuyAndSell_Wraning_Icon
        {
            get
            {
                return this.tradeStationBuyAndSellWraningIconValue;
            }
            set
            {
                this.tradeStationBuyAndSellWraningIconValue = value;
            }
        }
        
        /// <summary>
        /// The warning font color and the warning background below have no contrast check between
        /// them.
        /// </summary>
        public override System.Drawing.Color TradeStation_BuyAndSell_Warning_FontColor
        {
            get
            {
                return this.tradeStationBuyAndSellWarningFontColorValue;
            }
            set
            {
                this.tradeStationBuyAndSellWarningFontColorValue = value;
            }
        }
        
        /// <summary>
        /// The warning background is independent of the warning icon image.
        /// </summary>
        public override System.Drawing.Color TradeStation_BuyAndSell_Warning_BackColor
        {
            get
            {
                return this.tradeStationBuyAndSellWarningBackColorValue;
            }
            set
            {
                this.tradeStationBuyAndSellWarningBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The portfolio options colors for TradeStation each use their own field, apart from the
        /// paper-trading portfolio options colors.
        /// </summary>
        public override System.Drawing.Color TradeStation_MyPortfolio_Options_BackColor
        {
            get
            {
                return this.tradeStationMyPortfolioOptionsBackColorValue;
            }
            set
            {
                this.tradeStationMyPortfolioOptionsBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-over background is returned regardless of pointer state. The caller decides
        /// when to use it.
        /// </summary>
        public override System.Drawing.Color TradeStation_MyPortfolio_Options_MouseOver_BackColor
        {
            get
            {
                return this.tradeStationMyPortfolioOptionsMouseOverBackColorValue;
            }
            set
            {
                this.tradeStationMyPortfolioOptionsMouseOverBackColorValue = value;
            }
        }
        
        /// <summary>
        /// The mouse-over fore color pairs with the mouse-over background above.
        /// </summary>
        public override System.Drawing.Color TradeStation_MyPortfolio_Options_MouseOver_ForeColor
        {
            get
            {
                return this.tradeStationMyPortfolioOptionsMouseOverForeColorValue;
            }
            set
            {
                this.tradeStationMyPortfolioOptionsMouseOverForeColorValue = value;
            }
        }
        
        /// <summary>
        /// This portfolio account-balance image is one of the three TradeStation-related balance
        /// images, each stored separately.
        /// </summary>
        public override System.Drawing.Image TradeStation_MyPortfolio_AccountBalance
        {
            get
            {
                return this.tradeStationMyPortfolioAccountBalanceValue;
            }
            set
            {
                this.tradeStationMyPortfolioAccountBalanceValue = value;
            }
        }
        
        /// <summary>
        /// The reverse-position image has no paper-trading counterpart among these members. It is a
        /// plain stored reference, and null is accepted.
        /// </summary>
        public override System.Drawing.Image TradeStation_MyPortfolio_ReversePosition
        {
            get
            {
                return this.tradeStationMyPortfolioReversePositionValue;
            }
            set
            {
                this.tradeStationMyPortfolioReversePositionValue = value;
            }
        }
        
        /// <summary>
        /// The orders options background for TradeStation is stored apart from the portfolio
        /// options background and from the paper-trading orders color. Its setter, like every other
        /// here, overwrites the field and raises no notification.
        /// </summary>
        public override System.Drawing.Color TradeStation_MyOrders_Options_BackColor
        {
            get
            {
                return this.tradeStationMyOrdersOptionsBackColorValue;
            }
            set
            {
                this.tradeStationMyOrdersOptionsBackColorValue = value;
            }
        }
    }
}
