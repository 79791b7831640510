/*
 * Describes a weighted moving average study for publishing. IndicatorBase reads a fixed JSON line
 * template and a one-entry series map from it. UpdateIndicatorParameters writes the WEIGHTEDMA
 * formula's converted source and raw period, and GetTaIndicator returns a constant code. Apart
 * from the formula type and the code, the input handling matches the variable moving average
 * state.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class WeightedMovingAverage_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Static, so the WEIGHTEDMA type name can be read without an instance.
                return typeof(WEIGHTEDMA).ToString();
            }
        }

        public WeightedMovingAverage_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 13158400, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 2, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 33023, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// A new map on each read, holding "Data Series" mapped to the first package series.
        /// </summary>
        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                Dictionary<string, FormulaData> list = new Dictionary<string, FormulaData>();
                list.Add("Data Series", _Package[0]);
                return list;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // Throws InvalidCastException unless _Formula is a WEIGHTEDMA.
            WEIGHTEDMA formula = (WEIGHTEDMA)_Formula;

            // PublishChartService converts the source to its web form before it is stored under
            // input_value.
            formulaInputs["input_value"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
            // The period is copied unchanged; existing keys of the same name are replaced.
            formulaInputs["period"] = formula.PERIOD;
        }
        #endregion

        protected override int GetTaIndicator()
        {
            // Fixed code, unique among these state classes.
            return 7;
        }
    }
}
