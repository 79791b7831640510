using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Detrended Price Oscillator: the close less its average of PERIOD bars taken PERIOD / 2 + 1
    /// bars back.
    /// </summary>
    public class DPO : FormulaBase
    {
        public double PERIOD;

        public DPO()
        {
            AddParam("Period", "20", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData DPO = CLOSE - Ref(MA(CLOSE, PERIOD), -((int)PERIOD / 2 + 1));
            DPO.Name = "DPO";
            DPO.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { DPO }, "");
        }

        public override string DisplayName
        {
            get { return "Detrended Price Oscillator"; }
        }
    }
}
