/*
 * Computes signed on-balance volume. Each bar contributes its volume when ISUP holds, minus its
 * volume when ISDOWN holds, and 0 otherwise, and SUM with period 0 keeps a running total of these.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class SOBV : FormulaBase
    {
       public SOBV()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData SOBV;
            
            // Example: an up bar with volume 1000 followed by a down bar with volume 400 leaves
            // 600.
            SOBV = SUM(IF(ISUP, VOL, IF(ISDOWN, -VOL, 0)), 0);

            return new FormulaPackage(new FormulaData[] { SOBV }, "");
            
        }

        public override string Description
        {
            get { return @""; }
        }

        public override string DisplayName
        {
            get { return "SOBV"; }
        }
    
    }

}
