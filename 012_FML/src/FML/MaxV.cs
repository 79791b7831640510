/*
 * Returns the HHV of volume over PERIOD bars as one purple series; unlike most formulas here, it
 * sets no Name on its result.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class MaxV : FormulaBase
    {
        public double PERIOD;
        public MaxV()
        {
            AddParam("Period", "20", "0", "100000", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The local shares the class's name; inside Run, the simple name MaxV refers to this
            // local.
            FormulaData MaxV = FormulaBase.HHV(V, PERIOD);

            MaxV.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { MaxV }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Maximum Value";
            }
        }
        #endregion
    }
}
