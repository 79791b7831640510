/*
 * Returns an EMA over N bars of ADVANCE as a percentage of ADVANCE plus DECLINE.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class STIX : FormulaBase
    {
        public double N;
        public STIX()
        {

            AddParam("N", "11", "1", "100", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With 30 advancing and 20 declining, the input is 30 / 50 * 100 = 60; a bar where
            // both are 0 divides by zero.
            FormulaData A = FormulaBase.EMA(ADVANCE / (ADVANCE + DECLINE) * 100, N);

            return new FormulaPackage(new FormulaData[] { A }, "");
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
                return "STIX";
            }
        }
        #endregion
    }
}
