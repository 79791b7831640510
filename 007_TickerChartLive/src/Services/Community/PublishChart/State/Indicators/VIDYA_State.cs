/*
 * Describes the VIDYA formula when a chart is published. It reports the formula's type name and a
 * fixed JSON template of line display settings. It exposes the package's first data series under
 * the key "Data Series". It copies the formula's source, period and scale into the published
 * inputs. The constructor passes everything to the base class, and the overrides here return
 * values for that base class to use.
 */
using Common;
using FML;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class VIDYA_State : IndicatorBase
    {
        #region Member Functions

        public static string EquivalentFML
        {
            get
            {
                // Type.ToString gives the full type name of VIDYA, namespace included.
                return typeof(VIDYA).ToString();
            }
        }

        public VIDYA_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex)
        {
        }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // This is a constant string, so none of these values depend on the formula
                // instance.
                return "{\"Station.Line.Enable\": 1, \"Station.Line.LineThickness\": 2, \"Station.Line.LineType\": 1, \"Station.Line.LineColor\": 330557, \"Station.Line.LineArrowOn\": 0, \"Station.Line.Scale\": 2, \"Station.Line.PriceScaleId\": -1, \"Station.Line.SelectedDataSeries\": 1, \"Station.Line.DataSeriesForDisplay1\": 0, \"Station.Line.DataSeriesForDisplay2\": 0, \"Station.Line.DataSeriesForDisplay3\": 0, \"Station.Line.DataSeriesForDisplay4\": 0, \"Station.Line.HistogramLowerLimit\": 0, \"Station.Line.TransparentLines\": 0, \"Station.Line.RowSize\": 0, \"Station.Line.DotVSpace\": 2, \"Station.Line.DotHSpace\": 2, \"Station.Line.Width\": 4, \"Station.Line.SplitWidth\": 2, \"Station.Line.GradientOn\": 0, \"Station.Line.LineColor2\": 33023, \"Station.Line.MinBarHeight\": 0, \"Station.Line.StudyLinesMultiplier\": 0.0, \"Station.Line.HistogramAreaType\": 1, \"Station.Line.BackGround\": 1, \"Station.Line.BackGroundColor\": 16449245, \"Station.Line.BackGroupFromTop\": 0, \"Station.Line.BackGroupFromBottom\": 0, \"Station.Line.ShowLineName\": 1, \"Station.Line.UseStudyColor\": 0, \"Station.Line.UseStudyThickness\": 0}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // A new dictionary is built on each read, so callers never share or alter one
                // copy.
                Dictionary<string, FormulaData> list = new Dictionary<string, FormulaData>();
                // This assumes the package holds at least one series, and only the first one is
                // exposed.
                list.Add("Data Series", _Package[0]);
                return list;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if _Formula is not a VIDYA.
            VIDYA formula = (VIDYA)_Formula;
            
            formulaInputs["input_value"] = PublishChartService.Instance.ConvertSourceToWebSource(formula.SOURCE);
            formulaInputs["period"] = formula.PERIOD;
            // R2SCALE is read as a percentage. For example, 70 becomes 0.7, which is then rounded
            // to 2 decimals with a null first argument.
            formulaInputs["r2_multiplier"] = FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(null, ConversionUtils.ToDouble(formula.R2SCALE) / 100.0, 2);
        }
        #endregion

        protected override int GetTaIndicator()
        {
            // This fixed indicator code is returned whatever the formula's settings.
            return 5;
        }
    }
}
