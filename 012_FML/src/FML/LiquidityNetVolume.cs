/*
 * Returns the provider's historical liquidity net volume as a single series, cast to FormulaData,
 * named NetVolume and drawn with COLORSTICK.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class LiquidityNetVolume : FormulaBase
    {
        public LiquidityNetVolume()
        {
        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // LiquidityVolume returns the same provider call, with the same Name and attributes,
            // as its third series, and that is the series AccumulatedNetVolume looks up by name.
            FormulaData NetBarValue = (FormulaData)DP.GetHistoricalLiquidityNetVolume();

            NetBarValue.Name = "NetVolume";
            NetBarValue.SetAttrs("ColorBlack,Width1,StyleSolid,COLORSTICK");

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
                return "Historical Liquidity Net Volume";
            }
        }
        #endregion
    }
}
