/*
 * Describes the momentum formula to IndicatorBase for chart publishing. It supplies a template
 * with period and source defaults and maps the one MOM output to package position 0. It writes the
 * formula's converted source and period over the defaults and returns a fixed indicator code.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MomentumOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.Momentum).ToString(); } }

        public MomentumOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// PERIOD 20 and SOURCE 0 are defaults replaced by UpdateIndicatorParameters; one style
        /// entry matches the single output.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"PERIOD\":20,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "],\"SOURCE\":0}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("MOM", _Package[0]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorParameters = (FML.Momentum)_Formula;
            // The desktop source value is stored in the web form that PublishChartService's
            // converter returns, not as the raw SOURCE.
            formulaInputs["SOURCE"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorParameters.SOURCE);
            formulaInputs["PERIOD"] = indicatorParameters.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            return 18;
        }
    }
}
