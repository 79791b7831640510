/*
 * Draws Fibonacci intervals: a dashed line between two control points and a full-height vertical
 * line at each Fibonacci multiple of the horizontal pixel distance between them, measured from the
 * first point. The ratios in split are stored as hundredths, so Draw and InObject scale them by
 * 100 to get the multiples 0, 1, 2, 3, 5, 8 and onward, and each line is labelled with its
 * multiple. InitFibo supplies the thirteen ratios and matching pens.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles
{
    /// <summary>
    /// Serialized under the XML type name FiboCycleObject rather than the class name, so saved
    /// drawings use that name.
    /// </summary>
    [XmlType(TypeName = "FiboCycleObject")]
    public class FibonacciIntervalsObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase
    {
        private FontMapper _objectfont;
        private PenMapper linePen;
        #region OBJECT PROPERTIES
        public override int ControlPointNum
        {
            get { return 2; }
        }
        public override int InitNum
        {
            get { return 2; }
        }
        public FontMapper ObjectFont
        {
            get { return _objectfont; }
            set { _objectfont = value; }
        }
        public PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }
        #endregion
        #region CONSTRUCTOR
        public FibonacciIntervalsObject()
        {
            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
            LinePen.DashStyle = DashStyle.Dash;

            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            ObjectFont.TextBrush = new BrushMapper(LinePen.Color);
            ObjectFont.Alignment = StringAlignment.Near;
        }


        /// <summary>
        /// Uses the same line positions as Draw, with a tolerance of 7 for each line, before
        /// falling back to the highlight test.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            if (InLineSegment(X, Y, p0, p1, 7))
                return true;
            float w = p1.X - p0.X;
            float yStart = 0;
            float yEnd = Area.Rect.Height;
            for (int i = 0; i < split.Length; i++)
            {
                float p = split[i] * 100;
                float x = p0.X + p * w;
                if (InLineSegment(X, Y, new PointF(x, yStart), new PointF(x, yEnd), 7))
                    return true;
            }
            return IsClickOnHighlight(X, Y);
        }
        #endregion

        public virtual void InitFibo()
        {
            split = new float[] { 0.0f, 0.01f, 0.02f, 0.03f, 0.05f, 0.08f, 0.13f, 0.21f, 0.34f, 0.55f, 0.89f, 1.44f, 2.33f };
            pens = new TickerDrawing.TechnicalDrawing.PenMapper[13];
            for (int i = 0; i < pens.Length; i++)
            {
                pens[i] = new TickerDrawing.TechnicalDrawing.PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
            }
        }
        public override RectangleF GetMaxRect()
        {
            return Area.Rect;
        }
        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF p0 = ToPointF(ControlPoints[0]), p1 = ToPointF(ControlPoints[1]);
            g.DrawLine(LinePen.GetPen(), p0, p1);

            float w = p1.X - p0.X;
            float yStart = 0;
            float yEnd = Area.Rect.Height;
            for (int i = 0; i < split.Length; i++)
            {
                float p = split[i] * 100;
                // Example: p0.X=100 and p1.X=110 give w=10, so ratio 0.13 becomes 13 and places
                // the line at x=230, labelled from the value 13.
                float x = p0.X + p * w;
                g.DrawLine(pens[i].GetPen(), new PointF(x, yStart), new PointF(x, yEnd));
                SizeF size = ObjectFont.Measure(g, Common.ConversionUtils.ToString(p));
                // The label box starts one text height below the top and ends one text height
                // above yEnd, and extends one text width on each side of the line.
                ObjectFont.DrawString(Common.ConversionUtils.ToString(p), g, new RectangleF(x - size.Width, yStart + size.Height, size.Width * 2, yEnd - size.Height * 2));
            }
        }
    }
}
