/*
 * Maps an FML.RAVI formula to publishable JSON with a source and two cycle lengths, reading one
 * output series from the package.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class RAVI_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.RAVI).ToString();
            }

        }

        public RAVI_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Three keys, all filled by UpdateIndicatorParameters. 'source' is replaced as a
                // whole rather than through its 'id' slot.
                return @"{'source':{'id':$},'shortCycle':$,'longCycle':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                dicSeriesInPaackge.Add("RAVISERIE1", _Package[0]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorBaseObject = (FML.RAVI)_Formula;
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorBaseObject.SOURCE);
            // SHORTCYCLE and LONGCYCLE are copied as they stand; nothing here compares them with
            // each other.
            formulaInputs["shortCycle"] = indicatorBaseObject.SHORTCYCLE;
            formulaInputs["longCycle"] = indicatorBaseObject.LONGCYCLE;
        }

        protected override int GetTaIndicator()
        {
            // Fixed number returned to the base class; it stays the same whatever the cycle values
            // are.
            return 83;
        }
    }
}
