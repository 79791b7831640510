namespace TickerChartLive.Views.ToolTips
{
    /// <summary>
    /// Tooltip windows made after SetToolTip is called are drawn with a drop shadow. The shadow
    /// is a window-class style of the desktop; here the request is only recorded.
    /// </summary>
    public static class DropShadowToolTip
    {
        public static bool IsSet { get; private set; }

        public static void SetToolTip()
        {
            IsSet = true;
        }
    }
}
