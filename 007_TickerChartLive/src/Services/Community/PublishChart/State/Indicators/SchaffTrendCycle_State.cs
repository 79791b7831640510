/*
 * Builds the publishable JSON for an FML.RALMEFEN formula, which has the widest parameter set of
 * these classes: source, period, two cycle lengths and a moving-average type. It reads one output
 * series.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    /// <summary>
    /// Maps the chart formula FML.RALMEFEN to the web indicator with id 73.
    /// </summary>
    public class SchaffTrendCycle_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                // Static, so the name can be read without building an instance; Type.ToString
                // gives the namespace-qualified type name.
                return typeof(FML.RALMEFEN).ToString();
            }

        }

        public SchaffTrendCycle_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Five keys, each set by one line of UpdateIndicatorParameters; keep both sides in
                // step when adding or removing a parameter.
                return @"{'source':{'id':$},'period':$,'shortCycle':$,'longCycle':$,'type':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                dicSeriesInPaackge.Add("STCSERIE1", _Package[0]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // _Formula must be FML.RALMEFEN or the cast throws. The moving-average type goes
            // through ParseSTDMA and then ConvertMovingAverageToWebInt, while the other values are
            // copied as they stand.
            var indicatorBaseObject = (FML.RALMEFEN)_Formula;
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorBaseObject.SOURCE);
            formulaInputs["period"] = indicatorBaseObject.PERIOD;
            formulaInputs["shortCycle"] = indicatorBaseObject.SHORTCYCLE;
            formulaInputs["longCycle"] = indicatorBaseObject.LONGCYCLE;
            formulaInputs["type"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(indicatorBaseObject.MA_TYPE));
        }

        protected override int GetTaIndicator()
        {
            return 73;
        }
    }
}
