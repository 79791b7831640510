/*
 * Measures, as a percentage, how far an EMA of the close sits from a volume-weighted EMA of price.
 * It also returns a smoothed copy of that measure and a constant zero line.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class CYS : FormulaBase
    {
        #region IFormula Members
        public double P1;
        public double P2;

        public CYS()
        {
            AddParam("P1","4","1","15","",FormulaParamType.INT);
            AddParam("P2","5","1","15","",FormulaParamType.INT);           
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // DATECHK is 0 on bars where both the Year() and the Month() thresholds hold, and 1 on
            // all other bars. CYS and ML are multiplied by it, so they read zero on those bars.
            FormulaData DATECHK = IF(Year() >=2010 & Month()>=2 ,0,1);
            DATECHK.Name="Var1";
            FormulaData VAR2A = VOL * C;
            VAR2A.Name = "Var2";
            FormulaData VAR3A = EMA(VAR2A, 13) / EMA(VOL, 13);
            VAR3A.Name = "Var3";
            // VAR3A is EMA(VOL * C, 13) divided by EMA(VOL, 13). If EMA(CLOSE, P1) is 105 and
            // VAR3A is 100, CYS is 5 on bars where DATECHK is 1.
            FormulaData CYS = (EMA(CLOSE , P1) - VAR3A) / VAR3A * 100 * DATECHK;
            CYS.Name = "CYS";
            FormulaData ML =  EMA(CYS, P2)*DATECHK;
            ML.Name = "ML";
            FormulaData LO = 0;
            LO.Name = "LO";
            LO.SetAttrs(" POINTDOT");
            return new FormulaPackage(new FormulaData[] { CYS,ML, LO });

        }

        public override string Description
        {
            get
            {
                return "This indicator shows the percentage of buyer which earn money.";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "CYS";
            }
        }

        #endregion
    }
}
