/*
 * Plots DDD, the gap between a SHORT-period and a LONG-period MA of CLOSE, and AMA, an MA of that
 * gap over PERIOD.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class DMA : FormulaBase
    {
        public double SHORT;
        public double LONG;
        public double PERIOD;
        #region IFormula Members


        public DMA()
        {
            AddParam("SHORT", "10", "1", "1000", "", FormulaParamType.INT);
            AddParam("LONG", "50", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period", "10", "1", "1000", "", FormulaParamType.INT);
        }



        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // DDD is positive when the short average is above the long one. With the 10-bar MA at
            // 52 and the 50-bar MA at 50 under the defaults, DDD is 2.
            FormulaData DDD = MA(CLOSE, SHORT) - MA(CLOSE, LONG);
            DDD.Name = "DDD";
            DDD.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            // AMA averages the DDD series rather than price, so it is a smoothed copy of the gap.
            FormulaData AMA = MA(DDD, PERIOD);
            AMA.Name = "AMA";

            AMA.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { DDD, AMA });

        }

        public override string Description
        {
            get
            {
                return "A moving average calculated based upon daily activity. A number preceding the abbreviation indicates the daily time period used to calculate the average.";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Directional Movement Average";
            }
        }

        #endregion
    }
}
