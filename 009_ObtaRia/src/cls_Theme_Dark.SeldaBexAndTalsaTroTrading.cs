/*
 * Supplies the dark theme's default colours and images for the SeldaBex trading screens and the
 * TalsaTro broker screens by overriding properties declared on cls_Theme. Every property is backed
 * by a private field filled by a field initializer, so all values are fixed as soon as a
 * cls_Theme_Dark is constructed, and from then on each can be read or replaced through its get/set
 * pair. Colours are built either with Color.FromArgb from three components or with
 * ColorTranslator.FromHtml from "#RRGGBB" strings, and both give opaque colours. Images come from
 * the project's Resources class, either through a strongly typed property or by name through
 * ResourceManager.GetObject with an "as Image" cast, and the by-name form can yield null. No call
 * order is needed; setters store what they are given without checks or notification.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {

        #region "Try Trade"
       
        #region "Floating BuySell"
        /// <summary>
        /// The SeldaBex floating buy/sell entries here are all white (255, 255, 255). A component
        /// outside 0 to 255 makes FromArgb throw ArgumentException, and since this is a field
        /// initializer that exception would surface when a cls_Theme_Dark is constructed.
        /// Derived-class field initializers run before the cls_Theme constructor, so these fields
        /// already hold their values even if that constructor reads the overridden properties.
        /// </summary>
        private Color seldaBexFloatingBuySellSellTextColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Each overriding property is a plain pass-through to its own backing field. The getter
        /// returns the stored Color and the setter overwrites it with no range check, no change
        /// event and no repaint, so a new value only shows where a consumer reads the property
        /// again. Color is an immutable value type, so a caller gets a copy it cannot alter in
        /// place.
        /// </summary>
        public override Color SeldaBex_FloatingBuySell_Sell_TextColor { get { return this.seldaBexFloatingBuySellSellTextColor; } set { this.seldaBexFloatingBuySellSellTextColor = value; } }

        /// <summary>
        /// The Sell value colour is the same white as the Sell text colour. With these defaults the
        /// two are not told apart by colour, but each has its own field, so changing one leaves the
        /// other as it is.
        /// </summary>
        private Color seldaBexFloatingBuySellSellValueColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_FloatingBuySell_Sell_ValueColor { get { return this.seldaBexFloatingBuySellSellValueColor; } set { this.seldaBexFloatingBuySellSellValueColor = value; } }

        private Color seldaBexFloatingBuySellSymbolTextColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_FloatingBuySell_Symbol_TextColor { get { return this.seldaBexFloatingBuySellSymbolTextColor; } set { this.seldaBexFloatingBuySellSymbolTextColor = value; } }

        /// <summary>
        /// The Symbol value repeats the Symbol text white. To make values stand out from their
        /// captions, change the value field rather than the text field.
        /// </summary>
        private Color seldaBexFloatingBuySellSymbolValueColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_FloatingBuySell_Symbol_ValueColor { get { return this.seldaBexFloatingBuySellSymbolValueColor; } set { this.seldaBexFloatingBuySellSymbolValueColor = value; } }

        #endregion

        #region "Order Details"

        /// <summary>
        /// Order detail labels and rejected entries both default to white, so a rejected order is
        /// not marked by colour in this theme. Changing SeldaBex_OrderDetails_Rejected_ForeColor
        /// alone is enough to make rejected text differ from ordinary labels.
        /// </summary>
        private Color seldaBexOrderDetailsLabelForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_OrderDetails_Label_ForeColor { get { return this.seldaBexOrderDetailsLabelForeColor; } set { this.seldaBexOrderDetailsLabelForeColor = value; } }


        private Color seldaBexOrderDetailsRejectedForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_OrderDetails_Rejected_ForeColor { get { return this.seldaBexOrderDetailsRejectedForeColor; } set { this.seldaBexOrderDetailsRejectedForeColor = value; } }

        #endregion

        #region "Buy And Sell"

        #region "Try Trade"

        #region "Buy"
        /// <summary>
        /// The SeldaBex buy/sell form uses a ladder of greys: the form back is 60, read-only text
        /// back is 80, order info back and text box border are 100, button backs are 130, button
        /// hovers are 150, purchase power and free quantity are 200, and labels are 255. Each of
        /// these entries is a single equal value on all three channels.
        /// </summary>
        private Color seldaBexBuyAndSellLabelForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_BuyAndSell_Label_ForeColor { get { return this.seldaBexBuyAndSellLabelForeColor; } set { this.seldaBexBuyAndSellLabelForeColor = value; } }

        /// <summary>
        /// The form back of 60 is the base the other greys are measured against. The warning back
        /// of 30 is darker than it, and the read-only text back of 80 is lighter.
        /// </summary>
        private Color seldaBexBuyAndSellFormBackColor = Color.FromArgb(60, 60, 60);
        public override Color SeldaBex_BuyAndSell_Form_BackColor { get { return this.seldaBexBuyAndSellFormBackColor; } set { this.seldaBexBuyAndSellFormBackColor = value; } }

        private Color seldaBexBuyAndSellBuyOrderInfoBackColor = Color.FromArgb(100, 100, 100);
        /// <summary>
        /// The Buy order info back and the Buy text box border both hold 100. They are still two
        /// separate fields, so retuning one does not move the other.
        /// </summary>
        public override Color SeldaBex_BuyAndSell_Buy_OrderInfo_BackColor { get { return this.seldaBexBuyAndSellBuyOrderInfoBackColor; } set { this.seldaBexBuyAndSellBuyOrderInfoBackColor = value; } }

        /// <summary>
        /// At 200, purchase power is dimmer than the white labels at 255. It is the brightest
        /// non-white text colour on the Buy side.
        /// </summary>
        private Color seldaBexBuyAndSellBuyPurchasePowerColor = Color.FromArgb(200, 200, 200);
        public override Color SeldaBex_BuyAndSell_Buy_PurchasePowerColor { get { return this.seldaBexBuyAndSellBuyPurchasePowerColor; } set { this.seldaBexBuyAndSellBuyPurchasePowerColor = value; } }

        private Color seldaBexBuyAndSellBuyTextBoxBorderColor = Color.FromArgb(100, 100, 100);
        public override Color SeldaBex_BuyAndSell_Buy_TextBox_BorderColor { get { return this.seldaBexBuyAndSellBuyTextBoxBorderColor; } set { this.seldaBexBuyAndSellBuyTextBoxBorderColor = value; } }

        /// <summary>
        /// Continue, Cancel and Edit all rest at 130 and hover at 150, so a hover raises each
        /// channel by 20 (130 + 20 = 150). If a back colour is changed, its hover field needs its
        /// own matching update for the hover to stay visibly different.
        /// </summary>
        private Color seldaBexBuyAndSellBuyButtonContinueBackColor = Color.FromArgb(130, 130, 130);
        public override Color SeldaBex_BuyAndSell_Buy_ButtonContinue_BackColor { get { return this.seldaBexBuyAndSellBuyButtonContinueBackColor; } set { this.seldaBexBuyAndSellBuyButtonContinueBackColor = value; } }

        private Color seldaBexBuyAndSellBuyButtonContinueHoverBackColor = Color.FromArgb(150, 150, 150);
        public override Color SeldaBex_BuyAndSell_Buy_ButtonContinue_HoverBackColor { get { return this.seldaBexBuyAndSellBuyButtonContinueHoverBackColor; } set { this.seldaBexBuyAndSellBuyButtonContinueHoverBackColor = value; } }

        /// <summary>
        /// One white fore colour is shared by the Buy buttons. White on the 130 rest back and on
        /// the 150 hover back keeps the same text colour in both states.
        /// </summary>
        private Color seldaBexBuyAndSellBuyButtonsForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_BuyAndSell_Buy_Buttons_ForeColor { get { return this.seldaBexBuyAndSellBuyButtonsForeColor; } set { this.seldaBexBuyAndSellBuyButtonsForeColor = value; } }

        private Color seldaBexBuyAndSellBuyButtonCancelBackColor = Color.FromArgb(130, 130, 130);
        public override Color SeldaBex_BuyAndSell_Buy_ButtonCancel_BackColor { get { return this.seldaBexBuyAndSellBuyButtonCancelBackColor; } set { this.seldaBexBuyAndSellBuyButtonCancelBackColor = value; } }

        private Color seldaBexBuyAndSellBuyButtonCancelHoverBackColor = Color.FromArgb(150, 150, 150);
        public override Color SeldaBex_BuyAndSell_Buy_ButtonCancel_HoverBackColor { get { return this.seldaBexBuyAndSellBuyButtonCancelHoverBackColor; } set { this.seldaBexBuyAndSellBuyButtonCancelHoverBackColor = value; } }

        private Color seldaBexBuyAndSellBuyButtonEditBackColor = Color.FromArgb(130, 130, 130);
        public override Color SeldaBex_BuyAndSell_Buy_ButtonEdit_BackColor { get { return this.seldaBexBuyAndSellBuyButtonEditBackColor; } set { this.seldaBexBuyAndSellBuyButtonEditBackColor = value; } }

        private Color seldaBexBuyAndSellBuyButtonEditHoverBackColor = Color.FromArgb(150, 150, 150);
        public override Color SeldaBex_BuyAndSell_Buy_ButtonEdit_HoverBackColor { get { return this.seldaBexBuyAndSellBuyButtonEditHoverBackColor; } set { this.seldaBexBuyAndSellBuyButtonEditHoverBackColor = value; } }

        /// <summary>
        /// The read-only text back of 80 is 20 per channel lighter than the form back of 60 and 20
        /// darker than the order info back of 100.
        /// </summary>
        private Color seldaBexBuyAndSellBuyReadOnlyTextBackColor = Color.FromArgb(80, 80, 80);
        public override Color SeldaBex_BuyAndSell_Buy_ReadOnlyText_BackColor { get { return this.seldaBexBuyAndSellBuyReadOnlyTextBackColor; } set { this.seldaBexBuyAndSellBuyReadOnlyTextBackColor = value; } }

        #endregion

        #region "Sell"
        /// <summary>
        /// The Sell fields repeat the Buy values one for one: order info 100, free quantity 200,
        /// border 100, buttons 130 at rest and 150 on hover, text white, read-only 80. Each has its
        /// own backing field, so editing a Buy value leaves its Sell counterpart unchanged.
        /// </summary>
        private Color seldaBexBuyAndSellSellOrderInfoBackColor = Color.FromArgb(100, 100, 100);
        public override Color SeldaBex_BuyAndSell_Sell_OrderInfo_BackColor { get { return this.seldaBexBuyAndSellSellOrderInfoBackColor; } set { this.seldaBexBuyAndSellSellOrderInfoBackColor = value; } }

        /// <summary>
        /// Free quantity on the Sell side takes the same 200 grey as purchase power on the Buy
        /// side.
        /// </summary>
        private Color seldaBexBuyAndSellSellFreeQuantityColor = Color.FromArgb(200, 200, 200);
        public override Color SeldaBex_BuyAndSell_Sell_FreeQuantityColor { get { return this.seldaBexBuyAndSellSellFreeQuantityColor; } set { this.seldaBexBuyAndSellSellFreeQuantityColor = value; } }

        private Color seldaBexBuyAndSellSellTextBoxBorderColor = Color.FromArgb(100, 100, 100);
        public override Color SeldaBex_BuyAndSell_Sell_TextBox_BorderColor { get { return this.seldaBexBuyAndSellSellTextBoxBorderColor; } set { this.seldaBexBuyAndSellSellTextBoxBorderColor = value; } }

        private Color seldaBexBuyAndSellSellButtonContinueBackColor = Color.FromArgb(130, 130, 130);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonContinue_BackColor { get { return this.seldaBexBuyAndSellSellButtonContinueBackColor; } set { this.seldaBexBuyAndSellSellButtonContinueBackColor = value; } }

        private Color seldaBexBuyAndSellSellButtonContinueHoverBackColor = Color.FromArgb(150, 150, 150);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonContinue_HoverBackColor { get { return this.seldaBexBuyAndSellSellButtonContinueHoverBackColor; } set { this.seldaBexBuyAndSellSellButtonContinueHoverBackColor = value; } }

        /// <summary>
        /// This single white serves as the fore colour for both the Sell Continue and the Sell Edit
        /// buttons. Changing it recolours both at once.
        /// </summary>
        private Color seldaBexBuyAndSellSellButtonsContinueAndEditForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor { get { return this.seldaBexBuyAndSellSellButtonsContinueAndEditForeColor; } set { this.seldaBexBuyAndSellSellButtonsContinueAndEditForeColor = value; } }

        private Color seldaBexBuyAndSellSellButtonCancelBackColor = Color.FromArgb(130, 130, 130);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonCancel_BackColor { get { return this.seldaBexBuyAndSellSellButtonCancelBackColor; } set { this.seldaBexBuyAndSellSellButtonCancelBackColor = value; } }

        private Color seldaBexBuyAndSellSellButtonCancelHoverBackColor = Color.FromArgb(150, 150, 150);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonCancel_HoverBackColor { get { return this.seldaBexBuyAndSellSellButtonCancelHoverBackColor; } set { this.seldaBexBuyAndSellSellButtonCancelHoverBackColor = value; } }

        private Color seldaBexBuyAndSellSellButtonEditBackColor = Color.FromArgb(130, 130, 130);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonEdit_BackColor { get { return this.seldaBexBuyAndSellSellButtonEditBackColor; } set { this.seldaBexBuyAndSellSellButtonEditBackColor = value; } }

        private Color seldaBexBuyAndSellSellButtonEditHoverBackColor = Color.FromArgb(150, 150, 150);
        public override Color SeldaBex_BuyAndSell_Sell_ButtonEdit_HoverBackColor { get { return this.seldaBexBuyAndSellSellButtonEditHoverBackColor; } set { this.seldaBexBuyAndSellSellButtonEditHoverBackColor = value; } }

        private Color seldaBexBuyAndSellSellReadOnlyTextBackColor = Color.FromArgb(80, 80, 80);
        public override Color SeldaBex_BuyAndSell_Sell_ReadOnlyText_BackColor { get { return this.seldaBexBuyAndSellSellReadOnlyTextBackColor; } set { this.seldaBexBuyAndSellSellReadOnlyTextBackColor = value; } }

        #endregion

        #region "Warning and icon"
        /// <summary>
        /// This is the only non-grey text colour on the SeldaBex buy/sell form.
        /// </summary>
        private Color seldaBexBuyAndSellCompanyInfoFontColor = Color.FromArgb(51, 153, 255);
        public override Color SeldaBex_BuyAndSell_CompanyInfo_FontColor { get { return this.seldaBexBuyAndSellCompanyInfoFontColor; } set { this.seldaBexBuyAndSellCompanyInfoFontColor = value; } }

        /// <summary>
        /// DarkWarning is read once through the strongly typed Resources property when the theme is
        /// constructed. Every read of SeldaBex_BuyAndSell_Wraning_Icon then returns that same Image
        /// object until the setter replaces it. A control that displays it should not dispose it,
        /// and the setter only swaps the reference, leaving the previous image as it was.
        /// </summary>
        private Image seldaBexBuyAndSellWraningIcon = global::ObtaRia.Properties.Resources.DarkWarning;
        public override Image SeldaBex_BuyAndSell_Wraning_Icon { get { return this.seldaBexBuyAndSellWraningIcon; } set { this.seldaBexBuyAndSellWraningIcon = value; } }

        /// <summary>
        /// The warning text is white on a back of 30, half the form's 60. That gives the warning
        /// the widest light-on-dark gap on the SeldaBex buy/sell form (255 against 30).
        /// </summary>
        private Color seldaBexBuyAndSellWarningFontColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_BuyAndSell_Warning_FontColor { get { return this.seldaBexBuyAndSellWarningFontColor; } set { this.seldaBexBuyAndSellWarningFontColor = value; } }

        private Color seldaBexBuyAndSellWarningBackColor = Color.FromArgb(30, 30, 30);
        public override Color SeldaBex_BuyAndSell_Warning_BackColor { get { return this.seldaBexBuyAndSellWarningBackColor; } set { this.seldaBexBuyAndSellWarningBackColor = value; } }
        #endregion

        #endregion

        #endregion

        #region "Portfolio"

        /// <summary>
        /// The portfolio options rest on a back of 40, darker than the SeldaBex form's 60. On
        /// mouse-over the back rises to 120 (80 more per channel) and the text turns white.
        /// </summary>
        private Color seldaBexMyPortfolioOptionsBackColor = Color.FromArgb(40, 40, 40);
        public override Color SeldaBex_MyPortfolio_Options_BackColor { get { return this.seldaBexMyPortfolioOptionsBackColor; } set { this.seldaBexMyPortfolioOptionsBackColor = value; } }

        private Color seldaBexMyPortfolioOptionsMouseOverBackColor = Color.FromArgb(120, 120, 120);
        public override Color SeldaBex_MyPortfolio_Options_MouseOver_BackColor { get { return this.seldaBexMyPortfolioOptionsMouseOverBackColor; } set { this.seldaBexMyPortfolioOptionsMouseOverBackColor = value; } }

        private Color seldaBexMyPortfolioOptionsMouseOverForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_MyPortfolio_Options_MouseOver_ForeColor { get { return this.seldaBexMyPortfolioOptionsMouseOverForeColor; } set { this.seldaBexMyPortfolioOptionsMouseOverForeColor = value; } }
        
        /// <summary>
        /// This image is fetched by name through ResourceManager.GetObject and cast with "as
        /// Image". If no resource has that name, GetObject returns null; if the object is not an
        /// Image, the cast yields null instead of throwing. Either way
        /// SeldaBex_MyPortfolio_AccountBalance can be null, so consumers must allow for that. A
        /// mistyped name is not caught at compile time, and GetObject(string) looks the name up
        /// under the current UI culture.
        /// </summary>
        private Image seldaBexMyPortfolioAccountBalance = global::ObtaRia.Properties.Resources.ResourceManager.GetObject("SeldaBex_Dark_AccountBalance") as Image;
        public override Image SeldaBex_MyPortfolio_AccountBalance { get { return this.seldaBexMyPortfolioAccountBalance; } set { this.seldaBexMyPortfolioAccountBalance = value; } }
        
        #endregion

        #region "MyOrders"

        /// <summary>
        /// The MyOrders option colours match Portfolio's exactly (40 at rest, 120 on hover, white
        /// hover text). They use separate fields, so the two lists can be restyled independently.
        /// </summary>
        private Color seldaBexMyOrdersOptionsBackColor = Color.FromArgb(40, 40, 40);
        public override Color SeldaBex_MyOrders_Options_BackColor { get { return this.seldaBexMyOrdersOptionsBackColor; } set { this.seldaBexMyOrdersOptionsBackColor = value; } }

        private Color seldaBexMyOrdersOptionsMouseOverBackColor = Color.FromArgb(120, 120, 120);
        public override Color SeldaBex_MyOrders_Options_MouseOver_BackColor { get { return this.seldaBexMyOrdersOptionsMouseOverBackColor; } set { this.seldaBexMyOrdersOptionsMouseOverBackColor = value; } }

        private Color seldaBexMyOrdersOptionsMouseOverForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_MyOrders_Options_MouseOver_ForeColor { get { return this.seldaBexMyOrdersOptionsMouseOverForeColor; } set { this.seldaBexMyOrdersOptionsMouseOverForeColor = value; } }

        /// <summary>
        /// The calculator image uses the strongly typed accessor, so renaming or removing
        /// Seldabex_Calc_Dark in the resources breaks the build rather than leaving this property
        /// null.
        /// </summary>
        private Image seldaBexBuyAndSellCalc = global::ObtaRia.Properties.Resources.Seldabex_Calc_Dark;
        public override Image SeldaBex_BuyAndSell_Calc { get { return this.seldaBexBuyAndSellCalc; } set { this.seldaBexBuyAndSellCalc = value; } }
        /// <summary>
        /// The calculator panel text is 240 and its border is 255. The border is therefore 15 per
        /// channel brighter than the text it surrounds.
        /// </summary>
        private Color seldaBexBuyAndSellCalcPnlForeColor = Color.FromArgb(240, 240, 240);
        public override Color SeldaBex_BuyAndSell_Calc_Pnl_ForeColor { get { return this.seldaBexBuyAndSellCalcPnlForeColor; } set { this.seldaBexBuyAndSellCalcPnlForeColor = value; } }
        private Color seldaBexBuyAndSellCalcPnlBorderColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBex_BuyAndSell_Calc_Pnl_BorderColor { get { return this.seldaBexBuyAndSellCalcPnlBorderColor; } set { this.seldaBexBuyAndSellCalcPnlBorderColor = value; } }

        #endregion

        #region "Trading Panel"

        #region "Price And Volume"

        /// <summary>
        /// The selected font is white for both sides, while the selected back depends on the side.
        /// Buy uses (30, 168, 99), where green dominates, and Sell uses (200, 30, 68), where red
        /// dominates. Only the back colour tells a selected buy from a selected sell.
        /// </summary>
        private Color seldaBexBuyAndSellPriceVolumeSelectedFontColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBexBuyAndSell_PriceVolume_SelectedFontColor { get { return this.seldaBexBuyAndSellPriceVolumeSelectedFontColor; } set { this.seldaBexBuyAndSellPriceVolumeSelectedFontColor = value; } }

        /// <summary>
        /// Buy selected green sits at 168 on the green channel, against 30 on red and 99 on blue.
        /// </summary>
        private Color seldaBexBuyAndSellPriceVolumeBuySelectedBackColor = Color.FromArgb(30, 168, 99);
        public override Color SeldaBexBuyAndSell_PriceVolume_BuySelected_BackColor { get { return this.seldaBexBuyAndSellPriceVolumeBuySelectedBackColor; } set { this.seldaBexBuyAndSellPriceVolumeBuySelectedBackColor = value; } }

        /// <summary>
        /// Sell selected red sits at 200 on the red channel, against 30 on green and 68 on blue.
        /// </summary>
        private Color seldaBexBuyAndSellPriceVolumeSellSelectedBackColor = Color.FromArgb(200, 30, 68);
        public override Color SeldaBexBuyAndSell_PriceVolume_SellSelected_BackColor { get { return this.seldaBexBuyAndSellPriceVolumeSellSelectedBackColor; } set { this.seldaBexBuyAndSellPriceVolumeSellSelectedBackColor = value; } }

        /// <summary>
        /// Unselected entries use a 200 font on backs of 45 for both Buy and Sell, so an unselected
        /// buy and an unselected sell look identical. The green or red only appears once an entry
        /// is selected.
        /// </summary>
        private Color seldaBexBuyAndSellPriceVolumeNotSelectedFontColor = Color.FromArgb(200, 200, 200);
        public override Color SeldaBexBuyAndSell_PriceVolume_NotSelectedFontColor { get { return this.seldaBexBuyAndSellPriceVolumeNotSelectedFontColor; } set { this.seldaBexBuyAndSellPriceVolumeNotSelectedFontColor = value; } }

        private Color seldaBexBuyAndSellPriceVolumeBuyNotSelectedBackColor = Color.FromArgb(45, 45, 45);
        public override Color SeldaBexBuyAndSell_PriceVolume_BuyNotSelected_BackColor { get { return this.seldaBexBuyAndSellPriceVolumeBuyNotSelectedBackColor; } set { this.seldaBexBuyAndSellPriceVolumeBuyNotSelectedBackColor = value; } }

        private Color seldaBexBuyAndSellPriceVolumeSellNotSelectedBackColor = Color.FromArgb(45, 45, 45);
        public override Color SeldaBexBuyAndSell_PriceVolume_SellNotSelected_BackColor { get { return this.seldaBexBuyAndSellPriceVolumeSellNotSelectedBackColor; } set { this.seldaBexBuyAndSellPriceVolumeSellNotSelectedBackColor = value; } }

        /// <summary>
        /// The price and volume border is 100, the same grey as the SeldaBex text box borders.
        /// </summary>
        private Color seldaBexBuyAndSellPriceVolumeBorderColor = Color.FromArgb(100, 100, 100);
        public override Color SeldaBexBuyAndSell_PriceVolume_BorderColor { get { return this.seldaBexBuyAndSellPriceVolumeBorderColor; } set { this.seldaBexBuyAndSellPriceVolumeBorderColor = value; } }
        #endregion

        #region "Advanced Options"

        /// <summary>
        /// All four advanced-option images are looked up by name, so any of them can be null.
        /// ResourceManager matches names case-sensitively by default, so each string must match its
        /// resource name exactly, including the "Seldabex" versus "SeldaBex" spelling and the
        /// placement of underscores.
        /// </summary>
        private Image seldaBexBuyAndSellShowAdvancedOptionsImage = global::ObtaRia.Properties.Resources.ResourceManager.GetObject("Seldabex_ShowoptionsMouseOut_Dark") as Image;
        public override Image SeldaBexBuyAndSell_ShowAdvancedOptions { get { return this.seldaBexBuyAndSellShowAdvancedOptionsImage; } set { this.seldaBexBuyAndSellShowAdvancedOptionsImage = value; } }

        /// <summary>
        /// The hover image is held separately from the resting Show image. A consumer that swaps
        /// images on hover reads the two properties separately, and each may independently be null.
        /// </summary>
        private Image seldaBexBuyAndSellShowAdvancedOptionsMouseHoverImage = global::ObtaRia.Properties.Resources.ResourceManager.GetObject("SeldaBex_Showoptions_MouseHover_Dark") as Image;
        public override Image SeldaBexBuyAndSell_ShowAdvancedOptions_MouseHover { get { return this.seldaBexBuyAndSellShowAdvancedOptionsMouseHoverImage; } set { this.seldaBexBuyAndSellShowAdvancedOptionsMouseHoverImage = value; } }

        private Image seldaBexBuyAndSellHideAdvancedOptionsImage = global::ObtaRia.Properties.Resources.ResourceManager.GetObject("SeldaBex_Hideoptions_MouseOut_Dark") as Image;
        public override Image SeldaBexBuyAndSell_HideAdvancedOptions { get { return this.seldaBexBuyAndSellHideAdvancedOptionsImage; } set { this.seldaBexBuyAndSellHideAdvancedOptionsImage = value; } }

        private Image seldaBexBuyAndSellHideAdvancedOptionsMouseHoverImage = global::ObtaRia.Properties.Resources.ResourceManager.GetObject("SeldaBex_Hideoptions_MouseHover_Dark") as Image;
        public override Image SeldaBexBuyAndSell_HideAdvancedOptions_MouseHover { get { return this.seldaBexBuyAndSellHideAdvancedOptionsMouseHoverImage; } set { this.seldaBexBuyAndSellHideAdvancedOptionsMouseHoverImage = value; } }

        /// <summary>
        /// The show, hide and both hover fore colours are all white. The text colour stays the same
        /// between show and hide and on hover; only the images differ between those states.
        /// </summary>
        private Color seldaBexBuyAndSellShowAdvancedOptionsForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor { get { return this.seldaBexBuyAndSellShowAdvancedOptionsForeColor; } set { this.seldaBexBuyAndSellShowAdvancedOptionsForeColor = value; } }

        private Color seldaBexBuyAndSellHideAdvancedOptionsForeColor = Color.FromArgb(255, 255, 255);
        public override Color SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor { get { return this.seldaBexBuyAndSellHideAdvancedOptionsForeColor; } set { this.seldaBexBuyAndSellHideAdvancedOptionsForeColor = value; } }

        private Color seldaBexBuyAndSellShowAdvancedOptionsForeColorMouseHover = Color.FromArgb(255, 255, 255);
        public override Color SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover { get { return this.seldaBexBuyAndSellShowAdvancedOptionsForeColorMouseHover; } set { this.seldaBexBuyAndSellShowAdvancedOptionsForeColorMouseHover = value; } }

        private Color seldaBexBuyAndSellHideAdvancedOptionsForeColorMouseHover = Color.FromArgb(255, 255, 255);
        public override Color SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover { get { return this.seldaBexBuyAndSellHideAdvancedOptionsForeColorMouseHover; } set { this.seldaBexBuyAndSellHideAdvancedOptionsForeColorMouseHover = value; } }

        #endregion

        #endregion

        #region "Logo"

        /// <summary>
        /// The logo back of 80 matches the read-only text back on the SeldaBex buy/sell form.
        /// </summary>
        private Color seldaBexLogoBackColor = Color.FromArgb(80, 80, 80);
        public override Color SeldaBex_Logo_BackColor { get { return this.seldaBexLogoBackColor; } set { this.seldaBexLogoBackColor = value; } }
        #endregion

        #endregion

        #region "Broker"

        #region "Logo Images"
        /// <summary>
        /// The four logo images (Arabic and English, each in a normal and a wide form) are loaded
        /// eagerly at construction through strongly typed accessors. The theme does not choose
        /// between them; a consumer picks one by reading the matching property.
        /// </summary>
        private System.Drawing.Image talsaTroImageArabic = global::ObtaRia.Properties.Resources.TalsaTro_Logo_Dark_Arabic;
        public override Image TalsaTroImage_Arabic { get { return this.talsaTroImageArabic; } set { this.talsaTroImageArabic = value; } }

        private System.Drawing.Image talsaTroImageEnglish = global::ObtaRia.Properties.Resources.TalsaTro_Logo_Dark;
        public override Image TalsaTroImage_English { get { return this.talsaTroImageEnglish; } set { this.talsaTroImageEnglish = value; } }

        private System.Drawing.Image talsaTroImageWideArabic = global::ObtaRia.Properties.Resources.TalsaTro_Logo_Wide_Dark_Arabic;
        public override Image TalsaTroImage_Wide_Arabic { get { return this.talsaTroImageWideArabic; } set { this.talsaTroImageWideArabic = value; } }

        private System.Drawing.Image talsaTroImageWideEnglish = global::ObtaRia.Properties.Resources.TalsaTro_Logo_Wide_Dark;
        public override Image TalsaTroImage_Wide_English { get { return this.talsaTroImageWideEnglish; } set { this.talsaTroImageWideEnglish = value; } }
        #endregion

        #region "Buy And Sell"

        /// <summary>
        /// The up and down arrows are separate fields. Each holds one Image object shared by every
        /// reader until it is replaced through its setter.
        /// </summary>
        private System.Drawing.Image talsaTroSmallArrowUp = global::ObtaRia.Properties.Resources.TalsaTro_Small_Arrow_Dark_Up;
        public override Image TalsaTro_Small_Arrow_Up { get { return this.talsaTroSmallArrowUp; } set { this.talsaTroSmallArrowUp = value; } }

        private System.Drawing.Image talsaTroSmallArrowDown = global::ObtaRia.Properties.Resources.TalsaTro_Small_Arrow_Dark_Down;
        public override Image TalsaTro_Small_Arrow_Down { get { return this.talsaTroSmallArrowDown; } set { this.talsaTroSmallArrowDown = value; } }

        /// <summary>
        /// The calendar and close images follow the same pattern: one object per field, loaded at
        /// construction.
        /// </summary>
        private System.Drawing.Image talsaTroCalendar = global::ObtaRia.Properties.Resources.TalsaTro_Calendar_Dark;
        public override Image TalsaTro_Calendar { get { return this.talsaTroCalendar; } set { this.talsaTroCalendar = value; } }

        private System.Drawing.Image talsaTroClose = global::ObtaRia.Properties.Resources.TalsaTro_Close_Dark;
        public override Image TalsaTro_Close { get { return this.talsaTroClose; } set { this.talsaTroClose = value; } }

        /// <summary>
        /// Connected and disconnected states are two independent images. Showing the state means
        /// reading one property or the other; this class keeps no connection state.
        /// </summary>
        private System.Drawing.Image talsaTroConnect = global::ObtaRia.Properties.Resources.TalsaTro_Connected_Dark;
        public override Image TalsaTro_Connect { get { return this.talsaTroConnect; } set { this.talsaTroConnect = value; } }

        private System.Drawing.Image talsaTroDisconnect = global::ObtaRia.Properties.Resources.TalsaTro_Disconnected_Dark;
        public override Image TalsaTro_Disconnect { get { return this.talsaTroDisconnect; } set { this.talsaTroDisconnect = value; } }
        #endregion

        #region "MainMenu"
        /// <summary>
        /// The main menu images mostly come in pairs, a base image followed by a _MouseEnter image.
        /// Both members of a pair are fixed at construction and stored in separate fields.
        /// </summary>
        private System.Drawing.Image talsaTroMainMenuIcon = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Check;
        public override Image TalsaTro_MainMenu_Icon { get { return this.talsaTroMainMenuIcon; } set { this.talsaTroMainMenuIcon = value; } }

        private System.Drawing.Image talsaTroMainMenuIconMouseEnter = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Check_MouseEnter;
        public override Image TalsaTro_MainMenu_Icon_MouseEnter { get { return this.talsaTroMainMenuIconMouseEnter; } set { this.talsaTroMainMenuIconMouseEnter = value; } }

        private System.Drawing.Image talsaTroMainMenuOrders = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Orders_Dark;
        public override Image TalsaTro_MainMenu_Orders { get { return this.talsaTroMainMenuOrders; } set { this.talsaTroMainMenuOrders = value; } }

        /// <summary>
        /// TalsaTro_Orders and TalsaTro_MainMenu_Orders are filled from two different resources, so
        /// replacing one image does not affect the other.
        /// </summary>
        private System.Drawing.Image talsaTroOrders = global::ObtaRia.Properties.Resources.TalsaTro_Orders_Dark;
        public override Image TalsaTro_Orders { get { return this.talsaTroOrders; } set { this.talsaTroOrders = value; } }

        private System.Drawing.Image talsaTroMainMenuPortfolio = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Wallet_Dark;
        public override Image TalsaTro_MainMenu_Portfolio { get { return this.talsaTroMainMenuPortfolio; } set { this.talsaTroMainMenuPortfolio = value; } }

        private System.Drawing.Image talsaTroPortfolio = global::ObtaRia.Properties.Resources.TalsaTro_Portfolio_Dark;
        public override Image TalsaTro_Portfolio { get { return this.talsaTroPortfolio; } set { this.talsaTroPortfolio = value; } }

        /// <summary>
        /// The buy, sell and stop trade images, plus the general trade image after them, are each
        /// loaded independently from their own resources.
        /// </summary>
        private System.Drawing.Image talsaTroTradeBuy = global::ObtaRia.Properties.Resources.TalsaTro_Trade_Buy_Dark;
        public override Image TalsaTro_Trade_Buy { get { return this.talsaTroTradeBuy; } set { this.talsaTroTradeBuy = value; } }

        private System.Drawing.Image talsaTroTradeSell = global::ObtaRia.Properties.Resources.TalsaTro_Trade_Sell_Dark;
        public override Image TalsaTro_Trade_Sell { get { return this.talsaTroTradeSell; } set { this.talsaTroTradeSell = value; } }

        private System.Drawing.Image talsaTroTradeStop = global::ObtaRia.Properties.Resources.TalsaTro_Trade_Stop_Dark;
        public override Image TalsaTro_Trade_Stop { get { return this.talsaTroTradeStop; } set { this.talsaTroTradeStop = value; } }

        private System.Drawing.Image talsaTroTrade = global::ObtaRia.Properties.Resources.TalsaTro_Trade_Dark;
        public override Image TalsaTro_Trade { get { return this.talsaTroTrade; } set { this.talsaTroTrade = value; } }

        private System.Drawing.Image talsaTroOrderDetails = global::ObtaRia.Properties.Resources.TalsaTro_Order_Details_Dark;
        public override Image TalsaTro_Order_Details { get { return this.talsaTroOrderDetails; } set { this.talsaTroOrderDetails = value; } }

        /// <summary>
        /// TalsaTro_MainMenu_Checked and its _MouseEnter variant are filled from the resources
        /// named in their initializers, which is what readers of these properties receive.
        /// </summary>
        private System.Drawing.Image talsaTroMainMenuChecked = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Settings_Dark;
        public override Image TalsaTro_MainMenu_Checked { get { return this.talsaTroMainMenuChecked; } set { this.talsaTroMainMenuChecked = value; } }

        private System.Drawing.Image talsaTroMainMenuCheckedMouseEnter = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Settings_MouseEnter;
        public override Image TalsaTro_MainMenu_Checked_MouseEnter { get { return this.talsaTroMainMenuCheckedMouseEnter; } set { this.talsaTroMainMenuCheckedMouseEnter = value; } }

        private System.Drawing.Image talsaTroMainMenuHowToConnectWithBroker = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Info_Dark;
        public override Image TalsaTro_MainMenu_HowToConnectWithBroker { get { return this.talsaTroMainMenuHowToConnectWithBroker; } set { this.talsaTroMainMenuHowToConnectWithBroker = value; } }

        private System.Drawing.Image talsaTroMainMenuHowToConnectWithBrokerMouseEnter = global::ObtaRia.Properties.Resources.TalsaTro_MainMenu_Info_MouseEnter;
        public override Image TalsaTro_MainMenu_HowToConnectWithBroker_MouseEnter { get { return this.talsaTroMainMenuHowToConnectWithBrokerMouseEnter; } set { this.talsaTroMainMenuHowToConnectWithBrokerMouseEnter = value; } }

        /// <summary>
        /// The small equal image is loaded through its strongly typed accessor like the small
        /// arrows.
        /// </summary>
        private System.Drawing.Image talsaTroSmallEqual = global::ObtaRia.Properties.Resources.TalsaTro_Small_Equal_Dark;
        public override Image TalsaTro_Small_Equal { get { return this.talsaTroSmallEqual; } set { this.talsaTroSmallEqual = value; } }

        #endregion

        #region "Floating"

        /// <summary>
        /// The floating panel back of 60 equals the SeldaBex form back, and its border of 40 is 20
        /// darker.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
        public override Color TalsaTro_FloatingBuySell_BackColor { get { return this.talsaTroFloatingBuySellBackColor; } set { this.talsaTroFloatingBuySellBackColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellBorderColor = System.Drawing.Color.FromArgb(40, 40, 40);
        public override Color TalsaTro_FloatingBuySell_BorderColor { get { return this.talsaTroFloatingBuySellBorderColor; } set { this.talsaTroFloatingBuySellBorderColor = value; } }

        /// <summary>
        /// The dots colour (113, 149, 172) is a muted blue-grey rather than a neutral grey.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellDotsColor = System.Drawing.Color.FromArgb(113, 149, 172);
        public override Color TalsaTro_FloatingBuySell_DotsColor { get { return this.talsaTroFloatingBuySellDotsColor; } set { this.talsaTroFloatingBuySellDotsColor = value; } }

        /// <summary>
        /// "#0085B8" parses to RGB(0, 133, 184), and FromHtml gives a fully opaque colour for a
        /// "#RRGGBB" string. A malformed string would throw while the theme is being constructed.
        /// Buy and Sell share this value.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellBuyBackColor = ColorTranslator.FromHtml("#0085B8");
        public override Color TalsaTro_FloatingBuySell_Buy_BackColor { get { return this.talsaTroFloatingBuySellBuyBackColor; } set { this.talsaTroFloatingBuySellBuyBackColor = value; } }

        /// <summary>
        /// "#004A69" parses to RGB(0, 74, 105), so the highlight is darker than the normal back (0,
        /// 133, 184) by 59 on green and 79 on blue.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellBuyHighlightBackColor = ColorTranslator.FromHtml("#004A69");
        public override Color TalsaTro_FloatingBuySell_Buy_HighlightBackColor { get { return this.talsaTroFloatingBuySellBuyHighlightBackColor; } set { this.talsaTroFloatingBuySellBuyHighlightBackColor = value; } }

        /// <summary>
        /// The highlight font stays white, the same as the normal Buy text and value colours.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellBuyHighlightFontColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Buy_HighlightFontColor { get { return this.talsaTroFloatingBuySellBuyHighlightFontColor; } set { this.talsaTroFloatingBuySellBuyHighlightFontColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellBuyTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Buy_TextColor { get { return this.talsaTroFloatingBuySellBuyTextColor; } set { this.talsaTroFloatingBuySellBuyTextColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellBuyValueColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Buy_ValueColor { get { return this.talsaTroFloatingBuySellBuyValueColor; } set { this.talsaTroFloatingBuySellBuyValueColor = value; } }

        /// <summary>
        /// The floating Sell back and highlight repeat the Buy values exactly. Unlike the SeldaBex
        /// price and volume entries, buy and sell are not told apart by colour here.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellSellBackColor = ColorTranslator.FromHtml("#0085B8");
        public override Color TalsaTro_FloatingBuySell_Sell_BackColor { get { return this.talsaTroFloatingBuySellSellBackColor; } set { this.talsaTroFloatingBuySellSellBackColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellSellHighlightBackColor = ColorTranslator.FromHtml("#004A69");
        public override Color TalsaTro_FloatingBuySell_Sell_HighlightBackColor { get { return this.talsaTroFloatingBuySellSellHighlightBackColor; } set { this.talsaTroFloatingBuySellSellHighlightBackColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellSellHighlightFontColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Sell_HighlightFontColor { get { return this.talsaTroFloatingBuySellSellHighlightFontColor; } set { this.talsaTroFloatingBuySellSellHighlightFontColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellSellTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Sell_TextColor { get { return this.talsaTroFloatingBuySellSellTextColor; } set { this.talsaTroFloatingBuySellSellTextColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellSellValueColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Sell_ValueColor { get { return this.talsaTroFloatingBuySellSellValueColor; } set { this.talsaTroFloatingBuySellSellValueColor = value; } }

        /// <summary>
        /// The symbol text and value are both white, matching the SeldaBex floating symbol
        /// defaults.
        /// </summary>
        private System.Drawing.Color talsaTroFloatingBuySellSymbolTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Symbol_TextColor { get { return this.talsaTroFloatingBuySellSymbolTextColor; } set { this.talsaTroFloatingBuySellSymbolTextColor = value; } }

        private System.Drawing.Color talsaTroFloatingBuySellSymbolValueColor = System.Drawing.Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_FloatingBuySell_Symbol_ValueColor { get { return this.talsaTroFloatingBuySellSymbolValueColor; } set { this.talsaTroFloatingBuySellSymbolValueColor = value; } }

        #endregion

        #region "Order Details"

        /// <summary>
        /// The TalsaTro order details use white for both labels and rejected entries, the same as
        /// their SeldaBex counterparts.
        /// </summary>
        private Color talsaTroOrderDetailsLabelForeColor = Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_OrderDetails_Label_ForeColor { get { return this.talsaTroOrderDetailsLabelForeColor; } set { this.talsaTroOrderDetailsLabelForeColor = value; } }


        private Color talsaTroOrderDetailsRejectedForeColor = Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_OrderDetails_Rejected_ForeColor { get { return this.talsaTroOrderDetailsRejectedForeColor; } set { this.talsaTroOrderDetailsRejectedForeColor = value; } }
        #endregion

        #region "Buy And Sell"

        /// <summary>
        /// This label fore colour is declared outside the Buy region and serves the whole TalsaTro
        /// buy/sell form.
        /// </summary>
        private Color talsaTroBuyAndSellLabelForeColor = Color.FromArgb(255, 255, 255);
        public override Color TalsaTro_BuyAndSell_Label_ForeColor { get { return this.talsaTroBuyAndSellLabelForeColor; } set { this.talsaTroBuyAndSellLabelForeColor = value; } }
        #region "Buy"

        /// <summary>
        /// These TalsaTro form colours are hex strings, while the SeldaBex ones use
        /// FromArgb. Both give opaque colours. For example, #303030 is RGB(48, 48, 48), darker than
        /// the SeldaBex form's 60.
        /// </summary>
        private Color talsaTroBuyAndSellFormBackColor = ColorTranslator.FromHtml("#303030");
        public override Color TalsaTro_BuyAndSell_Form_BackColor { get { return this.talsaTroBuyAndSellFormBackColor; } set { this.talsaTroBuyAndSellFormBackColor = value; } }

        /// <summary>
        /// "#606060" is 96 per channel, 48 lighter than the TalsaTro form back of 48.
        /// </summary>
        private Color talsaTroBuyAndSellBuyOrderInfoBackColor = ColorTranslator.FromHtml("#606060");
        public override Color TalsaTro_BuyAndSell_Buy_OrderInfo_BackColor { get { return this.talsaTroBuyAndSellBuyOrderInfoBackColor; } set { this.talsaTroBuyAndSellBuyOrderInfoBackColor = value; } }

        /// <summary>
        /// "#787878" is 120 per channel, only 24 above the order info back of 96. It is much dimmer
        /// than the SeldaBex purchase power of 200.
        /// </summary>
        private Color talsaTroBuyAndSellBuyPurchasePowerColor = ColorTranslator.FromHtml("#787878");
        public override Color TalsaTro_BuyAndSell_Buy_PurchasePowerColor { get { return this.talsaTroBuyAndSellBuyPurchasePowerColor; } set { this.talsaTroBuyAndSellBuyPurchasePowerColor = value; } }

        /// <summary>
        /// "#C0C0C0" is 192 per channel, far lighter than the SeldaBex text box border of 100. It
        /// is the brightest grey among the TalsaTro buy/sell values here.
        /// </summary>
        private Color talsaTroBuyAndSellBuyTextBoxBorderColor = ColorTranslator.FromHtml("#C0C0C0");
        public override Color TalsaTro_BuyAndSell_Buy_TextBox_BorderColor { get { return this.talsaTroBuyAndSellBuyTextBoxBorderColor; } set { this.talsaTroBuyAndSellBuyTextBoxBorderColor = value; } }
        #endregion
        #endregion

        #endregion
    }
}
