/*
 * Reads the chosen source through FML and hands it to RAVI with the short and long cycles,
 * returning the result as one blue series named RAVI.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class RAVI : TickerChartLib.FormulaBase {
        public double SHORTCYCLE;
        public double LONGCYCLE;
        public string SOURCE = "";
        public RAVI() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("ShortCycle", "9", "2", "250", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("LongCycle", "14", "2", "250", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            // SHORTCYCLE is passed before LONGCYCLE here, in declaration order, whereas the
            // Klinger formula passes the long cycle first; keep each call's order as it stands.
            TickerChartLib.FormulaData d1 = RAVI(d,SHORTCYCLE, LONGCYCLE);
            d1.Name = "RAVI";
            d1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "RAVI"; }
        }
    }
}
