/*
 * Serves as the generic form of the four linear regression formulas. The regression kind comes
 * from the Regression_Type text via ParseREGMethod instead of a fixed REG_METHOD value, and the
 * one purple series from REGRESSION is returned.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class REGRESSION : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string SOURCE = "";
        public string REGRESSION_TYPE = "";
        public REGRESSION() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "9", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            // The text in REGRESSION_TYPE reaches ParseREGMethod unchanged, so whatever this
            // combobox supplies decides the regression kind.
            AddParam("Regression_Type", "RSquared", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            d.Name = "S";
            // Inside this class, the three-argument call returns FormulaData, so it reaches the
            // inherited method named REGRESSION, not the constructor.
            TickerChartLib.FormulaData d1 = REGRESSION(d, ParseREGMethod(REGRESSION_TYPE), PERIOD);
            d1.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Linear Regression"; }
        }
    }
}
