/*
 * Draws the prior day's close as a red, dashed, horizontal line without a value label, by
 * evaluating REFC on the daily period and hiding the formula text.
 */
namespace FML
{
  public class PriorClose : TickerChartLib.FormulaBase
  {
    public PriorClose()
    {
    }
    public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;
      // The "#DAY" suffix evaluates the expression on daily bars.
      TickerChartLib.FormulaData refC =  FML(DP, "REFC#DAY");
      refC.SetAttrs("StyleDash,ColorRed,NoValueLabel,Horizontal,Width2");
      SETTEXTVISIBLE(false);
      return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[]{refC},"");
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
        return "Prior day's close";
      }
    }
  }
}
