namespace TickerChartLive.Views.Dialogs.ChartProperties
{
    /// <summary>
    /// The restore-to-default entry of the chart properties dialog's apply-to list.
    /// </summary>
    public enum ChartScreenRestoreProperties
    {
        ApplyToNewChartScreens
    }
}
