/*
 * Computes the Stochastic Momentum Index. The close's distance from the midpoint of the LookBack
 * high-low range is smoothed by two EMAs, first over Smooth1 and then over Smooth2, and divided by
 * half the range smoothed the same way, then multiplied by 100. A 3-bar MA of that line is the
 * signal, and both lines are returned.
 */
using System;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class SMI : FormulaBase
    {
        public double LOOKBACK;
        public double SMOOTH1;
        public double SMOOTH2;

        public SMI()
        {
            AddParam("LookBack", "10", "1", "100", "", FormulaParamType.Numeric);
            AddParam("Smooth1", "3", "1", "100", "", FormulaParamType.Numeric);
            AddParam("Smooth2", "3", "1", "20", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData HH;
            FormulaData LL;

            FormulaData StoMom;
            FormulaData StoSig;

            HH = HHV(H, LOOKBACK);
            HH.Name = "HH";

            LL = LLV(L, LOOKBACK);
            LL.Name = "LL";

            // Example before smoothing: HH 20, LL 10 and close 17 give 17 - 15 = 2 over a half
            // range of 5, which is 40. A close at the high gives 100 and a close at the low gives
            // -100.
            StoMom = 100 * EMA(EMA(CLOSE - 0.5 * (HH + LL), SMOOTH1), SMOOTH2) / (0.5 * EMA(EMA(HH - LL, SMOOTH1), SMOOTH2));
            StoMom.Name = "StoMom";
            StoMom.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            // The signal period is fixed at 3 and is not a parameter.
            StoSig = MA(StoMom, 3);
            StoSig.Name = "StoSig";
            StoSig.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { StoMom, StoSig }, "");
        }

        public override string Description
        {
            get { return @""; }
        }

        public override string DisplayName
        {
            get { return "Stochastic Momentum Index"; }
        }
    }
}
