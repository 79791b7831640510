using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Williams' %R: where the close lies below the highest high of the period, as 0 (at the
    /// high) to -100 (at the lowest low).
    /// </summary>
    public class WR : FormulaBase
    {
        public double PERIOD;

        public WR()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData HH = HHV(HIGH, PERIOD);
            FormulaData WR = (HH - CLOSE) / (HH - LLV(LOW, PERIOD)) * -100;
            WR.Name = "WR";
            WR.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { WR }, "");
        }

        public override string DisplayName
        {
            get { return "Williams' %R"; }
        }
    }
}
