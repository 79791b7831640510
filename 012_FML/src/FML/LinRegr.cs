/*
 * Builds a channel around the series LR returns for C over PERIOD bars. Run measures C's distance
 * from that series and takes the larger of that distance's MAXVALUE and absolute MINVALUE. It
 * scales this by POWER_VALUE percent and adds or subtracts it to give the upper and lower bands.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class LinRegr : TickerChartLib.FormulaBase {
        public double PERIOD;
        public double POWER_VALUE;

        public LinRegr() : base() {
            // Period accepts 1 to 1000 (default 14); Power_Value accepts 0 to 100 (default 100).
            AddParam("Period",      "14", "1",   "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("Power_Value", "100", "0", "100", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }

        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData teri = LR(C, PERIOD);
            teri.Name = "A";
            TickerChartLib.FormulaData teri1 = (C - teri);
            teri1.Name = "Dist";
            // Example: distances from -3 to 2 give 3, and POWER_VALUE 50 makes it 1.5; POWER_VALUE
            // 0 puts both bands on the centre.
            TickerChartLib.FormulaData teri2 = TickerChartLib.FormulaBase.MAX(MAXVALUE(teri1), ABS(MINVALUE(teri1))) * POWER_VALUE / 100d;
            teri2.Name = "M";
            TickerChartLib.FormulaData teri3 = (teri + teri2);
            teri3.Name = "Upper";
            TickerChartLib.FormulaData teri4 = (teri - teri2);
            teri4.Name = "Lower";
            TickerChartLib.FormulaData teri5 = teri; SETNAME(teri, "");
            SETTEXTVISIBLE(teri3, false);
            SETTEXTVISIBLE(teri4, false);
            // Output order is upper, lower, then centre.
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { teri3, teri4, teri5 }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Linear Regression Channels"; }
        }
    }
}
