namespace TickerChartLib
{
    /// <summary>
    /// How a formula parameter is entered. Numeric kinds are parsed as numbers; the others keep
    /// their text (a source name, a method picked from a list ...).
    /// </summary>
    public enum FormulaParamType
    {
        Double,
        Numeric,
        ShortText,
        LONGTIME,
        String,
        STRING,
        STRLIST,
        LIST,
        Combo,
        RadioButtonList,
        STDINPUT,
        STDMA,
        ComboBoxBKTestRes,
        SymbolWithVariables,
        FormulaData,
        // The other version's names of the same kinds: a number the properties dialog edits in a
        // numeric box, a choice it offers in a list.
        NUMBER = Numeric,
        INT = Numeric,
        FPT_NUMERIC = Numeric,
        CMBX = Combo,
        ComboBox = Combo,
        FPT_COMBOBOX = Combo,
    }

    /// <summary>
    /// What a FormulaData holds: a series computed by a formula, a constant, the price bars ...
    /// </summary>
    public enum FormulaType
    {
        Array,
        Const,
        Constant = Const,
        Formula,
        Price,
        LineColorSet,
        Settings,
        SubFormulaSeries,
        UserDefined,
    }

    public enum ConstFormulaFillRegion
    {
        None,
        Above,
        Below,
        _ABOVE = Above,
        AboveIndicator = Above,
        BelowIndicator = Below,
    }

    public enum PriceSource
    {
        Close,
        Open,
        HighLow,
        OHLC,
        kClosing = Close,
    }

    public enum STD_MA_Method
    {
        SIMPLE,
        EXPONENTIAL,
        TRIANGULAR,
        WEIGHTED,
        VARIABLE,
        DEMA,
        TEMA,
        HMA,
        Hull,
        KAMA,
        KaufmanAMA,
        AMA,
        FEMA,
        SSMA,
        TSF,
        SMA = SIMPLE,
        EMA = EXPONENTIAL,
    }

    /// <summary>
    /// The moving-average method of a script's function; a script may write the method by name
    /// or by its short form (the description): S, E, T, W, VAR, VOL, TSF.
    /// </summary>
    public enum ZenraNix_MA_Method
    {
        [System.ComponentModel.Description("S")]
        SIMPLE,
        [System.ComponentModel.Description("E")]
        EXPONENTIAL,
        [System.ComponentModel.Description("T")]
        TRIANGULAR,
        [System.ComponentModel.Description("W")]
        WEIGHTED,
        [System.ComponentModel.Description("VAR")]
        VARIABLE,
        [System.ComponentModel.Description("VOL")]
        VOLUME_ADJUSTED,
        [System.ComponentModel.Description("TSF")]
        TIMESERIES,
    }

    public enum Formula_MA_Method
    {
        Simple,
        Exponential,
        Triangular,
        Weighted,
        Variable,
        VolumeAdjusted,
    }

    /// <summary>
    /// Whether a difference is taken in points or in percent.
    /// </summary>
    public enum STD_Diff_Method
    {
        POINTS,
        PERCENT,
    }

    /// <summary>
    /// What a linear regression over a window returns.
    /// </summary>
    public enum REG_METHOD
    {
        SLOPE,
        INTERCEPT,
        R_SQUARED,
        FORECAST,
        REG_METHOD_SLOPE = SLOPE,
        REG_METHOD_INTERCEPT = INTERCEPT,
        REG_METHOD_RSQUARED = R_SQUARED,
        REG_METHOD_FORECAST = FORECAST,
    }

    public enum IF_STATEMENT_CONDITION
    {
        EQUAL,
        GREATER_THEN,
        GREATER_THEN_OR_EQUAL,
        LESS_THEN,
        LESS_THEN_OR_EQUAL,
        LOGICAL_AND,
        LOGICAL_OR,
    }

    /// <summary>
    /// How a FormulaData is drawn. SetAttrs picks it from the attribute words.
    /// </summary>
    public enum FormulaRenderType
    {
        Line,
        Point,
        Area,
        Area_Gradient_TimeLine,
        Candle,
        Clouds,
        Colored_Histogram,
        Colored_Line,
        Conditional_Format_Line,
        Currancy_Bars,
        Currancy_Candles,
        Dashed_Line,
        Dots,
        FormattedLine,
        HighLowRange,
        Histogram,
        HistogramTwoColors,
        Histograms,
        HollowCandle,
        HollowCircle,
        Line2,
        Line2P,
        LineSlice2,
        LineSolid,
        LineSolid2,
        LineStep,
        LineStepEx,
        None,
        Points,
        Profile,
        StepArea,
        StepLine,
        StepLineOuterDiamond,
        Stock,
        SymmetricalClouds,
        TEXT,
        Tools,
        Volume,
        Icon,
        AxisY,
    }

    /// <summary>
    /// The point mark drawn at each value.
    /// </summary>
    public enum FormulaDot
    {
        None,
        Dot,
        Dotted,
        EmptyDot,
        Null,
        RoundDot,
        Area,
        SolidArea,
        DottedLine = Dotted,
    }

    /// <summary>
    /// The names of the data provider's fields.
    /// </summary>
    public static class XConstants
    {
        public const string DATAPROVIDER_OPEN = "Open";
        public const string DATAPROVIDER_HIGH = "High";
        public const string DATAPROVIDER_LOW = "Low";
        public const string DATAPROVIDER_CLOSE = "Close";
        public const string DATAPROVIDER_VOLUME = "Volume";
        public const string DATAPROVIDER_DATE = "DateTime";
        public const string PARAM_INDICATOR_COMPARISON = "Compare_Symbol";
    }

    /// <summary>
    /// The names of the formulas (and of the areas holding them) that the chart fills with data of
    /// other symbols: the market's and the sector's advance-decline lines, and the comparisons.
    /// </summary>
    public static class XIndicatorNames
    {
        public const string Breadth_Market = "ADLineGeneral";
        public const string Breadth_Sector = "ADLineSector";
        public const string General_Index = "CompareWithGeneral";
        public const string Sector = "CompareWithSector";
        public const string Comparison = "CompareWithCompany";
    }

    /// <summary>
    /// Marks a member of a formula class that the formula builder does not list.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.All)]
    public class IgnoreZenraNixBuilder : System.Attribute
    {
    }
}

namespace TickerChartLib
{
    /// <summary>
    /// A difference taken as points (arithmetic) or as percent.
    /// </summary>
    public enum CHOOSE_Diff_Method
    {
        Arithmetic,
        Percent,
    }

    /// <summary>
    /// Where a volume-weighted average starts again: each session (day), week, month, quarter
    /// or year.
    /// </summary>
    public enum VWAP_ANCHOR
    {
        SESSION,
        WEEK,
        MONTH,
        QUARTER,
        YEAR,
    }

    /// <summary>
    /// How the sticks of a histogram series are drawn.
    /// </summary>
    public enum StickRenderType
    {
        Column,
        Barchart,
        CandlestickAmerican,
        Candlestick,
        Filled,
        Hollow,
        DoubleHollow,
        CrossLine,
    }
}
