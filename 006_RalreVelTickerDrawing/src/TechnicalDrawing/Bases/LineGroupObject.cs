using System;
using System.Drawing;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
	/// <summary>
	/// A drawing shown as a group of separate lines, line i running from pfStart[i] to pfEnd[i];
	/// CalcPoint works them out from the control points on each paint.
	/// </summary>
	public class LineGroupObject : BaseObject
	{
		#region Member Variables
		protected PointF[] pfStart;
		protected PointF[] pfEnd;
		private PenMapper linePen;
		#endregion

		#region Constructors
		public LineGroupObject()
		{
			linePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
			pfStart = new PointF[0];
			pfEnd = new PointF[0];
		}
		#endregion

		#region Properties
		public PenMapper LinePen
		{
			get { return linePen; }
			set { linePen = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Works out the lines: by default the one line between the first two control points.
		/// </summary>
		public virtual void CalcPoint()
		{
			PointF[] points = ToPoints(ControlPoints);
			pfStart = new PointF[] { points[0] };
			pfEnd = new PointF[] { points[1] };
		}

		/// <summary>
		/// Extends every line past its start, its end or both to the edge of the area.
		/// </summary>
		protected void OpenStartEnd(bool openStart, bool openEnd)
		{
			for (int i = 0; i < pfStart.Length; i++)
			{
				PointF start = pfStart[i];
				PointF end = pfEnd[i];
				if (openEnd)
				{
					ExpandLine(ref start, ref end);
				}
				if (openStart)
				{
					ExpandLine(ref end, ref start);
				}
				pfStart[i] = start;
				pfEnd[i] = end;
			}
		}

		public override RectangleF GetMaxRect()
		{
			CalcPoint();
			PointF[] points = new PointF[pfStart.Length + pfEnd.Length];
			pfStart.CopyTo(points, 0);
			pfEnd.CopyTo(points, pfStart.Length);
			return GetMaxRect(points, linePen.Width);
		}

		public override bool InObject(float X, float Y)
		{
			CalcPoint();
			for (int i = 0; i < pfStart.Length; i++)
			{
				if (InLineSegment(X, Y, pfStart[i], pfEnd[i], HitTolerance))
				{
					return true;
				}
			}
			return IsClickOnHighlight(X, Y);
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			CalcPoint();
			using (Pen pen = linePen.GetPen())
			{
				for (int i = 0; i < pfStart.Length; i++)
				{
					g.DrawLine(pen, pfStart[i], pfEnd[i]);
				}
			}
		}
		#endregion
	}
}
