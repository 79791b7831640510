/*
 * Base for two-point chart lines: ToPoints turns the control points into pixel endpoints, adjusted
 * per OpenStart and OpenEnd, and InObject, GetMaxRect and Draw work from that array. Draw swaps
 * the object for an ArrowLineObject when its pen has an end cap. For an AngleLineObject outside
 * move and setup, Draw moves the second point back onto the stored _lineAngle; other lines copy
 * their measured angle into it. SetAngle turns the line about its first displayed point, keeping
 * its pixel length, and DrawAngle adds a dotted arc and label when _angle is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
	#region Class TrendLine
	public abstract class TrendLine : BaseObject
	{
		#region Member Variables
		protected bool openStart;
		protected bool openEnd;
		protected int Num;
        protected double _distance;
		protected float _lineAngle;
		protected bool _angle;
		private PenMapper linePen;
		protected Font _angleFont;
		/// <summary>
		/// Arc radius in pixels; GetMaxRect also pads by it.
		/// </summary>
		protected float arcLength;
		#endregion

		#region Properties
		public PenMapper LinePen
		{
			get { return linePen; }
			set { linePen = value; }
		}

		[DefaultValue(false)]
		[XmlAttribute]
		public bool OpenStart
		{
			get { return openStart; }
			set { openStart = value; }
		}

		[DefaultValue(false)]
		[XmlAttribute]
		public bool OpenEnd
		{
			get { return openEnd; }
			set { openEnd = value; }
		}

		public override int ControlPointNum
		{
			get { return Num; }
		}
        #endregion

        public TrendLine()
		{
			Num = 2;
			_angle = true;
			arcLength = 50f;
		    LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
			Num = 2;
			// _angle is left false, so the arc stays off unless a subclass sets it.
			_angle = false;
			_angleFont = new Font("Arial", 10f);
		}

		public PointF[] ToPoints()
		{
			PointF[] pfArray = base.ToPoints(ControlPoints);
			// ExpandLine runs on copies with the endpoints in both orders; the flags pick which
			// copies replace the endpoints, and with neither flag the raw control-point pixels are
			// returned.
			if(pfArray.Length > 1)
			{
				PointF pfTemp = new PointF(pfArray[1].X, pfArray[1].Y);
				PointF pfTemp2 = new PointF(pfArray[0].X, pfArray[0].Y);  
                ExpandLine(ref pfTemp, ref pfTemp2);
				PointF pfTemp3 = new PointF(pfArray[0].X, pfArray[0].Y);
				PointF pfTemp4 = new PointF(pfArray[1].X, pfArray[1].Y); 
                ExpandLine(ref pfTemp3, ref pfTemp4);

                if (openStart && openEnd)
				{
                    pfArray[1] = pfTemp2;
                    pfArray[0] = pfTemp4;
				}
				else if(openStart)
				{
                    pfArray[0] = pfTemp;
                    pfArray[1] = pfTemp2;

				}
                else if (openEnd)
				{
                    pfArray[1] = pfTemp3;
                    pfArray[0] = pfTemp4;
				}
			}
			return pfArray;
		}

		protected void ConvertArrow()
		{
			// The arrow line takes this ControlPoints array itself, a pen clone and the open
			// flags, and takes this object's index in Manager.Objects.
			ArrowLineObject arrowLineObject = new ArrowLineObject();
			arrowLineObject.InitArrow();
			arrowLineObject.ControlPoints = ControlPoints;
			arrowLineObject.LinePen = LinePen.Clone();
			arrowLineObject.OpenEnd = OpenEnd;
			arrowLineObject.OpenStart = OpenStart;
			arrowLineObject.CurrentGraphics = CurrentGraphics;
			arrowLineObject.InSetup = InMove;
			arrowLineObject.ObjectType = new ObjectInit("Line", typeof(ArrowLineObject), "Arrow Line");
			arrowLineObject.AreaID = AreaID;
			arrowLineObject.AreaName = AreaName;
			int index = Manager.Objects.IndexOf(this);
			Manager.Objects.RemoveAt(index);
			Manager.Objects.Insert(index, arrowLineObject);
			Manager.Canvas.Refresh();
		}

		public void SetAngle(float angle)
		{
			_lineAngle = angle;
			if(Manager != null)
			{
				// The current displayed length is passed on, so only the direction changes.
				PointF[] pfArray = ToPoints();
			    double dist = GraphicsUtil.Distance(pfArray[0], pfArray[1]);
                SetAngle(angle, dist);
			}
		}

        public void SetAngle(float angle, double distance)
		{
            _lineAngle = angle;
            _distance = distance;
            if (Manager == null) 
            return;
            PointF[] pfArray = ToPoints();
            // Exact float equality; any other angle, however close, recomputes.
            if ((float)GraphicsUtil.CalcualteAngle(pfArray[0], pfArray[1]) == angle) return;
            double dist = GraphicsUtil.Distance(pfArray[0], pfArray[1]);
			// Length is re-measured here; the distance argument is only stored in _distance.
			GraphicsUtil.Line line1 = GraphicsUtil.CalculateLineUsingAngle(pfArray[0], _lineAngle, (float)dist);
			FormulaArea formulaArea = Area;
			// Only point 1 moves, converted from the rotated pixel end back to chart values.
			ControlPoints[1] = Manager.GetValueFromPos(line1.Point2.X, line1.Point2.Y, ref formulaArea);
			pfArray = ToPoints();
		}

		public override bool InObject(float X, float Y)
		{
			PointF[] pfArray = ToPoints();
			// Each adjacent pair is tested with a 7-pixel tolerance, then the highlight.
			for(int i = 0; i < pfArray.Length - 1; ++i)
			{
				bool onSegment = InLineSegment(X, Y, pfArray[i], pfArray[i + 1], 7);
				if(onSegment)
				{
					return onSegment;
				}
			}
			return IsMouseOverHighlight(X, Y);
		}

		public override RectangleF GetMaxRect()
		{
			RectangleF maxRectF = GetMaxRect(ToPoints(), LinePen.Width);
			// With the arc shown, 2.5 radii (125 pixels at 50) are added per side, then 50 more
			// all round.
			if(_angle)
			{
				maxRectF = new RectangleF(maxRectF.X - arcLength * 2.5f, maxRectF.Y - arcLength * 2.5f, maxRectF.Width + arcLength * 5f, maxRectF.Height + arcLength * 5f);
			}
			maxRectF.Inflate(50f, 50f);
			return maxRectF;
		}

		public override void Draw(Graphics g)
		{
			// Converting replaces this object; nothing is drawn in this call.
			if(LinePen != null && LinePen.EndCap != null && !(this is ArrowLineObject))
			{
				ConvertArrow();
			}
			else
			{
				base.Draw(g);
				PointF[] pfArray = ToPoints();
				PointF pfTemp = ToPointF(ControlPoints[0]);                     
			    PointF pfTemp2 = ToPointF(ControlPoints[1]);                      
				float currentAngle = (float)GraphicsUtil.CalcualteAngle(pfTemp, pfTemp2);
				if(this is AngleLineObject)
				{
					// Outside move and setup the stored angle is kept and point 1's Y bent to it;
					// while moving or placing, the stored angle follows the line.
					if(!InMove && !InSetup)
					{
						PointF pfTemp4 = pfArray[0];
						PointF pfTemp5 = pfArray[1];
                        // signDisagrees means a negative angle with the second point lower in
                        // pixels, or a positive one with it higher; the test below holds whenever
                        // it does, with either axis scale, and flips the sign.
                        bool signDisagrees = (_lineAngle < 0.0 && (double)pfTemp5.Y > (double)pfTemp4.Y) || (_lineAngle > 0.0 && (double)pfTemp5.Y < (double)pfTemp4.Y);
						bool invertScale = Area.AxisY.InvertScale;
                        if (invertScale & signDisagrees || !invertScale & signDisagrees)
                        {
                            _lineAngle = (float)(_lineAngle * -1.0);
                        }

					    double length = GraphicsUtil.Distance(pfTemp4, pfTemp5);
					    // X is kept and Y put on the angled line: from (100,200) to (130,170) the
					    // slope is −1, so X=150 gets Y=150.
					    GraphicsUtil.Line line1 = GraphicsUtil.CalculateLineUsingAngle(pfTemp4, _lineAngle, (float)length);
                        float deltaX = line1.Point2.X - line1.Point1.X;
					    if(Math.Abs(deltaX) > 0.001)
					    {
						    float slope = (line1.Point2.Y - line1.Point1.Y) / deltaX;
						    pfTemp5.Y = slope * (pfTemp5.X - pfTemp4.X) + pfTemp4.Y;
					    }
					    else
					    {
						    // With no usable slope Y moves the full length in the angle's sign; a
						    // zero angle gives NaN and keeps Y.
						    float newY = pfTemp4.Y + _lineAngle / Math.Abs(_lineAngle) * (float)length;
						    if(!float.IsNaN(newY))
						    {
							    pfTemp5.Y = newY;
						    }
					    }
						// Stored as a chart value so later draws start from it.
						ControlPoints[1].Y = Area.AxisY.GetValueFromY(pfTemp5.Y);
						pfArray = ToPoints();
						currentAngle = (float)GraphicsUtil.CalcualteAngle(pfArray[0], pfArray[1]);
					}
					else
					{
						_lineAngle = currentAngle;
					}
				}
				else
				{
					_lineAngle = currentAngle;
				}
				g.DrawLines(LinePen.GetPen(), ToPoints());
				if(_angle)
				{
					// The arc is drawn from the raw control points, not the displayed ones.
					DrawAngle(g, pfTemp, pfTemp2, currentAngle);
				}
				if(this.Image != null)
				{
					PointF pfTemp6 = pfTemp;
					// The image goes over the left-hand control point, centred on its X, raised by
					// its width plus 15.
					if(ControlPoints[1].X < ControlPoints[0].X)
					{
						pfTemp6 = pfTemp2;
					}
					ImageRect = new Rectangle((int)(pfTemp6.X - this.Image.Width / 2), (int)(pfTemp6.Y - this.Image.Width - 15f), this.Image.Width, this.Image.Height);
					g.DrawImageUnscaledAndClipped(this.Image, ImageRect);
				}
			}
		}

		protected void DrawAngle(Graphics g, PointF basePoint, PointF secondPoint, float angle)
		{
			float startAngle;
			// With Y growing downward, a first point at or above the second starts the arc at 0;
			// the sweep is the angle's size.
			if(basePoint.Y <= secondPoint.Y)
			{
				startAngle = 0f;
			}
			else
			{
				startAngle = angle;
			}
		    // The label shows the angle negated, to one decimal.
		    string angleText = ConversionUtils.ToString((double)angle*-1, "F1");
			SizeF labelSize = TextUtils.MeasureString(g, angleText, _angleFont);
			RectangleF maxRP = new RectangleF(basePoint.X + arcLength + 5f, basePoint.Y - labelSize.Height / 2f, labelSize.Width, labelSize.Height);
			using(Pen pen = new Pen(LinePen.Color, 1f))
			{
				pen.DashStyle = DashStyle.Dot;
				// Angles of 1 or less get no arc, but the reference line and label still draw.
				if(Math.Abs(angle) > 1)
				{
					g.DrawArc(pen, basePoint.X - arcLength, basePoint.Y - arcLength, arcLength * 2f, arcLength * 2f, startAngle, Math.Abs(angle));
				}
				g.DrawLine(pen, basePoint, new PointF(basePoint.X + arcLength + 1f, basePoint.Y));
				using(SolidBrush textBrush = new SolidBrush(pen.Color))
				{
					g.DrawString(angleText, _angleFont, textBrush, maxRP);
				}
				using(Pen circlePen = LinePen.GetPen())
				{
					// A small circle, a quarter of the label height across, goes at the label's
					// top right.
					g.DrawEllipse(circlePen, maxRP.X + maxRP.Width - 1f, maxRP.Y + 1f, maxRP.Height / 4f, maxRP.Height / 4f);
				}
			}
		}
	}
	#endregion
}
