/*
 * Supplies the dark theme's colours and images for market depth levels and bars, the detailed
 * quote screen and chart, range bars, notes, company trades, market alarms, strategy watch, market
 * movers, trade summary bars, charts, index analysis and pre-open screens by overriding properties
 * of cls_Theme. Every property here is a plain pass-through: its getter returns one backing field
 * and its setter overwrites that same field, with no validation, conversion, change notification
 * or other side effect. Because the members are overrides, code holding a cls_Theme reference to a
 * dark theme instance reads and writes these fields through virtual dispatch. Each property has a
 * field of its own, so no two properties share state and calls may come in any order.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// Back colour for bid depth level 10. Each depth level has a separate field, so changing
        /// this one leaves level 11 and every ask level as they were. Color is a value type, so the
        /// setter keeps its own copy, and later assignments to the caller's variable do not reach
        /// the theme.
        /// </summary>
        public override Color MarketDepth_Bid_Level_10_BackColor
        {
            get
            {
                // Returns whatever was last stored; nothing here fills in a fallback colour when
                // none has been assigned.
                return marketDepthBidLevel10BackColor;
            }
            set
            {
                // Any Color is accepted as is, including transparent or empty values, since the
                // setter does no checks.
                marketDepthBidLevel10BackColor = value;
            }
        }

        /// <summary>
        /// Back colour for bid depth level 11. Adding a further level takes both an override like
        /// this and a virtual or abstract member of the same name in cls_Theme, because override
        /// does not compile without one.
        /// </summary>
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
        /// Ask depth levels 1 to 11 follow with the same pattern, one field per level. Nothing in
        /// this class maps a level number to a property, so a renderer that picks a colour by level
        /// must choose the matching property itself.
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
        /// Ask level 2; separate from level 1 and level 3, so a gradient across levels exists only
        /// if each level is set one by one.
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

        /// <summary>
        /// Ask level 5, stored and returned unchanged like the levels around it.
        /// </summary>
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

        /// <summary>
        /// Ask level 8; writing it affects only readers of this property on this theme instance.
        /// </summary>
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

        /// <summary>
        /// Ask level 11 is the last ask level with a property here, matching the highest bid level
        /// above.
        /// </summary>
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
        /// Bid bar back colour, kept apart from all per-level bid colours, so setting the bar
        /// leaves the level colours unchanged and the reverse also holds.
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
        /// Ask bar back colour, the ask counterpart of the bid bar colour and equally independent
        /// of the ask level colours.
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

        /// <summary>
        /// Image properties keep the reference they are given rather than a copy, because Image is
        /// a reference type. The theme and the caller then share one object, so disposing it
        /// elsewhere leaves this property returning a disposed image. Null is stored as is and
        /// handed back to every later reader.
        /// </summary>
        public override Image DetailedQuote_ShowAllFields
        {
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
        /// Same reference handling as the show-all-fields image; the two images are held in
        /// separate fields.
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
        /// Back colour of the detailed quote screen. The label font, value font, underline and
        /// header font colours that follow each have their own field, so none of them is derived
        /// from this one.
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

        /// <summary>
        /// Label text colour, kept apart from the value text colour so that labels and values can
        /// differ.
        /// </summary>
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
        /// Value text colour; setting it leaves the label colour as it was.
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

        /// <summary>
        /// Underline colour, independent of both font colours.
        /// </summary>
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

        /// <summary>
        /// Header font colour of the detailed quote screen, separate from the About screen header
        /// colour further down.
        /// </summary>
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

        /// <summary>
        /// Frame colour of the detailed quote chart, held apart from the chart back colour near the
        /// end of this group.
        /// </summary>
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

        /// <summary>
        /// Line colour for the formula drawn on the detailed quote chart, independent of the red
        /// and green back colours below.
        /// </summary>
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
        /// First of a red pair; colours 1 and 2 are two fields, so writing one never changes the
        /// other.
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

        /// <summary>
        /// Second red colour, stored and returned on its own.
        /// </summary>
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
        /// First of the green pair, mirroring the red pair with its own two fields.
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

        /// <summary>
        /// Second green colour; like the other three formula back colours it has no link to the
        /// line colour.
        /// </summary>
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
        /// The price, high and low lines each have three colours (border, text and text back),
        /// which makes nine separate fields. Each is read and written on its own.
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

        /// <summary>
        /// Text colour of the price line label.
        /// </summary>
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
        /// Back colour behind the price line label text.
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
        /// High line border colour, the first of the high line's three fields.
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

        /// <summary>
        /// High line text colour.
        /// </summary>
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

        /// <summary>
        /// High line text back colour.
        /// </summary>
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
        /// Low line border colour, the first of the low line's three fields.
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

        /// <summary>
        /// Low line text colour.
        /// </summary>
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

        /// <summary>
        /// Low line text back colour, the last of the nine line colours.
        /// </summary>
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
        /// Chart back colour of the detailed quote chart, separate from the screen back colour, so
        /// the chart and the screen around it can differ.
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

        /// <summary>
        /// Up colour of the current range bar; the up, down and border colours are three
        /// independent fields.
        /// </summary>
        public override Color CurrentRangeBar_UpColor
        {
            get
            {
                return currentRangeBarUpColor;
            }
            set
            {
                currentRangeBarUpColor = value;
            }
        }

        /// <summary>
        /// Down colour of the current range bar.
        /// </summary>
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

        /// <summary>
        /// Border colour of the current range bar, independent of the up and down colours.
        /// </summary>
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

        /// <summary>
        /// Closed-balloon image of the range bar, held by reference like the other images.
        /// </summary>
        public override Image RangeBar_CloseBalloonImage
        {
            get
            {
                return rangeBarCloseBalloonImage;
            }
            set
            {
                rangeBarCloseBalloonImage = value;
            }
        }

        /// <summary>
        /// Open-balloon image; nothing here switches between it and the closed image, so that
        /// choice lies with the reader.
        /// </summary>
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

        /// <summary>
        /// Note icon, stored by reference; assigning null makes readers receive null.
        /// </summary>
        public override Image NoteIcon
        {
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
        /// Fore colour for adding a note, paired with the back colour below through separate
        /// fields.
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

        /// <summary>
        /// Back colour for adding a note.
        /// </summary>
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

        /// <summary>
        /// Selected and unselected filter images are two fields. Showing the one that fits the
        /// filter's state is up to the reader, since neither setter touches the other.
        /// </summary>
        public override Image CompanyTrades_Filter_Selected
        {
            get
            {
                return companyTradesFilterSelected;
            }
            set
            {
                companyTradesFilterSelected = value;
            }
        }

        /// <summary>
        /// Unselected filter image, with the same shared-reference handling as the selected one.
        /// </summary>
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
        /// Calender image for company trades, returned exactly as stored.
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
        /// Back colour for special trades, with the font colour kept in its own field below.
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

        /// <summary>
        /// Font colour for special trades.
        /// </summary>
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

        /// <summary>
        /// Image for the historical liquidity chart series, held by reference.
        /// </summary>
        public override Image HistoricalLiquidity_ChartSeriesImage
        {
            get
            {
                return historicalLiquidityChartSeriesImage;
            }
            set
            {
                historicalLiquidityChartSeriesImage = value;
            }
        }

        /// <summary>
        /// Market alarm action colours follow, one field per action code, 22 in all. The property
        /// names are kept as they stand, and each maps to exactly one field.
        /// </summary>
        public override Color MarketAlarms_Actions_FCB_Color
        {
            get
            {
                return marketAlarmsActionsFcbColor;
            }
            set
            {
                marketAlarmsActionsFcbColor = value;
            }
        }

        /// <summary>
        /// FCN colour, held apart from the FCB colour.
        /// </summary>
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

        /// <summary>
        /// AG colour.
        /// </summary>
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

        /// <summary>
        /// Max and Min colours have separate fields; the DMax and UMin colours further on are also
        /// distinct fields.
        /// </summary>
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
        /// DMax colour, independent of the Max colour.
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

        /// <summary>
        /// UMin colour, independent of the Min colour.
        /// </summary>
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
        /// The Lo colours for 2Y, 1Y, 6M, 3M, 1M and 1W are six separate fields, so each period can
        /// be coloured on its own.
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

        /// <summary>
        /// Lo1W is the last of the period-suffixed Lo colours.
        /// </summary>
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
        /// These hi properties are spelled with a lower-case hi while their fields use Hi. C# names
        /// are case-sensitive, so callers must use the property's spelling exactly.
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

        /// <summary>
        /// hi1Y colour, one of the six period-suffixed hi colours.
        /// </summary>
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

        /// <summary>
        /// hi1W is the last of the period-suffixed hi colours.
        /// </summary>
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
        /// The plain hi colour and the plain lo colour below are separate from every
        /// period-suffixed colour, so setting hi leaves hi1W and the others unchanged.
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

        /// <summary>
        /// Plain lo colour.
        /// </summary>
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
        /// ST colour, the last market alarm action colour.
        /// </summary>
        public override Color MarketAlarms_Actions_ST_Color
        {
            get
            {
                return marketAlarmsActionsStColor;
            }
            set
            {
                marketAlarmsActionsStColor = value;
            }
        }

        /// <summary>
        /// The edit image and its hover image are separate fields, so swapping them on hover is up
        /// to the reader.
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

        /// <summary>
        /// Edit hover image.
        /// </summary>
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
        /// Delete image of the market alarm actions.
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

        /// <summary>
        /// Green and red action images, each stored by reference in its own field.
        /// </summary>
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

        /// <summary>
        /// Red action image.
        /// </summary>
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

        /// <summary>
        /// Enter and exit colours of strategy watch actions, each with its own field.
        /// </summary>
        public override Color StrategyWatch_Action_Enter_Color
        {
            get
            {
                return strategyWatchActionEnterColor;
            }
            set
            {
                strategyWatchActionEnterColor = value;
            }
        }

        /// <summary>
        /// Exit colour.
        /// </summary>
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
        /// Strategy watch has one status image per status (not confirmed, confirmed and cancelled),
        /// each set and read on its own.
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

        /// <summary>
        /// Confirmed status image.
        /// </summary>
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

        /// <summary>
        /// Cancelled status image.
        /// </summary>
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
        /// Eye image for the not-read action state, held by reference.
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

        /// <summary>
        /// Movers image of market movers, independent of the level image below.
        /// </summary>
        public override Image MarketMovers_Movers_Image
        {
            get
            {
                return marketMoversMoversImage;
            }
            set
            {
                marketMoversMoversImage = value;
            }
        }

        /// <summary>
        /// Level image of market movers.
        /// </summary>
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

        /// <summary>
        /// Splitter back colour of the company trade summary, apart from the bar chart colours
        /// below.
        /// </summary>
        public override Color CompanyTradeSummary_Spliter_BackColor
        {
            get
            {
                return companyTradeSummarySpliterBackColor;
            }
            set
            {
                companyTradeSummarySpliterBackColor = value;
            }
        }

        /// <summary>
        /// Bar chart back colour; the fore colour and the horizontal line colour each have their
        /// own field.
        /// </summary>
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

        /// <summary>
        /// Bar chart fore colour.
        /// </summary>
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

        /// <summary>
        /// Colour of the bar chart's horizontal lines.
        /// </summary>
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
        /// Total, buy and sell bars each take a separate colour, so changing one bar colour leaves
        /// the other two unchanged.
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

        /// <summary>
        /// Buy bar colour.
        /// </summary>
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

        /// <summary>
        /// Sell bar colour.
        /// </summary>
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

        /// <summary>
        /// Legend font colours 1 and 2 are two fields with no link between them.
        /// </summary>
        public override Color Chart_Legend_FontColor1
        {
            get
            {
                return chartLegendFontColor1;
            }
            set
            {
                chartLegendFontColor1 = value;
            }
        }

        /// <summary>
        /// Second legend font colour.
        /// </summary>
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
        /// Line and back colours of a chart series, each held in its own field.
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

        /// <summary>
        /// Series back colour.
        /// </summary>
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

        /// <summary>
        /// Filter back colour in the Others group.
        /// </summary>
        public override Color Others_Filter_BackColor
        {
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
        /// Loading-data back and text colours are separate, so a change to one does not keep the
        /// two in contrast.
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

        /// <summary>
        /// Loading-data text colour.
        /// </summary>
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
        /// Colour of the loader indicator, returned as stored.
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

        /// <summary>
        /// TickerChartLogo and SeldaBex_TickerChartLogo are two distinct fields, so setting one
        /// logo never changes the other.
        /// </summary>
        public override Image TickerChartLogo
        {
            get
            {
                return tickerChartLogo;
            }
            set
            {
                tickerChartLogo = value;
            }
        }

        /// <summary>
        /// Second logo image, stored by reference like the first.
        /// </summary>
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

        /// <summary>
        /// About screen header font colour, separate from the detailed quote header font colour.
        /// </summary>
        public override Color About_Header_FontColor
        {
            get
            {
                return aboutHeaderFontColor;
            }
            set
            {
                aboutHeaderFontColor = value;
            }
        }

        /// <summary>
        /// Large and small index analysis images are separate references; nothing here scales one
        /// from the other.
        /// </summary>
        public override Image IndexAnalysis_LargeImage
        {
            get
            {
                return indexAnalysisLargeImage;
            }
            set
            {
                indexAnalysisLargeImage = value;
            }
        }

        /// <summary>
        /// Small index analysis image.
        /// </summary>
        public override Image IndexAnalysis_SmallImage
        {
            get
            {
                return indexAnalysisSmallImage;
            }
            set
            {
                indexAnalysisSmallImage = value;
            }
        }

        /// <summary>
        /// IndexInfo_BackColor and IndexAnalysis_BackColor below are different fields, so each of
        /// the two back colours must be set on its own.
        /// </summary>
        public override Color IndexInfo_BackColor
        {
            get
            {
                return indexInfoBackColor;
            }
            set
            {
                indexInfoBackColor = value;
            }
        }

        /// <summary>
        /// Cursor colour on the index analysis chart.
        /// </summary>
        public override Color IndexAnalysis_Chart_Cursor_Color
        {
            get
            {
                return indexAnalysisChartCursorColor;
            }
            set
            {
                indexAnalysisChartCursorColor = value;
            }
        }

        /// <summary>
        /// Index analysis back colour.
        /// </summary>
        public override Color IndexAnalysis_BackColor
        {
            get
            {
                return indexAnalysisBackColor;
            }
            set
            {
                indexAnalysisBackColor = value;
            }
        }

        /// <summary>
        /// Font colours 1 and 2 for index analysis, kept in two fields.
        /// </summary>
        public override Color IndexAnalysis_FontColor1
        {
            get
            {
                return indexAnalysisFontColor1;
            }
            set
            {
                indexAnalysisFontColor1 = value;
            }
        }

        /// <summary>
        /// Second index analysis font colour.
        /// </summary>
        public override Color IndexAnalysis_FontColor2
        {
            get
            {
                return indexAnalysisFontColor2;
            }
            set
            {
                indexAnalysisFontColor2 = value;
            }
        }

        /// <summary>
        /// Alert colour for index analysis, independent of both font colours.
        /// </summary>
        public override Color IndexAnalysis_AlertColor
        {
            get
            {
                return indexAnalysisAlertColor;
            }
            set
            {
                indexAnalysisAlertColor = value;
            }
        }

        /// <summary>
        /// Large and small pre-open images, each held by reference in its own field, so the caller
        /// and the theme share the same Image objects.
        /// </summary>
        public override Image Market_PreOpen_LargeImage
        {
            get
            {
                return marketPreOpenLargeImage;
            }
            set
            {
                marketPreOpenLargeImage = value;
            }
        }

        /// <summary>
        /// Small pre-open image, the last member of this class; it is set and read like the others.
        /// </summary>
        public override Image Market_PreOpen_SmallImage
        {
            get
            {
                return marketPreOpenSmallImage;
            }
            set
            {
                marketPreOpenSmallImage = value;
            }
        }
    }
}
