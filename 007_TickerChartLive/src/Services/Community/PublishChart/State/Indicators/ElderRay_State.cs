/*
 * Publishes an Elder Ray formula's settings. The template lists period and maType, SeriesInPackage
 * returns package slots 0 and 1 as close and low, and UpdateIndicatorParameters copies PERIOD as
 * is while maType goes through two conversions; EquivalentFML yields "FML.ElderRay" and
 * GetTaIndicator a fixed code.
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
    public class ElderRay_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.ElderRay).ToString(); } }
        public ElderRay_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        /// <summary>
        /// Each key here has a matching write in UpdateIndicatorParameters, so adding a parameter
        /// means changing both.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return @"{""period"":""%PERIOD%"",""maType"":""%MATYPE%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                returnValue.Add("low", _Package[1]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if this state wraps another formula type.
            FML.ElderRay formula = (FML.ElderRay)_Formula;
            formulaInputs["period"] = formula.PERIOD;
            // MA_TYPE is first parsed by FormulaBase.ParseSTDMA and that result is mapped by
            // ConvertMovingAverageToWebInt; the web conversion takes the parsed value, not the raw
            // field, so the order cannot be swapped.
            formulaInputs["maType"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(formula.MA_TYPE));
        }
        protected override int GetTaIndicator()
        {
            return 67;
        }
    }
}
