/*
 * Returns the provider's historical liquidity net value as a single series, cast to FormulaData,
 * named NetValue and drawn with COLORSTICK.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class LiquidityNetValue : FormulaBase
    {
        public LiquidityNetValue()
        {
        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Fetched straight from DP rather than through an inherited helper. LiquidityValue
            // returns the same call, with the same Name and attributes, as its third series.
            FormulaData NetValue = (FormulaData)DP.GetHistoricalLiquidityNetValue();

            NetValue.Name = "NetValue";
            NetValue.SetAttrs("ColorBlack,Width1,StyleSolid,COLORSTICK");

            return new FormulaPackage(new FormulaData[] { NetValue }, "");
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
                return "Historical Liquidity Net Value";
            }
        }
        #endregion
    }
}
