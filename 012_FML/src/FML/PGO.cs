/*
 * Returns the one series from PGO(PERIOD), named Pretty Good Oscillator and styled blue; Period is
 * its only parameter.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class PGO : TickerChartLib.FormulaBase {
        public double PERIOD;
        public PGO() : base() {
            AddParam("Period", "14", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // PERIOD is passed as a double with no rounding, and this call returns FormulaData, so
            // it is the inherited method rather than the constructor.
            TickerChartLib.FormulaData d = PGO(PERIOD);
            d.Name = "Pretty Good Oscillator";
            d.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Pretty Good Oscillator"; }
        }
    }
}
