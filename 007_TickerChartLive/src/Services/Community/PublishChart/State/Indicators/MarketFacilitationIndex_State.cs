/*
 * Supplies IndicatorBase with a parameterless description of the market facilitation index. It
 * gives the FML type name, an empty template, package slot 0 as "close", and the constant code 72.
 * Only FML is imported here, so the TickerChartLib types are written fully qualified.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using FML;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class MarketFacilitationIndex_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.MarketFacilitationIndex).ToString(); } }
        public MarketFacilitationIndex_State(IndicatorsState indicatorsState, TickerChartLib.FormulaArea area, TickerChartLib.FormulaBase formula, TickerChartLib.FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        protected override string IndicatorParametersTemplate { get { return @"{}"; } }
        protected override Dictionary<string, TickerChartLib.FormulaData> SeriesInPackage
        {
            get
            {
                // Each read returns a fresh single-entry dictionary.
                var returnValue = new Dictionary<string, TickerChartLib.FormulaData>();
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        /// <summary>
        /// Left empty because the "{}" template has no placeholder to fill.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {

        }
        protected override int GetTaIndicator()
        {
            return 72;
        }
    }
}
