namespace TickerChartLib
{
    /// <summary>
    /// How the price series of the main area is drawn. Several names stand for one look (the
    /// callers name them from different settings); FormulaChart.DrawStock groups them.
    /// </summary>
    public enum StockRenderType
    {
        TraditionalStock,
        Candle,
        Candlestick,
        CandleStick,
        kCandle,
        CandleBar,
        CandlestickRenko,
        CandlestickReversal,
        RangeCandlestick,
        MacleodCandle,
        HollowCandle,
        HollowCandleBar,
        HighHollowCandle,
        HollowStick,
        HeikinAshi,
        HeikenAshi,
        Heikin_Ashi,
        HeikinAshiStick,
        HeikenAshiHollowCandle,
        HeikenAshiHLOC,
        HeikenAshiClassicBar,
        Bar,
        OHLC,
        OHLC_Bars,
        OhlcBarWithUpDownHighlights,
        BarPriceStyleOHLC,
        BarPriceStyle_CTLC,
        HLOCBar,
        ClassicBar,
        StockBar,
        kBarChart,
        HLC,
        HLC_Bars,
        HC,
        ColumnHighLow,
        HighLowBar,
        kHighLow,
        Range,
        Line,
        L,
        kLine,
        kClose,
        Line_Close,
        Line_Open,
        Fastline,
        CurveLine,
        Stick,
        Area,
        CurveArea,
        CurveBar,
        Renko,
        RK,
        RenkoProvider,
        RenkoStick,
        Kagi,
        KGKW,
        KagiStick,
        LineBreak,
        LB,
        LineBreakStick,
        PointAndFigure,
        PointFigure,
        Point_Figure,
        PointAnsFigureStick,
        PointStockNoVolume,
        Equivolume,
        MacleodEquivolume,
        HistoricalData,
        CHART_2,
        // The other version's names that the chart screen checks before rebuilding the bars.
        ThreeLines = LineBreak,
        PF = PointAndFigure
    }

    /// <summary>What a point of the chart window lies on (FormulaChart.GetHitInfo).</summary>
    public enum FormulaHitType
    {
        ChartBody,
        // The back of an area, where no series is hit, is the chart's body, which the replay of
        // bars takes its clicks on.
        AreaBack = ChartBody,
        AreaTitle = 2,
        AreaText,
        AreaTextTailing,
        Border,
        htData,
        htStock,
        SubGraph,
        CommonConstant,
        Object,
        Trade,
        Custom,
        CustomControl,
        Inplace,
        ChartSlider,
        ChartControlDrawing,
        ChartControlDrawingPublish,
        PaperTradingDrawings,
        htTradingOrder,
        htTradingPosition
    }

    /// <summary>What a click on a series does to the area's selection.</summary>
    public enum MouseAction
    {
        DoNothing,
        Add
    }

    /// <summary>Where a second value axis stands for the series drawn against axis 1: none, or on the left.</summary>
    public enum TwoYAxisType
    {
        None,
        Left
    }

    public enum AxisPos
    {
        Left,
        Right,
        kLeft = Left
    }
}
