/*
 * Describes the filled moving-average envelope formula to IndicatorBase for chart publishing. It
 * overrides the style step so that line width, dash style and colors come from the AB and BI
 * package series and not from the template alone. It then applies the formula's source, period,
 * shift, average method and a half-transparent fill color. The parameter step runs last, so its
 * values win over the style step wherever both write the same key.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MovingAverageAreaEnvelope_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.AreaENV).ToString(); } }

        public MovingAverageAreaEnvelope_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// SOURCE is absent here and is added when UpdateIndicatorParameters writes it. The two
        /// style entries match the AB and BI series, and the shift, method, period and color values
        /// are defaults that get replaced.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"SHIFT_VALUE\":0.3,\"DOWN_COLOR\":\"#FFFFFFFF\",\"UP_COLOR\":\"#FF9EE836\",\"METHOD\":0,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "],\"PERIOD\":20}"; } }

        /// <summary>
        /// Parses the template, writes the style fields from AB and then from BI, and finally
        /// applies the formula parameters, returning the finished JSON object.
        /// </summary>
        protected override JToken GetIndicatorStyleAndParameters()
        {
            var indicatorStyleAndParameters = JToken.Parse(IndicatorParametersTemplate);

            // Each read of SeriesInPackage builds a new dictionary, so every Count check and key
            // lookup here makes a fresh one.
            if (SeriesInPackage.Keys.Count >= 1)
            {
                indicatorStyleAndParameters["LINE_WIDTH"] = SeriesInPackage["AB"].LineWidth;
                indicatorStyleAndParameters["DASH_STYLE"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage["AB"].DashStyle);
                // DOWN_COLOR takes the series' FormulaUpColor and UP_COLOR takes its
                // FormulaDownColor, each converted to a hex string.
                indicatorStyleAndParameters["DOWN_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["AB"].FormulaUpColor);
                indicatorStyleAndParameters["UP_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["AB"].FormulaDownColor);
            }
            // The BI block runs after the AB block and writes the same four keys, so BI's width,
            // dash style and colors replace AB's.
            if (SeriesInPackage.Keys.Count >= 2)
            {
                indicatorStyleAndParameters["LINE_WIDTH"] = SeriesInPackage["BI"].LineWidth;
                indicatorStyleAndParameters["DASH_STYLE"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage["BI"].DashStyle);
                indicatorStyleAndParameters["DOWN_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["BI"].FormulaUpColor);
                indicatorStyleAndParameters["UP_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["BI"].FormulaDownColor);
            }
            // It must run after the style blocks: its UP_COLOR write replaces the hex value set
            // above.
            UpdateIndicatorParameters(indicatorStyleAndParameters);
            return indicatorStyleAndParameters;
        }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("AB", _Package[0]);
                dictionary.Add("BI", _Package[1]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorParameters = (FML.AreaENV)_Formula;
            formulaInputs["SOURCE"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorParameters.SOURCE);
            formulaInputs["PERIOD"] = indicatorParameters.PERIOD;
            formulaInputs["SHIFT_VALUE"] = indicatorParameters.SHIFT_VALUE;
            // MA_TYPE is parsed by FormulaBase into a moving-average type, then turned into the
            // integer the web format expects.
            formulaInputs["METHOD"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(indicatorParameters.MA_TYPE));
            // Color.FromArgb(128, c) keeps c's red, green and blue and sets alpha to 128 of 255,
            // about half opacity, before the RGBA conversion. This uses package output 0's up
            // color.
            formulaInputs["UP_COLOR"] = PublishChartService.Instance.ConvertToRGBA(Color.FromArgb(128, _Package[0].FormulaUpColor));
        }
        protected override int GetTaIndicator()
        {
            return 45;
        }
    }
}
