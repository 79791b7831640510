/*
 * Returns one series from the inherited STD helper applied to VOL over N bars, with the kind of
 * average parsed from the MA_TYPE string.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class VSTD : FormulaBase
    {
        public double N;
        public string MA_TYPE = "";
        public VSTD()
        {
            AddParam("N", "10", "1", "1000", "", FormulaParamType.NUMBER);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.LIST);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The literal 3 is passed unchanged as STD's third argument, and ParseSTDMA turns
            // MA_TYPE into the form that STD takes.
            FormulaData VSTD = STD(VOL, N, 3, ParseSTDMA(MA_TYPE));

            return new FormulaPackage(new FormulaData[] { VSTD }, "");
        }

        public override string Description
        {
            get
            {
                return "Volume STD";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Volume Standard Deviation";
            }
        }
        #endregion
    }
}
