/*
 * Supplies the dark theme's colours and images for two groups of trading screens by overriding
 * cls_Theme properties. Each property reads and writes one field named after it in camelCase.
 * Screens that hold a cls_Theme reference reach these values through virtual dispatch, so when the
 * object is a cls_Theme_Dark they get the fields kept here. No getter computes or falls back, and
 * no setter checks, converts or announces the new value, so a change shows only where the property
 * is read again afterward. The Color members copy a value, while the Image members hand out the
 * same object they were given.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region Bid Ask Volume

        /// <summary>
        /// Color is a struct, so this getter returns a copy. A caller that changes its copy leaves
        /// the theme untouched, and only an assignment through this setter changes what later
        /// readers see. For example, storing Color.FromArgb(255, 30, 30, 30) keeps those four
        /// components whatever the caller's variable holds afterward.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_BackColor 
        {
            get { return nordevioFloatingBuySellBackColor; }
            set { nordevioFloatingBuySellBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_BorderColor 
        {
            get { return nordevioFloatingBuySellBorderColor; }
            set { nordevioFloatingBuySellBorderColor = value; }
        }

        /// <summary>
        /// Background, border and dots are three independent fields for the box as a whole, so one
        /// can be retuned without touching the other two. The entries after them split by Buy and
        /// Sell.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_DotsColor 
        {
            get { return nordevioFloatingBuySellDotsColor; }
            set { nordevioFloatingBuySellDotsColor = value; }
        }

        /// <summary>
        /// The Buy group has five entries: back, highlight back, highlight font, text and value.
        /// The Sell group below repeats the same five in the same order, and nothing here derives
        /// one side from the other, so a change to one side's colours must be made on the other by
        /// hand.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Buy_BackColor 
        {
            get { return nordevioFloatingBuySellBuyBackColor; }
            set { nordevioFloatingBuySellBuyBackColor = value; }
        }

        /// <summary>
        /// The highlight pair is stored apart from the normal back and text colours, so the drawing
        /// code must choose which pair to read. The setters are independent, so setting only the
        /// highlight back leaves the highlight font at whatever it held.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Buy_HighlightBackColor
        {
            get { return nordevioFloatingBuySellBuyHighlightBackColor; }
            set { nordevioFloatingBuySellBuyHighlightBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Buy_HighlightFontColor
        {
            get { return nordevioFloatingBuySellBuyHighlightFontColor; }
            set { nordevioFloatingBuySellBuyHighlightFontColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Buy_TextColor 
        {
            get { return nordevioFloatingBuySellBuyTextColor; }
            set { nordevioFloatingBuySellBuyTextColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Buy_ValueColor 
        {
            get { return nordevioFloatingBuySellBuyValueColor; }
            set { nordevioFloatingBuySellBuyValueColor = value; }
        }

        /// <summary>
        /// This is the Sell counterpart of Nordevio_FloatingBuySell_Buy_BackColor. The two are
        /// separate fields, so giving both sides one colour takes two assignments.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Sell_BackColor
        {
            get { return nordevioFloatingBuySellSellBackColor; }
            set { nordevioFloatingBuySellSellBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_HighlightBackColor
        {
            get { return nordevioFloatingBuySellSellHighlightBackColor; }
            set { nordevioFloatingBuySellSellHighlightBackColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_HighlightFontColor
        {
            get { return nordevioFloatingBuySellSellHighlightFontColor; }
            set { nordevioFloatingBuySellSellHighlightFontColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_TextColor 
        {
            get { return nordevioFloatingBuySellSellTextColor; }
            set { nordevioFloatingBuySellSellTextColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Sell_ValueColor 
        {
            get { return nordevioFloatingBuySellSellValueColor; }
            set { nordevioFloatingBuySellSellValueColor = value; }
        }

        /// <summary>
        /// Like the back, border and dots colours, the Symbol text and value pair is not split by
        /// side, so one setting serves both.
        /// </summary>
        public override Color Nordevio_FloatingBuySell_Symbol_TextColor
        {
            get { return nordevioFloatingBuySellSymbolTextColor; }
            set { nordevioFloatingBuySellSymbolTextColor = value; }
        }

        public override Color Nordevio_FloatingBuySell_Symbol_ValueColor
        {
            get { return nordevioFloatingBuySellSymbolValueColor; }
            set { nordevioFloatingBuySellSymbolValueColor = value; }
        }

        #endregion

        #region Order History
        /// <summary>
        /// The order details area keeps a label fore colour and a separate one named Rejected.
        /// Nothing in these properties decides which applies; the reading code makes that choice
        /// for each item it draws.
        /// </summary>
        public override Color Nordevio_OrderDetails_Label_ForeColor
        {
            get { return nordevioOrderDetailsLabelForeColor; }
            set { nordevioOrderDetailsLabelForeColor = value; }
        }

        public override Color Nordevio_OrderDetails_Rejected_ForeColor
        {
            get { return nordevioOrderDetailsRejectedForeColor; }
            set { nordevioOrderDetailsRejectedForeColor = value; }
        }
        #endregion

        #region Buy And Sell

        #region General Buy And Sell

        /// <summary>
        /// The label fore colour and the form back colour are not split by side, unlike the entries
        /// that follow, which come as a Buy copy and a Sell copy.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Label_ForeColor
        {
            get { return nordevioBuyAndSellLabelForeColor; }
            set { nordevioBuyAndSellLabelForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Form_BackColor
        {
            get { return nordevioBuyAndSellFormBackColor; }
            set { nordevioBuyAndSellFormBackColor = value; }
        }

        #endregion // General Buy And Sell

        #region Buy

        /// <summary>
        /// The Buy settings start here. Each of the eleven has a Sell counterpart in the same
        /// position further down. PurchasePowerColor sits where the Sell side has
        /// FreeQuantityColor, and Buttons_ForeColor sits where it has
        /// ButtonsContinueAndEdit_ForeColor.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get { return nordevioBuyAndSellBuyOrderInfoBackColor; }
            set { nordevioBuyAndSellBuyOrderInfoBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_PurchasePowerColor
        {
            get { return nordevioBuyAndSellBuyPurchasePowerColor; }
            set { nordevioBuyAndSellBuyPurchasePowerColor = value; }
        }


        public override Color Nordevio_BuyAndSell_Buy_TextBox_BorderColor
        {
            get { return nordevioBuyAndSellBuyTextBoxBorderColor; }
            set { nordevioBuyAndSellBuyTextBoxBorderColor = value; }
        }

        /// <summary>
        /// Each Buy button has a resting and a hover background in two fields. Whatever swaps them
        /// on mouse enter and leave has to read both, and the hover value stays as it was until it
        /// is assigned.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get { return nordevioBuyAndSellBuyButtonContinueBackColor; }
            set { nordevioBuyAndSellBuyButtonContinueBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get { return nordevioBuyAndSellBuyButtonContinueHoverBackColor; }
            set { nordevioBuyAndSellBuyButtonContinueHoverBackColor = value; }
        }

        /// <summary>
        /// A single fore colour covers the Buy buttons, while their back colours come one per
        /// button and per state.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_Buttons_ForeColor
        {
            get { return nordevioBuyAndSellBuyButtonsForeColor; }
            set { nordevioBuyAndSellBuyButtonsForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get { return nordevioBuyAndSellBuyButtonCancelBackColor; }
            set { nordevioBuyAndSellBuyButtonCancelBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get { return nordevioBuyAndSellBuyButtonCancelHoverBackColor; }
            set { nordevioBuyAndSellBuyButtonCancelHoverBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            get { return nordevioBuyAndSellBuyButtonEditBackColor; }
            set { nordevioBuyAndSellBuyButtonEditBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            get { return nordevioBuyAndSellBuyButtonEditHoverBackColor; }
            set { nordevioBuyAndSellBuyButtonEditHoverBackColor = value; }
        }

        /// <summary>
        /// The read-only text background is kept per side, so Buy and Sell can shade their
        /// non-editable fields differently.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            get { return nordevioBuyAndSellBuyReadOnlyTextBackColor; }
            set { nordevioBuyAndSellBuyReadOnlyTextBackColor = value; }
        }
        #endregion // Buy Code

        #region Sell
        public override Color Nordevio_BuyAndSell_Sell_OrderInfo_BackColor
        {
            get { return nordevioBuyAndSellSellOrderInfoBackColor; }
            set { nordevioBuyAndSellSellOrderInfoBackColor = value; }
        }

        /// <summary>
        /// This holds the Sell-side slot matching the Buy side's PurchasePowerColor. The two are
        /// distinct fields and can differ.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Sell_FreeQuantityColor
        {
            get { return nordevioBuyAndSellSellFreeQuantityColor; }
            set { nordevioBuyAndSellSellFreeQuantityColor = value; }
        }
        public override Color Nordevio_BuyAndSell_Sell_TextBox_BorderColor
        {
            get { return nordevioBuyAndSellSellTextBoxBorderColor; }
            set { nordevioBuyAndSellSellTextBoxBorderColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            get { return nordevioBuyAndSellSellButtonContinueBackColor; }
            set { nordevioBuyAndSellSellButtonContinueBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            get { return nordevioBuyAndSellSellButtonContinueHoverBackColor; }
            set { nordevioBuyAndSellSellButtonContinueHoverBackColor = value; }
        }

        /// <summary>
        /// The Sell side's shared button fore colour is named for the continue and edit buttons. It
        /// occupies the slot that Buttons_ForeColor holds on the Buy side.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            get { return nordevioBuyAndSellSellButtonsContinueAndEditForeColor; }
            set { nordevioBuyAndSellSellButtonsContinueAndEditForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get { return nordevioBuyAndSellSellButtonCancelBackColor; }
            set { nordevioBuyAndSellSellButtonCancelBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get { return nordevioBuyAndSellSellButtonCancelHoverBackColor; }
            set { nordevioBuyAndSellSellButtonCancelHoverBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            get { return nordevioBuyAndSellSellButtonEditBackColor; }
            set { nordevioBuyAndSellSellButtonEditBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            get { return nordevioBuyAndSellSellButtonEditHoverBackColor; }
            set { nordevioBuyAndSellSellButtonEditHoverBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            get { return nordevioBuyAndSellSellReadOnlyTextBackColor; }
            set { nordevioBuyAndSellSellReadOnlyTextBackColor = value; }
        }
        #endregion // Sell

        #region Symbol Info

        /// <summary>
        /// The company info font colour is kept apart from the warning colours that follow, so the
        /// two kinds of text can be styled separately.
        /// </summary>
        public override Color Nordevio_BuyAndSell_CompanyInfo_FontColor
        {
            get { return nordevioBuyAndSellCompanyInfoFontColor; }
            set { nordevioBuyAndSellCompanyInfoFontColor = value; }
        }

        /// <summary>
        /// This is an Image, not a Color. The setter keeps the reference it is given, so the theme
        /// and the caller share one object, and disposing that object elsewhere also affects what
        /// this getter returns.
        /// </summary>
        public override Image Nordevio_BuyAndSell_Wraning_Icon
        {
            get { return nordevioBuyAndSellWraningIcon; }
            set { nordevioBuyAndSellWraningIcon = value; }
        }

        public override Color Nordevio_BuyAndSell_Warning_FontColor
        {
            get { return nordevioBuyAndSellWarningFontColor; }
            set { nordevioBuyAndSellWarningFontColor = value; }
        }


        /// <summary>
        /// The warning back colour and the warning font colour above are set independently.
        /// Changing one leaves the other as it was, so the two are normally updated together to
        /// keep contrast.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Warning_BackColor
        {
            get { return nordevioBuyAndSellWarningBackColor; }
            set { nordevioBuyAndSellWarningBackColor = value; }
        }

        #endregion // Symbol INfo        

        #region Order Options
        /// <summary>
        /// The options colours come as two parallel trios, one for MyPortfolio and one for
        /// MyOrders. Each trio has a back colour plus a mouse-over back and fore colour. The trios
        /// share no field, so making them match means setting all six.
        /// </summary>
        public override Color Nordevio_MyPortfolio_Options_BackColor
        {
            get { return nordevioMyPortfolioOptionsBackColor; }
            set { nordevioMyPortfolioOptionsBackColor = value; }
        }

        public override Color Nordevio_MyPortfolio_Options_MouseOver_BackColor
        {
            get { return nordevioMyPortfolioOptionsMouseOverBackColor; }
            set { nordevioMyPortfolioOptionsMouseOverBackColor = value; }
        }

        public override Color Nordevio_MyPortfolio_Options_MouseOver_ForeColor
        {
            get { return nordevioMyPortfolioOptionsMouseOverForeColor; }
            set { nordevioMyPortfolioOptionsMouseOverForeColor = value; }
        }

        /// <summary>
        /// This is the MyOrders counterpart of Nordevio_MyPortfolio_Options_BackColor, with its own
        /// field.
        /// </summary>
        public override Color Nordevio_MyOrders_Options_BackColor
        {
            get { return nordevioMyOrdersOptionsBackColor; }
            set { nordevioMyOrdersOptionsBackColor = value; }
        }

        public override Color Nordevio_MyOrders_Options_MouseOver_BackColor
        {
            get { return nordevioMyOrdersOptionsMouseOverBackColor; }
            set { nordevioMyOrdersOptionsMouseOverBackColor = value; }
        }

        public override Color Nordevio_MyOrders_Options_MouseOver_ForeColor
        {
            get { return nordevioMyOrdersOptionsMouseOverForeColor; }
            set { nordevioMyOrdersOptionsMouseOverForeColor = value; }
        }
        #endregion // Order Options

        #region Profit Calc.
        /// <summary>
        /// The type is written with its full System.Drawing.Image name. It is the same type as the
        /// Image used elsewhere in the file through the using directive.
        /// </summary>
        public override System.Drawing.Image Nordevio_BuyAndSell_Calc
        {
            get { return nordevioBuyAndSellCalcImage; }
            set { nordevioBuyAndSellCalcImage = value; }
        }

        /// <summary>
        /// The Pnl fore and border colours are separate fields from the calculator image above, so
        /// they can be changed without replacing the image.
        /// </summary>
        public override Color Nordevio_BuyAndSell_Calc_Pnl_ForeColor
        {
            get { return nordevioBuyAndSellCalcPnlForeColor; }
            set { nordevioBuyAndSellCalcPnlForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_Calc_Pnl_BorderColor
        {
            get { return nordevioBuyAndSellCalcPnlBorderColor; }
            set { nordevioBuyAndSellCalcPnlBorderColor = value; }
        }
        #endregion // Profit Calc

        #region DropDown Panel 

        /// <summary>
        /// These properties drop the underscore after Nordevio, so a search for the Nordevio_
        /// prefix misses them. One fore colour serves the send button for both sides. The back,
        /// hover back, border and hover border colours each come as a Buy field and a Sell field.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_ForeColor
        {
            get { return nordevioBuyAndSellSendButtonForeColor; }
            set { nordevioBuyAndSellSendButtonForeColor = value; }
        }

        /// <summary>
        /// The hover back and hover border are separate from the resting back and border. The code
        /// that handles hovering picks the matching pair; nothing here switches them.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_Buy_HoverBackColor
        {
            get { return nordevioBuyAndSellSendButtonBuyHoverBackColor; }
            set { nordevioBuyAndSellSendButtonBuyHoverBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Buy_BackColor
        {
            get { return nordevioBuyAndSellSendButtonBuyBackColor; }
            set { nordevioBuyAndSellSendButtonBuyBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Buy_BorderColor
        {
            get { return nordevioBuyAndSellSendButtonBuyBorderColor; }
            set { nordevioBuyAndSellSendButtonBuyBorderColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            get { return nordevioBuyAndSellSendButtonBuyHoverBorderColor; }
            set { nordevioBuyAndSellSendButtonBuyHoverBorderColor = value; }
        }

        /// <summary>
        /// The Sell send button's four colours mirror the Buy set above, one field each.
        /// </summary>
        public override Color NordevioBuyAndSell_SendButton_Sell_BackColor
        {
            get { return nordevioBuyAndSellSendButtonSellBackColor; }
            set { nordevioBuyAndSellSendButtonSellBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Sell_HoverBackColor
        {
            get { return nordevioBuyAndSellSendButtonSellHoverBackColor; }
            set { nordevioBuyAndSellSendButtonSellHoverBackColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Sell_BorderColor
        {
            get { return nordevioBuyAndSellSendButtonSellBorderColor; }
            set { nordevioBuyAndSellSendButtonSellBorderColor = value; }
        }

        public override Color NordevioBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get { return nordevioBuyAndSellSendButtonSellHoverBorderColor; }
            set { nordevioBuyAndSellSendButtonSellHoverBorderColor = value; }
        }
        #endregion // DropDown Panel

        #region Logo
        /// <summary>
        /// The logo background stands alone in its group and is not tied to any Buy or Sell colour.
        /// </summary>
        public override Color Nordevio_Logo_BackColor
        {
            get { return nordevioLogoBackColor; }
            set { nordevioLogoBackColor = value; }
        }
        #endregion

        #region Price Volume

        /// <summary>
        /// The price volume colours form a two-by-two grid of back colours, Buy or Sell and
        /// selected or not. One font colour serves the selected state and one the not-selected
        /// state, shared by both sides. For example, a selected Sell entry combines
        /// SellSelected_BackColor with SelectedFontColor.
        /// </summary>
        public override Color Nordevio_BuyAndSell_PriceVolume_SelectedFontColor
        {
            get { return nordevioBuyAndSellPriceVolumeSelectedFontColor; }
            set { nordevioBuyAndSellPriceVolumeSelectedFontColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get { return nordevioBuyAndSellPriceVolumeBuySelectedBackColor; }
            set { nordevioBuyAndSellPriceVolumeBuySelectedBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get { return nordevioBuyAndSellPriceVolumeSellSelectedBackColor; }
            set { nordevioBuyAndSellPriceVolumeSellSelectedBackColor = value; }
        }

        /// <summary>
        /// The not-selected font colour is shared by the Buy and Sell not-selected backs below, so
        /// it has to read well on both.
        /// </summary>
        public override Color Nordevio_BuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get { return nordevioBuyAndSellPriceVolumeNotSelectedFontColor; }
            set { nordevioBuyAndSellPriceVolumeNotSelectedFontColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get { return nordevioBuyAndSellPriceVolumeBuyNotSelectedBackColor; }
            set { nordevioBuyAndSellPriceVolumeBuyNotSelectedBackColor = value; }
        }

        public override Color Nordevio_BuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get { return nordevioBuyAndSellPriceVolumeSellNotSelectedBackColor; }
            set { nordevioBuyAndSellPriceVolumeSellNotSelectedBackColor = value; }
        }


        #endregion

        #region ADvanced Options
        /// <summary>
        /// The advanced options toggle uses four images, show or hide, each at rest and on mouse
        /// hover, plus four matching fore colours further down. Code that switches between showing
        /// and hiding has to pick from both sets for its current state.
        /// </summary>
        public override Image Nordevio_BuyAndSell_ShowAdvancedOptions
        {
            get { return nordevioBuyAndSellShowAdvancedOptionsImage; }
            set { nordevioBuyAndSellShowAdvancedOptionsImage = value; }
        }

        public override Image Nordevio_BuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get { return nordevioBuyAndSellShowAdvancedOptionsMouseHoverImage; }
            set { nordevioBuyAndSellShowAdvancedOptionsMouseHoverImage = value; }
        }

        public override Image Nordevio_BuyAndSell_HideAdvancedOptions
        {
            get { return nordevioBuyAndSellHideAdvancedOptionsImage; }
            set { nordevioBuyAndSellHideAdvancedOptionsImage = value; }
        }

        public override Image Nordevio_BuyAndSell_HideAdvancedOptions_MouseHover
        {
            get { return nordevioBuyAndSellHideAdvancedOptionsMouseHoverImage; }
            set { nordevioBuyAndSellHideAdvancedOptionsMouseHoverImage = value; }
        }

        /// <summary>
        /// The fore colours follow the same show/hide by rest/hover grid as the four images above.
        /// Each cell is its own field, so updating one image's look may also call for updating its
        /// colour.
        /// </summary>
        public override Color Nordevio_BuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get { return nordevioBuyAndSellShowAdvancedOptionsForeColor; }
            set { nordevioBuyAndSellShowAdvancedOptionsForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor
        {
            get { return nordevioBuyAndSellHideAdvancedOptionsForeColor; }
            set { nordevioBuyAndSellHideAdvancedOptionsForeColor = value; }
        }

        public override Color Nordevio_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get { return nordevioBuyAndSellShowAdvancedOptionsForeColorMouseHover; }
            set { nordevioBuyAndSellShowAdvancedOptionsForeColorMouseHover = value; }
        }

        public override Color Nordevio_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get { return nordevioBuyAndSellHideAdvancedOptionsForeColorMouseHover; }
            set { nordevioBuyAndSellHideAdvancedOptionsForeColorMouseHover = value; }
        }
        #endregion

        #endregion

        #region CYBENIX
        /// <summary>
        /// The members from here on belong to the second trading platform. They are stored in
        /// fields separate from the Nordevio ones, so changing one platform's look never changes
        /// the other's.
        /// </summary>
        public override Image SeldaBexImage
        {
            // The getter returns whatever Image reference was last stored, and the setter replaces
            // it without disposing the previous one.
            get { return seldaBexImage; }
            set { seldaBexImage = value; }
        }

        /// <summary>
        /// The small up and down arrows and SeldaBex_Small_Equal further down are three separate
        /// images, so a new look needs all three replaced.
        /// </summary>
        public override Image SeldaBex_Small_Arrow_Up
        {
            get { return seldaBexSmallArrowUpImage; }
            set { seldaBexSmallArrowUpImage = value; }
        }

        public override Image SeldaBex_Small_Arrow_Down
        {
            get { return seldaBexSmallArrowDownImage; }
            set { seldaBexSmallArrowDownImage = value; }
        }

        /// <summary>
        /// The calendar and close images are plain independent slots. Assigning one has no effect
        /// on any other image.
        /// </summary>
        public override Image SeldaBex_Calendar
        {
            get { return seldaBexCalendarImage; }
            set { seldaBexCalendarImage = value; }
        }
        public override Image SeldaBex_Close
        {
            get { return seldaBexCloseImage; }
            set { seldaBexCloseImage = value; }
        }

        /// <summary>
        /// Connect and Disconnect are separate images, so a caller shows a change of state by
        /// reading the other property rather than altering one image.
        /// </summary>
        public override Image SeldaBex_Connect
        {
            get { return seldaBexConnectImage; }
            set { seldaBexConnectImage = value; }
        }
        public override Image SeldaBex_Disconnect
        {
            get { return seldaBexDisconnectImage; }
            set { seldaBexDisconnectImage = value; }
        }
        /// <summary>
        /// The main menu icon and the checked mark each have a MouseEnter variant in its own field.
        /// The hover image is not derived from the resting one and must be supplied separately.
        /// </summary>
        public override Image SeldaBex_MainMenu_Icon
        {
            get { return seldaBexMainMenuIconImage; }
            set { seldaBexMainMenuIconImage = value; }
        }

        public override Image SeldaBex_MainMenu_Icon_MouseEnter
        {
            get { return seldaBexMainMenuIconMouseEnterImage; }
            set { seldaBexMainMenuIconMouseEnterImage = value; }
        }
        /// <summary>
        /// Orders and Portfolio each appear twice, once with a MainMenu prefix and once without.
        /// Each of the four has its own field, so replacing one of a pair leaves the other
        /// unchanged.
        /// </summary>
        public override Image SeldaBex_MainMenu_Orders
        {
            get { return seldaBexMainMenuOrdersImage; }
            set { seldaBexMainMenuOrdersImage = value; }
        }
        public override Image SeldaBex_Orders
        {
            get { return seldaBexOrdersImage; }
            set { seldaBexOrdersImage = value; }
        }
        public override Image SeldaBex_MainMenu_Portfolio
        {
            get { return seldaBexMainMenuPortfolioImage; }
            set { seldaBexMainMenuPortfolioImage = value; }
        }

        public override Image SeldaBex_Portfolio
        {
            get { return seldaBexPortfolioImage; }
            set { seldaBexPortfolioImage = value; }
        }
        /// <summary>
        /// Trade_Buy, Trade_Sell and Trade are three independent images. Choosing which one to show
        /// for a side is left to the reading code.
        /// </summary>
        public override Image SeldaBex_Trade_Buy
        {
            get { return seldaBexTradeBuyImage; }
            set { seldaBexTradeBuyImage = value; }
        }
        public override Image SeldaBex_Trade_Sell
        {
            get { return seldaBexTradeSellImage; }
            set { seldaBexTradeSellImage = value; }
        }
        public override Image SeldaBex_Trade
        {
            get { return seldaBexTradeImage; }
            set { seldaBexTradeImage = value; }
        }
        public override Image SeldaBex_Order_Details
        {
            get { return seldaBexOrderDetailsImage; }
            set { seldaBexOrderDetailsImage = value; }
        }
        /// <summary>
        /// This is the resting form of the checked mark; SeldaBex_MainMenu_Checked_MouseEnter below
        /// holds its hover form.
        /// </summary>
        public override Image SeldaBex_MainMenu_Checked
        {
            get { return seldaBexMainMenuCheckedImage; }
            set { seldaBexMainMenuCheckedImage = value; }
        }

        public override Image SeldaBex_MainMenu_Checked_MouseEnter
        {
            get { return seldaBexMainMenuCheckedMouseEnterImage; }
            set { seldaBexMainMenuCheckedMouseEnterImage = value; }
        }

        /// <summary>
        /// This completes the small image trio begun by the up and down arrows.
        /// </summary>
        public override Image SeldaBex_Small_Equal
        {
            get { return seldaBexSmallEqualImage; }
            set { seldaBexSmallEqualImage = value; }
        }

        /// <summary>
        /// The floating quote box colours here follow the same layout as the Nordevio set at the
        /// top of the class, but they are held in separate fields.
        /// </summary>
        public override Color SeldaBex_FloatingBuySell_BackColor 
        {
            // This sets the whole box's background. The entries after it split into Buy and Sell.
            get { return seldaBexFloatingBuySellBackColor; }
            set { seldaBexFloatingBuySellBackColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_BorderColor 
        {
            get { return seldaBexFloatingBuySellBorderColor; }
            set { seldaBexFloatingBuySellBorderColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_DotsColor 
        {
            get { return seldaBexFloatingBuySellDotsColor; }
            set { seldaBexFloatingBuySellDotsColor = value; }
        }

        /// <summary>
        /// The Buy group here has the same five entries, in the same order, as the Nordevio Buy
        /// group.
        /// </summary>
        public override Color SeldaBex_FloatingBuySell_Buy_BackColor 
        {
            get { return seldaBexFloatingBuySellBuyBackColor; }
            set { seldaBexFloatingBuySellBuyBackColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_Buy_HighlightBackColor 
        {
            get { return seldaBexFloatingBuySellBuyHighlightBackColor; }
            set { seldaBexFloatingBuySellBuyHighlightBackColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_Buy_HighlightFontColor
        {
            get { return seldaBexFloatingBuySellBuyHighlightFontColor; }
            set { seldaBexFloatingBuySellBuyHighlightFontColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_Buy_TextColor 
        {
            get { return seldaBexFloatingBuySellBuyTextColor; }
            set { seldaBexFloatingBuySellBuyTextColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_Buy_ValueColor 
        {
            get { return seldaBexFloatingBuySellBuyValueColor; }
            set { seldaBexFloatingBuySellBuyValueColor = value; }
        }

        /// <summary>
        /// The Sell back colour is read independently of the Sell highlight pair that follows.
        /// </summary>
        public override Color SeldaBex_FloatingBuySell_Sell_BackColor
        {
            get { return seldaBexFloatingBuySellSellBackColor; }
            set { seldaBexFloatingBuySellSellBackColor = value; }
        }

        public override Color SeldaBex_FloatingBuySell_Sell_HighlightBackColor 
        {
            get { return seldaBexFloatingBuySellSellHighlightBackColor; }
            set { seldaBexFloatingBuySellSellHighlightBackColor = value; }
        }

        /// <summary>
        /// This pairs with SeldaBex_FloatingBuySell_Sell_HighlightBackColor above, as the Buy
        /// highlight font pairs with its back. The two are set apart, so a theme change should
        /// update both to keep text and background in step.
        /// </summary>
        public override Color SeldaBex_FloatingBuySell_Sell_HighlightFontColor
        {
            get { return seldaBexFloatingBuySellSellHighlightFontColor; }
            set { seldaBexFloatingBuySellSellHighlightFontColor = value; }
        }
        #endregion
    }

}
