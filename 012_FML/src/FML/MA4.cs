/*
 * Draws four moving averages of the close on one chart, each with its own period from P1 to P4.
 * Run computes them independently with MA and returns them in the order MA1, MA2, MA3, MA4, so a
 * consumer that reads the package by position sees the shortest default period first.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class MA4 : FormulaBase
    {
        /// <summary>
        /// The four period fields are read by Run but never set in this class; each must carry its
        /// parameter value before Run.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public MA4()
        {
            // The defaults are 5, 10, 20 and 30, and each period is capped at 300 bars. Like every
            // value passed here, these are given as text.
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Numeric);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Numeric);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Numeric);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA1;
            FormulaData MA2;
            FormulaData MA3;
            FormulaData MA4;

            // Example: with P1 at 5, MA1 on a bar averages that bar's close and the four closes
            // before it.
            MA1 = MA(CLOSE, P1);
            MA1.Name = "MA1";
            MA2 = MA(CLOSE, P2);
            MA2.Name = "MA2";
            MA3 = MA(CLOSE, P3);
            MA3.Name = "MA3";
            MA4 = MA(CLOSE, P4);
            MA4.Name = "MA4";

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 }, "");
        }

        public override string Description
        {
            get
            {
                return @"Moving averages are used to help identify the trend of prices.  By creating an average of prices, that ""moves"" with the addition of new data, the price action on the security being analyzed is ""smoothed"".  In other words, by calculating the average value of a underlying security or indicator, day to day fluctuations are reduced in importance and what remains is a stronger indication of the trend of prices over the period being analyzed.";
            }
        }

        public override string DisplayName
        {
            get { return "Moving Averages"; }
        }
    }
}
