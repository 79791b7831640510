using System.Drawing;

namespace TickerChartLib
{
    /// <summary>The background and frame of an area or an axis.</summary>
    public class FormulaBack
    {
        public SolidBrush BackGround = new SolidBrush(Color.White);
        public Color FrameColor = Color.Gray;
        public int FrameWidth = 1;
        Pen topPen, leftPen, rightPen, bottomPen;
        /// <summary>A side's own pen, made (in the frame's colour and width) when it is first read,
        /// so a caller sets its colour and width; a side whose pen was never read draws in the frame's.</summary>
        public Pen TopPen { get { return topPen ?? (topPen = new Pen(FrameColor, FrameWidth)); } set { topPen = value; } }
        public Pen LeftPen { get { return leftPen ?? (leftPen = new Pen(FrameColor, FrameWidth)); } set { leftPen = value; } }
        public Pen RightPen { get { return rightPen ?? (rightPen = new Pen(FrameColor, FrameWidth)); } set { rightPen = value; } }
        public Pen BottomPen { get { return bottomPen ?? (bottomPen = new Pen(FrameColor, FrameWidth)); } set { bottomPen = value; } }
        /// <summary>When set, only the frame's bottom line is drawn.</summary>
        public bool MinimumBorders;

        public void Render(Graphics g, Rectangle rect)
        {
            g.FillRectangle(BackGround, rect);
            if (FrameWidth <= 0)
                return;
            using (Pen framePen = new Pen(FrameColor, FrameWidth))
            {
                g.DrawLine(bottomPen ?? framePen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
                if (MinimumBorders)
                    return;
                g.DrawLine(topPen ?? framePen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
                g.DrawLine(leftPen ?? framePen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
                g.DrawLine(rightPen ?? framePen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
            }
        }
    }

    /// <summary>A grid line or a tick of an axis.</summary>
    public class AxisLine
    {
        public bool Visible = true;
        public bool ShowLine = true;
        public bool ShowText = true;
        public Pen LinePen = new Pen(Color.Gray, 1);
        public Color LineColor
        {
            get { return LinePen.Color; }
            set { LinePen.Color = value; }
        }
        public float LineWidth
        {
            get { return LinePen.Width; }
            set { LinePen.Width = value; }
        }
    }

    /// <summary>How an axis writes its labels.</summary>
    public class AxisLabelStyle
    {
        public bool Enabled = true;
        public Color ForeColor = Color.Black;
        public Font Font = new Font("Tahoma", 8f);
        public string Format = "";
    }

    /// <summary>The area's drawing surface: the rectangle inside the axes that series are drawn in.</summary>
    public class FormulaCanvas
    {
        public FormulaChart Chart;
        public Rectangle Rect;
        public Rectangle ClipRect;
        /// <summary>The whole area, its axes included.</summary>
        public Rectangle FrameRect;
        public Graphics Graphics;

        /// <summary>The width of one bar, in pixels.</summary>
        public double ColumnWidth
        {
            get { return Chart.ColumnWidth; }
        }

        public FormulaCanvas(FormulaChart chart)
        {
            Chart = chart;
        }
    }

    /// <summary>A label drawn on an axis at the cursor: a box with a border and its text.</summary>
    public class FormulaLabel
    {
        public Color BGColor = Color.DimGray;
        public Color BorderColor = Color.DimGray;
        public Brush TextBrush = Brushes.White;

        public FormulaLabel()
        {
        }

        public FormulaLabel(Color backColor, Color borderColor)
        {
            BGColor = backColor;
            BorderColor = borderColor;
        }

        /// <summary>
        /// Draws the box and its text in the given brush, placed across the box by align and
        /// centred down it; transpose writes the text top to bottom.
        /// </summary>
        public void DrawString(Graphics g, string text, Font font, Brush textBrush, FormulaAlign align, RectangleF rect, bool transpose)
        {
            using (Brush back = new SolidBrush(BGColor))
                g.FillRectangle(back, rect);
            using (Pen border = new Pen(BorderColor))
                g.DrawRectangle(border, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = align == FormulaAlign.Left ? StringAlignment.Near : align == FormulaAlign.Right ? StringAlignment.Far : StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                if (transpose)
                    format.FormatFlags |= StringFormatFlags.DirectionVertical;
                g.DrawString(text, font, textBrush, rect, format);
            }
        }

        public void Draw(Graphics g, string text, Font font, RectangleF rect)
        {
            using (Brush back = new SolidBrush(BGColor))
                g.FillRectangle(back, rect);
            using (Pen border = new Pen(BorderColor))
                g.DrawRectangle(border, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            g.DrawString(text, font, TextBrush, rect.Left + 3, rect.Top + 1);
        }
    }

    /// <summary>The answer of FormulaChart.GetHitInfo.</summary>
    public class FormulaHitInfo
    {
        public FormulaHitType HitType = FormulaHitType.ChartBody;
        public FormulaArea Area;
        public FormulaBase Formula;
        public FormulaData Data;
        /// <summary>The bar under the point.</summary>
        public int CursorPos = -1;
        public float X;
        public float Y;
        public double Value = double.NaN;
        /// <summary>Over a volume profile: the rectangle hit, its session (profile) and its bar in that session; else -1.</summary>
        public int VolumeProfilerRectangleIndex = -1;
        public int SessionIndex = -1;
        public int BarInSessionIndex = -1;

        /// <summary>All the series the hit formula gave (its package in the area).</summary>
        public FormulaPackage FormulaResult
        {
            get
            {
                int index = Area == null || Formula == null ? -1 : Area.Formulas.IndexOf(Formula);
                return index >= 0 && index < Area.Packages.Count ? Area.Packages[index] : new FormulaPackage();
            }
        }
    }
}
