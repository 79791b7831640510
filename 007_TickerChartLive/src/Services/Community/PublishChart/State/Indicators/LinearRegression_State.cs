/*
 * Describes a regression formula to IndicatorBase for chart publishing. It supplies a template
 * with period and source defaults and maps the single REG output to package position 0. It copies
 * the formula's source and period into the parsed JSON and derives the indicator code from the
 * formula's regression type.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class LinearRegression_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.REGRESSION).ToString(); } }

        public LinearRegression_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        /// <summary>
        /// PERIOD 14 and SOURCE 0 are defaults that UpdateIndicatorParameters overwrites; SERIES
        /// has one entry, matching the one key in SeriesInPackage.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return "{\"PERIOD\":14,\"SOURCE\":0,\"SERIES\":[" + SERIES_STYLE_TEMPLATE + "]}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("REG", _Package[0]);
                return dictionary;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            var indicatorParameters = (FML.REGRESSION)_Formula;
            // The desktop source value goes through PublishChartService's converter before it is
            // stored, so the JSON holds the web form, not the raw SOURCE.
            formulaInputs["SOURCE"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorParameters.SOURCE);
            formulaInputs["PERIOD"] = indicatorParameters.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            // The REGRESSION_TYPE text is parsed to a REG_METHOD, and each method maps to a fixed
            // code: LINER gives 29, LOGRE 30, EXP 27 and PWR 28. Any other method keeps the
            // starting 28, the same as PWR. For example, a linear type returns 29.
            REG_METHOD regMethod = FormulaBase.ParseREGMethod(((FML.REGRESSION)_Formula).REGRESSION_TYPE);
            int iregtype = 28;
            switch (regMethod)
            {
                case REG_METHOD.LINER: iregtype = 29; break;
                case REG_METHOD.LOGRE: iregtype = 30; break;
                case REG_METHOD.EXP: iregtype = 27; break;
                case REG_METHOD.PWR: iregtype = 28; break;
            }
            return iregtype;
        }
    }
}
