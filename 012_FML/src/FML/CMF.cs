using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Chaikin Money Flow: the volume weighted by where the close lies in the bar's range (1 at
    /// the high, -1 at the low), summed over the period, per summed volume.
    /// </summary>
    public class CMF : FormulaBase
    {
        public double PERIOD;

        public CMF()
        {
            AddParam("Period", "21", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MFV = ((CLOSE - LOW) - (HIGH - CLOSE)) / (HIGH - LOW) * VOLUME;
            FormulaData CMF = SUM(MFV, PERIOD) / SUM(VOLUME, PERIOD);
            CMF.Name = "CMF";
            CMF.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CMF }, "");
        }

        public override string DisplayName
        {
            get { return "Chaikin Money Flow"; }
        }
    }
}
