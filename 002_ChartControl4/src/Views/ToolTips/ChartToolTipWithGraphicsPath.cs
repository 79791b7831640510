/*
 * Gives chart tooltips a speech-bubble shape whose downward arrow points at an annotation. When
 * ToolTipCustomLocationRequested fires, the handler places the card above ChartAnnotation's
 * rectangle on screen and builds the outline. Setting Path clips the window to that outline
 * through Region. OnPaint here hands painting to DrawingUtils.paintMe, while the subclasses that
 * override OnPaint call DoPaintMe to trace the same outline in BorderColor.
 */
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.ToolTips;
using Common;
using System.Drawing.Drawing2D;
using ChartControl4.Annotations;
using ObtaRia;
using TickerChartLib.TickerForm;
namespace ChartControl4.Views.ToolTips
{
	public abstract class ChartToolTipWithGraphicsPath : ChartCustomToolTipBase, IPainter
    {
        private GraphicsPath _Path;
        /// <summary>
        /// Setting also replaces Region, so only the pixels inside the path are shown.
        /// </summary>
        public GraphicsPath Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
				Region = new Region(_Path);
            }
        }

        /// <summary>
        /// The annotation the arrow points at; while it is null, the location handler leaves
        /// position and shape unchanged.
        /// </summary>
        public AnnotationOnChart ChartAnnotation;
		
        public ChartToolTipWithGraphicsPath()
        {
            Alignment = ToolTipAlignment.TopCenterParent;
            Size = new Size(180, 100);

            Font = Main.CurrentTheme.XXSmallFont.Font;

            // The bottom padding equals the 10-pixel arrow height.
            Padding = new Padding(0, 0, 0, 10);
            ToolTipCustomLocationRequested += ChartToolTipWithGraphicsPath_CustomLocationRequested;
        }

		protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Retraces Path's points 0 to 6 and pulls points on the right and bottom edges in by one
        /// pixel. A region W wide covers pixels 0 to W-1, so a line at W would fall outside it.
        /// Nothing is drawn while Path is null or empty.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            using (GraphicsPath gp = new GraphicsPath())
            {
                if (Path == null || Path.PathData.Points.Length == 0)
                {
                    return;
                }

                gp.AddLine(Path.PathData.Points[0], new PointF(Path.PathData.Points[1].X - 1, Path.PathData.Points[1].Y));
                gp.AddLine(new PointF(Path.PathData.Points[1].X - 1, Path.PathData.Points[1].Y), new PointF(Path.PathData.Points[2].X - 1, Path.PathData.Points[2].Y - 1));
                gp.AddLine(new PointF(Path.PathData.Points[2].X - 1, Path.PathData.Points[2].Y - 1), new PointF(Path.PathData.Points[3].X, Path.PathData.Points[3].Y - 1));
                gp.AddLine(new PointF(Path.PathData.Points[3].X, Path.PathData.Points[3].Y - 1), new PointF(Path.PathData.Points[4].X - 1, Path.PathData.Points[4].Y));
                gp.AddLine(new PointF(Path.PathData.Points[4].X, Path.PathData.Points[4].Y), new PointF(Path.PathData.Points[5].X - 1, Path.PathData.Points[5].Y - 1));
                gp.AddLine(new PointF(Path.PathData.Points[5].X - 1, Path.PathData.Points[5].Y - 1), new PointF(Path.PathData.Points[6].X, Path.PathData.Points[6].Y - 1));
                gp.AddLine(new PointF(Path.PathData.Points[6].X, Path.PathData.Points[6].Y - 1), Path.PathData.Points[0]);
                using (Pen pen = new Pen(BorderColor))
                {
                    e.Graphics.DrawPath(pen, gp);
                }
            }
        }

        /// <summary>
        /// Anchors at the top center of the annotation in screen coordinates and places the card 5
        /// pixels above it, centered, but held 5 pixels inside the right edge of that screen's
        /// working area. Example: working area 0 to 1920, Width 450 and anchor x 1800 give x = 1575
        /// against a limit of 1465. Left becomes 1465, and the arrow tip lands 335 pixels into the
        /// card.
        /// </summary>
        void ChartToolTipWithGraphicsPath_CustomLocationRequested(Control parent, Rectangle curBounds)
        {
            var c = (ChartWinControl)parent;
            // A null parent casts to null, and the handler then returns.
            if (c == null || ChartAnnotation == null)
            {
                return;
            }
			
            var p = new Point(ChartAnnotation.Rect.Left + ChartAnnotation.Rect.Width/2, ChartAnnotation.Rect.Top);
			var p1 = c.PointToScreen(p);
            var p2 = p1;

            var y = p1.Y - Height;
            var x = p1.X - Width/2;

			var scrB = Screen.FromPoint(curBounds.Location).WorkingArea;
            var x2 = System.Math.Min(x, (scrB.X  + scrB.Width - Width - 5));

            // Left must be final before the shape is built, because every arrow x is measured as
            // p2.X - Left.
            Top = y - 5;
            Left = x2;

            GraphicsPath p2_3 = new GraphicsPath();
            // The arrow is 10 pixels tall and 10 wide on each side: its tip sits at (p2.X - Left,
            // Height) and its base at Height - 10, which leaves the body Height - 10 tall.
            int arrowSize = 10;
            p2_3.AddLine(0, 0, Width, 0); //top side
            p2_3.AddLine(Width, 0,
                         Width, Height - arrowSize); //right side
            p2_3.AddLine(Width, Height - arrowSize,
                         p2.X - Left + arrowSize,
                         Height - arrowSize); //bottom right side
            p2_3.AddLine(p2.X - Left + arrowSize,
                         Height - arrowSize, p2.X - Left, Height);
            //bottom arrow right+left

            p2_3.AddLine(p2.X - Left,
                         Height, p2.X - Left - arrowSize,
                         Height - arrowSize);

            p2_3.AddLine(0, Height - arrowSize,
                         p2.X - Left - arrowSize,
                         Height - arrowSize); // bottom left side

            p2_3.AddLine(0, Height - arrowSize, 0, 0); // left side
            p2_3.CloseFigure();
            Path = p2_3;
        }
    }
}
