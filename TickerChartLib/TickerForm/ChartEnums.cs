namespace TickerChartLib.TickerForm
{
    public enum ShowLineMode
    {
        None,
        Default
    }

    public enum MouseWheelMode
    {
        DoNothing,
        Zoom
    }

    public enum MouseZoomMode
    {
        DoNothing,
        Normal,
        gNone,
        ZoomCurrent,
        ZoomRect,
        Move,
        Scroll,
        SelectCursor,
        gSetSelectionArea
    }

    public enum MouseReplayingMode
    {
        None,
        DoNothing,
        Normal,
        gNone,
        DragForward,
        Reset,
        SchrollCandleByCandle
    }

    public enum ChartDragMode
    {
        None,
        DoNothing,
        SelectFormulas,
        VariableFormula
    }

    /// <summary>The bar that stays in place when the chart is zoomed.</summary>
    public enum ZoomCenterPosition
    {
        RightVisibleBar,
        HorizontalScrollBar
    }
}

namespace TickerChartLib.TickerForm
{
    /// <summary>Which last value the value axis of the main area marks.</summary>
    public enum LatestValueType
    {
        None,
        Close,
        LastClose
    }
}
