/*
 * Writes a high-low bands formula (FML.HLBAND) as publishable JSON. Its only formula parameter is
 * PERIOD, and three named package series are handed to the base class.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class HighLowBands_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.HLBAND).ToString();
            }
        }

        public HighLowBands_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        protected override string IndicatorParametersTemplate => "{\"unknown\": 0,\"unknown2\": 1, \"unknown3\": 1, \"indicator\": { \"PERIOD\": 20}}";
        /// <summary>
        /// Package entries 0, 1 and 2 are read in order under these names. A new dictionary is
        /// built each time the property is read.
        /// </summary>
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"Moving Average", _Package[0]},
            {"Band", _Package[1]},
            {"Band Fill", _Package[2]}
          };

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            FML.HLBAND formula = (FML.HLBAND)_Formula;
            // The template's PERIOD of 20 is always replaced by the formula's value.
            formulaInputs["indicator"]["PERIOD"] = formula.PERIOD;
        }

        protected override int GetTaIndicator() {
            return 44;
        }
    }
}
