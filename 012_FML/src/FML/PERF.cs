using TickerChartLib;

namespace FML
{
    public class PERF : FormulaBase
    {
        public string SOURCE = "";
        public PERF()
        {
            base.AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.CMBX);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData S = FML(SOURCE);  S.Name = "S";
            // Every bar is compared with the same base, S.FIRST. A first value of 50 and a current
            // value of 60 give (60-50)/50*100 = 20.
            FormulaData PER = (S - S.FIRST) / S.FIRST * 100;
            PER.SetAttrs("UpColorBrown,DownColorBrown,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { PER }, "");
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
                // Display name for the indicator in the indicator list
                return "Performance";
            }
        }
    }
}
