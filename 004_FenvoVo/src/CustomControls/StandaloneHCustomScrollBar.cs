/*
 * A horizontal scroll bar drawn entirely by hand on a Panel. It keeps its own minimum, maximum,
 * value, page size (LargeChange) and step (SmallChange), and raises ValueChanged only when the
 * clamped value actually changes. Value and size changes funnel through MaxMinChanged, which
 * recomputes the thumb rectangle and invalidates; painting then draws the background, thumb, grip
 * marks and arrows from that rectangle. Mouse input runs the other way: a quick arrow click steps
 * once, a held arrow repeats through a timer, a track click jumps by at most LargeChange, and a
 * thumb drag turns accumulated pixel movement back into a value. Mouse-down, timer ticks and
 * mouse-up share the hover, drag and timer-interval fields, so mouse-up decides what a press meant
 * from what happened since mouse-down.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;

#nullable disable
namespace FenvoVo.CustomControls
{
    public class StandaloneHCustomScrollBar : Panel, IPainter
    {
        private EventHandler valueChanged;
        /// <summary>
        /// Drives auto-repeat while an arrow is held. It is started on every mouse-down and stopped
        /// on mouse-up, and its Interval also records whether any tick has fired.
        /// </summary>
        private Timer scrollTimer;
        private Color themeBackColor;
        private Color themeThumbIdleBackColor;
        private Color themeThumbHoverBackColor;
        private Color themeDashesStartColor;
        private Color themeDashedEndColor;
        private Color themeBorderColor;
        private Color themeArrowMouseIdleColor;
        private Color themeArrowMouseOverColor;
        /// <summary>
        /// Colour actually used to fill the thumb; it switches between the idle and hover theme
        /// colours on drag start, mouse leave and ResetHoverState.
        /// </summary>
        private Color thumbBackColor;
        private Rectangle thumbRect;
        private bool isDraggingThumb;
        /// <summary>
        /// -1 when no arrow is under the pointer, 1 for the left arrow and 2 for the right; only
        /// CheckForArrowHover sets it, and only while the left button is not held.
        /// </summary>
        private int hoveredArrow;
        /// <summary>
        /// Starting tick delay; mouse-up compares the timer's Interval against it to tell a quick
        /// arrow click from a held press.
        /// </summary>
        private int initialTimerInterval;
        /// <summary>
        /// Where the current press began; mouse-up treats an exact match with the release point as
        /// a track click.
        /// </summary>
        private Point mouseDownLocation;
        /// <summary>
        /// Running thumb X during a drag, seeded from the thumb's X at mouse-down and advanced by
        /// each pointer delta.
        /// </summary>
        private int dragThumbX;
        private Point lastDragLocation;
        private int actualContentHeight;
        private int actualContentWidth;
        private int maxValue;
        private int minValue;
        private int scrollValue;
        private int largeChange;
        private int smallChange;

        public event EventHandler ValueChanged
        {
            add => this.valueChanged += value;
            remove => this.valueChanged -= value;
        }

        private Point GetMouseDownLocation() => this.mouseDownLocation;

        private void SetMouseDownLocation(Point location) => this.mouseDownLocation = location;

        private Point GetLastDragLocation() => this.lastDragLocation;

        private void SetLastDragLocation(Point location) => this.lastDragLocation = location;

        public virtual Rectangle ThumbRect => this.thumbRect;

        /// <summary>
        /// Grip-mark geometry read by PaintScroll: marks are half the thumb height, 1 pixel wide
        /// and 1 pixel apart, and subclasses can override these.
        /// </summary>
        public virtual float StrockLengthRatio => 0.5f;

        public virtual int StrockSize => 1;

        public virtual int StrockSpacing => 1;

        /// <summary>
        /// Pixels of bar length per SmallChange step across the whole range, e.g. width 200, range
        /// 100, SmallChange 5 gives 200 / 20 = 10.
        /// </summary>
        public int TotalChangeToScroll => (int)(this.ScrollBarLength / ((this.MaxValue - this.MinValue) / (double)this.SmallChange));

        /// <summary>
        /// Usable thumb travel between the two arrows, e.g. width 200 with an arrow width of 17
        /// leaves 166.
        /// </summary>
        public int TrackLength => this.ScrollBarLength - this.ArrowSize * 2;

        public int BorderSize => 1;

        public Color ThemeBackColor
        {
            get => this.themeBackColor;
            set => this.themeBackColor = value;
        }

        public Color ThemeThumbIdleBackColor
        {
            get => this.themeThumbIdleBackColor;
            // Unlike the other theme setters, this one also replaces the current thumb colour and
            // repaints, so the change shows at once.
            set
            {
                this.themeThumbIdleBackColor = value;
                this.thumbBackColor = value;
                this.Invalidate();
            }
        }

        public Color ThemeThumbHoverBackColor
        {
            get => this.themeThumbHoverBackColor;
            set => this.themeThumbHoverBackColor = value;
        }

        public Color ThemeDashesStartColor
        {
            get => this.themeDashesStartColor;
            set => this.themeDashesStartColor = value;
        }

        public Color ThemeDashedEndColor
        {
            get => this.themeDashedEndColor;
            set => this.themeDashedEndColor = value;
        }

        public Color ThemeBorderColor
        {
            get => this.themeBorderColor;
            set => this.themeBorderColor = value;
        }

        public Color ThemeArrowMouseIdleColor
        {
            get => this.themeArrowMouseIdleColor;
            set => this.themeArrowMouseIdleColor = value;
        }

        public Color ThemeArrowMouseOverColor
        {
            get => this.themeArrowMouseOverColor;
            set => this.themeArrowMouseOverColor = value;
        }

        /// <summary>
        /// Drawing code reads these virtual wrappers rather than the theme properties, so a
        /// subclass can substitute colours without touching the theme values.
        /// </summary>
        public virtual Color DashesStartColor => this.ThemeDashesStartColor;

        public virtual Color DashesEndColor => this.ThemeDashedEndColor;

        public virtual Color ArrowMouseOverColor => this.ThemeArrowMouseOverColor;

        public virtual Color ArrowMouseIdleColor => this.ThemeArrowMouseIdleColor;

        public int ActualContentHeight
        {
            get => this.actualContentHeight;
            set => this.actualContentHeight = value;
        }

        public int ActualContentWidth
        {
            get => this.actualContentWidth;
            set => this.actualContentWidth = value;
        }

        public int MaxValue
        {
            get => this.maxValue;
            // Only stores the value: it neither reclamps ScrollValue nor recomputes the thumb.
            // SetScrollValues applies a new maximum together with the other values.
            set => this.maxValue = value;
        }

        public int MinValue
        {
            get => this.minValue;
            // Reclamps and redraws but raises no ValueChanged, even if clamping moved the value.
            set
            {
                this.minValue = value;
                forceValueBetweenMinAndMax();
                this.MaxMinChanged();
            }
        }

        public int ScrollValue
        {
            get => this.scrollValue;
            // Clamps first and then compares with the old value. An assignment that clamps back to
            // the current value recomputes nothing and raises no event, e.g. setting 95 when the
            // maximum is 100, LargeChange is 20 and the value is already 80.
            set
            {
                int previousValue = this.scrollValue;
                this.scrollValue = value;
                this.forceValueBetweenMinAndMax();
                if (this.scrollValue == previousValue)
                    return;
                this.MaxMinChanged();
                if (this.valueChanged == null)
                    return;
                this.valueChanged(this, new EventArgs());
            }
        }

        private void forceValueBetweenMinAndMax()
        {
            // The upper bound is MaxValue minus LargeChange, so the value marks the left edge of a
            // LargeChange-sized page. The minimum check runs after this one, so when LargeChange
            // exceeds the range the value ends at MinValue.
            if (this.scrollValue > this.maxValue - this.LargeChange)
                this.scrollValue = this.maxValue - this.LargeChange;
            if (this.scrollValue < this.minValue)
                this.scrollValue = this.minValue;
        }

        public int LargeChange
        {
            get => this.largeChange;
            // Changes the thumb width and the clamping bound but does not reclamp the current
            // value; that waits for the next ScrollValue assignment.
            set
            {
                this.largeChange = value;
                this.MaxMinChanged();
            }
        }

        public int SmallChange
        {
            get => this.smallChange;
            set
            {
                this.smallChange = value;
                this.MaxMinChanged();
            }
        }

        public object IsRightToLeft => this.RightToLeft == RightToLeft.Yes;

        private int GetHoveredArrow() => this.hoveredArrow;

        private void SetHoveredArrow(int arrow) => this.hoveredArrow = arrow;

        /// <summary>
        /// Thumb position and width scale with Width through TrackLength, so a resize must
        /// recompute them.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.MaxMinChanged();
        }

        public void ResetHoverState()
        {
            this.thumbBackColor = this.ThemeThumbIdleBackColor;
            this.Invalidate();
        }

        /// <summary>
        /// With MaxValue below 1 this does nothing, so the thumb keeps its previous rectangle,
        /// which is empty until first computed. This also keeps CalculateThumb from dividing by a
        /// zero maximum.
        /// </summary>
        private void MaxMinChanged()
        {
            if (this.MaxValue < 1)
                return;
            this.Calculate();
            this.Invalidate();
        }

        private void Calculate() => this.thumbRect = this.CalculateThumb();

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Draws back to front: client background, thumb fill, thumb border, then grip marks and
        /// arrows on top.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            using (SolidBrush backBrush = new SolidBrush(this.ThemeBackColor))
                e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
            using (SolidBrush thumbBrush = new SolidBrush(this.thumbBackColor))
                e.Graphics.FillRectangle(thumbBrush, this.thumbRect);
            using (Pen pen = new Pen(this.ThemeBorderColor, 1f))
                e.Graphics.DrawRectangle(pen, this.thumbRect);
            this.PaintScroll(e.Graphics);
        }

        /// <summary>
        /// With the left button down, only a drag that began on the thumb has an effect, and
        /// ThumbDragged repaints by itself. Otherwise the pointer position updates hoveredArrow and
        /// the control is invalidated so the arrow colours redraw.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!this.isDraggingThumb)
                    return;
                this.ThumbDragged();
            }
            else
                this.CheckForArrowHover(e);
            if (this.isDraggingThumb)
                return;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // The pointer may leave the control while a drag is under way, so the drag state and
            // hover colour are kept until mouse-up.
            if (this.isDraggingThumb)
                return;
            this.SetMouseDownLocation(Point.Empty);
            this.thumbBackColor = this.ThemeThumbIdleBackColor;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.scrollTimer.Stop();
            // An Interval still at its initial value means no tick fired during the press, so a
            // quick click gets its single step here. After ticks, the held press has already
            // scrolled and no extra step is added. Arrow 1 (left) steps negative.
            if (this.hoveredArrow > 0 && this.scrollTimer.Interval == this.initialTimerInterval)
            {
                int step = this.SmallChange;
                if (this.hoveredArrow == 1)
                    step *= -1;
                this.ScrollValue += step;
            }
            else if (this.GetMouseDownLocation().Equals(e.Location) && !this.isDraggingThumb)
                this.ProcessTrackClick(e);
            // A final conversion so the value matches the release position.
            if (this.isDraggingThumb)
                this.ThumbDragged();
            this.scrollTimer.Interval = this.initialTimerInterval;
            this.isDraggingThumb = false;
            this.SetMouseDownLocation(Point.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.SetMouseDownLocation(e.Location);
            // A press counts as a drag only if it lands inside the current thumb rectangle.
            this.isDraggingThumb = this.thumbRect.Contains(e.Location);
            if (this.isDraggingThumb)
            {
                this.thumbBackColor = this.ThemeThumbHoverBackColor;
                this.SetLastDragLocation(e.Location);
                // Later deltas are added to this, so the thumb moves relative to where it was
                // grabbed.
                this.dragThumbX = this.ThumbRect.X;
            }
            // The timer starts on track and thumb presses too; TimerIntervalPassed ignores ticks
            // during a drag or when no arrow is hovered.
            this.scrollTimer.Start();
        }

        private void TimerIntervalPassed(object sender, EventArgs e)
        {
            if (this.isDraggingThumb || this.hoveredArrow <= -1)
                return;
            int step = this.SmallChange;
            if (this.hoveredArrow == 1)
                step *= -1;
            this.ScrollValue += step;
            // After the first tick, repeats come every 30 ms; mouse-up also checks this changed
            // Interval.
            this.scrollTimer.Interval = 30;
        }

        public void ScrollToLocation(int coordinates)
        {
            // The argument is a percentage of MaxValue, not of the range: 50 with MaxValue 200
            // gives 100. MinValue is not added, and the setter then clamps.
            this.ScrollValue = (int)(coordinates * (double)this.MaxValue / 100.0);
        }

        public StandaloneHCustomScrollBar()
        {
            this.scrollTimer = new Timer();
            this.thumbRect = Rectangle.Empty;
            this.hoveredArrow = -1;
            this.initialTimerInterval = 200;
            this.mouseDownLocation = Point.Empty;
            this.lastDragLocation = Point.Empty;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.BackColor = this.ThemeBackColor;
            this.scrollTimer.Interval = this.initialTimerInterval;
            this.scrollTimer.Tick += new EventHandler(this.TimerIntervalPassed);
        }

        public int ScrollBarLength => this.Width;

        public int ArrowSize => SystemInformation.HorizontalScrollBarArrowWidth;

        /// <summary>
        /// Writes the fields directly, bypassing the property setters, so the whole set is clamped
        /// and recomputed once and ValueChanged is never raised.
        /// </summary>
        public void SetScrollValues(
            int value,
            int maximum,
            int minimum,
            int largeChange,
            int smallChange)
        {
            this.minValue = minimum;
            this.maxValue = maximum;
            this.smallChange = smallChange;
            this.largeChange = largeChange;
            this.scrollValue = value;
            this.forceValueBetweenMinAndMax();
            this.MaxMinChanged();
        }

        private Rectangle CalculateThumb()
        {
            int arrowSize = this.ArrowSize;
            int trackLength = this.TrackLength;
            int scrollBarLength = this.ScrollBarLength;
            try
            {
                // Maps the value's share of the range onto the track, past the left arrow. With
                // range 0–100, value 25, track 166 and arrow 17: 0.25 × 166 = 41.5, truncated to
                // 41, plus 17 gives 58.
                int thumbX = (int)((this.ScrollValue - this.MinValue) / (double)(this.MaxValue - this.MinValue) * trackLength) + arrowSize;
                // Width is the page's share of the track, divided by MaxValue rather than by the
                // range; in the same example 20 × 166 / 100 gives 33.
                int thumbWidth = (int)(this.LargeChange * trackLength / (double)this.MaxValue);
                // Keeps the thumb's right edge off the right arrow.
                if (thumbX + thumbWidth > scrollBarLength - arrowSize)
                    thumbX = scrollBarLength - arrowSize - thumbWidth;
                return this.CreateRect(thumbX, thumbWidth);
            }
            catch (ArithmeticException)
            {
            }
            catch (Exception)
            {
            }
            // Any exception in the calculation leaves an empty thumb.
            return Rectangle.Empty;
        }

        /// <summary>
        /// Insets the thumb by BorderSize at top and bottom, e.g. a height of 17 gives y = 8 − 7 =
        /// 1 and a thumb height of 15.
        /// </summary>
        private Rectangle CreateRect(int loc, int thumbSize) => new Rectangle(loc, this.Height / 2 - (this.Height - this.BorderSize * 2) / 2, thumbSize, this.Height - this.BorderSize * 2);

        private void PaintScroll(Graphics g)
        {
            float centerX = this.ThumbRect.X + this.ThumbRect.Width / 2f;
            float height = this.ThumbRect.Height * this.StrockLengthRatio;
            // An empty thumb (height 0) returns here, which also skips the arrows below.
            if ((double)height <= 0.0)
                return;
            // The gradient runs from client y 0 down the mark length, not from the marks' own top.
            using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, (int)height), this.DashesStartColor, this.DashesEndColor))
            {
                float marksTop = this.ThumbRect.Y + this.ThumbRect.Height / 2f - height / 2f;
                // The three marks start at centerX minus size and spacing, at centerX, and at
                // centerX plus size and spacing: centerX−2, centerX and centerX+2 with the
                // defaults.
                g.FillRectangle(linearGradientBrush, new RectangleF(centerX - this.StrockSize - this.StrockSpacing, marksTop, this.StrockSize, height));
                g.FillRectangle(linearGradientBrush, new RectangleF(centerX, marksTop, this.StrockSize, height));
                g.FillRectangle(linearGradientBrush, new RectangleF(centerX + this.StrockSize + this.StrockSpacing, marksTop, this.StrockSize, height));
                // Anti-aliasing is switched on only for the arrow triangles, and the finally block
                // restores the caller's setting.
                SmoothingMode smoothingMode = g.SmoothingMode;
                try
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    this.DrawArrowLeft(g, (RectangleF)new Rectangle(0, 0, SystemInformation.HorizontalScrollBarArrowWidth, this.Height));
                    this.DrawArrowRight(g, (RectangleF)new Rectangle(this.Width - SystemInformation.HorizontalScrollBarArrowWidth, 0, SystemInformation.HorizontalScrollBarArrowWidth, this.Height));
                }
                finally
                {
                    g.SmoothingMode = smoothingMode;
                }
            }
        }

        private void DrawArrowLeft(Graphics g, RectangleF rect)
        {
            Color color = Color.Empty;
            if (this.GetHoveredArrow() == 1)
                color = this.ArrowMouseOverColor;
            else
                color = this.ArrowMouseIdleColor;
            using (SolidBrush solidBrush = new SolidBrush(color))
            {
                // The tip is at 30% of the width on the vertical centre and the base at 70%, so
                // the triangle points left.
                g.FillPolygon(solidBrush, new PointF[3]
                {
          new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.5f),
          new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.3f),
          new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.7f)
                });
            }
        }

        private void DrawArrowRight(Graphics g, RectangleF rect)
        {
            Color color = Color.Empty;
            if (this.GetHoveredArrow() == 2)
                color = this.ArrowMouseOverColor;
            else
                color = this.ArrowMouseIdleColor;
            using (SolidBrush solidBrush = new SolidBrush(color))
            {
                // Mirror of the left arrow, with the base at 30% of the width and the tip at 70%,
                // pointing right.
                g.FillPolygon(solidBrush, new PointF[3]
                {
          new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.3f),
          new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.7f),
          new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.5f)
                });
            }
        }

        /// <summary>
        /// Each arrow zone spans the full height at its end. Left is tested first, so on a control
        /// narrower than two arrows the overlap counts as left.
        /// </summary>
        private void CheckForArrowHover(MouseEventArgs e)
        {
            Rectangle leftArrowRect = new Rectangle(0, 0, SystemInformation.HorizontalScrollBarArrowWidth, this.Height);
            Rectangle rightArrowRect = new Rectangle(this.Width - SystemInformation.HorizontalScrollBarArrowWidth, 0, SystemInformation.HorizontalScrollBarArrowWidth, this.Height);
            if (leftArrowRect.Contains(e.Location))
            {
                this.SetHoveredArrow(1);
            }
            else
            {
                if (rightArrowRect.Contains(e.Location))
                {
                    this.SetHoveredArrow(2);
                    return;
                }
                this.SetHoveredArrow(-1);
            }
        }

        private void ThumbDragged()
        {
            // Reads the live pointer from Control.MousePosition rather than from event arguments,
            // which lets mouse-up call this too; Refresh repaints at once.
            this.ScrollValue = (int)this.convertDraggedLocationIntoScrollValue(this.PointToClient(Control.MousePosition));
            this.Refresh();
        }

        private void ProcessTrackClick(MouseEventArgs e)
        {
            float intoScrollValue = this.convertClickLocationIntoScrollValue(e.Location);
            // A track click moves at most one LargeChange from the current value: with value 10
            // and LargeChange 20, a click aiming at 70 yields 30.
            if ((double)intoScrollValue < this.ScrollValue - this.LargeChange)
                intoScrollValue = this.ScrollValue - this.LargeChange;
            else if (this.ScrollValue + this.LargeChange < (double)intoScrollValue)
                intoScrollValue = this.ScrollValue + this.LargeChange;
            this.ScrollValue = (int)intoScrollValue;
        }

        private float convertClickLocationIntoScrollValue(Point currLoc)
        {
            int arrowSize = this.ArrowSize;
            // Centres the thumb on the click and clamps it to the track, then maps its left edge
            // back to a value, the inverse of CalculateThumb. With width 200, arrow 17, thumb 33
            // and range 0–100, a click at x 150 gives x 133, and (133 − 17) / 166 × 100 ≈ 69.9.
            int x = (int)(currLoc.X - this.ThumbRect.Width / 2.0);
            if (x + this.ThumbRect.Width > this.Width - arrowSize)
                x = this.Width - arrowSize - this.ThumbRect.Width;
            else if (x < arrowSize)
                x = arrowSize;
            return (float)(this.minValue + (x - arrowSize) / (double)this.TrackLength * (this.maxValue - this.minValue));
        }

        private float convertDraggedLocationIntoScrollValue(Point currLoc)
        {
            // Reads and then overwrites the last drag point, so each pointer update must be
            // converted only once; a repeat call adds a zero delta.
            int deltaX = currLoc.X - this.GetLastDragLocation().X;
            this.SetLastDragLocation(currLoc);
            // Only the local copy is clamped, not dragThumbX, so after dragging 40 pixels past an
            // end the pointer must come back 40 pixels before the thumb moves again.
            this.dragThumbX += deltaX;
            int thumbX = this.dragThumbX;
            if (thumbX + this.ThumbRect.Width > this.Width - this.ArrowSize)
                thumbX = this.Width - this.ArrowSize - this.ThumbRect.Width;
            else if (thumbX < this.ArrowSize)
                thumbX = this.ArrowSize;
            return (float)(this.minValue + (thumbX - this.ArrowSize) / (double)this.TrackLength * (this.maxValue - this.minValue));
        }
    }
}
