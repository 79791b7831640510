/*
 * Holds the dark theme's colour and image settings for the TalsaTro and LorriLix groups by
 * overriding cls_Theme properties. Each property reads and writes one private field and does
 * nothing else. Because the members override cls_Theme, code that holds a cls_Theme reference to a
 * cls_Theme_Dark object gets these values through virtual dispatch. Color values are returned as
 * struct copies, but Image values are shared references, so disposing or drawing on a returned
 * image affects every other reader. Setters raise no event, so a change reaches a control only
 * when that control reads the property again.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region PROPERTIES

        #region TalsaTro_BuyAndSell_Buy

        /// <summary>
        /// The normal and hover colours of the Buy continue button are stored in separate fields.
        /// Neither is derived from the other, so a theme that changes one must set the other
        /// itself.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get { return talsaTroBuyAndSellBuyButtonContinueBackColor; }
            set { talsaTroBuyAndSellBuyButtonContinueBackColor = value; }
        }

        /// <summary>
        /// This hover value replaces the back colour above only when the reading control swaps it
        /// in. Nothing here switches between the two.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get { return talsaTroBuyAndSellBuyButtonContinueHoverBackColor; }
            set { talsaTroBuyAndSellBuyButtonContinueHoverBackColor = value; }
        }

        /// <summary>
        /// One field serves as the fore colour for every Buy button that reads this property.
        /// Assigning it changes the text colour of all of them at once, and the Sell group keeps
        /// its own separate field.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_Buttons_ForeColor
        {
            get { return talsaTroBuyAndSellBuyButtonsForeColor; }
            set { talsaTroBuyAndSellBuyButtonsForeColor = value; }
        }

        /// <summary>
        /// The cancel button has its own normal and hover pair, separate from the continue pair.
        /// Giving both buttons the same colour means assigning both fields.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get { return talsaTroBuyAndSellBuyButtonCancelBackColor; }
            set { talsaTroBuyAndSellBuyButtonCancelBackColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get { return talsaTroBuyAndSellBuyButtonCancelHoverBackColor; }
            set { talsaTroBuyAndSellBuyButtonCancelHoverBackColor = value; }
        }

        /// <summary>
        /// The edit button follows the same normal and hover pattern as continue and cancel, with
        /// its own two fields.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            get { return talsaTroBuyAndSellBuyButtonEditBackColor; }
            set { talsaTroBuyAndSellBuyButtonEditBackColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            get { return talsaTroBuyAndSellBuyButtonEditHoverBackColor; }
            set { talsaTroBuyAndSellBuyButtonEditHoverBackColor = value; }
        }

        /// <summary>
        /// This read-only text background belongs to the Buy group only. Its Sell counterpart
        /// further down is a different field, so the two sides can differ.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            get { return talsaTroBuyAndSellBuyReadOnlyTextBackColor; }
            set { talsaTroBuyAndSellBuyReadOnlyTextBackColor = value; }
        }

        #endregion

        #region TalsaTro_BuyAndSell_Sell

        /// <summary>
        /// The Sell group mirrors the Buy group but keeps every value in its own field. Nothing is
        /// shared with the Buy properties, so changing a Buy colour never affects a Sell screen.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_OrderInfo_BackColor
        {
            get { return talsaTroBuyAndSellSellOrderInfoBackColor; }
            set { talsaTroBuyAndSellSellOrderInfoBackColor = value; }
        }

        /// <summary>
        /// This is a single Color with no link to any quantity. The property stores the colour and
        /// does not decide when it is applied.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_FreeQuantityColor
        {
            get { return talsaTroBuyAndSellSellFreeQuantityColor; }
            set { talsaTroBuyAndSellSellFreeQuantityColor = value; }
        }

        /// <summary>
        /// This is the text-box border colour for the Sell group. The LorriLix Buy group further
        /// down has its own text-box border field.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_TextBox_BorderColor
        {
            get { return talsaTroBuyAndSellSellTextBoxBorderColor; }
            set { talsaTroBuyAndSellSellTextBoxBorderColor = value; }
        }

        /// <summary>
        /// The Sell continue button has a normal and hover pair, just like the Buy one, but in
        /// separate fields.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            get { return talsaTroBuyAndSellSellButtonContinueBackColor; }
            set { talsaTroBuyAndSellSellButtonContinueBackColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            get { return talsaTroBuyAndSellSellButtonContinueHoverBackColor; }
            set { talsaTroBuyAndSellSellButtonContinueHoverBackColor = value; }
        }

        /// <summary>
        /// One field covers the fore colour of both the continue and edit Sell buttons, so they
        /// cannot be given different text colours through this class. The cancel button is not
        /// covered by this property.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            get { return talsaTroBuyAndSellSellButtonsContinueAndEditForeColor; }
            set { talsaTroBuyAndSellSellButtonsContinueAndEditForeColor = value; }
        }

        /// <summary>
        /// The normal and hover colours of the Sell cancel button are stored independently of the
        /// Buy cancel pair.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get { return talsaTroBuyAndSellSellButtonCancelBackColor; }
            set { talsaTroBuyAndSellSellButtonCancelBackColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get { return talsaTroBuyAndSellSellButtonCancelHoverBackColor; }
            set { talsaTroBuyAndSellSellButtonCancelHoverBackColor = value; }
        }

        /// <summary>
        /// These are the Sell edit button's normal and hover colours, following the same pairing as
        /// the other buttons.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            get { return talsaTroBuyAndSellSellButtonEditBackColor; }
            set { talsaTroBuyAndSellSellButtonEditBackColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            get { return talsaTroBuyAndSellSellButtonEditHoverBackColor; }
            set { talsaTroBuyAndSellSellButtonEditHoverBackColor = value; }
        }

        /// <summary>
        /// This is the Sell read-only text background, separate from the Buy field of the same
        /// role.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            get { return talsaTroBuyAndSellSellReadOnlyTextBackColor; }
            set { talsaTroBuyAndSellSellReadOnlyTextBackColor = value; }
        }

        #endregion

        #region TalsaTro_BuyAndSell_CompanyInfo

        /// <summary>
        /// This single font colour is the only value kept for the company-info group.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_CompanyInfo_FontColor
        {
            get { return talsaTroBuyAndSellCompanyInfoFontColor; }
            set { talsaTroBuyAndSellCompanyInfoFontColor = value; }
        }

        #endregion

        #region TalsaTro_BuyAndSell_Warning

        /// <summary>
        /// This returns the stored Image reference itself, so every reader gets the same instance.
        /// Setting null stores null, and a control that reads it then gets null back.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_Wraning_Icon
        {
            get { return talsaTroBuyAndSellWraningIcon; }
            set { talsaTroBuyAndSellWraningIcon = value; }
        }

        /// <summary>
        /// The warning font and back colours are independent fields, so replacing the icon above
        /// leaves them unchanged, and the reverse also holds.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Warning_FontColor
        {
            get { return talsaTroBuyAndSellWarningFontColor; }
            set { talsaTroBuyAndSellWarningFontColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Warning_BackColor
        {
            get { return talsaTroBuyAndSellWarningBackColor; }
            set { talsaTroBuyAndSellWarningBackColor = value; }
        }

        #endregion

        #region TalsaTro_MyPortfolio_Options

        /// <summary>
        /// The portfolio options keep three values: a resting back colour and a mouse-over back and
        /// fore colour. The resting fore colour is not part of this set.
        /// </summary>
        public override Color TalsaTro_MyPortfolio_Options_BackColor
        {
            get { return talsaTroMyPortfolioOptionsBackColor; }
            set { talsaTroMyPortfolioOptionsBackColor = value; }
        }

        /// <summary>
        /// Swapping to this colour on mouse-over and back again afterwards is left to the control.
        /// This property only stores the value.
        /// </summary>
        public override Color TalsaTro_MyPortfolio_Options_MouseOver_BackColor
        {
            get { return talsaTroMyPortfolioOptionsMouseOverBackColor; }
            set { talsaTroMyPortfolioOptionsMouseOverBackColor = value; }
        }

        public override Color TalsaTro_MyPortfolio_Options_MouseOver_ForeColor
        {
            get { return talsaTroMyPortfolioOptionsMouseOverForeColor; }
            set { talsaTroMyPortfolioOptionsMouseOverForeColor = value; }
        }

        #endregion

        #region TalsaTro_MyOrders_Options

        /// <summary>
        /// The orders options use the same three-value layout as the portfolio options but their
        /// own fields, so the two menus can be themed apart.
        /// </summary>
        public override Color TalsaTro_MyOrders_Options_BackColor
        {
            get { return talsaTroMyOrdersOptionsBackColor; }
            set { talsaTroMyOrdersOptionsBackColor = value; }
        }

        /// <summary>
        /// This is the mouse-over back colour for the orders options, independent of the portfolio
        /// mouse-over field.
        /// </summary>
        public override Color TalsaTro_MyOrders_Options_MouseOver_BackColor
        {
            get { return talsaTroMyOrdersOptionsMouseOverBackColor; }
            set { talsaTroMyOrdersOptionsMouseOverBackColor = value; }
        }

        public override Color TalsaTro_MyOrders_Options_MouseOver_ForeColor
        {
            get { return talsaTroMyOrdersOptionsMouseOverForeColor; }
            set { talsaTroMyOrdersOptionsMouseOverForeColor = value; }
        }

        #endregion

        #region TalsaTro_BuyAndSell

        #region TalsaTro_BuyAndSell_Calc

        /// <summary>
        /// This member holds an Image, while the two Calc members after it hold colours for the
        /// same group.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_Calc
        {
            get { return talsaTroBuyAndSellCalc; }
            set { talsaTroBuyAndSellCalc = value; }
        }

        /// <summary>
        /// The panel's fore and border colours are stored separately, so a border change leaves the
        /// text colour as it was.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_Calc_Pnl_ForeColor
        {
            get { return talsaTroBuyAndSellCalcPnlForeColor; }
            set { talsaTroBuyAndSellCalcPnlForeColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_Calc_Pnl_BorderColor
        {
            get { return talsaTroBuyAndSellCalcPnlBorderColor; }
            set { talsaTroBuyAndSellCalcPnlBorderColor = value; }
        }

        #endregion

        #region TalsaTroBuyAndSell_SendButton

        /// <summary>
        /// One fore colour is shared by the Buy and Sell send buttons, but each side has its own
        /// back and border colours with hover variants. That gives four fields per side plus this
        /// shared one.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_ForeColor
        {
            get { return talsaTroBuyAndSellSendButtonForeColor; }
            set { talsaTroBuyAndSellSendButtonForeColor = value; }
        }

        /// <summary>
        /// These are the Buy send button's resting back colour and its hover replacement. The
        /// matching border pair follows.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_Buy_BackColor
        {
            get { return talsaTroBuyAndSellSendButtonBuyBackColor; }
            set { talsaTroBuyAndSellSendButtonBuyBackColor = value; }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Buy_HoverBackColor
        {
            get { return talsaTroBuyAndSellSendButtonBuyHoverBackColor; }
            set { talsaTroBuyAndSellSendButtonBuyHoverBackColor = value; }
        }

        /// <summary>
        /// The border colours are separate from the back colours, so a theme can change the outline
        /// on hover while keeping the fill, or the other way round.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_Buy_BorderColor
        {
            get { return talsaTroBuyAndSellSendButtonBuyBorderColor; }
            set { talsaTroBuyAndSellSendButtonBuyBorderColor = value; }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            get { return talsaTroBuyAndSellSendButtonBuyHoverBorderColor; }
            set { talsaTroBuyAndSellSendButtonBuyHoverBorderColor = value; }
        }

        /// <summary>
        /// The Sell send button repeats the Buy layout of back, hover back, border and hover border
        /// in its own four fields.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_Sell_BackColor
        {
            get { return talsaTroBuyAndSellSendButtonSellBackColor; }
            set { talsaTroBuyAndSellSendButtonSellBackColor = value; }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Sell_HoverBackColor
        {
            get { return talsaTroBuyAndSellSendButtonSellHoverBackColor; }
            set { talsaTroBuyAndSellSendButtonSellHoverBackColor = value; }
        }

        public override Color TalsaTroBuyAndSell_SendButton_Sell_BorderColor
        {
            get { return talsaTroBuyAndSellSendButtonSellBorderColor; }
            set { talsaTroBuyAndSellSendButtonSellBorderColor = value; }
        }

        /// <summary>
        /// This is the last of the four Sell send-button colours, used in place of the Sell border
        /// colour on hover by whichever control reads it.
        /// </summary>
        public override Color TalsaTroBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get { return talsaTroBuyAndSellSendButtonSellHoverBorderColor; }
            set { talsaTroBuyAndSellSendButtonSellHoverBorderColor = value; }
        }

        #endregion

        #endregion

        #region TalsaTro_Logo

        /// <summary>
        /// This single back colour makes up the whole logo group.
        /// </summary>
        public override Color TalsaTro_Logo_BackColor
        {
            get { return talsaTroLogoBackColor; }
            set { talsaTroLogoBackColor = value; }
        }

        #endregion

        #region TalsaTro_BuyAndSell_PriceVolume

        /// <summary>
        /// Font colours are shared between Buy and Sell, with one for the selected state and one
        /// for the not-selected state. Back colours are split by side and state. So a selected Buy
        /// entry combines this font with the Buy-selected back, and a not-selected Sell entry
        /// combines the not-selected font with the Sell-not-selected back.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_PriceVolume_SelectedFontColor
        {
            get { return talsaTroBuyAndSellPriceVolumeSelectedFontColor; }
            set { talsaTroBuyAndSellPriceVolumeSelectedFontColor = value; }
        }

        /// <summary>
        /// This is the Buy back colour for the selected state. The Sell selected back colour after
        /// it is a separate field.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get { return talsaTroBuyAndSellPriceVolumeBuySelectedBackColor; }
            set { talsaTroBuyAndSellPriceVolumeBuySelectedBackColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get { return talsaTroBuyAndSellPriceVolumeSellSelectedBackColor; }
            set { talsaTroBuyAndSellPriceVolumeSellSelectedBackColor = value; }
        }

        /// <summary>
        /// This font colour applies to not-selected entries on both sides, just as the selected
        /// font colour is shared.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get { return talsaTroBuyAndSellPriceVolumeNotSelectedFontColor; }
            set { talsaTroBuyAndSellPriceVolumeNotSelectedFontColor = value; }
        }

        public override Color TalsaTro_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get { return talsaTroBuyAndSellPriceVolumeBuyNotSelectedBackColor; }
            set { talsaTroBuyAndSellPriceVolumeBuyNotSelectedBackColor = value; }
        }

        /// <summary>
        /// This is the last of the four side-and-state back colours. Together with the two shared
        /// font colours it covers every combination.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get { return talsaTroBuyAndSellPriceVolumeSellNotSelectedBackColor; }
            set { talsaTroBuyAndSellPriceVolumeSellNotSelectedBackColor = value; }
        }

        #endregion

        #region TalsaTro_BuyAndSell_AdvancedOptions

        /// <summary>
        /// Show and hide each have a resting image and a hover image, making four separate Image
        /// references. Every one is shared with each reader and may be null if set so.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_ShowAdvancedOptions
        {
            get { return talsaTroBuyAndSellShowAdvancedOptions; }
            set { talsaTroBuyAndSellShowAdvancedOptions = value; }
        }

        /// <summary>
        /// This hover image is stored apart from the show image above. Nothing here falls back to
        /// the show image when this is null.
        /// </summary>
        public override Image TalsaTro_BuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get { return talsaTroBuyAndSellShowAdvancedOptionsMouseHover; }
            set { talsaTroBuyAndSellShowAdvancedOptionsMouseHover = value; }
        }

        public override Image TalsaTro_BuyAndSell_HideAdvancedOptions
        {
            get { return talsaTroBuyAndSellHideAdvancedOptions; }
            set { talsaTroBuyAndSellHideAdvancedOptions = value; }
        }

        public override Image TalsaTro_BuyAndSell_HideAdvancedOptions_MouseHover
        {
            get { return talsaTroBuyAndSellHideAdvancedOptionsMouseHover; }
            set { talsaTroBuyAndSellHideAdvancedOptionsMouseHover = value; }
        }

        /// <summary>
        /// The fore colours repeat the show and hide split with hover variants, four Color fields
        /// in all.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get { return talsaTroBuyAndSellShowAdvancedOptionsForeColor; }
            set { talsaTroBuyAndSellShowAdvancedOptionsForeColor = value; }
        }

        /// <summary>
        /// This reads and writes the field named talsaTroBuyAndSellHideAdvancedOptionsForeColor, which is a separate field from the Show
        /// foreground colour. Setting one leaves the other unchanged.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor
        {
            get { return talsaTroBuyAndSellHideAdvancedOptionsForeColor; }
            set { talsaTroBuyAndSellHideAdvancedOptionsForeColor = value; }
        }

        /// <summary>
        /// This is the show-side hover fore colour. It is independent of the resting show fore
        /// colour above.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get { return talsaTroBuyAndSellShowAdvancedOptionsForeColorMouseHover; }
            set { talsaTroBuyAndSellShowAdvancedOptionsForeColorMouseHover = value; }
        }

        /// <summary>
        /// This reads and writes the field named talsaTroBuyAndSellHideAdvancedOptionsForeColorMouseHover, which is separate from the Show hover
        /// foreground field. The show and hide hover colours are stored independently.
        /// </summary>
        public override Color TalsaTro_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get { return talsaTroBuyAndSellHideAdvancedOptionsForeColorMouseHover; }
            set { talsaTroBuyAndSellHideAdvancedOptionsForeColorMouseHover = value; }
        }

        #endregion

        #region LorriLix

        #region LorriLix_Images

        /// <summary>
        /// The language images come as a normal and a wide version for each of Arabic and English,
        /// four separate fields in all. Choosing which one to show is up to the caller.
        /// </summary>
        public override Image LorriLixImage_Arabic
        {
            get { return lorriLixImageArabic; }
            set { lorriLixImageArabic = value; }
        }

        public override Image LorriLixImage_English
        {
            get { return lorriLixImageEnglish; }
            set { lorriLixImageEnglish = value; }
        }

        /// <summary>
        /// The wide variants are independent images. Setting the normal Arabic image does not
        /// update the wide one.
        /// </summary>
        public override Image LorriLixImage_Wide_Arabic
        {
            get { return lorriLixImageWideArabic; }
            set { lorriLixImageWideArabic = value; }
        }

        public override Image LorriLixImage_Wide_English
        {
            get { return lorriLixImageWideEnglish; }
            set { lorriLixImageWideEnglish = value; }
        }

        /// <summary>
        /// The small arrow images for up and down are distinct references. The equal image at the
        /// end of this group is stored apart from them.
        /// </summary>
        public override Image LorriLix_Small_Arrow_Up
        {
            get { return lorriLixSmallArrowUp; }
            set { lorriLixSmallArrowUp = value; }
        }

        public override Image LorriLix_Small_Arrow_Down
        {
            get { return lorriLixSmallArrowDown; }
            set { lorriLixSmallArrowDown = value; }
        }

        /// <summary>
        /// Each of these single images is returned as the same shared instance on every read.
        /// </summary>
        public override Image LorriLix_Calendar
        {
            get { return lorriLixCalendar; }
            set { lorriLixCalendar = value; }
        }

        public override Image LorriLix_Close
        {
            get { return lorriLixClose; }
            set { lorriLixClose = value; }
        }

        /// <summary>
        /// Connect and disconnect are two separate images. The property does not track connection
        /// state; it only stores the pictures.
        /// </summary>
        public override Image LorriLix_Connect
        {
            get { return lorriLixConnect; }
            set { lorriLixConnect = value; }
        }

        public override Image LorriLix_Disconnect
        {
            get { return lorriLixDisconnect; }
            set { lorriLixDisconnect = value; }
        }

        /// <summary>
        /// This is the resting main-menu icon. Its mouse-enter version follows in its own field,
        /// and a control swaps between the two on mouse events.
        /// </summary>
        public override Image LorriLix_MainMenu_Icon
        {
            get { return lorriLixMainMenuIcon; }
            set { lorriLixMainMenuIcon = value; }
        }

        public override Image LorriLix_MainMenu_Icon_MouseEnter
        {
            get { return lorriLixMainMenuIconMouseEnter; }
            set { lorriLixMainMenuIconMouseEnter = value; }
        }

        /// <summary>
        /// The main-menu orders image and the plain orders image after it use different fields, so
        /// they can be different pictures. The same holds for the two portfolio images.
        /// </summary>
        public override Image LorriLix_MainMenu_Orders
        {
            get { return lorriLixMainMenuOrders; }
            set { lorriLixMainMenuOrders = value; }
        }

        public override Image LorriLix_Orders
        {
            get { return lorriLixOrders; }
            set { lorriLixOrders = value; }
        }

        public override Image LorriLix_MainMenu_Portfolio
        {
            get { return lorriLixMainMenuPortfolio; }
            set { lorriLixMainMenuPortfolio = value; }
        }

        public override Image LorriLix_Portfolio
        {
            get { return lorriLixPortfolio; }
            set { lorriLixPortfolio = value; }
        }

        /// <summary>
        /// The buy, sell and stop trade images are three separate fields. The general trade image
        /// after them is a fourth that none of them fall back to.
        /// </summary>
        public override Image LorriLix_Trade_Buy
        {
            get { return lorriLixTradeBuy; }
            set { lorriLixTradeBuy = value; }
        }

        public override Image LorriLix_Trade_Sell
        {
            get { return lorriLixTradeSell; }
            set { lorriLixTradeSell = value; }
        }

        public override Image LorriLix_Trade_Stop
        {
            get { return lorriLixTradeStop; }
            set { lorriLixTradeStop = value; }
        }

        /// <summary>
        /// This general trade image is a separate field from the buy, sell and stop images.
        /// </summary>
        public override Image LorriLix_Trade
        {
            get { return lorriLixTrade; }
            set { lorriLixTrade = value; }
        }

        public override Image LorriLix_Order_Details
        {
            get { return lorriLixOrderDetails; }
            set { lorriLixOrderDetails = value; }
        }

        /// <summary>
        /// The checked image and its mouse-enter version form one more resting and hover pair, like
        /// the main-menu icon pair.
        /// </summary>
        public override Image LorriLix_MainMenu_Checked
        {
            get { return lorriLixMainMenuChecked; }
            set { lorriLixMainMenuChecked = value; }
        }

        public override Image LorriLix_MainMenu_Checked_MouseEnter
        {
            get { return lorriLixMainMenuCheckedMouseEnter; }
            set { lorriLixMainMenuCheckedMouseEnter = value; }
        }

        /// <summary>
        /// This resting image and its mouse-enter partner are stored separately, following the
        /// main-menu icon pattern.
        /// </summary>
        public override Image LorriLix_MainMenu_HowToConnectWithBroker
        {
            get { return lorriLixMainMenuHowToConnectWithBroker; }
            set { lorriLixMainMenuHowToConnectWithBroker = value; }
        }

        public override Image LorriLix_MainMenu_HowToConnectWithBroker_MouseEnter
        {
            get { return lorriLixMainMenuHowToConnectWithBrokerMouseEnter; }
            set { lorriLixMainMenuHowToConnectWithBrokerMouseEnter = value; }
        }

        /// <summary>
        /// This is stored apart from the up and down arrows even though it sits in the same image
        /// set.
        /// </summary>
        public override Image LorriLix_Small_Equal
        {
            get { return lorriLixSmallEqual; }
            set { lorriLixSmallEqual = value; }
        }

        #endregion

        #region LorriLix_FloatingBuySell

        /// <summary>
        /// The floating panel itself has back, border and dots colours. Its Buy and Sell sides then
        /// each have back, highlight back, highlight font, text and value colours, followed by two
        /// symbol colours. Every value has its own field.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_BackColor
        {
            get { return lorriLixFloatingBuySellBackColor; }
            set { lorriLixFloatingBuySellBackColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_BorderColor
        {
            get { return lorriLixFloatingBuySellBorderColor; }
            set { lorriLixFloatingBuySellBorderColor = value; }
        }

        /// <summary>
        /// This single dots colour is the same on both sides of the panel.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_DotsColor
        {
            get { return lorriLixFloatingBuySellDotsColor; }
            set { lorriLixFloatingBuySellDotsColor = value; }
        }

        /// <summary>
        /// The Buy side stores a resting back colour and a highlight back colour separately, so
        /// switching to the highlight is done by the reader.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_BackColor
        {
            get { return lorriLixFloatingBuySellBuyBackColor; }
            set { lorriLixFloatingBuySellBuyBackColor = value; }
        }

        /// <summary>
        /// The highlight font colour sits apart from the ordinary text and value colours below, so
        /// highlighted text can differ from both.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_HighlightBackColor
        {
            get { return lorriLixFloatingBuySellBuyHighlightBackColor; }
            set { lorriLixFloatingBuySellBuyHighlightBackColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Buy_HighlightFontColor
        {
            get { return lorriLixFloatingBuySellBuyHighlightFontColor; }
            set { lorriLixFloatingBuySellBuyHighlightFontColor = value; }
        }

        /// <summary>
        /// The text and value colours are separate, which lets a label and its number be drawn in
        /// different colours.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Buy_TextColor
        {
            get { return lorriLixFloatingBuySellBuyTextColor; }
            set { lorriLixFloatingBuySellBuyTextColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Buy_ValueColor
        {
            get { return lorriLixFloatingBuySellBuyValueColor; }
            set { lorriLixFloatingBuySellBuyValueColor = value; }
        }

        /// <summary>
        /// The Sell side repeats the five Buy-side colours in its own fields, so the two sides
        /// never share a value.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Sell_BackColor
        {
            get { return lorriLixFloatingBuySellSellBackColor; }
            set { lorriLixFloatingBuySellSellBackColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Sell_HighlightBackColor
        {
            get { return lorriLixFloatingBuySellSellHighlightBackColor; }
            set { lorriLixFloatingBuySellSellHighlightBackColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Sell_HighlightFontColor
        {
            get { return lorriLixFloatingBuySellSellHighlightFontColor; }
            set { lorriLixFloatingBuySellSellHighlightFontColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Sell_TextColor
        {
            get { return lorriLixFloatingBuySellSellTextColor; }
            set { lorriLixFloatingBuySellSellTextColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Sell_ValueColor
        {
            get { return lorriLixFloatingBuySellSellValueColor; }
            set { lorriLixFloatingBuySellSellValueColor = value; }
        }

        /// <summary>
        /// The symbol has its own text and value colours, independent of both the Buy and Sell
        /// sides.
        /// </summary>
        public override Color LorriLix_FloatingBuySell_Symbol_TextColor
        {
            get { return lorriLixFloatingBuySellSymbolTextColor; }
            set { lorriLixFloatingBuySellSymbolTextColor = value; }
        }

        public override Color LorriLix_FloatingBuySell_Symbol_ValueColor
        {
            get { return lorriLixFloatingBuySellSymbolValueColor; }
            set { lorriLixFloatingBuySellSymbolValueColor = value; }
        }

        #endregion

        #region LorriLix_OrderDetails

        /// <summary>
        /// Order details keep an ordinary label colour and a separate rejected colour. The property
        /// does not decide when the rejected one is used.
        /// </summary>
        public override Color LorriLix_OrderDetails_Label_ForeColor
        {
            get { return lorriLixOrderDetailsLabelForeColor; }
            set { lorriLixOrderDetailsLabelForeColor = value; }
        }

        /// <summary>
        /// This is a plain stored colour. Choosing it for rejected orders is the reading control's
        /// job.
        /// </summary>
        public override Color LorriLix_OrderDetails_Rejected_ForeColor
        {
            get { return lorriLixOrderDetailsRejectedForeColor; }
            set { lorriLixOrderDetailsRejectedForeColor = value; }
        }

        #endregion

        #region LorriLix_BuyAndSell

        /// <summary>
        /// This label colour is separate from the order-details label colour above, even though
        /// both describe label text.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Label_ForeColor
        {
            get { return lorriLixBuyAndSellLabelForeColor; }
            set { lorriLixBuyAndSellLabelForeColor = value; }
        }

        /// <summary>
        /// This is the form background for the LorriLix buy and sell screen, apart from
        /// the order-info background that follows.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Form_BackColor
        {
            get { return lorriLixBuyAndSellFormBackColor; }
            set { lorriLixBuyAndSellFormBackColor = value; }
        }

        /// <summary>
        /// The order-info back colour is a separate field from the form back colour above, so the
        /// panel can stand out from the form.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get { return lorriLixBuyAndSellBuyOrderInfoBackColor; }
            set { lorriLixBuyAndSellBuyOrderInfoBackColor = value; }
        }

        /// <summary>
        /// This is a single stored colour. Nothing here computes or formats any amount.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_PurchasePowerColor
        {
            get { return lorriLixBuyAndSellBuyPurchasePowerColor; }
            set { lorriLixBuyAndSellBuyPurchasePowerColor = value; }
        }

        /// <summary>
        /// This is the LorriLix Buy text-box border, a separate field from the TalsaTro Sell border
        /// colour.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_TextBox_BorderColor
        {
            get { return lorriLixBuyAndSellBuyTextBoxBorderColor; }
            set { lorriLixBuyAndSellBuyTextBoxBorderColor = value; }
        }

        /// <summary>
        /// The LorriLix Buy continue button has its own normal and hover pair, apart from the
        /// TalsaTro Buy continue pair.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get { return lorriLixBuyAndSellBuyButtonContinueBackColor; }
            set { lorriLixBuyAndSellBuyButtonContinueBackColor = value; }
        }

        /// <summary>
        /// This hover colour is independent of the normal continue colour above. It takes effect
        /// only when the reading control switches to it.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get { return lorriLixBuyAndSellBuyButtonContinueHoverBackColor; }
            set { lorriLixBuyAndSellBuyButtonContinueHoverBackColor = value; }
        }

        #endregion

        #endregion

        #endregion

    }
}
