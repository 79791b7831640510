/*
 * Describes the Gopalakrishnan Range Index for chart publishing. It pairs the FML.GRI type name
 * with a one-key period template, the close series from package slot 0 and a fixed indicator code,
 * while UpdateIndicatorParameters copies the formula's PERIOD into the period key the template
 * declares.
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
    public class GopalakrishnanRangeIndex_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.GRI).ToString(); } }
        public GopalakrishnanRangeIndex_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{""period"":""%PERIOD%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // Rebuilt on each read, so a caller's changes do not carry over.
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless _Formula is an FML.GRI.
            FML.GRI formula = (FML.GRI)_Formula;
            formulaInputs["period"] = formula.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, independent of PERIOD.
            return 79;
        }
    }
}
