/*
 * Exposes the Chande momentum oscillator formula through the IndicatorBase overrides. It has a
 * period template defaulting to 21, package entry 0 named UpBand, a parameter update that writes
 * the price source and the period, and a fixed indicator number.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class ChandeMomentumOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.CMO).ToString(); } }
        public ChandeMomentumOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 21
}";
}}

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var d = new Dictionary<string, FormulaData>();
                d.Add("UpBand", _Package[0]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.CMO specializedFormula = (FML.CMO)_Formula;

            // This is the only state in this set that writes a source, and the template has no
            // source entry, so there is no default for this value to replace.
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(specializedFormula.SOURCE);
            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        protected override int GetTaIndicator() { return 23; }
    }
}
