using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Accumulation/Distribution: the running total of the volume weighted by where the close
    /// lies in the bar's range (1 at the high, -1 at the low).
    /// </summary>
    public class AD : FormulaBase
    {
        public AD()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData AD = SUM(((CLOSE - LOW) - (HIGH - CLOSE)) / (HIGH - LOW) * VOLUME, 0);
            AD.Name = "AD";
            AD.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { AD }, "");
        }

        public override string DisplayName
        {
            get { return "Accumulation/Distribution"; }
        }
    }
}
