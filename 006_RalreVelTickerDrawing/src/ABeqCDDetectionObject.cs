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
			HarmonicsDetector.Harmonic val = HarmonicsDetector.FindABEQUALCD(this, base.Area.Parent, ControlPoints[0], ControlPoints[1]);
			if (val != null)
			{
				// A named match takes precedence over direction; otherwise HarmonicType 0 picks
				// the bullish colour and any other value stays bearish.
				Color val2 = BearishColor;
				if (!string.IsNullOrEmpty(val.MatchName))
				{
					val2 = MatchedColor;
				}
				else if ((int)val.HarmonicType == 0)
				{
					val2 = BullishColor;
				}
				fillBrush.Color = val2;
				using (Pen val3 = new Pen(val2, 3f))
				{
					// The two equal legs, AB and CD, are drawn thick; BD is joined with the
					// thinner range pen.
					g.DrawLine(val3, ToPointF(val.Points[0]), ToPointF(val.Points[1]));
					g.DrawLine(val3, ToPointF(val.Points[2]), ToPointF(val.Points[3]));
					g.DrawLine(LinePen.GetPen(), ToPointF(val.Points[1]), ToPointF(val.Points[3]));
				}
				using (Pen val4 = LinePen.GetPen())
				{
					PointF val5 = (PointF)Point.Empty;
					// Each channel is read as {label value, x, price}: a short horizontal tick at
					// (x, price) with its label placed above and to the right.
					foreach (double[] channel in val.Channels)
					{
						val5 = ToPointF(new ObjectPoint(channel[1], channel[2]));
						string text = channel[0] + l.bd.tE1kD1vbB(766298353 ^ 766298353);
						SizeF val6 = TextUtils.MeasureString(g, text, base.ObjectFont.TextFont);
						RectangleF empty = RectangleF.Empty;
						g.DrawLine(val4, val5.X - 10f, val5.Y, val5.X + 50f, val5.Y);
						empty = new RectangleF(val5.X + 15f, val5.Y - val6.Height - 1f, val6.Width, val6.Height);
						DrawLable(g, text, empty, fillBrush);
					}
					using (Pen val7 = new Pen(LinePen.Color, 1f))
					{
						val7.DashStyle = DashStyle.Dash;
						// Only once at least one channel was drawn does val5 leave Point.Empty;
						// the dashed link then runs from D to the last channel.
						if (!val5.IsEmpty)
						{
							g.DrawLine(val7, ToPointF(val.Points[3]), val5);
						}
					}
				}
				PenMapper val8 = new PenMapper(val2, 1);
				val8.Alpha = 0;
				// A fully transparent outline pen, so only the filled labels and legs drawn above
				// show up.
				Draw(g, val.Points, val8, fillBrush);
				patternPoints = val.Points;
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
			using (Pen val = LinePen.GetPen())
			{
				g.DrawLine(val, ToPointF(base.ControlPoints[0]), ToPointF(base.ControlPoints[1]));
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
