using TickerChartLib;

namespace FML
{
    public class SlowSTO : FormulaBase
    {
        public double SLOWING, K_PERIOD, D_PERIOD;
        public string MA_TYPE = "";
        public SlowSTO()
        {
            base.AddParam("Slowing", "3", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("K_Period", "14", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("D_Period", "3", "1", "1000", "", FormulaParamType.NUMBER);
            base.AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.CMBX);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            // A is 0 at the lowest low and 100 at the highest high of the window. A close of 15
            // with a low of 10 and a high of 20 gives (15-10)/(20-10)*100 = 50.
            FormulaData A = (CLOSE - LLV(LOW, K_PERIOD)) / (HHV(HIGH, K_PERIOD) - LLV(LOW, K_PERIOD)) * 100; A.Name = "A";
            FormulaData K = MATYPE(FormulaBase.ParseSTDMA(MA_TYPE), A, SLOWING); K.Name = "K";
            K.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            // D is built from the already smoothed K, not from A, so it lags K.
            FormulaData D = MATYPE(FormulaBase.ParseSTDMA(MA_TYPE), K, D_PERIOD); D.Name = "D";
            D.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { K, D }, "");
        }
        public override string Description
        {
            get
            {
                return "The Slow Stochastic applies further smoothing to the Stochastic oscillator, to reduce volatility and improve signal accuracy.";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Stochastic";
            }
        }
    }
}
