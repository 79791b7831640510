using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using System.Xml.Serialization;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
	/// <summary>
	/// The base of every drawing a user puts on a chart. A drawing keeps its control points in
	/// chart coordinates (ObjectPoint: date and price), so it stays on its bars and prices as the
	/// chart scrolls and rescales; it maps them to screen points through its area each time it
	/// draws or is hit-tested. Its manager holds it with the chart's other drawings, drags it and
	/// saves it.
	/// </summary>
	[Serializable]
	public abstract class BaseObject
	{
		#region Member Variables
		/// <summary>
		/// How far, in pixels, a point may lie from a line and still hit it.
		/// </summary>
		protected const int HitTolerance = 6;

		/// <summary>
		/// How close, in pixels, a point must be to a control point to pick that point.
		/// </summary>
		protected const int ControlPointTolerance = 5;

		private ObjectPoint[] controlPoints;
		private ObjectManager manager;
		private FormulaArea area;
		private string areaID;
		private string areaName;
		private ObjectInit objectType;
		private PointF[] initPoints;
		private Image image;
		private Rectangle imageRect;
		private string id;
		private string synchronizeID;
		private string objectTag;
		private bool visible;
		private bool isLocked;
		private ObjectIntervals intervals;
		#endregion

		#region Constructors
		protected BaseObject()
		{
			id = Guid.NewGuid().ToString();
			visible = true;
			initPoints = new PointF[0];
			controlPoints = new ObjectPoint[ControlPointNum];
			intervals = new ObjectIntervals();
			FocusedControlPointIndex = -1;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The points the user places, in chart coordinates.
		/// </summary>
		public ObjectPoint[] ControlPoints
		{
			get { return controlPoints; }
			set { controlPoints = value; }
		}

		/// <summary>
		/// How many control points the drawing has.
		/// </summary>
		public virtual int ControlPointNum
		{
			get { return 2; }
		}

		/// <summary>
		/// How many control points the user places with the mouse when creating the drawing; the
		/// others follow from InitPoints.
		/// </summary>
		public virtual int InitNum
		{
			get { return ControlPointNum; }
		}

		/// <summary>
		/// For the control points past InitNum: each entry's X and Y name the placed control
		/// points whose date and price the point starts at.
		/// </summary>
		[XmlIgnore]
		public PointF[] InitPoints
		{
			get { return initPoints; }
			set { initPoints = value; }
		}

		[XmlIgnore]
		public ObjectManager Manager
		{
			get { return manager; }
		}

		/// <summary>
		/// The chart area the drawing stands in; its axes map the control points to the screen.
		/// </summary>
		[XmlIgnore]
		public FormulaArea Area
		{
			get { return area; }
			set
			{
				area = value;
				if (area != null)
				{
					areaID = area.AreaID;
					areaName = area.Name;
				}
			}
		}

		[XmlAttribute]
		public string AreaID
		{
			get { return areaID; }
			set { areaID = value; }
		}

		[XmlAttribute]
		public string AreaName
		{
			get { return areaName; }
			set { areaName = value; }
		}

		/// <summary>
		/// The kind of drawing as chosen from the tools: its type and init method.
		/// </summary>
		[XmlIgnore]
		public ObjectInit ObjectType
		{
			get { return objectType; }
			set { objectType = value; }
		}

		/// <summary>
		/// The name of the init method the drawing was created with.
		/// </summary>
		[XmlAttribute]
		public string InitMethod
		{
			get { return objectType != null ? objectType.InitMethod : null; }
			set { objectType = new ObjectInit(GetType().Name, GetType(), value); }
		}

		[XmlAttribute]
		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Drawings with the same id are kept alike across synchronized charts.
		/// </summary>
		[XmlAttribute]
		public string SynchronizeID
		{
			get { return synchronizeID; }
			set { synchronizeID = value; }
		}

		/// <summary>
		/// A new id for a drawing and its copies on synchronized charts.
		/// </summary>
		public static string GenerateUniqueID
		{
			get { return Guid.NewGuid().ToString(); }
		}

		/// <summary>
		/// The data cycle, as text, of the chart the drawing is on.
		/// </summary>
		[XmlAttribute]
		public string CurrentDataCycle { get; set; }

		/// <summary>
		/// Makes the drawing's control points equal to the other drawing's, each a new point.
		/// </summary>
		public void Synchronize(BaseObject source)
		{
			for (int i = 0; i < ControlPointNum && i < source.ControlPointNum; i++)
			{
				ControlPoints[i] = new ObjectPoint(source.ControlPoints[i].X, source.ControlPoints[i].Y);
			}
		}

		[XmlAttribute]
		public string ObjectTag
		{
			get { return objectTag; }
			set { objectTag = value; }
		}

		[XmlIgnore]
		public object Tag { get; set; }

		[XmlAttribute]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		[XmlAttribute]
		public bool IsLocked
		{
			get { return isLocked; }
			set { isLocked = value; }
		}

		/// <summary>
		/// An image shown beside the drawing, such as an alert's bell.
		/// </summary>
		[XmlIgnore]
		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		[XmlIgnore]
		public Rectangle ImageRect
		{
			get { return imageRect; }
			set { imageRect = value; }
		}

		/// <summary>
		/// True while the user is placing the drawing's points.
		/// </summary>
		[XmlIgnore]
		public bool InSetup { get; set; }

		/// <summary>
		/// True while the user drags the drawing or one of its points.
		/// </summary>
		[XmlIgnore]
		public bool InMove { get; set; }

		/// <summary>
		/// True while the mouse rests over the drawing.
		/// </summary>
		[XmlIgnore]
		public bool InHover { get; set; }

		/// <summary>
		/// True while the mouse rests over the drawing's highlight.
		/// </summary>
		[XmlIgnore]
		public bool InHighlight { get; set; }

		/// <summary>
		/// Set by a drawing that finds it can no longer be shown; the manager then removes it.
		/// </summary>
		[XmlIgnore]
		public bool DeleteMe { get; set; }

		/// <summary>
		/// The graphics of the last paint.
		/// </summary>
		[XmlIgnore]
		public Graphics CurrentGraphics { get; set; }

		/// <summary>
		/// The chart intervals on which the drawing shows: a range of minutes, hours, days, weeks
		/// and months, and whether on yearly charts; saved with the drawing.
		/// </summary>
		public ObjectIntervals Intervals
		{
			get { return intervals; }
			set { intervals = value; }
		}

		/// <summary>
		/// The index of the control point being edited in the drawing's properties.
		/// </summary>
		[XmlIgnore]
		public int FocusedControlPointIndex { get; set; }

		public virtual bool IsAllowedToHaveAlert
		{
			get { return false; }
		}
		#endregion

		#region Manager
		public void SetObjectManager(ObjectManager objectManager)
		{
			manager = objectManager;
		}
		#endregion

		#region Coordinates
		/// <summary>
		/// The screen point of a chart point in the drawing's area.
		/// </summary>
		public PointF ToPointF(ObjectPoint point)
		{
			return ObjectManager.ToPointF(Area, point);
		}

		/// <summary>
		/// The screen points of the given chart points.
		/// </summary>
		public PointF[] ToPoints(ObjectPoint[] points)
		{
			PointF[] result = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				result[i] = ToPointF(points[i]);
			}
			return result;
		}

		/// <summary>
		/// The chart point under a screen point of the drawing's area.
		/// </summary>
		public ObjectPoint ToObjectPoint(PointF point)
		{
			return ObjectManager.ToObjectPoint(Area, point.X, point.Y);
		}

		public ObjectPoint GetValueFromPosition(float x, float y)
		{
			return ObjectManager.ToObjectPoint(Area, x, y);
		}

		/// <summary>
		/// Moves end to where the ray from start through end leaves the area, so a line drawn
		/// between them reaches the edge. start is left as it is; coinciding points are too.
		/// </summary>
		public void ExpandLine(ref PointF start, ref PointF end)
		{
			float dx = end.X - start.X;
			float dy = end.Y - start.Y;
			if (dx == 0 && dy == 0)
			{
				return;
			}
			RectangleF rect = Area.Rect;
			// The largest step along the ray that stays inside the rectangle on each axis.
			float t = float.MaxValue;
			if (dx > 0) t = Math.Min(t, (rect.Right - start.X) / dx);
			if (dx < 0) t = Math.Min(t, (rect.Left - start.X) / dx);
			if (dy > 0) t = Math.Min(t, (rect.Bottom - start.Y) / dy);
			if (dy < 0) t = Math.Min(t, (rect.Top - start.Y) / dy);
			if (t > 1)
			{
				end = new PointF(start.X + dx * t, start.Y + dy * t);
			}
		}
		#endregion

		#region Hit Testing
		/// <summary>
		/// True when (x, y) lies within tolerance pixels of the segment from p1 to p2.
		/// </summary>
		public bool InLineSegment(float x, float y, PointF p1, PointF p2, int tolerance)
		{
			return DistanceToSegment(x, y, p1, p2) <= tolerance;
		}

		/// <summary>
		/// The same test for a segment between two chart points.
		/// </summary>
		public bool InLineSegment(float x, float y, ObjectPoint p1, ObjectPoint p2, int tolerance)
		{
			return InLineSegment(x, y, ToPointF(p1), ToPointF(p2), tolerance);
		}

		/// <summary>
		/// The distance between two screen points.
		/// </summary>
		public double Dist(PointF p1, PointF p2)
		{
			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// True when (x, y) lies within tolerance pixels of the outline of the ellipse with the
		/// given centre and radii.
		/// </summary>
		protected static bool PointInEllipse(float x, float y, float centerX, float centerY, float radiusX, float radiusY, float tolerance)
		{
			radiusX = Math.Abs(radiusX);
			radiusY = Math.Abs(radiusY);
			if (radiusX == 0 || radiusY == 0)
			{
				return false;
			}
			double dx = (x - centerX) / radiusX;
			double dy = (y - centerY) / radiusY;
			double distance = Math.Sqrt(dx * dx + dy * dy);
			// The distance from the outline, in pixels, along the ray from the centre.
			double radius = Math.Sqrt(Math.Pow((x - centerX), 2) + Math.Pow((y - centerY), 2)) / (distance == 0 ? 1 : distance);
			return Math.Abs(distance - 1) * radius <= tolerance;
		}

		/// <summary>
		/// The index of the control point within a few pixels of the screen point, or -1.
		/// </summary>
		public int GetControlPoint(Point point)
		{
			PointF[] points = ToPoints(ControlPoints);
			for (int i = 0; i < points.Length; i++)
			{
				if (Math.Abs(points[i].X - point.X) <= ControlPointTolerance && Math.Abs(points[i].Y - point.Y) <= ControlPointTolerance)
				{
					return i;
				}
			}
			return -1;
		}

		private static double DistanceToSegment(float x, float y, PointF p1, PointF p2)
		{
			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			double lengthSquared = dx * dx + dy * dy;
			double t = lengthSquared == 0 ? 0 : ((x - p1.X) * dx + (y - p1.Y) * dy) / lengthSquared;
			t = Math.Max(0, Math.Min(1, t));
			double nearestX = p1.X + t * dx - x;
			double nearestY = p1.Y + t * dy - y;
			return Math.Sqrt(nearestX * nearestX + nearestY * nearestY);
		}

		/// <summary>
		/// True when (x, y) is on the drawing.
		/// </summary>
		public virtual bool InObject(float X, float Y)
		{
			return IsClickOnHighlight(X, Y);
		}

		/// <summary>
		/// The highlight is the line a drawing is picked by when its own shape is not hit: by
		/// default from its first control point to its last.
		/// </summary>
		protected virtual PointF GetHighLightStartPoint()
		{
			return ToPointF(ControlPoints[0]);
		}

		protected virtual PointF GetHighLightEndPoint()
		{
			return ToPointF(ControlPoints[ControlPoints.Length - 1]);
		}

		protected virtual bool IsMouseOverHighlight(float x, float y)
		{
			return IsMouseOverHighlight(x, y, GetHighLightStartPoint(), GetHighLightEndPoint());
		}

		protected bool IsMouseOverHighlight(float x, float y, PointF start, PointF end)
		{
			return InLineSegment(x, y, start, end, HitTolerance);
		}

		protected bool IsClickOnHighlight(float x, float y)
		{
			return IsMouseOverHighlight(x, y) || (image != null && imageRect.Contains((int)x, (int)y));
		}
		#endregion

		#region Drawing
		/// <summary>
		/// The screen rectangle the drawing covers, for repainting.
		/// </summary>
		public virtual RectangleF GetMaxRect()
		{
			return GetMaxRect(ToPoints(ControlPoints), 1);
		}

		/// <summary>
		/// The bounds of the control points, widened by half the pen's width on each side.
		/// </summary>
		public RectangleF GetMaxRect(float penWidth)
		{
			return GetMaxRect(ToPoints(ControlPoints), penWidth);
		}

		/// <summary>
		/// The bounds of the points.
		/// </summary>
		public virtual RectangleF GetMaxRect(PointF[] points)
		{
			return GetMaxRect(points, 1);
		}

		/// <summary>
		/// The bounds of the points, widened by half the pen's width on each side.
		/// </summary>
		public RectangleF GetMaxRect(PointF[] points, float penWidth)
		{
			if (points.Length == 0)
			{
				return RectangleF.Empty;
			}
			float left = points[0].X, right = points[0].X, top = points[0].Y, bottom = points[0].Y;
			foreach (PointF point in points)
			{
				left = Math.Min(left, point.X);
				right = Math.Max(right, point.X);
				top = Math.Min(top, point.Y);
				bottom = Math.Max(bottom, point.Y);
			}
			RectangleF rect = RectangleF.FromLTRB(left, top, right, bottom);
			rect.Inflate(penWidth / 2, penWidth / 2);
			return rect;
		}

		/// <summary>
		/// Draws the drawing. The base keeps the graphics for the drawing's later use; each
		/// drawing draws its own shape after calling it.
		/// </summary>
		public virtual void Draw(Graphics g)
		{
			InitDraw(g);
		}

		/// <summary>
		/// The base's part of drawing, for a drawing that draws in place of its parent's Draw.
		/// </summary>
		protected void InitDraw(Graphics g)
		{
			CurrentGraphics = g;
		}
		#endregion

		#region Creation
		/// <summary>
		/// Called by the manager when the user presses the mouse to create the drawing there.
		/// </summary>
		protected internal virtual void CreationStarted(float X, float Y)
		{
		}

		/// <summary>
		/// Asked by the manager before it places the control point of the given index.
		/// </summary>
		protected internal virtual bool CanCreateThisPoint(int index)
		{
			return true;
		}

		/// <summary>
		/// Asked by the manager when the points are placed; false discards the drawing.
		/// </summary>
		protected internal virtual bool ConfirmCreation()
		{
			return true;
		}

		/// <summary>
		/// Called by the manager once the drawing is created.
		/// </summary>
		protected internal virtual void CreationFinished()
		{
		}

		/// <summary>
		/// True for a drawing that keeps taking points for as long as the mouse is held.
		/// </summary>
		public virtual bool AutoKeepDrawing
		{
			get { return false; }
		}

		/// <summary>
		/// False for a drawing whose control points cannot be dragged one by one.
		/// </summary>
		public virtual bool Resizeable
		{
			get { return true; }
		}

		/// <summary>
		/// False for a drawing whose points are not snapped to the bars' prices.
		/// </summary>
		public virtual bool CanSnap
		{
			get { return true; }
		}

		/// <summary>
		/// The mouse over the chart while the drawing is selected. OnMouseMove returns true when
		/// the drawing has handled the move itself.
		/// </summary>
		protected internal virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		protected internal virtual void OnMouseUp(MouseEventArgs e)
		{
		}

		protected internal virtual bool OnMouseMove(MouseEventArgs e)
		{
			return false;
		}
		#endregion

		#region Settings
		/// <summary>
		/// Called after the drawing's settings are set back to their defaults.
		/// </summary>
		public virtual void OnDefaultRestored()
		{
		}

		/// <summary>
		/// Called after a control point's date is changed in the drawing's properties.
		/// </summary>
		public virtual void OnControlPointsValuesChange()
		{
		}

		/// <summary>
		/// Called before and after the chart's prices are adjusted (for splits and dividends), so
		/// a drawing can keep what it computed from the old prices.
		/// </summary>
		protected internal virtual void OnBeforeApplyingAdjustment()
		{
		}

		protected internal virtual void OnAdjustmentApplied()
		{
		}

		/// <summary>
		/// The choices a drawing offers for one of its properties, the index of the one chosen,
		/// and the handling of a new choice.
		/// </summary>
		public virtual List<ExtendedComboBoxItem> GetOptions(string propertyName)
		{
			return new List<ExtendedComboBoxItem>();
		}

		public virtual int GetSelectedOption(string propertyName)
		{
			return -1;
		}

		public virtual void HandleSelectedOptionChanged(ExtendedComboBoxItem selectedItem, string propertyName)
		{
		}

		/// <summary>
		/// Takes over from the drawing the user was drawing with the values that drawing
		/// computed while drawing, rather than keeps as settings.
		/// </summary>
		protected virtual void ExtraHandleSynchronizingPropertiesWhichCalculatedInDrawMode(BaseObject curObject)
		{
		}
		#endregion

		#region Snapping
		/// <summary>
		/// Snaps the control points' prices to the market's price step; their dates are on their
		/// bars already. SnapType.None leaves them.
		/// </summary>
		protected void SetSnapPrice(SnapType snapType)
		{
			if (snapType == SnapType.None || Manager == null || Manager.Canvas == null)
			{
				return;
			}
			for (int i = 0; i < ControlPoints.Length; i++)
			{
				ControlPoints[i].Y = Manager.RoundAccordingToTickSize(ControlPoints[i].Y);
			}
		}

		/// <summary>
		/// Snaps one control point: its date to the bar under it, its price to the market's price
		/// step, as asked.
		/// </summary>
		protected void SetSnapLine(int index, bool snapX, bool snapY)
		{
			if (snapX)
			{
				ControlPoints[index].X = ToObjectPoint(ToPointF(ControlPoints[index])).X;
			}
			if (snapY && Manager != null && Manager.Canvas != null)
			{
				ControlPoints[index].Y = Manager.RoundAccordingToTickSize(ControlPoints[index].Y);
			}
		}
		#endregion

		#region Moving
		/// <summary>
		/// Moves the whole drawing by a screen offset: each control point goes to the chart point
		/// under its screen point moved by (dx, dy).
		/// </summary>
		public void Move(float dx, float dy)
		{
			PointF[] points = ToPoints(ControlPoints);
			for (int i = 0; i < points.Length; i++)
			{
				ControlPoints[i] = ToObjectPoint(new PointF(points[i].X + dx, points[i].Y + dy));
			}
		}

		/// <summary>
		/// Moves one control point to the chart point under a screen point.
		/// </summary>
		public void MoveControlPoint(int index, float x, float y)
		{
			ControlPoints[index] = ToObjectPoint(new PointF(x, y));
		}
		#endregion
	}
}
