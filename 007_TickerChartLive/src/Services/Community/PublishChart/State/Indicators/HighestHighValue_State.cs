/*
 * Maps a Highest High Value formula to publishable state. The template has one period key filled
 * from the formula's PERIOD, only package slot 0 is exposed as close, EquivalentFML yields
 * "FML.HighestHighValue" and GetTaIndicator returns a fixed code.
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
    public class HighestHighValue_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.HighestHighValue).ToString(); } }
        public HighestHighValue_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{""period"":""%PERIOD%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var returnValue = new Dictionary<string, FormulaData>();
                // Only slot 0 is exposed, under close, so indexing the result with any other key,
                // such as low, throws KeyNotFoundException.
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if this state wraps another formula type.
            FML.HighestHighValue formula = (FML.HighestHighValue)_Formula;
            formulaInputs["period"] = formula.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, the same for every instance.
            return 63;
        }
    }
}
