/*
 * Computes an ease-of-movement series from each bar's high, low and volume, and returns only its
 * moving average over PERIOD. The kind of average is chosen by parsing MA_TYPE.
 */
using FML;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class EOM : FormulaBase
    {
        public double PERIOD;
        public string MA_TYPE = "";
        public EOM()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.NUMBER);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.LIST);
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MP = (H + L) / 2;
            MP.Name = "MP";

            // Change of the midpoint against Ref(MP, -1), which is MP offset by one bar.
            FormulaData MM_ = MP - Ref(MP, -1);
            MM_.Name = "MM";

            // Example: H 12, L 8 and V 2,000,000 give BR = 2,000,000 / 4 / 1,000,000 = 0.5. With
            // MP at 10 and the previous MP at 9, MM is 1 and EOM is 1 / 0.5 = 2. A bar with H
            // equal to L makes the H - L divisor zero.
            FormulaData BR = V / (H - L) / 1000000;
            BR.Name = "BR";

            FormulaData EOM = MM_ / BR;
            EOM.Name = "EOM";
            EOM.SetAttrs("Width2,StyleSolid,Normal");

            FormulaData EOMV = MATYPE(ParseSTDMA(MA_TYPE), EOM, PERIOD);
            EOMV.Name = "EOMV";
            EOMV.SetAttrs("UpColorPurple,DownColorPurple,");

            return new FormulaPackage(new FormulaData[] { EOMV }, "");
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
                return "Ease of Movement";
            }
        }
        #endregion
    }
}
