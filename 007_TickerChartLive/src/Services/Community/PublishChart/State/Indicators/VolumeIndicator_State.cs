/*
 * Describes a volume study for publishing. It gives IndicatorBase a fixed JSON line template, a
 * one-entry series map and a constant indicator code. It writes no formula inputs, so the
 * published study carries only the template settings and series. The constructor only forwards its
 * arguments to the base class.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VolumeIndicator_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Static, so the VOL type name can be read without an instance.
                return typeof(VOL).ToString();
            }
        }

        public VolumeIndicator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Unlike most templates here, LineColor2 is 16777215 rather than 33023, and Scale
                // is 7.
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 16711680, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 7, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 16777215, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// A fresh map on each read, holding "Data Series" mapped to the first package series.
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
        /// Writes nothing, so formulaInputs keeps its incoming keys unchanged.
        /// </summary>
        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
        }
        #endregion

        /// <summary>
        /// The only code above 99 among these state classes, and distinct from all the others.
        /// </summary>
        protected override int GetTaIndicator()
        {
            return 1000;
        }
    }
}
