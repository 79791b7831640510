/*
 * Returns one red series taken straight from Median(), with no parameters; CreateOnMainArea is set
 * in the constructor.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class MPrice : TickerChartLib.FormulaBase {
        public MPrice() : base() {
            this.CreateOnMainArea = true;
        }

        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            // DataProvider is assigned from DP before Median() is called.
            this.DataProvider = DP;
            TickerChartLib.FormulaData teri13 = Median();
            teri13.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { teri13 }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Median Price"; }
        }
    }
}
