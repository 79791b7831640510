using System;
using System.Collections.Generic;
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
	/// Two-point detection tool for five-point XABCD patterns, drawing the legs, completion zones
	/// for each candidate harmonic, and their names.
	/// </summary>
	public class XABCDDetectionObject : XABCDPatternBase
	{
		/// <summary>
		/// Last detected pattern; Equals and GetHashCode depend on it, so two objects compare
		/// differently before and after a draw.
		/// </summary>
		private HarmonicsDetector.Harmonic harmonic;

		private BrushMapper fillBrush;

		private ObjectPoint[] patternPoints;

		public double _errorMargin;

		private Color bullishColor;

		private Color bearishColor;

		private Color matchedColor;

		[XmlIgnore]
		public HarmonicsDetector.Harmonic Harmonic
		{
			get
			{
				return harmonic;
			}
			set
			{
				harmonic = value;
			}
		}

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

		public XABCDDetectionObject()
		{
			m.bv.aal();
			_errorMargin = 0.05;
			base.LinePen = new PenMapper(Main.CurrentTheme.Harmonics_RangeLineColor, 1);
			base.LinePen.DashStyle = DashStyle.Dash;
			base.LinePen.Alpha = byte.MaxValue;
			fillBrush = new BrushMapper();
			// Alpha 50 gives the pattern body a light translucent fill.
			fillBrush.Alpha = 50;
			fillBrush.BrushStyle = BrushMapperStyle.None;
		}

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

		public override bool InObject(float X, float Y)
		{
			if (!InLineSegment(X, Y, base.ControlPoints[0], base.ControlPoints[1], 6))
			{
				return patternPoints != null && InObject(X, Y, patternPoints);
			}
			return true;
		}

		private void FindPattern(Graphics g)
		{
			HarmonicsDetector.Harmonic val = HarmonicsDetector.FindXABCD(this, base.Area.Parent, ControlPoints[0], ControlPoints[1]);
			if (val == null)
			{
				return;
			}
			// Direction colour for the unmatched zones; a named match replaces it with the matched
			// colour for the body and the matching zone.
			Color val2 = ((val.HarmonicType == HarmonicsDetector.HarmonicType.Bearish) ? BearishColor : BullishColor);
			Color val3 = val2;
			if (!string.IsNullOrEmpty(val.MatchName))
			{
				val3 = MatchedColor;
			}
			fillBrush.Color = val3;
			Dictionary<string, RectangleF> dictionary = new Dictionary<string, RectangleF>();
			if (val.HarmonicChannels != null && val.HarmonicChannels.Count > 0)
			{
				foreach (HarmonicsDetector.HarmonicChannel harmonicChannel in val.HarmonicChannels)
				{
					// With a match, only the zone whose name equals it is drawn; with none, every
					// candidate zone is drawn.
					if (string.IsNullOrEmpty(val.MatchName) || string.Equals(val.MatchName, harmonicChannel.HarmonicName))
					{
						PointF pointF = ToPointF(val.Points[4]);
						PointF pointF2 = ToPointF(new ObjectPoint(val.Points[3].X, harmonicChannel.HigherPrice));
						// Zones begin at C's x and run to the right edge of the plot area, between
						// the channel's higher and lower prices.
						PointF pointF3 = new PointF((float)base.Area.Rect.Right, pointF2.Y);
						PointF pointF4 = ToPointF(new ObjectPoint(val.Points[3].X, harmonicChannel.LowerPrice));
						PointF pointF5 = new PointF((float)base.Area.Rect.Right, pointF4.Y);
						RectangleF val4 = GraphicsUtil.CalcualteRectangle(pointF2, pointF3, pointF4, pointF5);
						Color color = (string.Equals(val.MatchName, harmonicChannel.HarmonicName) ? val3 : val2);
						using (SolidBrush val5 = new SolidBrush(Color.FromArgb(20, color)))
						{
							g.FillRectangle((Brush)val5, val4);
						}
						using (Pen val6 = new Pen(color))
						{
							g.DrawRectangle(val6, Rectangle.Round(val4));
						}
						// Add throws on a duplicate name, so channel names must be unique per
						// result.
						dictionary.Add(harmonicChannel.HarmonicName, val4);
						// The dashed level marks D when it falls inside this zone.
						if (val4.Contains(pointF))
						{
							using (Pen val7 = new Pen(val3))
							{
								val7.DashStyle = DashStyle.Dash;
								g.DrawLine(val7, new PointF(val4.Left, pointF.Y), new PointF(val4.Right, pointF.Y));
							}
						}
					}
				}
			}
			// With D empty, only X-A-B-C is drawn dashed, and patternPoints keeps its null from
			// Draw so hit-testing uses the segment alone.
			if (object.Equals(val.Points[4], ObjectPoint.Empty))
			{
				using (Pen val8 = new Pen(val3))
				{
					val8.DashStyle = DashStyle.Dash;
					g.DrawLines(val8, new PointF[4]
					{
						ToPointF(val.Points[0]),
						ToPointF(val.Points[1]),
						ToPointF(val.Points[2]),
						ToPointF(val.Points[3])
					});
				}
			}
			else
			{
				PenMapper val9 = new PenMapper(val3, LinePen.Width);
				val9.Alpha = LinePen.Alpha;
				val9.DashStyle = LinePen.DashStyle;
				patternPoints = val.Points;
				Draw(g, val.Points, val9, fillBrush);
			}
			StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Center, StringAlignment.Center, StringFormat.GenericTypographic.FormatFlags);
			foreach (string item in dictionary.Keys)
			{
				using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.TextForeColor))
				{
					g.DrawString(val.HarmonicType.ToString() + l.bd.tE1kD1vbB(-1982731255 ^ -1982731249) + item, Main.CurrentTheme.LargeNumberFont.NonResizableFont, brush, dictionary[item], stringFormat);
				}
			}
			Harmonic = val;
		}

		public override void Draw(Graphics g)
		{
			// Cleared first so that a redraw with no pattern does not keep a stale hit area.
			patternPoints = null;
			if (GraphicsUtil.Distance(ToPointF(ControlPoints[0]), ToPointF(ControlPoints[1])) > 1.0)
			{
				FindPattern(g);
			}
			using (Pen val = LinePen.GetPen())
			{
				g.DrawLine(val, ToPointF(ControlPoints[0]), ToPointF(ControlPoints[1]));
			}
		}

		public override bool Equals(object obj)
		{
			if (!(obj is XABCDDetectionObject))
			{
				return false;
			}
			XABCDDetectionObject objB = (XABCDDetectionObject)obj;
			// The same instance is equal even before any pattern has been found; otherwise an
			// object with no Harmonic equals nothing else.
			if ((object)this == objB)
			{
				return true;
			}
			if (Harmonic == null || objB.Harmonic == null)
			{
				return false;
			}
			if (!string.Equals(Harmonic.MatchName, objB.Harmonic.MatchName))
			{
				return false;
			}
			if (Harmonic.Points == null || objB.Harmonic.Points == null)
			{
				return false;
			}
			if (Harmonic.Points.Length != objB.Harmonic.Points.Length)
			{
				return false;
			}
			for (int i = 0; i < Harmonic.Points.Length; i++)
			{
				if (Harmonic.Points[i].X != objB.Harmonic.Points[i].X || Harmonic.Points[i].Y != objB.Harmonic.Points[i].Y)
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Hashes the Harmonic reference, not the points Equals compares, so equal objects
			// holding different Harmonic instances can hash differently.
			return EqualityComparer<HarmonicsDetector.Harmonic>.Default.GetHashCode(Harmonic);
		}
	}
}
