/*
 * Describes a chart's typical price study for publishing. It supplies a fixed JSON template of
 * Station.Line settings, names the package's first series "Data Series", adds no formula inputs
 * and returns a constant indicator code. IndicatorBase calls each of these overrides. The
 * constructor only forwards its arguments to the base, and the class adds no state of its own.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class TypicalPrice_State : IndicatorBase
    {
        #region Member Functions

        /// <summary>
        /// Static, so the namespace-qualified name of the TPRICE type can be read without building
        /// a state object.
        /// </summary>
        public static string EquivalentFML
        {
            get
            {
                return typeof(TPRICE).ToString();
            }
        }

        /// <summary>
        /// Passes every argument to IndicatorBase unchanged and does nothing else.
        /// </summary>
        public TypicalPrice_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        /// <summary>
        /// A fixed JSON object literal. Unlike the oscillator templates, it has no SecondaryLines
        /// keys.
        /// </summary>
        protected override string IndicatorParametersTemplate
        {
            get
            {
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 2039583, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 2, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 33023, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// Builds a new dictionary on every read, so a caller that edits the result never changes
        /// what a later read returns.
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

        /// <summary>
        /// Writes nothing, so formulaInputs keeps whatever keys it already held when it was passed
        /// in.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
        }
        #endregion

        /// <summary>
        /// Returns a fixed code. Each state class in this folder returns a different value, so a
        /// copied class must change it.
        /// </summary>
        protected override int GetTaIndicator()
        {
            return 37;
        }
    }
}
