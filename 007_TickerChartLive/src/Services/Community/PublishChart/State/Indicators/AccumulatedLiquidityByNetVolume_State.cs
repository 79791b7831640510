/*
 * Supplies IndicatorBase with the description of one indicator that has no parameters. It links
 * the indicator to its FML formula type by name and maps only the first package series, as
 * "close". It also returns a constant indicator code, 95.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;
using TickerChartLive;
using TickerChartLive.Services;
using TickerChartLive.Services.Community.PublishChart.State.Indicators;
using FML;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class AccumulatedLiquidityByNetVolume_State : IndicatorBase
    {
        /// <summary>
        /// Gives "FML.AccumulatedNetVolume", because Type.ToString returns the namespace-qualified
        /// type name.
        /// </summary>
        public static string EquivalentFML { get { return typeof(FML.AccumulatedNetVolume).ToString(); } }
        public AccumulatedLiquidityByNetVolume_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        /// <summary>
        /// The template is "{}", so there is no placeholder to fill and nothing is read from the
        /// formula.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {

        }
        protected override int GetTaIndicator()
        {
            return 95;
        }
    }
}
