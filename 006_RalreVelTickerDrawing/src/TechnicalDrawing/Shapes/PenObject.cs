/*
 * Records a freehand stroke. While the object is being set up, each Draw appends the second
 * control point to Points whenever it has moved, and the stroke is drawn as a curve through the
 * recorded points. After setup the first and last points follow the two control points, and moving
 * the whole object shifts every point by the same bar count and price. Creation is accepted only
 * once at least two points exist.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Runtime.CompilerServices;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
	public class PenObject : BaseObject
	{
		/// <summary>
		/// A 6-pixel wide pen, so InObject accepts clicks near the stroke.
		/// </summary>
		private Pen hitTestPen;

		private PenMapper linePen;

		public List<ObjectPoint> Points;

		private ObjectPoint lastPoint;

		private ObjectPoint pointBeforeAdjustment;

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
				return 2;
			}
		}

		public override bool Resizeable
		{
			get
			{
				return false;
			}
		}

		public override bool AutoKeepDrawing
		{
			get
			{
				return true;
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

		public PenObject()
		{
			this.hitTestPen = new Pen(Color.Empty, 6f);
			this.Points = new List<ObjectPoint>();
			this.lastPoint = ObjectPoint.Empty;
			this.pointBeforeAdjustment = ObjectPoint.Empty;
			this.LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
		}

		public override bool InObject(float X, float Y)
		{
			bool result;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				// With fewer than two points the path stays empty and no outline is found.
				if (this.Points.Count > 1)
				{
					graphicsPath.AddLines(this.ToPoints(this.Points.ToArray()));
				}
                result = graphicsPath.IsOutlineVisible(X, Y, this.hitTestPen); ;
			}
			return result;
		}

		public override RectangleF GetMaxRect()
		{
			return this.Area.Rect;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			if (base.InSetup)
			{
				// The first Draw in setup seeds Points with the first control point. Later ones
				// append the second control point only when it differs from the last one added, so
				// repeated frames at one position add no duplicates.
				if (this.lastPoint.Equals(ObjectPoint.Empty))
				{
					this.Points.Add(this.ControlPoints[0]);
					this.lastPoint = this.ControlPoints[0];
				}
				else
				{
					if (!this.lastPoint.Equals(this.ControlPoints[1]))
					{
						this.Points.Add(this.ControlPoints[1]);
						this.lastPoint = this.ControlPoints[1];
					}
				}
			}
			else
			{
				if (this.Points.Count > 0)
				{
					// Only the two ends follow the control points here; the inner points are moved
					// by OnAdjustmentApplied.
					this.Points[0] = this.ControlPoints[0];
					this.Points[this.Points.Count - 1] = this.ControlPoints[1];
				}
			}
			if (this.Points.Count > 1)
			{
				g.DrawCurve(this.LinePen.GetPen(), this.ToPoints(this.Points.ToArray()));
			}
		}
		protected internal override void OnBeforeApplyingAdjustment()
		{
			base.OnBeforeApplyingAdjustment();
			this.pointBeforeAdjustment = this.ControlPoints[0];
		}

		protected internal override void OnAdjustmentApplied()
		{
			base.OnAdjustmentApplied();
			// The shift is counted in bar indexes, so each point moves by the same number of bars.
			// If the first point goes from index 100 to 103, every point moves 3 bars and gets the
			// same price change.
			int barShift = this.Manager.Canvas.Chart.DateToIndex(this.ControlPoints[0].X) - this.Manager.Canvas.Chart.DateToIndex(this.pointBeforeAdjustment.X);
			double priceShift = this.ControlPoints[0].Y - this.pointBeforeAdjustment.Y;
			for (int i = 0; i < this.Points.Count; i++)
			{
				int index = this.Manager.Canvas.Chart.DateToIndex(this.Points[i].X) + barShift;
				this.Points[i] = new ObjectPoint(this.Manager.Canvas.Chart.IndexToDate(index).ToOADate(), this.Points[i].Y + priceShift);
			}
		}

		protected internal override bool CanCreateThisPoint(int index)
		{
			return false;
		}

		protected internal override bool ConfirmCreation()
		{
			return this.Points.Count > 1;
		}

		protected internal override void CreationFinished()
		{
			base.CreationFinished();
		}

		protected override void ExtraHandleSynchronizingPropertiesWhichCalculatedInDrawMode(BaseObject curObject)
		{
			PenObject penObject = (PenObject)curObject;
			// Assigns the same list object, so both objects then share one Points list.
			this.Points = penObject.Points;
		}
	}
}
