/*
 * Describes the prime-number oscillator backed by FML.PNO to IndicatorBase. Its single parameter
 * is the price source, which the publish-chart service converts before storing it under "source".
 * Package slot 0 is exposed as "close", and the constant code 59 is returned.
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
    public class PrimeNumberOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.PNO).ToString(); } }
        public PrimeNumberOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        /// <summary>
        /// Here %SOURCE% is enclosed in quotation marks inside the template, unlike the unquoted
        /// placeholders in the other classes.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return @"{""source"":""%SOURCE%""}"; } }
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
            // The cast requires an FML.PNO formula; any other type throws InvalidCastException.
            FML.PNO formula = (FML.PNO)_Formula;
            // The formula's SOURCE is stored after conversion by the service singleton, not as the
            // raw value.
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
        }
        protected override int GetTaIndicator()
        {
            return 59;
        }
    }
}
