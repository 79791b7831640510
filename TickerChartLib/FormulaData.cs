using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TickerChartLib
{
    /// <summary>
    /// A series that formulas compute with: one value per bar, NaN where there is none. A
    /// constant (made from a number) holds one value that stands for every bar. The arithmetic
    /// and comparison operators work bar by bar; a comparison gives 1 where it holds, else 0.
    /// SetAttrs sets how the series is drawn.
    /// </summary>
    public class FormulaData
    {
        public double[] Data;
        public string Name = "";
        public FormulaType FormulaType = FormulaType.Array;
        public FormulaRenderType RenderType = FormulaRenderType.Line;
        public FormulaDot Dot = FormulaDot.None;
        public Color FormulaUpColor = Color.Empty;
        public Color FormulaDownColor = Color.Empty;
        public bool SameColor;
        public bool IsVisible = true;
        public StickRenderType StickType = StickRenderType.Column;
        public bool OneColor;
        public int LineWidth = 1;
        public DashStyle DashStyle = DashStyle.Solid;
        public int Transparent = 255;
        public Brush AreaBrush;
        public FormulaData FillData;
        public ConstFormulaFillRegion FillRegion = ConstFormulaFillRegion.None;
        public FormulaBase ParentFormula;
        public int AxisYIndex;
        public bool TextVisible = true;
        public bool LastValueVisible = true;
        public bool IsIncludedInFormulaBase;
        public StringAlignment VAlignment = StringAlignment.Near;
        public StringAlignment Alignment = StringAlignment.Near;
        public string Text = "";
        public string[] Texts;
        public string[] Icons;
        public FormulaData OtherData;
        public Font TextFont;
        public double AxisMarkFrom;
        public double AxisMarkTo;
        public bool IsVolumeProfileSeries;
        public Color VolumeProfile_UpVolumeColor;
        public Color VolumeProfile_DownVolumeColor;
        public Color VolumeProfile_ValueAreaUpColor;
        public Color VolumeProfile_ValueAreaDownColor;
        public Color VolumeProfile_HistogramBoxColor;
        public int VolumeProfile_WidthPercentageOfTheBox;
        public Services.VolumeProfileTypes.VolumeProfilePlacement VolumeProfile_Placement;
        public bool VolumeProfile_ShowVolumeProfileBars;
        public bool VolumeProfile_VolumeProfileLine_Show;
        public int VolumeProfile_VolumeProfileLine_Width;
        public DashStyle VolumeProfile_VolumeProfileLine_DashStyle;
        public Color VolumeProfile_VolumeProfileLine_Color;
        /// <summary>A volume profile series' profiles, one per session, and the rectangles its bars were drawn in.</summary>
        public List<Services.VolumeProfileTypes.VolumeProfilerData> VolumeProfilerData;
        public List<Services.VolumeProfileTypes.VolumeProfilerRectangle> VolumeProfilerRectangles;
        public bool IsFinancialIndicatorSeries;
        /// <summary>A financial indicator series' values by their dates (OLE automation dates).</summary>
        public Dictionary<double, double> FinancialIndicatorData;
        /// <summary>For each bar, the date of the financial value it shows, or 0 where none is mapped.</summary>
        public double[] FinancialIndicatorChartDateMap;
        /// <summary>For each bar, 1 where the bar holds a reported value itself, else 0.</summary>
        public double[] FinancialIndicatorRealPointsMap;
        /// <summary>The value axis the series is drawn against, and the canvas it is drawn on (for GetPoints).</summary>
        public FormulaAxisY AxisY;
        public FormulaCanvas Canvas;
        /// <summary>Tells this series apart from the others of the chart.</summary>
        public string FormulaID = Guid.NewGuid().ToString();
        /// <summary>False for a series the user cannot select on the chart.</summary>
        public bool Selectable = true;
        /// <summary>The user's conditional formats of the series' values.</summary>
        public List<Common.CustomIndicatorFormatInfo> ConditionFormats = new List<Common.CustomIndicatorFormatInfo>();

        public FormulaData()
            : this(0)
        {
        }

        public FormulaData(int N)
        {
            Data = new double[N];
        }

        public FormulaData(double[] Data)
        {
            this.Data = Data;
        }

        /// <summary>
        /// A constant: one value for every bar.
        /// </summary>
        public FormulaData(double d)
        {
            Data = new double[] { d };
            FormulaType = FormulaType.Const;
        }

        /// <summary>
        /// Sets FillRegion from its saved name ("Above", "Below" ...); a name of no region leaves
        /// it as it is.
        /// </summary>
        public void SetRegion(string region)
        {
            ConstFormulaFillRegion fillRegion;
            if (Enum.TryParse(region, true, out fillRegion))
                FillRegion = fillRegion;
        }

        /// <summary>
        /// A copy of the series with its own values; its other settings are those of this one.
        /// </summary>
        public object Clone()
        {
            FormulaData clone = (FormulaData)MemberwiseClone();
            if (Data != null)
                clone.Data = (double[])Data.Clone();
            return clone;
        }

        /// <summary>True when the series was given a name of its own.</summary>
        public bool HasInitialName
        {
            get { return !string.IsNullOrEmpty(Name); }
        }

        /// <summary>The values of the bars shown on Canvas that have one, from the last bar back to the first.</summary>
        public double[] GetInViewData()
        {
            List<double> values = new List<double>();
            for (int i = Math.Min(Canvas.Chart.EndBar, Length - 1); i >= Math.Max(0, Canvas.Chart.StartBar); i--)
                if (!double.IsNaN(Data[i]))
                    values.Add(Data[i]);
            return values.ToArray();
        }

        /// <summary>
        /// The points of the bars GetInViewData gives, in its order: x at the bar's middle (where
        /// columns and points stand as well as lines, so forColumns changes nothing), y by AxisY.
        /// </summary>
        public PointF[] GetPoints(bool forColumns)
        {
            List<PointF> points = new List<PointF>();
            for (int i = Math.Min(Canvas.Chart.EndBar, Length - 1); i >= Math.Max(0, Canvas.Chart.StartBar); i--)
                if (!double.IsNaN(Data[i]))
                    points.Add(new PointF(Canvas.Chart.IndexToX(i), AxisY == null ? float.NaN : AxisY.CalcY(Data[i])));
            return points.ToArray();
        }

        public int Length
        {
            get { return Data.Length; }
        }

        public double this[int Index]
        {
            get
            {
                if (FormulaType == FormulaType.Const && Data.Length == 1)
                    return Data[0];
                if (Index < 0 || Index >= Data.Length)
                    return double.NaN;
                return Data[Index];
            }
            set { Data[Index] = value; }
        }

        /// <summary>
        /// The last value of the series.
        /// </summary>
        public double LASTDATA
        {
            get { return Data.Length == 0 ? double.NaN : Data[Data.Length - 1]; }
        }

        /// <summary>
        /// The last value that is not NaN.
        /// </summary>
        public double LASTVALUE
        {
            get
            {
                for (int i = Data.Length - 1; i >= 0; i--)
                    if (!double.IsNaN(Data[i]))
                        return Data[i];
                return double.NaN;
            }
        }

        /// <summary>
        /// The first value that is not NaN.
        /// </summary>
        public double FIRST
        {
            get
            {
                for (int i = 0; i < Data.Length; i++)
                    if (!double.IsNaN(Data[i]))
                        return Data[i];
                return double.NaN;
            }
        }

        public double ConstValue
        {
            get { return Data.Length == 0 ? double.NaN : Data[0]; }
        }

        /// <summary>
        /// Whether this is the price bars themselves (STOCK) rather than a line computed from them.
        /// </summary>
        public bool IsStock
        {
            get { return FormulaType == FormulaType.Price; }
        }

        public bool IsConst
        {
            get { return FormulaType == FormulaType.Const; }
        }

        /// <summary>
        /// Reads drawing attributes from a comma separated list of words, in any case:
        /// UpColorX, DownColorX, ColorX (X a colour name, or #RRGGBB), WidthN / LineThickN,
        /// StyleSolid / StyleDash / StyleDot, SameColor, a render word (COLORSTICK, VOLSTICK,
        /// STEPLINE, POINTDOT ...), NoValueLabel, VAlignN, AlphaN, BrushX. Unknown words (Normal,
        /// HighSpeed ...) are left alone.
        /// </summary>
        public void SetAttrs(string Attrs)
        {
            foreach (string attr in SplitAttrs(Attrs))
            {
                string a = attr.Trim();
                string u = a.ToUpper();
                if (u.Length == 0)
                    continue;
                if (u.StartsWith("FONT(") && u.EndsWith(")"))
                    TextFont = ParseFont(a.Substring(5, a.Length - 6));
                else if (u.StartsWith("UPCOLOR"))
                    FormulaUpColor = ParseColor(a.Substring(7));
                else if (u.StartsWith("DOWNCOLOR"))
                    FormulaDownColor = ParseColor(a.Substring(9));
                else if (u.StartsWith("COLOR") && u != "COLORSTICK")
                {
                    FormulaUpColor = ParseColor(a.Substring(5));
                    FormulaDownColor = FormulaUpColor;
                    SameColor = true;
                }
                else if (u.StartsWith("BRUSH"))
                    AreaBrush = new SolidBrush(ParseColor(a.Substring(5)));
                else if (u.StartsWith("WIDTH"))
                    LineWidth = ParseInt(u.Substring(5), LineWidth);
                else if (u.StartsWith("LINETHICK"))
                    LineWidth = ParseInt(u.Substring(9), LineWidth);
                else if (u.StartsWith("ALPHA"))
                    Transparent = ParseInt(u.Substring(5), Transparent);
                else if (u.StartsWith("VALIGN"))
                    VAlignment = (StringAlignment)ParseInt(u.Substring(6), 0);
                else if (u.StartsWith("STYLE"))
                    DashStyle = ParseDashStyle(u.Substring(5));
                else
                    switch (u)
                    {
                        case "SAMECOLOR":
                            SameColor = true;
                            break;
                        case "ONECOLOR":
                            OneColor = true;
                            break;
                        case "NOVALUELABEL":
                            LastValueVisible = false;
                            break;
                        case "COLORSTICK":
                            RenderType = FormulaRenderType.Colored_Histogram;
                            break;
                        case "VOLSTICK":
                            RenderType = FormulaRenderType.Histogram;
                            break;
                        case "STEPLINE":
                            RenderType = FormulaRenderType.StepLine;
                            break;
                        case "STEPLINEWITHDIAMONDS":
                            RenderType = FormulaRenderType.StepLineOuterDiamond;
                            break;
                        case "POINTDOT":
                            RenderType = FormulaRenderType.Point;
                            Dot = FormulaDot.RoundDot;
                            break;
                        case "CIRCLEDOT":
                            RenderType = FormulaRenderType.HollowCircle;
                            break;
                        case "MONOSTOCK":
                            RenderType = FormulaRenderType.Stock;
                            OneColor = true;
                            break;
                        case "PARTLINE":
                            RenderType = FormulaRenderType.LineSlice2;
                            break;
                        case "TOP":
                            VAlignment = StringAlignment.Near;
                            break;
                        case "BOTTOM":
                            VAlignment = StringAlignment.Far;
                            break;
                    }
            }
        }

        private static List<string> SplitAttrs(string Attrs)
        {
            List<string> attrs = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= Attrs.Length; i++)
            {
                if (i == Attrs.Length || (Attrs[i] == ',' && depth == 0))
                {
                    attrs.Add(Attrs.Substring(start, i - start));
                    start = i + 1;
                }
                else if (Attrs[i] == '(')
                    depth++;
                else if (Attrs[i] == ')')
                    depth--;
            }
            return attrs;
        }

        /// <summary>
        /// "Verdana, 10pt, style=Bold, Italic" as a font.
        /// </summary>
        private static Font ParseFont(string s)
        {
            string[] parts = s.Split(',');
            float size = 8;
            FontStyle style = FontStyle.Regular;
            for (int i = 1; i < parts.Length; i++)
            {
                string p = parts[i].Trim();
                if (p.EndsWith("pt"))
                    float.TryParse(p.Substring(0, p.Length - 2), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size);
                else
                {
                    FontStyle fs;
                    if (Enum.TryParse(p.Replace("style=", "").Trim(), true, out fs))
                        style |= fs;
                }
            }
            return new Font(parts[0].Trim(), size, style);
        }

        private static int ParseInt(string s, int defaultValue)
        {
            int i;
            return int.TryParse(s, out i) ? i : defaultValue;
        }

        private static DashStyle ParseDashStyle(string s)
        {
            switch (s)
            {
                case "DASH": return DashStyle.Dash;
                case "DOT": return DashStyle.Dot;
                case "DASHDOT": return DashStyle.DashDot;
                case "DASHDOTDOT": return DashStyle.DashDotDot;
                default: return DashStyle.Solid;
            }
        }

        /// <summary>
        /// A colour name (Red, blue ...) or #RRGGBB / #AARRGGBB.
        /// </summary>
        public static Color ParseColor(string s)
        {
            s = s.Trim();
            if (s.StartsWith("#"))
            {
                int argb = Convert.ToInt32(s.Substring(1), 16);
                return s.Length <= 7 ? Color.FromArgb(255, Color.FromArgb(argb)) : Color.FromArgb(argb);
            }
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
                if (string.Equals(known.ToString(), s, StringComparison.OrdinalIgnoreCase))
                    return Color.FromKnownColor(known);
            return Color.Empty;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Brings two series to the same length: a constant is spread over every bar, and the
        /// shorter series gets NaN after its last bar.
        /// </summary>
        public static void MakeSameLength(FormulaData f1, FormulaData f2)
        {
            int n = Math.Max(f1.Length, f2.Length);
            Stretch(f1, n);
            Stretch(f2, n);
        }

        private static void Stretch(FormulaData f, int n)
        {
            if (f.Length == n)
                return;
            double[] data = new double[n];
            for (int i = 0; i < n; i++)
                data[i] = f.IsConst ? f[0] : i < f.Length ? f.Data[i] : double.NaN;
            f.Data = data;
            if (f.IsConst)
                f.FormulaType = FormulaType.Array;
        }

        #region Operators
        private static FormulaData Combine(FormulaData f1, FormulaData f2, Func<double, double, double> op)
        {
            if (f1.IsConst && f2.IsConst)
                return new FormulaData(op(f1[0], f2[0]));
            int n = f1.IsConst ? f2.Length : f2.IsConst ? f1.Length : Math.Max(f1.Length, f2.Length);
            FormulaData result = new FormulaData(n);
            for (int i = 0; i < n; i++)
                result.Data[i] = op(f1[i], f2[i]);
            return result;
        }

        private static double Compare(double d1, double d2, bool holds)
        {
            if (double.IsNaN(d1) || double.IsNaN(d2))
                return double.NaN;
            return holds ? 1 : 0;
        }

        public static implicit operator FormulaData(double d)
        {
            return new FormulaData(d);
        }

        public static implicit operator FormulaData(double[] d)
        {
            return new FormulaData(d);
        }

        /// <summary>
        /// A constant that carries a text as its name (a source name, a label ...).
        /// </summary>
        public static implicit operator FormulaData(string s)
        {
            FormulaData f = new FormulaData(double.NaN);
            f.Name = s;
            f.Text = s;
            return f;
        }

        public static explicit operator double(FormulaData f)
        {
            return f.LASTDATA;
        }

        public static FormulaData operator +(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => a + b);
        }

        public static FormulaData operator -(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => a - b);
        }

        public static FormulaData operator *(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => a * b);
        }

        /// <summary>
        /// A division by zero gives NaN, so that no infinite value reaches a chart.
        /// </summary>
        public static FormulaData operator /(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => b == 0 ? double.NaN : a / b);
        }

        public static FormulaData operator %(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => b == 0 ? double.NaN : a % b);
        }

        public static FormulaData operator -(FormulaData f)
        {
            return Combine(f, 0, (a, b) => -a);
        }

        public static FormulaData operator >(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => Compare(a, b, a > b));
        }

        public static FormulaData operator <(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => Compare(a, b, a < b));
        }

        public static FormulaData operator >=(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => Compare(a, b, a >= b));
        }

        public static FormulaData operator <=(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => Compare(a, b, a <= b));
        }

        public static FormulaData operator ==(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => Compare(a, b, a == b));
        }

        public static FormulaData operator !=(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => Compare(a, b, a != b));
        }

        /// <summary>
        /// Logical and / or: nonzero values count as true.
        /// </summary>
        public static FormulaData operator &(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => (a != 0 && !double.IsNaN(a) && b != 0 && !double.IsNaN(b)) ? 1 : 0);
        }

        public static FormulaData operator |(FormulaData f1, FormulaData f2)
        {
            return Combine(f1, f2, (a, b) => ((a != 0 && !double.IsNaN(a)) || (b != 0 && !double.IsNaN(b))) ? 1 : 0);
        }

        public static FormulaData operator !(FormulaData f)
        {
            return Combine(f, 0, (a, b) => (a == 0 || double.IsNaN(a)) ? 1 : 0);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
