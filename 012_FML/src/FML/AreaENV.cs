/*
 * Draws two lines offset from a moving average of a chosen source, which is MATYPE over PERIOD
 * scaled up and down by SHIFT_VALUE percent. A fill region spanning the lower and upper lines is
 * attached to the upper one. Only these two lines are returned.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class AreaENV : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public double SHIFT_VALUE;
        public string MA_TYPE = "";

        public AreaENV()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRLIST);
            AddParam("Period", "14", "2", "300", "", FormulaParamType.INT);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.STRLIST);
            AddParam("Shift_Value", "5", "1", "99", "", FormulaParamType.INT);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Source = FML(SOURCE);
            Source.Name = "S";
            
            // SHIFT_VALUE is a double, so SHIFT_VALUE / 100 keeps its fraction. With the default 5
            // and an average of 200, UPPER is 200 * 1.05 = 210 and LOWER is 200 * 0.95 = 190.
            FormulaData UPPER = MATYPE(ParseSTDMA(MA_TYPE), Source, PERIOD) * (1 + SHIFT_VALUE / 100);
            UPPER.Name = "UPPER";
            UPPER.SetAttrs("ColorOrange,Width1,StyleSolid,Normal");

            FormulaData LOWER = MATYPE(ParseSTDMA(MA_TYPE), Source, PERIOD) * (1 - SHIFT_VALUE / 100);
            LOWER.Name = "LOWER";
            LOWER.SetAttrs("ColorOrange,Width1,StyleSolid,Normal");
            UPPER.FillData = FILLRGN(1, LOWER, UPPER);       


            return new FormulaPackage(new FormulaData[] { UPPER, LOWER });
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
                return "Envelops";
            }
        }

        #endregion
    }
}
