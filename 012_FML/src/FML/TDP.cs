/*
 * Computes a pivot band from the N days before the last date. The window's highest high, lowest
 * low and last close give a pivot P and a midpoint M. Lines at P plus and minus the distance
 * between them are drawn only on the last day.
 */
using System;

namespace FML
{
  public class TDP : TickerChartLib.FormulaBase
  {
    public double N;
    public TDP()
    {
      base.AddParam("N","3","0","1000","", TickerChartLib.FormulaParamType.ShortText);
    }

    public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;
      // The 0.00001 offset sets the upper bound just under LASTDOUBLEDATE, so a value exactly
      // equal to LASTDOUBLEDATE lies above it. With N = 3 the window runs from LASTDOUBLEDATE - 3
      // to just below LASTDOUBLEDATE.
      TickerChartLib.FormulaData Cond = BETWEEN(DOUBLEDATE, (LASTDOUBLEDATE - (N)), LASTDOUBLEDATE - 0.00001D);
      Cond.Name = "Cond";
      TickerChartLib.FormulaData HH = (TickerChartLib.FormulaData)HHV(IF(Cond, H,double.NaN)).LASTVALUE;
      HH.Name = "HH";
      TickerChartLib.FormulaData LL = (TickerChartLib.FormulaData)LLV(IF(Cond, L,double.NaN)).LASTVALUE;
      LL.Name = "LL";
      TickerChartLib.FormulaData CC = (TickerChartLib.FormulaData)IF(Cond, C,double.NaN).LASTVALUE;
      CC.Name = "CC";
      TickerChartLib.FormulaData P = (HH + LL + CC) / 3D;
      P.Name = "P";
      TickerChartLib.FormulaData M = (HH + LL) / 2D;
      M.Name = "M";
      // Example: HH 12, LL 8 and CC 11 give P ≈ 10.33, M = 10 and PD ≈ 0.33, so PH ≈ 10.67 and PL
      // = 10. PD is zero when CC equals M, which puts both lines on P.
      TickerChartLib.FormulaData PD = ABS(P - M);
      PD.Name = "PD";
      TickerChartLib.FormulaData PH = IF(ISLASTDAY, P + PD, double.NaN);
      PH.Name = "PH";
      PH.SetAttrs("StyleDash,Width2");
      TickerChartLib.FormulaData PL = IF(ISLASTDAY, P - PD, double.NaN);
      PL.Name = "PL";
      PL.SetAttrs("StyleDash,Width2");
      return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[]{PH, PL},"");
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
        return "Three Days Pivot Range";
      }
    }    
  }

}
