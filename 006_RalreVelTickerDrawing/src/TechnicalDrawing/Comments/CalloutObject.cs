/*
 * Draws a rounded callout box whose top-left corner is ControlPoints[1], with a pointer reaching
 * ControlPoints[0]. Draw builds calloutPath clockwise from four corner arcs. Between them it
 * inserts a pointer on the edge facing the tip: a wedge of two lines around a 4-pixel arc.
 * InObject tests the path from the last Draw. The text is evaluated at ControlPoints[0].
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    #region Callout

    public class CalloutObject : TickerTextBase
    {
        #region Public Properties

        public bool DrawTextVerticaly { get; set; }

        public override int ControlPointNum
        {
            get { return 2; }
        }

        public override int InitNum
        {
            get { return 2; }
        }

        #endregion Public Properties

        #region Class Members

        private GraphicsPath calloutPath;

        #endregion Class Members


        #region Constructor, Init

        public CalloutObject()
        {
            calloutPath = new GraphicsPath();

            ObjectFont = new FontMapper("Microsoft Sans Serif", 10);
            ObjectFont.TextBrush = new BrushMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_DefaultColor);
            Brush = new BrushMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color12);
            Brush.Alpha = 120;
            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color12, 3);
            Text = "";

            ControlPoints = new ObjectPoint[ControlPointNum];
        }

        #endregion Constructor, Init

        #region Drawing

        public override bool InObject(float X, float Y)
        {
            return calloutPath.IsVisible(new PointF(X, Y));
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF p1 = ToPointF(ControlPoints[1]), p2 = ToPointF(ControlPoints[0]);

            string text = GetEvalutedText(ControlPoints[0], DrawTextVerticaly);
            textSize = ObjectFont.Measure(g, text);

            float cornerSize = 20;
            // The box is the text size plus 10, but never under 30 wide or 40 tall. Example: p1
            // (100,100) with 40 x 12 text gives minTW 50 and minTH 40.
            RectangleF textRect = new RectangleF(p1.X, p1.Y, textSize.Width + 10, textSize.Height + 10);
            float minTW = (textRect.Width < 30 ? 30 : textRect.Width);
            float minTH = (textRect.Height < 40 ? 40 : textRect.Height);

            calloutPath.Dispose();
            calloutPath = new GraphicsPath();

            // A tip left of the box puts the pointer on the left edge, centered on minTH / 2.
            // These segments open the figure, before the top-left arc.
            if (p2.X < p1.X)
            {
                if (!((p2.X >= p1.X) && (p1.X + minTW + 5 >= p2.X)))
                {
                    calloutPath.AddLine(textRect.X, textRect.Y + minTH / 2 + cornerSize / 2, p2.X + 2, p2.Y + 2);
                    calloutPath.AddArc(p2.X, p2.Y - 2, 4, 4, 90, 180);
                    calloutPath.AddLine(p2.X + 2, p2.Y - 2, textRect.X, textRect.Y + minTH / 2 - cornerSize / 2);
                }
            }

            calloutPath.AddArc(textRect.X, textRect.Y, cornerSize, cornerSize, 180, 90);
            // A tip within p1.X to p1.X + minTW + 5 points from the top edge when above p1, or
            // from the bottom edge when below. Example: tip (130,60) with the box above joins the
            // top edge between x 115 and 135. A tip in that span with p2.Y equal to p1.Y gets no
            // pointer.
            if ((p2.X >= p1.X) && (p1.X + minTW + 5 >= p2.X) && (p2.Y < p1.Y))
            {
                calloutPath.AddLine(textRect.X + minTW / 2 - cornerSize / 2, textRect.Y, p2.X - 2, p2.Y + 2);
                calloutPath.AddArc(p2.X - 2, p2.Y, 4, 4, 180, 180);
                calloutPath.AddLine(p2.X + 2, p2.Y + 2, textRect.X + minTW / 2 + cornerSize / 2, textRect.Y);
            }

            calloutPath.AddArc((textRect.X + minTW - cornerSize), textRect.Y, cornerSize, cornerSize, 270, 90);
            // A tip right of that span puts the pointer on the right edge, around the box's
            // vertical middle.
            if (p1.X <= p2.X)
            {
                if (!((p2.X >= p1.X) && (p1.X + minTW + 5 >= p2.X)))
                {
                    calloutPath.AddLine(textRect.X + minTW, textRect.Y + minTH / 2 - cornerSize / 2, p2.X - 1, p2.Y - 2);
                    calloutPath.AddArc(p2.X, p2.Y - 2, 4, 4, 270, 180);
                    calloutPath.AddLine(p2.X - 1, p2.Y + 2, textRect.X + minTW, textRect.Y + minTH / 2 + cornerSize / 2);
                }
            }

            calloutPath.AddArc((textRect.X + minTW - cornerSize), (textRect.Y + minTH - cornerSize), cornerSize, cornerSize, 0, 90);
            if ((p2.X >= p1.X) && (p1.X + minTW + 5 >= p2.X) && (p2.Y > p1.Y))
            {
                calloutPath.AddLine(textRect.X + minTW / 2 + cornerSize / 2, textRect.Y + minTH, p2.X + 2, p2.Y - 2);
                calloutPath.AddArc(p2.X - 2, p2.Y, 4, 4, 0, 180);
                calloutPath.AddLine(p2.X - 2, p2.Y - 2, textRect.X + minTW / 2 - cornerSize / 2, textRect.Y + minTH);
            }

            calloutPath.AddArc(textRect.X, (textRect.Y + minTH - cornerSize), cornerSize, cornerSize, 90, 90);
            calloutPath.CloseAllFigures();

            g.FillPath(Brush.GetBrush(), calloutPath);
            if (LinePen.Width > 0)
                g.DrawPath(LinePen.GetPen(), calloutPath);

            // Text uses its measured size, not the minimum box size, so short text sits in the
            // top-left of a larger box.
            RectangleF TicketTextRect = new RectangleF(p1.X + 5, p1.Y + 5, textSize.Width, textSize.Height);
            ObjectFont.DrawString(text, g, TicketTextRect);
        }

        #endregion Drawing
    }

    #endregion Callout
}
