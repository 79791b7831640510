/*
 * Describes the liquidity-by-net-volume formula to IndicatorBase for chart publishing. It has one
 * output series, NVOL_LIQ at package position 0, no tunable parameters and a fixed indicator code,
 * so only series styling goes into the template.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class LiquidityByNetVolume_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.LiquidityNetVolume).ToString(); } }

        public LiquidityByNetVolume_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// No numeric parameters, only one series style entry for the single NVOL_LIQ output.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "]}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("NVOL_LIQ", _Package[0]);
                return dictionary;
            }
        }
        /// <summary>
        /// Left empty because the formula has no inputs to copy into the template.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs) { }
        protected override int GetTaIndicator()
        {
            return 93;
        }
    }
}
