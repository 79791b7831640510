/*
 * Draws a dashed vertical marker line on a chart and keeps it in step with the user and the
 * caller. Mouse-down and drag over the chart map the cursor to a bar date and store it in
 * currentDoubleDate. The control is then invalidated and OnChartClick is raised. The chart's Paint
 * handler redraws the line at that date on each repaint. SetVerticalLine moves the line from code
 * instead and scrolls the chart when the date is off screen. It does not raise the event. NaN in
 * currentDoubleDate means no line is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using ChartControl4;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;

namespace TickerChartLive.Views.Controls.BackTesting.ChartAnnotations;

public class VerticalLineAnnotationControl
{
	public delegate void ChartClickHandler(object sender, CustomChartClickEventArgs e);

	/// <summary>
	/// Backing delegate for OnChartClick; null while no handler is attached.
	/// </summary>
	private ChartClickHandler OnChartClickEvent;

	private TickerChartChartControl chartControl;

	/// <summary>
	/// Set by mouse-down and cleared by mouse-up, so mouse-move only plots while a button is held.
	/// </summary>
	private bool isMouseDown;

	/// <summary>
	/// Date of the line as an OLE Automation date, or NaN before any click or SetVerticalLine call.
	/// </summary>
	private double currentDoubleDate;

	/// <summary>
	/// Resolves the chart area keyed "0" each time it is read, so Render always uses the chart's
	/// current area object.
	/// </summary>
	private TickerChartLib.FormulaArea area
	{
		get
		{
			if (chartControl == null)
			{
				return null;
			}
			return chartControl.ChartWinControl1.Chart.Areas["0"];
		}
	}

	public event ChartClickHandler OnChartClick
	{
		add
		{
			// Read, combine, then swap only if the field still holds the value read. If another
			// thread changed it in between, CompareExchange returns the newer value and the loop
			// retries with it.
			ChartClickHandler chartClickHandler = OnChartClickEvent;
			ChartClickHandler chartClickHandler2;
			do
			{
				chartClickHandler2 = chartClickHandler;
				ChartClickHandler value2 = (ChartClickHandler)Delegate.Combine(chartClickHandler2, value);
				chartClickHandler = Interlocked.CompareExchange(ref OnChartClickEvent, value2, chartClickHandler2);
			}
			while ((object)chartClickHandler != chartClickHandler2);
		}
		remove
		{
			// Same compare-and-swap retry loop as add, using Delegate.Remove.
			ChartClickHandler chartClickHandler = OnChartClickEvent;
			ChartClickHandler chartClickHandler2;
			do
			{
				chartClickHandler2 = chartClickHandler;
				ChartClickHandler value2 = (ChartClickHandler)Delegate.Remove(chartClickHandler2, value);
				chartClickHandler = Interlocked.CompareExchange(ref OnChartClickEvent, value2, chartClickHandler2);
			}
			while ((object)chartClickHandler != chartClickHandler2);
		}
	}

	public VerticalLineAnnotationControl(TickerChartChartControl chartControl)
	{
		// NaN keeps Render from drawing until a date is set. It also makes the first
		// PlotVerticalLine comparison false, so the first click always fires.
		currentDoubleDate = double.NaN;
		this.chartControl = chartControl;
		// The chart control is dereferenced here, so it must not be null.
		this.chartControl.ChartWinControl1.Paint += ChartWinControl1_Paint;
		this.chartControl.ChartWinControl1.MouseDown += ChartWinControl1_MouseDown;
		this.chartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
		this.chartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
	}

	private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
	{
		if (!isMouseDown)
		{
			return;
		}
		PlotVerticalLine(e.X, e.Y);
	}

	private void ChartWinControl1_MouseDown(object sender, MouseEventArgs e)
	{
		isMouseDown = true;
		PlotVerticalLine(e.X, e.Y);
	}

	private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
	{
		isMouseDown = false;
	}

	private void PlotVerticalLine(int x, int y)
	{
		// Maps pixel coordinates to a bar index through the chart's hit info, then to that bar's
		// date.
		TickerChartLib.FormulaHitInfo hitInfo = chartControl.ChartWinControl1.Chart.GetHitInfo(x, y);
		double oADate = chartControl.ChartWinControl1.Chart.IndexToDate(hitInfo.CursorPos).ToOADate();
		// While dragging within one bar the date is unchanged, so this skips the repaint and the
		// event. Only moving onto a different bar notifies handlers.
		if (currentDoubleDate == oADate)
		{
			return;
		}
		currentDoubleDate = oADate;
		chartControl.ChartWinControl1.Invalidate();
		if (OnChartClickEvent != null)
		{
			CustomChartClickEventArgs e = new CustomChartClickEventArgs(currentDoubleDate);
			OnChartClickEvent(this, e);
		}
	}

	private void ChartWinControl1_Paint(object sender, PaintEventArgs e)
	{
		if (area == null)
		{
			return;
		}
		Render(e.Graphics, area);
	}

	public void Render(Graphics g, TickerChartLib.FormulaArea area)
	{
		if (double.IsNaN(currentDoubleDate))
		{
			return;
		}
		SmoothingMode smoothingMode = g.SmoothingMode;
		g.SmoothingMode = SmoothingMode.HighQuality;
		// Clips to the area minus the Y-axis strip on its right, so the line never overdraws the
		// axis labels.
		g.SetClip(new RectangleF(area.Rect.X, area.Rect.Y, area.Rect.Width - area.AxisY.Width, area.Rect.Height));
		RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject singleLineObject = new RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject();
		singleLineObject.LineType = SingleLineType.Vertical_Line;
		// The pen is cloned from the text frame pen and then given a 4-on, 2-off dash pattern.
		RalreVel.TickerDrawing.TechnicalDrawing.PenMapper Pen = singleLineObject.TextFramePen.Clone();
		Pen.DashStyle = DashStyle.Custom;
		Pen.DashPattern = new float[2] { 4f, 2f };
		singleLineObject.LinePen = Pen;
		// A zero-alpha text brush hides the object's label text.
		singleLineObject.ObjectFont.TextBrush.Alpha = 0;
		singleLineObject.AreaID = area.AreaID;
		singleLineObject.SetObjectManager(chartControl.TickerChartControl_TechnicalDrawings.ObjectManager);
		singleLineObject.ControlPoints[0] = new TickerChartLib.ObjectPoint(currentDoubleDate, 0.0);
		singleLineObject.Draw(g);
		// Clip and smoothing mode are restored so later painting on the same Graphics is
		// unaffected.
		g.ResetClip();
		g.SmoothingMode = smoothingMode;
	}

	/// <summary>
	/// Moves the line from code without raising OnChartClick.
	/// </summary>
	public void SetVerticalLine(double dDate)
	{
		currentDoubleDate = dDate;
		chartControl.ChartNeedRedraw();
		// Both bounds are inclusive. With a visible range of 45000–45010, a date of 45010 or 44990
		// scrolls, but 45005 does not.
		if (chartControl.ChartWinControl1.StartTime.ToOADate() >= currentDoubleDate || chartControl.ChartWinControl1.EndTime.ToOADate() <= currentDoubleDate)
		{
			chartControl.TickerChartControl_Zoom.ScrollToBar(chartControl.ChartWinControl1.Chart.DateToIndex(currentDoubleDate));
		}
	}
}
