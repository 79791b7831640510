using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers
{
    // Letters Circle Drawing - TinyLetterCircle
    /// <summary>
    /// Represents a Graphical Circle Like Object That Automatically Draws Letters On It.
    /// </summary>
    public class LettersCircleObject : CircleTextBase
    {
        /// <summary>
        /// Gets whether the Object Mutatability is Locked.
        /// </summary>
        public bool ReadOnly => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="LettersCircleObject"/> class.
        /// </summary>
        public LettersCircleObject()
        {
            LinePen = new PenMapper(Main.CurrentTheme.ChartDrawings_Color12, 3);
            Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color12);
            ObjectFont = new FontMapper(Main.CurrentTheme.LargeFont.NonResizableFont);
            // Alpha is set after the brush is created because it changes that brush; 100 of 255 is
            // about 39% opaque.
            Brush.Alpha = 100;
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to letter A.
        /// </summary>
        public void InitLetterA()
        {
            // The InitLetter methods differ only in the string handed to XInitText.
            XInitText("A");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to letter B.
        /// </summary>
        public void InitLetterB()
        {
            XInitText("B");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to letter C.
        /// </summary>
        public void InitLetterC()
        {
            XInitText("C");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to letter D.
        /// </summary>
        public void InitLetterD()
        {
            XInitText("D");
        }
    }

    // Numbers Circle Drawing - NumbersCircle
    /// <summary>
    /// Represents a Graphical Circle Like Object That Automatically Draws a Number On It.
    /// </summary>
    public class NumbersCircleObject : CircleTextBase
    {
        private bool drawAsCircle;

        /// <summary>
        /// Gets whether the Object Mutatability is Locked.
        /// </summary>
        public bool ReadOnly => true;
        /// <summary>
        /// Gets or sets whether the circles should be drawn as a circle item or as a square.
        /// </summary>
        public bool DrawAsCircle { get => drawAsCircle; set => drawAsCircle = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumbersCircleObject"/> class.
        /// </summary>
        public NumbersCircleObject()
        {
            LinePen = new PenMapper(Main.CurrentTheme.ChartDrawings_Color12, 2);
            Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color12);
            ObjectFont = new FontMapper(Main.CurrentTheme.LargeFont.NonResizableFont);
            Brush.Alpha = 100;
            // New markers start in circle mode, where drawing and hit-testing defer to
            // CircleTextBase.
            DrawAsCircle = true;
            Width = 35;
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 0.
        /// </summary>
        public void InitNumber0()
        {
            XInitText("0");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 1.
        /// </summary>
        public void InitNumber1()
        {
            XInitText("1");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 2.
        /// </summary>
        public void InitNumber2()
        {
            XInitText("2");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 3.
        /// </summary>
        public void InitNumber3()
        {
            XInitText("3");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 4.
        /// </summary>
        public void InitNumber4()
        {
            XInitText("4");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 5.
        /// </summary>
        public void InitNumber5()
        {
            XInitText("5");
        }
        /// <summary>
        /// Initializes an instance of the chart object converting it to number 6.
        /// </summary>
        public void InitNumber6()
        {
            XInitText("6");
        }
        /// <summary>
        /// Determines If a Point is inside the Object.
        /// </summary>
        /// <param name="X">Point X value bitmap.</param>
        /// <param name="Y">Point Y value bitmap.</param>
        /// <returns>True If point is inside the Object, False Otherwise.</returns>
        public override bool InObject(float X, float Y)
        {
            if (DrawAsCircle)
                return base.InObject(X, Y);

            // In square mode the control point is the top-left corner and GetRadiusValue is the
            // side length, the same rectangle Draw fills, so the hit area matches the painted
            // square.
            PointF Cpoint = this.ToPointF(ControlPoints[0]);
            float Cradius = GetRadiusValue();
            using (GraphicsPath TestPath = new GraphicsPath())
            {
                TestPath.AddRectangle(new RectangleF(Cpoint, new SizeF(Cradius, Cradius)));
                return TestPath.IsVisible(new PointF(X, Y));
            }
        }
        /// <summary>
        /// Draws the item on the computer screen.
        /// </summary>
        /// <param name="g">The screen graphics.</param>
        public override void Draw(Graphics g)
        {
            if (DrawAsCircle)
            {
                base.Draw(g);
                return;
            }
            PointF Cpoint = this.ToPointF(ControlPoints[0]);
            // A Hollow brush keeps its colour but gets alpha 0, so the fill call still runs and
            // paints nothing visible.
            Color c1 = Color.FromArgb(Brush.BrushStyle != BrushMapperStyle.Hollow ? this.Brush.Alpha : 0, Brush.Color.R, Brush.Color.G, Brush.Color.B);
            string CalculatedText = GetEvalutedText(ControlPoints[0], false);
            // The stored text size is refreshed from the evaluated text before the square is sized
            // and the text centred.
            this.UpdateTextSize(CalculatedText);
            float Cradius = GetRadiusValue();
            RectangleF r1 = new RectangleF(Cpoint.X, Cpoint.Y, Cradius, Cradius);
            using (SolidBrush ABrush = new SolidBrush(c1))
            {
                g.FillRectangle(ABrush, r1);
            }
            using (Pen p1 = this.LinePen.GetPen())
            {
                // DrawRectangle takes the rounded integer rectangle here, so the outline may sit
                // up to half a pixel off the float fill.
                g.DrawRectangle(p1, Rectangle.Round(r1));
            }
            GraphicsUtil.DrawCenteredText(g, this.ObjectFont.TextFont, Rectangle.Round(r1), CalculatedText, ObjectFont.TextBrush.GetBrush(), 2, 0);
        }
    }
}
