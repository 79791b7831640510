/*
 * Describes the Accumulative Swing Index for chart publishing. It pairs the static FML type name
 * with a one-key limitMove template, exposes the close series from package slot 0, copies
 * LIMIT_MOVE from the formula into the inputs and returns a fixed indicator code; the constructor
 * only forwards its arguments to IndicatorBase.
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
    public class AccumulativeSwingIndex_State : IndicatorBase
    {
        /// <summary>
        /// typeof(...).ToString() yields the namespace-qualified name, here "FML.ASI", and being
        /// static it can be read without an instance.
        /// </summary>
        public static string EquivalentFML { get { return typeof(FML.ASI).ToString(); } }
        public AccumulativeSwingIndex_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{""limitMove"":""%LIMITMOVE%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // A new dictionary is built on every read, so a caller that changes it does not
                // alter later reads.
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless this state wraps an FML.ASI formula.
            FML.ASI formula = (FML.ASI)_Formula;
            // On a JObject the string indexer adds the key or overwrites an existing value; the
            // key matches the one declared in the template.
            formulaInputs["limitMove"] = formula.LIMIT_MOVE;
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, the same for every instance whatever the formula's inputs.
            return 47;
        }
    }
}
