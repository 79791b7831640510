/*
 * Converts an area Bollinger Bands formula into publishable JSON state: its parameters overwrite
 * fields of the JSON template, and its output series are exposed under fixed names. The class
 * relies on the base class supplying _Formula and _Package.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class AreaBollingerBands_State : IndicatorBase
    {
        /// <summary>
        /// Full type name of FML.AreaBB, as returned by Type.ToString.
        /// </summary>
        public static string EquivalentFML { get { return typeof(FML.AreaBB).ToString(); } }
        public AreaBollingerBands_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// Default JSON that UpdateIndicatorParameters overwrites; the bands array holds four
        /// entries and index 0, the fill, is written.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 21,
    ""standarDev"": 2,
    ""maType"": 0,
    ""bands"": [
        {
            ""color"": ""rgba(105, 108, 195, 0.5)""
        },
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
                // The package order differs from the band order: index 0 is the middle line, 1 the
                // upper band and 2 the lower band.
                var d = new Dictionary<string, FormulaData>();
                d.Add("UpBand", _Package[1]);
                d.Add("Middle", _Package[0]);
                d.Add("DownBand", _Package[2]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if _Formula is not an FML.AreaBB.
            FML.AreaBB specializedFormula = (FML.AreaBB)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
            formulaInputs["standarDev"] = specializedFormula.STANDARD_DEV;
            // MA_TYPE is first parsed by FormulaBase.ParseSTDMA, then mapped to the integer code
            // used on the web side.
            formulaInputs["maType"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(specializedFormula.MA_TYPE));
            // The fill reuses the middle series' up color with its alpha replaced by 128, about
            // half opacity, whatever alpha that color had. The other bands keep their template
            // values.
            formulaInputs["bands"][0]["color"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(128, _Package[0].FormulaUpColor));
        }
        protected override int GetTaIndicator() { return 42; }
    }
}
