/*
 * Reads the chosen source through FML, passes it to PNO, and returns the result as one blue series
 * named Prime Number Oscillator; Source is the only parameter.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class PNO : TickerChartLib.FormulaBase {
        public string SOURCE = "";
        public PNO() : base() {
            AddParam("Source", "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            // Unlike PGO, this call takes a series rather than a period, so changing Source
            // changes the input but there is no length to set.
            TickerChartLib.FormulaData d1 = PNO(d);
            d1.Name = "Prime Number Oscillator";
            d1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Prime Number Oscillator"; }
        }
    }
}
