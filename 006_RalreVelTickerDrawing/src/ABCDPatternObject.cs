using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Class which describes an ABCD pattern object.
    /// </summary>
    /// <remarks>
    /// Check documentation for the properties.
    /// </remarks>
    public class ABCDPatternObject : ABCDPatternBase
	{   
	  
        /// <summary>
        /// If filled shape, brush. See BrushMapper.
        /// </summary>
        private BrushMapper brush ;

        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }

       
		/// <summary>
		/// How many points does this have?
		/// </summary>
		public override int ControlPointNum
		{
			get{ return 4; }
		}

		/// <summary>
		/// How many points does it need to initialize.
		/// </summary>
		public override int InitNum
		{
			get{ return 4;}
		}

		/// <summary>
		/// CTOR to construct this object.
		/// </summary>
		public ABCDPatternObject()
		{
			// The fill color starts as the line pen color, so the pen must already exist when the
			// base constructor finishes.
			Brush = new BrushMapper(LinePen.Color);
			Brush.BrushStyle = BrushMapperStyle.Vertical;
			Brush.Alpha = 50;
		}

		/// <summary>
		/// Is the point at X,Y in the object?
		/// Inputs are in display coordinates.
		/// </summary>
		public override bool InObject(float X, float Y)
		{

			return InObject(X, Y,  ControlPoints);
		}

		public void Draw(Graphics g, ObjectPoint[] ControlPoints,PenMapper LinePen)
		{   
			PointF pointA = ToPointF(ControlPoints[0]);
			PointF pointB = ToPointF(ControlPoints[1]);
			PointF pointC = ToPointF(ControlPoints[2]);
			PointF pointD = ToPointF(ControlPoints[3]);

	
			using(Pen pen = LinePen.GetPen())
			{
				using(Pen dashPen = (Pen)pen.Clone())
				{
					dashPen.DashStyle = DashStyle.Dash;
					dashPen.Width = 0.5f;
					// Points A and D are equal while D has not been placed yet, so the fill waits
					// until all four points differ from A.
					if(!pointA.Equals(pointD))
					{
						// Transparent style forces alpha 0; otherwise the brush alpha, 50 by
						// default, gives a faint fill in the brush color.
						using(SolidBrush fillBrush = new SolidBrush(Color.FromArgb(this.Brush.BrushStyle == BrushMapperStyle.Transparent?0:this.Brush.Alpha, this.Brush.Color.R, this.Brush.Color.G, this.Brush.Color.B)))
							g.FillPolygon(fillBrush, new PointF[]{pointA,pointB,pointD,pointC});
					}
					

					// Each segment is drawn only once its end point has moved away from A, so a
					// pattern still being placed draws only the finished legs.
					if(!pointA.Equals(pointB))
					{
						g.DrawLine(pen,pointA,pointB);

						DrawLable(g,"XA",pointA,pointB,Brush);
						DrawLable(g,"XB",pointB,pointA,Brush);
					}
				
					if(!pointA.Equals(pointC))
					{
						g.DrawLine(pen,pointB,pointC);
						DrawLable(g,"AC",pointC,pointD,Brush);

						g.DrawLine(dashPen,pointA,pointC);
				
						// The ratio label for A-B-C uses the model points, while the dashed A-C
						// line uses screen points.
						DrawPercentage(g,ControlPoints[0],ControlPoints[1],ControlPoints[2],pointA,pointC,Brush,Percentages);
					}
				
					if(!pointA.Equals(pointD))
					{
						g.DrawLine(pen,pointC,pointD);
						DrawLable(g,"BD",pointD,pointC,Brush);

						g.DrawLine(dashPen,pointB,pointD);

						DrawPercentage(g,ControlPoints[1],ControlPoints[2],ControlPoints[3],pointB,pointD,Brush,Percentages);
					}
				}
			}
		}

		public override void Draw(Graphics g)
		{
			Draw(g, Brush );
		}
	



	}
}
