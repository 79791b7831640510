using System;

using TickerChartLib;

namespace FML
{
    public class RSI : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public RSI()
        {
            base.AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.CMBX);
            base.AddParam("Period", "14", "1", "1000", "", FormulaParamType.NUMBER);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            // LC is the source one bar back, so each bar's change is FML(SOURCE) minus LC.
            FormulaData LC = Ref(FML(SOURCE), -1); LC.Name = "LC";
            // MAX(change, 0) keeps only the gains, while ABS counts every move. The ratio
            // therefore runs from 0 when all changes are falls to 100 when all are rises. With
            // smoothed gains of 1 and smoothed absolute moves of 2, the result is 50.
            FormulaData RSI = SMA(MAX(FML(SOURCE) - LC, 0), PERIOD, 1) / SMA(ABS(FML(SOURCE) - LC), PERIOD, 1) * 100; RSI.Name = "RSI";
            RSI.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { RSI }, "");
        }
        public override string Description
        {
            get
            {
                return "The Relative Strength Index was introduced by Welles Wilder. It is an indicator for overbought / oversold conditions. It is going up when the market is strong, and down, when the market is weak. The oscillation range is between 0 and 100.\n\nThe indicator is non-linear, it is moving faster in the middle of its range, and slower - in the overbought / oversold territory.\n\nThe RSI should not be confused with the relative strength indicator which is used to compare stocks to each other.\n\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Relative Strength Index";
            }
        }
    }
}
