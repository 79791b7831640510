using System;
using System.Drawing;
using Common;
using Common.Market;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLib;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;
using ApplicationTheme = ObtaRia.ApplicationTheme;

namespace TickerChartLive.Services.Community.PublishChart.State
{
    /// <summary>
    /// Builds the JSON state used to publish the chart shown on one chart screen. All values are
    /// read at the time GetState is called, not when the object is constructed.
    /// </summary>
    public class ChartState
    {
        /// <summary>
        /// The screen is held for the object's lifetime and is read again on every GetState call.
        /// </summary>
        public ChartState(ChartScreen chartScreen)
        {
            _chartScreen = chartScreen;
        }

        /// <summary>
        /// Each call parses the template afresh, so returned trees never share nodes and the caller
        /// may change one freely. Every setter writes into paths that must already exist in
        /// StateTemplate. A missing intermediate key makes the indexer return null, and the next
        /// index throws a NullReferenceException.
        /// </summary>
        public JToken GetState()
        {
            var result = JToken.Parse(StateTemplate);
            SetTheme(_chartScreen, result);
            SetSymbol(_chartScreen, result);
            // The visible end is written here and then overwritten at the end of this method with
            // the last bar that has a real close. Only that final value reaches the output.
            SetDataZomeAndLastDate(_chartScreen, result);
            SetInterval(_chartScreen, result);
            SetPeriod(_chartScreen, result);
            // This runs after SetTheme and replaces the same scalesProperties node. The published
            // font size is therefore the Y-axis one, and the X-axis value set in SetTheme does not
            // survive.
            SetValueScale(_chartScreen, result);
            SetCrossHairState(_chartScreen, result);
            // This must stay after SetValueScale. The Line case writes into scalesProperties, and
            // a later SetValueScale would replace that node and drop the write.
            SetPriceStyle(_chartScreen, result);
            return result;
        }

        /// <summary>
        /// Fills the pane source, background, grid lines and scale font from the screen's chart
        /// settings.
        /// </summary>
        private static void SetTheme(ChartScreen chartScreen, JToken data)
        {
            var context = data["content"]["panes"][0];
            // The pane source follows the application theme. The scale block further down follows
            // how dark the chart's back colour is, so the two can disagree when a user sets a
            // custom background.
            context["source"] = Main.CurrentThemeName == ApplicationTheme.DarkTheme
                ? "tickerchart1"
                : "tickerchart0";

            // Both background gradient stops get the same colour, so the published chart shows a
            // flat background.
            data["content"]["panes"][0]["charts"][0]["bgColors"][0] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartWinControl1.BackColor);
            data["content"]["panes"][0]["charts"][0]["bgColors"][1] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartWinControl1.BackColor);
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["horzGridProperties"]["color"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Y_Axis_Grid_Color);
            // The weight value is cast and shifted by one, so weight 0 becomes width 1 and weight
            // 2 becomes width 3. The web side never receives a width of 0.
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["horzGridProperties"]["width"] = (int)chartScreen.ChartControlProperties.Y_Axis_Grid_Weight + 1;
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["horzGridProperties"]["style"] = PublishChartService.Instance.ConvertLineStyleToWebFormat(chartScreen.ChartControlProperties.Y_Axis_Grid_Style);
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["horzGridProperties"]["visible"] = chartScreen.ChartControlProperties.Y_Axis_Grid_ShowGrid;
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["vertGridProperties"]["color"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.X_Axis_Grid_Color);
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["vertGridProperties"]["width"] = (int)chartScreen.ChartControlProperties.X_Axis_Grid_Weight + 1;
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["vertGridProperties"]["style"] = PublishChartService.Instance.ConvertLineStyleToWebFormat(chartScreen.ChartControlProperties.X_Axis_Grid_Style);
            data["content"]["panes"][0]["charts"][0]["paneProperties"]["vertGridProperties"]["visible"] = chartScreen.ChartControlProperties.X_Axis_Grid_ShowGrid;

            // The scale template is chosen by the darkness of the back colour, and its font size
            // is then replaced with the X-axis font size.
            var tickerchart = Common.DrawingUtils.IsDarkColor(chartScreen.ChartWinControl1.BackColor)
                ? Tickerchart1
                : Tickerchart0;
            var themeData = JToken.Parse(tickerchart);
            themeData["scalesProperties"]["fontSize"] = chartScreen.ChartControlProperties.X_Axis_Area_FontSize;
            data["content"]["panes"][0]["charts"][0]["scalesProperties"] = themeData;
        }

        /// <summary>
        /// Writes the company name into the pane and the symbol at the root. If the symbol has no
        /// company info, both keep the template's placeholder values.
        /// </summary>
        private static void SetSymbol(ChartScreen chartScreen, JToken data)
        {
            var symbol = chartScreen.CompanySymbol;
            var company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (company == null) return;

            data["content"]["panes"][0]["symbol"] = company.Name;
            data["symbol"] = company.Symbol;
        }

        /// <summary>
        /// Writes the visible date range as formatted strings in the AdvConvertDateFormat format.
        /// </summary>
        private static void SetDataZomeAndLastDate(ChartScreen chartScreen, JToken data)
        {
            data["content"]["panes"][0]["timeScale"]["leftOffset"] =
                ConversionUtils.ToString(chartScreen.ChartWinControl1.Chart.StartTime, ConversionUtils.AdvConvertDateFormat);

            var endTime = chartScreen.ChartWinControl1.Chart.EndTime;
            data["content"]["panes"][0]["timeScale"]["rightOffset"] = ConversionUtils.ToString(endTime,ConversionUtils.AdvConvertDateFormat);

            // The index is clamped to the last slot of the Close series and then to zero. For
            // example, 500 closes and an end index of 520 give 499; a negative index gives 0.
            var endTimeIndex = chartScreen.ChartWinControl1.Chart.DateToIndex(endTime);
            endTimeIndex = Math.Min(chartScreen.ChartWinControl1.Chart.DataProvider["Close"].Length - 1, endTimeIndex);

            endTimeIndex = endTimeIndex < 0 ? 0 : endTimeIndex;
            // This walks back past trailing NaN closes, and past any index beyond the series,
            // until it reaches a real close. If the series is empty or every close is NaN, the
            // index goes below zero and reading Close throws.
            while (chartScreen.ChartWinControl1.Chart.DataProvider["Close"].Length <= endTimeIndex ||
                   double.IsNaN(chartScreen.ChartWinControl1.Chart.DataProvider["Close"][endTimeIndex]))
                endTimeIndex--;

            // The right offset becomes the date of the last bar with data, not the raw visible
            // end. Trailing empty slots on the right of the view are therefore not counted.
            var replayEndTime = chartScreen.ChartWinControl1.Chart.IndexToDate(endTimeIndex);
            data["content"]["panes"][0]["timeScale"]["rightOffset"] = ConversionUtils.ToString(replayEndTime,ConversionUtils.AdvConvertDateFormat);
        }

        /// <summary>
        /// Maps the chart interval to the web side's numeric time scale: minutes 1, 5, 10, 15, 30
        /// and 60 map to 1 through 6, then Daily through Yearly map to 7 through 11.
        /// </summary>
        private static void SetInterval(ChartScreen chartScreen, JToken data)
        {
            // Any interval or intraday repeat not listed below keeps this default of 1. For
            // example, a 2-minute intraday chart is published as 1.
            var interval = 1;
            switch (chartScreen.CompanyInterval)
            {
                case EnumIntervals.IntraDay:
                    switch (chartScreen.CompanyIntervalRepeat)
                    {
                        case 1:
                            interval = 1;
                            break;
                        case 5:
                            interval = 2;
                            break;
                        case 10:
                            interval = 3;
                            break;
                        case 15:
                            interval = 4;
                            break;
                        case 30:
                            interval = 5;
                            break;
                        case 60:
                            interval = 6;
                            break;
                    }
                    break;
                case EnumIntervals.Daily:
                    interval = 7;
                    break;
                case EnumIntervals.Weekly:
                    interval = 8;
                    break;
                case EnumIntervals.Monthly:
                    interval = 9;
                    break;
                case EnumIntervals.Quarterly:
                    interval = 10;
                    break;
                case EnumIntervals.Yearly:
                    interval = 11;
                    break;
            }

            data["content"]["panes"][0]["chartProperties"]["timeScale"] = interval;
        }

        /// <summary>
        /// First reduces a custom period to one of the default periods, then maps it to the web
        /// side's numeric range: one day maps to 1 and 25 years maps to 16.
        /// </summary>
        private static void SetPeriod(ChartScreen chartScreen, JToken data)
        {
            // A period not listed below keeps the default of 1.
            var period = 1;
            var periodInfo = chartScreen.PeriodInfo;
            var periodType = IntervalPeriodMapper.MapCustomPeriodToDefaultPeriod(periodInfo);
            switch (periodType)
            {
                case EnumPeriods.Days_1:
                    period = 1;
                    break;
                case EnumPeriods.Days_5:
                    period = 2;
                    break;
                case EnumPeriods.Days_7:
                    period = 3;
                    break;
                case EnumPeriods.Weekly:
                    period = 4;
                    break;
                case EnumPeriods.Monthly:
                    period = 5;
                    break;
                case EnumPeriods.Months_3:
                    period = 6;
                    break;
                case EnumPeriods.Months_4:
                    period = 7;
                    break;
                case EnumPeriods.Months_6:
                    period = 8;
                    break;
                case EnumPeriods.Years_1:
                    period = 9;
                    break;
                case EnumPeriods.Years_2:
                    period = 10;
                    break;
                case EnumPeriods.Years_3:
                    period = 11;
                    break;
                case EnumPeriods.Years_5:
                    period = 12;
                    break;
                case EnumPeriods.Years_10:
                    period = 13;
                    break;
                case EnumPeriods.Years_15:
                    period = 14;
                    break;
                case EnumPeriods.Years_20:
                    period = 15;
                    break;
                case EnumPeriods.Years_25:
                    period = 16;
                    break;
            }

            data["content"]["panes"][0]["chartProperties"]["range"] = period;
        }

        /// <summary>
        /// Replaces the chart's scalesProperties with the 12-point template for the back colour's
        /// darkness, then sets the Y-axis font size.
        /// </summary>
        private static void SetValueScale(ChartScreen chartScreen, JToken data)
        {
            var tickerchart = Common.DrawingUtils.IsDarkColor(chartScreen.ChartWinControl1.BackColor)
                ? Tickerchart3
                : Tickerchart2;
            var themeData = JToken.Parse(tickerchart);
            themeData["scalesProperties"]["fontSize"] = chartScreen.ChartControlProperties.Y_Axis_Area_FontSize;
            data["content"]["panes"][0]["charts"][0]["scalesProperties"] = themeData;
        }

        /// <summary>
        /// Builds a cursor block from the crosshair template, sets its three colours from the
        /// screen, and attaches it to the pane's chart properties.
        /// </summary>
        private static void SetCrossHairState(ChartScreen chartScreen, JToken data)
        {
            var cursorContext = JToken.Parse(CrosshairCursorTemplate);
            // The cast assumes the Y-axis cursor label is drawn with a SolidBrush. Any other brush
            // type throws InvalidCastException here and aborts the whole GetState call.
            cursorContext["cursor"]["labelColor"] =PublishChartService.Instance.ConvertToHex(((SolidBrush)chartScreen.ChartWinControl1.Chart.CursorYAxisLabel.TextBrush).Color);
            cursorContext["cursor"]["lineColor"]= PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.CrossHair_Lines_Color);
            cursorContext["cursor"]["lineBGColor"]= PublishChartService.Instance.ConvertToHex(chartScreen.ChartWinControl1.Chart.CursorYAxisLabel.BGColor);
            data["content"]["panes"][0]["chartProperties"]["cursor"] = cursorContext;
        }

        /// <summary>
        /// Sets the web chart type and injects the colour block that matches the screen's price
        /// style. Bar and Stick both publish as "Bar". Any style not listed leaves the template's
        /// type and colours unchanged.
        /// </summary>
        private static void SetPriceStyle(ChartScreen chartScreen, JToken data)
        {
            switch (chartScreen.ChartControlProperties.Chart_PriceStyle_Type)
            {
                case StockRenderType.Bar:
                case StockRenderType.Stick:
                    // Bar and Stick share one colour set, taken from the chart's up and down
                    // colours.
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["type"] = "Bar";
                    data["content"]["panes"][0]["charts"][0]["objects"][0]["style"]["OHLC"]
                        = GetOHLCJson(chartScreen);
                    break;

                case StockRenderType.Line:
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["type"] = "Line";
                    // A Line chart carries its colour block in scalesProperties, so this write
                    // depends on SetValueScale having already run.
                    data["content"]["panes"][0]["charts"][0]["scalesProperties"]["backgroundColor"]
                        = GetLineJson(chartScreen);
                    break;

                case StockRenderType.Candle:
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["type"] = "Candlestick";
                    data["content"]["panes"][0]["charts"][0]["objects"][0]["style"]["Candle"]
                        = GetCandleJson(chartScreen);
                    break;

                case StockRenderType.HeikenAshi:
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["type"] = "HeikinAshi";
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["heikinashiColors"]
                        = GetHeikinAshiJson(chartScreen);
                    break;

                case StockRenderType.HighHollowCandle:
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["type"] = "HollowCandles";
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["hollowCandlesColors"]["Default"]["iMac"]["Down"]["BE"]["BodyRainbowColor"]["up"]
                        = GetHollowCandleJson(chartScreen);
                    break;

                case StockRenderType.Renko:
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["type"] = "Renko";
                    data["content"]["panes"][0]["charts"][0]["chartProperties"]["renkoColors"]
                        = GetRenkoJson(chartScreen);
                    break;
            }
        }

        /// <summary>
        /// Fills the hollow-candle template's up and down body and wick colours for both the
        /// Default and iMac variants.
        /// </summary>
        private static JToken GetHollowCandleJson(ChartScreen chartScreen)
        {
            var context = JToken.Parse(HollowCandleTemplate);

            context["chartProperties"]["hollowCandlesColors"]["Default"]["Up"]["BodyRainbowColor"]["up"] =
                PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);
            context["chartProperties"]["hollowCandlesColors"]["iMac"]["Up"]["BodyRainbowColor"]["up"] =
                PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            var currentContext = context["chartProperties"]["hollowCandlesColors"]["Default"]["Up"]["BE"];
            // When wicks are coloured like the candle, the wick takes the body colour. Otherwise
            // it takes the separate wick colour.
            currentContext["WickRainbowColor"]["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleUpWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            context["chartProperties"]["hollowCandlesColors"]["iMac"]["Down"]["BodyRainbowColor"]["up"] =
                PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);
            context["chartProperties"]["hollowCandlesColors"]["Default"]["Down"]["BodyRainbowColor"]["up"] =
                PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            var currentContextDown = context["chartProperties"]["hollowCandlesColors"]["Default"]["Down"]["BE"];
            currentContextDown["WickRainbowColor"]["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleDownWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            var currentContextiMacUp = context["chartProperties"]["hollowCandlesColors"]["iMac"]["Up"]["BodyRainbowColor"];
            currentContextiMacUp["up"] =
                PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            var currentContextiMacUpWick = context["chartProperties"]["hollowCandlesColors"]["iMac"]["Up"]["BE"]["WickRainbowColor"];
            currentContextiMacUpWick["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleUpWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            var currentContextiMacDown = context["chartProperties"]["hollowCandlesColors"]["iMac"]["Down"]["BodyRainbowColor"];
            currentContextiMacDown["up"] =
                PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            var currentContextiMacDownWick = context["chartProperties"]["hollowCandlesColors"]["iMac"]["Down"]["BE"]["WickRainbowColor"];
            currentContextiMacDownWick["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleDownWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);
            return context;
        }

        /// <summary>
        /// Returns the line template with its background colour taken from the chart's down colour.
        /// </summary>
        private static JToken GetLineJson(ChartScreen chartScreen)
        {
            var context = JToken.Parse(LineTemplate);
            context["backgroundColor"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);
            return context;
        }

        /// <summary>
        /// Returns the OHLC template with one colour set in each of the Down and Up
        /// BodyInternalLoRainbowColor blocks.
        /// </summary>
        private static JToken GetOHLCJson(ChartScreen chartScreen)
        {
            var context = JToken.Parse(OHLCTemplate);
            context["Down"]["BodyInternalLoRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);
            context["Up"]["BodyInternalLoRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);
            return context;
        }

        /// <summary>
        /// Sets Up and Down body colours for both variants. Only the Up Default and Down iMac
        /// entries receive a wick colour, and the other wick entries keep their template values.
        /// </summary>
        private static JToken GetCandleJson(ChartScreen chartScreen)
        {
            var context = JToken.Parse(CandleTemplate);

            context["Up"]["Default"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);
            context["Up"]["iMac"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            var currentContext = context["Up"]["Default"]["BE"];
            currentContext["WickRainbowColor"]["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleUpWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            context["Down"]["Default"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);
            context["Down"]["iMac"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            var currentContextiMac = context["Down"]["iMac"];
            currentContextiMac["WickRainbowColor"]["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleDownWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            return context;
        }

        /// <summary>
        /// Fills Heikin Ashi body and wick colours from the chart's up, down and wick settings into
        /// the parsed template.
        /// </summary>
        private static JToken GetHeikinAshiJson(ChartScreen chartScreen)
        {
            var context = JToken.Parse(HeikinAshiTemplate);

            context["Default"]["Up"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            context["iMac"]["Down"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            var currentContext = context["Default"]["Up"]["BE"];
            currentContext["WickRainbowColor"]["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleUpWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);

            context["iMac"]["Up"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            context["Default"]["Down"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            var currentContextiMac = context["iMac"]["Down"]["BE"];
            currentContextiMac["WickRainbowColor"]["up"] =
                !chartScreen.ChartControlProperties.Chart_ColorWickAsCandle
                    ? PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleDownWickColor)
                    : PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            return context;
        }

        /// <summary>
        /// Renko sets only the Default variant. The iMac entries keep their template colours.
        /// </summary>
        private static JToken GetRenkoJson(ChartScreen chartScreen)
        {
            var context = JToken.Parse(RenkoTemplate);

            // In the Up entry, the body takes the up colour and the wick takes the up wick colour. In
            // the Down entry, the body takes the down colour and the wick takes the down wick
            // colour.
            context["Default"]["Up"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_UpColor);
            context["Default"]["Up"]["BE"]["WickRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleUpWickColor);

            context["Default"]["Down"]["BE"]["WickRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.ChartPriceStyleDownWickColor);
            context["Default"]["Down"]["BodyRainbowColor"]["up"] = PublishChartService.Instance.ConvertToHex(chartScreen.ChartControlProperties.Chart_PriceStyle_DownColor);

            return context;
        }

        #region Template

        /// <summary>
        /// The scale templates are parsed on each use and written into the chart's
        /// scalesProperties. Each carries a font size that the setters replace and a font name that
        /// passes through unchanged.
        /// </summary>
        private const string Tickerchart0 = "{\n  'scalesProperties': {\n    'fontSize': 8,\n    'labelsFont': 'Lucida Console'\n  }\n}\n";
        private const string Tickerchart1 = "{\n  'scalesProperties': {\n    'fontSize': 8,\n    'labelsFont': 'Lucida Console'\n  }\n}\n";
        private const string Tickerchart2 = "{\n  'scalesProperties': {\n    'fontSize': 12,\n    'labelsFont': 'Lucida Console'\n  }\n}\n";
        private const string Tickerchart3 = "{\n  'scalesProperties': {\n    'fontSize': 12,\n    'labelsFont': 'Lucida Console'\n  }\n}\n";
        /// <summary>
        /// These are the default crosshair colours. All three are replaced by SetCrossHairState.
        /// </summary>
        private const string CrosshairCursorTemplate = "{\n  'cursor': {\n    'labelColor': '#ffffff',\n    'lineColor': '#858585',\n    'lineBGColor': '#1fa299'\n  }\n}\n";
        private const string HollowCandleTemplate = "{\n  'chartProperties': {\n    'hollowCandlesColors': {\n      'Default': {\n        'Up': {\n          'BodyRainbowColor': {\n            'up': '#86c43b',\n            'down': '#86c43b',\n            'args': [\n              [\n                0,\n                '86c43b'\n              ]\n            ]\n          },\n          'WickRainbowColor': {\n            'up': '#86c43b',\n            'down': '#666666',\n            'args': [\n              [\n                0,\n                '#86c43b'\n              ]\n            ]\n          },\n          'BE': {\n            'BodyRainbowColor': {\n              'up': '#86c43b',\n              'down': '#86c43b',\n              'args': [\n                [\n                  0,\n                  '#86c43b'\n                ]\n              ]\n            },\n            'WickRainbowColor': {\n              'up': '#86c43b',\n              'down': '#666666',\n              'args': [\n                [\n                  0,\n                  '#86c43b'\n                ]\n              ]\n            }\n          }\n        },\n        'Down': {\n          'BodyRainbowColor': {\n            'up': '#b80d15',\n            'down': '#b80d15',\n            'args': [\n              [\n                0,\n                'b80d15'\n              ]\n            ]\n          },\n          'WickRainbowColor': {\n            'up': '#b80d15',\n            'down': '#666666',\n            'args': [\n              [\n                0,\n                '#b80d15'\n              ]\n            ]\n          },\n          'BE': {\n            'BodyRainbowColor': {\n              'up': '#b80d15',\n              'down': '#b80d15',\n              'args': [\n                [\n                  0,\n                  '#b80d15'\n                ]\n              ]\n            },\n            'WickRainbowColor': {\n              'up': '#b80d15',\n              'down': '#666666',\n              'args': [\n                [\n                  0,\n                  '#b80d15'\n                ]\n              ]\n            }\n          }\n        },\n        'Neutral': {\n          'BodyRainbowColor': {\n            'up': '#cccccc',\n            'down': 'F7EF06',\n            'args': [\n              [\n                0,\n                'F7EF06'\n              ]\n            ]\n          },\n          'WickRainbowColor': {\n            'up': '#cccccc',\n            'down': '#666666',\n            'args': [\n              [\n                0,\n                '#666666'\n              ]\n            ]\n          }\n        }\n      },\n      'iMac': {\n        'Up': {\n          'BodyRainbowColor': {\n            'up': '#D7FCDD',\n            'down': '#D7FCDD',\n            'args': [\n              [\n                0,\n                'D7FCDD'\n              ]\n            ]\n          },\n          'WickRainbowColor': {\n            'up': '#000000',\n            'down': '#666666',\n            'args': [\n              [\n                0,\n                '#000000'\n              ]\n            ]\n          },\n          'BE': {\n            'BodyRainbowColor': {\n              'up': '#9B9B9B',\n              'down': '#9B9B9B',\n              'args': [\n                [\n                  0,\n                  '#9B9B9B'\n                ]\n              ]\n            },\n            'WickRainbowColor': {\n              'up': '#666666',\n              'down': '#666666',\n              'args': [\n                [\n                  0,\n                  '#666666'\n                ]\n              ]\n            }\n          }\n        },\n        'Down': {\n          'BodyRainbowColor': {\n            'up': '#3B963B',\n            'down': '#FFFFFF',\n            'args': [\n              [\n                0,\n                '#000000'\n              ]\n            ]\n          },\n          'WickRainbowColor': {\n            'up': '#000000',\n            'down': '#666666',\n            'args': [\n              [\n                0,\n                '#000000'\n              ]\n            ]\n          },\n          'BE': {\n            'BodyRainbowColor': {\n              'up': '#000000',\n              'down': '#000000',\n              'args': [\n                [\n                  0,\n                  '#000000'\n                ]\n              ]\n            },\n            'WickRainbowColor': {\n              'up': '#666666',\n              'down': '#666666',\n              'args': [\n                [\n                  0,\n                  '#666666'\n                ]\n              ]\n            }\n          }\n        },\n        'Neutral': {\n          'BodyRainbowColor': {\n            'up': '#D7FCDD',\n            'down': '#3B963B',\n            'args': [\n              [\n                0,\n                '#000000'\n              ]\n            ]\n          },\n          'WickRainbowColor': {\n            'up': '#000000',\n            'down': '#97C897',\n            'args': [\n              [\n                0,\n                '#000000'\n              ]\n            ]\n          }\n        }\n      }\n    }\n  }\n}\n";
        private const string LineTemplate = "{\n  'scalesProperties': {\n    'backgroundColor': '#f9453d'\n  }\n}\n";
        private const string OHLCTemplate = "{\n  'Down': {\n    'BodyInternalLoRainbowColor': {\n      'up': '#1fa299',\n      'down': '#f9453d',\n      'args': [\n        [\n          0,\n          'f9453d'\n        ],\n        [\n          1,\n          '#1fa299'\n        ]\n      ]\n    },\n    'RainbowColor': {\n      'up': '#f9453d',\n      'down': '#f9453d',\n      'args': [\n        [\n          0,\n          '#f9453d'\n        ]\n      ]\n    }\n  },\n  'Up': {\n    'BodyInternalLoRainbowColor': {\n      'up': '#f9453d',\n      'down': '#1fa299',\n      'args': [\n        [\n          0,\n          'f9453d'\n        ],\n        [\n          1,\n          '#1fa299'\n        ]\n      ]\n    },\n    'RainbowColor': {\n      'up': '#1fa299',\n      'down': '#1fa299',\n      'args': [\n        [\n          0,\n          '#1fa299'\n        ]\n      ]\n    }\n  }\n}\n";
        private const string CandleTemplate = "{\n  'Up': {\n    'Default': {\n      'BodyRainbowColor': {\n        'up': '#1fa299',\n        'down': '#1fa299',\n        'args': [\n          [\n            0,\n            'FF861F'\n          ],\n          [\n            1,\n            '#66e0dd'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#1fa299',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#1fa299'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#1fa299',\n          'down': '#1fa299',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#1fa299',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        }\n      }\n    },\n    'iMac': {\n      'BodyRainbowColor': {\n        'up': '#11877e',\n        'down': '#11877e',\n        'args': [\n          [\n            0,\n            '11877e'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#666666',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      }\n    }\n  },\n  'Down': {\n    'Default': {\n      'BodyRainbowColor': {\n        'up': '#f9453d',\n        'down': '#f9453d',\n        'args': [\n          [\n            0,\n            'f9453d'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#f9453d',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#f9453d'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#f9453d',\n          'down': '#f9453d',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#f9453d',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        }\n      }\n    },\n    'iMac': {\n      'BodyRainbowColor': {\n        'up': '#9a2d29',\n        'down': '#9a2d29',\n        'args': [\n          [\n            0,\n            '9a2d29'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#666666',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      }\n    }\n  },\n  'Neutral': {\n    'Default': {\n      'BodyRainbowColor': {\n        'up': '#cccccc',\n        'down': '#EAEB12',\n        'args': [\n          [\n            0,\n            'EAEB12'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#cccccc',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '666666'\n          ]\n        ]\n      }\n    }\n  }\n}\n";
        private const string HeikinAshiTemplate = "{\n  'Default': {\n    'Up': {\n      'BodyRainbowColor': {\n        'up': '#1fa299',\n        'down': '#1fa299',\n        'args': [\n          [\n            0,\n            '1fa299'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#1fa299',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#1fa299',\n          'down': '#1fa299',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#1fa299',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        }\n      }\n    },\n    'Down': {\n      'BodyRainbowColor': {\n        'up': '#f9453d',\n        'down': '#f9453d',\n        'args': [\n          [\n            0,\n            'f9453d'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#f9453d',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#f9453d',\n          'down': '#f9453d',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#f9453d',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        }\n      }\n    },\n    'Neutral': {\n      'BodyRainbowColor': {\n        'up': '#cccccc',\n        'down': 'FFD433',\n        'args': [\n          [\n            0,\n            'FFD433'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#cccccc',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      }\n    }\n  },\n  'iMac': {\n    'Up': {\n      'BodyRainbowColor': {\n        'up': '#11877e',\n        'down': '#11877e',\n        'args': [\n          [\n            0,\n            '11877e'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#666666',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#11877e',\n          'down': '#11877e',\n          'args': [\n            [\n              0,\n              '#11877e'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#666666',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#666666'\n            ]\n          ]\n        }\n      }\n    },\n    'Down': {\n      'BodyRainbowColor': {\n        'up': '#9a2d29',\n        'down': '#9a2d29',\n        'args': [\n          [\n            0,\n            '9a2d29'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#666666',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#9a2d29',\n          'down': '#9a2d29',\n          'args': [\n            [\n              0,\n              '#9a2d29'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#666666',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#666666'\n            ]\n          ]\n        }\n      }\n    },\n    'Neutral': {\n      'BodyRainbowColor': {\n        'up': '#cccccc',\n        'down': 'FFD433',\n        'args': [\n          [\n            0,\n            'FFD433'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#cccccc',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      }\n    }\n  }\n}\n";
        private const string RenkoTemplate = "{\n  'Default': {\n    'Up': {\n      'BodyRainbowColor': {\n        'up': '#1fa299',\n        'down': '#1fa299',\n        'args': [\n          [\n            0,\n            '1fa299'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#1fa299',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#1fa299'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#1fa299',\n          'down': '#1fa299',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#1fa299',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        }\n      }\n    },\n    'Down': {\n      'BodyRainbowColor': {\n        'up': '#f9453d',\n        'down': '#f9453d',\n        'args': [\n          [\n            0,\n            'f9453d'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#f9453d',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#f9453d'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#f9453d',\n          'down': '#f9453d',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#f9453d',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        }\n      }\n    },\n    'Neutral': {\n      'BodyRainbowColor': {\n        'up': '#cccccc',\n        'down': '#5C4300',\n        'args': [\n          [\n            0,\n            '5C4300'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#cccccc',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      }\n    }\n  },\n  'iMac': {\n    'Up': {\n      'BodyRainbowColor': {\n        'up': '#1fa299',\n        'down': '#1fa299',\n        'args': [\n          [\n            0,\n            '1fa299'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#1fa299',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#1fa299'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#1fa299',\n          'down': '#1fa299',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#1fa299',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#1fa299'\n            ]\n          ]\n        }\n      }\n    },\n    'Down': {\n      'BodyRainbowColor': {\n        'up': '#f9453d',\n        'down': '#f9453d',\n        'args': [\n          [\n            0,\n            'f9453d'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#f9453d',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#f9453d'\n          ]\n        ]\n      },\n      'BE': {\n        'BodyRainbowColor': {\n          'up': '#f9453d',\n          'down': '#f9453d',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        },\n        'WickRainbowColor': {\n          'up': '#f9453d',\n          'down': '#666666',\n          'args': [\n            [\n              0,\n              '#f9453d'\n            ]\n          ]\n        }\n      }\n    },\n    'Neutral': {\n      'BodyRainbowColor': {\n        'up': '#cccccc',\n        'down': 'FFD433',\n        'args': [\n          [\n            0,\n            'FFD433'\n          ]\n        ]\n      },\n      'WickRainbowColor': {\n        'up': '#cccccc',\n        'down': '#666666',\n        'args': [\n          [\n            0,\n            '#666666'\n          ]\n        ]\n      }\n    }\n  }\n}\n";
        /// <summary>
        /// This is the base document that every setter writes into. Renaming or removing any path
        /// used above breaks GetState at run time, not at compile time. Values that no setter
        /// touches are published exactly as written here.
        /// </summary>
        private const string StateTemplate = "{\"content\":{\"layout\":\"multistock\",\"symbols\":[{\"symbol\":\"AXP\",\"resolution\":\"1D\",\"enabled\":true,\"version\":2}],\"panes\":[{\"layout\":\"1\",\"timeFrame\":0,\"symbol\":\"AXP\",\"resolution\":\"1D\",\"source\":\"tickerchart0\",\"timeScale\":{\"rightOffset\":\"8/31/2010 12:00:00 AM\",\"leftOffset\":\"8/31/2010 12:00:00 AM\"},\"scaleRatios\":{\"highestRatio\":1.0833333333333333,\"lowestRatio\":0.9166666666666666},\"chartProperties\":{\"timeScale\":1,\"range\":6,\"cursor\":{\"labelColor\":\"#ffffff\",\"lineColor\":\"#758696\",\"lineBGColor\":\"#434651\"}},\"charts\":[{\"bgColors\":[\"#ffffff\",\"#ffffff\"],\"paneProperties\":{\"horzGridProperties\":{\"color\":\"#f0f3fa\",\"width\":1,\"style\":0},\"vertGridProperties\":{\"color\":\"#f0f3fa\",\"width\":1,\"style\":0}},\"chartProperties\":{\"lockScale\":false,\"messages\":{\"markerColor\":\"#BF4747\"},\"grid\":{\"vert\":{\"enabled\":true,\"color\":\"#e2e2e2ff\"},\"horz\":{\"enabled\":true,\"color\":\"#e2e2e2ff\"}},\"type\":\"Candlestick\",\"hollowCandlesColors\":null,\"heikinashiColors\":null,\"renkoColors\":null,\"EquiVol\":null},\"symbolLabel\":{\"enabled\":true},\"scalesProperties\":{\"fontSize\":8,\"labelsFont\":\"Lucida Console\"},\"volumePriceAnalysis\":{\"enabled\":true},\"objects\":[{\"type\":\"StockChartObject\",\"style\":{\"OHLC\":{\"Down\":{\"BodyInternalLoRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#f9453d\",\"args\":[[0,\"f9453d\"],[1,\"#1fa299\"]]},\"RainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]},\"BE\":{\"RainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]}}},\"Up\":{\"BodyInternalLoRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#1fa299\",\"args\":[[0,\"f9453d\"],[1,\"#1fa299\"]]},\"RainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]},\"BE\":{\"RainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]}}}},\"Candle\":{\"Up\":{\"Default\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"FF861F\"],[1,\"#66e0dd\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]}}},\"iMac\":{\"BodyRainbowColor\":{\"up\":\"#9b9b9b\",\"down\":\"#9b9b9b\",\"args\":[[0,\"9b9b9b\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]}}}},\"Down\":{\"Default\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#f9453d\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"iMac\":{\"BodyRainbowColor\":{\"up\":\"#9a2d29\",\"down\":\"#9a2d29\",\"args\":[[0,\"9a2d29\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}}},\"Neutral\":{\"Default\":{\"BodyRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#EAEB12\",\"args\":[[0,\"EAEB12\"]]},\"WickRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#666666\",\"args\":[[0,\"666666\"]]}}}},\"HeikenAshi\":{\"Default\":{\"Up\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]}}},\"Down\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#f9453d\"]]}}},\"Neutral\":{\"BodyRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#FFD433\",\"args\":[[0,\"FFD433\"]]},\"WickRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"iMac\":{\"Up\":{\"BodyRainbowColor\":{\"up\":\"#11877e\",\"down\":\"#11877e\",\"args\":[[0,\"11877e\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#11877e\",\"down\":\"#11877e\",\"args\":[[0,\"#11877e\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"Down\":{\"BodyRainbowColor\":{\"up\":\"#9a2d29\",\"down\":\"#9a2d29\",\"args\":[[0,\"9a2d29\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#9a2d29\",\"down\":\"#9a2d29\",\"args\":[[0,\"#9a2d29\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"Neutral\":{\"BodyRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#FFD433\",\"args\":[[0,\"FFD433\"]]},\"WickRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}}},\"HighHollowCandle\":{\"Default\":{\"Up\":{\"BodyRainbowColor\":{\"up\":\"#86c43b\",\"down\":\"#86c43b\",\"args\":[[0,\"86c43b\"]]},\"WickRainbowColor\":{\"up\":\"#86c43b\",\"down\":\"#666666\",\"args\":[[0,\"#86c43b\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#86c43b\",\"down\":\"#86c43b\",\"args\":[[0,\"#86c43b\"]]},\"WickRainbowColor\":{\"up\":\"#86c43b\",\"down\":\"#666666\",\"args\":[[0,\"#86c43b\"]]}}},\"Down\":{\"BodyRainbowColor\":{\"up\":\"#b80d15\",\"down\":\"#b80d15\",\"args\":[[0,\"b80d15\"]]},\"WickRainbowColor\":{\"up\":\"#b80d15\",\"down\":\"#666666\",\"args\":[[0,\"#b80d15\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#b80d15\",\"down\":\"#b80d15\",\"args\":[[0,\"#b80d15\"]]},\"WickRainbowColor\":{\"up\":\"#b80d15\",\"down\":\"#666666\",\"args\":[[0,\"#b80d15\"]]}}},\"Neutral\":{\"BodyRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"F7EF06\",\"args\":[[0,\"F7EF06\"]]},\"WickRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"iMac\":{\"Up\":{\"BodyRainbowColor\":{\"up\":\"#D7FCDD\",\"down\":\"#D7FCDD\",\"args\":[[0,\"D7FCDD\"]]},\"WickRainbowColor\":{\"up\":\"#000000\",\"down\":\"#666666\",\"args\":[[0,\"#000000\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#9B9B9B\",\"down\":\"#9B9B9B\",\"args\":[[0,\"#9B9B9B\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"Down\":{\"BodyRainbowColor\":{\"up\":\"#3B963B\",\"down\":\"#FFFFFF\",\"args\":[[0,\"#000000\"]]},\"WickRainbowColor\":{\"up\":\"#000000\",\"down\":\"#666666\",\"args\":[[0,\"#000000\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#000000\",\"down\":\"#000000\",\"args\":[[0,\"#000000\"]]},\"WickRainbowColor\":{\"up\":\"#666666\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"Neutral\":{\"BodyRainbowColor\":{\"up\":\"#D7FCDD\",\"down\":\"#3B963B\",\"args\":[[0,\"#000000\"]]},\"WickRainbowColor\":{\"up\":\"#000000\",\"down\":\"#97C897\",\"args\":[[0,\"#000000\"]]}}}},\"Line\":{\"RainbowColor\":{\"up\":\"#758696\",\"down\":\"#758696\",\"args\":[[0,\"#758696\"]]},\"BE\":{\"RainbowColor\":{\"up\":\"#758696\",\"down\":\"#758696\",\"args\":[[0,\"#758696\"]]}}},\"Renko\":{\"Default\":{\"Up\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]}}},\"Down\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#f9453d\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#f9453d\"]]}}},\"Neutral\":{\"BodyRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"5C4300\",\"args\":[[0,\"5C4300\"]]},\"WickRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}},\"iMac\":{\"Up\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#1fa299\",\"args\":[[0,\"#1fa299\"]]},\"WickRainbowColor\":{\"up\":\"#1fa299\",\"down\":\"#666666\",\"args\":[[0,\"#1fa299\"]]}}},\"Down\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#f9453d\"]]},\"BE\":{\"BodyRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#f9453d\",\"args\":[[0,\"#f9453d\"]]},\"WickRainbowColor\":{\"up\":\"#f9453d\",\"down\":\"#666666\",\"args\":[[0,\"#f9453d\"]]}}},\"Neutral\":{\"BodyRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"FFD433\",\"args\":[[0,\"FFD433\"]]},\"WickRainbowColor\":{\"up\":\"#cccccc\",\"down\":\"#666666\",\"args\":[[0,\"#666666\"]]}}}}}}]}],\"isPublished\":false}],\"isPublished\":false},\"ChartProperties\":{},\"Indicators\":{},\"Drawings\":{}}";

        #endregion

        /// <summary>
        /// This is set only in the constructor.
        /// </summary>
        private ChartScreen _chartScreen;
    }
}
