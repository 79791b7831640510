using TickerChartLib.DataProvider;

namespace FML {
    public class PrimeNumberBands : TickerChartLib.FormulaBase {
        public PrimeNumberBands() : base() {
            this.CreateOnMainArea = true;
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // FILLNAN blanks the band (NaN) on the bars where C is NaN, so the empty bars after the
            // last real one show no band. The bottom band is handled the same way.
            TickerChartLib.FormulaData d = FILLNAN(PrimeNumberBands_Top(),  C);
            d.Name = "Top";
            d.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
        
            TickerChartLib.FormulaData d1 = FILLNAN(PrimeNumberBands_Bottom(), C);
            d1.Name = "Bottom";
            d1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d, d1 }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Prime Numbers Bands"; }
        }
    }
}
