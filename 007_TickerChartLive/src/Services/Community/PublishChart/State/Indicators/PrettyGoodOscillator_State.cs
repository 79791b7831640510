/*
 * Describes the Pretty Good Oscillator for chart publishing. It pairs the FML.PGO type name with a
 * one-key period template, exposes the close series from package slot 0, copies the formula's
 * PERIOD into the inputs and returns a fixed indicator code.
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
    public class PrettyGoodOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.PGO).ToString(); } }
        public PrettyGoodOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        /// <summary>
        /// The period key here matches the single write in UpdateIndicatorParameters.
        /// </summary>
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
            // The cast throws InvalidCastException unless _Formula is an FML.PGO.
            FML.PGO formula = (FML.PGO)_Formula;
            formulaInputs["period"] = formula.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, independent of PERIOD.
            return 82;
        }
    }
}
