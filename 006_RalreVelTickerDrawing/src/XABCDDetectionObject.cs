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
			HarmonicsDetector.Harmonic detected = HarmonicsDetector.FindXABCD(this, base.Area.Parent, ControlPoints[0], ControlPoints[1]);
			if (detected == null)
			{
				return;
			}
			// Direction colour for the unmatched zones; a named match replaces it with the matched
			// colour for the body and the matching zone.
			Color directionColor = ((detected.HarmonicType == HarmonicsDetector.HarmonicType.Bearish) ? BearishColor : BullishColor);
			Color bodyColor = directionColor;
			if (!string.IsNullOrEmpty(detected.MatchName))
			{
				bodyColor = MatchedColor;
			}
			fillBrush.Color = bodyColor;
			Dictionary<string, RectangleF> zones = new Dictionary<string, RectangleF>();
			if (detected.HarmonicChannels != null && detected.HarmonicChannels.Count > 0)
			{
				foreach (HarmonicsDetector.HarmonicChannel harmonicChannel in detected.HarmonicChannels)
				{
					// With a match, only the zone whose name equals it is drawn; with none, every
					// candidate zone is drawn.
					if (string.IsNullOrEmpty(detected.MatchName) || string.Equals(detected.MatchName, harmonicChannel.HarmonicName))
					{
						PointF pointD = ToPointF(detected.Points[4]);
						PointF zoneTopLeft = ToPointF(new ObjectPoint(detected.Points[3].X, harmonicChannel.HigherPrice));
						// Zones begin at C's x and run to the right edge of the plot area, between
						// the channel's higher and lower prices.
						PointF zoneTopRight = new PointF(base.Area.Rect.Right, zoneTopLeft.Y);
						PointF zoneBottomLeft = ToPointF(new ObjectPoint(detected.Points[3].X, harmonicChannel.LowerPrice));
						PointF zoneBottomRight = new PointF(base.Area.Rect.Right, zoneBottomLeft.Y);
						RectangleF zone = GraphicsUtil.CalcualteRectangle(zoneTopLeft, zoneTopRight, zoneBottomLeft, zoneBottomRight);
						Color color = (string.Equals(detected.MatchName, harmonicChannel.HarmonicName) ? bodyColor : directionColor);
						using (SolidBrush zoneBrush = new SolidBrush(Color.FromArgb(20, color)))
						{
							g.FillRectangle(zoneBrush, zone);
						}
						using (Pen zonePen = new Pen(color))
						{
							g.DrawRectangle(zonePen, Rectangle.Round(zone));
						}
						// Add throws on a duplicate name, so channel names must be unique per
						// result.
						zones.Add(harmonicChannel.HarmonicName, zone);
						// The dashed level marks D when it falls inside this zone.
						if (zone.Contains(pointD))
						{
							using (Pen levelPen = new Pen(bodyColor))
							{
								levelPen.DashStyle = DashStyle.Dash;
								g.DrawLine(levelPen, new PointF(zone.Left, pointD.Y), new PointF(zone.Right, pointD.Y));
							}
						}
					}
				}
			}
			// With D empty, only X-A-B-C is drawn dashed, and patternPoints keeps its null from
			// Draw so hit-testing uses the segment alone.
			if (object.Equals(detected.Points[4], ObjectPoint.Empty))
			{
				using (Pen dashedPen = new Pen(bodyColor))
				{
					dashedPen.DashStyle = DashStyle.Dash;
					g.DrawLines(dashedPen, new PointF[4]
					{
						ToPointF(detected.Points[0]),
						ToPointF(detected.Points[1]),
						ToPointF(detected.Points[2]),
						ToPointF(detected.Points[3])
					});
				}
			}
			else
			{
				PenMapper patternPen = new PenMapper(bodyColor, LinePen.Width);
				patternPen.Alpha = LinePen.Alpha;
				patternPen.DashStyle = LinePen.DashStyle;
				patternPoints = detected.Points;
				Draw(g, detected.Points, patternPen, fillBrush);
			}
			StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Center, StringAlignment.Center, StringFormat.GenericTypographic.FormatFlags);
			foreach (string item in zones.Keys)
			{
				using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.TextForeColor))
				{
					g.DrawString(detected.HarmonicType.ToString() + l.bd.tE1kD1vbB(-1982731255 ^ -1982731249) + item, Main.CurrentTheme.LargeNumberFont.NonResizableFont, brush, zones[item], stringFormat);
				}
			}
			Harmonic = detected;
		}

		public override void Draw(Graphics g)
		{
			// Cleared first so that a redraw with no pattern does not keep a stale hit area.
			patternPoints = null;
			if (GraphicsUtil.Distance(ToPointF(ControlPoints[0]), ToPointF(ControlPoints[1])) > 1.0)
			{
				FindPattern(g);
			}
			using (Pen pen = LinePen.GetPen())
			{
				g.DrawLine(pen, ToPointF(ControlPoints[0]), ToPointF(ControlPoints[1]));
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
			if (this == objB)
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
