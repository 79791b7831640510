/*
 * Draws an equidistant channel from three control points: the first two fix a base line, and the
 * third sets how far the channel reaches. Draw places a line parallel to the base at each fraction
 * in split of that distance, stretches each across the chart, shades the band between neighbouring
 * lines, and keeps the stretched lines in linesBuffer. InObject then hit-tests against that
 * buffer. The constructor creates only the buffer, so InitChannel has to run before the first Draw
 * to create the control points, the snapshot, the split levels and the pens. SavePointsState and
 * GetMovingPointIndex together find which control point a drag changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    [Serializable]
    [XmlType(TypeName = "EqualChannelObject")]
    public class MultiEqualChannelObject : RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase
    {
        /// <summary>
        /// 透明度，0~255
        /// </summary>
        private int transparet;
        public int Transparet
        {
            get { return this.transparet; }
            set { this.transparet = value; }
        }

        /// <summary>
        /// Three points are used both when the object is first placed and afterwards.
        /// </summary>
        public override int InitNum
        {
            get
            {
                return 3;
            }
        }

        public override int ControlPointNum
        {
            get
            {
                return 3;
            }
        }
        private System.Collections.Generic.List<GraphicsUtil.Line> linesBuffer;
        private GraphicsUtil.Line centerLine;
        /// <summary>
        /// Perpendicular distance from the third point to the base line, refreshed on every Draw;
        /// -1 until the first one.
        /// </summary>
        public double oldDistance = -1;
        /// <summary>
        /// -1 means the starting side of the third point has not yet been recorded; Draw sets it to
        /// 1 after recording lfSide.
        /// </summary>
        public int locationState = -1;
        /// <summary>
        /// Side of the base line the third point was on at the first Draw, as reported by isLeft.
        /// </summary>
        public bool lfSide = false;
        public MultiEqualChannelObject()
        {
            linesBuffer = new List<GraphicsUtil.Line>();
        }

        public void InitChannel()
        {
            // The array is replaced with ControlPointNum empty slots, which are filled elsewhere.
            this.ControlPoints = new ObjectPoint[ControlPointNum];
            // Snapshot of the control points that GetMovingPointIndex compares against; it starts
            // at (0,0) until SavePointsState copies the real points.
            this.sp = new ObjectPoint[]{
                new ObjectPoint(0,0),
                new ObjectPoint(0,0),
                new ObjectPoint(0,0)
            };
            this.Transparet = 50;
            // Draw pairs split[i] with pens[i], so both arrays must keep the same length, five
            // here: the base line, three inner lines and the far line at the full distance.
            this.split = new float[] { 0F, 0.25F, 0.50F, 0.75F, 1F };
            this.pens = new PenMapper[5];
            this.Pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
            this.Pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            this.Pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            this.Pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            this.Pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
        }
        /// <summary>
        /// Tests only the lines kept by the last Draw with a 7 px tolerance, so before any Draw
        /// nothing is hit.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (GraphicsUtil.Line line in linesBuffer)
            {
                if (base.InLineSegment(X, Y, line.Point1, line.Point2, 7))
                {
                    return true;
                }
            }
            return false;
        }

        public override RectangleF GetMaxRect()
        {
            // The lines are stretched across the chart, so the whole area is reported as the
            // bounds.
            return (RectangleF)this.Area.Rect;
        }
        ObjectPoint[] sp;

        /// <summary>
        /// Returns the index of the single control point that differs from the snapshot; it returns
        /// -1 when none has changed and also when two or more have changed.
        /// </summary>
        public int GetMovingPointIndex()
        {
            int increaseIndex = -1;
            for (int i = 0; i < this.sp.Length; i++)
            {
                if (!this.ControlPoints[i].Equals(sp[i]))
                {
                    if (increaseIndex != -1)
                    {
                        increaseIndex = -1;
                        break;
                    }
                    increaseIndex = i;
                }
            }
            return increaseIndex;
        }

        public void SavePointsState()
        {
            // Makes new ObjectPoint copies so that later edits to the control points don't also
            // change the snapshot.
            for (int i = 0; i < ControlPoints.Length; i++)
            {
                sp[i] = new ObjectPoint(this.ControlPoints[i].X, this.ControlPoints[i].Y);
            }
        }

        public ObjectPoint ToObjectPoint(PointF pf)
        {
            FormulaHitInfo hitInfo = this.Manager.Canvas.Chart.GetHitInfo(pf.X, pf.Y);
            // Converts a pixel to chart coordinates: the time comes from the "Time" series at the
            // bar under the cursor, and the value comes from the Y axis.
            ObjectPoint op = new ObjectPoint(this.Manager.Canvas.Chart.DataProvider["Time"][hitInfo.CursorPos], this.Area.AxisY.GetValueFromY(pf.Y));
            return op;
        }

        public bool isLeft(PointF a, PointF b, PointF c)
        {
            // Sign of the 2D cross product of (b-a) and (c-a); points on the line give 0 and
            // therefore false.
            return ((b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X)) > 0;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF ptf1 = this.ToPointF(this.ControlPoints[0]);
            PointF ptf2 = this.ToPointF(this.ControlPoints[1]);
            PointF ptf3 = this.ToPointF(this.ControlPoints[2]);
            this.oldDistance = GraphicsUtil.Line.LineToPointDistance2D(ptf1, ptf2, ptf3, false);

            float bei = 1;
            // The channel keeps the side chosen at the first Draw; if the third point later
            // crosses the base line, bei becomes -1 and the offsets are negated.
            bool currentPointLocation = isLeft(ptf1, ptf2, ptf3);
            if (locationState == -1)
            {
                lfSide = currentPointLocation;
                locationState = 1;
            }
            if (lfSide != currentPointLocation)
            {
                bei *= -1;
            }
            GraphicsUtil.Line lastline = GraphicsUtil.Line.Empty;
            linesBuffer.Clear();
            for (int index = 0; index < this.split.Length; index++)
            {
                // Offset is split times the signed distance, for example 0.5 * 80 px = 40 px for
                // the middle line.
                GraphicsUtil.Line line = GraphicsUtil.GetParallelLine(ptf1, ptf2, (float)(this.split[index] * (oldDistance * bei)));
                this.centerLine = line;
                // Both ends are pushed 20000 px outward along the line so it runs across the
                // visible chart.
                PointF ptf6 = GraphicsUtil.GetRayAcrossPoints(line.Point1, line.Point2, 20000);
                PointF ptf7 = GraphicsUtil.GetRayAcrossPoints(line.Point2, line.Point1, 20000);
                using (Pen pen = pens[index].GetPen())
                {
                    g.DrawLine(pen, ptf6, ptf7);

                    // From the second level on, the quad between this line and the previous one is
                    // filled in this pen's color at the Transparet alpha, after the line is drawn.
                    if (!lastline.IsEmpty)
                    {
                        using (SolidBrush s = new System.Drawing.SolidBrush(Color.FromArgb(transparet, pen.Color.R, pen.Color.G, pen.Color.B)))
                        {
                            g.FillPolygon(s, new PointF[] { ptf6, lastline.Point1, lastline.Point2, ptf7 });
                        }
                    }
                }
                // The stretched ends are stored so that both the next band and InObject use the
                // drawn geometry.
                lastline = new GraphicsUtil.Line(ptf6, ptf7);
                linesBuffer.Add(lastline);
            }

        }
    }
}
