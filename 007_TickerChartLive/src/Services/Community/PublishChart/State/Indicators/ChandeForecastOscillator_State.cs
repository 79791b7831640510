/*
 * Turns an indicator built on FML.CFO into publishable JSON by overriding the IndicatorBase hooks:
 * template keys, named output series, parameter values and the number from GetTaIndicator.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    public class ChandeForecastOscillator_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get
            {
                return typeof(FML.CFO).ToString();
            }

        }

        public ChandeForecastOscillator_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex) : base(indicatorsState, area, formula, package, areaIndex) { }

        protected override string IndicatorParametersTemplate
        {
            get
            {
                return @"{'source':{'id':$},'period':$}";
            }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                // A new dictionary is built on every read. It reads _Package[0], so the package
                // must hold at least one series.
                var dicSeriesInPaackge = new Dictionary<string, FormulaData>();

                dicSeriesInPaackge.Add("CFOSERIE1", _Package[0]);

                return dicSeriesInPaackge;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast throws InvalidCastException if _Formula is not FML.CFO, so this class must
            // only be created for that formula type.
            var indicatorBaseObject = (FML.CFO)_Formula;
            formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(indicatorBaseObject.SOURCE);
            formulaInputs["period"] = indicatorBaseObject.PERIOD;
        }

        protected override int GetTaIndicator()
        {
            return 78;
        }
    }
}
