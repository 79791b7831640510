/*
 * A two-segment toggle that lets the user choose between a grid view and a thumbnail view. Each
 * paint splits the client area into two halves, swapping them when Arabic is on, and draws each
 * half as selected, hovered or idle. Mouse moves record the segment under the cursor in
 * m_mouseMoveRect and re-show the tooltip when that segment changes. A mouse up switches ViewType
 * and raises SelectedViewChanged only when the value really changes. Hit tests use the rectangles
 * from the last paint, and these start as Empty, so a click before the first paint matches neither
 * segment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.CloudWorkSpaces
{
public class WorkSpaceViewSelectorControl : UserControl
{
/// <summary>
/// Backing delegate for SelectedViewChanged; it is null while nobody is subscribed, which is why
/// OnMouseUp checks it before invoking.
/// </summary>
private EventHandler m_SelectedViewChanged;

private ViewType m_ViewType;

private Color m_BackColor;

private Color m_BackColor_Selected;

private Color m_iconColor;

private Color m_BackColor_MouseMove;

private Color m_BackColor_MouseMove_Active;

private Color m_iconColor_MouseMove;

private Color m_selectedBorderColor;

private Color m_selectedBackColor;

private Color m_selectedIconColor;

/// <summary>
/// The hovered segment, or Empty when none. The draw methods compare it by value with each segment
/// rectangle to pick hover colours.
/// </summary>
private Rectangle m_mouseMoveRect = Rectangle.Empty;

/// <summary>
/// Recomputed on every paint. Rectangle.Empty.Contains is false for any point, so hit tests fail
/// until the control has painted once.
/// </summary>
private Rectangle m_GridViewRect = Rectangle.Empty;

private Rectangle m_ThumbnailViewRect = Rectangle.Empty;

private string m_GridViewToolTipText;

private string m_ThumbnailViewToolTipText;

private IContainer components;

public event EventHandler SelectedViewChanged
{
	add
	{
		EventHandler eventHandler = this.m_SelectedViewChanged;
		EventHandler eventHandler2;
		// Lock-free add: snapshot the field, combine, and install with CompareExchange only if the
		// field still equals the snapshot; if another thread changed it in between, retry from the
		// newer value.
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.m_SelectedViewChanged, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}
	remove
	{
		EventHandler eventHandler = this.m_SelectedViewChanged;
		EventHandler eventHandler2;
		// Same retry loop as add, using Delegate.Remove, so concurrent unsubscribes are not lost.
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.m_SelectedViewChanged, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}
}

/// <summary>
/// The setter only stores the value; nothing repaints until the next Paint.
/// </summary>
public ViewType ViewType
{
	get
	{
		return this.m_ViewType;
	}
	set
	{
		this.m_ViewType = value;
	}
}

public WorkSpaceViewSelectorControl()
{
	InitializeComponent();
	// Double buffering together with AllPaintingInWmPaint and UserPaint lets the Paint handler
	// draw the whole control in one buffered pass without flicker.
	SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
	SetStyle(ControlStyles.AllPaintingInWmPaint, true);
	SetStyle(ControlStyles.UserPaint, true);
	SetStyle(ControlStyles.SupportsTransparentBackColor, true);
	// Color is a value type, so these theme colours are copied once here and stay fixed for the
	// life of the control.
	m_BackColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
	m_BackColor_Selected = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
	m_iconColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
	m_selectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
	m_selectedBackColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BackColor1;
	m_selectedIconColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
	m_BackColor_MouseMove = m_selectedBorderColor;
	m_BackColor_MouseMove_Active = m_selectedBackColor;
	m_iconColor_MouseMove = m_selectedIconColor;
	m_GridViewToolTipText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(1123279486 >> 3 ^ 140397357), 23);
	m_ThumbnailViewToolTipText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(etxtTranslation.tE1kD1vbB(-480494090 ^ -480507244), 24);
	base.MouseUp += OnMouseUp;
	base.MouseMove += OnMouseMove;
	base.MouseLeave += OnMouseLeave;
	base.Paint += ctrl_WorkSpaceViewSelector_Paint;
	base.MouseEnter += OnMouseEnter;
}

private void OnMouseEnter(object sender, EventArgs e)
{
	base.Cursor = Cursors.Hand;
	Refresh();
}

private void OnMouseLeave(object sender, EventArgs eventArgs)
{
	base.Cursor = Cursors.Default;
	m_mouseMoveRect = Rectangle.Empty;
	FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.MiniShell);
	Invalidate();
}

private void OnMouseMove(object sender, MouseEventArgs e)
{
	// The previous hover is kept so the tooltip is re-shown only when the cursor crosses into a
	// different segment, not on every pixel of movement.
	Rectangle mouseMoveRect = m_mouseMoveRect;
	m_mouseMoveRect = Rectangle.Empty;
	// The grid segment is tested first. The two segments do not overlap, because the thumbnail one
	// starts at the grid's Right edge.
	if (m_GridViewRect.Contains(e.Location))
	{
		m_mouseMoveRect = m_GridViewRect;
	}
	else if (m_ThumbnailViewRect.Contains(e.Location))
	{
		m_mouseMoveRect = m_ThumbnailViewRect;
	}
	if (mouseMoveRect != m_mouseMoveRect)
	{
		FenvoVo.ToolTips.CustomTextToolTip.Instance.ToolTipText = ((m_mouseMoveRect == m_GridViewRect) ? m_GridViewToolTipText : m_ThumbnailViewToolTipText);
		FenvoVo.ToolTips.ToolTipService.Instance.Show(FenvoVo.ToolTips.CustomTextToolTip.Instance, this, GetToolTipLocation());
	}
	Invalidate();
	Refresh();
}

private void OnMouseUp(object sender, MouseEventArgs e)
{
	// Clears the hover highlight until the next mouse move, so the clicked segment is drawn with
	// idle or selected colours only.
	m_mouseMoveRect = Rectangle.Empty;
	if (m_GridViewRect.Contains(e.Location))
	{
		// Clicking the segment that is already selected raises no event and only repaints.
		if (ViewType != ViewType.GridView)
		{
			ViewType = ViewType.GridView;
			if (this.m_SelectedViewChanged != null)
			{
				this.m_SelectedViewChanged(sender, e);
			}
		}
	}
	else if (m_ThumbnailViewRect.Contains(e.Location) && ViewType != ViewType.ThumbnailView)
	{
		ViewType = ViewType.ThumbnailView;
		if (this.m_SelectedViewChanged != null)
		{
			this.m_SelectedViewChanged(sender, e);
		}
	}
	Refresh();
}

private void ctrl_WorkSpaceViewSelector_Paint(object sender, PaintEventArgs e)
{
	try
	{
		// Example: Width 48 gives grid 0–24 and thumbnail at X 24, width 24. With Width 49 the
		// grid is 24 wide and the thumbnail gets the extra pixel (25).
		m_GridViewRect = new Rectangle(0, 0, base.Width / 2, base.Height);
		m_ThumbnailViewRect = new Rectangle(m_GridViewRect.Right, m_GridViewRect.Top, base.Width - m_GridViewRect.Width, m_GridViewRect.Height);
		// In Arabic the two rectangles are swapped, so the grid segment sits on the right and hit
		// testing follows the same layout.
		if (Common.GlobalFlags.IsArabic)
		{
			Rectangle thumbnailViewRect = m_GridViewRect;
			m_GridViewRect = m_ThumbnailViewRect;
			m_ThumbnailViewRect = thumbnailViewRect;
		}
		DrawGridViewRect(e.Graphics);
		DrawThumbnailViewRect(e.Graphics);
	}
	catch (Exception exceptionValue)
	{
		// Paint errors are logged and swallowed rather than propagated out of the Paint event.
		Common.ServerLogger.ServerLogger.Instance.LogError(exceptionValue);
	}
}

private void DrawGridViewRect(Graphics g)
{
	// Colour precedence is selected, then hovered, then idle; a hovered segment that is also
	// selected keeps its selected look.
	Color borderColor = m_BackColor;
	Color backColor = m_BackColor_Selected;
	Color iconColor = m_iconColor;
	if (ViewType == ViewType.GridView)
	{
		borderColor = m_selectedBorderColor;
		backColor = m_selectedBackColor;
		iconColor = m_selectedIconColor;
	}
	else if (m_GridViewRect == m_mouseMoveRect)
	{
		borderColor = m_BackColor_MouseMove_Active;
		backColor = m_BackColor_MouseMove_Active;
		iconColor = m_iconColor_MouseMove;
	}
	using (SolidBrush brush = new SolidBrush(backColor))
	{
		g.FillRectangle(brush, m_GridViewRect);
	}
	// The icon is three rows, each a 4 px dash, a 2 px gap and a long dash ending 4 px before the
	// right edge. The rows sit at y 7, 12 and 17 (line width 2 plus 3 spacing).
	int left = m_GridViewRect.Left + 4;
	int top = 7;
	int width = m_GridViewRect.Width - 4;
	int lineWidth = 2;
	int lineCount = 3;
	for (int i = 0; i < lineCount; i++)
	{
		PointF pt = new PointF(left, top);
		PointF pt2 = new PointF(pt.X + 4f, top);
		PointF pt3 = new PointF(pt.X + 6f, top);
		PointF pt4 = new PointF(pt.X + width - 4f, top);
		using (Pen pen = new Pen(iconColor, lineWidth))
		{
			g.DrawLine(pen, pt, pt2);
			g.DrawLine(pen, pt3, pt4);
		}
		top += lineWidth + 3;
	}
	using (Pen pen2 = new Pen(borderColor))
	{
		// Width−1 and Height−1 keep the outline inside the filled area, since DrawRectangle also
		// paints the pixel at X+Width and Y+Height.
		g.DrawRectangle(pen2, new Rectangle(m_GridViewRect.X, m_GridViewRect.Y, m_GridViewRect.Width - 1, m_GridViewRect.Height - 1));
	}
}

private void DrawThumbnailViewRect(Graphics g)
{
	Color borderColor = m_BackColor;
	Color backColor = m_BackColor_Selected;
	Color iconColor = m_iconColor;
	if (ViewType == ViewType.ThumbnailView)
	{
		borderColor = m_selectedBorderColor;
		backColor = m_selectedBackColor;
		iconColor = m_selectedIconColor;
	}
	else if (m_ThumbnailViewRect == m_mouseMoveRect)
	{
		borderColor = m_BackColor_MouseMove_Active;
		backColor = m_BackColor_MouseMove_Active;
		iconColor = m_iconColor_MouseMove;
	}
	using (SolidBrush brush = new SolidBrush(backColor))
	{
		g.FillRectangle(brush, m_ThumbnailViewRect);
	}
	// A 2×2 block of 4 px squares at an 8 px pitch, leaving 4 px gaps. It starts 6 px from the
	// segment's left and 6 px from the top of the control.
	int squareSize = 4;
	Rectangle rect = new Rectangle(m_ThumbnailViewRect.X + 6, 6, squareSize, squareSize);
	Rectangle rect2 = rect;
	rect2.Offset(8, 0);
	Rectangle rect3 = rect;
	rect3.Offset(0, 8);
	Rectangle rect4 = rect3;
	rect4.Offset(8, 0);
	using (SolidBrush brush2 = new SolidBrush(iconColor))
	{
		g.FillRectangle(brush2, rect);
		g.FillRectangle(brush2, rect2);
		g.FillRectangle(brush2, rect3);
		g.FillRectangle(brush2, rect4);
		using (Pen pen = new Pen(borderColor))
		{
			g.DrawRectangle(pen, new Rectangle(m_ThumbnailViewRect.X, m_ThumbnailViewRect.Y, m_ThumbnailViewRect.Width - 1, m_ThumbnailViewRect.Height - 1));
		}
	}
}

private Point GetToolTipLocation()
{
	Rectangle bounds = base.ClientRectangle;
	Point location;
	// The tooltip sits 5 px above the control's top edge, in client coordinates, and is
	// left-aligned with the hovered segment.
	location = new Point(m_mouseMoveRect.X, bounds.Y - 5 - FenvoVo.ToolTips.CustomTextToolTip.Instance.Height);
	// For right-to-left the tooltip is right-aligned. Example: width 48 and tooltip width 60.
	// Hovering the X=24 segment gives x = 48−60 = −12. Hovering the X=0 segment adds its width of
	// 24, giving x = −36.
	if (base.RightToLeft == RightToLeft.Yes)
	{
		int width = bounds.Width;
		int toolTipWidth = FenvoVo.ToolTips.CustomTextToolTip.Instance.Width;
		int extraOffset;
		if (m_mouseMoveRect.X != 0)
		{
			extraOffset = 0;
		}
		else
		{
			extraOffset = m_mouseMoveRect.Width;
		}
		location = new Point(width - (toolTipWidth + extraOffset), location.Y);
	}
	// The point is computed in client coordinates and converted to screen coordinates for
	// ToolTipService.
	return PointToScreen(location);
}

protected override void Dispose(bool disposing)
{
	if (disposing && components != null)
	{
		components.Dispose();
	}
	base.Dispose(disposing);
}

private void InitializeComponent()
{
	components = new System.ComponentModel.Container();
	AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	base.Size = new System.Drawing.Size(48, 24);
}
}
}
