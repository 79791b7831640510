using System;

using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// J. Welles Wilder Jr. developed the Average Directional Index (ADX) in order to
    /// evaluate the strength of the current trend, be it up or down. It's important to
    /// detemine whether the market is trending or trading (moving sideways), because certain
    /// indicators give more useful results depending on the market doing one or the other.
    /// </summary>
    public class ADX : FormulaBase
    {
        /// <summary>
        /// Averaging window used for ATR, for smoothing +DM and -DM, and again for smoothing the DX
        /// line. Default 14, range 1 to 1000.
        /// </summary>
        public double PERIOD;

        #region IFormula Members
        public ADX()
        {
            AddParam("Period", "14", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // ATR divides both directional lines, so +DI and -DI are percentages of the average
            // true range over the same window.
            FormulaData ATR = this.ATR(PERIOD);

            // Ref(x, -1) is the prior bar, so HD is today's high minus yesterday's high. The first
            // bar has no prior value.
            FormulaData HD = HIGH - Ref(HIGH, -1);
            HD.Name = "HD";

            FormulaData LD = Ref(LOW, -1) - LOW;
            LD.Name = "LD";

            // A bar counts as an up move only when the high rose and rose more than the low fell.
            // When HD equals LD, both DMP and DMM are 0.
            FormulaData DMPD = IF((HD > 0) & (HD > LD), HD, 0);
            DMPD.Name = "DMP";

            FormulaData DMMD = IF((LD > 0) & (LD > HD), LD, 0);
            DMMD.Name = "DMM";

            FormulaData DMP = SMA(DMPD, PERIOD);
            FormulaData DMM = SMA(DMMD, PERIOD);

            FormulaData PDI = DMP * 100 / ATR;
            PDI.Name = "PDI";
            PDI.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            this.SETNAME(PDI, "+DI");

            FormulaData MDI = DMM * 100 / ATR;
            MDI.Name = "MDI";
            MDI.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            this.SETNAME(MDI, "-DI");

            // DX is the gap between the lines as a share of their sum. For example, +DI 30 and -DI
            // 10 gives 20 / 40 * 100 = 50.
            FormulaData ADX = ABS(MDI - PDI) / (MDI + PDI) * 100;
            ADX = SMA(ADX, PERIOD);
            ADX.Name = "ADX";
            ADX.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { PDI, MDI, ADX });

        }

        public override string Description
        {
            get
            {
                return "J. Welles Wilder Jr. developed the Average Directional Index (ADX) in order to evaluate the strength of the current trend, be it up or down. It's important to detemine whether the market is trending or trading (moving sideways), because certain indicators give more useful results depending on the market doing one or the other.\n\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Average Directional Index";
            }
        }

        #endregion
    }
}
