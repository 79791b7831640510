/*
 * Describes a vertical horizontal filter study for publishing. IndicatorBase reads a fixed JSON
 * template, which includes secondary-line settings, and a one-entry series map. It also calls
 * UpdateIndicatorParameters to write the VHF formula's converted source and raw period.
 * GetTaIndicator returns a constant code. The class has no fields and relies on the base class for
 * the formula and package.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VerticalHorizontalFilter_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Static, so the VHF type name can be read without creating a state.
                return typeof(VHF).ToString();
            }
        }

        public VerticalHorizontalFilter_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Like the oscillator templates, this one has DataSeriesForDisplay3 set to 1 and
                // includes the SecondaryLine keys. Its SecondaryLineColor differs from theirs.
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 65280, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 10, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 1, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 33023, \"Station.Line.MinBarHeight\": 0, \"Station.Line.SecondaryLines\": 1, \"Station.Line.SecondaryLineType\": 1, \"Station.Line.SecondaryLineThickness\": 2, \"Station.Line.SecondaryLineColor\": 16777215, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// Rebuilt on every read, with one entry mapping "Data Series" to the first package series.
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
            // Throws InvalidCastException if the wrapped formula is not a VHF.
            VHF formula = (VHF)_Formula;

            // The source goes through the service's web conversion rather than being copied raw.
            formulaInputs["input_value"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
            // The period is written unchanged. Existing keys with the same name are replaced.
            formulaInputs["period"] = formula.PERIOD;
        }
        #endregion

        protected override int GetTaIndicator()
        {
            // Constant code that no other class here returns.
            return 11;
        }
    }
}
