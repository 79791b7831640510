/*
 * Measures the price change between two points as a line group with a two-line label. The label
 * shows the difference, rounded to tick size on the main area, and its percentage of point 0's
 * price. CalcPoint lays out horizontal segments at both prices and a vertical one between them at
 * the middle X.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using System.Runtime.CompilerServices;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Drawing.Drawing2D;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Tickers
{
    public class PriceLineObject : LineGroupTextObject
    {

        private double priceDiffBetweenPoints;

		public PriceLineObject()
		{
			ObjectFont.TextFont = new Font(ObjectFont.TextFont, FontStyle.Regular);
			ObjectFont.TextBrush.Color = LinePen.Color;
			TextFormat = "{0}\r\n{1}";//Init in Constructor
		}

		public override void CalcPoint()
		{
			PointF[] pointfs = ToPoints(this.ControlPoints);
			if ((this.Area != null) && (this.Area.Canvas != null))
			{
				RectangleF mainChartRect = this.Area.Canvas.Rect;
				this.pfStart = new PointF[3];
				this.pfEnd = new PointF[3];
				this.pfStart[0] = pointfs[0];
				this.pfEnd[0] = new PointF(pointfs[1].X, pointfs[0].Y);
				this.pfStart[1] = new PointF(pointfs[0].X, pointfs[1].Y);
				this.pfEnd[1] = pointfs[1];
				this.pfStart[2] = new PointF((pointfs[0].X + pointfs[1].X) / 2f, pointfs[0].Y);
				this.pfEnd[2] = new PointF((pointfs[0].X + pointfs[1].X) / 2f, pointfs[1].Y);
			}
		}

		public double PriceDiffBetweenPoints
		{
			get { return priceDiffBetweenPoints; }
			set { priceDiffBetweenPoints = value; }
		}

		public override string GetStr()
		{
			double price_y1 = this.ControlPoints[0].Y;
			double price_y2 = this.ControlPoints[1].Y;
			// Stores the difference for OnAdjustmentApplied, which relies on the value from the
			// last GetStr; prices 100 and 110 give difference 10 and label 10.00%.
			PriceDiffBetweenPoints = price_y2 - price_y1;

			double pct = this.PriceDiffBetweenPoints / this.ControlPoints[0].Y * 100;
			string ptm = this.Manager.FormatDouble("{0:0.00}", pct) + "%";

			if (this.Area.IsMain)
			{
				// Tick size is taken at the lower of the two prices.
				double tickSize = Manager.GetTickSize(Math.Min(price_y1, price_y2));

				double rounded = Manager.RoundAccordingToTickSize(tickSize, PriceDiffBetweenPoints);
				string stm = Manager.FormatDouble(rounded);
				return string.Format(this.TextFormat, stm, ptm);
			}
			else
			{
				string stm = this.Manager.FormatDouble(this.PriceDiffBetweenPoints);
				return string.Format(this.TextFormat, stm, ptm);
			}
		}
		public override RectangleF GetTextRect()
		{
			return base.GetTextRect(2, false);
		}

       

		protected internal override void OnAdjustmentApplied()
		{
			// When this object is dragged with control point index -1, point 0 is rebuilt from
			// point 1 and the stored difference. With point 1 at 110 and difference 10,
			// 10/(110-10)+1 is 1.1, and 110/1.1 gives 100.
			if (this.Manager.DragInfo != null && this.Manager.DragInfo.Object == this && this.Manager.DragInfo.ControlPointIndex == -1)
			{
				//pct = diff/py1
				//diff = py2 - py1
				//pct = (py2-py1)/py1
				//pct+1 = py2/py1
				//py1 = py2/(pct+1)
				this.ControlPoints[0].Y = this.ControlPoints[1].Y / (PriceDiffBetweenPoints / (this.ControlPoints[1].Y - PriceDiffBetweenPoints) + 1);
			}
		}
	}//end class
}//end ns
