using System;
using System.Drawing;
using System.Globalization;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
	#region Class SingleLineObject
	/// <summary>
	/// A line through one control point (LineType): vertical across the area, horizontal across
	/// it, or a horizontal ray from the point to the area's right edge; the point's date (vertical)
	/// or price (horizontal) is written at the line's end in a frame drawn with TextFramePen.
	/// </summary>
	public class SingleLineObject : LineGroupTextObject
	{
		#region Member Variables
		private SingleLineType lineType;
		private PenMapper textFramePen;
		#endregion

		#region Constructors
		public SingleLineObject()
		{
			textFramePen = new PenMapper(LinePen.Color, 1);
		}
		#endregion

		#region Properties
		public SingleLineType LineType
		{
			get { return lineType; }
			set { lineType = value; }
		}

		public PenMapper TextFramePen
		{
			get { return textFramePen; }
			set { textFramePen = value; }
		}

		public override int ControlPointNum
		{
			get { return 1; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The drawing toolbar's horizontal line: ObjectInit calls the method that its init method
		/// names (the vertical line's, SingleLine, names none: a line is vertical unless set).
		/// </summary>
		public void SinglePointLine()
		{
			lineType = SingleLineType.Horizontal;
		}

		/// <summary>
		/// The drawing toolbar's horizontal ray.
		/// </summary>
		public void DirectionSingleLine()
		{
			lineType = SingleLineType.HorizontalRay;
		}

		public override void CalcPoint()
		{
			PointF point = ToPointF(ControlPoints[0]);
			RectangleF rect = Area.Rect;
			switch (lineType)
			{
				case SingleLineType.Vertical:
					pfStart = new PointF[] { new PointF(point.X, rect.Top) };
					pfEnd = new PointF[] { new PointF(point.X, rect.Bottom) };
					break;
				case SingleLineType.Horizontal:
					pfStart = new PointF[] { new PointF(rect.Left, point.Y) };
					pfEnd = new PointF[] { new PointF(rect.Right, point.Y) };
					break;
				default:
					pfStart = new PointF[] { point };
					pfEnd = new PointF[] { new PointF(rect.Right, point.Y) };
					break;
			}
		}

		public override string GetStr()
		{
			ObjectPoint point = ControlPoints[0];
			if (lineType == SingleLineType.Vertical)
			{
				return string.Format(TextFormat, DateTime.FromOADate(point.X).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			}
			return string.Format(TextFormat, point.Y.ToString("0.00##", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The text stands inside the area at the line's end: above the bottom for a vertical
		/// line, left of the right edge for a horizontal one.
		/// </summary>
		public override RectangleF GetTextRect()
		{
			if (pfEnd.Length == 0 || CurrentGraphics == null)
			{
				return RectangleF.Empty;
			}
			SizeF size = ObjectFont.Measure(CurrentGraphics, GetStr());
			PointF end = pfEnd[0];
			if (lineType == SingleLineType.Vertical)
			{
				return new RectangleF(end.X - size.Width / 2, end.Y - size.Height - 2, size.Width, size.Height);
			}
			return new RectangleF(end.X - size.Width - 2, end.Y - size.Height / 2, size.Width, size.Height);
		}

		public override void Draw(Graphics g)
		{
			CurrentGraphics = g;
			base.Draw(g);
			RectangleF textRect = GetTextRect();
			if (!textRect.IsEmpty && !textFramePen.HidePen)
			{
				using (Pen pen = textFramePen.GetPen())
				{
					g.DrawRectangle(pen, textRect.X - 1, textRect.Y - 1, textRect.Width + 2, textRect.Height + 2);
				}
			}
		}
		#endregion
	}
	#endregion
}
