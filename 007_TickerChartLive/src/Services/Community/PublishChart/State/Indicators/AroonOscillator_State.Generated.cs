/*
 * Exposes an Aroon oscillator formula to chart publishing through the IndicatorBase overrides. It
 * uses a one-key template with a period defaulting to 14 and a single series named UpBand taken
 * from package entry 0. The parameter update copies the formula's PERIOD, and the indicator number
 * is fixed.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class AroonOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.AroonOsc).ToString(); } }
        public AroonOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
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
                // The single oscillator line is keyed UpBand, although no other band exists.
                d.Add("UpBand", _Package[0]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.AroonOsc specializedFormula = (FML.AroonOsc)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        protected override int GetTaIndicator() { return 26; }
    }
}
