/*
 * Exposes the Chaikin volatility formula through the IndicatorBase overrides. Its template has
 * period and roc, both defaulting to 10, and maType 0. Package entry 0 is named UpBand, the
 * parameter update copies those three settings, and the indicator number is fixed.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class ChaikinVolatility_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.VOLATI).ToString(); } }
        public ChaikinVolatility_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 10,
    ""roc"": 10,
    ""maType"": 0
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
            FML.VOLATI specializedFormula = (FML.VOLATI)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
            formulaInputs["roc"] = specializedFormula.ROC;
            // As in the Bollinger states, MA_TYPE passes through FormulaBase.ParseSTDMA and then
            // ConvertMovingAverageToWebInt, so maType holds the converted integer rather than the
            // formula's own value.
            formulaInputs["maType"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(specializedFormula.MA_TYPE));
        }
        protected override int GetTaIndicator() { return 24; }
    }
}
