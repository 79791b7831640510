/*
 * Reads the chosen source through FML and returns the single series that RO returns when given
 * that source, LEVELS and the parsed MA kind, named Rainbow Oscillator and styled blue.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class RO : TickerChartLib.FormulaBase {
        public double LEVELS;
        public string SOURCE = "";
        public string MA_TYPE = "";
        public RO() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Levels", "3", "1", "100", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "MA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData src = FML(SOURCE);
            // LEVELS stays a double here, with no cast to int before the call, unlike the period
            // in the random walk formula; the MA_TYPE text is parsed by ParseSTDMA first.
            TickerChartLib.FormulaData val = RO(src, LEVELS, ParseSTDMA(MA_TYPE));
            val.Name = "Rainbow Oscillator";
            val.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { val }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Rainbow Oscillator"; }
        }
    }
}
