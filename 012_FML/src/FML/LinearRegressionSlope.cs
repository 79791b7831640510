/*
 * Returns the one purple series REGRESSION yields for REG_METHOD_SLOPE over PERIOD on the chosen
 * source. Like the RSquared formula, it leaves CreateOnMainArea unset.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class LinearRegressionSlope : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string SOURCE = "";
        public LinearRegressionSlope() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "9", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            d.Name = "S";
            // The argument order is series, method, then period; only this enum value separates
            // the slope formula from its three siblings.
            TickerChartLib.FormulaData d1 = REGRESSION(d, TickerChartLib.REG_METHOD.REG_METHOD_SLOPE, PERIOD);
            d1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Linear Regression Slope"; }
        }
    }
}
