/*
 * Describes a Keltner channel formula to IndicatorBase for chart publishing. It supplies a JSON
 * parameter template with defaults, the three output series keyed by name, the formula's length
 * and factor copied over those defaults, and a fixed indicator code.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class KeltnerChannel_State : IndicatorBase
    {
        /// <summary>
        /// Namespace-qualified name of the FML.Keltner type, as Type.ToString returns it.
        /// </summary>
        public static string EquivalentFML { get { return typeof(FML.Keltner).ToString(); } }

        public KeltnerChannel_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// UpdateIndicatorParameters replaces the PERIOD 20 and PERIOD_FACTOR 2 defaults; SERIES
        /// holds one style entry per key in SeriesInPackage, three here.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"PERIOD\":20,\"PERIOD_FACTOR\":2,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "," + SERIES_STYLE_TEMPLATE + "],\"DOWN_COLOR\":\"#FFD3DAE4\",\"UP_COLOR\":\"#FFD3DAE4\",\"LINE_WIDTH\":2}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // A new dictionary is built on every read; MC, UC and LC take package outputs 0, 1
                // and 2 in that order.
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("MC", _Package[0]);
                dictionary.Add("UC", _Package[1]);
                dictionary.Add("LC", _Package[2]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless _Formula is an FML.Keltner; LENGTH fills
            // PERIOD and FACTOR fills PERIOD_FACTOR.
            var indicatorParameters = (FML.Keltner)_Formula;
            formulaInputs["PERIOD"] = indicatorParameters.LENGTH;
            formulaInputs["PERIOD_FACTOR"] = indicatorParameters.FACTOR;
        }
        protected override int GetTaIndicator()
        {
            return 71;
        }
    }
}
