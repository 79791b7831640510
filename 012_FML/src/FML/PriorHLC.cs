namespace FML
{
  public class PriorHLC : TickerChartLib.FormulaBase
  {
    public PriorHLC()
    {
    }
    public override TickerChartLib.FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
    {
      DataProvider = DP;
      // Each expression is evaluated on daily bars through "#DAY". High and low come from REF
      // with shift 1, while the close comes from REFC.
      TickerChartLib.FormulaData H = FML(DP, "REF(H,1)#DAY");
      H.SetAttrs("StyleDash,NoValueLabel,Horizontal,Width2");
      TickerChartLib.FormulaData C = FML(DP, "RefC#DAY");
      C.SetAttrs("StyleDash,NoValueLabel,Horizontal,Width2");
      TickerChartLib.FormulaData L = FML(DP, "REF(L,1)#DAY");
      L.SetAttrs("StyleDash,NoValueLabel,Horizontal,Width2");
      SETTEXTVISIBLE(false);
      // The output order is high, close, low, so the close line sits between the other two.
      return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[]{H, C, L},"");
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
        return "Prior day's High,Low,Close";
      }
    }
  }
}
