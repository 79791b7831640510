using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// A drag in progress: the drawing, the control point dragged (-1 for the whole drawing), its
	/// control points when the drag began and the screen point the drag began at.
	/// </summary>
	public class ObjectDragInfo
	{
		public ObjectDragInfo(BaseObject baseObject, int controlPointIndex, ObjectPoint[] controlPoints, PointF startPoint)
		{
			Object = baseObject;
			ControlPointIndex = controlPointIndex;
			ControlPoints = controlPoints;
			StartPoint = startPoint;
		}

		public BaseObject Object { get; private set; }

		public int ControlPointIndex { get; private set; }

		public ObjectPoint[] ControlPoints { get; private set; }

		public PointF StartPoint { get; private set; }
	}
}
