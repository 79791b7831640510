/*
 * Maps an FML.TMF formula to publishable JSON, with a period as its sole parameter and one output
 * series.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class TwiggsMoneyFlow_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.TMF).ToString();
            }

        }

        /// <summary>
        /// All arguments go straight to IndicatorBase; areaIndex is the panel position worked out
        /// by IndicatorsState.GetState.
        /// </summary>
        public TwiggsMoneyFlow_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // No source key: this indicator sends only 'period', filled from PERIOD below.
                return @"{'period':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                // Reads package slot 0 under TMFSERIE1; a fresh dictionary is built on each read.
                dicSeriesInPaackge.Add("TMFSERIE1", _Package[0]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorBaseObject = (FML.TMF)_Formula;
            formulaInputs["period"] = indicatorBaseObject.PERIOD;
        }

        protected override int GetTaIndicator()
        {
            // Fixed number for this class, independent of PERIOD.
            return 85;
        }
    }
}
