/*
 * Returns one blue series named QStick from QStick(PERIOD, parsed MA kind). No source is read, so
 * Period and MA_Type are the only inputs.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class QStick : TickerChartLib.FormulaBase {
        public double PERIOD;
        public string MA_TYPE = "";
        public QStick() : base() {
            AddParam("Period", "14", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "MA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // The MA_TYPE text goes through ParseSTDMA first. The variable is named src, but it
            // holds the finished QStick output, not an input series.
            TickerChartLib.FormulaData src = QStick(PERIOD, ParseSTDMA(MA_TYPE));
            src.Name = "QStick";
            src.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { src }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "QStick"; }
        }
    }
}
