/*
 * Describes a visible-range volume profile study for publishing. It mirrors the session profile:
 * display settings come from the first package series, while row size, value-area volume and row
 * layout come from the VPVR formula. Colours are converted by PublishChartService before they are
 * written. The difference is that this class writes no histogram volume-type colour. IndicatorBase
 * calls the overrides, and GetTaIndicator returns a constant code.
 */
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VolumeProfilerVisibleRange_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Static, so the VPVR type name can be read without an instance.
                return typeof(VPVR).ToString();
            }
        }

        public VolumeProfilerVisibleRange_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // Station.Line.Enable is 0, and the template is otherwise identical to the session
                // profile's.
                return "{\"Station.Line.Enable\": 0, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 16777215, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 2, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 16777215, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        /// <summary>
        /// Rebuilt on each read. Its single series is also the source of the display settings
        /// below.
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
            // Throws InvalidCastException if _Formula is not a VPVR.
            VPVR formula = (VPVR)_Formula;
            // The display values are read from the package's first series rather than from the
            // formula.
            FormulaData data = _Package[0];

            // The flags and width percentage are copied unchanged.
            formulaInputs["vertical_hist_show_boxes_behind"] = data.VolumeProfile_ShowVolumeProfileBars;
            formulaInputs["vertical_hist_poc_show"] = data.VolumeProfile_VolumeProfileLine_Show;
            formulaInputs["vertical_hist_width_percent"] = data.VolumeProfile_WidthPercentageOfTheBox;
            // Colours pass through ConvertToRGBA. Unlike the session profile, no histogram
            // volume-type colour is written.
            formulaInputs["vertical_hist_poc_color1"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_VolumeProfileLine_Color);
            formulaInputs["vertical_hist_up_volume_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_UpVolumeColor);
            formulaInputs["vertical_hist_down_volume_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_DownVolumeColor);
            formulaInputs["vertical_hist_value_area_up_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_ValueAreaUpColor);
            formulaInputs["vertical_hist_value_area_down_color"] = PublishChartService.Instance.ConvertToRGBA(data.VolumeProfile_ValueAreaDownColor);
            // Only the Left enum value yields "Left", and any other value yields "Right".
            formulaInputs["vertical_hist_placement"] = data.VolumeProfile_Placement == TickerChartLib.Services.VolumeProfileTypes.VolumeProfilePlacement.Left ? "Left" : "Right";
            formulaInputs["row_size"] = formula.ROWSIZE;
            formulaInputs["value_area_volume"] = formula.VALUEAREAVOLUME;
            // This is an exact, case-sensitive string match. "NUMBER OF ROWS" gives 2 and any
            // other text gives 1.
            formulaInputs["row_layout"] = formula.ROWSLAYOUT == "NUMBER OF ROWS" ? 2 : 1;
        }
        #endregion

        protected override int GetTaIndicator()
        {
            // Constant code, one above the session profile's code.
            return 99;
        }
    }
}
