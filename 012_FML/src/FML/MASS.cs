using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Mass Index: the sum over the period of the 9 bar EMA of the range over its own 9 bar EMA.
    /// </summary>
    public class MASS : FormulaBase
    {
        public double PERIOD;

        public MASS()
        {
            AddParam("Period", "25", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData E1 = EMA(HIGH - LOW, 9);
            FormulaData MASS = SUM(E1 / EMA(E1, 9), PERIOD);
            MASS.Name = "MASS";
            MASS.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { MASS }, "");
        }

        public override string DisplayName
        {
            get { return "Mass Index"; }
        }
    }
}
