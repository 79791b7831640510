/*
 * Computes a band around a moving average of a selected input. MID comes from MATYPE over PERIOD,
 * and UPPER and LOWER add and subtract an STD term built from the same source, PERIOD,
 * STANDARD_DEV and MA type. The three series are built and returned as in AreaBB, but no fill
 * region is attached.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class BB : FormulaBase
    {
        /// <summary>
        /// PERIOD and the other public fields are not assigned anywhere in this class, so Run reads
        /// whatever values they hold when it is called.
        /// </summary>
        public double PERIOD;
        public string SOURCE = "";
        public double STANDARD_DEV;
        public string MA_TYPE = "";

        public BB()
        {
            CreateOnMainArea = true;
            AddParam("Source", "CLOSE", "", "", "", FormulaParamType.STRLIST);
            AddParam("Period", "20", "1", "1000", "", FormulaParamType.INT);
            AddParam("MA_Type","MA","0","0","",FormulaParamType.STRLIST);
            AddParam("Standard_Dev", "2", "0.1", "1000", "", FormulaParamType.INT);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Source = FML(SOURCE);
            Source.Name = "S";

            // ParseSTDMA converts the MA_Type string into the argument that both MATYPE and STD
            // take, so the middle line and the band offsets use one averaging choice.
            FormulaData MID = MATYPE(ParseSTDMA(MA_TYPE),Source, PERIOD);
            MID.Name="MID";

            MID.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            FormulaData UPPER = MID + STD(FML(SOURCE), PERIOD, STANDARD_DEV, ParseSTDMA(MA_TYPE));
            UPPER.Name = "UPPER";
            UPPER.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");


            FormulaData LOWER = MID - STD(FML(SOURCE), PERIOD, STANDARD_DEV, ParseSTDMA(MA_TYPE));
            LOWER.Name = "LOWER";
            LOWER.SetAttrs("UpColorBlue,DownColorBlue,Width1,StyleSolid,Normal");


            return new FormulaPackage(new FormulaData[] { MID, UPPER, LOWER });

        }



        public override string Description
        {
            get
            {
                // The computed lines use whatever MA_TYPE and STANDARD_DEV hold, not only the
                // simple average and 2 deviations named in this text.
                return "The Bollinger Bands were introduced by John Bollinger. Its primary use is for presenting the volatility of the security in an easy to view form. The indicator consists of three bands: a simple moving average (middle), SMA plus 2 standard deviations (upper), and SMA minus 2 standard deviations (lower).";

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
