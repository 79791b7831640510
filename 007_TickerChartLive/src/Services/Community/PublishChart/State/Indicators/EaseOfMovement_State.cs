/*
 * Writes an ease-of-movement formula (FML.EOM) as publishable JSON. The base class fills the
 * template's style keys from the single "Line" series, and UpdateIndicatorParameters then writes
 * the formula's PERIOD and moving-average type under "indicator".
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class EaseOfMovement_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.EOM).ToString();
            }
        }

        public EaseOfMovement_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        /// <summary>
        /// All visual-cue colour keys start with the same value. With one series the base class
        /// replaces only the None and Sark keys, so the others are sent as the template has them.
        /// </summary>
        protected override string IndicatorParametersTemplate => "{\"indicator\": { \"PERIOD\": 14, \"MA_TYPE\": 1 }, \"lineWidth\": 2, \"dashStyle\": \"solid\", \"colorForVisualCuesNone\": \"#FFFF00\", \"colorForVisualCuesSark\": \"#FFFF00\", \"colorForVisualCuesBullMkt\": \"#FFFF00\", \"colorForVisualCuesBearMkt\": \"#FFFF00\", \"colorForVisualCuesConfusion\": \"#FFFF00\", \"colorForVisualCuesYellowAlert\": \"#FFFF00\", \"colorForVisualCuesRedAlert\": \"#FFFF00\", \"colorForVisualCuesGrayAlert\": \"#FFFF00\", \"colorForVisualCuesRebound\": \"#FFFF00\"}";
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"Line", _Package[0]}
          };

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            FML.EOM formula = (FML.EOM)_Formula;
            formulaInputs["indicator"]["PERIOD"] = formula.PERIOD;
            // MA_TYPE is converted in two steps: FormulaBase.ParseSTDMA parses the formula's
            // value, then the service turns that result into the web integer. This replaces the
            // template's default of 1.
            formulaInputs["indicator"]["MA_TYPE"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(formula.MA_TYPE));
        }

        protected override int GetTaIndicator() {
            return 20;
        }
    }
}
