/*
 * Provides horizontal and vertical scroll bars that mirror and drive the scrolling of an owning
 * ScrollableControl. Each class copies the owner's scroll minimum, maximum, value and step sizes
 * into the base class's fields, and lays out and paints its thumb with three gradient dashes and
 * two triangular arrows. It turns mouse drags, track clicks and ScrollBy amounts into a new Value,
 * which goes back to the owner through AutoScrollPosition, paired with the opposite bar's value so
 * the other axis keeps its position. The two classes mirror each other: the horizontal one works
 * on X and Width, the vertical one on Y and Height.
 */
namespace Common.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Horizontal bar: its length runs along Width, its thickness is Height, and each end arrow is
    /// as wide as the system's horizontal scroll-bar arrow.
    /// </summary>
    public class HCustomScrollBar : CustomScrollBar
    {
        public override int ArrowSize {
            get { return SystemInformation.HorizontalScrollBarArrowWidth; }
        }

        public override int ScrollBarLength {
            get { return Width; }
        }

        public override int ScrollBarSize {
            get { return Height; }
        }

        public HCustomScrollBar(ScrollableControl owner) : base(owner)
        {
            n.bh.vp();
        }

        /// <summary>
        /// Copies the owner's horizontal scroll settings; when there is no owner nothing changes.
        /// </summary>
        protected override void FillValuesFromOwner()
        {
            if (Owner == null)
                return;
            // Compared before _val is overwritten, so ValueChanged is raised only when the owner's
            // value actually moved, not on every sync.
            var doRefresh = _val != Owner.HorizontalScroll.Value;
            _val = Owner.HorizontalScroll.Value;
            _minVal = Owner.HorizontalScroll.Minimum;
            // The thumb spans LargeChange, so the highest reachable value is Maximum - LargeChange + 1.
            _maxVal = Owner.HorizontalScroll.Maximum - Owner.HorizontalScroll.LargeChange + 1;
            _smallChange = Owner.HorizontalScroll.SmallChange;
            _largeChange = Owner.HorizontalScroll.LargeChange;
            if (doRefresh)
                OnValueChanged(new EventArgs());
        }

        /// <summary>
        /// Centers the thumb across the bar, leaving BorderSize on each side, while loc and
        /// thumbSize give its position and length along the bar. With Height 17 and BorderSize 2 it
        /// starts at y = 8 - 6 = 2 and is 13 tall.
        /// </summary>
        protected override Rectangle CreateRect(int loc, int thumbSize)
        {
            return new Rectangle(loc, Height / 2 - (Height - BorderSize * 2) / 2, thumbSize, Height - BorderSize * 2);
        }

        protected override void PaintScroll(Graphics g)
        {
            // Draws three vertical dashes around the thumb's horizontal center, each StrokeSize
            // wide, StrokeLengthRatio of the thumb's height tall and StrokeSpacing apart. The
            // middle dash starts at the center, with one more to its left and one to its right.
            var thumbCenterX = ThumbRect.X + ThumbRect.Width / 2f;
            var dashesLength = ThumbRect.Height * StrokeLengthRatio;
            // The gradient runs downward from y = 0 over dashesLength pixels in bar coordinates,
            // not from the top of the dashes.
            using (var dashesBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, (int)dashesLength), DashesStartColor, DashesEndColor)) {
                var dashY = ThumbRect.Y + ThumbRect.Height / 2f - dashesLength / 2f;
                g.FillRectangle(dashesBrush, new RectangleF(thumbCenterX - StrokeSize - StrokeSpacing, dashY, StrokeSize, dashesLength));
                g.FillRectangle(dashesBrush, new RectangleF(thumbCenterX, dashY, StrokeSize, dashesLength));
                g.FillRectangle(dashesBrush, new RectangleF(thumbCenterX + StrokeSize + StrokeSpacing, dashY, StrokeSize, dashesLength));
                // Anti-aliasing applies to the arrow triangles drawn after it, and it stays set on
                // g after this method returns.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                DrawArrowLeft(g, (RectangleF)new Rectangle(0, 0, SystemInformation.HorizontalScrollBarArrowWidth, Height));
                DrawArrowRight(g, (RectangleF)new Rectangle(Width - SystemInformation.HorizontalScrollBarArrowWidth, 0, SystemInformation.HorizontalScrollBarArrowWidth, Height));
            }
        }

        /// <summary>
        /// Fills a left-pointing triangle whose tip sits at 30% of the rect's width and whose base
        /// spans 30%–70% of its height at 70% width. Index 1 from CheckForArrowHover selects the
        /// hover color.
        /// </summary>
        protected void DrawArrowLeft(Graphics g, RectangleF rect)
        {
            SolidBrush arrowBrush = null;
            if (HoveredArrowIndex == 1) {
                arrowBrush = new SolidBrush(ArrowMouseOverColor);
            }
            else {
                arrowBrush = new SolidBrush(ArrowMouseIdleColor);
            }

            using (arrowBrush) {
                g.FillPolygon(arrowBrush, new[] {
                    new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.5f),
                    new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.3f),
                    new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.7f)
                });
            }
        }

        /// <summary>
        /// Mirror of DrawArrowLeft with the tip at 70% of the width; index 2, the right arrow,
        /// selects the hover color.
        /// </summary>
        protected void DrawArrowRight(Graphics g, RectangleF rect)
        {
            SolidBrush arrowBrush = null;
            if (HoveredArrowIndex == 2) {
                arrowBrush = new SolidBrush(ArrowMouseOverColor);
            }
            else {
                arrowBrush = new SolidBrush(ArrowMouseIdleColor);
            }

            using (arrowBrush) {
                g.FillPolygon(arrowBrush, new[] {
                    new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.3f),
                    new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.7f),
                    new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.5f)
                });
            }
        }
        /// <summary>
        /// AutoScrollPosition takes both coordinates at once, so the vertical position is taken
        /// from OppositeScroll to keep it where it is. With no opposite bar it is set to 0.
        /// </summary>
        protected override void SetValueToOwner(int value)
        {
            if (Owner == null)
                return;
            var otherValue = 0;
            if (OppositeScroll != null)
                otherValue = OppositeScroll.Value;
            Owner.AutoScrollPosition = new Point(value, otherValue);
        }
        /// <summary>
        /// Marks which end strip the mouse is over: 1 for the left arrow, 2 for the right, -1 for
        /// neither. The paint methods read this to choose each arrow's color.
        /// </summary>
        protected override void CheckForArrowHover(MouseEventArgs e)
        {
            Rectangle rectArrowLeft = new Rectangle(0, 0, SystemInformation.HorizontalScrollBarArrowWidth, Height);
            Rectangle rectArrowRight = new Rectangle(Width - SystemInformation.HorizontalScrollBarArrowWidth, 0, SystemInformation.HorizontalScrollBarArrowWidth, Height);
            if (rectArrowLeft.Contains(e.Location)) {
                HoveredArrowIndex = 1;
            }
            else if (rectArrowRight.Contains(e.Location)) {
                HoveredArrowIndex = 2;
            }
            else {
                HoveredArrowIndex = -1;
            }
        }

        /// <summary>
        /// Reads the current cursor position converted into client coordinates rather than
        /// e.Location, then repaints at once so the thumb follows the drag.
        /// </summary>
        protected override void ThumbDragged(MouseEventArgs e)
        {
            var currLoc = PointToClient(Control.MousePosition);
            var newValue = convertDraggedLocationIntoScrollValue(currLoc);
            Value = (int)newValue;
            Refresh();
        }

        /// <summary>
        /// Moves the thumb by the mouse movement since the last call: _downLoc advances to the
        /// current point on each call and _thumbDownX accumulates the deltas unclamped. Both must
        /// hold the press point and the thumb's start when a drag begins. Only a copy is clamped,
        /// so after dragging past an end the thumb moves again only once the cursor comes back.
        /// </summary>
        private float convertDraggedLocationIntoScrollValue(Point currLoc)
        {
            var diffX = currLoc.X - _downLoc.X;
            _downLoc = currLoc;
            _thumbDownX += diffX;
            var ensuredLocalThumbDownX = _thumbDownX;
            if (ensuredLocalThumbDownX + ThumbRect.Width > Width - ArrowSize) {
                ensuredLocalThumbDownX = Width - ThumbRect.Width;
            }
            else if (ensuredLocalThumbDownX < ArrowSize) {
                ensuredLocalThumbDownX = ArrowSize;
            }
            // Maps the thumb's offset past the left arrow, as a fraction of TrackLength, linearly
            // onto the range _minVal to _maxVal.
            var newV = _minVal + (ensuredLocalThumbDownX - ArrowSize) / TrackLength * (_maxVal - _minVal);
            return newV;
        }

        /// <summary>
        /// A click on the track moves toward the click point by at most LargeChange. With _val 40
        /// and LargeChange 10, a click that maps to 75 gives 50 and one that maps to 5 gives 30.
        /// </summary>
        protected override void ProcessTrackClick(MouseEventArgs e)
        {
            var currLoc = e.Location;
            var newValue = convertClickLocationIntoScrollValue(currLoc);
            if (newValue < _val - LargeChange) {
                newValue = _val - LargeChange;
            }
            else if (_val + LargeChange < newValue) {
                newValue = _val + LargeChange;
            }

            Value = (int)newValue;
        }

        /// <summary>
        /// Treats the click as the center of a thumb placed there, keeps that thumb between the two
        /// arrows, and maps its left edge onto the value range the same way a drag does.
        /// </summary>
        private float convertClickLocationIntoScrollValue(Point currLoc)
        {
            var localArrowSize = this.ArrowSize;
            var thumbDownX = currLoc.X - this.ThumbRect.Width / 2;
            if (thumbDownX + this.ThumbRect.Width > this.Width - localArrowSize)
                thumbDownX = this.Width - localArrowSize - this.ThumbRect.Width;
            else if (thumbDownX < localArrowSize)
                thumbDownX = localArrowSize;
            var value = this._minVal + (thumbDownX - localArrowSize) / this.TrackLength * (this._maxVal - this._minVal);
            return value;
        }
        /// <summary>
        /// Converts a pixel amount into value units. The content width is taken as the farthest
        /// right edge among the owner's child controls, and the amount's share of it is scaled to
        /// MaxValue - MinValue. With children reaching x = 1000, a range of 500 and an amount of
        /// 100, the ratio is 0.1 and Value grows by 50; a negative amount scrolls back.
        /// </summary>
        public override void ScrollBy(int amount)
        {
            if (Owner == null)
                return;
            var w = 0;
            foreach (Control control in Owner.Controls) {
                w = Math.Max(control.Location.X + control.Width, w);
            }
            var ratio = amount / (float)w;
            var changeBy = (int)((MaxValue - MinValue) * ratio);
            Value += changeBy;
        }

    }

    /// <summary>
    /// Vertical bar: the same scheme, with length along Height, thickness Width and the system's
    /// vertical arrow height at each end.
    /// </summary>
    public class VCustomScrollBar : CustomScrollBar
    {
        public override int ArrowSize {
            get { return SystemInformation.VerticalScrollBarArrowHeight; }
        }

        public override int ScrollBarLength {
            get { return Height; }
        }

        public override int ScrollBarSize {
            get { return Width; }
        }

        public VCustomScrollBar(ScrollableControl owner) : base(owner)
        {
            n.bh.vp();
        }

        protected override void FillValuesFromOwner()
        {
            if (Owner == null)
                return;
            // As in the horizontal bar, this is checked before overwriting so ValueChanged fires
            // only on a real change.
            var doRefresh = _val != Owner.VerticalScroll.Value;
            _val = Owner.VerticalScroll.Value;
            _minVal = Owner.VerticalScroll.Minimum;
            // With Maximum 100 and LargeChange 10, the highest value is 91.
            _maxVal = Owner.VerticalScroll.Maximum - Owner.VerticalScroll.LargeChange + 1;
            _smallChange = Owner.VerticalScroll.SmallChange;
            _largeChange = Owner.VerticalScroll.LargeChange;
            if (doRefresh)
                OnValueChanged(new EventArgs());
        }

        /// <summary>
        /// Centers the thumb across the bar's width with BorderSize on each side; loc and thumbSize
        /// give its top and height.
        /// </summary>
        protected override Rectangle CreateRect(int loc, int thumbSize)
        {
            return new Rectangle(Width / 2 - (Width - BorderSize * 2) / 2, loc, Width - BorderSize * 2, thumbSize);
        }

        protected override void PaintScroll(Graphics g)
        {
            // Draws three horizontal dashes stacked around the thumb's vertical center, each
            // StrokeSize tall and StrokeLengthRatio of the thumb's width long, with the gradient
            // running left to right from x = 0.
            var thumbCenterY = ThumbRect.Y + ThumbRect.Height / 2f;
            var dashesLength = ThumbRect.Width * StrokeLengthRatio;
            using (var dashesBrush = new LinearGradientBrush(new Point(0, 0), new Point((int)dashesLength, 0), DashesStartColor, DashesEndColor)) {
                g.FillRectangle(dashesBrush, new RectangleF(ThumbRect.X + ThumbRect.Width / 2f - dashesLength / 2f, thumbCenterY - StrokeSize - StrokeSpacing, dashesLength, StrokeSize));
                g.FillRectangle(dashesBrush, new RectangleF(ThumbRect.X + ThumbRect.Width / 2f - dashesLength / 2f, thumbCenterY, dashesLength, StrokeSize));
                g.FillRectangle(dashesBrush, new RectangleF(ThumbRect.X + ThumbRect.Width / 2f - dashesLength / 2f, thumbCenterY + StrokeSize + StrokeSpacing, dashesLength, StrokeSize));
                // The previous smoothing mode is restored in finally, so later painting on the
                // same Graphics keeps its mode even if drawing an arrow throws.
                var save = g.SmoothingMode;
                try {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    DrawArrowUp(g, (RectangleF)new Rectangle(0, 0, Width, SystemInformation.VerticalScrollBarArrowHeight));
                    DrawArrowDown(g, (RectangleF)new Rectangle(0, Height - SystemInformation.VerticalScrollBarArrowHeight, Width, SystemInformation.VerticalScrollBarArrowHeight));
                }
                finally {
                    g.SmoothingMode = save;
                }
            }
        }

        /// <summary>
        /// Fills an upward triangle centered horizontally, with its base at 70% of the rect's
        /// height and its tip at 40%. Index 1, the top arrow, picks the hover color.
        /// </summary>
        protected void DrawArrowUp(Graphics g, RectangleF rect)
        {
            SolidBrush arrowBrush = null;
            if (HoveredArrowIndex == 1) {
                arrowBrush = new SolidBrush(ArrowMouseOverColor);
            }
            else {
                arrowBrush = new SolidBrush(ArrowMouseIdleColor);
            }

            using (arrowBrush) {
                g.FillPolygon(arrowBrush, new[]
                {
                    new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.7f),
                    new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.7f),
                    new PointF(rect.X + rect.Width * 0.5f, rect.Y + rect.Height * 0.4f)
                });
            }
        }

        /// <summary>
        /// Downward triangle with its base at 30% of the height and its tip at 60%; index 2, the
        /// bottom arrow, picks the hover color.
        /// </summary>
        protected void DrawArrowDown(Graphics g, RectangleF rect)
        {
            SolidBrush arrowBrush = null;
            if (HoveredArrowIndex == 2) {
                arrowBrush = new SolidBrush(ArrowMouseOverColor);
            }
            else {
                arrowBrush = new SolidBrush(ArrowMouseIdleColor);
            }

            using (arrowBrush) {
                g.FillPolygon(arrowBrush, new[]
                {
                    new PointF(rect.X + rect.Width * 0.3f, rect.Y + rect.Height * 0.3f),
                    new PointF(rect.X + rect.Width * 0.7f, rect.Y + rect.Height * 0.3f),
                    new PointF(rect.X + rect.Width * 0.5f, rect.Y + rect.Height * 0.6f)
                });
            }
        }

        /// <summary>
        /// Keeps the horizontal position from OppositeScroll, or 0 without one, because
        /// AutoScrollPosition sets both axes together.
        /// </summary>
        protected override void SetValueToOwner(int value)
        {
            if (Owner == null)
                return;
            int otherValue = 0;
            if (OppositeScroll != null)
                otherValue = OppositeScroll.Value;
            Owner.AutoScrollPosition = new Point(otherValue, value);
        }

        /// <summary>
        /// Despite their names, rectArrowLeft is the top arrow strip and rectArrowRight the bottom
        /// one. The indices 1, 2 and -1 match what DrawArrowUp and DrawArrowDown test.
        /// </summary>
        protected override void CheckForArrowHover(MouseEventArgs e)
        {
            Rectangle rectArrowLeft = new Rectangle(0, 0, Width, SystemInformation.VerticalScrollBarArrowHeight);
            Rectangle rectArrowRight = new Rectangle(0, Height - SystemInformation.VerticalScrollBarArrowHeight, Width, SystemInformation.VerticalScrollBarArrowHeight);
            if (rectArrowLeft.Contains(e.Location)) {
                HoveredArrowIndex = 1;
            }
            else if (rectArrowRight.Contains(e.Location)) {
                HoveredArrowIndex = 2;
            }
            else {
                HoveredArrowIndex = -1;
            }
        }

        /// <summary>
        /// Uses e.Location directly and returns early when the truncated value is unchanged, which
        /// skips both the assignment and the repaint for moves within one value step.
        /// </summary>
        protected override void ThumbDragged(MouseEventArgs e)
        {
            Point currLoc = e.Location;
            var newValue = this.convertDraggedLocationIntoScrollValue(currLoc);
            if ((int)newValue == Value)
                return;
            Value = (int)newValue;
            Refresh();
        }

        /// <summary>
        /// Accumulates vertical mouse deltas into _thumbDownY and clamps only a copy, as the
        /// horizontal version does with X.
        /// </summary>
        private float convertDraggedLocationIntoScrollValue(Point currLoc)
        {
            var diffY = currLoc.Y - this._downLoc.Y;
            this._downLoc = currLoc;
            this._thumbDownY += diffY;
            var ensuredLocalThumbDownY = this._thumbDownY;
            if (ensuredLocalThumbDownY + this.ThumbRect.Height > this.Height - this.ArrowSize)
                ensuredLocalThumbDownY = this.Height - this.ThumbRect.Height;
            else if (ensuredLocalThumbDownY < this.ArrowSize)
                ensuredLocalThumbDownY = this.ArrowSize;
            // Scales over _maxVal + _largeChange - _minVal, the owner's full range, then caps the
            // result at _maxVal, and the float casts keep the division fractional. With ArrowSize
            // 17, thumb top 67, TrackLength 200, _minVal 0, _maxVal 91 and _largeChange 10, this
            // gives 50 / 200 × 101 = 25.25.
            var newV = (float)(_minVal + (ensuredLocalThumbDownY - (float)ArrowSize) / this.TrackLength * (_maxVal + (float)_largeChange - this._minVal));
            if (newV > _maxVal)
                newV = _maxVal;
            return newV;
        }

        /// <summary>
        /// Steps one LargeChange toward the click, ignoring how far away it is. The offset from the
        /// thumb's top is reduced to its sign, so a click above steps back and one below steps
        /// forward, and the result is clamped to _minVal through _maxVal. With _val 85,
        /// _largeChange 10 and _maxVal 91, a click below gives 95, clamped to 91.
        /// </summary>
        protected override void ProcessTrackClick(MouseEventArgs e)
        {
            _downLoc = Point.Empty;
            var diffX = e.Location.Y - _thumbRect.Y;
            diffX /= Math.Abs(diffX);
            var val = _val + _largeChange * diffX;
            if (val > _maxVal)
                val = _maxVal;
            if (val < _minVal)
                val = _minVal;
            Value = val;
        }

        /// <summary>
        /// Same mapping as the horizontal click conversion but on Y and Height, whereas
        /// ProcessTrackClick here steps by LargeChange instead.
        /// </summary>
        private float convertClickLocationIntoScrollValue(Point currLoc)
        {
            var localArrowSize = this.ArrowSize;
            var thumbDownY = currLoc.Y - this.ThumbRect.Height / 2;
            if (thumbDownY + this.ThumbRect.Height > this.Height - localArrowSize)
                thumbDownY = this.Height - localArrowSize - this.ThumbRect.Height;
            else if (thumbDownY < localArrowSize)
                thumbDownY = localArrowSize;
            float value = this._minVal + (thumbDownY - localArrowSize) / this.TrackLength * (this._maxVal - this._minVal);
            return value;
        }
        /// <summary>
        /// Works like the horizontal ScrollBy, taking the lowest bottom edge among the owner's
        /// children as the content height.
        /// </summary>
        public override void ScrollBy(int amount)
        {
            if (Owner == null)
                return;
            var h = 0;
            foreach (Control control in Owner.Controls) {
                h = Math.Max(h, control.Location.Y + control.Height);
            }
            var ratio = amount / (float)h;
            var changeBy = (int)((MaxValue - MinValue) * ratio);
            Value += changeBy;
        }
    }
}
