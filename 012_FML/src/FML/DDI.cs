/*
 * Compares upward and downward bar-to-bar movement. Each bar's larger absolute change in H or L is
 * credited to DMZ when H + L rose over the prior bar and to DMF when it fell. Their sums over
 * PERIOD1 give the shares DIZ and DIF. Their difference DDI is smoothed by SMA with PERIOD2 and
 * PERIOD3 into ADDI, and by MA with PERIOD4 into AD.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class DDI : FormulaBase
    {
        public double PERIOD1;
        public double PERIOD2;
        public double PERIOD3;
        public double PERIOD4;

        #region IFormula Members

        public DDI()
        {
            AddParam("Period1", "13", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period2", "30", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period3", "10", "1", "1000", "", FormulaParamType.INT);
            AddParam("Period4", "5", "1", "1000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
           DataProvider = DP;

            FormulaData TR = MAX(ABS(H - Ref(H,-1)),ABS(L - Ref(L,-1)));
            TR.Name="TR";

            //DMZ:=IF((H + L)<=(REF(H,1) + REF(L,1)),0,MAX(ABS(H - REF(H, 1)), ABS(L - REF(L,1))));
            FormulaData DMZ = IF((H + L) <= (Ref(H, -1) + Ref(L, -1)), 0, MAX(ABS(H - Ref(H, -1)), ABS(L - Ref(L, -1))));
            DMZ.Name = "DMZ";
            //DMF:=IF((H + L)>=(REF(H,1) + REF(L,1)),0,MAX(ABS(H - REF(H, 1)), ABS(L - REF(L,1))));
            FormulaData DMF = IF((H + L) >= (Ref(H, -1) + Ref(L, -1)), 0, MAX(ABS(H - Ref(H, -1)), ABS(L - Ref(L, -1))));
            // When H + L equals the prior bar's sum, both DMZ and DMF are 0, so a flat midpoint
            // adds to neither side.
            DMF.Name = "DMF";
            //DIZ:=SUM(DMZ,N)/(SUM(DMZ,N)+SUM(DMF,N));
            FormulaData DIZ = SUM(DMZ, PERIOD1) / (SUM(DMZ, PERIOD1) + SUM(DMF, PERIOD1));
            DIZ.Name = "DIZ";
            //DIF:=SUM(DMF,N)/(SUM(DMF,N)+SUM(DMZ,N));
            FormulaData DIF = SUM(DMF, PERIOD1) / (SUM(DMF, PERIOD1) + SUM(DMZ, PERIOD1));
            // DIZ and DIF share one denominator, so they sum to 1 and DDI equals 2 * DIZ - 1. Sums
            // of 6 and 2 give DIZ 0.75, DIF 0.25 and DDI 0.5.
            DIF.Name = "DIF";
            //DDI:DIZ-DIF,COLORSTICK;
            FormulaData DDI = DIZ - DIF;
            DDI.Name = "DDI";
            DDI.SetAttrs(",ColorRed,Width2,StyleSolid,COLORSTICK");

            //ADDI:SMA(DDI,N,M);
            FormulaData ADDI = SMA(DDI, PERIOD2, PERIOD3);
            ADDI.Name = "ADDI";
            ADDI.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");

            // AD is a second smoothing, an MA over PERIOD4 applied to ADDI rather than to DDI.
            FormulaData AD = MA(ADDI, PERIOD4);
            AD.Name = "AD";
            AD.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { DDI, ADDI, AD });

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
                return "Directional Divergence Index";
            }
        }

        #endregion
    }
}
