/*
 * Maps a ZigLabel formula to the web indicator ZIGZAGLABEL. The n parameter is copied from the
 * formula, and the first two package entries are published as the n and label series.
 */
using Common;
using FML;
using Newtonsoft.Json.Linq;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    /// <summary>
    /// Publishes a zig-cybenix label indicator, which carries its own "n" input and two output series.
    /// </summary>
    public class ZigCybenixLabel_State: IndicatorBase
    {
        public static string EquivalentFML
        {
            get { return typeof(ZigLabel).ToString();}
        }

        public ZigCybenixLabel_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex): 
            base(indicatorsState, area, formula, package, areaIndex) {}

        protected override string IndicatorParametersTemplate
        {
            get { return "{ \"n\" : null }"; }
        }

        protected override System.Collections.Generic.Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dictionary = new System.Collections.Generic.Dictionary<string, FormulaData>();
                // Series order is positional: entry 0 becomes n and entry 1 becomes label, so the
                // package must hold at least two entries.
                dictionary.Add("n", _Package[0]);
                dictionary.Add("label", _Package[1]);
                return dictionary;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            // The cast assumes the formula is a ZigLabel. N replaces the template's null.
            var zigCybenixLabel = (ZigLabel) _Formula;
            formulaInputs["n"] = zigCybenixLabel.N;
        }

        protected override int GetTaIndicator()
        {
            return (int)WebTaType.ZIGZAGLABEL;
        }
    }
}
