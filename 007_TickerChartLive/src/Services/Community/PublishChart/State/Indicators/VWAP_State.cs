/*
 * Maps a VWAP formula to publishable state. The template has a single anchor key, only package
 * slot 0 is exposed as close, and UpdateIndicatorParameters stores the formula's ANCHOR after a
 * service conversion; EquivalentFML yields "FML.VWAP" and GetTaIndicator a fixed code.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;
using TickerChartLive;
using TickerChartLive.Services;
using TickerChartLive.Services.Community.PublishChart.State.Indicators;
using FML;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VWAP_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.VWAP).ToString(); } }
        public VWAP_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        /// <summary>
        /// Unlike most sibling states, this one carries no period or source, only the anchor.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return @"{""anchor"":""%ANCHOR%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if this state wraps another formula type.
            FML.VWAP formula = (FML.VWAP)_Formula;
            // ANCHOR goes through ConvertVWAPAnchorToWebSource rather than the source converter
            // used by other states, and that method's result becomes the stored anchor.
            formulaInputs["anchor"] = PublishChartService.Instance.ConvertVWAPAnchorToWebSource(formula.ANCHOR);
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, the same for every instance whatever the anchor.
            return 100;
        }
    }
}
