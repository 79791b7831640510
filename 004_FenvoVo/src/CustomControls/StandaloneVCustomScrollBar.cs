/*
 * Implements a hand-drawn vertical scroll bar on a Panel. It keeps a value clamped between a
 * minimum and the maximum less one large change, turns it into a thumb rectangle, and paints a
 * themed track, a thumb with three gradient dashes, and up and down arrows. Mouse input feeds back
 * into the value: dragging the thumb moves it step by step, pressing and releasing at one spot on
 * the track jumps by at most one large change, the arrows step by the small change with a repeat
 * timer, and the wheel steps by the small change. Changes routed through MaxMinChanged recompute
 * the thumb and repaint.
 */
namespace FenvoVo.CustomControls
{
    #region namespaces used
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using Common;
    using ObtaRia;

    #endregion //namespaces used

    /// <summary>
    /// The track is the strip between the top and bottom arrow areas. The thumb's top is placed
    /// along it in proportion to where the value sits in the range.
    /// </summary>
    public class StandaloneVCustomScrollBar : System.Windows.Forms.Panel, IPainter
    {
        #region Fields

        /// <summary>
        /// Raised only by the ScrollValue setter, and only when the clamped value differs from the
        /// previous one.
        /// </summary>
        public event EventHandler ValueChanged = null;
        /// <summary>
        /// Drives arrow auto-repeat. The first tick waits scrollClickInterval, and later ticks come
        /// every 30 ms once a step has been taken.
        /// </summary>
        Timer intervalTimer = null;

        private Color themeBackColor;
        private Color themeThumbIdleBackColor;
        private Color themeThumbHoverBackColor;
        private Color themeDashesStartColor;
        private Color themeDashedEndColor;
        private Color themeBorderColor;
        private Color themeArrowMouseIdleColor;
        private Color themeArrowMouseOverColor;
        /// <summary>
        /// The colour the thumb is currently filled with. It becomes the hover colour when the
        /// thumb is pressed, and goes back to the idle colour on mouse leave, ResetHoverState or
        /// setting ThemeThumbIdleBackColor.
        /// </summary>
        private Color currentThumbMouseMode;

        private Rectangle thumbRect = Rectangle.Empty;
        private bool isDraggingThumb = false;
        /// <summary>
        /// Arrow hover code: 1 is the up arrow, 2 is the down arrow and -1 is neither. Up steps
        /// subtract SmallChange and down steps add it.
        /// </summary>
        private int isOverArrow = -1;
        /// <summary>
        /// Initial auto-repeat delay in milliseconds. OnMouseUp also checks whether the timer
        /// interval still equals it, to tell that no repeat tick has fired yet.
        /// </summary>
        private int scrollClickInterval = 200;
        private Point lastThumbDraggedPoint = new Point();

        /// <summary>
        /// Thumb top position being dragged. It is seeded with the thumb's Y on mouse down and then
        /// grows by each pointer movement.
        /// </summary>
        private int thumbDraggingDeltaY = 0;
        private Point lastTrackClickedPoint = new Point();

        private int actualContentHeight = 0;
        private int actualContentWidth = 0;

        private int maxValue = 0;
        private int minValue = 0;
        private int scrollValue = 0;
        private int largeChange = 0;
        private int smallChange = 0;

        #endregion //Fields

        #region Properties

        /// <summary>
        /// Shares its backing field with the drag logic. It holds the mouse-down point and is then
        /// moved along with each drag step, so after a drag it no longer equals the original press
        /// point.
        /// </summary>
        private Point DownPoint
        {
            get { return lastThumbDraggedPoint; }
            set { lastThumbDraggedPoint = value; }
        }
        private Point TrackPoint
        {
            get { return lastTrackClickedPoint; }
            set { lastTrackClickedPoint = value; }
        }

        public virtual Rectangle ThumbRect
        {
            get { return thumbRect; }
        }
        public virtual float StrockLengthRatio
        {
            get { return 0.5f; }
        }
        public virtual int StrockSize
        {
            get { return 1; }
        }
        public virtual int StrockSpacing
        {
            get { return 1; }
        }
        public int TotalChangeToScroll
        {
            get
            {
                // Ratio of bar height to the number of small steps in the range. For example,
                // height 200, range 0 to 1000 and SmallChange 10 give 100 steps, so the result is
                // 200 / 100 = 2.
                return (int)(ScrollBarLength / (double)((MaxValue - MinValue) / (double)SmallChange));
            }
        }
        public int TrackLength
        {//Track length, not including the arroes
            get
            {
                // For example, height 200 with an arrow size of 16 gives 200 - 32 = 168.
                return ScrollBarLength - ArrowSize * 2;
            }
        }
        public int BorderSize
        {
            get
            {
                return 1;
            }
        }

        public Color ThemeBackColor
        {
            get { return themeBackColor; }
            set { themeBackColor = value; }
        }
        public Color ThemeThumbIdleBackColor
        {
            get { return themeThumbIdleBackColor; }
            set 
            { 
                // Unlike the other colour setters, this one also recolours the thumb and repaints,
                // because the idle colour is the thumb's resting fill.
                themeThumbIdleBackColor = value;
                currentThumbMouseMode = value;
                Invalidate();
            }
        }
        public Color ThemeThumbHoverBackColor
        {
            get { return themeThumbHoverBackColor; }
            set { themeThumbHoverBackColor = value; }
        }
        public Color ThemeDashesStartColor
        {
            get { return themeDashesStartColor; }
            set { themeDashesStartColor = value; }
        }
        public Color ThemeDashedEndColor
        {
            get { return themeDashedEndColor; }
            set { themeDashedEndColor = value; }
        }
        public Color ThemeBorderColor
        {
            get { return themeBorderColor; }
            set { themeBorderColor = value; }
        }
        public Color ThemeArrowMouseIdleColor
        {
            get { return themeArrowMouseIdleColor; }
            set { themeArrowMouseIdleColor = value; }
        }
        public Color ThemeArrowMouseOverColor
        {
            get { return themeArrowMouseOverColor; }
            set { themeArrowMouseOverColor = value; }
        }

        public virtual Color DashesStartColor
        {
            get
            {
                return ThemeDashesStartColor;
            }
        }
        public virtual Color DashesEndColor
        {
            get
            {
                return ThemeDashedEndColor;
            }
        }
        public virtual Color ArrowMouseOverColor
        {
            get
            {
                return ThemeArrowMouseOverColor;
            }
        }
        public virtual Color ArrowMouseIdleColor
        {
            get
            {
                return ThemeArrowMouseIdleColor;
            }
        }

        public int ActualContentHeight
        {
            get { return actualContentHeight; }
            set { actualContentHeight = value; }
        }
        public int ActualContentWidth
        {
            get { return actualContentWidth; }
            set { actualContentWidth = value; }
        }

        /// <summary>
        /// Only stores the value. The value is not clamped and the thumb is not recomputed until
        /// something that calls MaxMinChanged runs, such as SetScrollValues.
        /// </summary>
        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
        public int MinValue
        {
            get { return minValue; }
            set
            {
                // Clamps the current value but raises no ValueChanged, even if clamping moved it.
                minValue = value;
                forceValueBetweenMinAndMax();
                MaxMinChanged();
            }
        }
        public int ScrollValue
        {
            get { return scrollValue; }
            set
            {
                // The incoming value is clamped first, so setting an out-of-range value that
                // clamps back to the current value counts as no change and raises nothing.
                int oldValue = scrollValue;
                scrollValue = value;
                forceValueBetweenMinAndMax();

                if (scrollValue != oldValue)
                {
                    MaxMinChanged();

                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, new EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the value in [minValue, maxValue - LargeChange], so the thumb's far edge never
        /// passes the maximum. The lower check runs last, so it wins when the range is smaller than
        /// LargeChange.
        /// </summary>
        private void forceValueBetweenMinAndMax()
        {
            if (scrollValue > maxValue - LargeChange)
            {
                scrollValue = maxValue - LargeChange;
            }
            if (scrollValue < minValue)
            {
                scrollValue = minValue;
            }
        }
        public int LargeChange
        {
            get { return largeChange; }
            set 
            { 
                largeChange = value;
                MaxMinChanged();
            }
        }
        public int SmallChange
        {
            get { return smallChange; }
            set 
            { 
                smallChange = value;
                MaxMinChanged();
            }
        }
        public object IsRightToLeft
        {
            get
            {
                // Returns a boxed bool, true only when RightToLeft is Yes. Inherit does not count.
                return this.RightToLeft == RightToLeft.Yes;
            }
        }
        private int OverArrow
        {
            get { return isOverArrow; }
            set { isOverArrow = value; }
        }

        #endregion Properties

        #region Methods  

        #region Overridden Methods

        /// <summary>
        /// The thumb's size and position depend on Height and Width, so a resize must recompute it.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MaxMinChanged();
        }
        public void ResetHoverState()
        {
            currentThumbMouseMode = ThemeThumbIdleBackColor;
            Invalidate();
        }
        private void MaxMinChanged()
        {
            // Until a positive maximum is set, the thumb keeps its previous rectangle and no
            // repaint is requested.
            if (MaxValue < 1)
                return;

            Calculate();
            this.Invalidate();
        }

        private void Calculate()
        {
            thumbRect = CalculateThumb();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is handed to DrawingUtils.paintMe. DoPaintMe holds this control's drawing:
            // background, thumb fill and border, then the dashes and arrows.
            DrawingUtils.paintMe(this, e);
        }
        public void DoPaintMe(PaintEventArgs e)
        {
            using (SolidBrush sb = new SolidBrush(ThemeBackColor))
            {
                e.Graphics.FillRectangle(sb, ClientRectangle);
            }
            using (SolidBrush sb = new SolidBrush(currentThumbMouseMode))
            {
                e.Graphics.FillRectangle(sb, thumbRect);
            }
            using (Pen pen = new Pen(ThemeBorderColor, 1.0F))
            {
                e.Graphics.DrawRectangle(pen, thumbRect);
            }
            PaintScroll(e.Graphics);
        }


        protected override void OnMouseMove(MouseEventArgs e)
        {
            // With the left button held, only a thumb drag reacts to movement. A left-button move
            // that did not start on the thumb does nothing.
            if (e.Button == MouseButtons.Left)
            {
                if (!isDraggingThumb)
                    return;

                ThumbDragged();
            }
            else
            {
                // Arrow hover is tracked only while the left button is up, so an arrow press uses
                // the hover state from just before the press.
                CheckForArrowHover(e);
            }
            // ThumbDragged already calls Refresh while dragging, so a second repaint request is
            // skipped.
            if (isDraggingThumb)
                return;

            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // During a drag the pointer may leave the control, so the press point and pressed
            // colour are kept until the button is released.
            if (isDraggingThumb)
                return;

            DownPoint = Point.Empty;
            currentThumbMouseMode = ThemeThumbIdleBackColor;
            Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            intervalTimer.Stop();
            // A single step on release applies only if the timer never ticked. A tick changes the
            // interval to 30 and has already stepped, so releasing then adds nothing more.
            if (isOverArrow > -1 && intervalTimer.Interval == scrollClickInterval)
            {//We are over the up or down arrow and haven't left before the off wait period passed
                int valueToAdde = SmallChange;
                if (isOverArrow == 1)
                    valueToAdde *= -1;

                ScrollValue += valueToAdde;
            }
            else if (DownPoint.Equals(e.Location) && !isDraggingThumb)
            {
                ProcessTrackClick(e);
            }
            if (isDraggingThumb)
            {
                // Applies the final pointer position so the value matches where the thumb was
                // released.
                ThumbDragged();
            }
            // Restores the initial delay for the next press.
            intervalTimer.Interval = scrollClickInterval;
            isDraggingThumb = false;
            DownPoint = Point.Empty;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DownPoint = e.Location;

            isDraggingThumb =  thumbRect.Contains(e.Location);
            if (isDraggingThumb)
            {//Just clicked thumb
                currentThumbMouseMode = ThemeThumbHoverBackColor;

                TrackPoint = e.Location;
                // Seeds the drag position with the thumb's current top, so later moves shift it
                // relative to where it was.
                thumbDraggingDeltaY = ThumbRect.Y;
            }
            // Starts on every press. Ticks change nothing unless the pointer was over an arrow and
            // not dragging.
            intervalTimer.Start();
        }
        private void TimerIntervalPassed(Object sender, EventArgs e)
        {
            // Each tick steps by SmallChange, then switches to 30 ms so holding an arrow scrolls
            // quickly after the first delay.
            if (!isDraggingThumb && isOverArrow > -1)
            {//called when still scrolling
                int valueToAdde = SmallChange;
                if (isOverArrow == 1)
                    valueToAdde *= -1;

                ScrollValue += valueToAdde;
                intervalTimer.Interval = 30;
            }
        }
        public void ScrollToLocation(int coordinates)
        {
            // Treats coordinates as a percentage of MaxValue, ignoring MinValue. For example, 50
            // with MaxValue 1000 gives 500, and the ScrollValue setter then clamps it.
            int value = (int)(coordinates * (double)MaxValue / 100);
            ScrollValue = value;
        }

        #endregion //Overridden Methods

        #region Constructors

        public StandaloneVCustomScrollBar()
            : base()
        {
            intervalTimer = new System.Windows.Forms.Timer();

            DownPoint = Point.Empty;
            TrackPoint = Point.Empty;

            // User painting into a double buffer, with no separate background erase, avoids
            // flicker when the whole control is repainted on every mouse move.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            this.BackColor = ThemeBackColor;
            intervalTimer.Interval = scrollClickInterval;
            intervalTimer.Tick += new EventHandler(TimerIntervalPassed);
            ThemeArrowMouseIdleColor = Main.CurrentTheme.ScrollBarArrowColorIdle;
            ThemeArrowMouseOverColor = Main.CurrentTheme.ScrollBarArrowColorHover;
            ThemeBackColor = Main.CurrentTheme.ScrollBarBackColor;
            ThemeBorderColor = Main.CurrentTheme.ScrollBarThumbBorderColor;
            ThemeDashedEndColor = Main.CurrentTheme.ScrollBarThumbLineColor2;
            ThemeDashesStartColor = Main.CurrentTheme.ScrollBarThumbLineColor1;
            ThemeThumbHoverBackColor = Main.CurrentTheme.ScrollBarThumbColorMouseOver;
            // Set last, because its setter also sets the thumb's starting fill to the idle colour
            // and requests a repaint.
            ThemeThumbIdleBackColor = Main.CurrentTheme.ScrollBarThumbColorIdle;
        }
        #endregion //Constructors

        #region Scrolling Code

        /// <summary>
        /// Gets the height of the scroll bar
        /// </summary>
        public int ScrollBarLength
        {
            get
            {
                return this.Height;
            }
        }
        /// <summary>
        /// Gets the size of the arrow (read-only)
        /// </summary>
        public int ArrowSize
        {
            get
            {
                // Uses the system horizontal scroll bar arrow width. The track math in
                // TrackLength, CalculateThumb and the click and drag conversions all use this
                // value.
                return SystemInformation.HorizontalScrollBarArrowWidth;
            }
        }
        /// <summary>
        /// Sets values to the control
        /// </summary>
        /// <param name="value">This value determines the current position of the scroll box within the control.</param>
        /// <param name="maximum">upper limit</param>
        /// <param name="minimum">lower limit</param>
        /// <param name="largeChange">large change</param>
        /// <param name="smallChange">small change</param>
        public void SetScrollValues(int value, int maximum, int minimum, int largeChange, int smallChange)
        {
            // Writes the fields directly instead of going through the property setters. This means
            // the thumb is recalculated once at the end and no ValueChanged is raised.
            minValue = minimum;
            maxValue = maximum;
            this.smallChange = smallChange;
            this.largeChange = largeChange;
            scrollValue = value;

            forceValueBetweenMinAndMax();
            MaxMinChanged();
        }

        /// <summary>
        /// Calculates the size and position of the scroll box (thumb).
        /// </summary>
        /// <returns>A Rectangle representing the scroll box</returns>
        private Rectangle CalculateThumb()
        {
            int arrowSize = ArrowSize;
            int trackLength = TrackLength;
            int scrollBarLength = ScrollBarLength;
            try
            {
                //Calculate the position of the mouse over the track
                int yPos = (int)((scrollValue - minValue) / (double)(maxValue - minValue) * trackLength);
                // Example with height 200, arrow size 16, track 168, range 0 to 1000, LargeChange
                // 100 and value 450. yPos is 0.45 * 168 = 75, plus 16 = 91.
                yPos += arrowSize;//Add the height of the up arrow
                // The thumb height is LargeChange as a share of MaxValue, not of the range. In the
                // example, 100 * 168 / 1000 = 16.8, truncated to 16.
                int largeHeight = (int)(LargeChange * trackLength / (double)MaxValue);
                // Keeps the thumb's bottom edge above the down arrow area by pulling the top up
                // when it would overrun.
                if (yPos + largeHeight > scrollBarLength - arrowSize)
                {
                    yPos = scrollBarLength - arrowSize - largeHeight;
                }
                return CreateRect(yPos, largeHeight);
            }
            catch (ArithmeticException)
            {
            }
            catch (System.Exception)
            {
            }
            // Any exception leaves an empty rectangle. Nothing is then drawn for the thumb, and
            // Contains on it is false, so no drag can start.
            return Rectangle.Empty;
        }

        private Rectangle CreateRect(int loc, int thumbSize)
        {
            // For any width of 2 or more the X works out to 1. For example, width 17 gives 8 - 7 =
            // 1, and width 16 gives 8 - 7 = 1. The thumb is therefore inset by BorderSize on each
            // side.
            return new Rectangle(Width /2 - (Width - BorderSize*2) / 2, loc, Width - BorderSize*2, thumbSize);
        }
        private void PaintScroll(Graphics g)
        {
            // Despite its name, strockWidth holds the thumb's vertical midpoint. The middle dash
            // sits on it, and the other two are offset by StrockSize + StrockSpacing above and
            // below.
            float strockWidth = (ThumbRect.Y + ThumbRect.Height / 2f);
            float strockHeight = this.ThumbRect.Width * StrockLengthRatio;
            // A zero-width thumb, such as the empty rectangle after a failed calculation, skips
            // both the dashes and the arrows.
            if (strockHeight <= 0)
                return;

            // The gradient runs vertically over strockHeight pixels from the control's top and
            // repeats. Each one-pixel dash therefore takes its colour from its absolute Y.
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(Point.Empty, new Point(0, (int)strockHeight), DashesStartColor, DashesEndColor))
            {
                float x = ThumbRect.X + ThumbRect.Width / 2f - strockHeight / 2;
                g.FillRectangle(gradientBrush, new RectangleF(x, strockWidth - StrockSize - StrockSpacing, strockHeight, StrockSize));
                g.FillRectangle(gradientBrush, new RectangleF(x, strockWidth, strockHeight, StrockSize));
                g.FillRectangle(gradientBrush, new RectangleF(x, strockWidth + StrockSize + StrockSpacing, strockHeight, StrockSize));

                // Anti-aliasing is turned on only for the arrow triangles, and the caller's
                // setting is restored even if drawing throws.
                SmoothingMode oldSM = g.SmoothingMode;
                try
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    DrawArrowUp(g, new Rectangle(0, 0, this.Width, SystemInformation.VerticalScrollBarArrowHeight));
                    DrawArrowDown(g, new Rectangle(0, this.Height - SystemInformation.VerticalScrollBarArrowHeight, this.Width, SystemInformation.VerticalScrollBarArrowHeight));
                }
                finally
                {
                    g.SmoothingMode = oldSM;
                }
            }
        }

        protected void DrawArrowUp(Graphics g, RectangleF rect)
        {
            SolidBrush dwnBrush = null;
            if (OverArrow == 1)
            {
                dwnBrush = new SolidBrush(ArrowMouseOverColor);
            }
            else
            {
                dwnBrush = new SolidBrush(ArrowMouseIdleColor);
            }
            using (dwnBrush)
            {
                // The triangle's base sits at 70% of the height and spans 30% to 70% of the width.
                // The apex is at the centre, 40% of the height down, so it points up.
                PointF[] points ={
									 new PointF((float)(rect.X + rect.Width * 0.3),(float)(rect.Y + rect.Height* 0.7)),
									 new PointF((float)(rect.X + rect.Width * 0.7),(float)(rect.Y + rect.Height* 0.7)),
									 new PointF((float)(rect.X + rect.Width * 0.5),(float)(rect.Y + rect.Height* 0.4))//middle top corner
								 };
                
                g.FillPolygon(dwnBrush, points);
            }
        }
        protected void DrawArrowDown(Graphics g, RectangleF rect)
        {
            SolidBrush upBrush = null;
            if (OverArrow == 2)
            {
                upBrush = new SolidBrush(ArrowMouseOverColor);
            }
            else
            {
                upBrush = new SolidBrush(ArrowMouseIdleColor);
            }
            using (upBrush)
            {
                // A base at 30% of the height and an apex at 60% give a downward-pointing
                // triangle, the mirror of the up arrow.
                PointF[] points ={
									 new PointF((float)(rect.X + rect.Width * 0.3),(float)(rect.Y + rect.Height* 0.3)),
									 new PointF((float)(rect.X + rect.Width * 0.7),(float)(rect.Y + rect.Height* 0.3)),
									 new PointF((float)(rect.X + rect.Width * 0.5),(float)(rect.Y + rect.Height* 0.6))//middle bottom corner
								 };
                g.FillPolygon(upBrush, points);
            }
        }

        private void CheckForArrowHover(MouseEventArgs e)
        {
            // These are the same rectangles PaintScroll draws the arrows into. The up area is
            // tested first.
            Rectangle upArrowRect = new Rectangle(0, 0, this.Width, SystemInformation.VerticalScrollBarArrowHeight);
            Rectangle downArrowRect = new Rectangle(0, this.Height - SystemInformation.VerticalScrollBarArrowHeight, this.Width, SystemInformation.VerticalScrollBarArrowHeight);
            if (upArrowRect.Contains(e.Location))
            {
                OverArrow = 1;
            }
            else if (downArrowRect.Contains(e.Location))
            {
                OverArrow = 2;
            }
            else
            {
                OverArrow = -1;
            }
        }

        private void ThumbDragged()
        {
            // Reads the live cursor position instead of an event location, so the same method
            // serves both mouse move and mouse up.
            Point currPoint = this.PointToClient(MousePosition);
            float scroll = convertDraggedLocationIntoScrollValue(currPoint);
            ScrollValue = (int)scroll;

            // Repaints synchronously so the thumb follows the pointer during the drag.
            Refresh();
        }
        private void ProcessTrackClick(MouseEventArgs e)
        {
            Point currPoint = e.Location;
            float scroll = convertClickLocationIntoScrollValue(currPoint);

            // Limits a track click to one LargeChange per click. For example, with value 100 and
            // LargeChange 100, a click that maps to 600 moves only to 200, while one that maps to
            // 50 is applied as is.
            if (scroll < ScrollValue - LargeChange)
            {
                scroll = ScrollValue - LargeChange;
            }
            else if (ScrollValue + LargeChange < scroll)
            {
                scroll = ScrollValue + LargeChange;
            }
            ScrollValue = (int)scroll;
        }
        private float convertClickLocationIntoScrollValue(Point currLoc)
        {
            int arrowHeight = ArrowSize;
            // Centres the thumb on the click point, then clamps it so it stays between the arrow
            // areas.
            int yPoint = (int)(currLoc.Y - ThumbRect.Height / 2.0);
            if (yPoint + ThumbRect.Height > Height - arrowHeight)
            {
                yPoint = Height - arrowHeight - ThumbRect.Height;
            }
            else if (yPoint < arrowHeight)
            {
                yPoint = arrowHeight;
            }
            // Maps the thumb's top within the track back to the range. With arrow 16, track 168
            // and range 0 to 1000, a top of 100 gives (100 - 16) / 168 * 1000 = 500.
            float result = ((minValue + ((yPoint - arrowHeight) / (float)TrackLength * (maxValue - minValue))));
            return result;
        }
        private float convertDraggedLocationIntoScrollValue(Point currLoc)
        {
            // Works from pointer deltas rather than the absolute position, so the grab offset
            // within the thumb is kept.
            int yDelta = currLoc.Y - lastThumbDraggedPoint.Y;
            lastThumbDraggedPoint = currLoc;
            // The running position itself is never clamped. After the pointer overshoots an end,
            // the thumb stays pinned until the pointer comes back past the point where it hit.
            thumbDraggingDeltaY += yDelta;

            int yPoint = thumbDraggingDeltaY;
            if (yPoint + ThumbRect.Height > Height - ArrowSize)
            {
                yPoint = Height - ThumbRect.Height;
            }
            else if (yPoint < ArrowSize)
            {
                yPoint = ArrowSize;
            }
            float result = ((minValue + ((yPoint - (float)ArrowSize) / TrackLength * (maxValue - (float)minValue))));
            return result;
        }
        #endregion //Scrolling Code

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // The sign of Delta is found by integer division by Delta itself, so a non-zero Delta
            // is assumed. Wheel-up is positive and scrolls toward the minimum: Delta 120 with
            // SmallChange 10 gives -10.
            this.ScrollValue = this.scrollValue + this.SmallChange * (Math.Abs(e.Delta) / e.Delta) * -1;
        }
        #endregion //Methods


    }
}
