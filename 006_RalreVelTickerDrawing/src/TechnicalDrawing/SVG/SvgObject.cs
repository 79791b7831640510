/*
 * Draws a chart annotation that shows an SVG image, looked up by the object's tag and centred on
 * its single control point, with a width, a rotation angle and a tinted fill. Draw loads the
 * document on first use and clamps the width. It then renders the SVG to a bitmap under a rotation
 * about the centre. When the object is moved, hovered or selected, Draw also paints a highlight
 * and two handles. The rectangles Draw stores are what InObject hit-tests and what OnMouseDown
 * checks to start resizing or rotating, and OnMouseMove then turns the mouse position into a new
 * width or angle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using Svg;
using System.Drawing.Drawing2D;
using Common;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.SVG
{
	public class SvgObject : BaseObject
	{
		private BrushMapper fillBrush;

		private float svgWidth;

		private float svgAngle;

		private int maxSvgWidth;

		private int minSvgWidth;

		private SvgDocument svgDocument;

		/// <summary>
		/// Width divided by height of the loaded SVG. Draw divides SvgWidth by it to keep the
		/// image's proportions, e.g. 44 wide at ratio 2 gives 22 high.
		/// </summary>
		private float aspectRatio;

		/// <summary>
		/// Set by OnMouseDown when the press lands on the resize or rotate handle, and cleared on
		/// mouse up; OnMouseMove acts only while one of them is set.
		/// </summary>
		private bool resizing;

		private bool rotating;
		/// <summary>
		/// Unrotated bounds of the image as last drawn. The handle rects below are rotated points
		/// wrapped in 8x8 squares, and all of these are refreshed only by Draw.
		/// </summary>
		private RectangleF svgRect = default(RectangleF);
		private PointF resizeHandlePoint;
		private RectangleF resizeHandleRect = default(RectangleF);
		private PointF rotateHandlePoint;
		private RectangleF rotateHandleRect = default(RectangleF);

		public BrushMapper Brush
		{
			get
			{
				return this.fillBrush;
			}
			set
			{
				this.fillBrush = value;
			}
		}

		public override int ControlPointNum
		{
			get
			{
				return 1;
			}
		}

		public override bool CanSnap
		{
			get
			{
				return false;
			}
		}

		public float SvgWidth
		{
			get
			{
				return this.svgWidth;
			}
			set
			{
				this.svgWidth = value;
			}
		}

		public float SvgAngle
		{
			get
			{
				return this.svgAngle;
			}
			set
			{
				this.svgAngle = value;
			}
		}

		public SvgObject()
		{
			this.ControlPoints = new ObjectPoint[this.ControlPointNum];
			this.Brush = new BrushMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color1);
			// Alpha 50 of 255 gives a fill opacity of about 0.2 once CheckElement applies it.
			this.Brush.Alpha = 50;
			this.SvgWidth = 44f;
			this.SvgAngle = 0f;
			// Draw clamps SvgWidth into this 24 to 5000 range before every render.
			this.minSvgWidth = 24;
			this.maxSvgWidth = 5000;
		}

		public void InitSvg()
		{
			// With no tag there is no lookup. A null stream leaves svgDocument null, so Draw calls
			// this again on its next pass.
			Stream ms = (!string.IsNullOrEmpty(base.ObjectTag)) ? SvgManager.GetSvgByName(base.ObjectTag) : null;
			if (ms != null)
			{
				this.svgDocument = SvgDocument.Open<SvgDocument>(ms);
				this.aspectRatio = (float)this.svgDocument.Width / (float)this.svgDocument.Height;
			}
		}

		protected internal override void CreationStarted(float X, float Y)
		{
			base.CreationStarted(X, Y);
			// With one control point there is nothing to drag out, so the manager's drag is
			// finished right after the base start.
			this.Manager.DragObjectFinished(false);
		}

		public override bool InObject(float X, float Y)
		{
			// svgRect is the unrotated rectangle, while the handle rects come from the last draw
			// that showed the handles.
			return this.svgRect.Contains(X, Y) || this.resizeHandleRect.Contains(X, Y) || this.rotateHandleRect.Contains(X, Y);
		}

		public override RectangleF GetMaxRect()
		{
			// Builds a square of the larger side, grows it by that side all round, shifts it
			// up-left and adds 40. For example, svgRect (100,100,60,30) gives (100,100,60,60),
			// then (40,40,180,180), then (-20,-20,180,180), then (-60,-60,260,260).
			float largerSide = Math.Max(this.svgRect.Width, this.svgRect.Height);
			RectangleF bounds = new RectangleF(new PointF(this.svgRect.X, this.svgRect.Y), new SizeF(largerSide, largerSide));
			bounds.Inflate(largerSide, largerSide);
			bounds.Offset(-largerSide, -largerSide);
			bounds.Inflate(40f, 40f);
			return bounds;
		}

		protected internal override void OnMouseDown(MouseEventArgs e)
		{
			// Each flag is set only if the press falls in its handle's rectangle, so a press
			// elsewhere clears both.
			this.resizing = this.resizeHandleRect.Contains(e.X, e.Y);
			this.rotating = this.rotateHandleRect.Contains(e.X, e.Y);
		}

		protected internal override void OnMouseUp(MouseEventArgs e)
		{
			this.resizing = false;
			this.rotating = false;
		}

		protected internal override bool OnMouseMove(MouseEventArgs e)
		{
			bool result = false;
			if (this.resizing)
			{
				// The resize handle sits at the middle of the right edge, so its distance from the
				// centre is half the width. A drag 30 pixels from the centre gives a width of 60,
				// which the next Draw clamps.
				float halfWidth = (float)GraphicsUtil.Distance(this.ToPointF(this.ControlPoints[0]), new PointF(e.X, e.Y));
				this.SvgWidth = halfWidth * 2f;
				result = true;
			}
			if (this.rotating)
			{
				PointF mouse = new PointF(e.X, e.Y);
				PointF centre = new PointF((this.svgRect.Left + this.svgRect.Right) / 2f, (this.svgRect.Top + this.svgRect.Bottom) / 2f);
				// The rotate handle sits at the top centre of the unrotated image, so 90 degrees
				// is taken off the angle GraphicsUtil.CalcualteAngle gives for the mouse relative
				// to the centre.
				this.SvgAngle = (float)GraphicsUtil.CalcualteAngle(mouse, centre) - 90f;
				result = true;
			}
			// True only when a handle drag changed the width or the angle.
			return result;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			if (!string.IsNullOrEmpty(base.ObjectTag))
			{
				if (this.svgDocument == null)
				{
					this.InitSvg();
				}
				if (this.svgDocument != null)
				{
					// Clamping writes back into SvgWidth, so an out-of-range width stays corrected
					// after this draw.
					if (this.SvgWidth < this.minSvgWidth)
					{
						this.SvgWidth = this.minSvgWidth;
					}
					if (this.SvgWidth > this.maxSvgWidth)
					{
						this.SvgWidth = this.maxSvgWidth;
					}
					float svgHeight = this.SvgWidth / this.aspectRatio;
					PointF centre = this.ToPointF(this.ControlPoints[0]);
					// The rectangle is centred on the control point; centre (200,100), width 44
					// and height 22 give (178,89,44,22).
					this.svgRect = new RectangleF(new PointF(centre.X - this.SvgWidth / 2f, centre.Y - svgHeight / 2f), new SizeF(this.SvgWidth, svgHeight));
					try
					{
						Matrix matrix = new Matrix();
						// Rotation is about the centre and replaces g's transform. The finally
						// block resets it, so later drawing and the handle code run unrotated.
						matrix.RotateAt(this.SvgAngle, centre, MatrixOrder.Append);
						g.Transform = matrix;
						using (Bitmap bitmap = new Bitmap((int)this.SvgWidth, (int)svgHeight))
						{
							using (ISvgRenderer svgRenderer = SvgRenderer.FromImage(bitmap))
							{
								foreach (SvgElement element in this.svgDocument.Children)
								{
									CheckElement(element, this.Brush.Color, this.Brush);
								}
								// The document is resized to the bitmap before drawing so the SVG
								// fills it; the bitmap's size is SvgWidth and svgHeight truncated
								// to whole pixels.
								this.svgDocument.Width = bitmap.Width;
								this.svgDocument.Height = bitmap.Height;
								this.svgDocument.Draw(svgRenderer);
							}
							// The rendered bitmap is copied, centred, into one sized from svgRect,
							// which is then drawn at svgRect's corner under the rotation.
							using (Bitmap bitmap2 = new Bitmap((int)this.svgRect.Width, (int)this.svgRect.Height))
							{
								using (Graphics graphics = Graphics.FromImage(bitmap2))
								{
									graphics.DrawImage(bitmap, bitmap2.Width / 2 - bitmap.Width / 2, bitmap2.Height / 2 - bitmap.Height / 2);
								}
								g.DrawImage(bitmap2, this.svgRect.X, this.svgRect.Y);
							}
						}
						// The highlight is filled inside the try, so it is rotated along with the
						// image.
						if (this.InMove || this.InHover || this == this.Manager.SelectedObject)
						{
							using (SolidBrush brush = new SolidBrush(Color.FromArgb(30, ObtaRia.Main.CurrentTheme.ChartDrawings_DefaultColor)))
							{
								g.FillRectangle(brush, this.svgRect);
							}
						}
					}
					finally
					{
						g.ResetTransform();
					}
					if (this.InMove || this.InHover || this == this.Manager.SelectedObject)
					{
						// The handle points are rotated with RotatePoint because the transform was
						// already reset. Each becomes an 8x8 square centred on its point, which
						// InObject and OnMouseDown reuse.
						this.resizeHandlePoint = new PointF(this.svgRect.Right, (this.svgRect.Top + this.svgRect.Bottom) / 2f);
						this.resizeHandlePoint = GraphicsUtil.RotatePoint(this.resizeHandlePoint, centre, this.SvgAngle);
						this.resizeHandleRect = new RectangleF(new PointF(this.resizeHandlePoint.X - 4f, this.resizeHandlePoint.Y - 4f), new SizeF(8f, 8f));
						this.rotateHandlePoint = new PointF((this.svgRect.Left + this.svgRect.Right) / 2f, this.svgRect.Top);
						this.rotateHandlePoint = GraphicsUtil.RotatePoint(this.rotateHandlePoint, centre, this.SvgAngle);
						this.rotateHandleRect = new RectangleF(new PointF(this.rotateHandlePoint.X - 4f, this.rotateHandlePoint.Y - 4f), new SizeF(8f, 8f));
						// The smoothing mode is saved and restored so anti-aliasing applies only
						// to the handles.
						SmoothingMode smoothingMode = g.SmoothingMode;
						g.SmoothingMode = SmoothingMode.AntiAlias;
						using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.ChartDrawings_Color55, 2f))
						{
							g.DrawRectangle(pen, Rectangle.Round(this.resizeHandleRect));
						}
						using (Pen pen2 = new Pen(ObtaRia.Main.CurrentTheme.ChartDrawings_Color55, 2f))
						{
							g.DrawEllipse(pen2, Rectangle.Round(this.rotateHandleRect));
						}
						g.SmoothingMode = smoothingMode;
					}
				}
			}
		}

		/// <summary>
		/// Walks the element tree depth-first. Every visual element gets a 2-pixel, fully opaque
		/// stroke in color. Unless the brush style is Empty, it also gets a fill of the brush
		/// colour at Alpha/255 opacity; an Empty style only zeroes the fill opacity.
		/// </summary>
		public static void CheckElement(SvgElement element, Color color, BrushMapper Brush)
		{
			if (element is SvgVisualElement)
			{
				if (Brush.BrushStyle == BrushMapperStyle.Empty)
				{
					((SvgVisualElement)((object)element)).FillOpacity = 0f;
				}
				else
				{
					((SvgVisualElement)((object)element)).Fill = new SvgColourServer(Brush.Color);
					((SvgVisualElement)((object)element)).FillOpacity = (float)Brush.Alpha / 255f;
				}
				((SvgVisualElement)((object)element)).StrokeWidth = 2f;
				((SvgVisualElement)((object)element)).StrokeOpacity = 1f;
				((SvgVisualElement)((object)element)).Stroke = new SvgColourServer(color);
			}
			// Non-visual elements are still descended into, so the shapes nested under them are
			// recoloured too.
			if (element.HasChildren())
			{
				foreach (SvgElement element2 in element.Children)
				{
					CheckElement(element2, color, Brush);
				}
			}
		}
	}
}
