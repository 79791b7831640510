/*
 * Draws a circular progress indicator onto a caller-supplied Graphics: a ring of 100 radial ticks
 * with a bulge marking the current position, plus centred text. The caller sets the public
 * properties, chiefly Progress (a fraction, 0.5 = 50%), ClientRect and optionally CircleText, and
 * then calls Draw from its own paint code. The constructor takes colours and fonts from the
 * current theme. Draw itself takes its pen, brush and text font straight from the theme on each
 * call. It puts back the Graphics smoothing mode it changed before returning.
 */
using System;
using Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.IndicatorBuilder
{
    /// <summary>
    /// Draws an iOS-type loading animation.
    /// </summary>
    public class LoadingAnimationControl
    {
        #region Members
        private Color _backColor;
        private Color _borderColor;
        private Color _foreColor;
        private SmoothingMode _smoothing;
        private Font _font;
        private double _alpha;
        private float _progress;
        private RectangleF _clientRect;
        private int _lineSize;
        private bool _visible;
        private string _circleText;
        #endregion

        #region Properties
        #region BackColor
        public Color BackColor
        {
            get { return this._backColor; }
            set { this._backColor = value; }
        }
        #endregion

        #region BorderColor
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; }
        }
        #endregion

        #region ForeColor
        public Color ForeColor
        {
            get { return this._foreColor; }
            set { this._foreColor = value; }
        }
        #endregion

        #region Smoothing
        public SmoothingMode Smoothing
        {
            get { return this._smoothing; }
            set { this._smoothing = value; }
        }
        #endregion

        #region Font
        public Font Font
        {
            get { return this._font; }
            set { this._font = value; }
        }
        #endregion

        #region Alpha
        public double Alpha
        {
            get { return this._alpha; }
            set { this._alpha = value; }
        }
        #endregion

        #region Progress
        public float Progress
        {
            get { return this._progress; }
            set { this._progress = value; }
        }
        #endregion

        #region ClientRect
        public RectangleF ClientRect
        {
            get { return this._clientRect; }
            set { this._clientRect = value; }
        }
        #endregion

        #region LineSize
        public int LineSize
        {
            get { return this._lineSize; }
            set { this._lineSize = value; }
        }
        #endregion

        #region Visible
        public bool Visible
        {
            get { return this._visible; }
            set { this._visible = value; }
        }
        #endregion

        #region CircleText
        public string CircleText
        {
            get { return this._circleText; }
            set { this._circleText = value; }
        }
        #endregion
        #endregion

        /// <summary>Initializes a new instance of the <see cref="LoadingAnimationControl" /> class.</summary>
        public LoadingAnimationControl()
        {
            // Defaults come from the current theme at construction time, so a theme change later
            // does not reach these properties unless they are set again.
            this.BackColor = ObtaRia.Main.CurrentTheme.Pattern_ProgressBar_BackColor;
            this.BorderColor = ObtaRia.Main.CurrentTheme.Pattern_ProgressBar_BorderColor;
            this.ForeColor = ObtaRia.Main.CurrentTheme.Pattern_SearchProgressTextColor;
            this.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            this.Progress = 0;
            this.ClientRect = new RectangleF(50, 50, 50, 50);
            this.Visible = true;
            this.Smoothing = SmoothingMode.AntiAlias;
        }

        /// <summary>
        /// Draws the animation.
        /// </summary>
        /// <param name="g">The g to render with.</param>
        public void Draw(Graphics g)
        {
            // Returning here, before the smoothing mode is saved, leaves the Graphics untouched
            // when the control is hidden.
            if (!this.Visible)
                return;

            // Сохранить
            var oldSmoothingMode = g.SmoothingMode;
            // Изменить
            g.SmoothingMode = Smoothing;

            // One thickness entry per tick; entries outside the five-tick window around the
            // progress position stay 0.
            int[] Thickness = new int[100];
            var ProgressVal = (int)(100 * this.Progress);

            // The window covers ProgressVal-5 to ProgressVal+4, giving thickness 5 minus the
            // distance, so the tick at ProgressVal gets 5. Indices below 0 or at 100 and above
            // wrap around the ring. For example, with ProgressVal = 2, i = -1 lands at index 99
            // with thickness 2.
            for (int i = ProgressVal - 5; i < ProgressVal + 5; i++)
            {
                if (i < 0)
                    Thickness[100 + i] = 5 - Math.Abs(ProgressVal - i);
                else if (i >= 100)
                    Thickness[i - 100] = 5 - Math.Abs(i - ProgressVal);
                else
                    Thickness[i] = 5 - Math.Abs(ProgressVal - i);
            }

            // The radius is half the smaller side, and the centre is offset by that radius from
            // the top-left corner. A non-square rect therefore puts the circle against its
            // top-left edge, not in its middle.
            float radius = (float)Math.Min(ClientRect.Width / 2, ClientRect.Height / 2);
            PointF centerPointF = new PointF(this.ClientRect.X + radius, this.ClientRect.Y + radius);

            float angle = 0;

            using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.TextForeColor))
                for (int i = 0; i < Thickness.Length; i++)
                {
                    // Each tick is 5 pixels long plus its thickness entry, so lengths run from 5
                    // up to 10 at the progress position, and the ring reaches past ClientRect by
                    // up to 10 pixels.
                    float diff = 5 + Thickness[i];

                    PointF startPoint, endPoint;

                    // Both ends use Point2 of a line from the centre at the same angle, one at the
                    // radius and one further out, so each tick runs radially outward.
                    startPoint = RalreVel.TickerDrawing.GraphicsUtil.CalculateLineUsingAngle(centerPointF, angle, radius).Point2;
                    endPoint = RalreVel.TickerDrawing.GraphicsUtil.CalculateLineUsingAngle(centerPointF, angle, radius + diff).Point2;

                    g.DrawLine(pen, startPoint, endPoint);

                    // 100 steps of 3.6 degrees close the full 360-degree ring.
                    angle += (float)(360 / 100.000);
                }

            StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NearestPrice, StringAlignment.Center, StringAlignment.Center);

            // A non-empty CircleText replaces the percentage. Otherwise Progress is floored to a
            // whole percent, so 0.427 shows "42%". The text is centred in ClientRect.
            using (SolidBrush SB = new SolidBrush(ObtaRia.Main.CurrentTheme.TextForeColor))
                g.DrawString(!string.IsNullOrEmpty(this.CircleText) ? this.CircleText : Math.Floor((this.Progress * 100)).ToString() + "%",
                    ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont, SB, ClientRect, sf);

            // Возврат
            g.SmoothingMode = oldSmoothingMode;
        }
    }
}
