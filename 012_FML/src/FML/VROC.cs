using TickerChartLib;

namespace FML
{
    public class VROC : FormulaBase
    {
        public double PERIOD;
        public VROC()
        {
            base.AddParam("Period", "12", "1", "1000", "", FormulaParamType.NUMBER);
        }
        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;
            // Unlike Momentum, no 100 is added, so zero means unchanged. Volume of 1500 against
            // 1000 gives 50, and 500 against 1000 gives -50.
            FormulaData VROC = (VOL - Ref(VOL, -PERIOD)) / Ref(VOL, -PERIOD) *  100;
            VROC.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { VROC }, "");
        }
        public override string Description
        {
            get
            {
                return "Rate of Change Volume (ROCV) is an oscillator applied to volume rather than price and is calculated in the same manner as the Rate of Change (Price) indicator.\n\nROCV highlights increases in volume, which normally occur at most significant market tops, bottoms and breakouts.\n\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Volume Rate of Change";
            }
        }
    }
}
