/*
 * Produces a single line, the plain average of four MA series of C. Their lengths are PERIOD1 to
 * PERIOD4, with defaults of 3, 6, 12 and 24.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class BBI : FormulaBase
    {
        public double PERIOD1;
        public double PERIOD2;
        public double PERIOD3;
        public double PERIOD4;

        #region IFormula Members
        public BBI()
        {
            AddParam("Period1", "3", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period2", "6", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period3", "12", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period4", "24", "1", "1000", "", FormulaParamType.INT);
            CreateOnMainArea = true;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each MA has equal weight. If the four averages are 10, 11, 12 and 13, BBI is 46 / 4
            // = 11.5. No Name is set on this series.
            FormulaData BBI = (MA(C, PERIOD1) + MA(C, PERIOD2) + MA(C, PERIOD3) + MA(C, PERIOD4)) / 4;
            BBI.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { BBI});


        }

        public override string Description
        {
            get
            {
                return "algorithm\n\nBBI = a weighted sum of the other indicators that have a bullish trend.";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Bullish-Barish";
            }
        }

        #endregion
    }
}
