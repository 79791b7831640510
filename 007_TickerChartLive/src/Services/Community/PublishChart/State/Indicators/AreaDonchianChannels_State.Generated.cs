/*
 * Maps an area Donchian Channels formula onto the IndicatorBase overrides. The template has a
 * period and three band entries, and the series map takes the middle line from package entry 0 and
 * the outer bands from entries 1 and 2. The parameter update writes the period and the fill
 * colour, and the indicator number is fixed.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class AreaDonchianChannels_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.AreaDonCh).ToString(); } }
        public AreaDonchianChannels_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 21,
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
        }
    ]
}";
}}

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var d = new Dictionary<string, FormulaData>();
                // This follows the same package order as the Bollinger states: middle first, then
                // upper, then lower.
                d.Add("UpBand", _Package[1]);
                d.Add("Middle", _Package[0]);
                d.Add("DownBand", _Package[2]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.AreaDonCh specializedFormula = (FML.AreaDonCh)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
            // Only the first band entry, the fill, is recoloured: it gets the middle series' up
            // colour at alpha 128, about half opacity; the two line bands keep their template
            // width, colour and dash.
            formulaInputs["bands"][0]["color"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(128, _Package[0].FormulaUpColor));
        }
        protected override int GetTaIndicator() { return 90; }
    }
}
