/*
 * Describes the moving-average envelope formula to IndicatorBase for chart publishing. It
 * overrides the style step so that line width, dash style and colors come from the ENV and PCT
 * package series. It then copies the formula's source, period, shift and average method over the
 * template defaults. Unlike the filled variant, no parameter step touches the colors, so the style
 * step's colors are the ones that are kept.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MovingAverageEnvelope_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.ENV).ToString(); } }

        public MovingAverageEnvelope_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// Parses the template, writes style fields from ENV and then from PCT, applies the formula
        /// parameters and returns the JSON object.
        /// </summary>
        protected override JToken GetIndicatorStyleAndParameters()
        {
            var indicatorStyleAndParameters = JToken.Parse(IndicatorParametersTemplate);

            // SeriesInPackage is rebuilt as a new dictionary on each of these reads.
            if (SeriesInPackage.Keys.Count >= 1)
            {
                indicatorStyleAndParameters["LINE_WIDTH"] = SeriesInPackage["ENV"].LineWidth;
                indicatorStyleAndParameters["DASH_STYLE"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage["ENV"].DashStyle);
                // DOWN_COLOR gets the series' FormulaUpColor and UP_COLOR its FormulaDownColor,
                // each converted to hex.
                indicatorStyleAndParameters["DOWN_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["ENV"].FormulaUpColor);
                indicatorStyleAndParameters["UP_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["ENV"].FormulaDownColor);
            }
            // The PCT block writes the same four keys after the ENV block, so when both run, PCT's
            // width, dash style and colors are what remain.
            if (SeriesInPackage.Keys.Count >= 2)
            {
                indicatorStyleAndParameters["LINE_WIDTH"] = SeriesInPackage["PCT"].LineWidth;
                indicatorStyleAndParameters["DASH_STYLE"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(SeriesInPackage["PCT"].DashStyle);
                indicatorStyleAndParameters["DOWN_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["PCT"].FormulaUpColor);
                indicatorStyleAndParameters["UP_COLOR"] = PublishChartService.Instance.ConvertToHex(SeriesInPackage["PCT"].FormulaDownColor);
            }
            // Runs last, but it writes only source, period, shift and method, so the style values
            // set above stay as they are.
            UpdateIndicatorParameters(indicatorStyleAndParameters);
            return indicatorStyleAndParameters;
        }
        /// <summary>
        /// Unlike the filled variant, this template already has SOURCE; its defaults are
        /// overwritten, and the two style entries match ENV and PCT.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"SHIFT_VALUE\":0.3,\"DOWN_COLOR\":\"#FFFFFFFF\",\"UP_COLOR\":\"#FF9EE836\",\"METHOD\":0,\"SOURCE\":0,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "],\"PERIOD\":20}"; } }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("ENV", _Package[0]);
                dictionary.Add("PCT", _Package[1]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorParameters = (FML.ENV)_Formula;
            formulaInputs["SOURCE"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorParameters.SOURCE);
            formulaInputs["PERIOD"] = indicatorParameters.PERIOD;
            formulaInputs["SHIFT_VALUE"] = indicatorParameters.SHIFT_VALUE;
            // MA_TYPE is parsed to a moving-average type, then converted to the web integer form
            // for METHOD.
            formulaInputs["METHOD"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(indicatorParameters.MA_TYPE));
        }
        protected override int GetTaIndicator()
        {
            return 45;
        }
    }
}
