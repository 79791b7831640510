/*
 * Describes the MACD histogram formula to IndicatorBase for chart publishing. It supplies a
 * template with the three period defaults and maps the one histogram output to package position 0.
 * It copies the formula's three cycle lengths over the defaults and returns a fixed indicator
 * code.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MACDHistogram_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.MACDH).ToString(); } }

        public MACDHistogram_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// The FIRST 12, SECOND 26 and SIGNAL 9 defaults are replaced from the formula; a single
        /// series entry matches the single histogram output.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"SIGNAL_PERIOD\":9,\"SECOND_PERIOD\":26,\"FIRST_PERIOD\":12,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "]}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("MACD.HISTOGRAM", _Package[0]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless _Formula is an FML.MACDH. LONG_CYCLE
            // feeds SECOND_PERIOD and SHORT_CYCLE feeds FIRST_PERIOD, so the web keys follow
            // position, not length.
            var formula = (FML.MACDH)_Formula;
            formulaInputs["SIGNAL_PERIOD"] = formula.SIGNAL_PERIOD;
            formulaInputs["SECOND_PERIOD"] = formula.LONG_CYCLE;
            formulaInputs["FIRST_PERIOD"] = formula.SHORT_CYCLE;
        }
        protected override int GetTaIndicator()
        {
            return 62;
        }
    }
}
