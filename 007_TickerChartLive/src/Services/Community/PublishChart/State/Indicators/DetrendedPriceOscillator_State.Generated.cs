/*
 * Exposes the Detrended Price Oscillator formula through the IndicatorBase overrides: a period
 * template defaulting to 20, package entry 0 named UpBand, a parameter update copying PERIOD, and
 * a fixed indicator number.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class DetrendedPriceOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.DPO).ToString(); } }
        public DetrendedPriceOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 20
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
            FML.DPO specializedFormula = (FML.DPO)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        /// <summary>
        /// Every state returns a constant here, and 42, returned by both Bollinger states, is the
        /// only number shared within this set.
        /// </summary>
        protected override int GetTaIndicator() { return 22; }
    }
}
