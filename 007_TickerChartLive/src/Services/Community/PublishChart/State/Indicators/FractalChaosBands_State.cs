/*
 * Maps an FML.FCB formula to publishable JSON, with a period as its only parameter and two output
 * series taken from the package.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class FractalChaosBands_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.FCB).ToString();
            }

        }

        public FractalChaosBands_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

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

                // Keys follow package order: FCBSERIE1 is slot 0 and FCBSERIE2 is slot 1, so the
                // package needs at least two entries.
                dicSeriesInPaackge.Add("FCBSERIE1", _Package[0]);
                dicSeriesInPaackge.Add("FCBSERIE2", _Package[1]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // No source is sent. The template has only 'period', and this method fills exactly
            // that key.
            var indicatorBaseObject = (FML.FCB)_Formula;
            formulaInputs["period"] = indicatorBaseObject.PERIOD;
        }

        protected override int GetTaIndicator()
        {
            // Fixed number handed to the base class; it is unrelated to PERIOD.
            return 43;
        }
    }
}
