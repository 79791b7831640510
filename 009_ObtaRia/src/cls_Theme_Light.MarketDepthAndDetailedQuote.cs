/*
 * Keeps the light theme's Color and Image values and hands them back through properties that
 * override members of cls_Theme. Code holding a cls_Theme reference reaches these accessors
 * through virtual dispatch, so it gets these values without knowing the concrete theme. Every
 * property shown has a getter that returns one backing field and a setter that assigns that same
 * field, with no validation, conversion, event or side effect. The fields are the only state
 * involved. A read before any assignment returns whatever the field already held, and no property
 * needs to be set before another.
 */
using System;
using System.Drawing;

namespace ObtaRia
{
    /// <summary>
    /// Theme for Light colors
    /// </summary>
    public partial class cls_Theme_Light : cls_Theme
    {

        // ##############################################

        #region MarketDepth

        public override Image MarketDepth_DepthMeter
        {
            // The getter returns the stored Image reference itself, not a copy, so every caller
            // shares one instance. If any caller disposes the image it gets here, later reads
            // still return that same disposed object, because nothing here replaces or reloads it.
            get
            {
                return marketDepthDepthMeter;
            }
            // The setter has no null check, so assigning null stores null and later reads return
            // null. Drawing code that reads this property must handle a missing image. The image
            // held before is not disposed here; the field simply stops referring to it.
            set
            {
                marketDepthDepthMeter = value;
            }
        }

        public override Image MarketDepth_VerticalView
        {
            // This getter uses the same reference semantics as the depth meter image. Two reads
            // with no assignment in between return the identical object, so comparing references
            // shows whether the image has been swapped.
            get
            {
                return marketDepthVerticalView;
            }
            // Assigning here changes the field that backs this property; any other member that
            // reads marketDepthVerticalView sees the new image too.
            set
            {
                marketDepthVerticalView = value;
            }
        }

        /// <summary>
        /// Each numbered bid level reads and writes its own field, so assigning level 3 leaves
        /// levels 2 and 4 as they were. There is no indexer or array. Code that chooses a level by
        /// number must map that number to the matching property, for example level 5 to
        /// MarketDepth_Bid_Level_5_BackColor.
        /// </summary>
        public override Color MarketDepth_Bid_Level_1_BackColor
        {
            get
            {
                return marketDepthBidLevel1BackColor;
            }
            // Color is a struct, so the setter stores a copy of the value. For example, after
            // assigning Color.FromArgb(255, 200, 230, 200), reading back gives A=255, R=200, G=230
            // and B=200, and later changes to the caller's variable do not reach the theme.
            // Color.Empty and fully transparent colors are stored without any check.
            set
            {
                marketDepthBidLevel1BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_2_BackColor
        {
            get
            {
                return marketDepthBidLevel2BackColor;
            }
            // The pattern is the same as level 1: the value assigned here is the exact value the
            // getter returns next, and no blending with neighbouring levels happens in this code.
            set
            {
                marketDepthBidLevel2BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_3_BackColor
        {
            get
            {
                return marketDepthBidLevel3BackColor;
            }
            set
            {
                marketDepthBidLevel3BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_4_BackColor
        {
            get
            {
                return marketDepthBidLevel4BackColor;
            }
            set
            {
                marketDepthBidLevel4BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_5_BackColor
        {
            get
            {
                return marketDepthBidLevel5BackColor;
            }
            set
            {
                marketDepthBidLevel5BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_6_BackColor
        {
            get
            {
                return marketDepthBidLevel6BackColor;
            }
            set
            {
                marketDepthBidLevel6BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_7_BackColor
        {
            get
            {
                return marketDepthBidLevel7BackColor;
            }
            set
            {
                marketDepthBidLevel7BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_8_BackColor
        {
            get
            {
                return marketDepthBidLevel8BackColor;
            }
            set
            {
                marketDepthBidLevel8BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_9_BackColor
        {
            get
            {
                return marketDepthBidLevel9BackColor;
            }
            set
            {
                marketDepthBidLevel9BackColor = value;
            }
        }

        /// <summary>
        /// Levels 10 and 11 are separate properties with separate fields from level 1, even though
        /// their names share the leading digit. A lookup that builds the property name from a
        /// number must use the full number.
        /// </summary>
        public override Color MarketDepth_Bid_Level_10_BackColor
        {
            get
            {
                return marketDepthBidLevel10BackColor;
            }
            set
            {
                marketDepthBidLevel10BackColor = value;
            }
        }

        public override Color MarketDepth_Bid_Level_11_BackColor
        {
            get
            {
                return marketDepthBidLevel11BackColor;
            }
            set
            {
                marketDepthBidLevel11BackColor = value;
            }
        }

        /// <summary>
        /// Ask levels use fields distinct from the bid levels with the same number. Ask level 1 and
        /// bid level 1 can therefore hold different colors, and setting one side never changes the
        /// other.
        /// </summary>
        public override Color MarketDepth_Ask_Level_1_BackColor
        {
            get
            {
                return marketDepthAskLevel1BackColor;
            }
            set
            {
                marketDepthAskLevel1BackColor = value;
            }
        }

        /// <summary>
        /// As on the bid side, each ask level is independent. Assigning a color to every ask level
        /// takes one assignment per property, because no member here sets a whole side at once.
        /// </summary>
        public override Color MarketDepth_Ask_Level_2_BackColor
        {
            get
            {
                return marketDepthAskLevel2BackColor;
            }
            set
            {
                marketDepthAskLevel2BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_3_BackColor
        {
            get
            {
                return marketDepthAskLevel3BackColor;
            }
            set
            {
                marketDepthAskLevel3BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_4_BackColor
        {
            get
            {
                return marketDepthAskLevel4BackColor;
            }
            set
            {
                marketDepthAskLevel4BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_5_BackColor
        {
            get
            {
                return marketDepthAskLevel5BackColor;
            }
            set
            {
                marketDepthAskLevel5BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_6_BackColor
        {
            get
            {
                return marketDepthAskLevel6BackColor;
            }
            set
            {
                marketDepthAskLevel6BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_7_BackColor
        {
            get
            {
                return marketDepthAskLevel7BackColor;
            }
            set
            {
                marketDepthAskLevel7BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_8_BackColor
        {
            get
            {
                return marketDepthAskLevel8BackColor;
            }
            set
            {
                marketDepthAskLevel8BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_9_BackColor
        {
            get
            {
                return marketDepthAskLevel9BackColor;
            }
            set
            {
                marketDepthAskLevel9BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_10_BackColor
        {
            get
            {
                return marketDepthAskLevel10BackColor;
            }
            set
            {
                marketDepthAskLevel10BackColor = value;
            }
        }

        public override Color MarketDepth_Ask_Level_11_BackColor
        {
            get
            {
                return marketDepthAskLevel11BackColor;
            }
            set
            {
                marketDepthAskLevel11BackColor = value;
            }
        }

        /// <summary>
        /// The bid bar color has its own field, separate from every bid level color. Changing the
        /// level colors leaves this bar color as it was, and the reverse also holds.
        /// </summary>
        public override Color MarketDepth_Bid_Bar_BackColor
        {
            get
            {
                return marketDepthBidBarBackColor;
            }
            set
            {
                marketDepthBidBarBackColor = value;
            }
        }

        /// <summary>
        /// The ask bar color is independent of the bid bar color. Drawing the two bars in matching
        /// colors means assigning both properties to the same value.
        /// </summary>
        public override Color MarketDepth_Ask_Bar_BackColor
        {
            get
            {
                return marketDepthAskBarBackColor;
            }
            set
            {
                marketDepthAskBarBackColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Detailed Quote

        public override Image DetailedQuote_ShowAllFields
        {
            // Like the other Image properties, this one returns the stored instance. Reassigning
            // it affects only reads that happen after the assignment; a caller that copied the
            // earlier reference into a local keeps the old image.
            get
            {
                return detailedQuoteShowAllFields;
            }
            set
            {
                detailedQuoteShowAllFields = value;
            }
        }

        /// <summary>
        /// This image field is separate from the show-all-fields image. Setting one image never
        /// replaces the other.
        /// </summary>
        public override Image DetailedQuote_HideChart
        {
            get
            {
                return detailedQuoteHideChart;
            }
            set
            {
                detailedQuoteHideChart = value;
            }
        }

        /// <summary>
        /// The screen background, label font, value font and underline colors each use their own
        /// field. Setting the background does not change any text color, so contrast between them
        /// is up to whoever assigns them.
        /// </summary>
        public override Color DetailedQuote_ScreenBackColor
        {
            get
            {
                return detailedQuoteScreenBackColor;
            }
            set
            {
                detailedQuoteScreenBackColor = value;
            }
        }

        public override Color DetailedQuote_ScreenFontLabelColor
        {
            get
            {
                return detailedQuoteScreenFontLabelColor;
            }
            set
            {
                detailedQuoteScreenFontLabelColor = value;
            }
        }

        /// <summary>
        /// The value font color is separate from the label font color. Code that wants labels and
        /// values in one color has to assign both properties.
        /// </summary>
        public override Color DetailedQuote_ScreenFontValueColor
        {
            get
            {
                return detailedQuoteScreenFontValueColor;
            }
            set
            {
                detailedQuoteScreenFontValueColor = value;
            }
        }

        public override Color DetailedQuote_UnderlineColor
        {
            get
            {
                return detailedQuoteUnderlineColor;
            }
            set
            {
                detailedQuoteUnderlineColor = value;
            }
        }

        public override Color DetailedQuote_Header_FontColor
        {
            get
            {
                return detailedQuoteHeaderFontColor;
            }
            set
            {
                detailedQuoteHeaderFontColor = value;
            }
        }

        public override Color DetailedQuote_Chart_ChartFrameColor
        {
            get
            {
                return detailedQuoteChartChartFrameColor;
            }
            set
            {
                detailedQuoteChartChartFrameColor = value;
            }
        }

        public override Color DetailedQuote_Chart_FormulaLineColor
        {
            get
            {
                return detailedQuoteChartFormulaLineColor;
            }
            set
            {
                detailedQuoteChartFormulaLineColor = value;
            }
        }

        /// <summary>
        /// The first and second red background colors are two independent fields. If only one is
        /// reassigned, a fill that reads both will mix the new color with the old one.
        /// </summary>
        public override Color DetailedQuote_Chart_FormulaRedBackColor1
        {
            get
            {
                return detailedQuoteChartFormulaRedBackColor1;
            }
            set
            {
                detailedQuoteChartFormulaRedBackColor1 = value;
            }
        }

        public override Color DetailedQuote_Chart_FormulaRedBackColor2
        {
            get
            {
                return detailedQuoteChartFormulaRedBackColor2;
            }
            set
            {
                detailedQuoteChartFormulaRedBackColor2 = value;
            }
        }

        /// <summary>
        /// The green pair works like the red pair: two separate fields that are read and written
        /// one at a time, with no check that they relate to each other or to the red colors.
        /// </summary>
        public override Color DetailedQuote_Chart_FormulaGreenBackColor1
        {
            get
            {
                return detailedQuoteChartFormulaGreenBackColor1;
            }
            set
            {
                detailedQuoteChartFormulaGreenBackColor1 = value;
            }
        }

        public override Color DetailedQuote_Chart_FormulaGreenBackColor2
        {
            get
            {
                return detailedQuoteChartFormulaGreenBackColor2;
            }
            set
            {
                detailedQuoteChartFormulaGreenBackColor2 = value;
            }
        }

        /// <summary>
        /// The price line has three separate colors, for the border, the text and the text
        /// background. Each property reads and writes only its own field.
        /// </summary>
        public override Color DetailedQuote_Chart_PriceLine_BorderColor
        {
            get
            {
                return detailedQuoteChartPriceLineBorderColor;
            }
            set
            {
                detailedQuoteChartPriceLineBorderColor = value;
            }
        }

        public override Color DetailedQuote_Chart_PriceLine_TextColor
        {
            get
            {
                return detailedQuoteChartPriceLineTextColor;
            }
            set
            {
                detailedQuoteChartPriceLineTextColor = value;
            }
        }

        /// <summary>
        /// The text background is independent of the text color. If both are assigned the same
        /// color, the text will not stand out from its background, because nothing here prevents
        /// that.
        /// </summary>
        public override Color DetailedQuote_Chart_PriceLine_TextBackColor
        {
            get
            {
                return detailedQuoteChartPriceLineTextBackColor;
            }
            set
            {
                detailedQuoteChartPriceLineTextBackColor = value;
            }
        }

        /// <summary>
        /// The high line uses the same three-color layout as the price line, but with its own
        /// fields. Changing a price line color leaves the high line colors unchanged.
        /// </summary>
        public override Color DetailedQuote_Chart_HighLine_BorderColor
        {
            get
            {
                return detailedQuoteChartHighLineBorderColor;
            }
            set
            {
                detailedQuoteChartHighLineBorderColor = value;
            }
        }

        public override Color DetailedQuote_Chart_HighLine_TextColor
        {
            get
            {
                return detailedQuoteChartHighLineTextColor;
            }
            set
            {
                detailedQuoteChartHighLineTextColor = value;
            }
        }

        public override Color DetailedQuote_Chart_HighLine_TextBackColor
        {
            get
            {
                return detailedQuoteChartHighLineTextBackColor;
            }
            set
            {
                detailedQuoteChartHighLineTextBackColor = value;
            }
        }

        /// <summary>
        /// The low line also has its own border, text and text background fields. Line colors are
        /// never derived from one another in this code.
        /// </summary>
        public override Color DetailedQuote_Chart_LowLine_BorderColor
        {
            get
            {
                return detailedQuoteChartLowLineBorderColor;
            }
            set
            {
                detailedQuoteChartLowLineBorderColor = value;
            }
        }

        public override Color DetailedQuote_Chart_LowLine_TextColor
        {
            get
            {
                return detailedQuoteChartLowLineTextColor;
            }
            set
            {
                detailedQuoteChartLowLineTextColor = value;
            }
        }

        public override Color DetailedQuote_Chart_LowLine_TextBackColor
        {
            get
            {
                return detailedQuoteChartLowLineTextBackColor;
            }
            set
            {
                detailedQuoteChartLowLineTextBackColor = value;
            }
        }

        /// <summary>
        /// The chart background color is independent of the screen background color, so the chart
        /// area and the surrounding screen can differ.
        /// </summary>
        public override Color DetailedQuote_Chart_BackColor
        {
            get
            {
                return detailedQuoteChartBackColor;
            }
            set
            {
                detailedQuoteChartBackColor = value;
            }
        }

        #endregion

        // ##############################################

        #region CurrentRangeBar

        public override Color CurrentRangeBar_UpColor
        {
            // The up, down and border colors of the current range bar each map to one field.
            // Assigning the up color does not change the down color or the border color.
            get
            {
                return currentRangeBarUpColor;
            }
            set
            {
                currentRangeBarUpColor = value;
            }
        }

        public override Color CurrentRangeBar_DownColor
        {
            get
            {
                return currentRangeBarDownColor;
            }
            set
            {
                currentRangeBarDownColor = value;
            }
        }

        public override Color CurrentRangeBar_BorderColor
        {
            get
            {
                return currentRangeBarBorderColor;
            }
            set
            {
                currentRangeBarBorderColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Range Bar

        public override Image RangeBar_CloseBalloonImage
        {
            // The close and open balloon images are separate references. Both can point to the
            // same Image instance if the same object is assigned to each, and disposing it would
            // then affect both properties.
            get
            {
                return rangeBarCloseBalloonImage;
            }
            set
            {
                rangeBarCloseBalloonImage = value;
            }
        }

        public override Image RangeBar_OpenBalloonImage
        {
            get
            {
                return rangeBarOpenBalloonImage;
            }
            set
            {
                rangeBarOpenBalloonImage = value;
            }
        }

        #endregion

        // ##############################################

        #region Notes

        public override Image NoteIcon
        {
            // The note icon getter returns the stored reference with no fallback, so a null
            // assignment leads to null reads.
            get
            {
                return noteIcon;
            }
            set
            {
                noteIcon = value;
            }
        }

        /// <summary>
        /// The add-note foreground and background colors are separate fields with no contrast check
        /// between them.
        /// </summary>
        public override Color AddNoteForeColor
        {
            get
            {
                return addNoteForeColor;
            }
            set
            {
                addNoteForeColor = value;
            }
        }

        public override Color AddNoteBackColor
        {
            get
            {
                return addNoteBackColor;
            }
            set
            {
                addNoteBackColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Company Trades

        public override Image CompanyTrades_Filter_Selected
        {
            // The selected and unselected filter images are separate fields. Code that toggles a
            // filter reads one or the other, and assigning one leaves the other unchanged.
            get
            {
                return companyTradesFilterSelected;
            }
            set
            {
                companyTradesFilterSelected = value;
            }
        }

        public override Image CompanyTrades_Filter_Unselected
        {
            get
            {
                return companyTradesFilterUnselected;
            }
            set
            {
                companyTradesFilterUnselected = value;
            }
        }

        /// <summary>
        /// The property name is spelled Calender, and its backing field uses the same spelling. Any
        /// reference by name, such as reflection or binding, must use this exact spelling.
        /// </summary>
        public override Image CompanyTrades_Calender
        {
            get
            {
                return companyTradesCalender;
            }
            set
            {
                companyTradesCalender = value;
            }
        }

        /// <summary>
        /// The special-trade background and font colors are independent fields, set and read one at
        /// a time.
        /// </summary>
        public override Color CompanyTrades_SpecialTrade_BackColor
        {
            get
            {
                return companyTradesSpecialTradeBackColor;
            }
            set
            {
                companyTradesSpecialTradeBackColor = value;
            }
        }

        public override Color CompanyTrades_SpecialTrade_FontColor
        {
            get
            {
                return companyTradesSpecialTradeFontColor;
            }
            set
            {
                companyTradesSpecialTradeFontColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Historical Liquidity

        public override Image HistoricalLiquidity_ChartSeriesImage
        {
            // The chart series image is stored and returned by reference, like every other Image
            // property here.
            get
            {
                return historicalLiquidityChartSeriesImage;
            }
            set
            {
                historicalLiquidityChartSeriesImage = value;
            }
        }

        #endregion

        // ##############################################

        #region Market Alarms

        public override Color MarketAlarms_Actions_FCB_Color
        {
            // Each market alarm action code has its own color property and field. Codes are not
            // grouped, so setting one action's color never affects another.
            get
            {
                return marketAlarmsActionsFcbColor;
            }
            set
            {
                marketAlarmsActionsFcbColor = value;
            }
        }

        public override Color MarketAlarms_Actions_FCN_Color
        {
            get
            {
                return marketAlarmsActionsFcnColor;
            }
            set
            {
                marketAlarmsActionsFcnColor = value;
            }
        }

        public override Color MarketAlarms_Actions_AG_Color
        {
            get
            {
                return marketAlarmsActionsAgColor;
            }
            set
            {
                marketAlarmsActionsAgColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Max_Color
        {
            get
            {
                return marketAlarmsActionsMaxColor;
            }
            set
            {
                marketAlarmsActionsMaxColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Min_Color
        {
            get
            {
                return marketAlarmsActionsMinColor;
            }
            set
            {
                marketAlarmsActionsMinColor = value;
            }
        }

        /// <summary>
        /// The DMax and UMin colors use fields separate from the Max and Min colors, so related
        /// codes can still hold different colors.
        /// </summary>
        public override Color MarketAlarms_Actions_DMax_Color
        {
            get
            {
                return marketAlarmsActionsDMaxColor;
            }
            set
            {
                marketAlarmsActionsDMaxColor = value;
            }
        }

        public override Color MarketAlarms_Actions_UMin_Color
        {
            get
            {
                return marketAlarmsActionsUMinColor;
            }
            set
            {
                marketAlarmsActionsUMinColor = value;
            }
        }

        /// <summary>
        /// The low colors for each period each have their own field. Coloring a whole group the
        /// same means one assignment per property.
        /// </summary>
        public override Color MarketAlarms_Actions_Lo2Y_Color
        {
            get
            {
                return marketAlarmsActionsLo2YColor;
            }
            set
            {
                marketAlarmsActionsLo2YColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Lo1Y_Color
        {
            get
            {
                return marketAlarmsActionsLo1YColor;
            }
            set
            {
                marketAlarmsActionsLo1YColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Lo6M_Color
        {
            get
            {
                return marketAlarmsActionsLo6MColor;
            }
            set
            {
                marketAlarmsActionsLo6MColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Lo3M_Color
        {
            get
            {
                return marketAlarmsActionsLo3MColor;
            }
            set
            {
                marketAlarmsActionsLo3MColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Lo1M_Color
        {
            get
            {
                return marketAlarmsActionsLo1MColor;
            }
            set
            {
                marketAlarmsActionsLo1MColor = value;
            }
        }

        public override Color MarketAlarms_Actions_Lo1W_Color
        {
            get
            {
                return marketAlarmsActionsLo1WColor;
            }
            set
            {
                marketAlarmsActionsLo1WColor = value;
            }
        }

        /// <summary>
        /// The high colors for each period are spelled with a lowercase hi in their property names,
        /// while their backing fields use an uppercase Hi. A reference by name must match the
        /// property spelling exactly.
        /// </summary>
        public override Color MarketAlarms_Actions_hi2Y_Color
        {
            get
            {
                return marketAlarmsActionsHi2YColor;
            }
            set
            {
                marketAlarmsActionsHi2YColor = value;
            }
        }

        public override Color MarketAlarms_Actions_hi1Y_Color
        {
            get
            {
                return marketAlarmsActionsHi1YColor;
            }
            set
            {
                marketAlarmsActionsHi1YColor = value;
            }
        }

        public override Color MarketAlarms_Actions_hi6M_Color
        {
            get
            {
                return marketAlarmsActionsHi6MColor;
            }
            set
            {
                marketAlarmsActionsHi6MColor = value;
            }
        }

        public override Color MarketAlarms_Actions_hi3M_Color
        {
            get
            {
                return marketAlarmsActionsHi3MColor;
            }
            set
            {
                marketAlarmsActionsHi3MColor = value;
            }
        }

        public override Color MarketAlarms_Actions_hi1M_Color
        {
            get
            {
                return marketAlarmsActionsHi1MColor;
            }
            set
            {
                marketAlarmsActionsHi1MColor = value;
            }
        }

        public override Color MarketAlarms_Actions_hi1W_Color
        {
            get
            {
                return marketAlarmsActionsHi1WColor;
            }
            set
            {
                marketAlarmsActionsHi1WColor = value;
            }
        }

        /// <summary>
        /// The plain hi and lo colors are separate from every period-specific high and low color.
        /// Assigning the plain hi color changes none of the suffixed ones.
        /// </summary>
        public override Color MarketAlarms_Actions_hi_Color
        {
            get
            {
                return marketAlarmsActionsHiColor;
            }
            set
            {
                marketAlarmsActionsHiColor = value;
            }
        }

        public override Color MarketAlarms_Actions_lo_Color
        {
            get
            {
                return marketAlarmsActionsLoColor;
            }
            set
            {
                marketAlarmsActionsLoColor = value;
            }
        }

        /// <summary>
        /// The ST color has its own field, like the other action codes.
        /// </summary>
        public override Color MarketAlarms_Actions_ST_Color
        {
            get
            {
                return marketAlarmsActionsSTColor;
            }
            set
            {
                marketAlarmsActionsSTColor = value;
            }
        }

        /// <summary>
        /// The edit image and the edit hover image are separate references. Code that swaps images
        /// on hover reads both properties, so both need to hold an image for the swap to show
        /// anything.
        /// </summary>
        public override Image MarketAlarms_ActionsEdit_Image
        {
            get
            {
                return marketAlarmsActionsEditImage;
            }
            set
            {
                marketAlarmsActionsEditImage = value;
            }
        }

        public override Image MarketAlarms_ActionsEdit_Hover_Image
        {
            get
            {
                return marketAlarmsActionsEditHoverImage;
            }
            set
            {
                marketAlarmsActionsEditHoverImage = value;
            }
        }

        /// <summary>
        /// The delete, green and red action images each map to one field and are returned without
        /// copying.
        /// </summary>
        public override Image MarketAlarms_ActionsDelete_Image
        {
            get
            {
                return marketAlarmsActionsDeleteImage;
            }
            set
            {
                marketAlarmsActionsDeleteImage = value;
            }
        }

        public override Image MarketAlarms_ActionsGreen_Image
        {
            get
            {
                return marketAlarmsActionsGreenImage;
            }
            set
            {
                marketAlarmsActionsGreenImage = value;
            }
        }

        public override Image MarketAlarms_ActionsRed_Image
        {
            get
            {
                return marketAlarmsActionsRedImage;
            }
            set
            {
                marketAlarmsActionsRedImage = value;
            }
        }

        #endregion

        // ##############################################

        #region Strategy Watch

        public override Color StrategyWatch_Action_Enter_Color
        {
            // The enter and exit action colors are separate fields. Giving enter and exit the same
            // color takes one assignment to each.
            get
            {
                return strategyWatchActionEnterColor;
            }
            set
            {
                strategyWatchActionEnterColor = value;
            }
        }

        public override Color StrategyWatch_Action_Exit_Color
        {
            get
            {
                return strategyWatchActionExitColor;
            }
            set
            {
                strategyWatchActionExitColor = value;
            }
        }

        /// <summary>
        /// The status images for not confirmed, confirmed and cancelled are three separate
        /// references. One Image instance may be assigned to several of them, and they would then
        /// share it.
        /// </summary>
        public override Image StrategyWatch_Status_Not_Confirmed
        {
            get
            {
                return strategyWatchStatusNotConfirmed;
            }
            set
            {
                strategyWatchStatusNotConfirmed = value;
            }
        }

        public override Image StrategyWatch_Status_Confirmed
        {
            get
            {
                return strategyWatchStatusConfirmed;
            }
            set
            {
                strategyWatchStatusConfirmed = value;
            }
        }

        public override Image StrategyWatch_Status_Cancelled
        {
            get
            {
                return strategyWatchStatusCancelled;
            }
            set
            {
                strategyWatchStatusCancelled = value;
            }
        }

        /// <summary>
        /// The eye image for the not-read state has its own field. Nothing here derives it from the
        /// status images.
        /// </summary>
        public override Image StrategyWatch_Action_Eye_Not_Read
        {
            get
            {
                return strategyWatchActionEyeNotRead;
            }
            set
            {
                strategyWatchActionEyeNotRead = value;
            }
        }

        #endregion

        // ##############################################

        #region MarketMovers

        public override Image MarketMovers_Movers_Image
        {
            // The movers and level images are independent references, stored and returned without
            // copying.
            get
            {
                return marketMoversMoversImage;
            }
            set
            {
                marketMoversMoversImage = value;
            }
        }

        public override Image MarketMovers_Level_Image
        {
            get
            {
                return marketMoversLevelImage;
            }
            set
            {
                marketMoversLevelImage = value;
            }
        }

        #endregion

        // ##############################################

        #region CompanyTradeSummary

        public override Color CompanyTradeSummary_Spliter_BackColor
        {
            // The splitter background and the bar chart background, foreground and horizontal line
            // colors each use their own field. Changing the chart background does not change the
            // line or text colors.
            get
            {
                return companyTradeSummarySpliterBackColor;
            }
            set
            {
                companyTradeSummarySpliterBackColor = value;
            }
        }

        public override Color CompanyTradeSummary_BarChart_BackColor
        {
            get
            {
                return companyTradeSummaryBarChartBackColor;
            }
            set
            {
                companyTradeSummaryBarChartBackColor = value;
            }
        }

        public override Color CompanyTradeSummary_BarChart_ForeColor
        {
            get
            {
                return companyTradeSummaryBarChartForeColor;
            }
            set
            {
                companyTradeSummaryBarChartForeColor = value;
            }
        }

        public override Color CompanyTradeSummary_BarChart_HLinesColor
        {
            get
            {
                return companyTradeSummaryBarChartHLinesColor;
            }
            set
            {
                companyTradeSummaryBarChartHLinesColor = value;
            }
        }

        /// <summary>
        /// The total, buy and sell bar colors are three independent fields. Nothing here keeps buy
        /// and sell distinct, so two bar kinds can end up with the same color.
        /// </summary>
        public override Color CompanyTradeSummary_Bars_Total_Color
        {
            get
            {
                return companyTradeSummaryBarsTotalColor;
            }
            set
            {
                companyTradeSummaryBarsTotalColor = value;
            }
        }

        public override Color CompanyTradeSummary_Bars_Buy_Color
        {
            get
            {
                return companyTradeSummaryBarsBuyColor;
            }
            set
            {
                companyTradeSummaryBarsBuyColor = value;
            }
        }

        public override Color CompanyTradeSummary_Bars_Sell_Color
        {
            get
            {
                return companyTradeSummaryBarsSellColor;
            }
            set
            {
                companyTradeSummaryBarsSellColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Chart

        public override Color Chart_Legend_FontColor1
        {
            // The first and second legend font colors are separate fields with no fallback. If the
            // second color is never assigned, it keeps whatever value the field already held.
            get
            {
                return chartLegendFontColor1;
            }
            set
            {
                chartLegendFontColor1 = value;
            }
        }

        public override Color Chart_Legend_FontColor2
        {
            get
            {
                return chartLegendFontColor2;
            }
            set
            {
                chartLegendFontColor2 = value;
            }
        }

        /// <summary>
        /// The series line color and the series background color are independent, so a line drawn
        /// on its own background depends on both values assigned here.
        /// </summary>
        public override Color Chart_Series_LineColor
        {
            get
            {
                return chartSeriesLineColor;
            }
            set
            {
                chartSeriesLineColor = value;
            }
        }

        public override Color Chart_Series_BackColor
        {
            get
            {
                return chartSeriesBackColor;
            }
            set
            {
                chartSeriesBackColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Others

        public override Color Others_Filter_BackColor
        {
            // The filter background color has its own field, separate from the loading data
            // colors.
            get
            {
                return othersFilterBackColor;
            }
            set
            {
                othersFilterBackColor = value;
            }
        }

        /// <summary>
        /// The loading data background and text colors are separate fields with no contrast check
        /// between them.
        /// </summary>
        public override Color Others_LoadingData_BackColor
        {
            get
            {
                return othersLoadingDataBackColor;
            }
            set
            {
                othersLoadingDataBackColor = value;
            }
        }

        public override Color Others_LoadingData_TextColor
        {
            get
            {
                return othersLoadingDataTextColor;
            }
            set
            {
                othersLoadingDataTextColor = value;
            }
        }

        /// <summary>
        /// The loader color is read and written like every other Color property: it is stored by
        /// value and returned unchanged.
        /// </summary>
        public override Color Others_AjaxLoaderColor
        {
            get
            {
                return othersAjaxLoaderColor;
            }
            set
            {
                othersAjaxLoaderColor = value;
            }
        }

        #endregion

        // ##############################################

        #region Logo

        public override Image TickerChartLogo
        {
            // The two logo images are separate references. Assigning one never replaces the other,
            // and each getter returns its stored instance with no fallback to the other logo.
            get
            {
                return tickerChartLogo;
            }
            set
            {
                tickerChartLogo = value;
            }
        }

        public override Image SeldaBex_TickerChartLogo
        {
            get
            {
                return seldaBexTickerChartLogo;
            }
            set
            {
                seldaBexTickerChartLogo = value;
            }
        }

        #endregion

        // ##############################################

    }
    
}
