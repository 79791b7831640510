using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Ultimate Oscillator: the buying pressure (close less the true low) over the true range,
    /// summed over three cycles and weighted 4, 2 and 1 from the shortest.
    /// </summary>
    public class ULT : FormulaBase
    {
        public double CYCLE1;
        public double CYCLE2;
        public double CYCLE3;

        public ULT()
        {
            AddParam("Cycle1", "7", "1", "1000", "", FormulaParamType.INT);
            AddParam("Cycle2", "14", "1", "1000", "", FormulaParamType.INT);
            AddParam("Cycle3", "28", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData TL = MIN(LOW, Ref(CLOSE, -1));
            FormulaData BP = CLOSE - TL;
            FormulaData TR = MAX(HIGH, Ref(CLOSE, -1)) - TL;
            FormulaData ULT = (SUM(BP, CYCLE1) / SUM(TR, CYCLE1) * 4 + SUM(BP, CYCLE2) / SUM(TR, CYCLE2) * 2 + SUM(BP, CYCLE3) / SUM(TR, CYCLE3)) / 7 * 100;
            ULT.Name = "ULT";
            ULT.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { ULT }, "");
        }

        public override string DisplayName
        {
            get { return "Ultimate Oscillator"; }
        }
    }
}
