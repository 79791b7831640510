using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Directional Movement Index: the plus and minus directional lines (PDI, MDI) of Wilder,
    /// their average directional index (ADX) and its rating (ADXR), as ADX draws them.
    /// </summary>
    public class DMI : FormulaBase
    {
        public double PERIOD;

        public DMI()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaPackage adx = FormulaBase.GetFormulaByName("ADX(" + PERIOD.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")").Run(DP);
            FormulaData PDI = adx[0];
            PDI.Name = "PDI";
            FormulaData MDI = adx[1];
            MDI.Name = "MDI";
            FormulaData ADX = adx[2];
            ADX.Name = "ADX";
            // The rating is the mean of the index now and PERIOD bars back.
            FormulaData ADXR = (ADX + Ref(ADX, -PERIOD)) / 2;
            ADXR.Name = "ADXR";
            ADXR.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { PDI, MDI, ADX, ADXR }, "");
        }

        public override string DisplayName
        {
            get { return "Directional Movement Index"; }
        }
    }
}
