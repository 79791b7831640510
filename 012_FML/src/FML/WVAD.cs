/*
 * Computes Williams' Variable Accumulation Distribution bar by bar: close minus open, relative to
 * the bar's range, times volume. There are no parameters and no accumulation.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class WVAD : FormulaBase
    {
        public WVAD()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData WVAD;

            // Example: open 10, close 12, high 13, low 9 and volume 1000 give 2 / 4 * 1000 = 500.
            // A bar closing below its open gives a negative value.
            WVAD = (CLOSE - OPEN) / (HIGH - LOW) * VOL;
            WVAD.Name = "WVAD";

            return new FormulaPackage(new FormulaData[] { WVAD}, "");
        }

        public override string Description
        {
            get { return @""; }
        }

        public override string DisplayName
        {
            get { return "Williams'Variable Accumulation Distribution"; }
        }
    }
}
