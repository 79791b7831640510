/*
 * Compares the average size of bars that close above their open with the average size of bars that
 * close below it. It returns the up share as a percentage over PERIOD bars.
 */
using System;

using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class IMI : FormulaBase
    {
        public double PERIOD;
        public IMI()
        {
            AddParam("PERIOD", "14", "1", "100", "", FormulaParamType.NUMBER);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The up part is MAX of CLOSE - OPEN and 0, and the down part is ABS of MIN of the
            // same pair. With averages of 3 and 1 the result is 3 / (3 + 1) * 100 = 75. When both
            // averages are 0, the denominator is 0.
            FormulaData d = MA(MAX(new FormulaData[] { CLOSE - OPEN, (FormulaData)0 }), PERIOD) / (MA(MAX(new FormulaData[] { CLOSE - OPEN, (FormulaData)0 }), PERIOD) + MA(ABS(MIN(new FormulaData[] { CLOSE - OPEN, (FormulaData)0 })), PERIOD)) * 100;
            d.Name = "d";
            d.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { d }, "");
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
                return "Intraday Momentum Index";
            }
        }
        #endregion
    }
}
