/*
 * Builds one series by passing the NetVolume output of the LiquidityVolume formula, fetched
 * through a formula string, to SUM with a period of 0. It then names and styles that series for
 * display.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class AccumulatedNetVolume : FormulaBase
    {
        public AccumulatedNetVolume()
        {
        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The string spells out LiquidityVolume and NetVolume, which is the Name that
            // LiquidityVolume.Run gives its third series, so the two must be renamed together.
            FormulaData NetBarValue = SUM(FML("LiquidityVolume()[NetVolume]"), 0);
            NetBarValue.Name = "AccumulatedNetValue";
            NetBarValue.SetAttrs("UpColorRed,DownColorRed,Width1,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { NetBarValue }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Accumulated Liquidity Net Volume";
            }
        }
        #endregion
    }
}
