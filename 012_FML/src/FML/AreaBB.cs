/*
 * Builds three lines from a chosen input series. A middle line comes from MATYPE over PERIOD, and
 * upper and lower lines add and subtract an STD term to and from it. The middle line also carries
 * a fill region between the lower and upper lines, and all three are returned in one
 * FormulaPackage.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class AreaBB : FormulaBase
    {
        public double PERIOD;
        public string SOURCE = "";
        public double STANDARD_DEV;
        public string MA_TYPE = "";

        public AreaBB()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STRLIST);
            AddParam("Period", "20", "5", "300", "", FormulaParamType.INT);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.STRLIST);
            AddParam("Standard_Dev", "2", "0.1", "10", "", FormulaParamType.INT);

        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Source = FML(SOURCE);
            Source.Name = "S";

            
            FormulaData MID = MATYPE(ParseSTDMA(MA_TYPE),Source, PERIOD);
            MID.Name="MID";
            MID.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            // The STD term takes the same source, PERIOD and parsed MA_TYPE as the middle line,
            // with STANDARD_DEV passed alongside, so both bands share one averaging choice.
            FormulaData UPPER = MID + STD(FML(SOURCE), PERIOD, STANDARD_DEV, ParseSTDMA(MA_TYPE));
            UPPER.Name = "UPPER";
            UPPER.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");


            FormulaData LOWER = MID - STD(FML(SOURCE), PERIOD, STANDARD_DEV, ParseSTDMA(MA_TYPE));
            LOWER.Name = "LOWER";
            LOWER.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");
            // The fill is attached to MID, which is the first series in the package, so the shaded
            // region between LOWER and UPPER goes with the middle line.
            MID.FillData = FILLRGN(1, LOWER, UPPER);


            return new FormulaPackage(new FormulaData[] { MID, UPPER, LOWER });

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
                return "Bollinger Bands";
            }
        }

        #endregion
    }
}
