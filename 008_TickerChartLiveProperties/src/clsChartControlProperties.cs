/*
 * Holds one chart's saved settings: colors, the price render type, parameters for Renko,
 * point-and-figure, Kagi and line-break charts, grid and break-line styles, axis options, and
 * nested drawing and alert settings. Almost every member is a private field behind a pass-through
 * property, so the object is a plain data holder that serializers can write and read; the color
 * properties carry an XmlElement attribute naming Common.clsXMLColor. The constructor sets the
 * non-color defaults first, then creates the nested objects, then calls SetThemeColors.
 * SetThemeColors runs base.SetThemeColors and then copies all nineteen colors declared here from
 * ObtaRia.Main.CurrentTheme. The one computed member, Chart_StockColoring_Type, derives a fill
 * style from Chart_PriceStyle_Type and the coloring array.
 */
using System;
using TickerChartDocking.Docking; 
using System.Drawing;
using TickerChartLive_Properties;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Marked for runtime serialization as well as XML. Shared tab settings come from
    /// clsTabProperties, and SetThemeColors below overrides the base version and extends it.
    /// </summary>
    [Serializable]
    public class clsChartControlProperties : clsTabProperties, IThemeProperties
    {
        //
        // Charting properties form (Color page)
        //
        private System.Drawing.Color _Chart_Area_BackgroundColor;
        /// <summary>
        /// Every Color property in this class follows this pattern: a private field, a property
        /// tagged with XmlElement(typeof(Common.clsXMLColor)), and a setter that stores the value
        /// as given. SetThemeColors overwrites each of them from the current theme.
        /// </summary>
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Chart_Area_BackgroundColor
        {
            get { return _Chart_Area_BackgroundColor; }
            set { _Chart_Area_BackgroundColor = value; }
        }
        private System.Drawing.Color _Chart_Area_YAxisMultiplyBackgroundColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Chart_Area_YAxisMultiplyBackgroundColor
        {
            get { return _Chart_Area_YAxisMultiplyBackgroundColor; }
            set { _Chart_Area_YAxisMultiplyBackgroundColor = value; }
        }
        private System.Drawing.Color _Chart_PriceStyle_UpColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Chart_PriceStyle_UpColor
        {
            get { return _Chart_PriceStyle_UpColor; }
            set { _Chart_PriceStyle_UpColor = value; }
        }
        /// <summary>
        /// SetThemeColors fills each border color from the same theme entry as its body color, so
        /// after a theme reset the border and the fill match until one of them is changed.
        /// </summary>
        private System.Drawing.Color _Chart_PriceStyle_UpBorderColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Chart_PriceStyle_UpBorderColor
        {
            get { return _Chart_PriceStyle_UpBorderColor; }
            set { _Chart_PriceStyle_UpBorderColor = value; }
        }
        /// <summary>
        /// Wick colors come from the theme's separate "stick" entries, not from the candle colors.
        /// The Chart_ColorWickAsCandle flag is only stored by this class and does not change these
        /// values.
        /// </summary>
        private System.Drawing.Color _ChartPriceStyleUpWickColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color ChartPriceStyleUpWickColor
        {
            get { return _ChartPriceStyleUpWickColor; }
            set { _ChartPriceStyleUpWickColor = value; }
        }
        private System.Drawing.Color _Chart_PriceStyle_DownColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Chart_PriceStyle_DownColor
        {
            get { return _Chart_PriceStyle_DownColor; }
            set { _Chart_PriceStyle_DownColor = value; }
        }

        private System.Drawing.Color _Chart_PriceStyle_DownBorderColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Chart_PriceStyle_DownBorderColor
        {
            get { return _Chart_PriceStyle_DownBorderColor; }
            set { _Chart_PriceStyle_DownBorderColor = value; }
        }
        private System.Drawing.Color _ChartPriceStyleDownWickColor;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color ChartPriceStyleDownWickColor
        {
            get { return _ChartPriceStyleDownWickColor; }
            set { _ChartPriceStyleDownWickColor = value; }
        }

        private System.Drawing.Color _Y_Axis_Area_Background;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Y_Axis_Area_Background
        {
            get { return _Y_Axis_Area_Background; }
            set { _Y_Axis_Area_Background = value; }
        }
        private System.Drawing.Color _Y_Axis_Area_Foreground;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Y_Axis_Area_Foreground
        {
            get { return _Y_Axis_Area_Foreground; }
            set { _Y_Axis_Area_Foreground = value; }
        }
        private System.Drawing.Color _Session_Breaks_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Session_Breaks_Color
        {
            get { return _Session_Breaks_Color; }
            set { _Session_Breaks_Color = value; }
        }

        private System.Drawing.Color _Year_Breaks_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Year_Breaks_Color
        {
            get { return _Year_Breaks_Color; }
            set { _Year_Breaks_Color = value; }
        }
        private System.Drawing.Color _Y_Axis_Grid_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color Y_Axis_Grid_Color
        {
            get { return _Y_Axis_Grid_Color; }
            set { _Y_Axis_Grid_Color = value; }
        }
        private System.Drawing.Color _X_Axis_Grid_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color X_Axis_Grid_Color
        {
            get { return _X_Axis_Grid_Color; }
            set { _X_Axis_Grid_Color = value; }
        }
        private System.Drawing.Color _X_Axis_Area_Background;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color X_Axis_Area_Background
        {
            get { return _X_Axis_Area_Background; }
            set { _X_Axis_Area_Background = value; }
        }
        private System.Drawing.Color _X_Axis_Area_Foreground;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color X_Axis_Area_Foreground
        {
            get { return _X_Axis_Area_Foreground; }
            set { _X_Axis_Area_Foreground = value; }
        }
        private System.Drawing.Color _CrossHair_Lines_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color CrossHair_Lines_Color
        {
            get { return _CrossHair_Lines_Color; }
            set { _CrossHair_Lines_Color = value; }
        }

        /// <summary>
        /// The pre- and post-region colors are read from the theme's
        /// ExtendedSessionPreRegion_BackColor and ExtendedSessionPostRegion_BackColor entries.
        /// </summary>
        private System.Drawing.Color _ExtendedSessionPreRegion_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color ExtendedSessionPreRegion_Color
        {
            get { return _ExtendedSessionPreRegion_Color; }
            set { _ExtendedSessionPreRegion_Color = value; }
        }

        private System.Drawing.Color _ExtendedSessionPostRegion_Color;
        [System.Xml.Serialization.XmlElement(typeof(Common.clsXMLColor))]
        public System.Drawing.Color ExtendedSessionPostRegion_Color
        {
            get { return _ExtendedSessionPostRegion_Color; }
            set { _ExtendedSessionPostRegion_Color = value; }
        }

        /// <summary>
        /// The constructor turns adjustment marks on and announcement annotations off by default.
        /// </summary>
        private bool _Chart_Options_ShowAdjustmentMarks;
        public bool Chart_Options_ShowAdjustmentMarks
        {
            get { return _Chart_Options_ShowAdjustmentMarks; }
            set { _Chart_Options_ShowAdjustmentMarks = value; }
        }

        private bool _Chart_Options_ShowAnnouncementsAnnoutation;
        public bool Chart_Options_ShowAnnouncementsAnnoutation
        {
            get { return _Chart_Options_ShowAnnouncementsAnnoutation; }
            set { _Chart_Options_ShowAnnouncementsAnnoutation = value; }
        }

        /// <summary>
        /// Defaults to kCandle. Besides selecting the chart kind, its integer value is the index
        /// that Chart_StockColoring_Type reads from Chart_PriceStyle_ColoringStyles.
        /// </summary>
        private TickerChartLib.StockRenderType _Chart_PriceStyle_Type;
        public TickerChartLib.StockRenderType Chart_PriceStyle_Type
        {
            get { return _Chart_PriceStyle_Type; }
            set { _Chart_PriceStyle_Type = value; }
        }

        /// <summary>
        /// Holds one coloring style per render-type value, indexed by the enum's integer value. The
        /// constructor fills seven entries: the first six are Solid and the last is Hollow. The
        /// getter returns the stored array itself, so a caller that edits an element changes this
        /// object's setting directly.
        /// </summary>
        private TickerChartLib.StockColoringStyle[] _Chart_PriceStyle_ColoringStyles;
        public TickerChartLib.StockColoringStyle[] Chart_PriceStyle_ColoringStyles
        {
            get { return _Chart_PriceStyle_ColoringStyles; }
            set { _Chart_PriceStyle_ColoringStyles = value; }
        }

        /// <summary>
        /// Has no backing field; the getter reads Chart_PriceStyle_Type and the coloring array on
        /// every call. Worked example with the default array: a render type outside the four listed
        /// below whose integer value is 6 returns Hollow, value 2 returns Solid, and value 7 or
        /// higher returns Solid through the length check.
        /// </summary>
        public TickerChartLib.StockColoringStyle Chart_StockColoring_Type
        {
            get
            {
                // These four render types are tested before the array is touched. They return
                // Solid whatever the array holds, even when it is short or null.
                if (Chart_PriceStyle_Type == TickerChartLib.StockRenderType.kBarChart ||
                    Chart_PriceStyle_Type == TickerChartLib.StockRenderType.kClose ||
                    Chart_PriceStyle_Type == TickerChartLib.StockRenderType.kHighLow ||
                    Chart_PriceStyle_Type == TickerChartLib.StockRenderType.kLine)
                {
                    // returns automatically for line, bar chart, close, high/low
                    return TickerChartLib.StockColoringStyle.ColoringStyle_Solid;
                }
                // Every other render type indexes the coloring array by its enum value. The chart
                // library names more render types than the array's seven entries; one past its
                // end draws solid, as the four above. A null array (possible after XML loading
                // sets it to null) throws NullReferenceException.
                if ((int)Chart_PriceStyle_Type >= Chart_PriceStyle_ColoringStyles.Length)
                    return TickerChartLib.StockColoringStyle.ColoringStyle_Solid;
                // The result follows the array's current contents. Changing entry 6 from Hollow to
                // Solid changes what this getter returns for that render type at once, with no
                // other call needed.
                return Chart_PriceStyle_ColoringStyles[(int)Chart_PriceStyle_Type];

            }
            // Assignments are discarded. To change the result, set the element of
            // Chart_PriceStyle_ColoringStyles at the render type's index. Because the property has
            // both accessors, the XML serializer writes it out, but the value read back on loading
            // ends here and has no effect.
            set
            {

            }
        }

        /// <summary>
        /// The Renko defaults are price source kClosing, method kCustomBox, length 14 and box size
        /// 3. None of these setters checks its range, so zero or negative lengths and sizes are
        /// stored and passed on unchanged.
        /// </summary>
        private TickerChartLib.PriceSource _Chart_Renko_PriceSource;
        public TickerChartLib.PriceSource Chart_Renko_PriceSource
        {
            get { return _Chart_Renko_PriceSource; }
            set { _Chart_Renko_PriceSource = value; }
        }
        private TickerChartLib.RenkoSourceType _Chart_Renko_Method;
        public TickerChartLib.RenkoSourceType Chart_Renko_Method
        {
            get { return _Chart_Renko_Method; }
            set { _Chart_Renko_Method = value; }
        }

        private int _Chart_RenkoATR_Length;
        public int Chart_RenkoATR_Length
        {
            get { return _Chart_RenkoATR_Length; }
            set { _Chart_RenkoATR_Length = value; }
        }

        /// <summary>
        /// The box size is a double, so fractional sizes such as 0.5 are kept exactly as given.
        /// </summary>
        private double _Chart_Renko_BoxSize;
        public double Chart_Renko_BoxSize
        {
            get { return _Chart_Renko_BoxSize; }
            set { _Chart_Renko_BoxSize = value; }
        }

        // Point and figure based charts
        private TickerChartLib.PointAndFigureSourceType _Chart_PointAndFigure_Method;
        /// <summary>
        /// The point-and-figure defaults match Renko for the method kind (kCustomBox), the price
        /// source (kClosing) and the length (14). They differ in the box size, which is 1 instead
        /// of 3, and add a reversal amount of 3.
        /// </summary>
        public TickerChartLib.PointAndFigureSourceType Chart_PointAndFigure_Method
        {
            get { return _Chart_PointAndFigure_Method; }
            set { _Chart_PointAndFigure_Method = value; }
        }
        private TickerChartLib.PriceSource _Chart_PointAndFigure_PriceSource;
        public TickerChartLib.PriceSource Chart_PointAndFigure_PriceSource
        {
            get { return _Chart_PointAndFigure_PriceSource; }
            set { _Chart_PointAndFigure_PriceSource = value; }
        }

        private int _Chart_PointAndFigure_ATR_Length;
        public int Chart_PointAndFigure_ATR_Length
        {
            get { return _Chart_PointAndFigure_ATR_Length; }
            set { _Chart_PointAndFigure_ATR_Length = value; }
        }

        private double _Chart_PointAndFigure_BoxSize;
        public double Chart_PointAndFigure_BoxSize
        {
            get { return _Chart_PointAndFigure_BoxSize; }
            set { _Chart_PointAndFigure_BoxSize = value; }
        }

        /// <summary>
        /// Stored separately from the box size. The defaults pair a reversal of 3 with a box size
        /// of 1.
        /// </summary>
        private double _Chart_PointAndFigure_ReversalAmount;
        public double Chart_PointAndFigure_ReversalAmount
        {
            get { return _Chart_PointAndFigure_ReversalAmount; }
            set { _Chart_PointAndFigure_ReversalAmount = value; }
        }

        private TickerChartLib.KagiSourceType _Chart_Kagi_Method;
        /// <summary>
        /// Kagi has a method, a length and a reversal amount but no box size property. The defaults
        /// are kCustomBox, 14 and 1.
        /// </summary>
        public TickerChartLib.KagiSourceType Chart_Kagi_Method
        {
            get { return _Chart_Kagi_Method; }
            set { _Chart_Kagi_Method = value; }
        }

        private int _Chart_KagiATR_Length;
        public int Chart_KagiATR_Length
        {
            get { return _Chart_KagiATR_Length; }
            set { _Chart_KagiATR_Length = value; }
        }

        private double _Chart_Kagi_ReversalAmount;
        public double Chart_Kagi_ReversalAmount
        {
            get { return _Chart_Kagi_ReversalAmount; }
            set { _Chart_Kagi_ReversalAmount = value; }
        }

        /// <summary>
        /// Defaults to 3. It is a plain int with no lower-bound check, so 0 or negative counts are
        /// stored as given.
        /// </summary>
        private int _Chart_LineBreak_NumberOfLines;
        public int Chart_LineBreak_NumberOfLines
        {
            get { return _Chart_LineBreak_NumberOfLines; }
            set { _Chart_LineBreak_NumberOfLines = value; }
        }

        /// <summary>
        /// Defaults to false. This class only stores the flag; the wick colors above keep their own
        /// values either way.
        /// </summary>
        private bool _Chart_ColorWickAsCandle;
        public bool Chart_ColorWickAsCandle
        {
            get { return _Chart_ColorWickAsCandle; }
            set { _Chart_ColorWickAsCandle = value; }
        }

        private bool _Y_Axis_Grid_ShowGrid;
        public bool Y_Axis_Grid_ShowGrid
        {
            get { return _Y_Axis_Grid_ShowGrid; }
            set { _Y_Axis_Grid_ShowGrid = value; }
        }
        private bool _Show_Session_Breaks;
        public bool Show_Session_Breaks
        {
            get { return _Show_Session_Breaks; }
            set { _Show_Session_Breaks = value; }
        }
        /// <summary>
        /// Session breaks and year breaks each have a show flag, a style, a weight and a color.
        /// Both default to hidden, Dash and VeryThin, while their colors come from the theme.
        /// </summary>
        private LineStyle _Session_Breaks_Style;
        public LineStyle Session_Breaks_Style
        {
            get { return _Session_Breaks_Style; }
            set { _Session_Breaks_Style = value; }
        }
        private LineThickness _Session_Breaks_Weight;
        public LineThickness Session_Breaks_Weight
        {
            get { return _Session_Breaks_Weight; }
            set { _Session_Breaks_Weight = value; }
        }

        private bool _Show_Year_Breaks;
        public bool Show_Year_Breaks
        {
            get { return _Show_Year_Breaks; }
            set { _Show_Year_Breaks = value; }
        }
        private LineStyle _Year_Breaks_Style;
        public LineStyle Year_Breaks_Style
        {
            get { return _Year_Breaks_Style; }
            set { _Year_Breaks_Style = value; }
        }
        private LineThickness _Year_Breaks_Weight;
        public LineThickness Year_Breaks_Weight
        {
            get { return _Year_Breaks_Weight; }
            set { _Year_Breaks_Weight = value; }
        }
        /// <summary>
        /// Defaults to true, independently of Show_Year_Breaks, which defaults to false. The two
        /// flags are stored and serialized separately.
        /// </summary>
        private bool _Show_Year_Breaks_Text;
        public bool Show_Year_Breaks_Text
        {
            get { return _Show_Year_Breaks_Text; }
            set { _Show_Year_Breaks_Text = value; }
        }


        /// <summary>
        /// Both axis grids default to shown, VeryThin and Dash; only their colors come from the
        /// theme.
        /// </summary>
        private LineThickness _Y_Axis_Grid_Weight;
        public LineThickness Y_Axis_Grid_Weight
        {
            get { return _Y_Axis_Grid_Weight; }
            set { _Y_Axis_Grid_Weight = value; }
        }
        private LineStyle _Y_Axis_Grid_Style;
        public LineStyle Y_Axis_Grid_Style
        {
            get { return _Y_Axis_Grid_Style; }
            set { _Y_Axis_Grid_Style = value; }
        }
        private bool _X_Axis_Grid_ShowGrid;
        public bool X_Axis_Grid_ShowGrid
        {
            get { return _X_Axis_Grid_ShowGrid; }
            set { _X_Axis_Grid_ShowGrid = value; }
        }

        private LineThickness _X_Axis_Grid_Weight;
        public LineThickness X_Axis_Grid_Weight
        {
            get { return _X_Axis_Grid_Weight; }
            set { _X_Axis_Grid_Weight = value; }
        }
        private LineStyle _X_Axis_Grid_Style;
        public LineStyle X_Axis_Grid_Style
        {
            get { return _X_Axis_Grid_Style; }
            set { _X_Axis_Grid_Style = value; }
        }

        private bool _Chart_Options_Show_X_Axis;
        public bool Chart_Options_Show_X_Axis
        {
            get { return _Chart_Options_Show_X_Axis; }
            set { _Chart_Options_Show_X_Axis = value; }
        }

        /// <summary>
        /// Both axis font sizes are floats defaulting to 8. Nothing checks that they are positive.
        /// </summary>
        private float _X_Axis_Area_FontSize;
        public float X_Axis_Area_FontSize
        {
            get { return _X_Axis_Area_FontSize; }
            set { _X_Axis_Area_FontSize = value; }
        }
        private float _Y_Axis_Area_FontSize;
        public float Y_Axis_Area_FontSize
        {
            get { return _Y_Axis_Area_FontSize; }
            set { _Y_Axis_Area_FontSize = value; }
        }


        private bool _X_Axis_Options_ShowLabels;
        public bool X_Axis_Options_ShowLabels
        {
            get { return _X_Axis_Options_ShowLabels; }
            set { _X_Axis_Options_ShowLabels = value; }
        }

        /// <summary>
        /// Two X axes default to off, and the X axis in the last area defaults to on.
        /// </summary>
        private bool _X_Axis_Options_ShowTwo_X_Axes;
        public bool X_Axis_Options_ShowTwo_X_Axes
        {
            get { return _X_Axis_Options_ShowTwo_X_Axes; }
            set { _X_Axis_Options_ShowTwo_X_Axes = value; }
        }

        private bool _X_Axis_Options_Show_X_Axis_InLastArea;
        public bool X_Axis_Options_Show_X_Axis_InLastArea
        {
            get { return _X_Axis_Options_Show_X_Axis_InLastArea; }
            set { _X_Axis_Options_Show_X_Axis_InLastArea = value; }
        }
        private bool _Chart_Options_Show_Y_Axis;
        public bool Chart_Options_Show_Y_Axis
        {
            get { return _Chart_Options_Show_Y_Axis; }
            set { _Chart_Options_Show_Y_Axis = value; }
        }

        /// <summary>
        /// Separate from Y_Axis_Options_Scale, so inversion can be combined with any scale type.
        /// Defaults to false.
        /// </summary>
        private bool _Y_Axis_Invert_Scale;
        public bool Y_Axis_Invert_Scale
        {
            get { return _Y_Axis_Invert_Scale; }
            set { _Y_Axis_Invert_Scale = value; }
        }


        // "Y" axis properties
        private TickerChartLib.ScaleType _Y_Axis_Options_Scale;
        /// <summary>
        /// Defaults to kLinear, with the axis aligned kLeft.
        /// </summary>
        public TickerChartLib.ScaleType Y_Axis_Options_Scale
        {
            get { return _Y_Axis_Options_Scale; }
            set { _Y_Axis_Options_Scale = value; }
        }
        private TickerChartLib.AxisPos _Y_Axis_Options_Alignment;
        public TickerChartLib.AxisPos Y_Axis_Options_Alignment
        {
            get { return _Y_Axis_Options_Alignment; }
            set { _Y_Axis_Options_Alignment = value; }
        }
        private bool _Y_Axis_Options_ShowLabels;
        public bool Y_Axis_Options_ShowLabels
        {
            get { return _Y_Axis_Options_ShowLabels; }
            set { _Y_Axis_Options_ShowLabels = value; }
        }
        private bool _Y_Axis_Options_ShowLatestValue;
        public bool Y_Axis_Options_ShowLatestValue
        {
            get { return _Y_Axis_Options_ShowLatestValue; }
            set { _Y_Axis_Options_ShowLatestValue = value; }
        }

        /// <summary>
        /// Defaults to true, as do the label and latest-value options below.
        /// </summary>
        private bool _Y_Axis_Options_ShowPrePostLastPrice;
        public bool Y_Axis_Options_ShowPrePostLastPrice
        {
            get { return _Y_Axis_Options_ShowPrePostLastPrice; }
            set { _Y_Axis_Options_ShowPrePostLastPrice = value; }
        }


        private bool _ShowCompanySummaryBar;
        public bool ShowCompanySummaryBar
        {
            get { return _ShowCompanySummaryBar; }
            set { _ShowCompanySummaryBar = value; }
        }        
        

        /// <summary>
        /// Both nested settings objects are created in the constructor, so a new instance never
        /// starts with them null. The setters store whatever reference they are given, including
        /// null or an object shared with another instance.
        /// </summary>
        private clsApplicationProperties_PaperTrading_DrawingsInfo _DrawingsInfo;
        public clsApplicationProperties_PaperTrading_DrawingsInfo DrawingsInfo
        {
            get { return _DrawingsInfo; }
            set { _DrawingsInfo = value; }
        }

        private clsAlertsOnChartProperties _AlertsOnChartInfo;
        public clsAlertsOnChartProperties AlertsOnChartInfo
        {
            get { return _AlertsOnChartInfo; }
            set { _AlertsOnChartInfo = value; }
        }

        /// <summary>
        /// Defaults to Regular in the constructor.
        /// </summary>
        private Common.SessionTradingHours.MarketTradingSessionType _TradingSessionType;
        public Common.SessionTradingHours.MarketTradingSessionType TradingSessionType
        {
            get { return _TradingSessionType; }
            set { _TradingSessionType = value; }
        }

        /// <summary>
        /// The base clsTabProperties constructor runs before this body. Order matters here: plain
        /// defaults first, then the nested objects, then SetThemeColors last, so the colors reflect
        /// whatever theme ObtaRia.Main.CurrentTheme holds when the object is built.
        /// </summary>
        public clsChartControlProperties()
        {
            // Chart: 
            Chart_Options_ShowAdjustmentMarks = true;
            Chart_Options_ShowAnnouncementsAnnoutation = false;

            // Replacing this array with a shorter one narrows the range of render types that read
            // it; the rest fall through to Solid by the length check in Chart_StockColoring_Type.
            Chart_PriceStyle_ColoringStyles = new TickerChartLib.StockColoringStyle[]{
                TickerChartLib.StockColoringStyle.ColoringStyle_Solid,
				TickerChartLib.StockColoringStyle.ColoringStyle_Solid,
				TickerChartLib.StockColoringStyle.ColoringStyle_Solid,
				TickerChartLib.StockColoringStyle.ColoringStyle_Solid,
				TickerChartLib.StockColoringStyle.ColoringStyle_Solid,
				TickerChartLib.StockColoringStyle.ColoringStyle_Solid,
				TickerChartLib.StockColoringStyle.ColoringStyle_Hollow
			};

            Chart_PriceStyle_Type = TickerChartLib.StockRenderType.kCandle;
            Chart_Renko_PriceSource = TickerChartLib.PriceSource.kClosing;
            Chart_Renko_Method = TickerChartLib.RenkoSourceType.kCustomBox;
            Chart_RenkoATR_Length = 14;
            // A box size of 3 is paired with the kCustomBox method set just above.
            Chart_Renko_BoxSize = 3;

            // pnfc
            Chart_PointAndFigure_Method = TickerChartLib.PointAndFigureSourceType.kCustomBox;
            Chart_PointAndFigure_PriceSource = TickerChartLib.PriceSource.kClosing;
            Chart_PointAndFigure_ATR_Length = 14;
            Chart_PointAndFigure_BoxSize = 1;
            // A box size of 1 with a reversal of 3, so the reversal amount is three times the box
            // size by default.
            Chart_PointAndFigure_ReversalAmount = 3;

            //kagi
            Chart_Kagi_Method = TickerChartLib.KagiSourceType.kCustomBox;
            Chart_KagiATR_Length = 14;
            // The Kagi reversal defaults to 1, lower than the point-and-figure reversal of 3.
            Chart_Kagi_ReversalAmount = 1;

            Chart_LineBreak_NumberOfLines = 3;

            Chart_ColorWickAsCandle = false;

            // Y Axis Grid
            Y_Axis_Grid_ShowGrid = true;
            // The break lines start hidden, but their style and weight are set anyway, so
            // switching them on needs no further setup.
            Show_Session_Breaks = false;
            Session_Breaks_Style = LineStyle.Dash;
            Session_Breaks_Weight = LineThickness.VeryThin;
            Show_Year_Breaks = false;
            Year_Breaks_Style = LineStyle.Dash;
            Year_Breaks_Weight = LineThickness.VeryThin;
            // Year-break text starts on even though year breaks start off.
            Show_Year_Breaks_Text = true;

            Y_Axis_Grid_Weight = LineThickness.VeryThin;
            Y_Axis_Grid_Style = LineStyle.Dash;
            // X Axis Grid
            X_Axis_Grid_ShowGrid = true;
            X_Axis_Grid_Weight = LineThickness.VeryThin;
            X_Axis_Grid_Style = LineStyle.Dash;

            // X Axis: Options
            Chart_Options_Show_X_Axis = true;
            // Both axes share the same default font size of 8.
            X_Axis_Area_FontSize = 8;
            Y_Axis_Area_FontSize = 8;
            X_Axis_Options_ShowLabels = true;
            X_Axis_Options_ShowTwo_X_Axes = false;
            X_Axis_Options_Show_X_Axis_InLastArea = true;

            // Y Axis: 
            Chart_Options_Show_Y_Axis = true;
            Y_Axis_Options_ShowPrePostLastPrice = true;

            Y_Axis_Options_Scale = TickerChartLib.ScaleType.kLinear;
            // The Y axis starts on the left, linear, with labels and the latest value shown.
            Y_Axis_Options_Alignment = TickerChartLib.AxisPos.kLeft;
            Y_Axis_Options_ShowLabels = true;
            Y_Axis_Options_ShowLatestValue = true;
            ShowCompanySummaryBar = false;
            Y_Axis_Invert_Scale = false;
            TradingSessionType = Common.SessionTradingHours.MarketTradingSessionType.Regular;
            // Fresh nested objects are made per instance, so two chart settings objects do not
            // share drawing or alert settings by default.
            DrawingsInfo = new clsApplicationProperties_PaperTrading_DrawingsInfo();
            AlertsOnChartInfo = new clsAlertsOnChartProperties();
            // Because SetThemeColors is virtual, a derived class's override runs from this call
            // before that derived class's own constructor body.
            SetThemeColors();
        }

        /// <summary>
        /// Assigns all nineteen Color properties of this class from ObtaRia.Main.CurrentTheme and
        /// leaves every non-color setting untouched. Calling it again later reapplies the theme and
        /// replaces any colors set on this object since, including ones loaded from XML.
        /// </summary>
        public override void SetThemeColors()
        {
            // The base version runs first, so the assignments below come after anything
            // clsTabProperties sets.
            base.SetThemeColors();
            Chart_Area_BackgroundColor = ObtaRia.Main.CurrentTheme.Chart_BackColor;
            Chart_Area_YAxisMultiplyBackgroundColor = ObtaRia.Main.CurrentTheme.Chart_YAxisMultiplyBackgroundColor;
            Chart_PriceStyle_UpColor = ObtaRia.Main.CurrentTheme.Chart_Candle_UpColor;
            // The up border reuses Chart_Candle_UpColor, the same entry as the up fill, and the
            // down border below does the same with Chart_Candle_DownColor.
            Chart_PriceStyle_UpBorderColor = ObtaRia.Main.CurrentTheme.Chart_Candle_UpColor;
            // The wicks use the theme's UpStickColor and DownStickColor entries, not the candle
            // colors.
            ChartPriceStyleUpWickColor = ObtaRia.Main.CurrentTheme.Chart_Candle_UpStickColor;
            Chart_PriceStyle_DownColor = ObtaRia.Main.CurrentTheme.Chart_Candle_DownColor;
            Chart_PriceStyle_DownBorderColor = ObtaRia.Main.CurrentTheme.Chart_Candle_DownColor;
            ChartPriceStyleDownWickColor = ObtaRia.Main.CurrentTheme.Chart_Candle_DownStickColor;
            Y_Axis_Grid_Color = ObtaRia.Main.CurrentTheme.Chart_Y_Axis_Gridlines_Color;
            Session_Breaks_Color = ObtaRia.Main.CurrentTheme.Chart_Session_Breaks_Color;
            Year_Breaks_Color = ObtaRia.Main.CurrentTheme.Chart_Year_Breaks_Color;
            X_Axis_Grid_Color = ObtaRia.Main.CurrentTheme.Chart_X_Axis_Gridlines_Color;
            X_Axis_Area_Background = ObtaRia.Main.CurrentTheme.Chart_X_Axis_BackColor;
            X_Axis_Area_Foreground = ObtaRia.Main.CurrentTheme.Chart_X_Axis_FontColor;
            Y_Axis_Area_Background = ObtaRia.Main.CurrentTheme.Chart_Y_Axis_BackColor;
            Y_Axis_Area_Foreground = ObtaRia.Main.CurrentTheme.Chart_Y_Axis_FontColor;
            // The crosshair and the extended-session colors come from theme entries whose names
            // lack the Chart_ prefix that the other entries here use.
            CrossHair_Lines_Color = ObtaRia.Main.CurrentTheme.CrossHair_Lines_Color;
            ExtendedSessionPreRegion_Color = ObtaRia.Main.CurrentTheme.ExtendedSessionPreRegion_BackColor;
            ExtendedSessionPostRegion_Color = ObtaRia.Main.CurrentTheme.ExtendedSessionPostRegion_BackColor;

        }

    }
}
