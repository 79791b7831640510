namespace ChartControl4.Views.Controls.CustomControls.RiskRatioNumericsSettings
{
  /// <summary>
  /// The ways a risk/reward drawing states its values, as its RiskRatioType reads as text: in
  /// percent or in money.
  /// </summary>
  public static class RiskRatioTypes
  {
    public const string PERCENT = "PERCENT";
    public const string MONEY = "MONEY";
  }
}
