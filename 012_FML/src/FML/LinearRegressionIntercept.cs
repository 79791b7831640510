/*
 * Follows the same flow as the forecast formula but asks REGRESSION for REG_METHOD_INTERCEPT:
 * source via FML, named S, one purple series returned.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class LinearRegressionIntercept : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string SOURCE = "";
        public LinearRegressionIntercept() : base() {
            this.CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "9", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            d.Name = "S";
            // Only the enum value differs from the forecast, RSquared and slope formulas. d1 is
            // given no Name here; only the source d is named S.
            TickerChartLib.FormulaData d1 = REGRESSION(d, TickerChartLib.REG_METHOD.REG_METHOD_INTERCEPT, PERIOD);
            d1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Linear Regression Intercept"; }
        }
    }
}
