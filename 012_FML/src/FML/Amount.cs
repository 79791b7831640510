/*
 * Plots the inherited AMOUNT series as volume sticks, together with two FormulaBase.MA averages of
 * it over N1 and N2 bars. The three series are packaged in that order.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class AMOUNT : FormulaBase
    {
        /// <summary>
        /// Neither N1 nor N2 is assigned in this class; Run reads whatever value each one holds
        /// when it is called.
        /// </summary>
        public double N1;
        public double N2;
        public AMOUNT()
        {

            AddParam("N1", "5", "1", "100", "", FormulaParamType.NUMBER);
            AddParam("N2", "20", "1", "100", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, as every Run in these files does as its first step.
            DataProvider = DP;

            FormulaData AMT = this.AMOUNT;
            AMT.SetAttrs("VOLSTICK");

            FormulaData MA1 = FormulaBase.MA(this.AMOUNT, N1);
            MA1.Name = "MA1";

            FormulaData MA2 = FormulaBase.MA(this.AMOUNT, N2);
            MA2.Name = "MA2";

            return new FormulaPackage(new FormulaData[] { AMT, MA1, MA2 }, "");
        }

        public override string Description
        {
            get
            {
                return "AMOUNT";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Amount";
            }
        }
        #endregion
    }
}
