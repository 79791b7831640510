/*
 * Builds two series, High and Low, from RandomWalkIndex_High and RandomWalkIndex_Low with the same
 * period, styles them blue and green, and returns them in that order.
 */
using System;

using TickerChartLib.DataProvider;

namespace FML {
    public class RandomWalkIndex : TickerChartLib.FormulaBase {
        public double PERIOD;
        public RandomWalkIndex() : base() {
            AddParam("Period", "14", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }

        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // PERIOD is cast to int, which truncates toward zero, so 14.9 becomes 14; both calls
            // get the same truncated value.
            TickerChartLib.FormulaData High = RandomWalkIndex_High((int)PERIOD);
            TickerChartLib.FormulaData Low = RandomWalkIndex_Low((int)PERIOD);
            High.Name = "High";
            High.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            Low.Name = "Low";
            Low.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { High, Low }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Random Walk Index"; }
        }
    }
}
