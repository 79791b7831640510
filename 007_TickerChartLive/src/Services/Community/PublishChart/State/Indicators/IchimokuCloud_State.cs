/*
 * Writes an Ichimoku formula (FML.IchimokuKinkoHyo) as publishable JSON. It names no series, so
 * the base class's generic style pass writes nothing. UpdateIndicatorParameters does all the work
 * instead: it copies the three periods, then writes each line's style into a series array, taking
 * package entries in an order of its own. The last slot holds the fill colours instead of a line
 * style.
 */
namespace TickerChartLive.Services.Community.PublishChart.State.Indicators {
    using global::Newtonsoft.Json.Linq;
    using global::System.Collections.Generic;
    using global::TickerChartLib;

    public class IchimokuCloud_State : IndicatorBase {
        public static string EquivalentFML {
            get {
                return typeof(FML.IchimokuKinkoHyo).ToString();
            }
        }

        public IchimokuCloud_State(
          IndicatorsState indicatorsState,
          FormulaArea area,
          FormulaBase formula,
          FormulaPackage package,
          int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) {
        }

        protected override string IndicatorParametersTemplate => "{\"unknown\": 1, \"unknown2\": 1, \"unknown3\": 1, \"indicator\": { \"KIJUN_SAN_PERIOD\": 26, \"TENKAN_SAN_PERIOD\": 9, \"SENKOU_SPAN_PERIOD\": 52 }}";
        /// <summary>
        /// With an empty dictionary every entry-count check in the base style pass fails, so no
        /// generic lineWidth, dashStyle or colour key is written here.
        /// </summary>
        protected override Dictionary<string, FormulaData> SeriesInPackage => new Dictionary<string, FormulaData>();

        protected override void UpdateIndicatorParameters(JToken formulaInputs) {
            FML.IchimokuKinkoHyo formula = (FML.IchimokuKinkoHyo)_Formula;
            // The three periods replace the template defaults of 26, 9 and 52.
            formulaInputs["indicator"]["KIJUN_SAN_PERIOD"] = formula.KIJUN_SAN_PERIOD;
            formulaInputs["indicator"]["TENKAN_SAN_PERIOD"] = formula.TENKAN_SAN_PERIOD;
            formulaInputs["indicator"]["SENKOU_SPAN_PERIOD"] = formula.SENKOU_SPAN_PERIOD;

            // Series slots and package entries do not line up. Slots 0 and 1 take entries 0 and 1,
            // slot 2 takes entry 4, slot 3 takes entry 2 and slot 4 takes entry 3, so reordering
            // either side swaps which line gets which style. Each dash style is lowercased, as it
            // is for horizontal lines.
            formulaInputs["series"][0]["style"]["lineWidth"] = _Package[0].LineWidth;
            formulaInputs["series"][0]["style"]["color"] = PublishChartService.Instance.ConvertToHex(_Package[0].FormulaUpColor);
            formulaInputs["series"][0]["style"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[0].DashStyle).ToLower();

            formulaInputs["series"][1]["style"]["lineWidth"] = _Package[1].LineWidth;
            formulaInputs["series"][1]["style"]["color"] = PublishChartService.Instance.ConvertToHex(_Package[1].FormulaUpColor);
            formulaInputs["series"][1]["style"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[1].DashStyle).ToLower();

            formulaInputs["series"][2]["style"]["lineWidth"] = _Package[4].LineWidth;
            formulaInputs["series"][2]["style"]["color"] = PublishChartService.Instance.ConvertToHex(_Package[4].FormulaUpColor);
            formulaInputs["series"][2]["style"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[4].DashStyle).ToLower();

            formulaInputs["series"][3]["style"]["lineWidth"] = _Package[2].LineWidth;
            formulaInputs["series"][3]["style"]["color"] = PublishChartService.Instance.ConvertToHex(_Package[2].FormulaUpColor);
            formulaInputs["series"][3]["style"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[2].DashStyle).ToLower();

            formulaInputs["series"][4]["style"]["lineWidth"] = _Package[3].LineWidth;
            formulaInputs["series"][4]["style"]["color"] = PublishChartService.Instance.ConvertToHex(_Package[3].FormulaUpColor);
            formulaInputs["series"][4]["style"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[3].DashStyle).ToLower();

            // Slot 5 holds two fill colours in RGBA, not hex: the up colour of package entry 2 and
            // the down colour of entry 3, the same entries styled in slots 3 and 4. paintBarsColor
            // is always false.
            formulaInputs["series"][5]["style"]["paintBarsColor"] = false;
            formulaInputs["series"][5]["style"]["upForeColor"] = PublishChartService.Instance.ConvertToRGBA(_Package[2].FormulaUpColor);
            formulaInputs["series"][5]["style"]["downForeColor"] = PublishChartService.Instance.ConvertToRGBA(_Package[3].FormulaDownColor);
        }

        protected override int GetTaIndicator() {
            // Constant written as TAIndex by the base class.
            return 87;
        }
    }
}
