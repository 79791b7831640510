/*
 * Exposes the directional movement system, an FML.ADX formula, through the IndicatorBase
 * overrides. It has a period template defaulting to 14 and names package entries 0, 1 and 2 as
 * UpBand, Middle and ADXBand. The parameter update copies PERIOD, and the indicator number is
 * fixed.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class DirectionalMovementSystem_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.ADX).ToString(); } }
        public DirectionalMovementSystem_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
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
                d.Add("Middle", _Package[1]);
                // ADXBand appears only in this state; the other states use UpBand, Middle and
                // DownBand, and this state has no DownBand.
                d.Add("ADXBand", _Package[2]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.ADX specializedFormula = (FML.ADX)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        protected override int GetTaIndicator() { return 21; }
    }
}
