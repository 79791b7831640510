/*
 * Returns one series: a moving average over N bars of ADVANCE minus DECLINE, with no Name or
 * attributes set.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class OBOS : FormulaBase
    {
        public double N;
        public OBOS()
        {
            AddParam("N", "10", "2", "100", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Chaikin starts from the same ADVANCE - DECLINE difference, but there it is passed to
            // SUM before being averaged.
            FormulaData OOL = FormulaBase.MA(ADVANCE - DECLINE, N);
            return new FormulaPackage(new FormulaData[] { OOL }, "");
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
                return "Over Buy/Over Sell";
            }
        }
        #endregion
    }
}
