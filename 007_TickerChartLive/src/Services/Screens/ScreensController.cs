namespace TickerChartLive.Services.Screens
{
    /// <summary>Keys of the screens whose captions ScreensLocationsRemaper gives.</summary>
    public static class ScreensController
    {
        public const string ColumnsPropertiesScreenLocationXml = "ColumnsPropertiesScreen";
    }
}
