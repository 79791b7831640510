/*
 * Maps a ZIG formula to the web indicator ZIG, with a single zig series taken from the first
 * package entry. UpdateIndicatorParameters rewrites source and indexedTo from the formula's SOURCE
 * and copies its reversal amount.
 */
using System.Collections.Generic;
using FML;
using Newtonsoft.Json.Linq;
using TickerChartLib;

namespace TickerChartLive.Services.Community.PublishChart.State.Indicators
{
    /// <summary>
    /// Publishes a zig-cybenix indicator with one output series and a reversal threshold.
    /// </summary>
    public class ZigCybenix_State : IndicatorBase
    {
        public static string EquivalentFML
        {
            get { return typeof(ZIG).ToString(); }

        }

        public ZigCybenix_State(IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex):
            base(indicatorsState, area, formula, package, areaIndex){}

        protected override string IndicatorParametersTemplate
        {
            // Both "byTick" and "dynamicZigCybenix" stay false because nothing below overwrites them.
            get { return  "{  \"source\" : \"C\", \"indexedTo\" : \"C\", \"reversalAmount\" : null, \"byTick\" : false, \"dynamicZigCybenix\" : false }"; }
        }

        protected override Dictionary<string, FormulaData> SeriesInPackage
        {
            get
            {
                var dictionary = new Dictionary<string, FormulaData>();
                dictionary.Add("zig", _Package[0]);
                return dictionary;
            }
        }

        protected override void UpdateIndicatorParameters(JToken formulaInputs)
        {
            ZIG zigzag = (ZIG) _Formula;

            // The test ignores case, so volume, Volume and VOLUME all fall back to CLOSE for both
            // keys. A null SOURCE throws NullReferenceException at ToUpper.
            if (zigzag.SOURCE.ToUpper() == "VOLUME")
            {
                formulaInputs["source"] = "CLOSE";
                formulaInputs["indexedTo"] = "CLOSE";
            }
            else
            {
                // Both branches overwrite source and indexedTo, so the template's C defaults never
                // reach the output. Here the two keys get the same converted value.
                formulaInputs["source"] = PublishChartService.Instance.ConvertSourceToWebSource(zigzag.SOURCE);
                formulaInputs["indexedTo"] = PublishChartService.Instance.ConvertSourceToWebSource(zigzag.SOURCE);
            }

            // REVERSAL_AMOUNT replaces the template's null on every call.
            formulaInputs["reversalAmount"] = zigzag.REVERSAL_AMOUNT;
        }

        protected override int GetTaIndicator()
        {
            return (int) WebTaType.ZIG;
        }
    }
}
