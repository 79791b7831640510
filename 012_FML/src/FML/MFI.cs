/*
 * Computes the Money Flow Index. Typical price times volume is split into positive and negative
 * flow by whether the typical price rose or fell from the previous bar. The two flows are averaged
 * over Period bars, and their ratio is mapped onto 0 to 100.
 */
using System;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class MFI : FormulaBase
    {
        public double PERIOD;

        public MFI()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TP;
            FormulaData LTP;
            FormulaData MF;
            FormulaData PMF;
            FormulaData NMF;
            FormulaData MR;
            FormulaData MFI;

            TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";

            LTP = Ref(TP, -1);
            LTP.Name = "LTP";

            MF = TP * V;
            MF.Name = "MF";

            // A bar whose typical price equals the previous one adds to neither flow.
            PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";

            NMF = IF(TP < LTP, MF, 0);
            NMF.Name = "NMF";

            MR = MA(PMF, PERIOD) / MA(NMF, PERIOD);
            MR.Name = "MR";

            // Example: a ratio of 2 gives 100 - 100 / 3, about 66.7, and a ratio of 0 gives 0.
            MFI = 100 - 100 / (1 + MR);
            MFI.Name = "XMFI";
            MFI.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            // The package returns the FILLNAN result against H in place of the XMFI series.
            MFI = FILLNAN(MFI, H);
            return new FormulaPackage(new FormulaData[] { MFI }, "");
        }

        public override string Description
        {
            get { return @""; }
        }

        public override string DisplayName
        {
            get { return "Money Flow Index"; }
        }
    }

}
