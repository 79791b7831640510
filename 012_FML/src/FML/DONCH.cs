/*
 * Builds the same upper, lower and middle channel lines as AreaDonCh from the highest H and the
 * lowest L over PERIOD. Each line is passed through FILLNAN with CLOSE and returned, but no fill
 * region is set.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class DonCh : FormulaBase
    {
        #region IFormula Members
        public double PERIOD;

        public DonCh()
        {
            CreateOnMainArea = true;
            AddParam("Period", "20", "10", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData UPCH = HHV(H, PERIOD);
            UPCH.Name = "upch";
            UPCH.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");
            FormulaData DNCH = LLV(L, PERIOD);
            DNCH.Name = "dnch";
            DNCH.SetAttrs("UpColorRed,DownColorRed,Width1,StyleSolid,Normal");
            // With an upper value of 48 and a lower value of 40, MIDCH is 44.
            FormulaData MIDCH = (UPCH + DNCH) / 2;
            MIDCH.Name = "midch";
            MIDCH.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

          
            // The package order is mid, upper, lower, which follows these FILLNAN calls rather
            // than the order in which the lines were built.
            FormulaData data1 = FILLNAN(MIDCH, CLOSE);
            FormulaData data2 = FILLNAN(UPCH, CLOSE);
            FormulaData data3 = FILLNAN(DNCH, CLOSE);
            return new FormulaPackage(new FormulaData[] { data1, data2, data3 });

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
                return "Donchian Channel";
            }
        }

        #endregion
    }
}
