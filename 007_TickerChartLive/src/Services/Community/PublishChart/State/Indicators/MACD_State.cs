/*
 * Describes the full MACD formula to IndicatorBase for chart publishing. It supplies a template
 * with three period defaults and maps the MACD, signal and histogram outputs to package positions
 * 0 to 2. It copies the formula's cycle lengths over the defaults and returns a fixed indicator
 * code.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MACD_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.MACD).ToString(); } }

        public MACD_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// The period defaults match the histogram-only variant; here SERIES carries three style
        /// entries, one per output.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"SIGNAL_PERIOD\":9,\"SECOND_PERIOD\":26,\"FIRST_PERIOD\":12,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "]}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                // MACD.MACD, MACD.SIGNAL and MACD.HISTOGRAM take package outputs 0, 1 and 2; a new
                // dictionary is built on every read.
                dictionary.Add("MACD.MACD", _Package[0]);
                dictionary.Add("MACD.SIGNAL", _Package[1]);
                dictionary.Add("MACD.HISTOGRAM", _Package[2]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // LONG_CYCLE goes to SECOND_PERIOD and SHORT_CYCLE to FIRST_PERIOD; with the template
            // defaults, that is 26 and 12.
            var formula = (FML.MACD)_Formula;
            formulaInputs["SIGNAL_PERIOD"] = formula.SIGNAL_PERIOD;
            formulaInputs["SECOND_PERIOD"] = formula.LONG_CYCLE;
            formulaInputs["FIRST_PERIOD"] = formula.SHORT_CYCLE;
        }
        protected override int GetTaIndicator()
        {
            return 19;
        }
    }
}
