using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    // Text Area Drawing - TextArea
    /// <summary>
    /// Represents a Graphical Object that Displays a text paragraph that automatically wrap.
    /// </summary>
    public class TextAreaObject : TickerTextBase
    {
        private bool drawTextVerticaly = false;
        private GraphicsPath TextPath = new GraphicsPath();

        /// <summary>
        /// Gets or sets whether text should be drawn vertically.
        /// </summary>
        public bool DrawTextVerticaly { get => drawTextVerticaly; set => drawTextVerticaly = value; }
        /// <summary>
        /// Gets the number of Control Points (1).
        /// </summary>
        public override int ControlPointNum => 1;
        /// <summary>
        /// Gets the number of Clicks needed to create the Object (1).
        /// </summary>
        public override int InitNum => 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextAreaObject"/> class.
        /// </summary>
        public TextAreaObject()
        {
            ObjectFont = new FontMapper(FontFamilyName.Arial, 10);
            ObjectFont.TextBrush = new BrushMapper(Main.CurrentTheme.ChartDrawings_Text_TextArea_ForeColor);
            Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color50);
            Brush.Alpha = 180;
            LinePen = new PenMapper(Main.CurrentTheme.ChartDrawings_Color50, 3);
            Text = "";
            ControlPoints = new ObjectPoint[ControlPointNum];
        }

        /// <summary>
        /// Determines If a Point is inside the Object.
        /// </summary>
        /// <param name="X">Point X value bitmap.</param>
        /// <param name="Y">Point Y value bitmap.</param>
        /// <returns>True If point is inside the Object, False Otherwise.</returns>
        public override bool InObject(float X, float Y)
        {
            // The path is rebuilt in Draw, so hit-testing follows the last painted bubble and
            // finds nothing before the first paint.
            return this.TextPath.IsVisible(new PointF(X, Y));
        }

        /// <summary>
        /// Draws the item on the computer screen.
        /// </summary>
        /// <param name="g">The screen graphics.</param>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF CPoint = this.ToPointF(ControlPoints[0]);
            string CalculatedText = GetEvalutedText(ControlPoints[0], DrawTextVerticaly);
            textSize = ObjectFont.Measure(g, CalculatedText);
            // Corner arcs are 20 px across, and each side is held to at least 30 px so two arcs
            // always fit along it. For a 60×14 text the box is 70×24, raised to 70×30.
            float R = 20;
            RectangleF R1 = new RectangleF(CPoint.X, CPoint.Y, textSize.Width + 10, textSize.Height + 10);
            float X1 = (R1.Width < 30 ? 30 : R1.Width);
            float Y1 = (R1.Height < 30 ? 30 : R1.Height);
            // The previous path is disposed before being replaced, so each redraw releases its
            // GDI+ handle.
            TextPath.Dispose();
            TextPath = new GraphicsPath();
            // Arcs run bottom-left, top-left, top-right, then bottom-right, and CloseAllFigures
            // joins them with the straight edges.
            TextPath.AddArc(R1.X, R1.Y + Y1 - R, R, R, 90, 90);
            TextPath.AddArc(R1.X, R1.Y, R, R, 180, 90);
            TextPath.AddArc(R1.X + X1 - R, R1.Y, R, R, 270, 90);
            TextPath.AddArc(R1.X + X1 - R, R1.Y + Y1 - R, R, R, 0, 90);
            TextPath.CloseAllFigures();
            if (Brush.BrushStyle != BrushMapperStyle.Hollow)
                g.FillPath(Brush.GetBrush(), TextPath);
            if (LinePen.Width > 0)
                g.DrawPath(LinePen.GetPen(), TextPath);
            // Text sits 5 px inside the box, matching the 10 px added to its measured size.
            this.ObjectFont.DrawString(CalculatedText, g, new RectangleF(CPoint.X + 5, CPoint.Y + 5, textSize.Width, textSize.Height));
        }
    }
}
