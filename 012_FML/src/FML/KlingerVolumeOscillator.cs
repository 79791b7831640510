/*
 * Produces two series: the oscillator from KlingerVolumeOscillator, and a Signal line that runs
 * MATYPE over that oscillator with the same period and MA kind. Both go into the package in that
 * order.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class KlingerVolumeOscillator : TickerChartLib.FormulaBase {
        public double PERIOD;
        public double SHORTCYCLE;
        public double LONGCYCLE;
        public string MA_TYPE = "";
        public KlingerVolumeOscillator() : base() {
            AddParam("Period", "13", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("ShortCycle", "34", "2", "250", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("LongCycle", "55", "2", "250", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "MA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // LONGCYCLE is passed before SHORTCYCLE, the reverse of the order the fields and
            // parameters are declared in, so swapping them here would change which cycle fills
            // which slot.
            TickerChartLib.FormulaData fd = KlingerVolumeOscillator(PERIOD, LONGCYCLE, SHORTCYCLE, ParseSTDMA(MA_TYPE));
            fd.Name = "KlingerVolumeOscillator";
            fd.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            // Signal can only be built after fd exists. ParseSTDMA runs again on the same MA_TYPE,
            // so both steps use the same MA kind.
            TickerChartLib.FormulaData fd1 = MATYPE(ParseSTDMA(MA_TYPE), fd, PERIOD);
            fd1.Name = "Signal";
            fd1.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { fd, fd1 }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Klinger Volume Oscillator"; }
        }
    }
}
