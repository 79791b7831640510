/*
 * Returns the one purple series REGRESSION yields for REG_METHOD_RSQUARED over PERIOD on the
 * chosen source. Unlike the forecast and intercept formulas, it does not set CreateOnMainArea.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class LinearRegressionRSquared : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string SOURCE = "";
        public LinearRegressionRSquared() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "9", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            d.Name = "S";
            // The argument order is series, method, then period, and PERIOD is passed as a double
            // without rounding.
            TickerChartLib.FormulaData d1 = REGRESSION(d, TickerChartLib.REG_METHOD.REG_METHOD_RSQUARED, PERIOD);
            d1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Linear Regression RSquared"; }
        }
    }
}
