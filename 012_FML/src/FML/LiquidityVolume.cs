/*
 * Returns three volume series fetched straight from the provider, in this order: inflow in blue,
 * outflow in red, and net in black with COLORSTICK.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class LiquidityVolume : FormulaBase
    {
        public LiquidityVolume()
        {
        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // As in LiquidityValue, NetBarValue holds the inflow series and NetOutBarValue holds
            // the outflow series.
            FormulaData NetBarValue = (FormulaData)DP.GetHistoricalLiquidityInflowVolume();

            NetBarValue.Name = "InflowVolume";
            NetBarValue.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            FormulaData NetOutBarValue = (FormulaData)DP.GetHistoricalLiquidityOutflowVolume();

            NetOutBarValue.Name = "OutflowVolume";
            NetOutBarValue.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            FormulaData NetTotalValue = (FormulaData)DP.GetHistoricalLiquidityNetVolume();

            // AccumulatedNetVolume's formula string refers to this Name, so changing it here
            // affects that formula; LiquidityNetVolume returns the same series under the same
            // name.
            NetTotalValue.Name = "NetVolume";
            NetTotalValue.SetAttrs("ColorBlack,Width1,StyleSolid,COLORSTICK");

            return new FormulaPackage(new FormulaData[] { NetBarValue, NetOutBarValue, NetTotalValue }, "");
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
                return "Historical Liquidity Volume";
            }
        }
        #endregion
    }
}
