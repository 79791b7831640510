/*
 * Maps a Klinger Volume Oscillator formula to publishable state with four parameters: period,
 * longCycle and shortCycle are copied straight from the formula, and maType is converted through
 * ParseSTDMA and then the service's web mapping. Only package slot 0 is exposed, as close;
 * EquivalentFML yields "FML.KlingerVolumeOscillator" and GetTaIndicator a fixed code.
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
    public class KlingerVolumeOscillator_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.KlingerVolumeOscillator).ToString(); } }
        public KlingerVolumeOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        /// <summary>
        /// Each of the four keys has a matching write in UpdateIndicatorParameters, so adding or
        /// renaming a parameter means changing both places.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return @"{""period"":""%PERIOD%"",""longCycle"":""%LONGCYCLE%"",""shortCycle"":""%SHORTCYCLE%"",""maType"":""%MATYPE%""}"; } }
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
            // The cast throws InvalidCastException unless _Formula is an
            // FML.KlingerVolumeOscillator.
            FML.KlingerVolumeOscillator formula = (FML.KlingerVolumeOscillator)_Formula;
            formulaInputs["period"] = formula.PERIOD;
            formulaInputs["longCycle"] = formula.LONGCYCLE;
            formulaInputs["shortCycle"] = formula.SHORTCYCLE;
            // Parsing comes first and the web mapping second, because ConvertMovingAverageToWebInt
            // takes the parsed value, not the raw MA_TYPE field.
            formulaInputs["maType"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(formula.MA_TYPE));
        }
        protected override int GetTaIndicator()
        {
            // Fixed code, independent of the cycle and period values.
            return 81;
        }
    }
}
