/*
 * Draws a rounded speech balloon above and to the left of its single control point. Its curved
 * tail is made of two arcs of a LineHeight-sized ellipse meeting near that point. Each Draw
 * measures the evaluated text, rebuilds balloonPath, fills and outlines it, and writes the text
 * inside. InObject hit-tests the path from the last Draw, so it finds nothing before the first
 * one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    #region Balloon

    public class BalloonObject : TickerTextBase
    {
        #region Public Properties

        public bool DrawTextVerticaly { get; set; }

        private SizeF LineHeight { get; set; }

        public override int ControlPointNum
        {
            get { return 1; }
        }

        public override int InitNum
        {
            get { return 1; }
        }

        #endregion Public Properties

        #region Class Members

        private GraphicsPath balloonPath;

        #endregion Class Members


        #region Constructor, Init

        public BalloonObject()
        {
            balloonPath = new GraphicsPath();

            Brush = new BrushMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56);
            Brush.Alpha = 180;

            ObjectFont.TextBrush = new BrushMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Text_Balloon_ForeColor);
            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 3);
            Text = "";

            ControlPoints = new ObjectPoint[ControlPointNum];
            // LineHeight sizes the tail ellipses and sets the balloon's minimum size and its
            // offset from the control point.
            LineHeight = new SizeF(20, 30);
        }

        public void InitText()
        {
            //draw model
            base.InitPoints = new PointF[InitNum];
            // A single placeholder initial point; ControlPoints is also reset to an empty array of
            // one.
            base.InitPoints[0] = new PointF(1, 1);

            base.ControlPoints = new ObjectPoint[ControlPointNum];
        }

        #endregion Constructor, Init

        #region Drawing

        public override bool InObject(float X, float Y)
        {
            return balloonPath.IsVisible(new PointF(X, Y));
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF p = ToPointF(ControlPoints[0]);
            string text = GetEvalutedText(ControlPoints[0], DrawTextVerticaly);

            textSize = ObjectFont.Measure(g, text);
            float tailLength = 5;
            float cornerSize = 20;
            // Width is at least 2 * LineHeight.Width (40). Height is LineHeight.Height (30) for
            // text shorter than 15, else text height + 10. Example: 50 x 12 text gives tw 50, th
            // 30 and R = (p.X - 25, p.Y - 45, 70, 30).
            float tw = textSize.Width < LineHeight.Width * 2 ? LineHeight.Width * 2 : textSize.Width;
            float th = (textSize.Height < LineHeight.Height / 2 ? LineHeight.Height : textSize.Height + 10);
            RectangleF R = new RectangleF(p.X - LineHeight.Width - 5, p.Y - th - LineHeight.Height / 2, tw + 10 + tailLength * 2, th);

            tw = tw + 10;
            // The previous path is disposed before a new one is built, so each redraw releases the
            // old GDI+ path.
            balloonPath.Dispose();
            balloonPath = new GraphicsPath();
            balloonPath.AddArc(p.X - LineHeight.Width / 2, p.Y - LineHeight.Height, LineHeight.Width, LineHeight.Height, 90, 90);

            balloonPath.AddArc(R.X, (R.Y + th - cornerSize), cornerSize, cornerSize, 90, 90);
            balloonPath.AddArc(R.X, R.Y, cornerSize, cornerSize, 180, 90);
            balloonPath.AddArc((R.X + tw - cornerSize), R.Y, cornerSize, cornerSize, 270, 90);
            balloonPath.AddArc((R.X + tw - cornerSize), (R.Y + th - cornerSize), cornerSize, cornerSize, 0, 90);

            // In the example, tw is now 60, so no straight bottom edge is added and the corner arc
            // joins the tail arc directly.
            if (tw > 60)
                balloonPath.AddLine(new PointF(R.X + tw - cornerSize, R.Y + R.Height), new PointF((p.X + LineHeight.Width / 2), (R.Y + R.Height)));
            balloonPath.AddArc(p.X, p.Y - LineHeight.Height / 2, LineHeight.Width, LineHeight.Height, 250, -60);
            balloonPath.CloseAllFigures();

            g.FillPath(Brush.GetBrush(), balloonPath);
            if (LinePen.Width > 0)
                g.DrawPath(LinePen.GetPen(), balloonPath);

            ObjectFont.DrawString(text, g, new RectangleF((R.X + tailLength), R.Y, (tw - tailLength * 2), th));
        }

        #endregion Drawing
    }

    #endregion Balloon
}
