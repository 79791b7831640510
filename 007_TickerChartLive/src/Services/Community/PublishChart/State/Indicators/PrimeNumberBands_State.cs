/*
 * Supplies IndicatorBase with a parameterless description of the prime-number bands indicator. It
 * exposes two package series, slot 0 as "close" and slot 1 as "low", and returns the fixed code
 * 60. FML is not imported, so the formula type is named in full and the TickerChartLib types are
 * written fully qualified.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class PrimeNumberBands_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.PrimeNumberBands).ToString(); } }
        public PrimeNumberBands_State(IndicatorsState indicatorsState, TickerChartLib.FormulaArea area, TickerChartLib.FormulaBase formula, TickerChartLib.FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{}"; } }
        protected override Dictionary<string, TickerChartLib.FormulaData> SeriesInPackage
        {
            get
            {
                var returnValue = new Dictionary<string, TickerChartLib.FormulaData>();
                returnValue.Add("close", _Package[0]);
                // Reading _Package[1] means the package must hold at least two series.
                returnValue.Add("low", _Package[1]);
                return returnValue;
            }
        }


        /// <summary>
        /// The template is "{}", so no formula value is copied.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
        }
        protected override int GetTaIndicator()
        {
            return 60;
        }
    }
}
