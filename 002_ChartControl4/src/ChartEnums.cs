namespace ChartControl4
{
    /// <summary>
    /// Kinds of items the chart control draws.
    /// </summary>
    public enum ChartControlDrawingType { Alerts, Drawings, Delayed, Trades, Publish }

    public enum ChartCursor { Arrow, Default, Hand, Drag, Drawing, SizeNS = 5, Grab = Hand, OpenedHand = Hand, Link = Hand, Grabbing = Drag, ClosedHand = Drag, ChartResizingOrDragging = Drag, ArrowChartCursor = Arrow, Normal = Default, ZoomInChartCursor = Default, ChartDrawDrawings = Drawing }

    public enum DefaultApplyingMode { All, Colors, Parameters, HLines }

    public enum IndicatorSettings { UserSettings, DefaultSettings, DefaultSettingsWithoutChangingParameters, NoSettings, DefaultWithNoReset = DefaultSettingsWithoutChangingParameters, SettingShow = DefaultSettingsWithoutChangingParameters }

    /// <summary>
    /// Raised with the alert behind a technical drawing when a smart order is requested from it.
    /// </summary>
    public delegate void TechnicalDrawingSmartOrderEventHandler(TickerChartLive_Properties.clsAlertInfo alertInfo, TechnicalDrawingSmartOrderEventArgs eventArgs);
}
