/*
 * Computes Price and Volume Trend as a running total of each bar's relative change in the chosen
 * input multiplied by that bar's volume, returned as one series.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PVT : FormulaBase
    {
        /// <summary>
        /// Holds the formula text of the input, CLOSE by default, which Run evaluates through FML.
        /// </summary>
        public string SOURCE= "";

        public PVT()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STDINPUT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData S;
            FormulaData PVT;

            S = FML(SOURCE);
            S.Name = "S";

            // Example: the input going from 100 to 101 on volume 5000 adds 0.01 * 5000 = 50. SUM
            // with period 0 keeps the running total that the Description's formula describes.
            PVT = SUM((S - Ref(S, -1)) / Ref(S, -1) * VOL, 0);
            PVT.SetAttrs("UpColorBlack,DownColorBlack,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { PVT }, "");
        }

        public override string Description
        {
            get { return @"Price and Volume Trend (PVT) is a variation of On Balance Volume, used to determine the strength of trends and warn of reversals.

PVT = yesterday's PVT + today's Volume * (today's Close - yesterday's Close) / yesterday's Close
"; }
        }

        public override string DisplayName
        {
            get { return "Price and Volume Trend"; }
        }
    }

}
