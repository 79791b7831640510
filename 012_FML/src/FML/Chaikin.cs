/*
 * Forms ADL by passing ADVANCE minus DECLINE to SUM with a period of 0. It then returns only the
 * gap between the SHORT-bar and LONG-bar moving averages of ADL; ADL itself is named but not
 * packaged.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class CHAIKIN : FormulaBase
    {
        public double LONG;
        public double SHORT;
        public CHAIKIN()
        {
            AddParam("LONG", "10", "5", "300", "", FormulaParamType.NUMBER);
            AddParam("SHORT", "3", "1", "300", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ADL = SUM(ADVANCE - DECLINE, 0);
            ADL.Name = "ADL";
            // If the SHORT average is 50 and the LONG average is 40 on a bar, CHA is 50 - 40 = 10;
            // CHA goes negative whenever the short average is the lower one.
            FormulaData CHA = FormulaBase.MA(ADL, SHORT) - FormulaBase.MA(ADL, LONG);
            CHA.Name = "CHA";
            return new FormulaPackage(new FormulaData[] { CHA }, "");
        }

        public override string Description
        {
            get
            {
                return "A cumulative volume indicator attempting to assess the net volume movement on a day or week.";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Chaikin's Accumulation/Distribution";
            }
        }
        #endregion
    }
}
