/*
 * Describes a volume oscillator study for publishing. IndicatorBase reads a fixed JSON line
 * template and a one-entry series map from it. It also calls UpdateIndicatorParameters, which
 * writes the VOSC formula's short and long lengths plus two settings converted to web integers.
 * GetTaIndicator returns a constant code. For both converted settings, the formula's text is
 * parsed first and the parsed value is then translated by PublishChartService.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VolumeOscillator_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Static, so the VOSC type name is available without an instance.
                return typeof(VOSC).ToString();
            }
        }

        public VolumeOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 16776960, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 10, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 33023, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// Rebuilt on each read, with "Data Series" mapped to the first package series.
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
            // Throws InvalidCastException unless _Formula is a VOSC.
            VOSC formula = (VOSC)_Formula;

            // The short and long lengths are copied unchanged under their own keys.
            formulaInputs["short"] = formula.SHORT;
            formulaInputs["long"] = formula.LONG;
            // This takes two steps. FormulaBase.ParseChooseDiffMethod turns the METHOD text into a
            // parsed value, and the service then maps that value to the integer the web side
            // expects.
            formulaInputs["method"] = PublishChartService.Instance.ConvertChooseDiffMethodToWebInt(FormulaBase.ParseChooseDiffMethod(formula.METHOD));
            // MA_TYPE follows the same pattern: it is parsed with ParseSTDMA, then converted to
            // the web moving-average integer.
            formulaInputs["ma_type"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(formula.MA_TYPE));
        }
        #endregion

        protected override int GetTaIndicator()
        {
            // Fixed code, unique among these classes.
            return 10;
        }
    }
}
