/*
 * Reads the chosen source through FML and names it S, then returns the single purple series that
 * REGRESSION gives for REG_METHOD_FORECAST over PERIOD.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class LinearRegressionForecast : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string SOURCE = "";
            public LinearRegressionForecast() : base() {
            // Set here and in the intercept formula, but not in the RSquared and slope formulas,
            // which otherwise share this code.
            this.CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "9", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            d.Name = "S";
            // The regression kind is fixed by this enum value, whereas the generic REGRESSION
            // formula picks it from text through ParseREGMethod.
            TickerChartLib.FormulaData d1 = REGRESSION(d, TickerChartLib.REG_METHOD.REG_METHOD_FORECAST, PERIOD);
            d1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Linear Regression Forecast"; }
        }
    }
}
