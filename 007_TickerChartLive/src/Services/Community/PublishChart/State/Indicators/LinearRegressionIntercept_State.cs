/*
 * Maps a linear regression intercept formula to chart-publishing state. The template declares
 * source and period, the close series comes from package slot 0, and UpdateIndicatorParameters
 * converts SOURCE through the PublishChartService singleton and copies PERIOD; EquivalentFML gives
 * "FML.LinearRegressionIntercept".
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;
using TickerChartLive;
using TickerChartLive.Services;
using TickerChartLive.Services.Community.PublishChart.State.Indicators;
using FML;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class LinearRegressionIntercept_State : IndicatorBase
    {
        public static string EquivalentFML { get { return typeof(FML.LinearRegressionIntercept).ToString(); } }
        public LinearRegressionIntercept_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
            : base(indicatorsState, area, formula, package, areaIndex) { }
        /// <summary>
        /// The same two keys are written by UpdateIndicatorParameters, so both must change
        /// together.
        /// </summary>
        protected override string IndicatorParametersTemplate { get { return @"{""source"":""%SOURCE%"",""period"":""%PERIOD%""}"; } }
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // A fresh dictionary per read keeps callers from sharing one mutable map.
                var returnValue = new Dictionary<string, FormulaData>();
                returnValue.Add("close", _Package[0]);
                return returnValue;
            }
        }
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException unless _Formula is an
            // FML.LinearRegressionIntercept.
            FML.LinearRegressionIntercept formula = (FML.LinearRegressionIntercept)_Formula;
            // SOURCE goes through the service conversion and PERIOD is stored as is.
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
            formulaInputs["period"] = formula.PERIOD;
        }
        protected override int GetTaIndicator()
        {
            FML.LinearRegressionIntercept formula = (FML.LinearRegressionIntercept)_Formula;
            // Apart from EquivalentFML, this fixed code is all that separates this state from the
            // forecast, R-squared and slope states.
            return 30;
        }
    }
}
