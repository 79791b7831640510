using TickerChartLib;

namespace FML
{
    public class TRIX : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public TRIX()
        {
            base.AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.CMBX);
            base.AddParam("Period", "12", "1", "1000", "", FormulaParamType.NUMBER);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData S = FML(SOURCE); S.Name = "S";
            // Each EMA is applied to the result of the previous one, so the period takes effect
            // three times over.
            FormulaData TR = EMA(EMA(EMA(S, PERIOD), PERIOD), PERIOD); TR.Name = "TR";
            // Gives the change against the previous bar's TR as a percentage, so a TR of 101 after
            // 100 gives 1.
            FormulaData TRD = (TR - Ref(TR, -1)) / Ref(TR, -1) * 100; TRD.Name = "TRIX";
            TRD.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { TRD }, "");
        }
        public override string Description
        {
            get
            {
                return "TRIX is a momentum indicator that displays the percent rate-of-change of a triple exponentially smoothed moving average of the security's closing price. It is designed to keep you in trends equal to or shorter than the number of periods you specify.\n\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Trix";
            }
        }
    }
}
