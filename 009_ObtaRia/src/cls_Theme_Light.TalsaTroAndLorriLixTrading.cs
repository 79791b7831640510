/*
 * Supplies the light theme's colours and images for the TalsaTro and LorriLix screens by
 * overriding cls_Theme properties, each one a plain get/set pair over its own backing field. Code
 * holding this object as a cls_Theme gets these values through virtual dispatch. A setter replaces
 * the value for every later reader of the same theme instance, with no validation, event or
 * repaint triggered here. Color values are copied on every get and set because Color is a struct.
 * Image properties hand out and store shared references, and replacing one does not dispose the
 * image it replaces.
 */
#region using directives

using System.Drawing;

#endregion

namespace ObtaRia
{
    /// <summary>
    /// The Light Theme.
    /// </summary>
    public partial class cls_Theme_Light : cls_Theme
    {
        #region Public Properties

        /// <summary>
        /// Every property in this region follows one pattern: the getter returns a single backing
        /// field and the setter overwrites that same field. No two properties here read or write
        /// the same field, so changing one colour leaves every other value untouched. Because the
        /// members are overrides, the base type must declare them virtual, abstract or override.
        /// Calls made through a cls_Theme reference therefore reach these accessors, not any base
        /// implementation.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_BorderColor
        {
            // Returns the stored Color by value. Color is a struct, so a caller that keeps the
            // result holds its own copy, and later setter calls do not change that copy.
            get
            {
                return talsaTroFloatingBuySellBorderColor;
            }
            // No range, emptiness or alpha check is made. Color.Empty or a fully transparent
            // colour is stored exactly as given, and how it looks depends only on the code that
            // paints with it.
            set
            {
                talsaTroFloatingBuySellBorderColor = value;
            }
        }

        /// <summary>
        /// Kept separate from the border colour above even though both belong to the floating
        /// buy/sell panel, so each can be themed without touching the other.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_DotsColor
        {
            get
            {
                return talsaTroFloatingBuySellDotsColor;
            }
            set
            {
                talsaTroFloatingBuySellDotsColor = value;
            }
        }

        /// <summary>
        /// The Buy group that starts here and the Sell group starting at
        /// TalsaTro_FloatingBuySell_Sell_BackColor mirror each other member for member: back,
        /// highlight back, highlight font, text and value. Each has its own field, so updating a
        /// Buy colour never updates its Sell counterpart, and a symmetric change must be made on
        /// both sides.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Buy_BackColor
        {
            get
            {
                return talsaTroFloatingBuySellBuyBackColor;
            }
            set
            {
                talsaTroFloatingBuySellBuyBackColor = value;
            }
        }

        /// <summary>
        /// The highlight back and highlight font colours are a pair separate from the normal back
        /// and text colours. Neither is derived from the other here, so a highlighted look that
        /// should differ only slightly from the normal one still needs both values set.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Buy_HighlightBackColor
        {
            get
            {
                return talsaTroFloatingBuySellBuyHighlightBackColor;
            }
            set
            {
                talsaTroFloatingBuySellBuyHighlightBackColor = value;
            }
        }

        /// <summary>
        /// Font colour for the highlighted Buy state; it has its own field, independent of
        /// TalsaTro_FloatingBuySell_Buy_TextColor below.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Buy_HighlightFontColor
        {
            get
            {
                return talsaTroFloatingBuySellBuyHighlightFontColor;
            }
            set
            {
                talsaTroFloatingBuySellBuyHighlightFontColor = value;
            }
        }

        public override Color TalsaTro_FloatingBuySell_Buy_TextColor
        {
            get
            {
                return talsaTroFloatingBuySellBuyTextColor;
            }
            set
            {
                talsaTroFloatingBuySellBuyTextColor = value;
            }
        }

        /// <summary>
        /// Value colour for the Buy side, stored apart from the Buy text colour so a label and its
        /// figure can be coloured differently.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Buy_ValueColor
        {
            get
            {
                return talsaTroFloatingBuySellBuyValueColor;
            }
            set
            {
                talsaTroFloatingBuySellBuyValueColor = value;
            }
        }

        /// <summary>
        /// Sell counterpart of the floating panel's Buy back colour, with its own field, so the two
        /// sides can be given different backgrounds.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Sell_BackColor
        {
            get
            {
                return talsaTroFloatingBuySellSellBackColor;
            }
            set
            {
                talsaTroFloatingBuySellSellBackColor = value;
            }
        }

        /// <summary>
        /// Highlight pair for the Sell side, independent of the Buy highlight pair above.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Sell_HighlightBackColor
        {
            get
            {
                return talsaTroFloatingBuySellSellHighlightBackColor;
            }
            set
            {
                talsaTroFloatingBuySellSellHighlightBackColor = value;
            }
        }

        public override Color TalsaTro_FloatingBuySell_Sell_HighlightFontColor
        {
            get
            {
                return talsaTroFloatingBuySellSellHighlightFontColor;
            }
            set
            {
                talsaTroFloatingBuySellSellHighlightFontColor = value;
            }
        }

        public override Color TalsaTro_FloatingBuySell_Sell_TextColor
        {
            get
            {
                return talsaTroFloatingBuySellSellTextColor;
            }
            set
            {
                talsaTroFloatingBuySellSellTextColor = value;
            }
        }

        /// <summary>
        /// Last of the five Sell colours; with the five Buy colours above, the floating panel's
        /// sides hold ten independent values.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Sell_ValueColor
        {
            get
            {
                return talsaTroFloatingBuySellSellValueColor;
            }
            set
            {
                talsaTroFloatingBuySellSellValueColor = value;
            }
        }

        /// <summary>
        /// The symbol colours are not split by side: one text and one value colour serve the
        /// floating panel whatever side it shows, unlike the Buy_ and Sell_ members above.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_Symbol_TextColor
        {
            get
            {
                return talsaTroFloatingBuySellSymbolTextColor;
            }
            set
            {
                talsaTroFloatingBuySellSymbolTextColor = value;
            }
        }

        public override Color TalsaTro_FloatingBuySell_Symbol_ValueColor
        {
            get
            {
                return talsaTroFloatingBuySellSymbolValueColor;
            }
            set
            {
                talsaTroFloatingBuySellSymbolValueColor = value;
            }
        }

        /// <summary>
        /// Order details colours: a general label colour and a separate colour for the rejected
        /// case. Each is stored on its own with no fallback between them, so leaving the rejected
        /// colour unset does not make it follow the label colour.
        /// </summary>
        public override Color TalsaTro_OrderDetails_Label_ForeColor
        {
            get
            {
                return talsaTroOrderDetailsLabelForeColor;
            }
            set
            {
                talsaTroOrderDetailsLabelForeColor = value;
            }
        }

        public override Color TalsaTro_OrderDetails_Rejected_ForeColor
        {
            get
            {
                return talsaTroOrderDetailsRejectedForeColor;
            }
            set
            {
                talsaTroOrderDetailsRejectedForeColor = value;
            }
        }

        /// <summary>
        /// The Label and Form colours that start the BuyAndSell members have no Buy_ or Sell_ part
        /// in their names, unlike the per-side members below. Each is a single value rather than
        /// one per side.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Label_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellLabelForeColor;
            }
            set
            {
                talsaTroBuyAndSellLabelForeColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Form_BackColor
        {
            get
            {
                return talsaTroBuyAndSellFormBackColor;
            }
            set
            {
                talsaTroBuyAndSellFormBackColor = value;
            }
        }

        /// <summary>
        /// The Buy block that starts here and the Sell block starting at
        /// TalsaTro_BuyAndSell_Sell_OrderInfo_BackColor have eleven members each but are not exact
        /// mirrors. Buy has PurchasePowerColor where Sell has FreeQuantityColor. Buy has one
        /// Buttons_ForeColor where Sell has ButtonsContinueAndEdit_ForeColor. A foreground change
        /// on one side never carries over to the other.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyOrderInfoBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyOrderInfoBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Buy_PurchasePowerColor
        {
            get
            {
                return talsaTroBuyAndSellBuyPurchasePowerColor;
            }
            set
            {
                talsaTroBuyAndSellBuyPurchasePowerColor = value;
            }
        }

        /// <summary>
        /// Text box border colour for the Buy side; the Sell side keeps its own in
        /// TalsaTro_BuyAndSell_Sell_TextBox_BorderColor.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_TextBox_BorderColor
        {
            get
            {
                return talsaTroBuyAndSellBuyTextBoxBorderColor;
            }
            set
            {
                talsaTroBuyAndSellBuyTextBoxBorderColor = value;
            }
        }

        /// <summary>
        /// Each button has a normal and a hover back colour in two independent fields. Nothing here
        /// derives the hover shade from the normal one, so changing only the normal colour keeps
        /// the old hover colour.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonContinueBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonContinueBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonContinueHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonContinueHoverBackColor = value;
            }
        }

        /// <summary>
        /// One foreground colour serves the Buy side's buttons; no per-button Buy foreground is
        /// declared among these members.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_Buttons_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonsForeColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonsForeColor = value;
            }
        }

        /// <summary>
        /// Cancel button colours for the Buy side, again a normal and a hover value with no link
        /// between them.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonCancelBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonCancelBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonCancelHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonCancelHoverBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonEditBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonEditBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyButtonEditHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyButtonEditHoverBackColor = value;
            }
        }

        /// <summary>
        /// Back colour for read-only text on the Buy side, stored separately from the order info
        /// back colour above.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            get
            {
                return talsaTroBuyAndSellBuyReadOnlyTextBackColor;
            }
            set
            {
                talsaTroBuyAndSellBuyReadOnlyTextBackColor = value;
            }
        }

        /// <summary>
        /// Start of the Sell block. Its order info back colour is independent of the Buy one, so
        /// the two sides can carry different backgrounds.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_OrderInfo_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSellOrderInfoBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellOrderInfoBackColor = value;
            }
        }

        /// <summary>
        /// Takes the slot that PurchasePowerColor fills on the Buy side; the two are distinct
        /// fields, not one value shared by both sides.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_FreeQuantityColor
        {
            get
            {
                return talsaTroBuyAndSellSellFreeQuantityColor;
            }
            set
            {
                talsaTroBuyAndSellSellFreeQuantityColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_TextBox_BorderColor
        {
            get
            {
                return talsaTroBuyAndSellSellTextBoxBorderColor;
            }
            set
            {
                talsaTroBuyAndSellSellTextBoxBorderColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonContinueBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonContinueBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonContinueHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonContinueHoverBackColor = value;
            }
        }

        /// <summary>
        /// Sell equivalent of the Buy buttons foreground, though its name covers only the Continue
        /// and Edit buttons. No Sell cancel button foreground is declared among these members.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonsContinueAndEditForeColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonsContinueAndEditForeColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonCancelBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonCancelBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonCancelHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonCancelHoverBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonEditBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonEditBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellSellButtonEditHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellButtonEditHoverBackColor = value;
            }
        }

        /// <summary>
        /// Back colour for read-only text on the Sell side, independent of the Buy read-only
        /// colour.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSellReadOnlyTextBackColor;
            }
            set
            {
                talsaTroBuyAndSellSellReadOnlyTextBackColor = value;
            }
        }

        /// <summary>
        /// The CompanyInfo font colour has no Buy_ or Sell_ part in its name and is one value.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_CompanyInfo_FontColor
        {
            get
            {
                return talsaTroBuyAndSellCompanyInfoFontColor;
            }
            set
            {
                talsaTroBuyAndSellCompanyInfoFontColor = value;
            }
        }

        /// <summary>
        /// First Image member. The getter returns the stored reference itself, so every caller
        /// receives the same Image object, and disposing or changing it through one caller affects
        /// all later readers. The setter replaces the reference without disposing the previous
        /// image and has no null check, so a null is stored as given.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_Wraning_Icon
        {
            get
            {
                return talsaTroBuyAndSellWraningIcon;
            }
            set
            {
                talsaTroBuyAndSellWraningIcon = value;
            }
        }

        /// <summary>
        /// The warning font and back colours are stored separately from the warning icon above;
        /// swapping the icon changes neither colour.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Warning_FontColor
        {
            get
            {
                return talsaTroBuyAndSellWarningFontColor;
            }
            set
            {
                talsaTroBuyAndSellWarningFontColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Warning_BackColor
        {
            get
            {
                return talsaTroBuyAndSellWarningBackColor;
            }
            set
            {
                talsaTroBuyAndSellWarningBackColor = value;
            }
        }

        /// <summary>
        /// MyPortfolio and MyOrders each have their own three option colours: back, mouse-over back
        /// and mouse-over fore. They share no fields, so making the two screens match means setting
        /// both sets. Neither set has a non-hover fore colour among these members.
        /// </summary>
        public override Color TalsaTro_MyPortfolio_Options_BackColor
        {
            get
            {
                return talsaTroMyPortfolioOptionsBackColor;
            }
            set
            {
                talsaTroMyPortfolioOptionsBackColor = value;
            }
        }

        public override Color TalsaTro_MyPortfolio_Options_MouseOver_BackColor
        {
            get
            {
                return talsaTroMyPortfolioOptionsMouseOverBackColor;
            }
            set
            {
                talsaTroMyPortfolioOptionsMouseOverBackColor = value;
            }
        }

        public override Color TalsaTro_MyPortfolio_Options_MouseOver_ForeColor
        {
            get
            {
                return talsaTroMyPortfolioOptionsMouseOverForeColor;
            }
            set
            {
                talsaTroMyPortfolioOptionsMouseOverForeColor = value;
            }
        }

        /// <summary>
        /// MyOrders option colours, independent of the MyPortfolio trio above.
        /// </summary>
        public override Color TalsaTro_MyOrders_Options_BackColor
        {
            get
            {
                return talsaTroMyOrdersOptionsBackColor;
            }
            set
            {
                talsaTroMyOrdersOptionsBackColor = value;
            }
        }

        public override Color TalsaTro_MyOrders_Options_MouseOver_BackColor
        {
            get
            {
                return talsaTroMyOrdersOptionsMouseOverBackColor;
            }
            set
            {
                talsaTroMyOrdersOptionsMouseOverBackColor = value;
            }
        }

        public override Color TalsaTro_MyOrders_Options_MouseOver_ForeColor
        {
            get
            {
                return talsaTroMyOrdersOptionsMouseOverForeColor;
            }
            set
            {
                talsaTroMyOrdersOptionsMouseOverForeColor = value;
            }
        }

        /// <summary>
        /// Image member with the same shared-reference and no-dispose behaviour as the warning
        /// icon.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_Calc
        {
            get
            {
                return talsaTroBuyAndSellCalc;
            }
            set
            {
                talsaTroBuyAndSellCalc = value;
            }
        }

        /// <summary>
        /// The Calc panel fore and border colours are plain Color values, separate from the Calc
        /// image above.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Calc_Pnl_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellCalcPnlForeColor;
            }
            set
            {
                talsaTroBuyAndSellCalcPnlForeColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_Calc_Pnl_BorderColor
        {
            get
            {
                return talsaTroBuyAndSellCalcPnlBorderColor;
            }
            set
            {
                talsaTroBuyAndSellCalcPnlBorderColor = value;
            }
        }

        /// <summary>
        /// These SendButton members are named with no underscore after TalsaTro, unlike the members
        /// above, and code must use them exactly as written. One fore colour serves both sides,
        /// while Buy and Sell each get four values: back, hover back, border and hover border.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonForeColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonForeColor = value;
            }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Buy_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonBuyBackColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonBuyBackColor = value;
            }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Buy_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonBuyHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonBuyHoverBackColor = value;
            }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Buy_BorderColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonBuyBorderColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonBuyBorderColor = value;
            }
        }

        /// <summary>
        /// The hover border is independent of the hover back. A hover look that changes both needs
        /// both values, and one that should keep the border needs the hover border set to the same
        /// colour as BorderColor.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonBuyHoverBorderColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonBuyHoverBorderColor = value;
            }
        }

        /// <summary>
        /// Start of the four Sell send button colours, each independent of its Buy counterpart
        /// above.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_Sell_BackColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonSellBackColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonSellBackColor = value;
            }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Sell_HoverBackColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonSellHoverBackColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonSellHoverBackColor = value;
            }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Sell_BorderColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonSellBorderColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonSellBorderColor = value;
            }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get
            {
                return talsaTroBuyAndSellSendButtonSellHoverBorderColor;
            }
            set
            {
                talsaTroBuyAndSellSendButtonSellHoverBorderColor = value;
            }
        }

        /// <summary>
        /// A single logo back colour, not split by side or state.
        /// </summary>
        public override Color TalsaTro_Logo_BackColor
        {
            get
            {
                return talsaTroLogoBackColor;
            }
            set
            {
                talsaTroLogoBackColor = value;
            }
        }

        /// <summary>
        /// The PriceVolume colours form a grid. The font colour depends only on whether an entry is
        /// selected, while the back colour depends on both selection and side, giving two font
        /// values and four back values. For example, a selected Sell entry pairs SelectedFontColor
        /// with SellSelected_BackColor, and an unselected Buy entry pairs NotSelectedFontColor with
        /// BuyNotSelected_BackColor.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_PriceVolume_SelectedFontColor
        {
            get
            {
                return talsaTroBuyAndSellPriceVolumeSelectedFontColor;
            }
            set
            {
                talsaTroBuyAndSellPriceVolumeSelectedFontColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get
            {
                return talsaTroBuyAndSellPriceVolumeBuySelectedBackColor;
            }
            set
            {
                talsaTroBuyAndSellPriceVolumeBuySelectedBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get
            {
                return talsaTroBuyAndSellPriceVolumeSellSelectedBackColor;
            }
            set
            {
                talsaTroBuyAndSellPriceVolumeSellSelectedBackColor = value;
            }
        }

        /// <summary>
        /// Not-selected counterpart of the selected font colour; like it, one value serves both Buy
        /// and Sell.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get
            {
                return talsaTroBuyAndSellPriceVolumeNotSelectedFontColor;
            }
            set
            {
                talsaTroBuyAndSellPriceVolumeNotSelectedFontColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get
            {
                return talsaTroBuyAndSellPriceVolumeBuyNotSelectedBackColor;
            }
            set
            {
                talsaTroBuyAndSellPriceVolumeBuyNotSelectedBackColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get
            {
                return talsaTroBuyAndSellPriceVolumeSellNotSelectedBackColor;
            }
            set
            {
                talsaTroBuyAndSellPriceVolumeSellNotSelectedBackColor = value;
            }
        }

        /// <summary>
        /// Show and hide advanced options each come with an image plus a MouseHover image, and a
        /// fore colour plus a MouseHover fore colour. Every combination of shown or hidden with
        /// normal or hover therefore has its own image and its own colour, eight values in all,
        /// none derived from another.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_ShowAdvancedOptions
        {
            get
            {
                return talsaTroBuyAndSellShowAdvancedOptions;
            }
            set
            {
                talsaTroBuyAndSellShowAdvancedOptions = value;
            }
        }

        /// <summary>
        /// Hover image for showing advanced options; it is a separate reference from the normal
        /// image, so both must be replaced to change the look fully.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get
            {
                return talsaTroBuyAndSellShowAdvancedOptionsMouseHover;
            }
            set
            {
                talsaTroBuyAndSellShowAdvancedOptionsMouseHover = value;
            }
        }

        /// <summary>
        /// The hide images mirror the show images above, each held in its own field.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_HideAdvancedOptions
        {
            get
            {
                return talsaTroBuyAndSellHideAdvancedOptions;
            }
            set
            {
                talsaTroBuyAndSellHideAdvancedOptions = value;
            }
        }

        public override Image TalsaTro_BuyAndSell_HideAdvancedOptions_MouseHover
        {
            get
            {
                return talsaTroBuyAndSellHideAdvancedOptionsMouseHover;
            }
            set
            {
                talsaTroBuyAndSellHideAdvancedOptionsMouseHover = value;
            }
        }

        /// <summary>
        /// Fore colours for the show and hide states, stored apart from their images.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellShowAdvancedOptionsForeColor;
            }
            set
            {
                talsaTroBuyAndSellShowAdvancedOptionsForeColor = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor
        {
            get
            {
                return talsaTroBuyAndSellHideAdvancedOptionsForeColor;
            }
            set
            {
                talsaTroBuyAndSellHideAdvancedOptionsForeColor = value;
            }
        }

        /// <summary>
        /// Hover fore colours for the show and hide states, independent of the normal fore colours
        /// above.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return talsaTroBuyAndSellShowAdvancedOptionsForeColorMouseHover;
            }
            set
            {
                talsaTroBuyAndSellShowAdvancedOptionsForeColorMouseHover = value;
            }
        }

        public override Color TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return talsaTroBuyAndSellHideAdvancedOptionsForeColorMouseHover;
            }
            set
            {
                talsaTroBuyAndSellHideAdvancedOptionsForeColorMouseHover = value;
            }
        }

        /// <summary>
        /// The LorriLix images come in Arabic and English variants, each in a normal and a Wide
        /// form: four separate references. Nothing here chooses between them by language or size.
        /// </summary>
        public override Image LorriLixImage_Arabic
        {
            get
            {
                return lorriLixImageArabic;
            }
            set
            {
                lorriLixImageArabic = value;
            }
        }

        public override Image LorriLixImage_English
        {
            get
            {
                return lorriLixImageEnglish;
            }
            set
            {
                lorriLixImageEnglish = value;
            }
        }

        /// <summary>
        /// The Wide forms are separate references from the normal forms, so replacing one leaves
        /// the other in place.
        /// </summary>
        public override Image LorriLixImage_Wide_Arabic
        {
            get
            {
                return lorriLixImageWideArabic;
            }
            set
            {
                lorriLixImageWideArabic = value;
            }
        }

        public override Image LorriLixImage_Wide_English
        {
            get
            {
                return lorriLixImageWideEnglish;
            }
            set
            {
                lorriLixImageWideEnglish = value;
            }
        }

        /// <summary>
        /// Small up and down arrows are two separate images; together with LorriLix_Small_Equal
        /// below they make three small indicators.
        /// </summary>
        public override Image LorriLix_Small_Arrow_Up
        {
            get
            {
                return lorriLixSmallArrowUp;
            }
            set
            {
                lorriLixSmallArrowUp = value;
            }
        }

        public override Image LorriLix_Small_Arrow_Down
        {
            get
            {
                return lorriLixSmallArrowDown;
            }
            set
            {
                lorriLixSmallArrowDown = value;
            }
        }

        /// <summary>
        /// The calendar and close images are single references with no hover or language variants
        /// here.
        /// </summary>
        public override Image LorriLix_Calendar
        {
            get
            {
                return lorriLixCalendar;
            }
            set
            {
                lorriLixCalendar = value;
            }
        }

        public override Image LorriLix_Close
        {
            get
            {
                return lorriLixClose;
            }
            set
            {
                lorriLixClose = value;
            }
        }

        /// <summary>
        /// Connect and disconnect are separate images, and setting one leaves the other unchanged.
        /// </summary>
        public override Image LorriLix_Connect
        {
            get
            {
                return lorriLixConnect;
            }
            set
            {
                lorriLixConnect = value;
            }
        }

        public override Image LorriLix_Disconnect
        {
            get
            {
                return lorriLixDisconnect;
            }
            set
            {
                lorriLixDisconnect = value;
            }
        }

        /// <summary>
        /// The main menu icon, Checked and HowToConnectWithBroker images each have a MouseEnter
        /// variant in its own field. MainMenu_Orders and MainMenu_Portfolio have none among these
        /// members.
        /// </summary>
        public override Image LorriLix_MainMenu_Icon
        {
            get
            {
                return lorriLixMainMenuIcon;
            }
            set
            {
                lorriLixMainMenuIcon = value;
            }
        }

        public override Image LorriLix_MainMenu_Icon_MouseEnter
        {
            get
            {
                return lorriLixMainMenuIconMouseEnter;
            }
            set
            {
                lorriLixMainMenuIconMouseEnter = value;
            }
        }

        public override Image LorriLix_MainMenu_Orders
        {
            get
            {
                return lorriLixMainMenuOrders;
            }
            set
            {
                lorriLixMainMenuOrders = value;
            }
        }

        /// <summary>
        /// Orders and Portfolio each have a separate image from their MainMenu_ forms, so replacing
        /// one does not replace the other.
        /// </summary>
        public override Image LorriLix_Orders
        {
            get
            {
                return lorriLixOrders;
            }
            set
            {
                lorriLixOrders = value;
            }
        }

        public override Image LorriLix_MainMenu_Portfolio
        {
            get
            {
                return lorriLixMainMenuPortfolio;
            }
            set
            {
                lorriLixMainMenuPortfolio = value;
            }
        }

        public override Image LorriLix_Portfolio
        {
            get
            {
                return lorriLixPortfolio;
            }
            set
            {
                lorriLixPortfolio = value;
            }
        }

        /// <summary>
        /// The trade images for buy, sell and stop, plus the general Trade image below, are four
        /// separate references.
        /// </summary>
        public override Image LorriLix_Trade_Buy
        {
            get
            {
                return lorriLixTradeBuy;
            }
            set
            {
                lorriLixTradeBuy = value;
            }
        }

        public override Image LorriLix_Trade_Sell
        {
            get
            {
                return lorriLixTradeSell;
            }
            set
            {
                lorriLixTradeSell = value;
            }
        }

        public override Image LorriLix_Trade_Stop
        {
            get
            {
                return lorriLixTradeStop;
            }
            set
            {
                lorriLixTradeStop = value;
            }
        }

        public override Image LorriLix_Trade
        {
            get
            {
                return lorriLixTrade;
            }
            set
            {
                lorriLixTrade = value;
            }
        }

        /// <summary>
        /// The order details image is one reference with no variants among these members.
        /// </summary>
        public override Image LorriLix_Order_Details
        {
            get
            {
                return lorriLixOrderDetails;
            }
            set
            {
                lorriLixOrderDetails = value;
            }
        }

        /// <summary>
        /// Checked main menu image; its MouseEnter variant follows as a separate reference.
        /// </summary>
        public override Image LorriLix_MainMenu_Checked
        {
            get
            {
                return lorriLixMainMenuChecked;
            }
            set
            {
                lorriLixMainMenuChecked = value;
            }
        }

        public override Image LorriLix_MainMenu_Checked_MouseEnter
        {
            get
            {
                return lorriLixMainMenuCheckedMouseEnter;
            }
            set
            {
                lorriLixMainMenuCheckedMouseEnter = value;
            }
        }

        /// <summary>
        /// Image pair for the HowToConnectWithBroker menu entry, a normal and a MouseEnter
        /// reference.
        /// </summary>
        public override Image LorriLix_MainMenu_HowToConnectWithBroker
        {
            get
            {
                return lorriLixMainMenuHowToConnectWithBroker;
            }
            set
            {
                lorriLixMainMenuHowToConnectWithBroker = value;
            }
        }

        public override Image LorriLix_MainMenu_HowToConnectWithBroker_MouseEnter
        {
            get
            {
                return lorriLixMainMenuHowToConnectWithBrokerMouseEnter;
            }
            set
            {
                lorriLixMainMenuHowToConnectWithBrokerMouseEnter = value;
            }
        }

        /// <summary>
        /// Last of the small indicators, with the up and down arrows above.
        /// </summary>
        public override Image LorriLix_Small_Equal
        {
            get
            {
                return lorriLixSmallEqual;
            }
            set
            {
                lorriLixSmallEqual = value;
            }
        }

        /// <summary>
        /// The LorriLix floating buy/sell panel has its own colours. Changing the TalsaTro floating
        /// panel values above does not affect it.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_BackColor
        {
            // The LorriLix floating panel has a general BackColor here, while every TalsaTro
            // floating panel colour above is either a border, dots or symbol colour, or one with a
            // Buy_ or Sell_ part.
            get
            {
                return lorriLixFloatingBuySellBackColor;
            }
            set
            {
                lorriLixFloatingBuySellBackColor = value;
            }
        }

        /// <summary>
        /// Border colour with its own field, independent of TalsaTro_FloatingBuySell_BorderColor.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_BorderColor
        {
            get
            {
                return lorriLixFloatingBuySellBorderColor;
            }
            set
            {
                lorriLixFloatingBuySellBorderColor = value;
            }
        }

        /// <summary>
        /// Dots colour with its own field, independent of TalsaTro_FloatingBuySell_DotsColor.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_DotsColor
        {
            get
            {
                return lorriLixFloatingBuySellDotsColor;
            }
            set
            {
                lorriLixFloatingBuySellDotsColor = value;
            }
        }

        /// <summary>
        /// Buy back colour of the LorriLix floating panel, with its own field separate from
        /// TalsaTro_FloatingBuySell_Buy_BackColor and from LorriLix_FloatingBuySell_BackColor
        /// above.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_BackColor
        {
            get
            {
                return lorriLixFloatingBuySellBuyBackColor;
            }
            set
            {
                lorriLixFloatingBuySellBuyBackColor = value;
            }
        }

        #endregion
    }
}
