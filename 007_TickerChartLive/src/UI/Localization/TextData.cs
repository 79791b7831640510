namespace TickerChartLive.UI.Localization
{
    /// <summary>
    /// Key of the caption column that the financial grids add first ("Caption").
    /// </summary>
    public static class TextData
    {
        public const string Caption = "Caption";
    }
}
