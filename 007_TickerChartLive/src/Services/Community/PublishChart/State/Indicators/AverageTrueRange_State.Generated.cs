/*
 * Exposes the Average True Range formula through the IndicatorBase overrides. It has a period
 * template defaulting to 14, the single package series at entry 0 named UpBand, a parameter update
 * copying PERIOD, and a fixed indicator number.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class AverageTrueRange_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.ATR).ToString(); } }
        public AverageTrueRange_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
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
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if _Formula is not an FML.ATR, so this state
            // must be built only for that formula type.
            FML.ATR specializedFormula = (FML.ATR)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        protected override int GetTaIndicator() { return 14; }
    }
}
