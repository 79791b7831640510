using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Common;
using m;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// Two-point detection tool: the user drags a segment and the AB=CD pattern found between its
	/// ends is drawn on top with colour, ratio labels and target lines.
	/// </summary>
	public class ABeqCDDetectionObject : ABCDPatternBase
	{
		public double _errorMargin;

		private BrushMapper fillBrush;

		private Color bullishColor;

		private Color bearishColor;

		private Color matchedColor;

		/// <summary>
		/// Points of the last pattern found, kept so hit-testing can select the drawn shape and not
		/// only the control segment; stays null until a pattern is found.
		/// </summary>
		private ObjectPoint[] patternPoints;

		public double ErrorMargin
		{
			get
			{
				return _errorMargin;
			}
			set
			{
				_errorMargin = value;
			}
		}

		[XmlIgnore]
		public Color BullishColor
		{
			get
			{
				return bullishColor;
			}
			set
			{
				bullishColor = value;
			}
		}

		[XmlIgnore]
		public Color BearishColor
		{
			get
			{
				return bearishColor;
			}
			set
			{
				bearishColor = value;
			}
		}

		[XmlIgnore]
		public Color MatchedColor
		{
			get
			{
				return matchedColor;
			}
			set
			{
				matchedColor = value;
			}
		}

		/// <summary>
		/// Colours are stored as ARGB integers because the Color properties are excluded from XML
		/// serialization.
		/// </summary>
		public int XmlBullishColor
		{
			get
			{
				return BullishColor.ToArgb();
			}
			set
			{
				BullishColor = Color.FromArgb(value);
			}
		}

		public int XmlBearishColor
		{
			get
			{
				return BearishColor.ToArgb();
			}
			set
			{
				BearishColor = Color.FromArgb(value);
			}
		}

		public int XmlMatchedColor
		{
			get
			{
				return MatchedColor.ToArgb();
			}
			set
			{
				MatchedColor = Color.FromArgb(value);
			}
		}

		public override int ControlPointNum
		{
			get
			{
				return 2;
			}
		}

		public override int InitNum
		{
			get
			{
				return ControlPointNum;
			}
		}

		public ABeqCDDetectionObject()
		{
			m.bv.aal();
			// Default tolerance of 0.05 on swing ratios.
			_errorMargin = 0.05;
			base.LinePen = new PenMapper(Main.CurrentTheme.Harmonics_RangeLineColor, 1);
			base.LinePen.DashStyle = DashStyle.DashDotDot;
			fillBrush = new BrushMapper();
			// Alpha 0 keeps the pattern body unfilled; the brush still supplies the colour behind
			// the ratio labels.
			fillBrush.Alpha = 0;
			fillBrush.BrushStyle = BrushMapperStyle.None;
		}

		/// <summary>
		/// Resets the object for placement: theme colours, two empty control points, and percentage
		/// labels shown while price labels are hidden.
		/// </summary>
		public void InitPF()
		{
			InitPattern();
			BearishColor = Main.CurrentTheme.Harmonics_BearishColor;
			BullishColor = Main.CurrentTheme.Harmonics_BullishColor;
			MatchedColor = Main.CurrentTheme.Harmonics_MatchColor;
			base.ControlPoints = new ObjectPoint[2];
			base.InMove = false;
			base.InSetup = false;
			base.Price = false;
			base.Percentages = true;
			base.Labels = true;
		}

		private void FindPattern(Graphics g)
		{
			// Detection runs on every redraw, so the result follows the current series and both
			// control points.
			HarmonicsDetector.Harmonic detected = HarmonicsDetector.FindABEQUALCD(this, base.Area.Parent, ControlPoints[0], ControlPoints[1]);
			if (detected != null)
			{
				// A named match takes precedence over direction; otherwise HarmonicType 0 picks
				// the bullish colour and any other value stays bearish.
				Color patternColor = BearishColor;
				if (!string.IsNullOrEmpty(detected.MatchName))
				{
					patternColor = MatchedColor;
				}
				else if (detected.HarmonicType == HarmonicsDetector.HarmonicType.Bullish)
				{
					patternColor = BullishColor;
				}
				fillBrush.Color = patternColor;
				using (Pen legPen = new Pen(patternColor, 3f))
				{
					// The two equal legs, AB and CD, are drawn thick; BD is joined with the
					// thinner range pen.
					g.DrawLine(legPen, ToPointF(detected.Points[0]), ToPointF(detected.Points[1]));
					g.DrawLine(legPen, ToPointF(detected.Points[2]), ToPointF(detected.Points[3]));
					g.DrawLine(LinePen.GetPen(), ToPointF(detected.Points[1]), ToPointF(detected.Points[3]));
				}
				using (Pen tickPen = LinePen.GetPen())
				{
					PointF lastTick = (PointF)Point.Empty;
					// Each channel is read as {label value, x, price}: a short horizontal tick at
					// (x, price) with its label placed above and to the right.
					foreach (double[] channel in detected.Channels)
					{
						lastTick = ToPointF(new ObjectPoint(channel[1], channel[2]));
						string label = channel[0] + l.bd.tE1kD1vbB(766298353 ^ 766298353);
						SizeF labelSize = TextUtils.MeasureString(g, label, base.ObjectFont.TextFont);
						RectangleF labelRect = RectangleF.Empty;
						g.DrawLine(tickPen, lastTick.X - 10f, lastTick.Y, lastTick.X + 50f, lastTick.Y);
						labelRect = new RectangleF(lastTick.X + 15f, lastTick.Y - labelSize.Height - 1f, labelSize.Width, labelSize.Height);
						DrawLable(g, label, labelRect, fillBrush);
					}
					using (Pen linkPen = new Pen(LinePen.Color, 1f))
					{
						linkPen.DashStyle = DashStyle.Dash;
						// Only once at least one channel was drawn does lastTick leave Point.Empty;
						// the dashed link then runs from D to the last channel.
						if (!lastTick.IsEmpty)
						{
							g.DrawLine(linkPen, ToPointF(detected.Points[3]), lastTick);
						}
					}
				}
				PenMapper outlinePen = new PenMapper(patternColor, 1);
				outlinePen.Alpha = 0;
				// A fully transparent outline pen, so only the filled labels and legs drawn above
				// show up.
				Draw(g, detected.Points, outlinePen, fillBrush);
				patternPoints = detected.Points;
			}
		}

		public override bool InObject(float X, float Y)
		{
			// Hits within 6 pixels of the control segment count first; otherwise a hit inside the
			// last drawn pattern counts.
			if (!InLineSegment(X, Y, base.ControlPoints[0], base.ControlPoints[1], 6))
			{
				return patternPoints != null && InObject(X, Y, patternPoints);
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			using (Pen pen = LinePen.GetPen())
			{
				g.DrawLine(pen, ToPointF(base.ControlPoints[0]), ToPointF(base.ControlPoints[1]));
			}
			// Detection is skipped while both control points are within one pixel, for example
			// right after the first click.
			if (GraphicsUtil.Distance(ToPointF(base.ControlPoints[0]), ToPointF(base.ControlPoints[1])) > 1.0)
			{
				FindPattern(g);
			}
		}
	}
}
