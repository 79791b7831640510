/*
 * Holds the colors and images for the trading, order, portfolio, strategy back-testing, market
 * depth, paper trading and alert members named below. Each value sits in its own private field and
 * is exposed through a property that overrides the matching member of cls_Theme. Code holding a
 * cls_Theme reference therefore reaches these values through virtual dispatch whenever the runtime
 * object is a cls_Theme_Light. Every getter returns its field unchanged and every setter stores
 * the incoming value with no checks, events or side effects. Until something assigns them, a Color
 * field reads as Color.Empty and an Image field reads as null.
 */
namespace ObtaRia
{
    using System.Drawing;

    public partial class cls_Theme_Light : cls_Theme
    {
        #region Private fields declaration

        /// <summary>
        /// This is the only Buy entry in the floating buy/sell group; the seven fields after it are
        /// Sell and Symbol entries. Like every Color field here, it starts as default(Color), which
        /// equals Color.Empty, until a setter stores a value.
        /// </summary>
        private System.Drawing.Color floatingBuySellBuyValueColor;

        private System.Drawing.Color floatingBuySellSellBackColor;

        /// <summary>
        /// The Sell highlight back and font colors are separate fields. Changing one through its
        /// property leaves the other as it was, so a maintainer adjusting a highlight usually has
        /// to set both to keep text readable.
        /// </summary>
        private System.Drawing.Color floatingBuySellSellHighlightBackColor;

        private System.Drawing.Color floatingBuySellSellHighlightFontColor;

        private System.Drawing.Color floatingBuySellSellTextColor;

        private System.Drawing.Color floatingBuySellSellValueColor;

        /// <summary>
        /// The Symbol text and value colors form a pair, like the Buy and Sell text/value entries
        /// above. The "Text" field and the "Value" field of a pair are stored and read
        /// independently.
        /// </summary>
        private System.Drawing.Color floatingBuySellSymbolTextColor;

        private System.Drawing.Color floatingBuySellSymbolValueColor;

        /// <summary>
        /// The two order-details fields hold a general label fore color and a separate fore color
        /// for the rejected case. A reader picks between them; nothing here switches one for the
        /// other.
        /// </summary>
        private System.Drawing.Color orderDetailsLabelForeColor;

        private System.Drawing.Color orderDetailsRejectedForeColor;

        /// <summary>
        /// From here to buyAndSellWarningBackColor, the buy-and-sell fields split into shared
        /// entries, a Buy block and a Sell block. The two blocks mirror each other with two
        /// exceptions. Buy has PurchasePower where Sell has FreeQuantity. Buy keeps one fore color
        /// for all its buttons, while Sell keeps one for its continue and edit buttons.
        /// </summary>
        private System.Drawing.Color buyAndSellLabelForeColor;

        private System.Drawing.Color buyAndSellFormBackColor;

        private System.Drawing.Color buyAndSellBuyOrderInfoBackColor;

        private System.Drawing.Color buyAndSellBuyPurchasePowerColor;

        private System.Drawing.Color buyAndSellBuyTextBoxBorderColor;

        /// <summary>
        /// Each button back color in these blocks is followed by a hover partner. The two are plain
        /// independent fields, so a new back color does not produce a matching hover color unless
        /// the hover property is set too.
        /// </summary>
        private System.Drawing.Color buyAndSellBuyButtonContinueBackColor;

        private System.Drawing.Color buyAndSellBuyButtonContinueHoverBackColor;

        /// <summary>
        /// This single fore color is read back for every Buy button through
        /// CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor. Changing it affects all of them at once.
        /// </summary>
        private System.Drawing.Color buyAndSellBuyButtonsForeColor;

        private System.Drawing.Color buyAndSellBuyButtonCancelBackColor;

        private System.Drawing.Color buyAndSellBuyButtonCancelHoverBackColor;

        private System.Drawing.Color buyAndSellBuyButtonEditBackColor;

        private System.Drawing.Color buyAndSellBuyButtonEditHoverBackColor;

        private System.Drawing.Color buyAndSellBuyReadOnlyTextBackColor;

        private System.Drawing.Color buyAndSellSellOrderInfoBackColor;

        private System.Drawing.Color buyAndSellSellFreeQuantityColor;

        private System.Drawing.Color buyAndSellSellTextBoxBorderColor;

        private System.Drawing.Color buyAndSellSellButtonContinueBackColor;

        private System.Drawing.Color buyAndSellSellButtonContinueHoverBackColor;

        /// <summary>
        /// On the Sell side, the shared fore color covers the continue and edit buttons only, as
        /// its name and its property CYVIVEL_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        /// state.
        /// </summary>
        private System.Drawing.Color buyAndSellSellButtonsContinueAndEditForeColor;

        private System.Drawing.Color buyAndSellSellButtonCancelBackColor;

        private System.Drawing.Color buyAndSellSellButtonCancelHoverBackColor;

        private System.Drawing.Color buyAndSellSellButtonEditBackColor;

        private System.Drawing.Color buyAndSellSellButtonEditHoverBackColor;

        private System.Drawing.Color buyAndSellSellReadOnlyTextBackColor;

        private System.Drawing.Color buyAndSellCompanyInfoFontColor;

        /// <summary>
        /// This is an Image reference, not a value. Whatever object a caller assigns is the same
        /// object every reader gets back, and the field is null until something assigns it.
        /// </summary>
        private System.Drawing.Image buyAndSellWarningIcon;

        private System.Drawing.Color buyAndSellWarningFontColor;

        private System.Drawing.Color buyAndSellWarningBackColor;

        /// <summary>
        /// The my-portfolio and my-orders groups share one shape: a normal back color, a mouse-over
        /// back color and a mouse-over fore color. The two groups are separate fields, so each can
        /// differ.
        /// </summary>
        private System.Drawing.Color myPortfolioOptionsBackColor;

        private System.Drawing.Color myPortfolioOptionsMouseOverBackColor;

        private System.Drawing.Color myPortfolioOptionsMouseOverForeColor;

        private System.Drawing.Color myOrdersOptionsBackColor;

        private System.Drawing.Color myOrdersOptionsMouseOverBackColor;

        private System.Drawing.Color myOrdersOptionsMouseOverForeColor;

        /// <summary>
        /// This field backs the property named CYVIVEL_BuyAndSell_Calc. The property name has no
        /// "Icon" suffix, but it still carries an Image reference.
        /// </summary>
        private System.Drawing.Image buyAndSellCalcIcon;

        private System.Drawing.Color buyAndSellCalcPnlForeColor;

        private System.Drawing.Color buyAndSellCalcPnlBorderColor;

        /// <summary>
        /// The send-button fields keep one fore color shared by both sides. Each of Buy and Sell
        /// then has its own back, hover back, border and hover border color, four per side.
        /// </summary>
        private System.Drawing.Color sendButtonForeColor;

        private System.Drawing.Color sendButtonBuyBackColor;

        private System.Drawing.Color sendButtonBuyHoverBackColor;

        private System.Drawing.Color sendButtonBuyBorderColor;

        private System.Drawing.Color sendButtonBuyHoverBorderColor;

        private System.Drawing.Color sendButtonSellBackColor;

        private System.Drawing.Color sendButtonSellHoverBackColor;

        private System.Drawing.Color sendButtonSellBorderColor;

        private System.Drawing.Color sendButtonSellHoverBorderColor;

        private System.Drawing.Color logoBackColor;

        /// <summary>
        /// The price/volume fields cover selected and not-selected states. Each state has one font
        /// color shared by both sides, plus separate Buy and Sell back colors.
        /// </summary>
        private System.Drawing.Color priceVolumeSelectedFontColor;

        private System.Drawing.Color priceVolumeBuySelectedBackColor;

        private System.Drawing.Color priceVolumeSellSelectedBackColor;

        private System.Drawing.Color priceVolumeNotSelectedFontColor;

        private System.Drawing.Color priceVolumeBuyNotSelectedBackColor;

        private System.Drawing.Color priceVolumeSellNotSelectedBackColor;

        /// <summary>
        /// There are four advanced-options images: show and hide, each with a normal and a
        /// mouse-hover variant. Each can be null independently until assigned.
        /// </summary>
        private System.Drawing.Image showAdvancedOptionsIcon;

        private System.Drawing.Image showAdvancedOptionsMouseHoverIcon;

        private System.Drawing.Image hideAdvancedOptionsIcon;

        private System.Drawing.Image hideAdvancedOptionsMouseHoverIcon;

        /// <summary>
        /// The advanced-options fore colors use the same show/hide by normal/hover shape as the
        /// images above. They are declared in a different order, but each still has its own
        /// property.
        /// </summary>
        private System.Drawing.Color showAdvancedOptionsForeColor;

        private System.Drawing.Color hideAdvancedOptionsForeColor;

        private System.Drawing.Color showAdvancedOptionsForeColorMouseHover;

        private System.Drawing.Color hideAdvancedOptionsForeColorMouseHover;

        /// <summary>
        /// There are three formula-data series, each with an up color and a down color. Their
        /// properties use the StrategyHistoricalData_ prefix instead of CYVIVEL_.
        /// </summary>
        private System.Drawing.Color formulaData1UpColor;

        private System.Drawing.Color formulaData1DownColor;

        private System.Drawing.Color formulaData2UpColor;

        private System.Drawing.Color formulaData2DownColor;

        private System.Drawing.Color formulaData3UpColor;

        private System.Drawing.Color formulaData3DownColor;

        /// <summary>
        /// The back-testing "stops" back and font colors are exposed through the
        /// Strategy_BackTesting_Actions_Stops_ properties. The result fields that follow belong to
        /// the SavingStrategyBackTestingResult_ properties.
        /// </summary>
        private System.Drawing.Color backTestingStopsBackColor;

        private System.Drawing.Color backTestingStopsFontColor;

        private System.Drawing.Color backTestingResultHeaderForeColor;

        private System.Drawing.Color backTestingResultFieldsForeColor;

        /// <summary>
        /// This holds one Color value. The plural in its name, and in the property
        /// SavingStrategyBackTestingResult_LineColors, does not make it a collection.
        /// </summary>
        private System.Drawing.Color backTestingResultLineColors;

        private System.Drawing.Color backTestingResultUpForeColor;

        private System.Drawing.Color backTestingResultDownForeColor;

        private System.Drawing.Color backTestingResultActionsBackColor;

        private System.Drawing.Color backTestingResultBackColor;

        /// <summary>
        /// The market-depth fields cover bid and ask back colors, an area back color, a circle
        /// color for the "more" bar and a tooltip fore color. Each is exposed through a
        /// MarketDepthAnnotation_ property.
        /// </summary>
        private System.Drawing.Color marketDepthBidBackColor;

        private System.Drawing.Color marketDepthAskBackColor;

        private System.Drawing.Color marketDepthAreaBackColor;

        private System.Drawing.Color marketDepthMoreBarCircleColor;

        private System.Drawing.Color marketDepthToolTipForeColor;

        /// <summary>
        /// This field sits between the market-depth entries but is exposed through the property
        /// OrderOnChart, which has no MarketDepthAnnotation_ prefix.
        /// </summary>
        private System.Drawing.Color orderOnChartColor;

        /// <summary>
        /// The market-depth "more" ask and bid images are Image references that start as null, like
        /// the other images in this class.
        /// </summary>
        private System.Drawing.Image marketDepthMoreAskImage;

        private System.Drawing.Image marketDepthMoreBidImage;

        /// <summary>
        /// The paper-trading headline fields hold a line color and an up/down pair. They back the
        /// PaperTrading_RealTimeNotificationHeadline_ properties.
        /// </summary>
        private System.Drawing.Color paperTradingHeadlineLineColor;

        private System.Drawing.Color paperTradingHeadlineUpColor;

        private System.Drawing.Color paperTradingHeadlineDownColor;

        /// <summary>
        /// The alerts-log enter and exit filter colors are two independent fields read through
        /// AlertsLog_EnterFilterColor and AlertsLog_ExitFilterColor.
        /// </summary>
        private System.Drawing.Color alertsLogEnterFilterColor;

        private System.Drawing.Color alertsLogExitFilterColor;

        private System.Drawing.Color alertCenterFilterCompaniesForeColor;

        /// <summary>
        /// These fields back the properties NormalAlertColor, FilterAlertColor, ChartAlertColor,
        /// TrendAlertColor and SmartAlertColor. The property names drop the "Field" part of each
        /// field name.
        /// </summary>
        private System.Drawing.Color normalAlertFieldColor;

        private System.Drawing.Color filterAlertFieldColor;

        private System.Drawing.Color chartAlertFieldColor;

        private System.Drawing.Color trendAlertFieldColor;

        private System.Drawing.Color smartAlertFieldColor;

        /// <summary>
        /// The alpha fields cover normal, filter, chart and trend. They are separate from their
        /// plain counterparts: the accessors here never derive one from the other, so setting
        /// NormalAlertColor leaves AlphaNormalAlertColor unchanged.
        /// </summary>
        private System.Drawing.Color alphaNormalAlertFieldColor;

        private System.Drawing.Color alphaFilterAlertFieldColor;

        private System.Drawing.Color alphaChartAlertFieldColor;

        private System.Drawing.Color alphaTrendAlertFieldColor;
        #endregion Private fields declaration

        #region Public properties declaration

        /// <summary>
        /// Overrides the cls_Theme member of the same name, so a caller typed as cls_Theme gets
        /// this field whenever the object is a cls_Theme_Light. Because Color is a struct, the
        /// getter hands back a copy; changing that copy does not alter the theme, and only the
        /// setter does.
        /// </summary>
        public override Color CYVIVEL_FloatingBuySell_Buy_ValueColor
        {
            get
            {
                return this.floatingBuySellBuyValueColor;
            }
            // Stores the value as given. Color.Empty, a named color or any ARGB value is accepted
            // without checks, and nothing here repaints or notifies, so a reader sees the new
            // value only the next time it calls the getter.
            set
            {
                this.floatingBuySellBuyValueColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Sell_BackColor
        {
            get
            {
                return this.floatingBuySellSellBackColor;
            }
            set
            {
                this.floatingBuySellSellBackColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Sell_HighlightBackColor
        {
            get
            {
                return this.floatingBuySellSellHighlightBackColor;
            }
            set
            {
                this.floatingBuySellSellHighlightBackColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Sell_HighlightFontColor
        {
            get
            {
                return this.floatingBuySellSellHighlightFontColor;
            }
            set
            {
                this.floatingBuySellSellHighlightFontColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Sell_TextColor
        {
            get
            {
                return this.floatingBuySellSellTextColor;
            }
            set
            {
                this.floatingBuySellSellTextColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Sell_ValueColor
        {
            get
            {
                return this.floatingBuySellSellValueColor;
            }
            set
            {
                this.floatingBuySellSellValueColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Symbol_TextColor
        {
            get
            {
                return this.floatingBuySellSymbolTextColor;
            }
            set
            {
                this.floatingBuySellSymbolTextColor = value;
            }
        }

        public override Color CYVIVEL_FloatingBuySell_Symbol_ValueColor
        {
            get
            {
                return this.floatingBuySellSymbolValueColor;
            }
            set
            {
                this.floatingBuySellSymbolValueColor = value;
            }
        }

        /// <summary>
        /// This fore color serves general order-details labels. The rejected fore color in the next
        /// property is a separate value, so the two can differ.
        /// </summary>
        public override Color CYVIVEL_OrderDetails_Label_ForeColor
        {
            get
            {
                return this.orderDetailsLabelForeColor;
            }
            set
            {
                this.orderDetailsLabelForeColor = value;
            }
        }

        /// <summary>
        /// Holds the rejected fore color as a plain field. Choosing between it and the label fore
        /// color is left to whoever reads them.
        /// </summary>
        public override Color CYVIVEL_OrderDetails_Rejected_ForeColor
        {
            get
            {
                return this.orderDetailsRejectedForeColor;
            }
            set
            {
                this.orderDetailsRejectedForeColor = value;
            }
        }

        /// <summary>
        /// The buy-and-sell label fore color and form back color are shared entries, not tied to
        /// either the Buy or the Sell block.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Label_ForeColor
        {
            get
            {
                return this.buyAndSellLabelForeColor;
            }
            set
            {
                this.buyAndSellLabelForeColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Form_BackColor
        {
            get
            {
                return this.buyAndSellFormBackColor;
            }
            set
            {
                this.buyAndSellFormBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_OrderInfo_BackColor
        {
            get
            {
                return this.buyAndSellBuyOrderInfoBackColor;
            }
            set
            {
                this.buyAndSellBuyOrderInfoBackColor = value;
            }
        }

        /// <summary>
        /// On the Buy side, this value takes the place that FreeQuantityColor holds on the Sell
        /// side. Otherwise the two blocks have matching properties.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_PurchasePowerColor
        {
            get
            {
                return this.buyAndSellBuyPurchasePowerColor;
            }
            set
            {
                this.buyAndSellBuyPurchasePowerColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_TextBox_BorderColor
        {
            get
            {
                return this.buyAndSellBuyTextBoxBorderColor;
            }
            set
            {
                this.buyAndSellBuyTextBoxBorderColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ButtonContinue_BackColor
        {
            get
            {
                return this.buyAndSellBuyButtonContinueBackColor;
            }
            set
            {
                this.buyAndSellBuyButtonContinueBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ButtonContinue_HoverBackColor
        {
            get
            {
                return this.buyAndSellBuyButtonContinueHoverBackColor;
            }
            set
            {
                this.buyAndSellBuyButtonContinueHoverBackColor = value;
            }
        }

        /// <summary>
        /// This single fore color is returned for every Buy button, so one assignment changes the
        /// text color of all of them.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor
        {
            get
            {
                return this.buyAndSellBuyButtonsForeColor;
            }
            set
            {
                this.buyAndSellBuyButtonsForeColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get
            {
                return this.buyAndSellBuyButtonCancelBackColor;
            }
            set
            {
                this.buyAndSellBuyButtonCancelBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get
            {
                return this.buyAndSellBuyButtonCancelHoverBackColor;
            }
            set
            {
                this.buyAndSellBuyButtonCancelHoverBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ButtonEdit_BackColor
        {
            get
            {
                return this.buyAndSellBuyButtonEditBackColor;
            }
            set
            {
                this.buyAndSellBuyButtonEditBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ButtonEdit_HoverBackColor
        {
            get
            {
                return this.buyAndSellBuyButtonEditHoverBackColor;
            }
            set
            {
                this.buyAndSellBuyButtonEditHoverBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Buy_ReadOnlyText_BackColor
        {
            get
            {
                return this.buyAndSellBuyReadOnlyTextBackColor;
            }
            set
            {
                this.buyAndSellBuyReadOnlyTextBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_OrderInfo_BackColor
        {
            get
            {
                return this.buyAndSellSellOrderInfoBackColor;
            }
            set
            {
                this.buyAndSellSellOrderInfoBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_FreeQuantityColor
        {
            get
            {
                return this.buyAndSellSellFreeQuantityColor;
            }
            set
            {
                this.buyAndSellSellFreeQuantityColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_TextBox_BorderColor
        {
            get
            {
                return this.buyAndSellSellTextBoxBorderColor;
            }
            set
            {
                this.buyAndSellSellTextBoxBorderColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ButtonContinue_BackColor
        {
            get
            {
                return this.buyAndSellSellButtonContinueBackColor;
            }
            set
            {
                this.buyAndSellSellButtonContinueBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ButtonContinue_HoverBackColor
        {
            get
            {
                return this.buyAndSellSellButtonContinueHoverBackColor;
            }
            set
            {
                this.buyAndSellSellButtonContinueHoverBackColor = value;
            }
        }

        /// <summary>
        /// The Sell side's shared fore color is named for the continue and edit buttons. Its getter
        /// and setter touch only buyAndSellSellButtonsContinueAndEditForeColor.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor
        {
            get
            {
                return this.buyAndSellSellButtonsContinueAndEditForeColor;
            }
            set
            {
                this.buyAndSellSellButtonsContinueAndEditForeColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get
            {
                return this.buyAndSellSellButtonCancelBackColor;
            }
            set
            {
                this.buyAndSellSellButtonCancelBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get
            {
                return this.buyAndSellSellButtonCancelHoverBackColor;
            }
            set
            {
                this.buyAndSellSellButtonCancelHoverBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ButtonEdit_BackColor
        {
            get
            {
                return this.buyAndSellSellButtonEditBackColor;
            }
            set
            {
                this.buyAndSellSellButtonEditBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ButtonEdit_HoverBackColor
        {
            get
            {
                return this.buyAndSellSellButtonEditHoverBackColor;
            }
            set
            {
                this.buyAndSellSellButtonEditHoverBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Sell_ReadOnlyText_BackColor
        {
            get
            {
                return this.buyAndSellSellReadOnlyTextBackColor;
            }
            set
            {
                this.buyAndSellSellReadOnlyTextBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_CompanyInfo_FontColor
        {
            get
            {
                return this.buyAndSellCompanyInfoFontColor;
            }
            set
            {
                this.buyAndSellCompanyInfoFontColor = value;
            }
        }

        /// <summary>
        /// This property is spelled "Wraning" and backs buyAndSellWarningIcon. An override must
        /// match its base member's name exactly, so renaming it here alone would no longer compile
        /// against cls_Theme.
        /// </summary>
        public override Image CYVIVEL_BuyAndSell_Wraning_Icon
        {
            get
            {
                // Returns the stored reference itself, so every reader shares the same Image
                // object. Disposing the returned Image would affect every other reader of this
                // property.
                return this.buyAndSellWarningIcon;
            }
            set
            {
                // Replaces the reference only. The Image held before is neither disposed nor
                // copied here, so whoever created it is still responsible for it.
                this.buyAndSellWarningIcon = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Warning_FontColor
        {
            get
            {
                return this.buyAndSellWarningFontColor;
            }
            set
            {
                this.buyAndSellWarningFontColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Warning_BackColor
        {
            get
            {
                return this.buyAndSellWarningBackColor;
            }
            set
            {
                this.buyAndSellWarningBackColor = value;
            }
        }

        /// <summary>
        /// The portfolio options back color is independent of its mouse-over back and fore colors.
        /// Nothing here switches between them on hover; the reader picks the one it needs.
        /// </summary>
        public override Color CYVIVEL_MyPortfolio_Options_BackColor
        {
            get
            {
                return this.myPortfolioOptionsBackColor;
            }
            set
            {
                this.myPortfolioOptionsBackColor = value;
            }
        }

        public override Color CYVIVEL_MyPortfolio_Options_MouseOver_BackColor
        {
            get
            {
                return this.myPortfolioOptionsMouseOverBackColor;
            }
            set
            {
                this.myPortfolioOptionsMouseOverBackColor = value;
            }
        }

        public override Color CYVIVEL_MyPortfolio_Options_MouseOver_ForeColor
        {
            get
            {
                return this.myPortfolioOptionsMouseOverForeColor;
            }
            set
            {
                this.myPortfolioOptionsMouseOverForeColor = value;
            }
        }

        public override Color CYVIVEL_MyOrders_Options_BackColor
        {
            get
            {
                return this.myOrdersOptionsBackColor;
            }
            set
            {
                this.myOrdersOptionsBackColor = value;
            }
        }

        public override Color CYVIVEL_MyOrders_Options_MouseOver_BackColor
        {
            get
            {
                return this.myOrdersOptionsMouseOverBackColor;
            }
            set
            {
                this.myOrdersOptionsMouseOverBackColor = value;
            }
        }

        public override Color CYVIVEL_MyOrders_Options_MouseOver_ForeColor
        {
            get
            {
                return this.myOrdersOptionsMouseOverForeColor;
            }
            set
            {
                this.myOrdersOptionsMouseOverForeColor = value;
            }
        }

        /// <summary>
        /// Backs buyAndSellCalcIcon and returns that Image reference unchanged, or null if nothing
        /// was assigned.
        /// </summary>
        public override Image CYVIVEL_BuyAndSell_Calc
        {
            get
            {
                return this.buyAndSellCalcIcon;
            }
            set
            {
                this.buyAndSellCalcIcon = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Calc_Pnl_ForeColor
        {
            get
            {
                return this.buyAndSellCalcPnlForeColor;
            }
            set
            {
                this.buyAndSellCalcPnlForeColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_Calc_Pnl_BorderColor
        {
            get
            {
                return this.buyAndSellCalcPnlBorderColor;
            }
            set
            {
                this.buyAndSellCalcPnlBorderColor = value;
            }
        }

        /// <summary>
        /// This property and the send-button ones below use the prefix CYVIVELBuyAndSell_ without
        /// the underscore after CYVIVEL. Each name must still match its cls_Theme member exactly
        /// for the override to compile.
        /// </summary>
        public override Color CYVIVELBuyAndSell_SendButton_ForeColor
        {
            get
            {
                return this.sendButtonForeColor;
            }
            set
            {
                this.sendButtonForeColor = value;
            }
        }

        /// <summary>
        /// The Buy send button has back, hover back, border and hover border colors in four
        /// separate properties. Changing the back color leaves the border and hover values as they
        /// were.
        /// </summary>
        public override Color CYVIVELBuyAndSell_SendButton_Buy_BackColor
        {
            get
            {
                return this.sendButtonBuyBackColor;
            }
            set
            {
                this.sendButtonBuyBackColor = value;
            }
        }

        public override Color CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor
        {
            get
            {
                return this.sendButtonBuyHoverBackColor;
            }
            set
            {
                this.sendButtonBuyHoverBackColor = value;
            }
        }

        public override Color CYVIVELBuyAndSell_SendButton_Buy_BorderColor
        {
            get
            {
                return this.sendButtonBuyBorderColor;
            }
            set
            {
                this.sendButtonBuyBorderColor = value;
            }
        }

        public override Color CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor
        {
            get
            {
                return this.sendButtonBuyHoverBorderColor;
            }
            set
            {
                this.sendButtonBuyHoverBorderColor = value;
            }
        }

        /// <summary>
        /// The Sell send button has the same four-part set as Buy and shares the single fore color
        /// returned by CYVIVELBuyAndSell_SendButton_ForeColor.
        /// </summary>
        public override Color CYVIVELBuyAndSell_SendButton_Sell_BackColor
        {
            get
            {
                return this.sendButtonSellBackColor;
            }
            set
            {
                this.sendButtonSellBackColor = value;
            }
        }

        public override Color CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor
        {
            get
            {
                return this.sendButtonSellHoverBackColor;
            }
            set
            {
                this.sendButtonSellHoverBackColor = value;
            }
        }

        public override Color CYVIVELBuyAndSell_SendButton_Sell_BorderColor
        {
            get
            {
                return this.sendButtonSellBorderColor;
            }
            set
            {
                this.sendButtonSellBorderColor = value;
            }
        }

        public override Color CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get
            {
                return this.sendButtonSellHoverBorderColor;
            }
            set
            {
                this.sendButtonSellHoverBorderColor = value;
            }
        }

        /// <summary>
        /// Backs logoBackColor and returns Color.Empty until a value is stored.
        /// </summary>
        public override Color CYVIVEL_Logo_BackColor
        {
            get
            {
                return this.logoBackColor;
            }
            set
            {
                this.logoBackColor = value;
            }
        }

        /// <summary>
        /// The selected font color is shared by Buy and Sell. Only the selected back color differs
        /// by side, through the two properties that follow.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_PriceVolume_SelectedFontColor
        {
            get
            {
                return this.priceVolumeSelectedFontColor;
            }
            set
            {
                this.priceVolumeSelectedFontColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get
            {
                return this.priceVolumeBuySelectedBackColor;
            }
            set
            {
                this.priceVolumeBuySelectedBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get
            {
                return this.priceVolumeSellSelectedBackColor;
            }
            set
            {
                this.priceVolumeSellSelectedBackColor = value;
            }
        }

        /// <summary>
        /// The not-selected state has the same shape as the selected one: one font color plus
        /// separate Buy and Sell back colors.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get
            {
                return this.priceVolumeNotSelectedFontColor;
            }
            set
            {
                this.priceVolumeNotSelectedFontColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get
            {
                return this.priceVolumeBuyNotSelectedBackColor;
            }
            set
            {
                this.priceVolumeBuyNotSelectedBackColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get
            {
                return this.priceVolumeSellNotSelectedBackColor;
            }
            set
            {
                this.priceVolumeSellNotSelectedBackColor = value;
            }
        }

        /// <summary>
        /// The show-advanced-options image and its mouse-hover variant are separate references. A
        /// reader switching between them on hover gets null for any variant never assigned.
        /// </summary>
        public override Image CYVIVEL_BuyAndSell_ShowAdvancedOptions
        {
            get
            {
                return this.showAdvancedOptionsIcon;
            }
            set
            {
                this.showAdvancedOptionsIcon = value;
            }
        }

        public override Image CYVIVEL_BuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get
            {
                return this.showAdvancedOptionsMouseHoverIcon;
            }
            set
            {
                this.showAdvancedOptionsMouseHoverIcon = value;
            }
        }

        public override Image CYVIVEL_BuyAndSell_HideAdvancedOptions
        {
            get
            {
                return this.hideAdvancedOptionsIcon;
            }
            set
            {
                this.hideAdvancedOptionsIcon = value;
            }
        }

        public override Image CYVIVEL_BuyAndSell_HideAdvancedOptions_MouseHover
        {
            get
            {
                return this.hideAdvancedOptionsMouseHoverIcon;
            }
            set
            {
                this.hideAdvancedOptionsMouseHoverIcon = value;
            }
        }

        /// <summary>
        /// The advanced-options fore colors mirror the images: show and hide, each with a normal
        /// and a mouse-hover value, all stored independently.
        /// </summary>
        public override Color CYVIVEL_BuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get
            {
                return this.showAdvancedOptionsForeColor;
            }
            set
            {
                this.showAdvancedOptionsForeColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor
        {
            get
            {
                return this.hideAdvancedOptionsForeColor;
            }
            set
            {
                this.hideAdvancedOptionsForeColor = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return this.showAdvancedOptionsForeColorMouseHover;
            }
            set
            {
                this.showAdvancedOptionsForeColorMouseHover = value;
            }
        }

        public override Color CYVIVEL_BuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get
            {
                return this.hideAdvancedOptionsForeColorMouseHover;
            }
            set
            {
                this.hideAdvancedOptionsForeColorMouseHover = value;
            }
        }

        /// <summary>
        /// This property starts the StrategyHistoricalData_ set. Series 1, 2 and 3 each have an up
        /// color and a down color, and each color lives in its own field.
        /// </summary>
        public override Color StrategyHistoricalData_FormulaData1_UpColor
        {
            get
            {
                return this.formulaData1UpColor;
            }
            set
            {
                this.formulaData1UpColor = value;
            }
        }

        public override Color StrategyHistoricalData_FormulaData1_DownColor
        {
            get
            {
                return this.formulaData1DownColor;
            }
            set
            {
                this.formulaData1DownColor = value;
            }
        }

        public override Color StrategyHistoricalData_FormulaData2_UpColor
        {
            get
            {
                return this.formulaData2UpColor;
            }
            set
            {
                this.formulaData2UpColor = value;
            }
        }

        public override Color StrategyHistoricalData_FormulaData2_DownColor
        {
            get
            {
                return this.formulaData2DownColor;
            }
            set
            {
                this.formulaData2DownColor = value;
            }
        }

        public override Color StrategyHistoricalData_FormulaData3_UpColor
        {
            get
            {
                return this.formulaData3UpColor;
            }
            set
            {
                this.formulaData3UpColor = value;
            }
        }

        public override Color StrategyHistoricalData_FormulaData3_DownColor
        {
            get
            {
                return this.formulaData3DownColor;
            }
            set
            {
                this.formulaData3DownColor = value;
            }
        }

        /// <summary>
        /// The back-testing stops back and font colors are returned from backTestingStopsBackColor
        /// and backTestingStopsFontColor with no other logic.
        /// </summary>
        public override Color Strategy_BackTesting_Actions_Stops_BackColor
        {
            get
            {
                return this.backTestingStopsBackColor;
            }
            set
            {
                this.backTestingStopsBackColor = value;
            }
        }

        public override Color Strategy_BackTesting_Actions_Stops_FontColor
        {
            get
            {
                return this.backTestingStopsFontColor;
            }
            set
            {
                this.backTestingStopsFontColor = value;
            }
        }

        /// <summary>
        /// This property starts the SavingStrategyBackTestingResult_ set: header, fields, line, up,
        /// down, actions back and back colors, all stored as given.
        /// </summary>
        public override Color SavingStrategyBackTestingResult_HeaderForeColor
        {
            get
            {
                return this.backTestingResultHeaderForeColor;
            }
            set
            {
                this.backTestingResultHeaderForeColor = value;
            }
        }

        public override Color SavingStrategyBackTestingResult_FieldsForeColor
        {
            get
            {
                return this.backTestingResultFieldsForeColor;
            }
            set
            {
                this.backTestingResultFieldsForeColor = value;
            }
        }

        /// <summary>
        /// Returns one Color value, despite the plural name.
        /// </summary>
        public override Color SavingStrategyBackTestingResult_LineColors
        {
            get
            {
                return this.backTestingResultLineColors;
            }
            set
            {
                this.backTestingResultLineColors = value;
            }
        }

        public override Color SavingStrategyBackTestingResult_UpForeColor
        {
            get
            {
                return this.backTestingResultUpForeColor;
            }
            set
            {
                this.backTestingResultUpForeColor = value;
            }
        }

        public override Color SavingStrategyBackTestingResult_DownForeColor
        {
            get
            {
                return this.backTestingResultDownForeColor;
            }
            set
            {
                this.backTestingResultDownForeColor = value;
            }
        }

        public override Color SavingStrategyBackTestingResult_ActionsBackColor
        {
            get
            {
                return this.backTestingResultActionsBackColor;
            }
            set
            {
                this.backTestingResultActionsBackColor = value;
            }
        }

        public override Color SavingStrategyBackTestingResult_BackColor
        {
            get
            {
                return this.backTestingResultBackColor;
            }
            set
            {
                this.backTestingResultBackColor = value;
            }
        }

        /// <summary>
        /// This property starts the MarketDepthAnnotation_ colors. The bid and ask back colors are
        /// stored separately, so they can be set to different values.
        /// </summary>
        public override Color MarketDepthAnnotation_BidBackColor
        {
            get
            {
                return this.marketDepthBidBackColor;
            }
            set
            {
                this.marketDepthBidBackColor = value;
            }
        }

        public override Color MarketDepthAnnotation_AskBackColor
        {
            get
            {
                return this.marketDepthAskBackColor;
            }
            set
            {
                this.marketDepthAskBackColor = value;
            }
        }

        /// <summary>
        /// The property named MDAreaBackColor reads and writes marketDepthAreaBackColor.
        /// </summary>
        public override Color MarketDepthAnnotation_MDAreaBackColor
        {
            get
            {
                return this.marketDepthAreaBackColor;
            }
            set
            {
                this.marketDepthAreaBackColor = value;
            }
        }

        public override Color MarketDepthAnnotation_MoreBarCircleColor
        {
            get
            {
                return this.marketDepthMoreBarCircleColor;
            }
            set
            {
                this.marketDepthMoreBarCircleColor = value;
            }
        }

        public override Color MarketDepthAnnotation_ToolTipForeColor
        {
            get
            {
                return this.marketDepthToolTipForeColor;
            }
            set
            {
                this.marketDepthToolTipForeColor = value;
            }
        }

        /// <summary>
        /// The property name OrderOnChart has no "Color" suffix, but it carries a Color and backs
        /// orderOnChartColor.
        /// </summary>
        public override Color OrderOnChart
        {
            get
            {
                return this.orderOnChartColor;
            }
            set
            {
                this.orderOnChartColor = value;
            }
        }

        /// <summary>
        /// The "more" ask and bid images are Image references returned as stored, with the same
        /// sharing and null-until-set rules as the other image properties.
        /// </summary>
        public override Image MarketDepthAnnotation_MoreAskImage
        {
            get
            {
                return this.marketDepthMoreAskImage;
            }
            set
            {
                this.marketDepthMoreAskImage = value;
            }
        }

        public override Image MarketDepthAnnotation_MoreBidImage
        {
            get
            {
                return this.marketDepthMoreBidImage;
            }
            set
            {
                this.marketDepthMoreBidImage = value;
            }
        }

        /// <summary>
        /// The paper-trading headline line, up and down colors are stored independently in the
        /// three properties that start here.
        /// </summary>
        public override Color PaperTrading_RealTimeNotificationHeadline_LineColor
        {
            get
            {
                return this.paperTradingHeadlineLineColor;
            }
            set
            {
                this.paperTradingHeadlineLineColor = value;
            }
        }

        public override Color PaperTrading_RealTimeNotificationHeadline_UpColor
        {
            get
            {
                return this.paperTradingHeadlineUpColor;
            }
            set
            {
                this.paperTradingHeadlineUpColor = value;
            }
        }

        public override Color PaperTrading_RealTimeNotificationHeadline_DownColor
        {
            get
            {
                return this.paperTradingHeadlineDownColor;
            }
            set
            {
                this.paperTradingHeadlineDownColor = value;
            }
        }

        /// <summary>
        /// The alerts-log enter and exit filter colors are read and written as plain fields with no
        /// checks.
        /// </summary>
        public override Color AlertsLog_EnterFilterColor
        {
            get
            {
                return this.alertsLogEnterFilterColor;
            }
            set
            {
                this.alertsLogEnterFilterColor = value;
            }
        }

        public override Color AlertsLog_ExitFilterColor
        {
            get
            {
                return this.alertsLogExitFilterColor;
            }
            set
            {
                this.alertsLogExitFilterColor = value;
            }
        }

        /// <summary>
        /// The fore color for the alert center's filter-companies column is stored as given in
        /// alertCenterFilterCompaniesForeColor.
        /// </summary>
        public override Color AlertCenter_FilterCompaniesColumn_ForeColor
        {
            get
            {
                return this.alertCenterFilterCompaniesForeColor;
            }
            set
            {
                this.alertCenterFilterCompaniesForeColor = value;
            }
        }

        /// <summary>
        /// NormalAlertColor reads and writes normalAlertFieldColor. The filter, chart, trend and
        /// smart alert properties below follow the same name-to-field pattern.
        /// </summary>
        public override Color NormalAlertColor
        {
            get
            {
                return this.normalAlertFieldColor;
            }
            set
            {
                this.normalAlertFieldColor = value;
            }
        }

        public override Color FilterAlertColor
        {
            get
            {
                return this.filterAlertFieldColor;
            }
            set
            {
                this.filterAlertFieldColor = value;
            }
        }

        public override Color ChartAlertColor
        {
            get
            {
                return this.chartAlertFieldColor;
            }
            set
            {
                this.chartAlertFieldColor = value;
            }
        }

        public override Color TrendAlertColor
        {
            get
            {
                return this.trendAlertFieldColor;
            }
            set
            {
                this.trendAlertFieldColor = value;
            }
        }

        public override Color SmartAlertColor
        {
            get
            {
                return this.smartAlertFieldColor;
            }
            set
            {
                this.smartAlertFieldColor = value;
            }
        }

        /// <summary>
        /// The alpha alert properties are stored on their own. Setting one of them never changes
        /// its plain counterpart, and setting the plain one never changes this.
        /// </summary>
        public override Color AlphaNormalAlertColor
        {
            get
            {
                return this.alphaNormalAlertFieldColor;
            }
            set
            {
                this.alphaNormalAlertFieldColor = value;
            }
        }

        public override Color AlphaFilterAlertColor
        {
            get
            {
                return this.alphaFilterAlertFieldColor;
            }
            set
            {
                this.alphaFilterAlertFieldColor = value;
            }
        }

        public override Color AlphaChartAlertColor
        {
            get
            {
                return this.alphaChartAlertFieldColor;
            }
            set
            {
                this.alphaChartAlertFieldColor = value;
            }
        }

        /// <summary>
        /// AlphaTrendAlertColor backs alphaTrendAlertFieldColor. Like every property in this class,
        /// its getter returns the field and its setter stores the value unchanged.
        /// </summary>
        public override Color AlphaTrendAlertColor
        {
            get
            {
                return this.alphaTrendAlertFieldColor;
            }
            set
            {
                this.alphaTrendAlertFieldColor = value;
            }
        }
        #endregion Public properties declaration
    }

}
