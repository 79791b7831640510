/*
 * Exposes a line-only Bollinger Bands formula through the IndicatorBase overrides. Its template
 * holds a period, a deviation, a moving-average type and three line bands. The series map puts the
 * middle line at package entry 0 and the outer bands at entries 1 and 2, and the parameter update
 * copies the three numeric settings. Band styles stay at their template values, and the indicator
 * number matches the area variant.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class BollingerBands_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.BB).ToString(); } }
        public BollingerBands_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 21,
    ""standarDev"": 2,
    ""maType"": 0,
    ""bands"": [
        {
            ""width"": 1,
            ""color"": ""#FFBE31"",
            ""dash"": ""solid""
        },
        {
            ""width"": 1,
            ""color"": ""#FF0000"",
            ""dash"": ""solid""
        },
        {
            ""width"": 1,
            ""color"": ""#808080"",
            ""dash"": ""shortdash"",
            ""visible"": true
        }
    ]
}";
}}

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var d = new Dictionary<string, FormulaData>();
                d.Add("UpBand", _Package[1]);
                d.Add("Middle", _Package[0]);
                d.Add("DownBand", _Package[2]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.BB specializedFormula = (FML.BB)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
            formulaInputs["standarDev"] = specializedFormula.STANDARD_DEV;
            // FormulaBase.ParseSTDMA parses MA_TYPE first, and the result is then converted to the
            // integer held in the template's maType slot, whose default is 0.
            formulaInputs["maType"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(specializedFormula.MA_TYPE));
        }
        protected override int GetTaIndicator() { return 42; }
    }
}
