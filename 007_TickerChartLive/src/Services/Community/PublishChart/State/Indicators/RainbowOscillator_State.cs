/*
 * Maps an FML.RO formula to publishable JSON with a source, a levels count and a moving-average
 * type, exposing one output series named ROSERIE1.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class RainbowOscillator_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.RO).ToString();
            }

        }

        public RainbowOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                // The template's keys are source, levels and type, and UpdateIndicatorParameters
                // sets the same three.
                return @"{'source':{'id':$},'levels':$,'type':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                dicSeriesInPaackge.Add("ROSERIE1", _Package[0]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast ties this class to FML.RO; any other formula type throws
            // InvalidCastException here.
            var indicatorBaseObject = (FML.RO)_Formula;
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorBaseObject.SOURCE);
            formulaInputs["levels"] = indicatorBaseObject.LEVELS;
            // The type is found in two steps: FormulaBase.ParseSTDMA on MA_TYPE, then
            // ConvertMovingAverageToWebInt on that result.
            formulaInputs["type"] = PublishChartService.Instance.ConvertMovingAverageToWebInt(FormulaBase.ParseSTDMA(indicatorBaseObject.MA_TYPE));
        }

        protected override int GetTaIndicator()
        {
            // Fixed number for this class; it is not read from the formula.
            return 15;
        }
    }
}
