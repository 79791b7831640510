namespace TickerChartLive.Views.Controls.ContextMenu
{
    /// <summary>
    /// The minimum widths the symbol context menus are built with, by the screen that owns them.
    /// </summary>
    public static class ContextMenuIndex
    {
        public const int HumanResources = 175;
    }
}
