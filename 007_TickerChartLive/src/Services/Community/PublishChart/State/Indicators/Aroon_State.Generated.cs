/*
 * Exposes the two-line Aroon formula through the IndicatorBase overrides: a period-only template
 * defaulting to 14, package entries 0 and 1 named UpBand and Middle, and a parameter update that
 * copies PERIOD.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class Aroon_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.Aroon).ToString(); } }
        public Aroon_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 14
}";
}}

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var d = new Dictionary<string, FormulaData>();
                d.Add("UpBand", _Package[0]);
                // Unlike the band states, Middle here is package entry 1, not 0, so the keys
                // follow package order.
                d.Add("Middle", _Package[1]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.Aroon specializedFormula = (FML.Aroon)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        /// <summary>
        /// This differs from the oscillator variant, which returns 26.
        /// </summary>
        protected override int GetTaIndicator() { return 25; }
    }
}
