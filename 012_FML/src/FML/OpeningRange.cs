/*
 * Plots opening-range high and low lines. Highs and lows are kept only on bars where ISLASTDAY
 * holds and TIME is at most N, with NaN everywhere else. HHV and LLV over those masked series,
 * with period 0, give HH and LL. Each is then cut down to the bars equal to its last value and
 * passed through EXTEND with dashed styling.
 */
namespace FML
{
  public class OpeningRange : TickerChartLib.FormulaBase
  {
    public double N;
    public OpeningRange()
    {
      // N defaults to 100000 and is bounded from 0 to 240000. It is compared directly with TIME,
      // so it must be on TIME's own scale.
      base.AddParam("N","100000","0","240000","", TickerChartLib.FormulaParamType.ShortText);
    }
    public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;
      TickerChartLib.FormulaData H1 = IF(ISLASTDAY & (TIME <= N), H, double.NaN);
      H1.Name = "H1";
      TickerChartLib.FormulaData L1 = IF(ISLASTDAY & (TIME <= N), L, double.NaN);
      L1.Name = "L1";
      
      TickerChartLib.FormulaData HH = HHV(H1, 0D);
      HH.Name = "HH";
      TickerChartLib.FormulaData LL = LLV(L1, 0D);
      LL.Name = "LL";
      
      // Only bars where HH equals its final value survive the IF; EXTEND then works from that
      // reduced series.
      TickerChartLib.FormulaData ORHigh = EXTEND(IF(HH.LASTVALUE == HH, HH, double.NaN));
      ORHigh.SetAttrs("StyleDash,Width2");
      TickerChartLib.FormulaData ORLow = EXTEND(IF(LL.LASTVALUE == LL, LL, double.NaN));
      ORLow.SetAttrs("StyleDash,Width2");
      return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[]{ORHigh,ORLow},"");
    }
      
    public override string Description
    {
      get
      {
        return "a horizontal line based on the high and low of the first X minutes of the trading day.";
      }
    }
    public override string DisplayName
    {
      get
      {
        return "Opening Range";
      }
    }
  }
}
