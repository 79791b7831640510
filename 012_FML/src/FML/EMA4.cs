/*
 * Returns four EMA series of CLOSE named MA1 to MA4. Their lengths are P1 to P4, with defaults of
 * 5, 10, 20 and 60, and each is computed on its own.
 */
using System.Runtime.InteropServices;

using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class EMA4 : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;


        #region IFormula Members
        public EMA4()
        {
            AddParam("P1", "5", "1", "300", "", FormulaParamType.INT);
            AddParam("P2", "10", "1", "300", "", FormulaParamType.INT);
            AddParam("P3", "20", "1", "300", "", FormulaParamType.INT);
            AddParam("P4", "60", "1", "300", "", FormulaParamType.INT);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
           DataProvider = DP;

            // Each line reads CLOSE directly, so changing one period affects only its own series.
            // The package keeps the P1 to P4 order.
            FormulaData MA1 = EMA(CLOSE, P1);
            MA1.Name = "MA1";
            FormulaData MA2 = EMA(CLOSE, P2);
            MA2.Name = "MA2";
            FormulaData MA3= EMA(CLOSE, P3);
            MA3.Name = "MA3";
            FormulaData MA4 = EMA(CLOSE, P4);
            MA4.Name = "MA4";

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 });

        }

        public override string Description
        {
            get
            {
                return "An exponential moving average (EMA) is calculated by adding a percentage of yesterday's moving average to a percentage of today's closing value.  In this way an investor can put more emphasis on more recent data and less weight on past data in the calculation of the moving average.";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Exponential Moving Averages";
            }
        }

        #endregion
    }
}
