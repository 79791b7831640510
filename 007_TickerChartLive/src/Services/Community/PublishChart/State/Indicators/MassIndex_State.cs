/*
 * Describes the mass index formula to IndicatorBase for chart publishing. It supplies a template
 * with a period default, maps the one MASS output to package position 0, copies the formula's
 * period over the default and returns a fixed indicator code.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MassIndex_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.MASS).ToString(); } }

        public MassIndex_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// PERIOD 50 is only a default and is overwritten from the formula's PERIOD.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"PERIOD\":50,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "]}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("MASS", _Package[0]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless _Formula is an FML.MASS.
            var formula = (FML.MASS)_Formula;
            formulaInputs["PERIOD"] = formula.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            return 49;
        }
    }
}
