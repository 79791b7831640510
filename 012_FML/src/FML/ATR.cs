/*
 * Computes Wilder's Average True Range. Each bar's true range is the largest of its high-low span
 * and the gaps from the previous close to the high and to the low, and Run smooths that series
 * with SMA over Period bars and returns one line.
 */
using System;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ATR : FormulaBase
    {
        /// <summary>
        /// Read by Run but never assigned in this class, so it must hold the Period value before
        /// Run is called.
        /// </summary>
        public double PERIOD;

        public ATR()
        {
            AddParam("Period", "10", "1", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData LC;
            FormulaData TR;
            FormulaData ATR;

            // Ref with -1 shifts CLOSE back one bar, so the first bar has no previous close to
            // compare with.
            LC = Ref(CLOSE, -1);
            LC.Name = "LC";

            // Example: high 10, low 8 and previous close 11 give candidates 2, 1 and 3, so TR is 3
            // and the gap down from the prior close counts.
            TR = MAX(new FormulaData[] { HIGH - LOW, ABS(LC - HIGH), ABS(LC- LOW) });
            TR.Name = "TR";

            ATR = SMA(TR, PERIOD, 1);
            ATR.Name = "ATR";
            ATR.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { ATR }, "");
        }

        public override string Description
        {
            get { return @"The Average True Range indicator was created by J. Welles Wilder. Its primary use is for determining the volatility of the security. The idea is to replace the high - low interval for the given period, as the high-low does not take into consideration gaps and limit moves."; }
        }

        public override string DisplayName
        {
            get { return "Average True Range"; }
        }
    }
}
