/*
 * Derives five levels from each bar's high, low and close, using the range of the previous bar. It
 * takes no parameters.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class CDP : FormulaBase
    {
        #region IFormula Members
        public CDP()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // PT is the prior bar's range. Example with a prior range of 4 and H = 12, L = 8, C =
            // 10: CDP = 10, AH = 14, AL = 6, NH = 12, NL = 8.
            FormulaData PT = (Ref(HIGH, -1) - Ref(LOW, -1));
            PT.Name = "PT";
            FormulaData CDP = (HIGH + LOW + CLOSE) / 3;
            CDP.Name = "CDP";
            FormulaData AH = (CDP + PT);

            FormulaData AL = (CDP - PT);

            FormulaData NH = (2 * CDP - LOW);

            FormulaData NL = (2 * CDP - HIGH);

            AH.Name = "AH";
            AL.Name = "AL";
            NH.Name = "NH";
            NL.Name = "NL";
            return new FormulaPackage(new FormulaData[] { CDP, AH, AL, NH, NL });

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
                return "CDP";
            }
        }

        #endregion
    }
}
