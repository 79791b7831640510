/*
 * Returns three series fetched straight from the provider, in this order: inflow value in blue,
 * outflow value in red, and net value in black with COLORSTICK.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class LiquidityValue : FormulaBase
    {
        public LiquidityValue()
        {
        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The local NetBarValue holds the inflow series and NetOutBarValue holds the outflow
            // series; only the Name strings set below tell them apart in the output.
            FormulaData NetBarValue = (FormulaData)DP.GetHistoricalLiquidityInflowValue();

            NetBarValue.Name = "InflowValue";
            NetBarValue.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            FormulaData NetOutBarValue = (FormulaData)DP.GetHistoricalLiquidityOutflowValue();

            NetOutBarValue.Name = "OutflowValue";
            NetOutBarValue.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            // This series repeats what LiquidityNetValue returns, with the same Name and
            // attributes, so both formulas draw it the same way.
            FormulaData NetTotalValue = (FormulaData)DP.GetHistoricalLiquidityNetValue();

            NetTotalValue.Name = "NetValue";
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
                return "Historical Liquidity Value";
            }
        }
        #endregion
    }
}
