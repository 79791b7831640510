/*
 * Describes the liquidity-by-value formula to IndicatorBase for chart publishing. It has three
 * output series mapped by position, no tunable parameters and a fixed indicator code, so the
 * template holds only three series style entries.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class LiquidityByValue_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.LiquidityValue).ToString(); } }

        public LiquidityByValue_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// Three style entries, one for each key in SeriesInPackage, with no parameter fields.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "]}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // VAL_LIQ, AVG_VAL and AVG_VAL502 take package outputs 0, 1 and 2 in that order; a
                // new dictionary is built on every read.
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("VAL_LIQ", _Package[0]);
                dictionary.Add("AVG_VAL", _Package[1]);
                dictionary.Add("AVG_VAL502", _Package[2]);
                return dictionary;
            }
        }
        /// <summary>
        /// Left empty because the formula has no inputs to copy into the template.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs) { }
        protected override int GetTaIndicator()
        {
            return 96;
        }
    }
}
