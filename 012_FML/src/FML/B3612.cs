/*
 * Builds two spreads between moving averages of the close, the 3-bar average minus the 6-bar and
 * the 6-bar minus the 12-bar, and returns both as named output lines.
 */
using TickerChartLib;

namespace FML
{
    public class B3612 : FormulaBase
    {
        public B3612()
        {
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            // A positive B36 means the 3-bar average sits above the 6-bar average. The window
            // lengths are fixed here and are not parameters.
            FormulaData B36 = MA(CLOSE, 3) - MA(CLOSE, 6); B36.Name="B36";
            FormulaData B612 = MA(CLOSE, 6) - MA(CLOSE, 12); B612.Name = "B612";
            return new FormulaPackage(new FormulaData[] { B36, B612 }, "");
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
                return "Bias3-Bias6 and Bias6-Bias12";
            }
        }
    }
}
