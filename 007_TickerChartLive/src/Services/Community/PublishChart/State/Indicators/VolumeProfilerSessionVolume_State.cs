/*
 * Describes a session volume profile study for publishing. The template starts with
 * Station.Line.Enable at 0. UpdateIndicatorParameters takes display settings, such as visibility,
 * width, colours and placement, from the first package series. It takes row size, value-area
 * volume and row layout from the VPIS formula. Colours are converted by PublishChartService before
 * they are written. This class and the visible-range class write the same keys, except that this
 * one also writes vertical_hist_histogram_volume_type_color.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VolumeProfilerSessionVolume_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Static, so the VPIS type name can be read without an instance.
                return typeof(VPIS).ToString();
            }
        }

        public VolumeProfilerSessionVolume_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Unlike the line studies, Station.Line.Enable is 0 here and LineColor2 is
                // 16777215.
                return "{\"Station.Line.Enable\": 0, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 16777215, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 2, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 16777215, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// A new map on each read, with "Data Series" mapped to the first package series.
        /// UpdateIndicatorParameters reads this same series for its display settings.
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
            // Throws InvalidCastException if the wrapped formula is not a VPIS.
            VPIS formula = (VPIS)_Formula;
            // Display settings come from the series data rather than the formula, so both must be
            // present.
            FormulaData data = _Package[0];

            // The visibility flags and width percentage are copied unchanged.
            formulaInputs["vertical_hist_show_boxes_behind"] = data.VolumeProfile_ShowVolumeProfileBars;
            formulaInputs["vertical_hist_poc_show"] = data.VolumeProfile_VolumeProfileLine_Show;
            formulaInputs["vertical_hist_width_percent"] = data.VolumeProfile_WidthPercentageOfTheBox;
            // Each colour goes through ConvertToRGBA before it is written.
            formulaInputs["vertical_hist_poc_color1"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_VolumeProfileLine_Color);
            // Only the session profile writes this histogram colour key; the visible-range class
            // does not.
            formulaInputs["vertical_hist_histogram_volume_type_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_HistogramBoxColor);
            formulaInputs["vertical_hist_up_volume_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_UpVolumeColor);
            formulaInputs["vertical_hist_down_volume_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_DownVolumeColor);
            formulaInputs["vertical_hist_value_area_up_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_ValueAreaUpColor);
            formulaInputs["vertical_hist_value_area_down_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_ValueAreaDownColor);
            // Only the Left enum value maps to "Left". Every other placement value is written as
            // "Right".
            formulaInputs["vertical_hist_placement"] = data.VolumeProfile_Placement == TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement.Left ? "Left" : "Right";
            // Row size and value-area volume are copied unchanged from the formula.
            formulaInputs["row_size"] = formula.ROWSIZE;
            formulaInputs["value_area_volume"] = formula.VALUEAREAVOLUME;
            // The comparison is an exact, case-sensitive match. Only "NUMBER OF ROWS" gives 2, and
            // any other text, including a lower-case variant, gives 1.
            formulaInputs["row_layout"] = formula.ROWSLAYOUT == "NUMBER OF ROWS" ? 2 : 1;
        }
        #endregion

        protected override int GetTaIndicator()
        {
            // Constant code, one below the visible-range profile's code.
            return 98;
        }
    }
}
