/*
 * Computes Stochastic RSI. An RSI of the chosen input is built from the SMA of gains over the SMA
 * of absolute changes. That RSI is then placed within its own lowest and highest values over the
 * same Period, which gives a value from 0 to 1 rather than a percentage.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class StochRSI : FormulaBase
    {
        public string SOURCE = "";
        public double PERIOD;

        public StochRSI()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STDINPUT);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData S;
            FormulaData LC;
            FormulaData RSI;
            FormulaData FastD;

            S = FML(SOURCE);
            S.Name = "S";

            LC = Ref(S, -1);
            LC.Name = "LC";

            // MAX with 0 keeps only gains. Example: an average gain of 0.6 and an average absolute
            // change of 1 give an RSI of 60.
            RSI = SMA(MAX(S - LC, 0), PERIOD, 1) / SMA(ABS(S - LC), PERIOD, 1) * 100;
            RSI.Name = "RSI";

            // Example: an RSI of 60 in a 40 to 80 range gives 0.5. Nothing multiplies by 100,
            // which keeps the 0 to 1 scale stated in Description.
            FastD = (RSI - LLV(RSI, PERIOD)) / (HHV(RSI, PERIOD) - LLV(RSI, PERIOD));
            FastD.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { FastD }, "");
        }

        public override string Description
        {
            get { return @"Developed by Tushard Chande and Stanley Kroll, StochRSI is an oscillator that measures the level of RSI relative to its range, over a set period of time. The indicator uses RSI as the foundation and applies to it the formula behind Stochastics. The result is an oscillator that fluctuates between 0 and 1."; }
        }

        public override string DisplayName
        {
            get { return "Stochastic RSI"; }
        }
    }
}
