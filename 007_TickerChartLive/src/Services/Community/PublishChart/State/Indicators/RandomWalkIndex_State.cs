/*
 * Maps an FML.RandomWalkIndex formula to publishable JSON with a period parameter and two output
 * series.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class RandomWalkIndex_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.RandomWalkIndex).ToString();
            }

        }

        public RandomWalkIndex_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                return @"{'period':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                // Two series: RANDOMWALKINDEXSERIE1 from slot 0 and RANDOMWALKINDEXSERIE2 from
                // slot 1. The package must hold at least two entries for this getter to succeed.
                dicSeriesInPaackge.Add("RANDOMWALKINDEXSERIE1", _Package[0]);
                dicSeriesInPaackge.Add("RANDOMWALKINDEXSERIE2", _Package[1]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorBaseObject = (FML.RandomWalkIndex)_Formula;
            // Only PERIOD is exported. The template has no source key, so none is written.
            formulaInputs["period"] = indicatorBaseObject.PERIOD;
        }

        protected override int GetTaIndicator()
        {
            // Constant returned to the base class regardless of the formula's state.
            return 84;
        }
    }
}
