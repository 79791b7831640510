/*
 * Draws three lines on the main area. A Median line comes from MATYPE over C with the chosen MA
 * kind. A loop then fills Top and Bottom bar by bar, at SHIFT_VALUE times the MA of TrueRange()
 * above and below it.
 */
using System;

using TickerChartLib.DataProvider;

namespace FML {
    public class StollerAverageRangeChannel : TickerChartLib.FormulaBase {
        public double PERIOD;
        public double SHIFT_VALUE;
        public string MA_TYPE = "";
        public StollerAverageRangeChannel() : base() {
            this.CreateOnMainArea = true;
            AddParam("Period", "14", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("Shift_Value", "5", "0", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "MA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;

            // range always uses MA with PERIOD, whatever MA_Type holds; only the Median line
            // follows MA_Type.
            TickerChartLib.FormulaData range = MA(TrueRange(), PERIOD);
            TickerChartLib.FormulaData Median = MATYPE(ParseSTDMA(MA_TYPE), C, PERIOD);
            Median.Name = "Median";
            Median.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            
            // Top and Bottom are sized from CLOSE.Length, while the loop below runs over
            // Median.Length and reads range[i], so these series are expected to share one length.
            TickerChartLib.FormulaData Top = new TickerChartLib.FormulaData(CLOSE.Length);
            Top.Name = "Top";
            Top.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            TickerChartLib.FormulaData Bottom = new TickerChartLib.FormulaData(CLOSE.Length);
            Bottom.Name = "Bottom";
            Bottom.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            for (int i = 0; i < Median.Length; i++) {
                // For example, SHIFT_VALUE 5 and range 0.8 give w 4, so a Median of 100 puts Top
                // at 104 and Bottom at 96; SHIFT_VALUE 0 puts both on the Median.
                double w = SHIFT_VALUE * range[i];
                Top[i] = Median[i] + w;
                Bottom[i] = Median[i] - w;
            }
            // The returned order is Median, Top, Bottom.
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { Median, Top, Bottom }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Stoller Average Range Channel"; }
        }
    }
}
