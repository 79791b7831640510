using TickerChartLib;

namespace FML
{
    public class Momentum : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public Momentum()
        {
            base.AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.CMBX);
            base.AddParam("Period", "14", "1", "1000", "", FormulaParamType.NUMBER);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData S = FML(SOURCE);
            S.Name = "S";
            // Divides the current value by the value PERIOD bars back and scales the result so
            // that no change gives 100. For example, 110 now against 100 then gives
            // (110-100)/100*100+100 = 110, and 90 against 100 gives 90.
            FormulaData MOM = (S - Ref(S, -PERIOD)) / Ref(S, -PERIOD) * 100 + 100;
            MOM.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { MOM }, "");
        }
        public override string Description
        {
            get
            {
                return "The Momentum is simply the difference between the current point (price or something else) and the point N periods ago.\n\nUsage:\n\nThe rising line signals that the uptrend is getting stronger, the horizontal line at zero level means there is no trend, and falling line means the downtrend is getting stronger.\n\nThe momentum can be used for identifying trends, overbought/oversold conditions and divergences.\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Momentum";
            }
        }
    }
}
