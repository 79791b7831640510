namespace ChartControl4
{
    /// <summary>
    /// Kinds of items the chart control draws.
    /// </summary>
    public enum ChartControlDrawingType { Alerts, Drawings, Delayed, Trades, Publish }

    public enum ChartCursor { Arrow, Default, Hand, Drag, Drawing, SizeNS = 5, Grab = Hand, OpenedHand = Hand, Link = Hand, Grabbing = Drag, ClosedHand = Drag, ChartResizingOrDragging = Drag, ArrowChartCursor = Arrow, Normal = Default, ZoomInChartCursor = Default, ChartDrawDrawings = Drawing, Pointer = Arrow }

    public enum DefaultApplyingMode { All, Colors, Parameters, HLines }

    public enum IndicatorSettings { UserSettings, DefaultSettings, DefaultSettingsWithoutChangingParameters, NoSettings, DefaultWithNoReset = DefaultSettingsWithoutChangingParameters, SettingShow = DefaultSettingsWithoutChangingParameters }

    /// <summary>
    /// Indicators added by number: comparing the company with its company index or its sector
    /// index, both drawn by the comparison indicator.
    /// </summary>
    public enum IndicatorTypes { indCompareToCompanyIndex, indCompareToSectorIndex }

    /// <summary>
    /// The indicator kinds under the names the chart center's menus use: comparing with the
    /// general index is comparing with the company's index.
    /// </summary>
    public static class IndTools
    {
        public enum EIndType { GeneralIndex = IndicatorTypes.indCompareToCompanyIndex }
    }

    /// <summary>
    /// Raised with the alert behind a technical drawing when a smart order is requested from it.
    /// </summary>
    public delegate void TechnicalDrawingSmartOrderEventHandler(TickerChartLive_Properties.clsAlertInfo alertInfo, TechnicalDrawingSmartOrderEventArgs eventArgs);
}
