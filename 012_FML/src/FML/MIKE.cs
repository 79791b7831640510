/*
 * Derives six levels from the typical price TYP, the LLV of LOW over N bars and the HHV of HIGH
 * over N bars. Only the six levels are returned, with the R lines before the S lines.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class MIKE : FormulaBase
    {
        public double N;
        public MIKE()
        {
            AddParam("N", "12", "1", "200", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";

            FormulaData LL = LLV(LOW, N);
            LL.Name = "LL";

            FormulaData HH = HHV(HIGH, N);
            HH.Name = "HH";

            // With TYP 10, LL 8 and HH 12: WR is 12, MR is 14 and SR is 16, and below them WS is
            // 8, MS is 6 and SS is 4.
            FormulaData WR = TYP + (TYP - LL);
            WR.Name = "WR";
            FormulaData MR = TYP + (HH - LL);
            MR.Name = "MR";
            FormulaData SR = 2 * HH - LL;
            SR.Name = "SR";

            FormulaData WS = TYP - (HH - TYP);
            WS.Name = "WS";
            // MS and MR sit the full HH - LL range below and above TYP respectively.
            FormulaData MS = TYP - (HH - LL);
            MS.Name = "MS";
            FormulaData SS = 2 * LL - HH;
            SS.Name = "SS";

            return new FormulaPackage(new FormulaData[] { WR, MR, SR, WS, MS, SS }, "");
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
                return "MIKE";
            }
        }
        #endregion
    }
}
