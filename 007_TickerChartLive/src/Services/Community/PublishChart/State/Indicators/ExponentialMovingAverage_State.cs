/*
 * Writes an exponential moving average formula (FML.EMA) as publishable JSON. One "Line" series
 * from package entry 0 feeds the base style pass, and SOURCE and PERIOD are taken from the
 * formula.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class ExponentialMovingAverage_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.EMA).ToString();
            }
        }

        public ExponentialMovingAverage_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        protected override string IndicatorParametersTemplate => "{\"unknown\": 1,\"unknown2\": 1, \"unknown3\": 0, \"indicator\": { \"SOURCE\": 1, \"PERIOD\": 30}}";
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"Line", _Package[0]}
          };

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            FML.EMA formula = (FML.EMA)_Formula;
            // SOURCE is not copied as is; the service converts it to its web value, which replaces
            // the template's 1. PERIOD replaces the template's 30 unchanged.
            formulaInputs["indicator"]["SOURCE"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
            formulaInputs["indicator"]["PERIOD"] = formula.PERIOD;
        }

        protected override int GetTaIndicator() {
            return 1;
        }
    }
}
