/*
 * Writes a historical volatility formula (FML.HV) as publishable JSON. One "Line" series comes
 * from package entry 0, and four parameters under "indicator" are taken from the formula.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class HistoricalVolatility_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.HV).ToString();
            }
        }

        public HistoricalVolatility_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        /// <summary>
        /// UpdateIndicatorParameters overwrites all four "indicator" defaults. The template
        /// therefore fixes only the key layout and the value types, such as a boolean for
        /// STANDARD_DEV.
        /// </summary>
        protected override string IndicatorParametersTemplate => "{\"unknown\": 1,\"unknown2\": 1, \"unknown3\": 0, \"indicator\": { \"SOURCE\": 3, \"PERIOD\": 21, \"STANDARD_DEV\": false, \"VOLATILITY\": 365}}";
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"Line", _Package[0]}
          };

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            FML.HV formula = (FML.HV)_Formula;
            // SOURCE goes through the same service conversion as the other moving-average style
            // indicators. PERIOD, VOLATILITY and STANDARD_DEV are copied as they are.
            formulaInputs["indicator"]["SOURCE"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
            formulaInputs["indicator"]["PERIOD"] = formula.PERIOD;
            formulaInputs["indicator"]["VOLATILITY"] = formula.VOLATILITY;
            formulaInputs["indicator"]["STANDARD_DEV"] = formula.STANDARD_DEV;
        }

        protected override int GetTaIndicator() {
            return 61;
        }
    }
}
