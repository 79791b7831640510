/*
 * Computes MACD from two exponential moving averages of the close. The MACD line is the short EMA
 * minus the long EMA, the signal is an EMA of that difference, and the histogram is the gap
 * between the two. The series are built in this order because each later one reads the earlier
 * ones, and they are returned as MACD, SIGNAL, MACDH.
 */
using System.Linq;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class MACD : FormulaBase
    {
        /// <summary>
        /// The long, short and signal periods default to 26, 12 and 9; the figures in Description
        /// match only these defaults.
        /// </summary>
        public double LONG_CYCLE;
        public double SHORT_CYCLE;
        public double SIGNAL_PERIOD;

        public MACD()
        {
            AddParam("LONG_Cycle", "26", "1", "1000", "", FormulaParamType.Numeric);
            AddParam("SHORT_Cycle", "12", "1", "1000", "", FormulaParamType.Numeric);
            AddParam("Signal_Period", "9", "1", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so that everything below runs against the provider passed to this call.
            DataProvider = DP;
            FormulaData MACD;
            FormulaData SIGNAL;
            FormulaData MACDH;

            // Example: a short EMA of 101.5 and a long EMA of 100 give a MACD value of 1.5, which
            // stays positive while the short average sits above the long one.
            MACD = EMA(CLOSE, SHORT_CYCLE) - EMA(CLOSE, LONG_CYCLE);
            MACD.Name = "MACD";
            MACD.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            SIGNAL = EMA(MACD, SIGNAL_PERIOD);
            SIGNAL.Name = "SIGNAL";
            SIGNAL.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            // Example: MACD 1.5 and SIGNAL 1.2 give a histogram of 0.3. The sign flips exactly
            // when MACD crosses its signal, which is the crossover the Description's trading rule
            // relies on.
            MACDH = MACD - SIGNAL;
            MACDH.Name = "MACDH";
            // COLORSTICK is set only on the histogram.
            MACDH.SetAttrs("ColorBlack,Width1,StyleSolid,COLORSTICK");

            return new FormulaPackage(new FormulaData[] { MACD, SIGNAL, MACDH }, "");
        }

        public override string Description
        {
            get
            {
                return @"The Moving Average Convergence/Divergence indicator (MACD) is calculated by subtracting the value of a 26-period exponential moving average from a 12-period exponential moving average (EMA). A 9-period dotted exponential moving average (the ""signal line"") of the difference between the 26 and 12 period EMA is used as the signal line.

The basic MACD trading rule is to sell when the MACD falls below its 9 day signal line and to buy when the MACD rises above the 9 day signal line.  Traders sometimes vary the calculation period of the signal line and may use different moving average lengths in calculating the MACD dependent on the security and trading strategy.";
            }
        }

        public override string DisplayName
        {
            get { return "MACD"; }
        }
    }
}
