/*
 * Writes an intraday momentum index formula (FML.IMI) as publishable JSON. It copies the formula's
 * PERIOD under "indicator" and names package entry 0 "IMI" for the base class.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class IntradayMomentumIndex_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.IMI).ToString();
            }
        }

        public IntradayMomentumIndex_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        protected override string IndicatorParametersTemplate => "{\"unknown\": 1,\"unknown2\": 10, \"unknown3\": 0, \"indicator\": { \"PERIOD\": 14}}";
        /// <summary>
        /// One entry, read from package entry 0. A new dictionary is built each time the property
        /// is read.
        /// </summary>
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"IMI", _Package[0]}
          };

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            FML.IMI formula = (FML.IMI)_Formula;
            // The cast throws InvalidCastException for any other formula type, and the template's
            // PERIOD of 14 is always replaced.
            formulaInputs["indicator"]["PERIOD"] = formula.PERIOD;
        }

        protected override int GetTaIndicator() {
            // Constant written as TAIndex by the base class.
            return 80;
        }
    }
}
