/*
 * Maps an FML.StollerAverageRangeChannel formula to publishable JSON with a period, a shift value
 * and a moving-average type, and exposes three output series.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class StollerAverageRangeChannel_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.StollerAverageRangeChannel).ToString();
            }

        }

        public StollerAverageRangeChannel_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // The template uses camel-case keys such as 'shiftValue', while the values come
                // from properties like SHIFT_VALUE in UpdateIndicatorParameters.
                return @"{'period':$,'shiftValue':$,'type':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                // Series keys map to package slots 0, 1 and 2 in order, so a package with fewer
                // than three entries cannot be read here.
                dicSeriesInPaackge.Add("SARCSERIE1", _Package[0]);
                dicSeriesInPaackge.Add("SARCSERIE2", _Package[1]);
                dicSeriesInPaackge.Add("SARCSERIE3", _Package[2]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorBaseObject = (FML.StollerAverageRangeChannel)_Formula;
            formulaInputs["period"] = indicatorBaseObject.PERIOD;
            formulaInputs["shiftValue"] = indicatorBaseObject.SHIFT_VALUE;
            // MA_TYPE is parsed by FormulaBase.ParseSTDMA and then converted by
            // ConvertMovingAverageToWebInt before it is stored under 'type'.
            formulaInputs["type"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(indicatorBaseObject.MA_TYPE));
        }

        protected override int GetTaIndicator()
        {
            return 75;
        }
    }
}
