namespace TickerChartLive.Services.Community.PublishChart.State
{
    // The keys of the published chart's state, by part; each key is written by its name.

    public enum SupportedChartStateKeys
    {
        ChartProperties,
        Indicators,
        Drawings
    }

    public enum SupportedChartPropertyStateKeys
    {
        Areas
    }

    public enum SupportedIndicatorsStateKeys
    {
        Indicators
    }

    public enum SupportedDrawingsStateKeys
    {
        Drawings
    }
}
