/*
 * Holds the dark theme's colours and images for the LorriLix buy and sell, portfolio, orders,
 * calculator and send-button areas, and for the CYVIVEL images, floating buy-sell panel, order
 * details form and buy and sell form. Each value sits in a private field and is exposed through a
 * public override of a cls_Theme property. Each getter returns its field and each setter writes
 * it, with no checks or side effects. Code holding the theme as a cls_Theme reaches these fields
 * through virtual dispatch. Nothing in this part of the class assigns the fields, so until a
 * setter runs each Color reads as Color.Empty and each Image as null.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        // Private variables

        Color lorriLixBuyAndSellBuyButtonsForeColor;
        /// <summary>
        /// The buy-side cancel and edit buttons each keep a resting back colour and a separate
        /// hover back colour, and no code here links the two, so changing one leaves the other
        /// unchanged.
        /// </summary>
        Color lorriLixBuyAndSellBuyButtonCancelBackColor;
        Color lorriLixBuyAndSellBuyButtonCancelHoverBackColor;
        Color lorriLixBuyAndSellBuyButtonEditBackColor;
        Color lorriLixBuyAndSellBuyButtonEditHoverBackColor;
        /// <summary>
        /// The read-only text back colour for the buy side is its own field and is not shared with
        /// the sell-side read-only colour further down.
        /// </summary>
        Color lorriLixBuyAndSellBuyReadOnlyTextBackColor;
        /// <summary>
        /// The fields switch to the sell side of the LorriLix buy and sell form here, with an order
        /// info back colour, a free quantity colour and a text box border colour ahead of its
        /// button fields.
        /// </summary>
        Color lorriLixBuyAndSellSellOrderInfoBackColor;
        Color lorriLixBuyAndSellSellFreeQuantityColor;
        Color lorriLixBuyAndSellSellTextBoxBorderColor;
        /// <summary>
        /// The sell continue button has the same resting and hover back colour pair as the cancel
        /// and edit buttons that follow.
        /// </summary>
        Color lorriLixBuyAndSellSellButtonContinueBackColor;
        Color lorriLixBuyAndSellSellButtonContinueHoverBackColor;
        /// <summary>
        /// A single fore colour field serves both the sell continue and edit buttons, so the theme
        /// cannot give those two buttons different text colours.
        /// </summary>
        Color lorriLixBuyAndSellSellButtonsContinueAndEditForeColor;
        Color lorriLixBuyAndSellSellButtonCancelBackColor;
        Color lorriLixBuyAndSellSellButtonCancelHoverBackColor;
        Color lorriLixBuyAndSellSellButtonEditBackColor;
        Color lorriLixBuyAndSellSellButtonEditHoverBackColor;
        Color lorriLixBuyAndSellSellReadOnlyTextBackColor;
        /// <summary>
        /// The company info font colour has no buy or sell prefix, so one value covers that text on
        /// both sides of the form.
        /// </summary>
        Color lorriLixBuyAndSellCompanyInfoFontColor;
        /// <summary>
        /// Image fields are references: they start as null, and the property getter hands out the
        /// stored instance itself rather than a copy.
        /// </summary>
        Image lorriLixBuyAndSellWraningIcon;
        /// <summary>
        /// The warning font and back colours pair with the image field above to style one warning
        /// area.
        /// </summary>
        Color lorriLixBuyAndSellWarningFontColor;
        Color lorriLixBuyAndSellWarningBackColor;
        /// <summary>
        /// The portfolio and orders option fields form two identical triples of back, mouse-over
        /// back and mouse-over fore colour, stored separately so the two option lists can be styled
        /// apart.
        /// </summary>
        Color lorriLixMyPortfolioOptionsBackColor;
        Color lorriLixMyPortfolioOptionsMouseOverBackColor;
        Color lorriLixMyPortfolioOptionsMouseOverForeColor;
        Color lorriLixMyOrdersOptionsBackColor;
        Color lorriLixMyOrdersOptionsMouseOverBackColor;
        Color lorriLixMyOrdersOptionsMouseOverForeColor;
        /// <summary>
        /// The calculator has one image plus a fore colour and a border colour for its panel.
        /// </summary>
        Image lorriLixBuyAndSellCalc;
        Color lorriLixBuyAndSellCalcPnlForeColor;
        Color lorriLixBuyAndSellCalcPnlBorderColor;
        /// <summary>
        /// One fore colour serves both send buttons, while the buy and the sell send button each
        /// have four fields of their own: back, hover back, border and hover border.
        /// </summary>
        Color lorriLixBuyAndSellSendButtonForeColor;
        Color lorriLixBuyAndSellSendButtonBuyBackColor;
        Color lorriLixBuyAndSellSendButtonBuyHoverBackColor;
        Color lorriLixBuyAndSellSendButtonBuyBorderColor;
        Color lorriLixBuyAndSellSendButtonBuyHoverBorderColor;
        Color lorriLixBuyAndSellSendButtonSellBackColor;
        Color lorriLixBuyAndSellSendButtonSellHoverBackColor;
        Color lorriLixBuyAndSellSendButtonSellBorderColor;
        Color lorriLixBuyAndSellSendButtonSellHoverBorderColor;
        /// <summary>
        /// The logo back colour stands alone and is not grouped with the buy and sell fields around
        /// it.
        /// </summary>
        Color lorriLixLogoBackColor;
        /// <summary>
        /// Price and volume styling depends on two choices: selected or not, and buy or sell. The
        /// font colour varies only with selection, giving two font fields, while the back colour
        /// varies with both, giving four back fields.
        /// </summary>
        Color lorriLixBuyAndSellPriceVolumeSelectedFontColor;
        Color lorriLixBuyAndSellPriceVolumeBuySelectedBackColor;
        Color lorriLixBuyAndSellPriceVolumeSellSelectedBackColor;
        Color lorriLixBuyAndSellPriceVolumeNotSelectedFontColor;
        Color lorriLixBuyAndSellPriceVolumeBuyNotSelectedBackColor;
        Color lorriLixBuyAndSellPriceVolumeSellNotSelectedBackColor;
        /// <summary>
        /// The advanced options toggle has four images, show and hide each with a normal and a
        /// mouse-hover version.
        /// </summary>
        Image lorriLixBuyAndSellShowAdvancedOptions;
        Image lorriLixBuyAndSellShowAdvancedOptionsMouseHover;
        Image lorriLixBuyAndSellHideAdvancedOptions;
        Image lorriLixBuyAndSellHideAdvancedOptionsMouseHover;
        /// <summary>
        /// Four matching fore colours follow the toggle images, again show and hide each with a
        /// normal and a mouse-hover version.
        /// </summary>
        Color lorriLixBuyAndSellShowAdvancedOptionsForeColor;
        Color lorriLixBuyAndSellHideAdvancedOptionsForeColor;
        Color lorriLixBuyAndSellShowAdvancedOptionsForeColorMouseHover;
        Color lorriLixBuyAndSellHideAdvancedOptionsForeColorMouseHover;
        /// <summary>
        /// The CYVIVEL fields begin here; the Arabic and English images each come in a normal and a
        /// wide variant, held as four independent fields.
        /// </summary>
        Image cyviVelImageArabic;
        Image cyviVelImageEnglish;
        Image cyviVelImageWideArabic;
        Image cyviVelImageWideEnglish;
        /// <summary>
        /// The small up and down arrow images are separate fields, as is the small equal image
        /// further down.
        /// </summary>
        Image cyviVelSmallArrowUp;
        Image cyviVelSmallArrowDown;
        Image cyviVelCalendar;
        Image cyviVelClose;
        /// <summary>
        /// Connect and disconnect are two distinct images, so either state can be shown without
        /// altering the other.
        /// </summary>
        Image cyviVelConnect;
        Image cyviVelDisconnect;
        /// <summary>
        /// Each main menu image that reacts to the pointer has a second field for its mouse-enter
        /// version, here and for the checked and broker-connection items below.
        /// </summary>
        Image cyviVelMainMenuIcon;
        Image cyviVelMainMenuIconMouseEnter;
        Image cyviVelMainMenuOrders;
        Image cyviVelOrders;
        Image cyviVelMainMenuPortfolio;
        Image cyviVelPortfolio;
        /// <summary>
        /// The trade images are split into buy, sell and stop, alongside a plain trade image.
        /// </summary>
        Image cyviVelTradeBuy;
        Image cyviVelTradeSell;
        Image cyviVelTradeStop;
        Image cyviVelTrade;
        Image cyviVelOrderDetails;
        Image cyviVelMainMenuChecked;
        Image cyviVelMainMenuCheckedMouseEnter;
        Image cyviVelMainMenuHowToConnectWithBroker;
        Image cyviVelMainMenuHowToConnectWithBrokerMouseEnter;
        Image cyviVelSmallEqual;
        /// <summary>
        /// The floating buy-sell panel has three panel-wide colours (back, border, dots), then five
        /// colours for each side (back, highlight back, highlight font, text, value), then a text
        /// and a value colour for the symbol.
        /// </summary>
        Color cyviVelFloatingBuySellBackColor;
        Color cyviVelFloatingBuySellBorderColor;
        Color cyviVelFloatingBuySellDotsColor;
        Color cyviVelFloatingBuySellBuyBackColor;
        Color cyviVelFloatingBuySellBuyHighlightBackColor;
        Color cyviVelFloatingBuySellBuyHighlightFontColor;
        Color cyviVelFloatingBuySellBuyTextColor;
        Color cyviVelFloatingBuySellBuyValueColor;
        Color cyviVelFloatingBuySellSellBackColor;
        Color cyviVelFloatingBuySellSellHighlightBackColor;
        Color cyviVelFloatingBuySellSellHighlightFontColor;
        Color cyviVelFloatingBuySellSellTextColor;
        Color cyviVelFloatingBuySellSellValueColor;
        Color cyviVelFloatingBuySellSymbolTextColor;
        Color cyviVelFloatingBuySellSymbolValueColor;
        /// <summary>
        /// Order details use one label fore colour and a separate fore colour for the rejected
        /// case.
        /// </summary>
        Color cyviVelOrderDetailsLabelForeColor;
        Color cyviVelOrderDetailsRejectedForeColor;
        /// <summary>
        /// The CYVIVEL buy and sell fields start with a label fore colour and a form back colour
        /// before the buy-side details.
        /// </summary>
        Color cyviVelBuyAndSellLabelForeColor;
        Color cyviVelBuyAndSellFormBackColor;
        Color cyviVelBuyAndSellBuyOrderInfoBackColor;
        /// <summary>
        /// The purchase power colour is kept apart from the order info back colour so that value
        /// can stand out from its panel.
        /// </summary>
        Color cyviVelBuyAndSellBuyPurchasePowerColor;
        Color cyviVelBuyAndSellBuyTextBoxBorderColor;
        Color cyviVelBuyAndSellBuyButtonContinueBackColor;
        Color cyviVelBuyAndSellBuyButtonContinueHoverBackColor;
        Color cyviVelBuyAndSellBuyButtonsForeColor;
        Color cyviVelBuyAndSellBuyButtonCancelBackColor;
        Color cyviVelBuyAndSellBuyButtonCancelHoverBackColor;

        // Buy And Sell Form

        public override Color LorriLix_BuyAndSell_Buy_Buttons_ForeColor { get => lorriLixBuyAndSellBuyButtonsForeColor; set => lorriLixBuyAndSellBuyButtonsForeColor = value; }
        /// <summary>
        /// Each Color property returns a copy of its field because Color is a value type. Writing a
        /// new Color through the setter is the only way to change what later readers get.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonCancel_BackColor { get => lorriLixBuyAndSellBuyButtonCancelBackColor; set => lorriLixBuyAndSellBuyButtonCancelBackColor = value; }
        public override Color LorriLix_BuyAndSell_Buy_ButtonCancel_HoverBackColor { get => lorriLixBuyAndSellBuyButtonCancelHoverBackColor; set => lorriLixBuyAndSellBuyButtonCancelHoverBackColor = value; }
        public override Color LorriLix_BuyAndSell_Buy_ButtonEdit_BackColor { get => lorriLixBuyAndSellBuyButtonEditBackColor; set => lorriLixBuyAndSellBuyButtonEditBackColor = value; }
        /// <summary>
        /// The edit button's hover back colour is read through its own property, so any
        /// pointer-driven colour swap must read both the resting and the hover property.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Buy_ButtonEdit_HoverBackColor { get => lorriLixBuyAndSellBuyButtonEditHoverBackColor; set => lorriLixBuyAndSellBuyButtonEditHoverBackColor = value; }
        public override Color LorriLix_BuyAndSell_Buy_ReadOnlyText_BackColor { get => lorriLixBuyAndSellBuyReadOnlyTextBackColor; set => lorriLixBuyAndSellBuyReadOnlyTextBackColor = value; }
        /// <summary>
        /// The sell properties point at their own fields, so a value set on a
        /// LorriLix_BuyAndSell_Buy property never shows through the Sell property with the matching
        /// suffix.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_OrderInfo_BackColor { get => lorriLixBuyAndSellSellOrderInfoBackColor; set => lorriLixBuyAndSellSellOrderInfoBackColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_FreeQuantityColor { get => lorriLixBuyAndSellSellFreeQuantityColor; set => lorriLixBuyAndSellSellFreeQuantityColor = value; }
        /// <summary>
        /// The sell text box border colour is exposed only for the sell side among these LorriLix
        /// properties.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_TextBox_BorderColor { get => lorriLixBuyAndSellSellTextBoxBorderColor; set => lorriLixBuyAndSellSellTextBoxBorderColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_ButtonContinue_BackColor { get => lorriLixBuyAndSellSellButtonContinueBackColor; set => lorriLixBuyAndSellSellButtonContinueBackColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_ButtonContinue_HoverBackColor { get => lorriLixBuyAndSellSellButtonContinueHoverBackColor; set => lorriLixBuyAndSellSellButtonContinueHoverBackColor = value; }
        /// <summary>
        /// Setting this property recolours the text of both the continue and the edit button on the
        /// sell side at once, since both read one field.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor { get => lorriLixBuyAndSellSellButtonsContinueAndEditForeColor; set => lorriLixBuyAndSellSellButtonsContinueAndEditForeColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_ButtonCancel_BackColor { get => lorriLixBuyAndSellSellButtonCancelBackColor; set => lorriLixBuyAndSellSellButtonCancelBackColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_ButtonCancel_HoverBackColor { get => lorriLixBuyAndSellSellButtonCancelHoverBackColor; set => lorriLixBuyAndSellSellButtonCancelHoverBackColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_ButtonEdit_BackColor { get => lorriLixBuyAndSellSellButtonEditBackColor; set => lorriLixBuyAndSellSellButtonEditBackColor = value; }
        public override Color LorriLix_BuyAndSell_Sell_ButtonEdit_HoverBackColor { get => lorriLixBuyAndSellSellButtonEditHoverBackColor; set => lorriLixBuyAndSellSellButtonEditHoverBackColor = value; }
        /// <summary>
        /// The sell read-only text back colour is independent of the buy one above, so the two
        /// sides may show read-only fields differently.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Sell_ReadOnlyText_BackColor { get => lorriLixBuyAndSellSellReadOnlyTextBackColor; set => lorriLixBuyAndSellSellReadOnlyTextBackColor = value; }
        /// <summary>
        /// The company info colour is read and written through this single property for both sides
        /// of the form.
        /// </summary>
        public override Color LorriLix_BuyAndSell_CompanyInfo_FontColor { get => lorriLixBuyAndSellCompanyInfoFontColor; set => lorriLixBuyAndSellCompanyInfoFontColor = value; }
        /// <summary>
        /// The property and its field use the name Wraning, while the two colour properties below
        /// use Warning. The override must keep the exact base-class name, or it no longer compiles
        /// as an override.
        /// </summary>
        public override Image LorriLix_BuyAndSell_Wraning_Icon { get => lorriLixBuyAndSellWraningIcon; set => lorriLixBuyAndSellWraningIcon = value; }
        public override Color LorriLix_BuyAndSell_Warning_FontColor { get => lorriLixBuyAndSellWarningFontColor; set => lorriLixBuyAndSellWarningFontColor = value; }
        /// <summary>
        /// The warning back colour is independent of the warning icon, so changing the icon leaves
        /// this colour as it was.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Warning_BackColor { get => lorriLixBuyAndSellWarningBackColor; set => lorriLixBuyAndSellWarningBackColor = value; }

        // Portfolio And Orders Form

        public override Color LorriLix_MyPortfolio_Options_BackColor { get => lorriLixMyPortfolioOptionsBackColor; set => lorriLixMyPortfolioOptionsBackColor = value; }
        /// <summary>
        /// The mouse-over back and fore colours are separate properties, so a hover effect that
        /// changes both must set or read each one.
        /// </summary>
        public override Color LorriLix_MyPortfolio_Options_MouseOver_BackColor { get => lorriLixMyPortfolioOptionsMouseOverBackColor; set => lorriLixMyPortfolioOptionsMouseOverBackColor = value; }
        public override Color LorriLix_MyPortfolio_Options_MouseOver_ForeColor { get => lorriLixMyPortfolioOptionsMouseOverForeColor; set => lorriLixMyPortfolioOptionsMouseOverForeColor = value; }
        public override Color LorriLix_MyOrders_Options_BackColor { get => lorriLixMyOrdersOptionsBackColor; set => lorriLixMyOrdersOptionsBackColor = value; }
        /// <summary>
        /// The orders option properties mirror the portfolio ones but read their own fields, so
        /// styling one list never changes the other.
        /// </summary>
        public override Color LorriLix_MyOrders_Options_MouseOver_BackColor { get => lorriLixMyOrdersOptionsMouseOverBackColor; set => lorriLixMyOrdersOptionsMouseOverBackColor = value; }
        public override Color LorriLix_MyOrders_Options_MouseOver_ForeColor { get => lorriLixMyOrdersOptionsMouseOverForeColor; set => lorriLixMyOrdersOptionsMouseOverForeColor = value; }

        // Buy And Sell Calculator

        public override Image LorriLix_BuyAndSell_Calc { get => lorriLixBuyAndSellCalc; set => lorriLixBuyAndSellCalc = value; }
        /// <summary>
        /// The calculator panel's fore and border colours are separate from the calculator image
        /// above and from all other panel colours in this class.
        /// </summary>
        public override Color LorriLix_BuyAndSell_Calc_Pnl_ForeColor { get => lorriLixBuyAndSellCalcPnlForeColor; set => lorriLixBuyAndSellCalcPnlForeColor = value; }
        public override Color LorriLix_BuyAndSell_Calc_Pnl_BorderColor { get => lorriLixBuyAndSellCalcPnlBorderColor; set => lorriLixBuyAndSellCalcPnlBorderColor = value; }

        // Buy And Sell Send Button

        public override Color LorriLixBuyAndSell_SendButton_ForeColor { get => lorriLixBuyAndSellSendButtonForeColor; set => lorriLixBuyAndSellSendButtonForeColor = value; }
        /// <summary>
        /// These send-button names have no underscore after "LorriLix", unlike their neighbours.
        /// They must match the base class names exactly to stay overrides.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_Buy_BackColor { get => lorriLixBuyAndSellSendButtonBuyBackColor; set => lorriLixBuyAndSellSendButtonBuyBackColor = value; }
        /// <summary>
        /// Hover back and hover border colours are stored apart from the resting back and border,
        /// so code reacting to mouse events must switch both pairs.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_Buy_HoverBackColor { get => lorriLixBuyAndSellSendButtonBuyHoverBackColor; set => lorriLixBuyAndSellSendButtonBuyHoverBackColor = value; }
        public override Color LorriLixBuyAndSell_SendButton_Buy_BorderColor { get => lorriLixBuyAndSellSendButtonBuyBorderColor; set => lorriLixBuyAndSellSendButtonBuyBorderColor = value; }
        public override Color LorriLixBuyAndSell_SendButton_Buy_HoverBorderColor { get => lorriLixBuyAndSellSendButtonBuyHoverBorderColor; set => lorriLixBuyAndSellSendButtonBuyHoverBorderColor = value; }
        /// <summary>
        /// The sell send button properties mirror the four buy ones field for field but share none
        /// of their storage.
        /// </summary>
        public override Color LorriLixBuyAndSell_SendButton_Sell_BackColor { get => lorriLixBuyAndSellSendButtonSellBackColor; set => lorriLixBuyAndSellSendButtonSellBackColor = value; }
        public override Color LorriLixBuyAndSell_SendButton_Sell_HoverBackColor { get => lorriLixBuyAndSellSendButtonSellHoverBackColor; set => lorriLixBuyAndSellSendButtonSellHoverBackColor = value; }
        public override Color LorriLixBuyAndSell_SendButton_Sell_BorderColor { get => lorriLixBuyAndSellSendButtonSellBorderColor; set => lorriLixBuyAndSellSendButtonSellBorderColor = value; }
        public override Color LorriLixBuyAndSell_SendButton_Sell_HoverBorderColor { get => lorriLixBuyAndSellSendButtonSellHoverBorderColor; set => lorriLixBuyAndSellSendButtonSellHoverBorderColor = value; }

        /// <summary>
        /// The logo back colour is exposed on its own and is not tied to any buy and sell property.
        /// </summary>
        public override Color LorriLix_Logo_BackColor { get => lorriLixLogoBackColor; set => lorriLixLogoBackColor = value; }
        /// <summary>
        /// The selected font colour is shared by the buy and sell price-volume entries; only the
        /// back colour below differs by side.
        /// </summary>
        public override Color LorriLix_BuyAndSell_PriceVolume_SelectedFontColor { get => lorriLixBuyAndSellPriceVolumeSelectedFontColor; set => lorriLixBuyAndSellPriceVolumeSelectedFontColor = value; }
        public override Color LorriLix_BuyAndSell_PriceVolume_BuySelected_BackColor { get => lorriLixBuyAndSellPriceVolumeBuySelectedBackColor; set => lorriLixBuyAndSellPriceVolumeBuySelectedBackColor = value; }
        public override Color LorriLix_BuyAndSell_PriceVolume_SellSelected_BackColor { get => lorriLixBuyAndSellPriceVolumeSellSelectedBackColor; set => lorriLixBuyAndSellPriceVolumeSellSelectedBackColor = value; }
        /// <summary>
        /// The not-selected font colour is likewise shared by both sides, with side-specific back
        /// colours in the next two properties.
        /// </summary>
        public override Color LorriLix_BuyAndSell_PriceVolume_NotSelectedFontColor { get => lorriLixBuyAndSellPriceVolumeNotSelectedFontColor; set => lorriLixBuyAndSellPriceVolumeNotSelectedFontColor = value; }
        public override Color LorriLix_BuyAndSell_PriceVolume_BuyNotSelected_BackColor { get => lorriLixBuyAndSellPriceVolumeBuyNotSelectedBackColor; set => lorriLixBuyAndSellPriceVolumeBuyNotSelectedBackColor = value; }
        public override Color LorriLix_BuyAndSell_PriceVolume_SellNotSelected_BackColor { get => lorriLixBuyAndSellPriceVolumeSellNotSelectedBackColor; set => lorriLixBuyAndSellPriceVolumeSellNotSelectedBackColor = value; }
        /// <summary>
        /// Each advanced options image getter returns the stored Image instance itself, so every
        /// control given it shares one object; these properties neither clone nor dispose it.
        /// </summary>
        public override Image LorriLix_BuyAndSell_ShowAdvancedOptions { get => lorriLixBuyAndSellShowAdvancedOptions; set => lorriLixBuyAndSellShowAdvancedOptions = value; }
        public override Image LorriLix_BuyAndSell_ShowAdvancedOptions_MouseHover { get => lorriLixBuyAndSellShowAdvancedOptionsMouseHover; set => lorriLixBuyAndSellShowAdvancedOptionsMouseHover = value; }
        /// <summary>
        /// The hide images are independent of the show images, so a toggle that swaps between them
        /// must read the property for the current state and pointer position.
        /// </summary>
        public override Image LorriLix_BuyAndSell_HideAdvancedOptions { get => lorriLixBuyAndSellHideAdvancedOptions; set => lorriLixBuyAndSellHideAdvancedOptions = value; }
        public override Image LorriLix_BuyAndSell_HideAdvancedOptions_MouseHover { get => lorriLixBuyAndSellHideAdvancedOptionsMouseHover; set => lorriLixBuyAndSellHideAdvancedOptionsMouseHover = value; }
        /// <summary>
        /// The four advanced options fore colours follow the same show, hide and mouse-hover split
        /// as the images above.
        /// </summary>
        public override Color LorriLix_BuyAndSell_ShowAdvancedOptions_ForeColor { get => lorriLixBuyAndSellShowAdvancedOptionsForeColor; set => lorriLixBuyAndSellShowAdvancedOptionsForeColor = value; }
        public override Color LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor { get => lorriLixBuyAndSellHideAdvancedOptionsForeColor; set => lorriLixBuyAndSellHideAdvancedOptionsForeColor = value; }
        public override Color LorriLix_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover { get => lorriLixBuyAndSellShowAdvancedOptionsForeColorMouseHover; set => lorriLixBuyAndSellShowAdvancedOptionsForeColorMouseHover = value; }
        public override Color LorriLix_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover { get => lorriLixBuyAndSellHideAdvancedOptionsForeColorMouseHover; set => lorriLixBuyAndSellHideAdvancedOptionsForeColorMouseHover = value; }

        // Images

        public override Image CYVIVELImage_Arabic { get => cyviVelImageArabic; set => cyviVelImageArabic = value; }
        /// <summary>
        /// The language images are separate properties, so choosing between Arabic and English,
        /// normal or wide, is up to the code that reads them.
        /// </summary>
        public override Image CYVIVELImage_English { get => cyviVelImageEnglish; set => cyviVelImageEnglish = value; }
        public override Image CYVIVELImage_Wide_Arabic { get => cyviVelImageWideArabic; set => cyviVelImageWideArabic = value; }
        public override Image CYVIVELImage_Wide_English { get => cyviVelImageWideEnglish; set => cyviVelImageWideEnglish = value; }
        /// <summary>
        /// The arrow properties return their stored images as is, and either returns null if its
        /// setter has not run.
        /// </summary>
        public override Image CYVIVEL_Small_Arrow_Up { get => cyviVelSmallArrowUp; set => cyviVelSmallArrowUp = value; }
        public override Image CYVIVEL_Small_Arrow_Down { get => cyviVelSmallArrowDown; set => cyviVelSmallArrowDown = value; }
        public override Image CYVIVEL_Calendar { get => cyviVelCalendar; set => cyviVelCalendar = value; }
        public override Image CYVIVEL_Close { get => cyviVelClose; set => cyviVelClose = value; }
        /// <summary>
        /// Connect and disconnect are read through separate properties, so showing a connection
        /// state means choosing which one to read.
        /// </summary>
        public override Image CYVIVEL_Connect { get => cyviVelConnect; set => cyviVelConnect = value; }
        public override Image CYVIVEL_Disconnect { get => cyviVelDisconnect; set => cyviVelDisconnect = value; }
        /// <summary>
        /// The main menu icon and its mouse-enter version are independent properties, so a hover
        /// effect must swap between the two.
        /// </summary>
        public override Image CYVIVEL_MainMenu_Icon { get => cyviVelMainMenuIcon; set => cyviVelMainMenuIcon = value; }
        public override Image CYVIVEL_MainMenu_Icon_MouseEnter { get => cyviVelMainMenuIconMouseEnter; set => cyviVelMainMenuIconMouseEnter = value; }
        public override Image CYVIVEL_MainMenu_Orders { get => cyviVelMainMenuOrders; set => cyviVelMainMenuOrders = value; }
        /// <summary>
        /// CYVIVEL_Orders and CYVIVEL_MainMenu_Orders are distinct fields, so the menu icon and the
        /// other orders image can differ. The same goes for the portfolio pair below.
        /// </summary>
        public override Image CYVIVEL_Orders { get => cyviVelOrders; set => cyviVelOrders = value; }
        public override Image CYVIVEL_MainMenu_Portfolio { get => cyviVelMainMenuPortfolio; set => cyviVelMainMenuPortfolio = value; }
        public override Image CYVIVEL_Portfolio { get => cyviVelPortfolio; set => cyviVelPortfolio = value; }
        /// <summary>
        /// The buy, sell and stop trade images each read their own field and can be replaced one at
        /// a time.
        /// </summary>
        public override Image CYVIVEL_Trade_Buy { get => cyviVelTradeBuy; set => cyviVelTradeBuy = value; }
        public override Image CYVIVEL_Trade_Sell { get => cyviVelTradeSell; set => cyviVelTradeSell = value; }
        public override Image CYVIVEL_Trade_Stop { get => cyviVelTradeStop; set => cyviVelTradeStop = value; }
        /// <summary>
        /// CYVIVEL_Trade is a separate image from the buy, sell and stop trade images above it.
        /// </summary>
        public override Image CYVIVEL_Trade { get => cyviVelTrade; set => cyviVelTrade = value; }
        /// <summary>
        /// The order details image is separate from the order images above it.
        /// </summary>
        public override Image CYVIVEL_Order_Details { get => cyviVelOrderDetails; set => cyviVelOrderDetails = value; }
        /// <summary>
        /// The checked main menu image has a mouse-enter counterpart in the next property,
        /// following the same pattern as the main menu icon.
        /// </summary>
        public override Image CYVIVEL_MainMenu_Checked { get => cyviVelMainMenuChecked; set => cyviVelMainMenuChecked = value; }
        public override Image CYVIVEL_MainMenu_Checked_MouseEnter { get => cyviVelMainMenuCheckedMouseEnter; set => cyviVelMainMenuCheckedMouseEnter = value; }
        /// <summary>
        /// The broker connection menu item also has a normal and a mouse-enter image, each with its
        /// own field.
        /// </summary>
        public override Image CYVIVEL_MainMenu_HowToConnectWithBroker { get => cyviVelMainMenuHowToConnectWithBroker; set => cyviVelMainMenuHowToConnectWithBroker = value; }
        public override Image CYVIVEL_MainMenu_HowToConnectWithBroker_MouseEnter { get => cyviVelMainMenuHowToConnectWithBrokerMouseEnter; set => cyviVelMainMenuHowToConnectWithBrokerMouseEnter = value; }
        /// <summary>
        /// The small equal image sits beside the small arrows in the field list but is read through
        /// its own property here.
        /// </summary>
        public override Image CYVIVEL_Small_Equal { get => cyviVelSmallEqual; set => cyviVelSmallEqual = value; }

        // Floating Buy Sell

        public override Color CYVIVEL_FloatingBuySell_BackColor { get => cyviVelFloatingBuySellBackColor; set => cyviVelFloatingBuySellBackColor = value; }
        /// <summary>
        /// The panel-wide border and dots colours apply to the floating buy-sell panel as a whole,
        /// apart from the per-side colours below.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_BorderColor { get => cyviVelFloatingBuySellBorderColor; set => cyviVelFloatingBuySellBorderColor = value; }
        public override Color CYVIVEL_FloatingBuySell_DotsColor { get => cyviVelFloatingBuySellDotsColor; set => cyviVelFloatingBuySellDotsColor = value; }
        /// <summary>
        /// The five buy-side floating colours cover the back, the highlighted state's back and
        /// font, and separate colours for the text and for the value.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Buy_BackColor { get => cyviVelFloatingBuySellBuyBackColor; set => cyviVelFloatingBuySellBuyBackColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Buy_HighlightBackColor { get => cyviVelFloatingBuySellBuyHighlightBackColor; set => cyviVelFloatingBuySellBuyHighlightBackColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Buy_HighlightFontColor { get => cyviVelFloatingBuySellBuyHighlightFontColor; set => cyviVelFloatingBuySellBuyHighlightFontColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Buy_TextColor { get => cyviVelFloatingBuySellBuyTextColor; set => cyviVelFloatingBuySellBuyTextColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Buy_ValueColor { get => cyviVelFloatingBuySellBuyValueColor; set => cyviVelFloatingBuySellBuyValueColor = value; }
        /// <summary>
        /// The sell side repeats the same five roles with its own fields, so buy and sell can be
        /// told apart by colour alone.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Sell_BackColor { get => cyviVelFloatingBuySellSellBackColor; set => cyviVelFloatingBuySellSellBackColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Sell_HighlightBackColor { get => cyviVelFloatingBuySellSellHighlightBackColor; set => cyviVelFloatingBuySellSellHighlightBackColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Sell_HighlightFontColor { get => cyviVelFloatingBuySellSellHighlightFontColor; set => cyviVelFloatingBuySellSellHighlightFontColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Sell_TextColor { get => cyviVelFloatingBuySellSellTextColor; set => cyviVelFloatingBuySellSellTextColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Sell_ValueColor { get => cyviVelFloatingBuySellSellValueColor; set => cyviVelFloatingBuySellSellValueColor = value; }
        /// <summary>
        /// The symbol text and value colours are not tied to either side and apply whichever of buy
        /// or sell is shown.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Symbol_TextColor { get => cyviVelFloatingBuySellSymbolTextColor; set => cyviVelFloatingBuySellSymbolTextColor = value; }
        public override Color CYVIVEL_FloatingBuySell_Symbol_ValueColor { get => cyviVelFloatingBuySellSymbolValueColor; set => cyviVelFloatingBuySellSymbolValueColor = value; }

        // Order Details Form

        public override Color CYVIVEL_OrderDetails_Label_ForeColor { get => cyviVelOrderDetailsLabelForeColor; set => cyviVelOrderDetailsLabelForeColor = value; }
        /// <summary>
        /// The rejected fore colour is kept apart from the general label colour so that case can be
        /// shown differently.
        /// </summary>
        public override Color CYVIVEL_OrderDetails_Rejected_ForeColor { get => cyviVelOrderDetailsRejectedForeColor; set => cyviVelOrderDetailsRejectedForeColor = value; }

        // Buy And Sell Form

        public override Color CYVIVEL_BuyAndSell_Label_ForeColor { get => cyviVelBuyAndSellLabelForeColor; set => cyviVelBuyAndSellLabelForeColor = value; }
        /// <summary>
        /// This section repeats the "Buy And Sell Form" heading under the CYVIVEL prefix. These
        /// properties use their own fields and share nothing with the LorriLix buy and sell
        /// properties of similar names.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Form_BackColor { get => cyviVelBuyAndSellFormBackColor; set => cyviVelBuyAndSellFormBackColor = value; }
        /// <summary>
        /// These CYVIVEL buy properties cover the order info back colour, purchase power colour,
        /// text box border and continue button, each backed by its own field.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_OrderInfo_BackColor { get => cyviVelBuyAndSellBuyOrderInfoBackColor; set => cyviVelBuyAndSellBuyOrderInfoBackColor = value; }
        /// <summary>
        /// The purchase power colour is independent of the order info back colour, so the two must
        /// be chosen to stay readable together.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_PurchasePowerColor { get => cyviVelBuyAndSellBuyPurchasePowerColor; set => cyviVelBuyAndSellBuyPurchasePowerColor = value; }
        public override Color CYVIVEL_BuyAndSell_Buy_TextBox_BorderColor { get => cyviVelBuyAndSellBuyTextBoxBorderColor; set => cyviVelBuyAndSellBuyTextBoxBorderColor = value; }
        /// <summary>
        /// The continue button's resting and hover back colours are separate properties, following
        /// the same pattern as every button in this class.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_ButtonContinue_BackColor { get => cyviVelBuyAndSellBuyButtonContinueBackColor; set => cyviVelBuyAndSellBuyButtonContinueBackColor = value; }
        public override Color CYVIVEL_BuyAndSell_Buy_ButtonContinue_HoverBackColor { get => cyviVelBuyAndSellBuyButtonContinueHoverBackColor; set => cyviVelBuyAndSellBuyButtonContinueHoverBackColor = value; }
        /// <summary>
        /// One fore colour covers all the CYVIVEL buy buttons, while each button has its own back
        /// and hover back colour.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor { get => cyviVelBuyAndSellBuyButtonsForeColor; set => cyviVelBuyAndSellBuyButtonsForeColor = value; }
        /// <summary>
        /// The cancel button's back and hover back colours end the CYVIVEL buy section and share no
        /// field with the LorriLix buy cancel button.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_ButtonCancel_BackColor { get => cyviVelBuyAndSellBuyButtonCancelBackColor; set => cyviVelBuyAndSellBuyButtonCancelBackColor = value; }
        public override Color CYVIVEL_BuyAndSell_Buy_ButtonCancel_HoverBackColor { get => cyviVelBuyAndSellBuyButtonCancelHoverBackColor; set => cyviVelBuyAndSellBuyButtonCancelHoverBackColor = value; }
    }
}
