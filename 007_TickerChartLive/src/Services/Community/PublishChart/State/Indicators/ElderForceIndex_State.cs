/*
 * Turns an Elder Force Index formula into publishable state. The template has one source key,
 * SeriesInPackage returns package slots 0 and 1 as close and low, and UpdateIndicatorParameters
 * converts the formula's SOURCE through the PublishChartService singleton before storing it;
 * EquivalentFML gives "FML.EFI" and GetTaIndicator a fixed code.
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
    public class ElderForceIndex_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.EFI).ToString(); } }
        public ElderForceIndex_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{""source"":""%SOURCE%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // A fresh dictionary per read keeps callers from sharing one mutable map.
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                returnValue.Add("low", _Package[1]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless _Formula is an FML.EFI.
            FML.EFI formula = (FML.EFI)_Formula;
            // The raw SOURCE is not stored; it passes through ConvertSourceToWebSource on the
            // shared service instance, and whatever that returns becomes the source value.
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, the same for every instance.
            return 68;
        }
    }
}
