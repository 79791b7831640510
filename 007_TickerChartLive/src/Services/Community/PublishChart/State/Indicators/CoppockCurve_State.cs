/*
 * Maps an FML.CoppockCurve formula to publishable JSON. Unlike most indicators in this group, it
 * sends only a source, with no period or moving-average type.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class CoppockCurve_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.CoppockCurve).ToString();
            }

        }

        public CoppockCurve_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Only 'source' appears here, matching the single assignment in
                // UpdateIndicatorParameters.
                return @"{'source':{'id':$}}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                // One output series, read from the first package slot under the key
                // COPPOCKCURVESERIE1.
                dicSeriesInPaackge.Add("COPPOCKCURVESERIE1", _Package[0]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorBaseObject = (FML.CoppockCurve)_Formula;
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorBaseObject.SOURCE);
        }

        protected override int GetTaIndicator()
        {
            // Fixed number returned through the override; it does not depend on the formula's
            // inputs, so changing parameters never changes it.
            return 77;
        }
    }
}
