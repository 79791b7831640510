/*
 * Builds two named series, Companies% and Strategy%, plus a third, Hist, formed from them with the
 * minus operator. All three are returned in that order. No parameters are registered and no price
 * series is read.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class StrategyHistoricalData : TickerChartLib.FormulaBase {
        public StrategyHistoricalData() : base() {

        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;

            // Both inputs are created with FormulaData(0), so the subtraction below works on two
            // series built with that size.
            TickerChartLib.FormulaData Companies = new TickerChartLib.FormulaData(0);
            Companies.Name = "Companies%";
            Companies.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            TickerChartLib.FormulaData Strategy = new TickerChartLib.FormulaData(0);
            Strategy.Name = "Strategy%";
            Strategy.SetAttrs("UpColorBlack,DownColorBlack,Width2,StyleSolid,Normal");

            // Companies is the left operand and Strategy the right, and Hist is styled green up,
            // red down, as COLORSTICK.
            TickerChartLib.FormulaData Histogram = Companies - Strategy;
            Histogram.Name = "Hist";
            Histogram.SetAttrs("UpColorGreen,DownColorRed,Width1,StyleSolid,COLORSTICK");

            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { Companies, Strategy, Histogram}, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Strategy Historical Data"; }
        }
    }
}
