/*
 * Applies the RSI construction to volume: smoothed rises in volume over smoothed absolute volume
 * changes, times 100, with a default Period of 6.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class VRSI : FormulaBase
    {
        public double PERIOD;

        public VRSI()
        {
            AddParam("Period", "6", "1", "100", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData VRSI;

            // Example: an average rise of 300 and an average absolute change of 500 give 60.
            VRSI = SMA(MAX(VOL - Ref(VOL, -1), 0), PERIOD, 1) / SMA(ABS(VOL - Ref(VOL, -1)), PERIOD, 1) * 100;

            return new FormulaPackage(new FormulaData[] { VRSI }, "");
        }

        public override string Description
        {
            get { return "Volume RSI"; }
        }

        public override string DisplayName
        {
            get { return "Volume RSI"; }
        }

    }

}
