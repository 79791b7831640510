/*
 * Plots a channel on the main area. Median is an EMA of CLOSE over LENGTH, and Top and Bottom sit
 * FACTOR times the LENGTH-bar average of TrueRange above and below it. Both bands are filled bar
 * by bar in a loop and returned in top, middle, bottom order.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class Keltner : FormulaBase
    {
        public double LENGTH;
        public double FACTOR;
        public Keltner()
        {
            CreateOnMainArea = true;

            AddParam("Length", "16", "1", "1000", "", FormulaParamType.NUMBER);
            AddParam("Factor", "1.3", "0", "1000", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TR = TrueRange();
            // Qualified with FormulaBase because inside this method the simple name MA refers to
            // this local.
            FormulaData MA = FormulaBase.MA(TR, LENGTH);
            FormulaData Median = EMA(CLOSE, LENGTH);

            Median.Name = "Median";
            Median.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            // Sized from CLOSE, while the loop runs up to Median.Length and reads MA[i]. All of
            // these series must therefore be at least as long as Median.
            FormulaData Top = new FormulaData(CLOSE.Length);
            Top.Name = "Top";
            Top.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            FormulaData Bottom = new FormulaData(CLOSE.Length);
            Bottom.Name = "Bottom";
            Bottom.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            for (int i = 0; i < Median.Length; i++)
            {
                // With FACTOR 1.3, MA[i] 2 and Median[i] 100, Val is 2.6, Top is 102.6 and Bottom
                // is 97.4.
                double Val = FACTOR * MA[i];
                Top[i] = Median[i] + Val;
                Bottom[i] = Median[i] - Val;
            }

            return new FormulaPackage(new FormulaData[] { Top, Median, Bottom }, "");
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
                return "Keltner Channel";
            }
        }
    }
}
