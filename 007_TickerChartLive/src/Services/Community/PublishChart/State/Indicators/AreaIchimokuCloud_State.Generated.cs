/*
 * Translates an Ichimoku cloud formula into publishable settings through the IndicatorBase
 * overrides. The template holds three periods and six bands entries: five lines and then a cloud
 * fill with two colours. UpdateIndicatorParameters copies the three periods, then copies the
 * width, colour and dash of five package series into the line entries in a reordered sequence. It
 * also derives both fill colours at half opacity. No named series are exposed, and the indicator
 * number is fixed.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class AreaIchimokuCloud_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.AreaIchimokuKinkoHyo).ToString(); } }
        public AreaIchimokuCloud_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""kijun-sanPeriod"": 26,
    ""tenkan-sanPeriod"": 9,
    ""senkouSpanBPeriod"": 52,
    ""bands"": [
        {
            ""width"": 1,
            ""color"": ""#808080"",
            ""dash"": ""solid""
        },
        {
            ""width"": 1,
            ""color"": ""#008080"",
            ""dash"": ""shortdash""
        },
        {
            ""width"": 1,
            ""color"": ""#0000FF"",
            ""dash"": ""shortdotdot""
        },
        {
            ""width"": 1,
            ""color"": ""#FF00FF"",
            ""dash"": ""shortdash""
        },
        {
            ""width"": 1,
            ""color"": ""#00C000"",
            ""dash"": ""shortdashdot""
        },
        {
            ""fill"": true,
            ""fillColor"": ""rgba(135, 206, 235, 0.5)"",
            ""fillColor2"": ""rgba(232, 202, 12, 0.5)""
        }
    ]
}";
}}

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // Returns an empty map, so none of the package series gets a name here, while
                // every other state in this set names at least one.
                var d = new Dictionary<string, FormulaData>();
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.AreaIchimokuKinkoHyo specializedFormula = (FML.AreaIchimokuKinkoHyo)_Formula;

            // Three formula periods are read; SENKOU_SPAN_PERIOD fills the senkouSpanBPeriod key,
            // and the hyphenated keys are written exactly as they appear in the template.
            formulaInputs["kijun-sanPeriod"] = specializedFormula.KIJUN_SAN_PERIOD;
            formulaInputs["tenkan-sanPeriod"] = specializedFormula.TENKAN_SAN_PERIOD;
            formulaInputs["senkouSpanBPeriod"] = specializedFormula.SENKOU_SPAN_PERIOD;
            // Package entries 0 and 1 feed bands 0 and 1 in order. The dash style text is
            // lowercased to match the lowercase form of the template values, such as shortdash.
            formulaInputs["bands"][0]["width"] = _Package[0].LineWidth;
            formulaInputs["bands"][0]["color"] = PublishChartService.Instance.ConvertToHex(_Package[0].FormulaUpColor);
            formulaInputs["bands"][0]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[0].DashStyle).ToLower();
            formulaInputs["bands"][1]["width"] = _Package[1].LineWidth;
            formulaInputs["bands"][1]["color"] = PublishChartService.Instance.ConvertToHex(_Package[1].FormulaUpColor);
            formulaInputs["bands"][1]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[1].DashStyle).ToLower();
            // The order changes here: band 2 takes package entry 4, band 3 takes entry 2, and band
            // 4 takes entry 3. Reordering entries in either the package or the template means
            // updating these three groups together.
            formulaInputs["bands"][2]["width"] = _Package[4].LineWidth;
            formulaInputs["bands"][2]["color"] = PublishChartService.Instance.ConvertToHex(_Package[4].FormulaUpColor);
            formulaInputs["bands"][2]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[4].DashStyle).ToLower();
            formulaInputs["bands"][3]["width"] = _Package[2].LineWidth;
            formulaInputs["bands"][3]["color"] = PublishChartService.Instance.ConvertToHex(_Package[2].FormulaUpColor);
            formulaInputs["bands"][3]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[2].DashStyle).ToLower();
            formulaInputs["bands"][4]["width"] = _Package[3].LineWidth;
            formulaInputs["bands"][4]["color"] = PublishChartService.Instance.ConvertToHex(_Package[3].FormulaUpColor);
            formulaInputs["bands"][4]["dash"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(_Package[3].DashStyle).ToLower();
            // The template already sets this to true; writing it again forces the flag to true
            // even when the incoming token carries false.
            formulaInputs["bands"][5]["fill"] = true;
            // The two fill colours come from different series and sides: the up colour of package
            // entry 2 and the down colour of entry 3, each at alpha 128 of 255, about half opacity
            // like the 0.5 alpha of the template defaults.
            formulaInputs["bands"][5]["fillColor"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(128, _Package[2].FormulaUpColor));
            formulaInputs["bands"][5]["fillColor2"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(128, _Package[3].FormulaDownColor));
        }
        protected override int GetTaIndicator() { return 87; }
    }
}
