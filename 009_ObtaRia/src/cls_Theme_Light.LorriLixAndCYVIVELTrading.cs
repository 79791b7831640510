/*
 * Holds the light theme's colours and images for the LorriLix trading screens and the CYVIVEL
 * screens, as overrides of the matching cls_Theme properties. Each property's setter stores the
 * value in one backing field of the instance, and its getter returns that same field, with no
 * conversion, check or fallback in between. Each property has its own field, so assigning one
 * entry never changes another. The setters raise no event, so anything that has already read a
 * value keeps it until it reads the property again. A value must be set before it is read for the
 * getter to return it; before that, the getter returns whatever the field already holds.
 */
using System.Drawing;
using System.Drawing.Imaging;
namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// The LorriLix floating buy and sell entries start here with the Buy highlight colours.
        /// Code that holds a cls_Theme reference to a light-theme instance reaches these accessors
        /// through virtual dispatch, so the values stored here are the ones it sees.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_HighlightBackColor
        {
            set
            {
                // Color is a struct, so the field keeps its own copy of the value. Changing the
                // caller's variable later does not reach it.
                lorriLixFloatingBuySellBuyHighlightBackColor = value;
            }
            get
            {
                // The getter does not fall back to another value. If nothing was ever assigned and
                // the field is at its default, the result is Color.Empty, which has alpha 0 and so
                // draws as transparent.
                return lorriLixFloatingBuySellBuyHighlightBackColor;
            }
        }
        /// <summary>
        /// The highlight font colour and the highlight back colour are separate fields, with no
        /// contrast or relation computed between them. Each one must be assigned on its own.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_HighlightFontColor
        {
            set
            {
                lorriLixFloatingBuySellBuyHighlightFontColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellBuyHighlightFontColor;
            }
        }
        /// <summary>
        /// TextColor and ValueColor come as a pair for Buy, Sell and Symbol. Each half is stored
        /// separately, so setting the text colour leaves the value colour as it was, and the two
        /// may differ.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_TextColor
        {
            set
            {
                lorriLixFloatingBuySellBuyTextColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellBuyTextColor;
            }
        }
        public override Color LorriLix_FloatingBuySell_Buy_ValueColor
        {
            set
            {
                lorriLixFloatingBuySellBuyValueColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellBuyValueColor;
            }
        }
        /// <summary>
        /// The Sell group opens with BackColor and then repeats the four Buy entries in the same
        /// order. Each of them is bound to a Sell field of its own, so Buy and Sell can be themed
        /// independently.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Sell_BackColor
        {
            set
            {
                lorriLixFloatingBuySellSellBackColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSellBackColor;
            }
        }
        /// <summary>
        /// Reading this property never consults the Buy highlight back colour, even when both hold
        /// the same colour.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Sell_HighlightBackColor
        {
            set
            {
                lorriLixFloatingBuySellSellHighlightBackColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSellHighlightBackColor;
            }
        }
        public override Color LorriLix_FloatingBuySell_Sell_HighlightFontColor
        {
            set
            {
                lorriLixFloatingBuySellSellHighlightFontColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSellHighlightFontColor;
            }
        }
        public override Color LorriLix_FloatingBuySell_Sell_TextColor
        {
            set
            {
                lorriLixFloatingBuySellSellTextColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSellTextColor;
            }
        }
        public override Color LorriLix_FloatingBuySell_Sell_ValueColor
        {
            set
            {
                lorriLixFloatingBuySellSellValueColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSellValueColor;
            }
        }
        /// <summary>
        /// The Symbol pair has no Buy or Sell variant, so one text colour and one value colour are
        /// stored for it whatever the side.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Symbol_TextColor
        {
            set
            {
                lorriLixFloatingBuySellSymbolTextColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSymbolTextColor;
            }
        }
        public override Color LorriLix_FloatingBuySell_Symbol_ValueColor
        {
            set
            {
                lorriLixFloatingBuySellSymbolValueColor = value;
            }
            get
            {
                return lorriLixFloatingBuySellSymbolValueColor;
            }
        }
        /// <summary>
        /// OrderDetails keeps a general label colour and a separate Rejected colour. Nothing here
        /// falls back from Rejected to Label when Rejected was never assigned.
        /// </summary>
        public override Color LorriLix_OrderDetails_Label_ForeColor
        {
            set
            {
                lorriLixOrderDetailsLabelForeColor = value;
            }
            get
            {
                return lorriLixOrderDetailsLabelForeColor;
            }
        }
        /// <summary>
        /// Any caller that wants the Rejected colour applied must read this property itself. The
        /// Label getter above does not switch to it.
        /// </summary>
        public override Color LorriLix_OrderDetails_Rejected_ForeColor
        {
            set
            {
                lorriLixOrderDetailsRejectedForeColor = value;
            }
            get
            {
                return lorriLixOrderDetailsRejectedForeColor;
            }
        }
        /// <summary>
        /// BuyAndSell starts with two entries that are not tied to a side, a label fore colour and
        /// a form back colour, before the Buy and Sell entries.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Label_ForeColor
        {
            set
            {
                lorriLixBuyAndSellLabelForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellLabelForeColor;
            }
        }
        /// <summary>
        /// The form back colour is stored apart from the two OrderInfo back colours that follow.
        /// Setting it does not recolour those areas.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Form_BackColor
        {
            set
            {
                lorriLixBuyAndSellFormBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellFormBackColor;
            }
        }
        /// <summary>
        /// The Buy side runs from here to ReadOnlyText_BackColor, and the Sell side repeats its
        /// layout with two differences. Sell has FreeQuantityColor where Buy has
        /// PurchasePowerColor, and Sell has ButtonsContinueAndEdit_ForeColor where Buy has
        /// Buttons_ForeColor.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_OrderInfo_BackColor
        {
            set
            {
                lorriLixBuyAndSellBuyOrderInfoBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyOrderInfoBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Buy_PurchasePowerColor
        {
            set
            {
                lorriLixBuyAndSellBuyPurchasePowerColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyPurchasePowerColor;
            }
        }
        /// <summary>
        /// The text box border colour is its own field per side. A Buy border and a Sell border can
        /// be told apart only by which property is read.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_TextBox_BorderColor
        {
            set
            {
                lorriLixBuyAndSellBuyTextBoxBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyTextBoxBorderColor;
            }
        }
        /// <summary>
        /// The normal and hover back colours are separate fields with no relation between them. A
        /// hover colour that was never assigned does not default to the normal one, so code that
        /// swaps colours on mouse enter needs both set.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonContinueBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonContinueBackColor;
            }
        }
        /// <summary>
        /// Reading the hover value does not change the normal Continue back colour. Restoring the
        /// normal colour on mouse leave means reading the property above again.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonContinueHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonContinueHoverBackColor;
            }
        }
        /// <summary>
        /// One fore colour is stored for the Buy buttons, while their back colours are split per
        /// button and per hover state below.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_Buttons_ForeColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonsForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonsForeColor;
            }
        }
        /// <summary>
        /// Cancel follows the same pattern as Continue: a normal back colour here and a hover back
        /// colour next, in two independent fields.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonCancelBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonCancelBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonCancelHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonCancelHoverBackColor;
            }
        }
        /// <summary>
        /// The Edit button colours follow the Cancel pair and are stored in fields of their own, so
        /// Edit and Cancel can differ.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonEditBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonEditBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellBuyButtonEditHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyButtonEditHoverBackColor;
            }
        }
        /// <summary>
        /// The last Buy entry is the back colour for read-only text, kept apart from the text box
        /// border colour above.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            set
            {
                lorriLixBuyAndSellBuyReadOnlyTextBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellBuyReadOnlyTextBackColor;
            }
        }
        /// <summary>
        /// From here the Sell side mirrors the Buy side entry by entry, each in its own field.
        /// Copying the Buy colours into Sell takes one assignment per property.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_OrderInfo_BackColor
        {
            set
            {
                lorriLixBuyAndSellSellOrderInfoBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellOrderInfoBackColor;
            }
        }
        /// <summary>
        /// This Sell entry sits where the Buy side has PurchasePowerColor. The two are distinct
        /// properties, and neither one reads the other.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_FreeQuantityColor
        {
            set
            {
                lorriLixBuyAndSellSellFreeQuantityColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellFreeQuantityColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Sell_TextBox_BorderColor
        {
            set
            {
                lorriLixBuyAndSellSellTextBoxBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellTextBoxBorderColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonContinueBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonContinueBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonContinueHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonContinueHoverBackColor;
            }
        }
        /// <summary>
        /// One fore colour covers both the Continue and the Edit button on the Sell side. Cancel
        /// has no fore colour entry of its own in this group.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonsContinueAndEditForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonsContinueAndEditForeColor;
            }
        }
        /// <summary>
        /// The Sell Cancel colours do not fall back to the Buy Cancel colours. Each side's pair
        /// must be assigned separately.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonCancelBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonCancelBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonCancelHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonCancelHoverBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonEditBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonEditBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellSellButtonEditHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellButtonEditHoverBackColor;
            }
        }
        /// <summary>
        /// The read-only text back colour for Sell ends the side-specific BuyAndSell entries. What
        /// follows is not split by side.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            set
            {
                lorriLixBuyAndSellSellReadOnlyTextBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSellReadOnlyTextBackColor;
            }
        }
        /// <summary>
        /// The company info font colour is a single value used for both sides.
        /// </summary>
        public override Color LorriLix_BuyAndSell_CompanyInfo_FontColor
        {
            set
            {
                lorriLixBuyAndSellCompanyInfoFontColor = value;
            }
            get
            {
                return lorriLixBuyAndSellCompanyInfoFontColor;
            }
        }
        /// <summary>
        /// Image is a reference type, so the field holds the very object the caller passed, not a
        /// copy. Null is accepted without a check and is returned as null, so drawing code reading
        /// this must allow for it.
        /// </summary>
        public override Image LorriLix_BuyAndSell_Wraning_Icon
        {
            set
            {
                // Assigning a new image only overwrites the reference. The earlier object is not
                // disposed here, so whoever created it still owns its release.
                lorriLixBuyAndSellWraningIcon = value;
            }
            get
            {
                // If the stored image has been disposed elsewhere, this getter still returns that
                // same disposed object.
                return lorriLixBuyAndSellWraningIcon;
            }
        }
        /// <summary>
        /// Besides the icon, the warning area has a font colour and a back colour, each in its own
        /// field, so the three can be set in any order.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Warning_FontColor
        {
            set
            {
                lorriLixBuyAndSellWarningFontColor = value;
            }
            get
            {
                return lorriLixBuyAndSellWarningFontColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Warning_BackColor
        {
            set
            {
                lorriLixBuyAndSellWarningBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellWarningBackColor;
            }
        }
        /// <summary>
        /// MyPortfolio and MyOrders each hold the same three option colours: a normal back colour,
        /// a mouse-over back colour and a mouse-over fore colour. Neither group holds a fore colour
        /// for the normal state.
        /// </summary>
        public override Color LorriLix_MyPortfolio_Options_BackColor
        {
            set
            {
                lorriLixMyPortfolioOptionsBackColor = value;
            }
            get
            {
                return lorriLixMyPortfolioOptionsBackColor;
            }
        }
        /// <summary>
        /// The mouse-over back colour is independent of the normal one above. A control that
        /// changes colour on hover needs both values assigned.
        /// </summary>
        public override Color LorriLix_MyPortfolio_Options_MouseOver_BackColor
        {
            set
            {
                lorriLixMyPortfolioOptionsMouseOverBackColor = value;
            }
            get
            {
                return lorriLixMyPortfolioOptionsMouseOverBackColor;
            }
        }
        public override Color LorriLix_MyPortfolio_Options_MouseOver_ForeColor
        {
            set
            {
                lorriLixMyPortfolioOptionsMouseOverForeColor = value;
            }
            get
            {
                return lorriLixMyPortfolioOptionsMouseOverForeColor;
            }
        }
        /// <summary>
        /// The MyOrders entries are stored apart from the MyPortfolio ones, so the two option lists
        /// can be themed differently even though their entries match one for one.
        /// </summary>
        public override Color LorriLix_MyOrders_Options_BackColor
        {
            set
            {
                lorriLixMyOrdersOptionsBackColor = value;
            }
            get
            {
                return lorriLixMyOrdersOptionsBackColor;
            }
        }
        public override Color LorriLix_MyOrders_Options_MouseOver_BackColor
        {
            set
            {
                lorriLixMyOrdersOptionsMouseOverBackColor = value;
            }
            get
            {
                return lorriLixMyOrdersOptionsMouseOverBackColor;
            }
        }
        public override Color LorriLix_MyOrders_Options_MouseOver_ForeColor
        {
            set
            {
                lorriLixMyOrdersOptionsMouseOverForeColor = value;
            }
            get
            {
                return lorriLixMyOrdersOptionsMouseOverForeColor;
            }
        }
        /// <summary>
        /// The Calc entry is an Image, while the two entries after it are colours for Calc_Pnl.
        /// Replacing the image does not touch those colours.
        /// </summary>
        public override Image LorriLix_BuyAndSell_Calc
        {
            set
            {
                lorriLixBuyAndSellCalc = value;
            }
            get
            {
                return lorriLixBuyAndSellCalc;
            }
        }
        /// <summary>
        /// The Calc_Pnl fore colour and border colour are separate fields, so a border can be given
        /// without changing the text colour.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Calc_Pnl_ForeColor
        {
            set
            {
                lorriLixBuyAndSellCalcPnlForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellCalcPnlForeColor;
            }
        }
        public override Color LorriLix_BuyAndSell_Calc_Pnl_BorderColor
        {
            set
            {
                lorriLixBuyAndSellCalcPnlBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellCalcPnlBorderColor;
            }
        }
        /// <summary>
        /// The SendButton group is declared under the prefix LorriLixBuyAndSell with no underscore
        /// after LorriLix. Lookups by name must keep this spelling.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_ForeColor
        {
            // The SendButton fore colour is one entry for both sides. Back and border colours come
            // per side, each with a hover variant.
            set
            {
                lorriLixBuyAndSellSendButtonForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonForeColor;
            }
        }
        /// <summary>
        /// The Buy send button has four colour fields: back, hover back, border and hover border.
        /// None of them is derived from another.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_Buy_BackColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonBuyBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonBuyBackColor;
            }
        }
        public override Color LorriLixBuyAndSell_SendButton_Buy_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonBuyHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonBuyHoverBackColor;
            }
        }
        /// <summary>
        /// The border colour and the hover border colour are independent. Leaving the hover border
        /// unset does not reuse the normal border.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_Buy_BorderColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonBuyBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonBuyBorderColor;
            }
        }
        public override Color LorriLixBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonBuyHoverBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonBuyHoverBorderColor;
            }
        }
        /// <summary>
        /// The Sell send button repeats the same four-field layout as Buy, in the same order: back,
        /// hover back, border, hover border.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_Sell_BackColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonSellBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonSellBackColor;
            }
        }
        public override Color LorriLixBuyAndSell_SendButton_Sell_HoverBackColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonSellHoverBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonSellHoverBackColor;
            }
        }
        public override Color LorriLixBuyAndSell_SendButton_Sell_BorderColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonSellBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonSellBorderColor;
            }
        }
        public override Color LorriLixBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            set
            {
                lorriLixBuyAndSellSendButtonSellHoverBorderColor = value;
            }
            get
            {
                return lorriLixBuyAndSellSendButtonSellHoverBorderColor;
            }
        }
        /// <summary>
        /// The logo back colour is a single entry outside the BuyAndSell groups.
        /// </summary>
        public override Color LorriLix_Logo_BackColor
        {
            set
            {
                lorriLixLogoBackColor = value;
            }
            get
            {
                return lorriLixLogoBackColor;
            }
        }
        /// <summary>
        /// In the PriceVolume entries, the font colour depends only on the selected state, and the
        /// back colour depends on both side and state. That makes six entries for four
        /// combinations: for example, Buy and selected reads SelectedFontColor with
        /// BuySelected_BackColor, and Sell and not selected reads NotSelectedFontColor with
        /// SellNotSelected_BackColor.
        /// </summary>
        public override Color LorriLix_BuyAndSell_PriceVolume_SelectedFontColor
        {
            set
            {
                lorriLixBuyAndSellPriceVolumeSelectedFontColor = value;
            }
            get
            {
                return lorriLixBuyAndSellPriceVolumeSelectedFontColor;
            }
        }
        /// <summary>
        /// The selected back colours for Buy and Sell are separate fields, so the two sides can
        /// differ while sharing the one selected font colour.
        /// </summary>
        public override Color LorriLix_BuyAndSell_PriceVolume_BuySelected_BackColor
        {
            set
            {
                lorriLixBuyAndSellPriceVolumeBuySelectedBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellPriceVolumeBuySelectedBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_PriceVolume_SellSelected_BackColor
        {
            set
            {
                lorriLixBuyAndSellPriceVolumeSellSelectedBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellPriceVolumeSellSelectedBackColor;
            }
        }
        /// <summary>
        /// The not-selected font colour is shared by both sides, in the same way as the selected
        /// font colour above.
        /// </summary>
        public override Color LorriLix_BuyAndSell_PriceVolume_NotSelectedFontColor
        {
            set
            {
                lorriLixBuyAndSellPriceVolumeNotSelectedFontColor = value;
            }
            get
            {
                return lorriLixBuyAndSellPriceVolumeNotSelectedFontColor;
            }
        }
        public override Color LorriLix_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            set
            {
                lorriLixBuyAndSellPriceVolumeBuyNotSelectedBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellPriceVolumeBuyNotSelectedBackColor;
            }
        }
        public override Color LorriLix_BuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            set
            {
                lorriLixBuyAndSellPriceVolumeSellNotSelectedBackColor = value;
            }
            get
            {
                return lorriLixBuyAndSellPriceVolumeSellNotSelectedBackColor;
            }
        }
        /// <summary>
        /// The advanced-options toggle has four images: Show and Hide, each with a MouseHover form.
        /// Each is stored separately, so the caller must pick the one for the current state and
        /// hover.
        /// </summary>
        public override Image LorriLix_BuyAndSell_ShowAdvancedOptions
        {
            set
            {
                lorriLixBuyAndSellShowAdvancedOptions = value;
            }
            get
            {
                return lorriLixBuyAndSellShowAdvancedOptions;
            }
        }
        /// <summary>
        /// The hover image is not derived from the normal one. If it was never assigned, the getter
        /// returns whatever its own field holds, not the normal Show image.
        /// </summary>
        public override Image LorriLix_BuyAndSell_ShowAdvancedOptions_MouseHover
        {
            set
            {
                lorriLixBuyAndSellShowAdvancedOptionsMouseHover = value;
            }
            get
            {
                return lorriLixBuyAndSellShowAdvancedOptionsMouseHover;
            }
        }
        /// <summary>
        /// The Hide images are independent of the Show images. Assigning a Show image leaves both
        /// Hide entries unchanged.
        /// </summary>
        public override Image LorriLix_BuyAndSell_HideAdvancedOptions
        {
            set
            {
                lorriLixBuyAndSellHideAdvancedOptions = value;
            }
            get
            {
                return lorriLixBuyAndSellHideAdvancedOptions;
            }
        }
        public override Image LorriLix_BuyAndSell_HideAdvancedOptions_MouseHover
        {
            set
            {
                lorriLixBuyAndSellHideAdvancedOptionsMouseHover = value;
            }
            get
            {
                return lorriLixBuyAndSellHideAdvancedOptionsMouseHover;
            }
        }
        /// <summary>
        /// Four colours follow the same Show and Hide by normal and hover layout as the images
        /// above. The text and the image of the toggle can therefore be themed separately.
        /// </summary>
        public override Color LorriLix_BuyAndSell_ShowAdvancedOptions_ForeColor
        {
            set
            {
                lorriLixBuyAndSellShowAdvancedOptionsForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellShowAdvancedOptionsForeColor;
            }
        }
        public override Color LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor
        {
            set
            {
                lorriLixBuyAndSellHideAdvancedOptionsForeColor = value;
            }
            get
            {
                return lorriLixBuyAndSellHideAdvancedOptionsForeColor;
            }
        }
        /// <summary>
        /// The hover fore colour for Show is its own field and does not default to the normal Show
        /// fore colour.
        /// </summary>
        public override Color LorriLix_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            set
            {
                lorriLixBuyAndSellShowAdvancedOptionsForeColorMouseHover = value;
            }
            get
            {
                return lorriLixBuyAndSellShowAdvancedOptionsForeColorMouseHover;
            }
        }
        public override Color LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            set
            {
                lorriLixBuyAndSellHideAdvancedOptionsForeColorMouseHover = value;
            }
            get
            {
                return lorriLixBuyAndSellHideAdvancedOptionsForeColorMouseHover;
            }
        }
        /// <summary>
        /// The CYVIVEL images come as Arabic and English variants, with a further Wide form of
        /// each. The setter does not choose between them, so the reader picks the variant by its
        /// property name.
        /// </summary>
        public override Image CYVIVELImage_Arabic
        {
            // Each of the four image variants has its own field. Assigning the Arabic image leaves
            // the English image and both Wide forms as they were.
            set
            {
                cyviVelImageArabic = value;
            }
            get
            {
                return cyviVelImageArabic;
            }
        }
        public override Image CYVIVELImage_English
        {
            set
            {
                cyviVelImageEnglish = value;
            }
            get
            {
                return cyviVelImageEnglish;
            }
        }
        /// <summary>
        /// The Wide forms are separate images, not scaled from the narrow ones. Each Wide entry
        /// must be assigned for the getter to return it.
        /// </summary>
        public override Image CYVIVELImage_Wide_Arabic
        {
            set
            {
                cyviVelImageWideArabic = value;
            }
            get
            {
                return cyviVelImageWideArabic;
            }
        }
        public override Image CYVIVELImage_Wide_English
        {
            set
            {
                cyviVelImageWideEnglish = value;
            }
            get
            {
                return cyviVelImageWideEnglish;
            }
        }
        /// <summary>
        /// The small up and down arrows are two separate images, so a caller that shows one or the
        /// other reads the matching property.
        /// </summary>
        public override Image CYVIVEL_Small_Arrow_Up
        {
            set
            {
                cyviVelSmallArrowUp = value;
            }
            get
            {
                return cyviVelSmallArrowUp;
            }
        }
        public override Image CYVIVEL_Small_Arrow_Down
        {
            set
            {
                cyviVelSmallArrowDown = value;
            }
            get
            {
                return cyviVelSmallArrowDown;
            }
        }
        /// <summary>
        /// Calendar and Close are plain image entries. As with every Image property here, the
        /// stored reference is returned unchanged, including null.
        /// </summary>
        public override Image CYVIVEL_Calendar
        {
            set
            {
                cyviVelCalendar = value;
            }
            get
            {
                return cyviVelCalendar;
            }
        }
        public override Image CYVIVEL_Close
        {
            set
            {
                cyviVelClose = value;
            }
            get
            {
                return cyviVelClose;
            }
        }
        /// <summary>
        /// Connect and Disconnect are two images rather than one image with a state. Code that
        /// switches between them must read the matching property each time.
        /// </summary>
        public override Image CYVIVEL_Connect
        {
            set
            {
                cyviVelConnect = value;
            }
            get
            {
                return cyviVelConnect;
            }
        }
        public override Image CYVIVEL_Disconnect
        {
            set
            {
                cyviVelDisconnect = value;
            }
            get
            {
                return cyviVelDisconnect;
            }
        }
        /// <summary>
        /// The main menu entries Icon, Checked and HowToConnectWithBroker each have a MouseEnter
        /// variant. Orders and Portfolio have none.
        /// </summary>
        public override Image CYVIVEL_MainMenu_Icon
        {
            set
            {
                cyviVelMainMenuIcon = value;
            }
            get
            {
                return cyviVelMainMenuIcon;
            }
        }
        /// <summary>
        /// The MouseEnter image is kept apart from the normal icon. A caller that swaps on mouse
        /// enter and leave reads the two properties in turn.
        /// </summary>
        public override Image CYVIVEL_MainMenu_Icon_MouseEnter
        {
            set
            {
                cyviVelMainMenuIconMouseEnter = value;
            }
            get
            {
                return cyviVelMainMenuIconMouseEnter;
            }
        }
        /// <summary>
        /// MainMenu_Orders and Orders are separate fields, as are MainMenu_Portfolio and Portfolio.
        /// To show the same picture in both places, it must be assigned to both properties.
        /// </summary>
        public override Image CYVIVEL_MainMenu_Orders
        {
            set
            {
                cyviVelMainMenuOrders = value;
            }
            get
            {
                return cyviVelMainMenuOrders;
            }
        }
        public override Image CYVIVEL_Orders
        {
            set
            {
                cyviVelOrders = value;
            }
            get
            {
                return cyviVelOrders;
            }
        }
        public override Image CYVIVEL_MainMenu_Portfolio
        {
            set
            {
                cyviVelMainMenuPortfolio = value;
            }
            get
            {
                return cyviVelMainMenuPortfolio;
            }
        }
        public override Image CYVIVEL_Portfolio
        {
            set
            {
                cyviVelPortfolio = value;
            }
            get
            {
                return cyviVelPortfolio;
            }
        }
        /// <summary>
        /// Trade_Buy, Trade_Sell, Trade_Stop and Trade are four separate images. Assigning one
        /// never changes the others.
        /// </summary>
        public override Image CYVIVEL_Trade_Buy
        {
            set
            {
                cyviVelTradeBuy = value;
            }
            get
            {
                return cyviVelTradeBuy;
            }
        }
        public override Image CYVIVEL_Trade_Sell
        {
            set
            {
                cyviVelTradeSell = value;
            }
            get
            {
                return cyviVelTradeSell;
            }
        }
        public override Image CYVIVEL_Trade_Stop
        {
            set
            {
                cyviVelTradeStop = value;
            }
            get
            {
                return cyviVelTradeStop;
            }
        }
        public override Image CYVIVEL_Trade
        {
            set
            {
                cyviVelTrade = value;
            }
            get
            {
                return cyviVelTrade;
            }
        }
        /// <summary>
        /// Order_Details is an Image entry, stored separately from the LorriLix OrderDetails
        /// colours above.
        /// </summary>
        public override Image CYVIVEL_Order_Details
        {
            set
            {
                cyviVelOrderDetails = value;
            }
            get
            {
                return cyviVelOrderDetails;
            }
        }
        /// <summary>
        /// The checked menu image and its MouseEnter form are independent fields, in the same way
        /// as the menu icon pair above.
        /// </summary>
        public override Image CYVIVEL_MainMenu_Checked
        {
            set
            {
                cyviVelMainMenuChecked = value;
            }
            get
            {
                return cyviVelMainMenuChecked;
            }
        }
        public override Image CYVIVEL_MainMenu_Checked_MouseEnter
        {
            set
            {
                cyviVelMainMenuCheckedMouseEnter = value;
            }
            get
            {
                return cyviVelMainMenuCheckedMouseEnter;
            }
        }
        public override Image CYVIVEL_MainMenu_HowToConnectWithBroker
        {
            set
            {
                cyviVelMainMenuHowToConnectWithBroker = value;
            }
            get
            {
                return cyviVelMainMenuHowToConnectWithBroker;
            }
        }
        public override Image CYVIVEL_MainMenu_HowToConnectWithBroker_MouseEnter
        {
            set
            {
                cyviVelMainMenuHowToConnectWithBrokerMouseEnter = value;
            }
            get
            {
                return cyviVelMainMenuHowToConnectWithBrokerMouseEnter;
            }
        }
        /// <summary>
        /// Small_Equal is grouped with the up and down arrows by name only. It has its own field
        /// and is set and read on its own.
        /// </summary>
        public override Image CYVIVEL_Small_Equal
        {
            set
            {
                cyviVelSmallEqual = value;
            }
            get
            {
                return cyviVelSmallEqual;
            }
        }
        /// <summary>
        /// The CYVIVEL floating buy and sell colours mirror the LorriLix floating set but are
        /// stored in their own fields. Changing one set never changes the other.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_BackColor
        {
            // The CYVIVEL floating set starts with three entries for the whole panel, back, border
            // and dots colours, which the LorriLix floating entries in this class do not have.
            set
            {
                cyviVelFloatingBuySellBackColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellBackColor;
            }
        }
        public override Color CYVIVEL_FloatingBuySell_BorderColor
        {
            set
            {
                cyviVelFloatingBuySellBorderColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellBorderColor;
            }
        }
        /// <summary>
        /// The dots colour is stored apart from the border colour, so it does not follow the border
        /// when only that one is assigned.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_DotsColor
        {
            set
            {
                cyviVelFloatingBuySellDotsColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellDotsColor;
            }
        }
        /// <summary>
        /// The CYVIVEL Buy group has a BackColor entry, unlike the LorriLix Buy group at the top of
        /// this class.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Buy_BackColor
        {
            set
            {
                cyviVelFloatingBuySellBuyBackColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellBuyBackColor;
            }
        }
        /// <summary>
        /// The CYVIVEL Buy highlight colours are stored in cyviVel fields. Assigning the LorriLix
        /// highlight colours at the top of the class does not set these.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Buy_HighlightBackColor
        {
            set
            {
                cyviVelFloatingBuySellBuyHighlightBackColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellBuyHighlightBackColor;
            }
        }
        public override Color CYVIVEL_FloatingBuySell_Buy_HighlightFontColor
        {
            set
            {
                cyviVelFloatingBuySellBuyHighlightFontColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellBuyHighlightFontColor;
            }
        }
        /// <summary>
        /// Like every entry here, the text colour is returned exactly as last assigned, with no
        /// fallback to the highlight font colour above.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Buy_TextColor
        {
            set
            {
                cyviVelFloatingBuySellBuyTextColor = value;
            }
            get
            {
                return cyviVelFloatingBuySellBuyTextColor;
            }
        }
    }
}
