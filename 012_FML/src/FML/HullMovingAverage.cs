/*
 * Builds one series named HMA: it reads the chosen source through FML, then passes it to
 * HullMovingAvearge with PERIOD and the parsed MA kind, and returns it as the only series in the
 * package.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class HullMovingAverage : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string SOURCE = "";
        public string MA_TYPE = "";
        public HullMovingAverage() : base() {
            this.CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period", "16", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "WEIGHTEDMA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            // DataProvider is assigned from DP before FML or any other series call in this method
            // runs.
            this.DataProvider = DP;
            TickerChartLib.FormulaData src = FML(SOURCE);
            // The MA_TYPE text goes through ParseSTDMA before it is handed on, and PERIOD is
            // passed as a double with no rounding.
            TickerChartLib.FormulaData vals = HullMovingAvearge(src, PERIOD, ParseSTDMA(MA_TYPE));
            vals.Name = "HMA";
            vals.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { vals }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Hull Moving Average"; }
        }
    }
}
