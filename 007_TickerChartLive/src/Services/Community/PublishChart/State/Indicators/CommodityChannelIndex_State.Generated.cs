/*
 * Exposes the Commodity Channel Index formula through the IndicatorBase overrides: a period
 * template defaulting to 14, package entry 0 named UpBand, a parameter update copying PERIOD, and
 * a fixed indicator number.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class CommodityChannelIndex_State : IndicatorBase
    {
        /// <summary>
        /// Built with typeof, so the result always matches the namespace and name of FML.CCI.
        /// </summary>
        public static string EquivalentFML { get { return typeof(FML.CCI).ToString(); } }
        public CommodityChannelIndex_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate { get { return
@"{
    ""period"": 14
}";
}}

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var d = new Dictionary<string, FormulaData>();
                d.Add("UpBand", _Package[0]);
                return d;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            FML.CCI specializedFormula = (FML.CCI)_Formula;

            formulaInputs["period"] = specializedFormula.PERIOD;
        }
        protected override int GetTaIndicator() { return 33; }
    }
}
