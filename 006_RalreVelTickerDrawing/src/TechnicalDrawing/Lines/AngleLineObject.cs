/*
 * Trend line held at a set angle: setting LineAngle moves the second control point through
 * SetAngle, and _angle turns on the drawn angle arc and label.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
	#region Class AngleLineObject
	public class AngleLineObject : TrendLine
	{
		#region Properties
		public float LineAngle
		{
			get
			{
				return _lineAngle;
			}
			set
			{
				SetAngle(value);
			}
		}

        public double LineDistance
        {
            get {
                return _distance;
            }
            set {
                SetAngle(_lineAngle, value);
            }
        }


		protected override void ExtraHandleSynchronizingPropertiesWhichCalculatedInDrawMode(BaseObject curObject)
		{
			// Clone gives this object its own array, so replacing a slot here leaves curObject's
			// array unchanged.
			ControlPoints = (ObjectPoint[]) curObject.ControlPoints.Clone();
		}
		#endregion

		public AngleLineObject()
		{
			_angle = true;
		}
	}
	#endregion
}
