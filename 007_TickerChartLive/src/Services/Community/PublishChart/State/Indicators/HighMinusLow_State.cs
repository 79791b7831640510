/*
 * Writes a high-minus-low formula (FML.HML) as publishable JSON. The formula has no parameters to
 * copy, so only the base style pass over package entry 0 changes the template.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class HighMinusLow_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.HML).ToString();
            }
        }

        public HighMinusLow_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        /// <summary>
        /// The "indicator" object is sent empty, because UpdateIndicatorParameters adds nothing to
        /// it.
        /// </summary>
        protected override string IndicatorParametersTemplate => "{\"unknown\": 1,\"unknown2\": 1, \"unknown3\": 0, \"indicator\": { }}";
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"Line", _Package[0]}
          };

        /// <summary>
        /// Does nothing, but it must exist because the base method is abstract.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
        }

        protected override int GetTaIndicator() {
            return 41;
        }
    }
}
