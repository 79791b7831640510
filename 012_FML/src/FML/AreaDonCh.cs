/*
 * Forms a channel from the highest H and the lowest L over PERIOD bars, plus their midpoint. Each
 * line is passed through FILLNAN with CLOSE before it is returned. A fill region between the lower
 * and upper lines is set on MIDCH.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class AreaDonCh : FormulaBase
    {
        #region IFormula Members
        public double PERIOD;

        public AreaDonCh()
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
            // Midpoint example: with an upper value of 110 and a lower value of 90, MIDCH is (110
            // + 90) / 2 = 100.
            FormulaData MIDCH = (UPCH + DNCH) / 2;
            MIDCH.Name = "midch";
            MIDCH.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            // The package holds the FILLNAN results, in middle, upper, lower order, not the order
            // in which the lines were built.
            FormulaData data1 = FILLNAN(MIDCH, CLOSE);
            FormulaData data2 = FILLNAN(UPCH, CLOSE);
            FormulaData data3 = FILLNAN(DNCH, CLOSE);
            MIDCH.FillData = FILLRGN(1, DNCH, UPCH);
            return new FormulaPackage(new FormulaData[] { data1, data2, data3});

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
