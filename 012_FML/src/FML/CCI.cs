using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Commodity Channel Index: how far the typical price lies from its average, in units of
    /// 0.015 times its mean deviation.
    /// </summary>
    public class CCI : FormulaBase
    {
        public double PERIOD;

        public CCI()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData TP = (HIGH + LOW + CLOSE) / 3;
            FormulaData MTP = MA(TP, PERIOD);
            // The mean deviation of the last PERIOD typical prices from the current average.
            FormulaData MD = new FormulaData(TP.Length);
            for (int i = 0; i < TP.Length; i++)
            {
                double sum = 0;
                for (int j = i - (int)PERIOD + 1; j <= i; j++)
                    sum += System.Math.Abs(TP[j] - MTP[i]);
                MD[i] = sum / PERIOD;
            }
            FormulaData CCI = (TP - MTP) / (0.015 * MD);
            CCI.Name = "CCI";
            CCI.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { CCI }, "");
        }

        public override string DisplayName
        {
            get { return "Commodity Channel Index"; }
        }
    }
}
