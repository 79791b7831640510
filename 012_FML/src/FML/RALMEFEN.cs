using TickerChartLib.DataProvider;

namespace FML {
    public class RALMEFEN : TickerChartLib.FormulaBase {
        public double PERIOD;
        public double SHORTCYCLE;
        public double LONGCYCLE;
        public string SOURCE = "";
        public string MA_TYPE = "";
        public RALMEFEN() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "14", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            // ShortCycle and LongCycle are bounded 2 to 9920, far wider than the 250 limit in RAVI
            // and Klinger.
            AddParam("ShortCycle", "13", "2", "9920", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("LongCycle", "25", "2", "9920", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "MA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData src = FML(SOURCE);
            // The arguments are period, short cycle, long cycle, then MA kind. FILLNAN blanks the
            // result (NaN) on the bars where the source is NaN, such as the empty bars added after
            // the last real one.
            TickerChartLib.FormulaData val = FILLNAN(RALMEFEN(src, PERIOD, SHORTCYCLE, LONGCYCLE, ParseSTDMA(MA_TYPE)), src);
            val.Name = "RALMEFEN";
            val.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { val }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Schaff Trend Cycle"; }
        }
    }
}
