/*
 * Draws a multi-line channel from three control points: the first two fix a base direction and the
 * third fixes a spacing. Draw stretches the p0–p1 line into a long line in both directions.
 * CalcLines then turns that line into parallel copies, each offset by a split entry times the
 * distance GraphicsUtil reports for p2 against the p0–p1 line. Draw strokes each copy with the pen
 * at the same index and fills the band back to the previous copy. The computed lines are kept so
 * InObject can hit-test them, and InitChannel fills split and Pens, which both CalcLines and Draw
 * index.
 */
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml.Serialization;
    using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

    /// <summary>
    /// The XML type name differs from the class name, so serialized drawings are written under
    /// MultiChannelObject rather than ChannelsObject.
    /// </summary>
    [XmlType("MultiChannelObject")]
    public class ChannelsObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// Alpha passed to Color.FromArgb when filling the bands between neighbouring lines, so it
        /// must stay within 0–255; InitChannel sets it to 100.
        /// </summary>
        private int transparet;

        /// <summary>
        /// Lines from the most recent CalcLines call; InObject reads them, so hit-testing follows
        /// the last Draw.
        /// </summary>
        private List<GraphicsUtil.Line> lines;

        /// <summary>
        /// Pen for the p0–p1 base segment, which Draw strokes last, over the bands.
        /// </summary>
        private PenMapper linePen;

        public int Transparet
        {
            get
            {
                return this.transparet;
            }

            set
            {
                this.transparet = value;
            }
        }

        public override int ControlPointNum
        {
            get
            {
                return 3;
            }
        }
        
        public override int InitNum
        {
            get
            {
                return 3;
            }
        }

        public PenMapper LinePen
        {
            get
            {
                return this.linePen;
            }
            
            set
            {
                this.linePen = value;
            }
        }

        public ChannelsObject()
        {
            this.lines = new List<GraphicsUtil.Line>();
            this.LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue);
        }

        /// <summary>
        /// Split and Pens are indexed by the same counter in Draw, so both get 21 entries here.
        /// </summary>
        public void InitChannel()
        {
            this.Transparet = 100;
            this.ControlPoints = new ObjectPoint[this.ControlPointNum];
            this.InitPoints = new PointF[0];
            int count = 10;
            // Split runs from -10 to 10 inclusive: count 10 gives 21 slots and slot i + count
            // holds i, so split[0] = -10, split[10] = 0 (the base line itself) and split[20] = 10.
            this.split = new float[count * 2 + 1];
            for (int i = -count; i <= count; i++)
            {
                this.split[i + count] = i;
            }

            // One pen per split entry; Draw picks pens[i] for line i, so this array needs at least
            // as many entries as split.
            this.Pens = new PenMapper[21];
            this.Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);
            this.Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            this.Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            this.Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            this.Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
            this.Pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 2);
            this.Pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
            this.Pens[7] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 1);
            this.Pens[8] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
            this.Pens[9] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            this.Pens[10] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            this.Pens[11] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color34, 1);
            this.Pens[12] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            this.Pens[13] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            this.Pens[14] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
            this.Pens[15] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color43, 1);
            this.Pens[16] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            this.Pens[17] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);
            this.Pens[18] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
            this.Pens[19] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            this.Pens[20] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color48, 2);
        }
        
        /// <summary>
        /// The point counts as inside when it lies within 7 units of any stored line; before any
        /// lines are computed, or after CalcLines returned early, this is false.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (GraphicsUtil.Line l in this.lines)
            {
                if (this.InLineSegment(X, Y, l.Point1, l.Point2, 7))
                {
                    return true;
                }
            }

            return false;
        }

        private void CalcLines(PointF rayStart, PointF rayEnd)
        {
            this.lines.Clear();
            PointF p0 = this.ToPointF(this.ControlPoints[0]);
            PointF p1 = this.ToPointF(this.ControlPoints[1]);
            PointF p2 = this.ToPointF(this.ControlPoints[2]);
            // If p0 coincides with p1 or p2 there is no usable direction or spacing, so lines
            // stays empty and Draw strokes only the base segment.
            if (p0.Equals(p1) || p0.Equals(p2))
            {
                return;
            }

            // Each level's offset is split[i] * d; with d = 15 the copies for split values -10, 0
            // and 10 sit at -150, 0 and +150.
            double d = GraphicsUtil.Line.LineToPointDistance2D(p0, p1, p2, true);
            for (int i = 0; i < this.split.Length; i++)
            {
                GraphicsUtil.Line l2 = GraphicsUtil.GetParallelLine(rayStart, rayEnd, (float)(this.split[i] * d));
                this.lines.Add(l2);
            }
        }

        public override void Draw(Graphics g)
        {
            PointF p0 = this.ToPointF(this.ControlPoints[0]);
            PointF p1 = this.ToPointF(this.ControlPoints[1]);
            this.ToPointF(this.ControlPoints[2]);
            // GetRayAcrossPoints is called with the pair in both orders and length 20000, giving
            // the two ends of the long base line the parallels are built from.
            PointF rayStart = GraphicsUtil.GetRayAcrossPoints(p1, p0, 20000);
            PointF rayEnd = GraphicsUtil.GetRayAcrossPoints(p0, p1, 20000);
            this.CalcLines(rayStart, rayEnd);
            for (int i = 0; i < this.lines.Count; i++)
            {
                using (Pen pen = this.pens[i].GetPen())
                {
                    GraphicsUtil.Line l = this.lines[i];
                    g.DrawLine(pen, l.Point1, l.Point2);
                    // From the second line on, the band between this line and the previous one is
                    // filled with this pen's colour at Transparet alpha; the last vertex repeats
                    // the first to close the shape.
                    if (i > 0)
                    {
                        GraphicsUtil.Line p = this.lines[i - 1];
                        using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(this.Transparet, pen.Color.R, pen.Color.G, pen.Color.B)))
                        {
                            g.FillPolygon(solidBrush, new PointF[] { l.Point1, p.Point1, p.Point2, l.Point2, l.Point1 });
                        }
                    }
                }
            }

            // Drawn after the bands so the base segment stays visible on top.
            using (Pen pen = this.LinePen.GetPen())
            {
                g.DrawLine(pen, p0, p1);
            }
        }
    }
}
