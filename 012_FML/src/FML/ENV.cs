/*
 * Draws two bands on the main area around a moving average of a user-chosen source series. The
 * source string goes to FML, ParseSTDMA turns MA_TYPE into the kind of average, and SHIFT_VALUE
 * percent is added for UPPER and taken away for LOWER.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class ENV : FormulaBase
    {
        public double PERIOD;
        public double SHIFT_VALUE;
        public string SOURCE = "";
        public string MA_TYPE = "";
        public ENV()
        {
            // Only ENV and Keltner among these formulas set this inherited flag.
            CreateOnMainArea = true;

            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.LIST);
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.NUMBER);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.LIST);
            AddParam("Shift_Value", "5", "1", "1000", "", FormulaParamType.NUMBER);
        }
        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // DA is named S but is not returned; it only feeds the two averages.
            FormulaData DA = this.FML(SOURCE);

            DA.Name = "S";

            // SHIFT_VALUE is a double, so the division keeps fractions: a value of 5 scales the
            // average by 1.05 here and by 0.95 for LOWER.
            FormulaData UPPER = this.MATYPE(ParseSTDMA(MA_TYPE), DA, PERIOD) * (1 + SHIFT_VALUE / 100);

            UPPER.Name = "UPPER";
            UPPER.SetAttrs("UpColorBrown,DownColorBrown,Width1,StyleSolid,Normal");

            // Recomputes the same average with the same arguments as UPPER instead of reusing that
            // result.
            FormulaData LOWER = this.MATYPE(ParseSTDMA(MA_TYPE), DA, PERIOD) * (1 - SHIFT_VALUE / 100);

            LOWER.Name = "LOWER";
            LOWER.SetAttrs("UpColorBrown,DownColorBrown,Width1,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { UPPER, LOWER }, "");
        }

        public override string Description
        {
            get
            {
                return "An envelope is comprised of two moving averages. One moving average is shifted upward and the second moving average is shifted downward.\n\n";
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
