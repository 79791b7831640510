/*
 * Writes a Donchian channel formula (FML.DonCh) as publishable JSON. The base class builds the
 * record and the generic style, this class copies the formula's PERIOD under "indicator", and
 * GetTaIndicator supplies the constant sent as TAIndex.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class DonchianChannels_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.DonCh).ToString();
            }
        }

        public DonchianChannels_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        protected override string IndicatorParametersTemplate => "{\"unknown\": 0,\"unknown2\": 1, \"unknown3\": 0, \"indicator\": { \"PERIOD\": 10}}";
        /// <summary>
        /// The names do not follow package order: Top is entry 1, Bottom is entry 0 and Semi Line
        /// is entry 2.
        /// </summary>
        protected override Dictionary<string, FormulaData> SeriesInPackage =>
          new Dictionary<string, FormulaData>() {
            {"Top", _Package[1]},
            {"Bottom", _Package[0]},
            {"Semi Line", _Package[2]}
          };

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            // The cast throws InvalidCastException if the constructor was given anything but an
            // FML.DonCh, and the template's PERIOD of 10 is always replaced.
            FML.DonCh formula = (FML.DonCh)_Formula;
            formulaInputs["indicator"]["PERIOD"] = formula.PERIOD;
        }

        protected override int GetTaIndicator() {
            return 90;
        }
    }
}
