/*
 * Builds the same four-term average as BBI, but with fixed lengths 3, 6, 12 and 24 over CLOSE. UPR
 * and DWN are then placed P times an STD term above and below it. N sets the length of the STD
 * term and MA_TYPE its averaging choice.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class BBIBOLL : FormulaBase
    {
        public double N;
        public double P;
        public string MA_TYPE = "";

        #region IFormula Members
        public BBIBOLL()
        {
            AddParam("N", "10", "1", "100", "", FormulaParamType.INT);
            AddParam("P", "3", "0.1", "20", "", FormulaParamType.INT);
            AddParam("MA_Type","MA","0","0","",FormulaParamType.STRLIST);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

           FormulaData BBI =  (MA(CLOSE, 3) + MA(CLOSE, 6) + MA(CLOSE, 12) + MA(CLOSE, 24)) / 4;
           BBI.Name="BBI";
           // UPR and DWN are symmetric about BBI. With BBI at 50, P at 3 and an STD term of 2, UPR
           // is 56 and DWN is 44.
           FormulaData UPR = BBI + P * STD(BBI, N, 3,ParseSTDMA(MA_TYPE));
           FormulaData DWN = BBI - P * STD(BBI, N, 3, ParseSTDMA(MA_TYPE));
            UPR.Name = "UPR";
            DWN.Name = "DWN";

            return new FormulaPackage(new FormulaData[] { BBI, UPR, DWN });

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
                return "BBIBOLL";
            }
        }

        #endregion
    }
}
