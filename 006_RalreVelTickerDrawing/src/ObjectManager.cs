using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;
using TickerChartLib.TickerForm;

namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// The drawings of one chart. It draws them over the chart, lets the user create, select and
	/// drag them with the mouse, maps between screen points and chart points, and saves and loads
	/// them as XML.
	/// </summary>
	public class ObjectManager
	{
		#region Member Variables
		private const string RootElementName = "Objects";

		private ChartWinControl canvas;
		private ObjectCollection objects;
		private BaseObject selectedObject;
		private ObjectInit objectType;
		private ObjectDragInfo dragInfo;
		private int placedPoints;
		private bool lockDraw;
		private int snapRatio;
		private Cursor whileDrawingCursor;
		private Cursor drawingHoveringCursor;
		private bool movedSinceMouseDown;
		// The drawing under the mouse whose tooltip was asked for, if any.
		private BaseObject hoveredObject;
		#endregion

		#region Events
		public event ObjectEventHandler AfterCreateFinished;
		public event ObjectEventHandler AfterCreateStart;
		public event ObjectEventHandler AfterSelect;
		public event ObjectEventHandler AfterDelete;
		public event ObjectClickedEventHandler ObjectClicked;
		public event ApplyDefaultCursorRequestedEventHandler ApplyDefaultCursorRequested;
		public event ObjectImageDoubleClickEventHandler ObjectImageDoubleClicked;
		public event ObjectCreatedEventHandler ObjectCreated;
		public event ObjectPropertiesUpdatedEventHandler ObjectPropertiesUpdated;
		public event ShowObjectToolTipRequestedEventHandler ShowObjectToolTipRequested;
		public event HideObjectToolTipRequestedEventHandler HideObjectToolTipRequested;
		#endregion

		#region Constructors
		public ObjectManager()
		{
			objects = new ObjectCollection();
		}

		/// <summary>
		/// A manager for the drawings of the given chart window: it paints them after the chart
		/// and follows the window's mouse.
		/// </summary>
		public ObjectManager(ChartWinControl canvas) : this()
		{
			this.canvas = canvas;
			canvas.Paint += Canvas_Paint;
			canvas.MouseDown += Canvas_MouseDown;
			canvas.MouseMove += Canvas_MouseMove;
			canvas.MouseUp += Canvas_MouseUp;
			canvas.MouseDoubleClick += Canvas_MouseDoubleClick;
		}
		#endregion

		#region Properties
		public ChartWinControl Canvas
		{
			get { return canvas; }
		}

		public ObjectCollection Objects
		{
			get { return objects; }
		}

		public BaseObject SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		/// <summary>
		/// The kind of drawing the next mouse press creates; null when the mouse selects and drags.
		/// </summary>
		public ObjectInit ObjectType
		{
			get { return objectType; }
			set { objectType = value; }
		}

		/// <summary>
		/// The drawing being dragged, the control point dragged (-1 for the whole drawing) and the
		/// control points as they were when the drag began; null when nothing is dragged.
		/// </summary>
		public ObjectDragInfo DragInfo
		{
			get { return dragInfo; }
		}

		/// <summary>
		/// While set, the drawings can be selected but not moved or resized.
		/// </summary>
		public bool LockDraw
		{
			get { return lockDraw; }
			set { lockDraw = value; }
		}

		/// <summary>
		/// How near, in pixels, the mouse snaps to a bar; 0 turns snapping off.
		/// </summary>
		public int SnapRatio
		{
			get { return snapRatio; }
			set { snapRatio = value; }
		}

		/// <summary>
		/// The mouse cursor over the chart while a drawing is being created.
		/// </summary>
		public Cursor WhileDrawingCursor
		{
			get { return whileDrawingCursor; }
			set { whileDrawingCursor = value; }
		}

		/// <summary>
		/// The mouse cursor over a drawing.
		/// </summary>
		public Cursor DrawingHoveringCursor
		{
			get { return drawingHoveringCursor; }
			set { drawingHoveringCursor = value; }
		}
		#endregion

		#region Coordinates
		/// <summary>
		/// The screen point of a chart point in an area: the date's bar on the X axis, the price on
		/// the area's Y axis.
		/// </summary>
		public static PointF ToPointF(FormulaArea area, ObjectPoint point)
		{
			FormulaChart chart = area.Parent;
			return new PointF(chart.IndexToX(chart.DateToIndex(point.X)), area.AxisY.CalcY(point.Y));
		}

		/// <summary>
		/// The chart point under a screen point of an area: the date of the bar under x, the price
		/// at y.
		/// </summary>
		public static ObjectPoint ToObjectPoint(FormulaArea area, float x, float y)
		{
			FormulaChart chart = area.Parent;
			return new ObjectPoint(chart.IndexToDate(chart.XToIndex(x)).ToOADate(), area.AxisY.GetValueFromY(y));
		}

		/// <summary>
		/// The chart point under a screen point of the chart; area is set to the area under the
		/// point, or kept when the point is over none.
		/// </summary>
		public ObjectPoint GetValueFromPos(float x, float y, ref FormulaArea area)
		{
			FormulaHitInfo hitInfo = canvas.Chart.GetHitInfo(x, y);
			if (hitInfo != null && hitInfo.Area != null)
			{
				area = hitInfo.Area;
			}
			return ToObjectPoint(area, x, y);
		}
		#endregion

		#region Formatting
		/// <summary>
		/// The value formatted for a label: format is a .NET numeric format ("N0", "G10") or a
		/// composite one ("{0:0.00}"); an empty one gives two decimals at most.
		/// </summary>
		public string FormatDouble(string format, double value)
		{
			if (string.IsNullOrEmpty(format))
			{
				return value.ToString("0.##");
			}
			if (format.Contains("{"))
			{
				return string.Format(format, value);
			}
			return value.ToString(format);
		}

		/// <summary>
		/// A price formatted for a label: rounded to the market's price step.
		/// </summary>
		public string FormatDouble(double value)
		{
			return RoundAccordingToTickSize(value).ToString();
		}

		/// <summary>
		/// A value of an area formatted for a label: a price on the main area, an indicator's
		/// value to two decimals elsewhere.
		/// </summary>
		public string FormatDouble(FormulaArea area, double value)
		{
			return area.IsMain ? FormatDouble(value) : value.ToString("0.##");
		}

		/// <summary>
		/// The price step of the chart's market at the given price.
		/// </summary>
		public double GetTickSize(double price)
		{
			return canvas.Chart.DataProvider.GetTickSize(price);
		}

		/// <summary>
		/// The value rounded to the chart market's price step.
		/// </summary>
		public double RoundAccordingToTickSize(double value)
		{
			return canvas.Chart.DataProvider.RoundAccordingToTickSize(value);
		}

		public double RoundAccordingToTickSize(double tickSize, double value)
		{
			return canvas.Chart.DataProvider.RoundAccordingToTickSize(tickSize, value);
		}

		public double RoundAccordingToMarket(double value, int preferredDecimalPlaces)
		{
			return canvas.Chart.DataProvider.RoundAccordingToMarket(value, preferredDecimalPlaces);
		}

		public void ShowError(Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
		#endregion

		#region Objects
		public void AddObject(BaseObject baseObject)
		{
			baseObject.SetObjectManager(this);
			objects.Add(baseObject);
		}

		/// <summary>
		/// Removes the selected drawing.
		/// </summary>
		public void Delete()
		{
			if (selectedObject != null)
			{
				BaseObject deletedObject = selectedObject;
				objects.Remove(selectedObject);
				selectedObject = null;
				Invalidate();
				if (AfterDelete != null)
				{
					AfterDelete(this, deletedObject);
				}
			}
		}

		/// <summary>
		/// Adds a copy of the drawing (a new ID, the same area) at the end of the drawings; with
		/// select, the copy becomes the selected drawing.
		/// </summary>
		public void CloneObject(BaseObject baseObject, bool select)
		{
			BaseObject clone = MemoryCloneObject(baseObject);
			clone.ID = Guid.NewGuid().ToString();
			AddObject(clone);
			if (select)
			{
				selectedObject = clone;
			}
			Invalidate();
		}

		/// <summary>
		/// A copy of the drawing made through its XML form, so it shares no settings object with
		/// the original; it keeps the original's ID and area.
		/// </summary>
		public static BaseObject MemoryCloneObject(BaseObject baseObject)
		{
			XmlSerializer serializer = new XmlSerializer(baseObject.GetType());
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.Serialize(stream, baseObject);
				stream.Position = 0;
				BaseObject clone = (BaseObject)serializer.Deserialize(stream);
				clone.Area = baseObject.Area;
				return clone;
			}
		}

		/// <summary>
		/// Ends the creation or the drag going on: a drawing still being created is removed, a
		/// dragged one goes back to where the drag began.
		/// </summary>
		public void CancelCurrentDrawingOperation()
		{
			if (dragInfo != null && dragInfo.Object.InSetup)
			{
				objects.Remove(dragInfo.Object);
				if (selectedObject == dragInfo.Object)
				{
					selectedObject = null;
				}
				dragInfo = null;
			}
			else
			{
				DragObjectFinished(true);
			}
			objectType = null;
			placedPoints = 0;
			Invalidate();
		}

		/// <summary>
		/// A text that changes whenever the drawings of the area change: the MD5 of their XML.
		/// </summary>
		public static string GenerateUniqeStateIdentifer(ObjectCollection objects, string areaID)
		{
			StringBuilder text = new StringBuilder();
			using (StringWriter writer = new StringWriter(text))
			{
				foreach (BaseObject baseObject in objects)
				{
					if (baseObject.AreaID == areaID)
					{
						new XmlSerializer(baseObject.GetType()).Serialize(writer, baseObject);
					}
				}
			}
			return CryptographyUtils.ComputeMD5(text.ToString());
		}

		public void Clear()
		{
			objects.Clear();
			selectedObject = null;
			dragInfo = null;
		}

		/// <summary>
		/// The top-most visible drawing at a screen point, or null.
		/// </summary>
		public BaseObject GetObjectAt(float x, float y)
		{
			for (int i = objects.Count - 1; i >= 0; i--)
			{
				BaseObject baseObject = objects[i];
				if (baseObject.Visible && baseObject.Area != null && baseObject.InObject(x, y))
				{
					return baseObject;
				}
			}
			return null;
		}

		/// <summary>
		/// The top-most visible drawing at a screen point, or null; showSVGProperties tells
		/// whether it is an SVG picture, whose own properties are shown for it.
		/// </summary>
		public BaseObject GetObjectAt(float x, float y, out bool showSVGProperties)
		{
			BaseObject baseObject = GetObjectAt(x, y);
			showSVGProperties = baseObject is RalreVel.TickerDrawing.TechnicalDrawing.SVG.SvgObject;
			return baseObject;
		}

		/// <summary>
		/// Ends a drag: the drawing stays where it was dropped, or, when cancelled, goes back to
		/// where the drag began.
		/// </summary>
		public void DragObjectFinished(bool cancel)
		{
			if (dragInfo == null)
			{
				return;
			}
			if (cancel)
			{
				dragInfo.Object.ControlPoints = dragInfo.ControlPoints;
			}
			dragInfo.Object.InMove = false;
			BaseObject moved = dragInfo.Object;
			dragInfo = null;
			Invalidate();
			// A drawing moved or resized (not just placed) has new points to share.
			if (!cancel && movedSinceMouseDown && !moved.InSetup && ObjectPropertiesUpdated != null)
			{
				ObjectPropertiesUpdated(moved);
			}
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Draws every visible drawing that stands in an area, and the control points of the
		/// selected one.
		/// </summary>
		public void DrawObjects(Graphics g)
		{
			foreach (BaseObject baseObject in objects.ToArray())
			{
				if (!baseObject.Visible || baseObject.Area == null)
				{
					continue;
				}
				baseObject.Draw(g);
			}
			if (selectedObject != null && selectedObject.Area != null)
			{
				foreach (PointF point in selectedObject.ToPoints(selectedObject.ControlPoints))
				{
					g.FillRectangle(Brushes.White, point.X - 3, point.Y - 3, 6, 6);
					g.DrawRectangle(Pens.Black, point.X - 3, point.Y - 3, 6, 6);
				}
			}
		}

		private void Invalidate()
		{
			if (canvas != null)
			{
				canvas.Invalidate();
			}
		}

		private void Canvas_Paint(object sender, PaintEventArgs e)
		{
			DrawObjects(e.Graphics);
		}
		#endregion

		#region Mouse
		private void Canvas_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (objectType != null)
			{
				PlacePoint(e.X, e.Y);
				return;
			}
			selectedObject = GetObjectAt(e.X, e.Y);
			movedSinceMouseDown = false;
			if (selectedObject != null && !selectedObject.IsLocked && !lockDraw)
			{
				BeginDrag(selectedObject, selectedObject.Resizeable ? selectedObject.GetControlPoint(e.Location) : -1, e.X, e.Y);
			}
			Invalidate();
			if (AfterSelect != null)
			{
				AfterSelect(this, selectedObject);
			}
		}

		private void Canvas_MouseMove(object sender, MouseEventArgs e)
		{
			if (dragInfo == null)
			{
				SetCursor(e.X, e.Y);
				UpdateHoveredObject(objectType == null ? GetObjectAt(e.X, e.Y) : null);
				return;
			}
			movedSinceMouseDown = true;
			BaseObject baseObject = dragInfo.Object;
			if (dragInfo.ControlPointIndex >= 0)
			{
				baseObject.MoveControlPoint(dragInfo.ControlPointIndex, e.X, e.Y);
				// While the points are being placed, the ones not placed yet follow the mouse.
				if (baseObject.InSetup)
				{
					for (int i = dragInfo.ControlPointIndex + 1; i < baseObject.InitNum; i++)
					{
						baseObject.ControlPoints[i] = baseObject.ControlPoints[dragInfo.ControlPointIndex];
					}
				}
			}
			else
			{
				baseObject.ControlPoints = (ObjectPoint[])dragInfo.ControlPoints.Clone();
				baseObject.Move(e.X - dragInfo.StartPoint.X, e.Y - dragInfo.StartPoint.Y);
			}
			Invalidate();
		}

		/// <summary>
		/// Asks for the tooltip of the drawing the mouse came onto, and for the old one to be hidden
		/// when it left it.
		/// </summary>
		private void UpdateHoveredObject(BaseObject baseObject)
		{
			if (baseObject == hoveredObject)
			{
				return;
			}
			hoveredObject = baseObject;
			if (baseObject == null)
			{
				if (HideObjectToolTipRequested != null)
				{
					HideObjectToolTipRequested();
				}
			}
			else if (ShowObjectToolTipRequested != null)
			{
				ShowObjectToolTipRequested(baseObject);
			}
		}

		private void Canvas_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || objectType != null)
			{
				return;
			}
			BaseObject baseObject = GetObjectAt(e.X, e.Y);
			if (baseObject != null && ObjectImageDoubleClicked != null)
			{
				ObjectImageDoubleClicked(baseObject);
			}
		}

		private void Canvas_MouseUp(object sender, MouseEventArgs e)
		{
			// A press and release on a drawing without moving it is a click on it.
			if (e.Button == MouseButtons.Left && objectType == null && !movedSinceMouseDown && selectedObject != null && ObjectClicked != null)
			{
				ObjectClicked(selectedObject);
			}
			if (dragInfo == null)
			{
				return;
			}
			if (dragInfo.Object.InSetup)
			{
				// A press and release on one spot places a point and waits for the next press.
				if (placedPoints < dragInfo.Object.InitNum)
				{
					return;
				}
				FinishCreation(dragInfo.Object);
			}
			DragObjectFinished(false);
		}

		/// <summary>
		/// The creating cursor while a drawing is created, the hovering cursor over a drawing;
		/// elsewhere the chart is asked for its own cursor.
		/// </summary>
		private void SetCursor(float x, float y)
		{
			if (objectType != null && whileDrawingCursor != null)
			{
				canvas.Cursor = whileDrawingCursor;
			}
			else if (objectType == null && drawingHoveringCursor != null && GetObjectAt(x, y) != null)
			{
				canvas.Cursor = drawingHoveringCursor;
			}
			else if (ApplyDefaultCursorRequested != null)
			{
				ApplyDefaultCursorRequested();
			}
		}

		private void BeginDrag(BaseObject baseObject, int controlPointIndex, float x, float y)
		{
			dragInfo = new ObjectDragInfo(baseObject, controlPointIndex, (ObjectPoint[])baseObject.ControlPoints.Clone(), new PointF(x, y));
			baseObject.InMove = true;
		}

		/// <summary>
		/// The first press creates a drawing of ObjectType with all its points there; each press
		/// after places the next point, until InitNum points are placed.
		/// </summary>
		private void PlacePoint(float x, float y)
		{
			BaseObject baseObject = dragInfo != null ? dragInfo.Object : null;
			if (baseObject == null)
			{
				FormulaHitInfo hitInfo = canvas.Chart.GetHitInfo(x, y);
				if (hitInfo == null || hitInfo.Area == null)
				{
					return;
				}
				baseObject = objectType.Invoke();
				baseObject.Area = hitInfo.Area;
				baseObject.InSetup = true;
				AddObject(baseObject);
				if (AfterCreateStart != null)
				{
					AfterCreateStart(this, baseObject);
				}
				ObjectPoint point = baseObject.ToObjectPoint(new PointF(x, y));
				for (int i = 0; i < baseObject.ControlPoints.Length; i++)
				{
					baseObject.ControlPoints[i] = point;
				}
				selectedObject = baseObject;
				placedPoints = 1;
				if (baseObject.InitNum == 1)
				{
					BeginDrag(baseObject, 0, x, y);
					return;
				}
			}
			else
			{
				placedPoints++;
			}
			BeginDrag(baseObject, Math.Min(placedPoints, baseObject.InitNum - 1), x, y);
		}

		/// <summary>
		/// Sets the points past InitNum from InitPoints and ends the creation.
		/// </summary>
		private void FinishCreation(BaseObject baseObject)
		{
			PointF[] initPoints = baseObject.InitPoints;
			for (int i = baseObject.InitNum, j = 0; i < baseObject.ControlPoints.Length && j < initPoints.Length; i++, j++)
			{
				baseObject.ControlPoints[i] = new ObjectPoint(baseObject.ControlPoints[(int)initPoints[j].X].X, baseObject.ControlPoints[(int)initPoints[j].Y].Y);
			}
			baseObject.InSetup = false;
			objectType = null;
			placedPoints = 0;
			// A drawing just placed is announced as created, not as updated.
			movedSinceMouseDown = false;
			if (AfterCreateFinished != null)
			{
				AfterCreateFinished(this, baseObject);
			}
			if (ObjectCreated != null)
			{
				ObjectCreated(baseObject);
			}
		}
		#endregion

		#region Saving
		/// <summary>
		/// Writes every drawing as an element named by its XML type name.
		/// </summary>
		public void WriteXml(TextWriter writer)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
			namespaces.Add(string.Empty, string.Empty);
			using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
			{
				xmlWriter.WriteStartElement(RootElementName);
				foreach (BaseObject baseObject in objects)
				{
					new XmlSerializer(baseObject.GetType()).Serialize(xmlWriter, baseObject, namespaces);
				}
				xmlWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads drawings written by WriteXml and adds them; with clear, the present ones are
		/// removed first. Each drawing is put in the chart's area of its AreaID when the manager
		/// has a chart.
		/// </summary>
		public void ReadXml(TextReader reader, bool clear)
		{
			if (clear)
			{
				Clear();
			}
			using (XmlReader xmlReader = XmlReader.Create(reader))
			{
				xmlReader.MoveToContent();
				if (xmlReader.IsEmptyElement)
				{
					return;
				}
				xmlReader.ReadStartElement(RootElementName);
				xmlReader.MoveToContent();
				while (xmlReader.NodeType == XmlNodeType.Element)
				{
					Type type = TypeOfElement(xmlReader.LocalName);
					if (type == null)
					{
						xmlReader.Skip();
					}
					else
					{
						BaseObject baseObject = (BaseObject)new XmlSerializer(type).Deserialize(xmlReader);
						if (canvas != null)
						{
							baseObject.Area = canvas.Chart.Areas.Find(area => area.AreaID == baseObject.AreaID);
						}
						AddObject(baseObject);
					}
					xmlReader.MoveToContent();
				}
			}
		}

		/// <summary>
		/// The drawing type saved under an element name: the name its XmlType gives it, or its
		/// class name.
		/// </summary>
		private static Type TypeOfElement(string elementName)
		{
			foreach (Type type in typeof(BaseObject).Assembly.GetTypes())
			{
				if (!typeof(BaseObject).IsAssignableFrom(type) || type.IsAbstract)
				{
					continue;
				}
				XmlTypeAttribute xmlType = (XmlTypeAttribute)Attribute.GetCustomAttribute(type, typeof(XmlTypeAttribute), false);
				string name = xmlType != null && !string.IsNullOrEmpty(xmlType.TypeName) ? xmlType.TypeName : type.Name;
				if (name == elementName)
				{
					return type;
				}
			}
			return null;
		}
		#endregion
	}
}
