using TickerChartLib;

namespace FML
{
    public class MACDH : FormulaBase
    {
        public double LONG_CYCLE, SHORT_CYCLE, SIGNAL_PERIOD;
        public MACDH()
        {
            base.AddParam("LONG_Cycle", "26", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("SHORT_Cycle", "12", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("Signal_Period", "9", "1", "1000", "", FormulaParamType.NUMBER);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            // With the default values this is the 12-bar EMA minus the 26-bar EMA of the close.
            FormulaData MACD = EMA(CLOSE, SHORT_CYCLE) - EMA(CLOSE, LONG_CYCLE);
            MACD.Name = "MACD";
            FormulaData SIGNAL = EMA(MACD, SIGNAL_PERIOD);
            SIGNAL.Name = "SIGNAL";

            FormulaData MACDHD = MACD - SIGNAL;
            MACDHD.Name = "MACDH";
            // Only the histogram is returned, and MACD and SIGNAL serve as intermediates.
            MACDHD.SetAttrs("UpColorBlack,DownColorRed,Width1,StyleSolid,COLORSTICK");

            return new FormulaPackage(new FormulaData[] { MACDHD }, "");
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
                return "MACD Histogram";
            }
        }
    }
}
