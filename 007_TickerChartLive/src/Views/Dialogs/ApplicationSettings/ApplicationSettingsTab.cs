/*
 * Tabs of the application settings dialog, covering general, theme, grid colors, internet, fonts,
 * toolbars and tapes, chart, instant detailed, recorder and back-testing settings.
 */
namespace TickerChartLive.Views.Dialogs.ApplicationSettings
{
   public enum ApplicationSettingsTab
   {
      GeneralSettings,
      ThemeSettings,
      GridColorsSettings,
      InternetSettings,
      FontSettings,
      ZenraNixSettings,
      ApplicationToolbarsSettings,
      ApplicationToolbarsTickerTapeSettings,
      ApplicationToolbarsMarketSummarySettings,
      ChartSettings,
      InstantDetailedSettings,
      RecorderSettings,
      StrategyBackTestingSettings
   }
}
