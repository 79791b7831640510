/*
 * Collects a list of tag strings describing the current state of a ChartScreen: market depth,
 * Y-axis scale, price style, interval, the indicators in every chart area and the technical
 * drawings on the chart. The constructor fills fixed lookup lists and dictionaries keyed by
 * runtime type name. Every read of ChartPredefinedTags starts a fresh list and runs the collectors
 * in a fixed order, so the tags come out in that order. Each collector appends a tag only if the
 * list does not already hold it, so the first occurrence keeps its position. Most tag texts pass
 * through GetFormattedTagText, which normalizes a translated label with string and
 * regular-expression replacements before it is stored.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using TickerChartLive.Services.TextTranslation;
using Common;
using TickerChartLive;

using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;

using TickerChartLib;

using RalreVel.TickerDrawing;
using static RalreVel.TickerDrawing.HarmonicsDetector;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile;

using FML;

namespace TickerChartLive.Services.Community.PublishChart
{
    /// <summary>
    /// Holds the lookup tables for the lifetime of the instance and rebuilds the tag list on demand
    /// from the ChartScreen given at construction.
    /// </summary>
    public class PublishChartPredefinedTags
    {
        #region Variables

        /// <summary>
        /// Chart state is read from here on every rebuild, not cached, so tags always reflect the
        /// screen as it is when the property is read.
        /// </summary>
        private ChartScreen chartScreen;

        /// <summary>
        /// Accumulator shared by all collectors during one rebuild; it is replaced by a new list at
        /// the start of each GetChartPredefinedTags call.
        /// </summary>
        private List<string> predefinedTags;

        /// <summary>
        /// Formula type names (Type.Name, not full names) whose own type name is used as the tag
        /// instead of a translated label.
        /// </summary>
        private List<string> priceAndVolumeIndicatorTypes;
        /// <summary>
        /// Maps a formula type name to its already formatted short tag; filled by
        /// PrepareChartLiquidityIndicators.
        /// </summary>
        private Dictionary<string, string> liquidityIndicators;
        /// <summary>
        /// Formula type names that add the chart-pattern category tag and then continue to the
        /// display-name tag.
        /// </summary>
        private List<string> chartPatternIndicatorTypes;
        /// <summary>
        /// Formula type names that also get the custom-color tag; checked separately, so it can
        /// combine with the chart-pattern match.
        /// </summary>
        private List<string> customColorIndicatorTypes;

        /// <summary>
        /// Drawing type name to short tag; a drawing found here adds its short tag and, for all but
        /// one type name, the chart-patterns category tag.
        /// </summary>
        private Dictionary<string, string> chartPatternDrawings;
        /// <summary>
        /// Drawing type name to short tag; an empty value means the drawing gets the general
        /// channels category tag instead of a short tag of its own.
        /// </summary>
        private Dictionary<string, string> chartChannelDrawings;
        /// <summary>
        /// Same convention as chartChannelDrawings: an empty value selects the time-channel
        /// category tag.
        /// </summary>
        private Dictionary<string, string> chartTimeChannelDrawings;
        /// <summary>
        /// Same convention: an empty value selects the fan/arc/curve category tag rather than a
        /// specific one.
        /// </summary>
        private Dictionary<string, string> chartFanDrawings;
        /// <summary>
        /// Drawing type names that add a single channels category tag; tested after
        /// chartPatternDrawings, so a name in both is handled only as a chart pattern.
        /// </summary>
        private List<string> channelDrawingTypes;
        /// <summary>
        /// Drawing type names that add one shared detection tag; reached only if no earlier branch
        /// of SetDrawingPredefinedTag matched.
        /// </summary>
        private List<string> detectionDrawingTypes;
        /// <summary>
        /// Matched only after the four drawing dictionaries and the XABCD type check, so these
        /// names yield just the category tag.
        /// </summary>
        private List<string> timeChannelDrawingTypes;
        /// <summary>
        /// Matched late in the else-if chain; a name also present in chartFanDrawings is handled
        /// there instead.
        /// </summary>
        private List<string> fanArcCurveDrawingTypes;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the type-name lists inline, then the dictionaries through the Prepare methods; no
        /// chart state is read here, so an instance can be created before the chart is populated.
        /// </summary>
        public PublishChartPredefinedTags(
            ChartScreen chartScreen)
        {

            // price and volume
            priceAndVolumeIndicatorTypes = new List<string>
            {
                bv.ajj.tE1kD1vbB(1334791235 ^ 1334380077),
                bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082656980),
                bv.ajj.tE1kD1vbB(784771252 ^ 784705140),
                bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560271942),
                bv.ajj.tE1kD1vbB(-553394129 ^ -552515623),
                bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59844462),
                bv.ajj.tE1kD1vbB(-340941255 ^ -339775193),
                bv.ajj.tE1kD1vbB(1367462090 ^ 1368590228)
            };
            // chart pattern
            chartPatternIndicatorTypes = new List<string>()
            {
                bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739134293),
                bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811526584)
            };
            //custom color
            customColorIndicatorTypes = new List<string>()
            {
                bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138726747),
                bv.ajj.tE1kD1vbB(1384818230 ^ 1385174806)
            };
            // channels
            channelDrawingTypes = new List<string>
            {
                bv.ajj.tE1kD1vbB(-1658829411 ^ -1657080655),
                bv.ajj.tE1kD1vbB(1503303668 ^ 1501570716),
                bv.ajj.tE1kD1vbB(-1755728575 ^ -1757215527),
                bv.ajj.tE1kD1vbB(-1549677808 ^ -1547994406),
                bv.ajj.tE1kD1vbB(-92476199 ^ -93954359),
                bv.ajj.tE1kD1vbB(592191197 ^ 592882827),
                bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325817005),
                bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60374850)
            };

            // Type names for the detection branch; listed without a heading comment like the other
            // groups.
            detectionDrawingTypes = new List<string>()
            {
                bv.ajj.tE1kD1vbB(164329923 ^ 164743879),
                bv.ajj.tE1kD1vbB(1484074736 ^ 1483709910),
                bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289614193),
                bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816874452),
                bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508920613)
            };
            // time channels
            timeChannelDrawingTypes = new List<string>()
            {
                bv.ajj.tE1kD1vbB(102178807 ^ 101559387),
                bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1287974453),
                bv.ajj.tE1kD1vbB(849007752 ^ 847274128),
                bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816873710)
            };
            // fan/arc/curve
            fanArcCurveDrawingTypes = new List<string>()
            {
                bv.ajj.tE1kD1vbB(-640206263 ^ -640839999),
                bv.ajj.tE1kD1vbB(138115654 ^ 136433292)
            };

            // The Prepare methods below do not read chartScreen, so this assignment could sit
            // anywhere in the constructor; all five Prepare calls must finish before
            // ChartPredefinedTags is first read.
            this.chartScreen = chartScreen;

            // Dictionary.Add throws ArgumentException on a repeated key, so every key within each
            // of these dictionaries must be distinct, or construction fails.
            PrepareChartLiquidityIndicators();
            PrepareNeededChartPatterns();
            PrepareNeededChartChannels();
            PrepareNeededChartTimeChannels();
            PrepareNeededChartFans();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Not a cached value: each get reruns every collector and returns a new list, so callers
        /// that need a stable snapshot should keep the returned reference.
        /// </summary>
        public List<string> ChartPredefinedTags => GetChartPredefinedTags();

        #endregion

        #region Get Chart Predefined Tags

        /// <summary>
        /// Resets the shared accumulator, then lets each collector append to it; the call order
        /// fixes the tag order and decides which duplicate is kept.
        /// </summary>
        private List<string> GetChartPredefinedTags()
        {
            // A new list, not Clear, so a list returned by an earlier read is left unchanged by
            // this rebuild.
            this.predefinedTags = new List<string>();

            // Chart-level settings come first, then interval, then per-formula tags and finally
            // per-drawing tags.
            GetChartMarketDepthPredefinedTag();

            GetChartYAxisScalePredefinedTag();

            GetChartStockPredefinedTag();

            GetChartIntervalPredefinedTags();

            // Indicators precede drawings, so a tag produced by both (for example a shared
            // translated label) keeps its indicator position.
            GetChartIndicatorsPredefinedTags();

            GetChartDrawingsPredefinedTags();

            return predefinedTags;
        }

        /// <summary>
        /// Adds the market-depth tag only when the annotation is visible and the user is authorized
        /// for FeatureType.LimitOrderBook; if either check fails, nothing is added.
        /// </summary>
        private void GetChartMarketDepthPredefinedTag()
        {
            // Market Depth
            if (chartScreen.IsMarketDepthAnnotationShown && AuthorizationService.Instance.IsAuthorized(FeatureType.LimitOrderBook))
            {
                // Added without a Contains check; this is safe only because it is the first
                // collector to run on an empty list.
                predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1714229692 ^ 1714922676), 0)));
            }
        }

        /// <summary>
        /// Only the HeikenAshi and LineBreak price styles produce a tag; any other style adds
        /// nothing.
        /// </summary>
        private void GetChartStockPredefinedTag()
        {
            // stock
            var stockChartType = chartScreen.tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type;

            switch (stockChartType)
            {
                case StockRenderType.HeikenAshi:

                    // Passed through GetFormattedTagText before being stored.
                    predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(896650702 ^ 896645202), 75)));
                    break;
                case StockRenderType.LineBreak:

                    // Stored as returned by ArabizingFormText, without GetFormattedTagText, so its
                    // spelling can differ from the formatted tags.
                    predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-370388556 ^ -370400216), 99));
                    break;
            }
        }

        /// <summary>
        /// Only Logarithmic and Percentage scales add a tag; any other scale adds nothing.
        /// </summary>
        private void GetChartYAxisScalePredefinedTag()
        {
            // Y-Axis
            var yAxisScale = chartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale;

            switch (yAxisScale)
            {
                case ScaleType.Logarithmic:

                    // Stored unformatted, unlike the Percentage tag below.
                    predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1982731255 ^ -1982752363), 50));
                    break;

                case ScaleType.Percentage:

                    predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912997773), 51)));
                    break;
            }
        }

        /// <summary>
        /// Intervals below Hourly take the repeat-based path and add two tags; Hourly and above add
        /// at most one tag chosen by the interval itself.
        /// </summary>
        private void GetChartIntervalPredefinedTags()
        {
            // interval
            var interval = chartScreen.CompanyInterval;

            // Relies on EnumIntervals ordering, so every value declared before Hourly counts as
            // intraday here.
            if (interval < EnumIntervals.Hourly)
            {
                // Picks between two general tags by size: a repeat of 60 or less takes the first,
                // anything above 60 takes the second; for example a repeat of 120 takes the
                // second.
                if (chartScreen.CompanyIntervalRepeat <= 60)
                    predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(886195031 ^ 886190415), 53));
                else
                    predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1409005705 ^ -1409016745), 267));

                // Adds a second, specific tag for each listed repeat; a repeat of 15 gives the
                // first general tag plus the 15 tag, while 90 gives the second general tag plus
                // the default tag.
                switch (chartScreen.CompanyIntervalRepeat)
                {
                    case 1:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18983642), 95)));
                        break;

                    case 5:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096023584), 96)));
                        break;

                    case 10:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1253007126 ^ -1252983862), 97)));
                        break;

                    case 15:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1409005705 ^ -1409016745), 98)));
                        break;

                    case 20:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424750979), 212)));
                        break;

                    case 30:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288117019), 99)));
                        break;

                    case 45:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675622652), 214)));
                        break;

                    case 60:

                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98553065), 100)));
                        break;

                    // Any repeat not listed, including values above 60 and zero, falls here.
                    default:
                        predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1970562279 ^ 1970544505), 0)));
                        break;
                }


            }
            else
            {
                // Interval values at or above Hourly that are not listed below add no tag.
                switch (interval)
                {
                    case EnumIntervals.Hourly:
                        {
                            predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494337373), 267));
                        }
                        break;

                    case EnumIntervals.FourHourly:
                        {
                            predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1017330724 ^ 1017341700), 268));
                        }
                        break;

                    case EnumIntervals.Daily:
                        {
                            predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880095076), 269));
                        }
                        break;

                    case EnumIntervals.Weekly:
                        {
                            predefinedTags.Add(GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(102178807 ^ 102188247), 270)));
                        }
                        break;

                    case EnumIntervals.Monthly:
                        {
                            predefinedTags.Add(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536852433), 271));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Walks every formula area and turns each formula, except the one skipped below, into tags
        /// through SetIndicatorPredefinedTag.
        /// </summary>
        private void GetChartIndicatorsPredefinedTags()
        {
            for (int a = 0; a < chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas.Count; a++)
            {
                FormulaArea area = chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas[a];

                // The bound is area.Packages.Count while the element comes from area.Formulas, so
                // the two collections are indexed in step.
                for (int index = 0; index < area.Packages.Count; index++)
                {
                    // skip the first formula of the main area
                    if (!(area.IsMain && index == 0))
                    {
                        // Each formula is classified by its runtime type and names; the area it
                        // came from plays no further part.
                        FormulaBase formulaBase = area.Formulas[index];

                        SetIndicatorPredefinedTag(formulaBase);
                    }
                }
            }
        }

        /// <summary>
        /// Maps each formula type name to a formatted short tag; SetIndicatorPredefinedTag adds
        /// both a shared category tag and this value when the type name matches.
        /// </summary>
        private void PrepareChartLiquidityIndicators()
        {
            // Each call builds a new dictionary; the constructor calls it once.
            liquidityIndicators = new Dictionary<string, string>();

            liquidityIndicators.Add(bv.ajj.tE1kD1vbB(784771252 ^ 786177410), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575670072), 56)));

            liquidityIndicators.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263694509), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457585116), 57)));

            liquidityIndicators.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60468556), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(473488126 ^ 473475302), 58)));

            liquidityIndicators.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955949625), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1522168350 ^ -1522139142), 59)));

            liquidityIndicators.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836475725), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1017330724 ^ 1017335356), 60)));

            liquidityIndicators.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369695718), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(896650702 ^ 896647126), 61)));
        }

        /// <summary>
        /// Classifies one formula by a first-match chain; MA, EMA, price-and-volume, custom-name
        /// and liquidity matches return early, while chart-pattern matches and unmatched formulas
        /// go on to the custom-color check and the display-name tag.
        /// </summary>
        private void SetIndicatorPredefinedTag(TickerChartLib.FormulaBase formulaBase)
        {
            // Matching uses the exact runtime type and its simple name, so a subclass of FML.MA is
            // not treated as MA, and classes with the same Name in different namespaces are not
            // told apart.
            var type = formulaBase.GetType();
            var typeName = type.Name;

            // moving average
            if (type == typeof(FML.MA))
            {
                // The same formatted tag for every MA instance, so several moving averages on the
                // chart add it only once.
                var simpleMA = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-340941255 ^ -340919015), 152));
                // List.Contains is a linear ordinal search, so de-duplication costs grow with the
                // list size; the order of first insertion is kept.
                if (!predefinedTags.Contains(simpleMA))
                {
                    predefinedTags.Add(simpleMA);
                }
                return;
            }
            else if (type == typeof(FML.EMA))
            {
                // As with MA, the check is exact, so only FML.EMA itself matches.
                var expMA = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072501120), 159));
                if (!predefinedTags.Contains(expMA))
                {
                    predefinedTags.Add(expMA);
                }
                return;
            }
            // price and volume
            else if (priceAndVolumeIndicatorTypes.Contains(typeName))
            {
                // The raw type name is the tag here; no translation or formatting is applied.
                if (!predefinedTags.Contains(typeName))
                {
                    // One listed type name is redirected: the tag it adds is a different string,
                    // guarded by its own Contains check, instead of its type name.
                    if (typeName == bv.ajj.tE1kD1vbB(1390301532 ^ 1388634518))
                    {
                        if (!predefinedTags.Contains(bv.ajj.tE1kD1vbB(1367462090 ^ 1368576130)))
                        {
                            predefinedTags.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002502813));
                        }
                    }
                    else
                    {
                        predefinedTags.Add(typeName);
                    }
                }
                return;
            }
            // custom indicator / formula
            else if (formulaBase.Name.StartsWith(bv.ajj.tE1kD1vbB(~1006863667 ^ -1006891150)))
            {
                // A formula whose Name has the checked prefix gets a category tag plus its own
                // legend name, and returns before the display-name tag.
                var customColor = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18973666), 48));
                if (!predefinedTags.Contains(customColor))
                {
                    predefinedTags.Add(customColor);
                }

                // A null LegendName would throw a NullReferenceException inside
                // GetFormattedTagText, since that method calls Replace on its argument.
                var legendName = GetFormattedTagText(formulaBase.LegendName);
                if (!predefinedTags.Contains(legendName))
                {
                    predefinedTags.Add(legendName);
                }
                return;
            }
            // liquidity indicators
            else if (liquidityIndicators.ContainsKey(typeName))
            {
                // The category tag is stored unformatted, while the short name from the dictionary
                // was formatted when the dictionary was built.
                var technicalIndicators = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373574303), 62);

                var shortName = liquidityIndicators[typeName];

                if (!predefinedTags.Contains(technicalIndicators))
                {
                    predefinedTags.Add(technicalIndicators);
                }
                if (!predefinedTags.Contains(shortName))
                {
                    predefinedTags.Add(shortName);
                }
                return;
            }
            // ChartPattern
            else if (chartPatternIndicatorTypes.Contains(typeName))
            {
                // No return follows, so a chart-pattern formula still reaches the custom-color
                // check and the display-name tag.
                var chartPattern = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1522168350 ^ -1522139142), 55));
                if (!predefinedTags.Contains(chartPattern))
                {
                    predefinedTags.Add(chartPattern);
                }
            }
            // custom color
            if (customColorIndicatorTypes.Contains(typeName))
            {
                // A separate if, not part of the chain above, so it runs for chart-pattern matches
                // and for formulas that matched nothing earlier.
                var customColor = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211356891), 300));
                if (!predefinedTags.Contains(customColor))
                {
                    predefinedTags.Add(customColor);
                }
            }
            // other indicators
            var displayName = GetFormattedTagText(formulaBase.DisplayName);
            // Reached by every formula that did not return above; a null DisplayName would throw
            // in GetFormattedTagText.
            if (!predefinedTags.Contains(displayName))
            {
                predefinedTags.Add(displayName);
            }
        }

        /// <summary>
        /// Keys are drawing type names and values are short tags; the value for one key is stored
        /// without GetFormattedTagText.
        /// </summary>
        private void PrepareNeededChartPatterns()
        {
            chartPatternDrawings = new Dictionary<string, string>();

            unchecked
            {
                chartPatternDrawings.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995974853), GetFormattedTagText(
                    TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739541041), 30)));
            }

            chartPatternDrawings.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1970197221), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1391946383 ^ -1391925399), 54));

            unchecked
            {
                chartPatternDrawings.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -209969619), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675614306), 33)));
            }

            chartPatternDrawings.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335228957), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(80464608 ^ 80458078), 34)));

            chartPatternDrawings.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -640840507), GetFormattedTagText(
                 TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373574303), 73)));

            chartPatternDrawings.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657081055), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(769030715 ^ 769001507), 72)));
        }

        /// <summary>
        /// Two keys map to string.Empty, so those drawings fall back to the general channel
        /// category tag in SetDrawingPredefinedTag.
        /// </summary>
        private void PrepareNeededChartChannels()
        {
            chartChannelDrawings = new Dictionary<string, string>();

            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68278400), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(757968624 ^ 757978446), 71)));

            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264625270), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473247652), 69)));

            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696425970), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373572409), 70)));

            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289615179), GetFormattedTagText(
            TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753107389), 68)));

            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118758888), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-655458288 ^ -655426642), 73)));

            // An empty value means this drawing gets no tag of its own; only the category tag can
            // be added for it.
            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1679843210), string.Empty);

            chartChannelDrawings.Add(bv.ajj.tE1kD1vbB(164329923 ^ 164744729), string.Empty);
        }

        /// <summary>
        /// One key maps to string.Empty and uses the time-channel category tag; the other four
        /// carry formatted short tags.
        /// </summary>
        private void PrepareNeededChartTimeChannels()
        {
            chartTimeChannelDrawings = new Dictionary<string, string>();

            chartTimeChannelDrawings.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199760296), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2107136034 ^ 2107122588), 63)));

            chartTimeChannelDrawings.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388636488), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17770488), 121)));

            chartTimeChannelDrawings.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102750253), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768084300), 67)));

            chartTimeChannelDrawings.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764305494), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1624486835 ^ -1624492045), 66)));

            // Empty value: the time-channel branch adds the category tag for it, subject to the
            // InitMethod test there.
            chartTimeChannelDrawings.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2105729158), string.Empty);
        }

        /// <summary>
        /// The first four keys get their own short tags; the last five map to string.Empty and
        /// share the fan/arc/curve category tag.
        /// </summary>
        private void PrepareNeededChartFans()
        {
            chartFanDrawings = new Dictionary<string, string>();

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596694022), GetFormattedTagText(
            TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1624486835 ^ -1624492045), 81)));

            unchecked
            {
                chartFanDrawings.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573327247), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-(-169260964) ^ 169266202), 82)));
            }

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -94216178), GetFormattedTagText(
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(769030715 ^ 768999813), 83)));

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388636260), GetFormattedTagText(
            TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102802990), 84)));

            // Empty values from here to the end of the method route these drawing types to the
            // category tag only.
            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1483708326), string.Empty);

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764305756), string.Empty);

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001894771), string.Empty);

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1679839736), string.Empty);

            chartFanDrawings.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065361136), string.Empty);
        }

        /// <summary>
        /// Each object on the drawing layer is classified independently; the enumeration order
        /// decides the tag order within the drawing tags.
        /// </summary>
        private void GetChartDrawingsPredefinedTags()
        {
            // Enumerated with foreach, so the collection must not change while tags are being
            // built.
            foreach (BaseObject baseObject in chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
            {
                SetDrawingPredefinedTag(baseObject);
            }
        }

        /// <summary>
        /// A single else-if chain on the runtime type: the first matching table or type decides the
        /// tags, so a type name present in two tables is handled only by the earlier one; types
        /// that match nothing add no tag.
        /// </summary>
        private void SetDrawingPredefinedTag(BaseObject baseObject)
        {
            // Exact Type comparisons below (XABCD, ABeqCD, VolumeProfile) do not match subclasses;
            // the table checks use only Type.Name.
            var type = baseObject.GetType();
            var typeName = type.Name;

            // chart patterns
            if (chartPatternDrawings.ContainsKey(typeName))
            {
                // The category tag is added for every matching chart-pattern type except the one
                // excluded by name in the condition below.
                var chartPatterns = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1755728575 ^ -1755721985), 29));
                // The excluded type name still adds its short name below, so it contributes only
                // its own tag.
                if (!predefinedTags.Contains(chartPatterns)
                    && typeName != bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325818013))
                {
                    predefinedTags.Add(chartPatterns);
                }

                // Added without an empty check, unlike the channel and fan branches.
                var shortName = chartPatternDrawings[typeName];
                if (!predefinedTags.Contains(shortName))
                {
                    predefinedTags.Add(shortName);
                }
            }
            // channels
            else if (channelDrawingTypes.Contains(typeName))
            {
                // Only the category tag is added; these type names carry no short name.
                var channels = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279987967), 49));
                if (!predefinedTags.Contains(channels))
                {
                    predefinedTags.Add(channels);
                }
            }
            // channels
            else if (chartChannelDrawings.ContainsKey(typeName))
            {
                // Built for every matching drawing but added only when shortName is empty and the
                // type is not the excluded name.
                var channels = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169264572), 50));

                var shortName = chartChannelDrawings[typeName];

                // For one specific type name the drawing's InitMethod adds an extra tag: one of
                // two recognized values selects a tag, and any other value leaves the name empty
                // so nothing is added.
                if (typeName == bv.ajj.tE1kD1vbB(2086189940 ^ 2084703454))
                {
                    // InitMethod is compared with == on strings, so the match is exact, ordinal
                    // and case-sensitive.
                    var fibInitMethod = baseObject.InitMethod;

                    string fibonacciMethodName = string.Empty;

                    if (fibInitMethod == bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638250892))
                    {
                        fibonacciMethodName = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(2107136034 ^ 2107138682), 75));
                    }
                    else if (fibInitMethod == bv.ajj.tE1kD1vbB(1384818230 ^ 1385718528))
                    {
                        fibonacciMethodName = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24443674), 74));
                    }

                    // The empty check stops an empty string from being added as a tag when
                    // InitMethod matched neither value.
                    if (!predefinedTags.Contains(fibonacciMethodName) && !String.IsNullOrEmpty(fibonacciMethodName))
                    {
                        predefinedTags.Add(fibonacciMethodName);
                    }
                }

                // Example: a drawing whose dictionary value is string.Empty and whose type is not
                // the excluded name adds the category tag; one with a non-empty value skips it and
                // adds its short name below.
                if (!predefinedTags.Contains(channels) && String.IsNullOrEmpty(shortName) && typeName != bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 331301850))
                {
                    predefinedTags.Add(channels);
                }

                // Complements the condition above, so a channel drawing adds either the category
                // tag or its short tag; the excluded type with an empty value adds neither.
                if (!predefinedTags.Contains(shortName) && !String.IsNullOrEmpty(shortName))
                {
                    predefinedTags.Add(shortName);
                }
            }
            // time channels
            else if (chartTimeChannelDrawings.ContainsKey(typeName))
            {
                // Unlike the channel branch, InitMethod is read for every matching drawing here,
                // because the category test below depends on it.
                var channels = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1484074736 ^ 1484086504), 51));

                var shortName = chartTimeChannelDrawings[typeName];

                var fibInitMethod = baseObject.InitMethod;

                // Only one type name can add the extra method tag, and only for one InitMethod
                // value.
                if (typeName == bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898515847))
                {
                    string fibonacciMethodName = string.Empty;

                    if (fibInitMethod == bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997273589))
                    {
                        fibonacciMethodName = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(138115654 ^ 138084856), 67));
                    }

                    if (!predefinedTags.Contains(fibonacciMethodName) && !String.IsNullOrEmpty(fibonacciMethodName))
                    {
                        predefinedTags.Add(fibonacciMethodName);
                    }
                }

                // The category tag is suppressed when InitMethod equals the checked value, even if
                // shortName is empty.
                if (!predefinedTags.Contains(channels) && String.IsNullOrEmpty(shortName) && fibInitMethod != bv.ajj.tE1kD1vbB(592191197 ^ 593419015))
                {
                    predefinedTags.Add(channels);
                }

                if (!predefinedTags.Contains(shortName) && !String.IsNullOrEmpty(shortName))
                {
                    predefinedTags.Add(shortName);
                }

            }
            // fan/arc/curve
            else if (chartFanDrawings.ContainsKey(typeName))
            {
                // Category tag for fan drawings whose dictionary value is empty; a drawing with a
                // short name adds only that short name.
                var fanArcCurve = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 562024596), 52));

                var shortName = chartFanDrawings[typeName];

                // At most one of the two tags is added per drawing, chosen by whether shortName is
                // empty.
                if (!predefinedTags.Contains(fanArcCurve) && String.IsNullOrEmpty(shortName))
                {
                    predefinedTags.Add(fanArcCurve);
                }

                if (!predefinedTags.Contains(shortName) && !String.IsNullOrEmpty(shortName))
                {
                    predefinedTags.Add(shortName);
                }
            }
            // drawing patterns
            else if (type == typeof(XABCDDetectionObject))
            {
                // Every XABCD detection adds this tag, then either a per-match tag or the options
                // tag.
                var xabcdXabcdDetection = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1253007126 ^ -1252983862), 263));
                if (!predefinedTags.Contains(xabcdXabcdDetection))
                {
                    predefinedTags.Add(xabcdXabcdDetection);
                }

                // specific harmonic matching pattern
                Harmonic harmonic = ((XABCDDetectionObject)baseObject).Harmonic;

                // A null Harmonic selects the options tag; otherwise the match tag is built from
                // the harmonic's type and match name.
                if (harmonic != null)
                {
                    // The match tag is built from live object data rather than a translated label,
                    // then formatted like the others.
                    string harmonicMatchName = String.Format(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266287492), harmonic.HarmonicType, harmonic.MatchName);

                    var matchName = GetFormattedTagText(harmonicMatchName);
                    if (!predefinedTags.Contains(matchName))
                    {
                        predefinedTags.Add(matchName);
                    }
                }
                else
                {
                    //  harmonic pattern detection options
                    var harmonicPatternDetectionOptions = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955338235), 261));

                    // Reached only when Harmonic is null.
                    if (!predefinedTags.Contains(harmonicPatternDetectionOptions))
                    {
                        predefinedTags.Add(harmonicPatternDetectionOptions);
                    }
                }
            }
            // time channels
            else if (timeChannelDrawingTypes.Contains(typeName))
            {
                // Reached only if no dictionary or XABCD check matched the drawing first.
                var timeChannels = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251639061), 33));

                if (!predefinedTags.Contains(timeChannels))
                {
                    predefinedTags.Add(timeChannels);
                }
            }
            // fan/arc/curve
            else if (fanArcCurveDrawingTypes.Contains(typeName))
            {
                // Reached only if the name is in none of the earlier tables.
                var fanArcCurve = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289627247), 27));

                if (!predefinedTags.Contains(fanArcCurve))
                {
                    predefinedTags.Add(fanArcCurve);
                }
            }
            else if (detectionDrawingTypes.Contains(typeName))
            {
                // One shared tag for every detection type in detectionDrawingTypes.
                var ar = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097152204), 137));
                if (!predefinedTags.Contains(ar))
                {
                    predefinedTags.Add(ar);
                }
            }
            else if (type == typeof(ABeqCDDetectionObject))
            {
                // ABeqCD detections add two tags, each de-duplicated on its own.
                var abceqOrABeqCDDetection = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1017330724 ^ 1017341700), 263));
                if (!predefinedTags.Contains(abceqOrABeqCDDetection))
                {
                    predefinedTags.Add(abceqOrABeqCDDetection);
                }

                var channels = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~92743403 ^ -92755188), 74));
                if (!predefinedTags.Contains(channels))
                {
                    predefinedTags.Add(channels);
                }
            }
            // volume profile
            else if (type == typeof(VolumeProfileObject))
            {
                // Volume profile objects add a single options tag; nothing depends on their
                // settings.
                var options = GetFormattedTagText(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089816007), 300));
                if (!predefinedTags.Contains(options))
                {
                    predefinedTags.Add(options);
                }
            }
        }

        #endregion

        #region GetFormattedTagText

        /// <summary>
        /// Normalizes a label into a tag: first one substring replacement, then non-word characters
        /// become underscores, then a regular-expression pass, and finally a leading and a trailing
        /// strip, each applied only when its prefix or suffix test passes. A null input throws
        /// NullReferenceException at the first Replace call.
        /// </summary>
        private string GetFormattedTagText(string tagText)
        {
            // Runs before the underscore replacement, so the substituted text is itself subject to
            // that replacement.
            tagText = tagText.Replace(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200457990), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765341902));

            // Replace non word chars with underscores
            string tagName = TextUtils.ReplaceNonWordCharsWithUnderScore(tagText);

            // Regex.Replace uses a static pattern cache; the pattern is built again from its
            // constant on every call.
            tagName = Regex.Replace(tagName, bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1287972807), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819475918));

            // The start test is a culture-sensitive StartsWith; only when it passes is the regular
            // expression used to strip the prefix.
            if (tagName.StartsWith(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913004811)))
            {
                tagName = Regex.Replace(tagName, bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -209972709), "");
            }

            // The end test works the same way as the start test, using EndsWith and a second
            // pattern for the trailing strip.
            if (tagName.EndsWith(bv.ajj.tE1kD1vbB(-2119370360 ^ -2119374702)))
            {
                tagName = Regex.Replace(tagName, bv.ajj.tE1kD1vbB(2001257685 ^ 2001895155), "");
            }

            // The result may be an empty string if every character is removed; callers add it
            // without an empty check, except the Fibonacci and short-name paths, which test for
            // empty themselves.
            return tagName;
        }

        #endregion
    }
}
