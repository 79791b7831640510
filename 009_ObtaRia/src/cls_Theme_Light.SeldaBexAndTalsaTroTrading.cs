/*
 * Supplies the light theme's images and colours for the SeldaBex and TalsaTro trading screens by
 * overriding properties of the base theme class cls_Theme. Every property here is a plain
 * read-write pair: the getter returns one backing field of this instance, and the setter
 * overwrites that field with no check, conversion or notification. Because the members are
 * overrides, code that holds a cls_Theme reference to a light-theme object reads and writes these
 * fields through virtual dispatch. Colours are structs and are copied on each get or set, while
 * images are references shared by whoever stored them and whoever reads them.
 */
using Common;
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {

        #region Images

        /// <summary>
        /// Backed by its own field and nothing else, so the value a screen gets is exactly the last
        /// one assigned through this property on this theme object.
        /// </summary>
        public override System.Drawing.Image SeldaBex_MainMenu_Orders
        {
            get
            {
                // Returns the stored reference itself rather than a clone, so any reader that
                // disposes or draws into the returned Image changes it for every other reader of
                // this theme.
                return this.seldaBexMainMenuOrdersImage;
            }

            set
            {
                // Takes any Image, null included, without validation. The old reference is simply
                // replaced, and nothing else is done with it here.
                this.seldaBexMainMenuOrdersImage = value;
            }
        }


        /// <summary>
        /// Uses a field apart from SeldaBex_MainMenu_Orders, so assigning one of the two orders
        /// images leaves the other unchanged. Both must be set when a caller wants both to change.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Orders
        {
            get
            {
                // No call to the base getter is made, so the base class's value for this member is
                // never consulted once this override is in place.
                return this.seldaBexOrdersImage;
            }

            set
            {
                this.seldaBexOrdersImage = value;
            }
        }


        /// <summary>
        /// Has its own field, apart from SeldaBex_Portfolio below. The menu and screen portfolio
        /// images never follow each other.
        /// </summary>
        public override System.Drawing.Image SeldaBex_MainMenu_Portfolio
        {
            get
            {
                return this.seldaBexMainMenuPortfolioImage;
            }

            set
            {
                this.seldaBexMainMenuPortfolioImage = value;
            }
        }


        /// <summary>
        /// Assigning this image does not touch SeldaBex_MainMenu_Portfolio, and the reverse holds
        /// too, since each getter reads only its own field.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Portfolio
        {
            get
            {
                return this.seldaBexPortfolioImage;
            }

            set
            {
                this.seldaBexPortfolioImage = value;
            }
        }


        /// <summary>
        /// Trade_Buy, Trade_Sell and Trade are three independent fields. None of them is derived
        /// from the others, so changing the general trade image leaves the buy and sell images as
        /// they were.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Trade_Buy
        {
            get
            {
                return this.seldaBexTradeBuyImage;
            }

            set
            {
                this.seldaBexTradeBuyImage = value;
            }
        }


        /// <summary>
        /// Mirrors SeldaBex_Trade_Buy with a separate field. A caller swapping both images must set
        /// each property in turn.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Trade_Sell
        {
            get
            {
                return this.seldaBexTradeSellImage;
            }

            set
            {
                this.seldaBexTradeSellImage = value;
            }
        }


        /// <summary>
        /// Stands alone among the trade images. The setter stores only into seldaBexTradeImage.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Trade
        {
            get
            {
                return this.seldaBexTradeImage;
            }

            set
            {
                this.seldaBexTradeImage = value;
            }
        }


        /// <summary>
        /// Another pass-through image. Because it is an override, a caller typed as cls_Theme gets
        /// this field, not the base member's result.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Order_Details
        {
            get
            {
                return this.seldaBexOrderDetailsImage;
            }

            set
            {
                this.seldaBexOrderDetailsImage = value;
            }
        }


        /// <summary>
        /// Paired by name with SeldaBex_MainMenu_Checked_MouseEnter, but the two are stored apart.
        /// Setting this one never updates the mouse-enter image.
        /// </summary>
        public override System.Drawing.Image SeldaBex_MainMenu_Checked
        {
            get
            {
                return this.seldaBexMainMenuCheckedImage;
            }

            set
            {
                this.seldaBexMainMenuCheckedImage = value;
            }
        }


        /// <summary>
        /// Keeps its own field. If only SeldaBex_MainMenu_Checked is assigned, this property still
        /// returns whatever it last held.
        /// </summary>
        public override System.Drawing.Image SeldaBex_MainMenu_Checked_MouseEnter
        {
            get
            {
                return this.seldaBexMainMenuCheckedMouseEnterImage;
            }

            set
            {
                this.seldaBexMainMenuCheckedMouseEnterImage = value;
            }
        }


        /// <summary>
        /// Separate from TalsaTro_Small_Equal further down. The two products' equal images are
        /// stored in different fields and can differ.
        /// </summary>
        public override System.Drawing.Image SeldaBex_Small_Equal
        {
            get
            {
                return this.seldaBexSmallEqualImage;
            }

            set
            {
                this.seldaBexSmallEqualImage = value;
            }
        }

        #endregion Images

        #region Colors

        /// <summary>
        /// Colours are System.Drawing.Color structs, so the getter hands out a copy. Only a call to
        /// this setter changes what later readers see.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_BackColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBackColor;
            }

            set
            {
                // Whatever Color is passed is kept as given, with no check on alpha or on whether
                // it is Color.Empty.
                this.seldaBexFloatingBuySellBackColor = value;
            }
        }


        /// <summary>
        /// Its own field, independent of the back colour above and the dots colour below.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_BorderColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBorderColor;
            }

            set
            {
                this.seldaBexFloatingBuySellBorderColor = value;
            }
        }


        /// <summary>
        /// Stored apart from the other floating buy and sell colours. Setting the border or back
        /// colour leaves it untouched.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_DotsColor
        {
            get
            {
                return this.seldaBexFloatingBuySellDotsColor;
            }

            set
            {
                this.seldaBexFloatingBuySellDotsColor = value;
            }
        }


        /// <summary>
        /// Starts the Buy group of the floating buy and sell colours. Each Buy colour has a Sell
        /// twin further down, held in a separate field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Buy_BackColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBuyBackColor;
            }

            set
            {
                this.seldaBexFloatingBuySellBuyBackColor = value;
            }
        }


        /// <summary>
        /// The highlight back colour is stored apart from the plain back colour. A reader wanting
        /// either state must ask for that property.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Buy_HighlightBackColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBuyHighlightBackColor;
            }

            set
            {
                this.seldaBexFloatingBuySellBuyHighlightBackColor = value;
            }
        }


        /// <summary>
        /// Separate from SeldaBex_FloatingBuySell_Buy_HighlightBackColor. Changing the highlight
        /// background does not adjust this font colour to match.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Buy_HighlightFontColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBuyHighlightFontColor;
            }

            set
            {
                this.seldaBexFloatingBuySellBuyHighlightFontColor = value;
            }
        }


        /// <summary>
        /// The Buy text and value colours are two fields, so the two can be given different values.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Buy_TextColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBuyTextColor;
            }

            set
            {
                this.seldaBexFloatingBuySellBuyTextColor = value;
            }
        }


        /// <summary>
        /// Returned as a copy of the stored struct, like every colour here.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Buy_ValueColor
        {
            get
            {
                return this.seldaBexFloatingBuySellBuyValueColor;
            }

            set
            {
                this.seldaBexFloatingBuySellBuyValueColor = value;
            }
        }


        /// <summary>
        /// Starts the Sell group, matching the Buy group above property for property. No Sell
        /// colour is computed from its Buy twin.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Sell_BackColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSellBackColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSellBackColor = value;
            }
        }


        /// <summary>
        /// Stored in seldaBexFloatingBuySellSellHighlightBackColor. The Buy highlight colour is a
        /// different field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Sell_HighlightBackColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSellHighlightBackColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSellHighlightBackColor = value;
            }
        }


        /// <summary>
        /// Independent of SeldaBex_FloatingBuySell_Buy_HighlightFontColor. A theme change must set
        /// both if both should move.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Sell_HighlightFontColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSellHighlightFontColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSellHighlightFontColor = value;
            }
        }


        /// <summary>
        /// Kept apart from the Sell value colour below.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Sell_TextColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSellTextColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSellTextColor = value;
            }
        }


        /// <summary>
        /// Last of the Sell colours. The setter assigns only this one field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Sell_ValueColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSellValueColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSellValueColor = value;
            }
        }


        /// <summary>
        /// The symbol colours belong to neither the Buy nor the Sell side; there is one pair of
        /// them.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Symbol_TextColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSymbolTextColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSymbolTextColor = value;
            }
        }


        /// <summary>
        /// Has its own field, apart from SeldaBex_FloatingBuySell_Symbol_TextColor.
        /// </summary>
        public override System.Drawing.Color SeldaBex_FloatingBuySell_Symbol_ValueColor
        {
            get
            {
                return this.seldaBexFloatingBuySellSymbolValueColor;
            }

            set
            {
                this.seldaBexFloatingBuySellSymbolValueColor = value;
            }
        }


        /// <summary>
        /// The order details colours begin here. The label and rejected fore colours are two
        /// independent fields.
        /// </summary>
        public override System.Drawing.Color SeldaBex_OrderDetails_Label_ForeColor
        {
            get
            {
                return this.seldaBexOrderDetailsLabelForeColor;
            }

            set
            {
                this.seldaBexOrderDetailsLabelForeColor = value;
            }
        }


        /// <summary>
        /// Changing the label colour above leaves this value as it was.
        /// </summary>
        public override System.Drawing.Color SeldaBex_OrderDetails_Rejected_ForeColor
        {
            get
            {
                return this.seldaBexOrderDetailsRejectedForeColor;
            }

            set
            {
                this.seldaBexOrderDetailsRejectedForeColor = value;
            }
        }


        /// <summary>
        /// The BuyAndSell label fore colour is one field shared by both sides, unlike most colours
        /// below, which split into Buy and Sell.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Label_ForeColor
        {
            get
            {
                return this.seldaBexBuyAndSellLabelForeColor;
            }

            set
            {
                this.seldaBexBuyAndSellLabelForeColor = value;
            }
        }


        /// <summary>
        /// A single form back colour with no Buy or Sell variant in this class.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Form_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellFormBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellFormBackColor = value;
            }
        }


        /// <summary>
        /// Starts the Buy side of the BuyAndSell colours. Each is its own field, and most have a
        /// Sell twin further down.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyOrderInfoBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyOrderInfoBackColor = value;
            }
        }


        /// <summary>
        /// Has no Sell twin with the same wording. The Sell side instead has
        /// SeldaBex_BuyAndSell_Sell_FreeQuantityColor, also stored on its own.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_PurchasePowerColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyPurchasePowerColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyPurchasePowerColor = value;
            }
        }


        /// <summary>
        /// Separate from SeldaBex_BuyAndSell_Sell_TextBox_BorderColor. The two border colours are
        /// set independently.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_TextBox_BorderColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyTextBoxBorderColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyTextBoxBorderColor = value;
            }
        }


        /// <summary>
        /// The normal and hover back colours of the continue button are two fields. Setting one
        /// does not derive the other.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonContinueBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonContinueBackColor = value;
            }
        }


        /// <summary>
        /// Holds the hover variant only. The non-hover colour is read from
        /// SeldaBex_BuyAndSell_Buy_ButtonContinue_BackColor.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonContinueHoverBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonContinueHoverBackColor = value;
            }
        }


        /// <summary>
        /// A single fore colour field covers the Buy buttons named Buttons. The Sell side's nearest
        /// counterpart is named ButtonsContinueAndEdit and is a separate field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_Buttons_ForeColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonsForeColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonsForeColor = value;
            }
        }


        /// <summary>
        /// The cancel button's back colour is stored apart from its hover colour below.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonCancelBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonCancelBackColor = value;
            }
        }


        /// <summary>
        /// Setting the cancel back colour above leaves this hover value unchanged.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonCancelHoverBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonCancelHoverBackColor = value;
            }
        }


        /// <summary>
        /// The edit button's normal and hover back colours are two fields, like the continue and
        /// cancel pairs.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonEditBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonEditBackColor = value;
            }
        }


        /// <summary>
        /// Independent of SeldaBex_BuyAndSell_Buy_ButtonEdit_BackColor.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyButtonEditHoverBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyButtonEditHoverBackColor = value;
            }
        }


        /// <summary>
        /// Last of the Buy group. Its Sell twin is SeldaBex_BuyAndSell_Sell_ReadOnlyText_BackColor.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellBuyReadOnlyTextBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellBuyReadOnlyTextBackColor = value;
            }
        }


        /// <summary>
        /// Starts the Sell side of the BuyAndSell colours. None of these values is computed from
        /// the Buy side.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_OrderInfo_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellOrderInfoBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellOrderInfoBackColor = value;
            }
        }


        /// <summary>
        /// Stored apart from SeldaBex_BuyAndSell_Buy_PurchasePowerColor. The two can hold different
        /// colours.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_FreeQuantityColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellFreeQuantityColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellFreeQuantityColor = value;
            }
        }


        /// <summary>
        /// Changing the Buy text box border colour does not reach this field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_TextBox_BorderColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellTextBoxBorderColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellTextBoxBorderColor = value;
            }
        }


        /// <summary>
        /// The Sell continue button's back colour. Its hover colour follows as its own field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonContinueBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonContinueBackColor = value;
            }
        }


        /// <summary>
        /// Holds only the hover state of the Sell continue button.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonContinueHoverBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonContinueHoverBackColor = value;
            }
        }


        /// <summary>
        /// The name covers both the continue and edit buttons, but the value is still one field,
        /// set and read like the others.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonsContinueAndEditForeColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonsContinueAndEditForeColor = value;
            }
        }


        /// <summary>
        /// The Sell cancel button's back colour, separate from its hover colour.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonCancelBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonCancelBackColor = value;
            }
        }

        /// <summary>
        /// Hover variant of the Sell cancel back colour, stored on its own.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonCancelHoverBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonCancelHoverBackColor = value;
            }
        }


        /// <summary>
        /// The Sell edit button's back colour, apart from the Buy edit button's.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonEditBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonEditBackColor = value;
            }
        }


        /// <summary>
        /// Setting SeldaBex_BuyAndSell_Sell_ButtonEdit_BackColor leaves this hover colour as it
        /// was.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellButtonEditHoverBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellButtonEditHoverBackColor = value;
            }
        }


        /// <summary>
        /// Closes the Sell group with the read-only text back colour.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellSellReadOnlyTextBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellSellReadOnlyTextBackColor = value;
            }
        }


        /// <summary>
        /// A single company info font colour with no Buy or Sell split.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_CompanyInfo_FontColor
        {
            get
            {
                return this.seldaBexBuyAndSellCompanyInfoFontColor;
            }

            set
            {
                this.seldaBexBuyAndSellCompanyInfoFontColor = value;
            }
        }


        /// <summary>
        /// An override must keep the base member's exact name, so this one is reached as
        /// SeldaBex_BuyAndSell_Wraning_Icon even though its field is named
        /// seldaBexBuyAndSellWarningIcon. Renaming either affects only its own side.
        /// </summary>
        public override System.Drawing.Image SeldaBex_BuyAndSell_Wraning_Icon
        {
            get
            {
                // An Image sits among the colours here. The region markers group nothing at run
                // time, so the members behave the same wherever they are placed.
                return this.seldaBexBuyAndSellWarningIcon;
            }

            set
            {
                this.seldaBexBuyAndSellWarningIcon = value;
            }
        }


        /// <summary>
        /// The warning font and back colours are two fields, independent of the warning icon above.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Warning_FontColor
        {
            get
            {
                return this.seldaBexBuyAndSellWarningFontColor;
            }

            set
            {
                this.seldaBexBuyAndSellWarningFontColor = value;
            }
        }


        /// <summary>
        /// Setting the warning font colour does not alter this back colour.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Warning_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellWarningBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellWarningBackColor = value;
            }
        }


        /// <summary>
        /// The MyPortfolio options colours split into a normal back colour and a mouse-over pair.
        /// All three are separate fields.
        /// </summary>
        public override System.Drawing.Color SeldaBex_MyPortfolio_Options_BackColor
        {
            get
            {
                return this.seldaBexMyPortfolioOptionsBackColor;
            }

            set
            {
                this.seldaBexMyPortfolioOptionsBackColor = value;
            }
        }


        /// <summary>
        /// Holds only the mouse-over background. The resting background is
        /// SeldaBex_MyPortfolio_Options_BackColor.
        /// </summary>
        public override System.Drawing.Color SeldaBex_MyPortfolio_Options_MouseOver_BackColor
        {
            get
            {
                return this.seldaBexMyPortfolioOptionsMouseOverBackColor;
            }

            set
            {
                this.seldaBexMyPortfolioOptionsMouseOverBackColor = value;
            }
        }


        /// <summary>
        /// The mouse-over fore colour has no resting counterpart in this group, only the back
        /// colours do.
        /// </summary>
        public override System.Drawing.Color SeldaBex_MyPortfolio_Options_MouseOver_ForeColor
        {
            get
            {
                return this.seldaBexMyPortfolioOptionsMouseOverForeColor;
            }

            set
            {
                this.seldaBexMyPortfolioOptionsMouseOverForeColor = value;
            }
        }


        /// <summary>
        /// An Image property placed in the Colors region. Like the other images, the getter returns
        /// the shared reference, not a copy.
        /// </summary>
        public override System.Drawing.Image SeldaBex_MyPortfolio_AccountBalance
        {
            get
            {
                return this.seldaBexMyPortfolioAccountBalanceImage;
            }

            set
            {
                this.seldaBexMyPortfolioAccountBalanceImage = value;
            }
        }


        /// <summary>
        /// The MyOrders options colours repeat the MyPortfolio layout in their own fields. Changing
        /// one page's colours leaves the other's alone.
        /// </summary>
        public override System.Drawing.Color SeldaBex_MyOrders_Options_BackColor
        {
            get
            {
                return this.seldaBexMyOrdersOptionsBackColor;
            }

            set
            {
                this.seldaBexMyOrdersOptionsBackColor = value;
            }
        }

        /// <summary>
        /// Kept apart from SeldaBex_MyPortfolio_Options_MouseOver_BackColor.
        /// </summary>
        public override System.Drawing.Color SeldaBex_MyOrders_Options_MouseOver_BackColor
        {
            get
            {
                return this.seldaBexMyOrdersOptionsMouseOverBackColor;
            }

            set
            {
                this.seldaBexMyOrdersOptionsMouseOverBackColor = value;
            }
        }


        /// <summary>
        /// Independent of the MyPortfolio mouse-over fore colour.
        /// </summary>
        public override System.Drawing.Color SeldaBex_MyOrders_Options_MouseOver_ForeColor
        {
            get
            {
                return this.seldaBexMyOrdersOptionsMouseOverForeColor;
            }

            set
            {
                this.seldaBexMyOrdersOptionsMouseOverForeColor = value;
            }
        }


        /// <summary>
        /// Another Image among the colours. The calc panel colours that follow are separate fields.
        /// </summary>
        public override System.Drawing.Image SeldaBex_BuyAndSell_Calc
        {
            get
            {
                return this.seldaBexBuyAndSellCalcImage;
            }

            set
            {
                this.seldaBexBuyAndSellCalcImage = value;
            }
        }


        /// <summary>
        /// The calc panel fore and border colours are set one by one.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Calc_Pnl_ForeColor
        {
            get
            {
                return this.seldaBexBuyAndSellCalcPnlForeColor;
            }

            set
            {
                this.seldaBexBuyAndSellCalcPnlForeColor = value;
            }
        }


        /// <summary>
        /// Assigning the calc panel fore colour does not change this border colour.
        /// </summary>
        public override System.Drawing.Color SeldaBex_BuyAndSell_Calc_Pnl_BorderColor
        {
            get
            {
                return this.seldaBexBuyAndSellCalcPnlBorderColor;
            }

            set
            {
                this.seldaBexBuyAndSellCalcPnlBorderColor = value;
            }
        }


        /// <summary>
        /// These names drop the underscore after SeldaBex, as in cls_Theme. An override must match
        /// the base name exactly.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_SelectedFontColor
        {
            // Reads only seldaBexBuyAndSellPriceVolumeSelectedFontColor. There is one selected
            // font colour for both sides.
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeSelectedFontColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeSelectedFontColor = value;
            }
        }


        /// <summary>
        /// The PriceVolume back colours split into Buy and Sell, and each side has a selected and a
        /// not-selected field, so four back colours in all.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeBuySelectedBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeBuySelectedBackColor = value;
            }
        }


        /// <summary>
        /// The Sell selected back colour, separate from the Buy one above.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeSellSelectedBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeSellSelectedBackColor = value;
            }
        }


        /// <summary>
        /// One not-selected font colour serves both sides, like the selected font colour.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeNotSelectedFontColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeNotSelectedFontColor = value;
            }
        }


        /// <summary>
        /// Changing the Buy selected back colour does not reach this not-selected field.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeBuyNotSelectedBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeBuyNotSelectedBackColor = value;
            }
        }


        /// <summary>
        /// The Sell not-selected back colour, the last of the four PriceVolume back colours.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeSellNotSelectedBackColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeSellNotSelectedBackColor = value;
            }
        }


        /// <summary>
        /// A single PriceVolume border colour with no Buy or Sell split.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_PriceVolume_BorderColor
        {
            get
            {
                return this.seldaBexBuyAndSellPriceVolumeBorderColor;
            }

            set
            {
                this.seldaBexBuyAndSellPriceVolumeBorderColor = value;
            }
        }


        /// <summary>
        /// The show and hide advanced options images each come in a plain and a MouseHover variant,
        /// four Image fields in all.
        /// </summary>
        public override System.Drawing.Image SeldaBexBuyAndSell_ShowAdvancedOptions
        {
            get
            {
                return this.seldaBexBuyAndSellShowAdvancedOptionsImage;
            }

            set
            {
                this.seldaBexBuyAndSellShowAdvancedOptionsImage = value;
            }
        }


        /// <summary>
        /// Holds only the hover image. Nothing here falls back to
        /// SeldaBexBuyAndSell_ShowAdvancedOptions when this is unset.
        /// </summary>
        public override System.Drawing.Image SeldaBexBuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get
            {
                return this.seldaBexBuyAndSellShowAdvancedOptionsMouseHoverImage;
            }

            set
            {
                this.seldaBexBuyAndSellShowAdvancedOptionsMouseHoverImage = value;
            }
        }


        /// <summary>
        /// The hide image, stored apart from the show image.
        /// </summary>
        public override System.Drawing.Image SeldaBexBuyAndSell_HideAdvancedOptions
        {
            get
            {
                return this.seldaBexBuyAndSellHideAdvancedOptionsImage;
            }

            set
            {
                this.seldaBexBuyAndSellHideAdvancedOptionsImage = value;
            }
        }


        /// <summary>
        /// The hover variant of the hide image, set on its own.
        /// </summary>
        public override System.Drawing.Image SeldaBexBuyAndSell_HideAdvancedOptions_MouseHover
        {
            get
            {
                return this.seldaBexBuyAndSellHideAdvancedOptionsMouseHoverImage;
            }

            set
            {
                this.seldaBexBuyAndSellHideAdvancedOptionsMouseHoverImage = value;
            }
        }


        /// <summary>
        /// The advanced options fore colours mirror the images: show and hide, each with a
        /// MouseHover variant, all separate fields.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get
            {
                return this.seldaBexBuyAndSellShowAdvancedOptionsForeColor;
            }

            set
            {
                this.seldaBexBuyAndSellShowAdvancedOptionsForeColor = value;
            }
        }


        /// <summary>
        /// Setting the show fore colour does not change this hide fore colour.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor
        {
            get
            {
                return this.seldaBexBuyAndSellHideAdvancedOptionsForeColor;
            }

            set
            {
                this.seldaBexBuyAndSellHideAdvancedOptionsForeColor = value;
            }
        }


        /// <summary>
        /// This field's name ends in ForeColorMouseHover, without the Color or Image suffix the
        /// neighbouring fields use.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return this.seldaBexBuyAndSellShowAdvancedOptionsForeColorMouseHover;
            }

            set
            {
                this.seldaBexBuyAndSellShowAdvancedOptionsForeColorMouseHover = value;
            }
        }


        /// <summary>
        /// Hover fore colour of the hide option, independent of the show option's hover colour.
        /// </summary>
        public override System.Drawing.Color SeldaBexBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return this.seldaBexBuyAndSellHideAdvancedOptionsForeColorMouseHover;
            }

            set
            {
                this.seldaBexBuyAndSellHideAdvancedOptionsForeColorMouseHover = value;
            }
        }


        /// <summary>
        /// The last SeldaBex colour here, held in its own field.
        /// </summary>
        public override System.Drawing.Color SeldaBex_Logo_BackColor
        {
            get
            {
                return this.seldaBexLogoBackColor;
            }

            set
            {
                this.seldaBexLogoBackColor = value;
            }
        }

        #endregion Colors

        #region Images

        /// <summary>
        /// The TalsaTro language images are four separate fields. Nothing in this class chooses
        /// between Arabic and English or between normal and wide; readers ask for the one they
        /// need.
        /// </summary>
        public override System.Drawing.Image TalsaTroImage_Arabic
        {
            get
            {
                return this.talsaTroImageArabic;
            }

            set
            {
                this.talsaTroImageArabic = value;
            }
        }
        

        /// <summary>
        /// Setting the Arabic image does not fill this English image.
        /// </summary>
        public override System.Drawing.Image TalsaTroImage_English
        {
            get
            {
                return this.talsaTroImageEnglish;
            }

            set
            {
                this.talsaTroImageEnglish = value;
            }
        }
        

        /// <summary>
        /// The wide Arabic image is stored apart from the normal Arabic image above.
        /// </summary>
        public override System.Drawing.Image TalsaTroImage_Wide_Arabic
        {
            get
            {
                return this.talsaTroImageWideArabic;
            }

            set
            {
                this.talsaTroImageWideArabic = value;
            }
        }
        

        /// <summary>
        /// The fourth language image. Each of the four is set on its own.
        /// </summary>
        public override System.Drawing.Image TalsaTroImage_Wide_English
        {
            get
            {
                return this.talsaTroImageWideEnglish;
            }

            set
            {
                this.talsaTroImageWideEnglish = value;
            }
        }
        

        /// <summary>
        /// The up and down arrow images are two fields. Neither is derived from the other.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Small_Arrow_Up
        {
            get
            {
                return this.talsaTroSmallArrowUpImage;
            }

            set
            {
                this.talsaTroSmallArrowUpImage = value;
            }
        }
        

        /// <summary>
        /// Independent of TalsaTro_Small_Arrow_Up.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Small_Arrow_Down
        {
            get
            {
                return this.talsaTroSmallArrowDownImage;
            }

            set
            {
                this.talsaTroSmallArrowDownImage = value;
            }
        }
        

        /// <summary>
        /// Like every image here, the getter returns the stored Image reference as it is.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Calendar
        {
            get
            {
                return this.talsaTroCalendarImage;
            }

            set
            {
                this.talsaTroCalendarImage = value;
            }
        }
        

        /// <summary>
        /// A plain pass-through image with no link to the connect images below.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Close
        {
            get
            {
                return this.talsaTroCloseImage;
            }

            set
            {
                this.talsaTroCloseImage = value;
            }
        }
        

        /// <summary>
        /// The connect and disconnect images are two fields, so a change to one leaves the other as
        /// it was.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Connect
        {
            get
            {
                return this.talsaTroConnectImage;
            }

            set
            {
                this.talsaTroConnectImage = value;
            }
        }
        

        /// <summary>
        /// Holds only the disconnect image.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Disconnect
        {
            get
            {
                return this.talsaTroDisconnectImage;
            }

            set
            {
                this.talsaTroDisconnectImage = value;
            }
        }
        

        /// <summary>
        /// The menu icon and its mouse-enter image are stored apart and must each be assigned.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_Icon
        {
            get
            {
                return this.talsaTroMainMenuIconImage;
            }

            set
            {
                this.talsaTroMainMenuIconImage = value;
            }
        }
        

        /// <summary>
        /// No fallback to TalsaTro_MainMenu_Icon here. The getter returns only this field.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_Icon_MouseEnter
        {
            get
            {
                return this.talsaTroMainMenuIconMouseEnterImage;
            }

            set
            {
                this.talsaTroMainMenuIconMouseEnterImage = value;
            }
        }
        

        /// <summary>
        /// Separate from TalsaTro_Orders and from the SeldaBex orders images above.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_Orders
        {
            get
            {
                return this.talsaTroMainMenuOrdersImage;
            }

            set
            {
                this.talsaTroMainMenuOrdersImage = value;
            }
        }
        

        /// <summary>
        /// Assigning the menu orders image does not touch this one.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Orders
        {
            get
            {
                return this.talsaTroOrdersImage;
            }

            set
            {
                this.talsaTroOrdersImage = value;
            }
        }
        

        /// <summary>
        /// The TalsaTro portfolio images follow the SeldaBex layout in fields of their own.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_Portfolio
        {
            get
            {
                return this.talsaTroMainMenuPortfolioImage;
            }

            set
            {
                this.talsaTroMainMenuPortfolioImage = value;
            }
        }
        

        /// <summary>
        /// Independent of TalsaTro_MainMenu_Portfolio.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Portfolio
        {
            get
            {
                return this.talsaTroPortfolioImage;
            }

            set
            {
                this.talsaTroPortfolioImage = value;
            }
        }
        

        /// <summary>
        /// The buy, sell and stop trade images are separate fields.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Trade_Buy
        {
            get
            {
                return this.talsaTroTradeBuyImage;
            }

            set
            {
                this.talsaTroTradeBuyImage = value;
            }
        }
        

        public override System.Drawing.Image TalsaTro_Trade_Sell
        {
            get
            {
                return this.talsaTroTradeSellImage;
            }

            set
            {
                this.talsaTroTradeSellImage = value;
            }
        }
        

        /// <summary>
        /// Adds a stop image beside buy and sell. It is set and read like the others, with its own
        /// field.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Trade_Stop
        {
            get
            {
                return this.talsaTroTradeStopImage;
            }

            set
            {
                this.talsaTroTradeStopImage = value;
            }
        }
        

        /// <summary>
        /// Its field is named talsaTroTrade, without the Image suffix its neighbours use. Renaming
        /// the field means changing both the getter and the setter.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Trade
        {
            get
            {
                return this.talsaTroTrade;
            }

            set
            {
                this.talsaTroTrade = value;
            }
        }
        

        /// <summary>
        /// A plain pass-through image.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Order_Details
        {
            get
            {
                return this.talsaTroOrderDetailsImage;
            }

            set
            {
                this.talsaTroOrderDetailsImage = value;
            }
        }
        

        /// <summary>
        /// The checked menu image and its mouse-enter variant are two fields.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_Checked
        {
            get
            {
                return this.talsaTroMainMenuCheckedImage;
            }

            set
            {
                this.talsaTroMainMenuCheckedImage = value;
            }
        }
        

        /// <summary>
        /// Not updated when TalsaTro_MainMenu_Checked is set.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_Checked_MouseEnter
        {
            get
            {
                return this.talsaTroMainMenuCheckedMouseEnterImage;
            }

            set
            {
                this.talsaTroMainMenuCheckedMouseEnterImage = value;
            }
        }
        

        /// <summary>
        /// The how-to-connect menu image and its mouse-enter variant are stored apart.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_HowToConnectWithBroker
        {
            get
            {
                return this.talsaTroMainMenuHowToConnectWithBrokerImage;
            }

            set
            {
                this.talsaTroMainMenuHowToConnectWithBrokerImage = value;
            }
        }
        

        /// <summary>
        /// Holds only the mouse-enter variant.
        /// </summary>
        public override System.Drawing.Image TalsaTro_MainMenu_HowToConnectWithBroker_MouseEnter
        {
            get
            {
                return this.talsaTroMainMenuHowToConnectWithBrokerMouseEnterImage;
            }

            set
            {
                this.talsaTroMainMenuHowToConnectWithBrokerMouseEnterImage = value;
            }
        }
        

        /// <summary>
        /// Separate from SeldaBex_Small_Equal, so each product can show a different equal image.
        /// </summary>
        public override System.Drawing.Image TalsaTro_Small_Equal
        {
            get
            {
                return this.talsaTroSmallEqualImage;
            }

            set
            {
                this.talsaTroSmallEqualImage = value;
            }
        }

        #endregion Images

        #region Colors

        /// <summary>
        /// This floating buy and sell back colour is apart from the SeldaBex one above, so each set
        /// can be styled on its own.
        /// </summary>
        public override Color TalsaTro_FloatingBuySell_BackColor
        {
            // Declared with the short name Color through using System.Drawing. This is the same
            // System.Drawing.Color type the other colour overrides spell out in full.
            get
            {
                return this.talsaTroFloatingBuySellBackColor;
            }

            set
            {
                // Only this back colour of the TalsaTro floating buy and sell group is overridden
                // in this file, and the setter stores it as given.
                this.talsaTroFloatingBuySellBackColor = value;
            }
        }
      
        #endregion Colors
    }
}
