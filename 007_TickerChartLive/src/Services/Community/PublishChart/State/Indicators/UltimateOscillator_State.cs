/*
 * Describes an ultimate oscillator study for publishing. IndicatorBase reads a fixed JSON line
 * template and a one-entry series map from it. It also calls UpdateIndicatorParameters to copy the
 * three cycle lengths of the ULT formula into the output inputs, and GetTaIndicator for a constant
 * code. The constructor only forwards its arguments, so the wrapped formula must already be a ULT.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class UltimateOscillator_State : IndicatorBase
    {
        #region Member Functions

        /// <summary>
        /// Static, so the name of the ULT type can be read without an instance.
        /// </summary>
        public static string EquivalentFML
        {
            get
            {
                return typeof(ULT).ToString();
            }
        }

        public UltimateOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        /// <summary>
        /// Unlike the single-line templates, this one has DataSeriesForDisplay3 set to 1 and adds
        /// the four SecondaryLine keys.
        /// </summary>
        protected override string IndicatorParametersTemplate
        {
            get
            {
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 65535, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 5, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 1, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 33023, \"Station.Line.MinBarHeight\": 0, \"Station.Line.SecondaryLines\": 1, \"Station.Line.SecondaryLineType\": 1, \"Station.Line.SecondaryLineThickness\": 2, \"Station.Line.SecondaryLineColor\": 255, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// The map is rebuilt on each read and holds one entry: "Data Series" mapped to the first
        /// package series.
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
            // The cast throws InvalidCastException if _Formula is not a ULT, so this state must
            // only wrap a ULT formula.
            ULT formula = (ULT)_Formula;
            // Copies the three cycles unchanged to keys cycle_1 to cycle_3. Assigning a key
            // replaces any earlier value and leaves other keys alone.
            formulaInputs["cycle_1"] = formula.CYCLE1;
            formulaInputs["cycle_2"] = formula.CYCLE2;
            formulaInputs["cycle_3"] = formula.CYCLE3;
        }
        #endregion

        /// <summary>
        /// Fixed code that no other state class here returns.
        /// </summary>
        protected override int GetTaIndicator()
        {
            return 12;
        }
    }
}
