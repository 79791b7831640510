// A small working replacement for the outside grid control library EvteRio.Windows.iGridLib, which no
// package registry serves: its stand-alone scroll bars (iGVScrollBar, iGHScrollBar), which the chart
// control in part 002 derives from and paints itself through IiGControlPaint. Written from those callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib.ControlPaint;

namespace EvteRio.Windows.iGridLib.ControlPaint
{
    [Flags]
    public enum iGControlPaintFunctions { None = 0, ScrollBar = 1, ScrollBarCustomButton = 2 }

    public enum iGScrollBarPart { ButtonUp, ButtonDown, ButtonLeft, ButtonRight, ThumbVert, ThumbHorz, TrackVert, TrackHorz }

    public enum iGHeaderPart { Normal, Pressed }

    public enum iGSizeBoxAlign { Right, Left }

    /// <summary>A painter that draws the parts of the grid's controls in place of the built-in drawing.</summary>
    public interface IiGControlPaint
    {
        void DrawScrollBar(Graphics g, int x, int y, int width, int height, iGScrollBarPart scrollPart, iGControlState controlState);

        iGControlPaintFunctions SupportedFunctions { get; }
    }
}

namespace EvteRio.Windows.iGridLib
{
    public partial struct iGIndent
    {
        public static readonly iGIndent NotSet = new iGIndent(-1, -1, -1, -1);
    }

    /// <summary>
    /// A scroll bar drawn by the grid library: two arrow buttons, a track and a thumb, each drawn by
    /// CustomControlPaint when it paints scroll bars, else in the system style. Clicking an arrow steps
    /// by SmallChange, clicking the track pages by LargeChange, dragging the thumb scrolls.
    /// </summary>
    public abstract class iGScrollBarControl : Control
    {
        readonly bool vertical;
        int value;
        int minimum;
        int maximum = 100;
        int largeChange = 10;
        int smallChange = 1;
        iGScrollBarPart? hotPart;
        int dragOffset = -1;

        public iGControlPaintAppearance Appearance;
        public IiGControlPaint CustomControlPaint;

        public event EventHandler ValueChanged;

        protected iGScrollBarControl(bool vertical)
        {
            this.vertical = vertical;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            Size = vertical ? new Size(SystemInformation.VerticalScrollBarWidth, 80) : new Size(80, SystemInformation.HorizontalScrollBarHeight);
        }

        public int Minimum
        {
            get { return minimum; }
            set { SetScrollValues(this.value, maximum, value, largeChange, smallChange); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { SetScrollValues(this.value, value, minimum, largeChange, smallChange); }
        }

        public int LargeChange
        {
            get { return largeChange; }
            set { SetScrollValues(this.value, maximum, minimum, value, smallChange); }
        }

        public int SmallChange
        {
            get { return smallChange; }
            set { SetScrollValues(this.value, maximum, minimum, largeChange, value); }
        }

        /// <summary>The value, kept from Minimum up to the last page: Maximum - LargeChange + 1.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                int clamped = Math.Max(minimum, Math.Min(LastValue, value));
                if (clamped == this.value) return;
                this.value = clamped;
                Invalidate();
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        int LastValue { get { return Math.Max(minimum, maximum - largeChange + 1); } }

        public void SetScrollValues(int value, int maximum, int minimum, int largeChange, int smallChange)
        {
            this.minimum = minimum;
            this.maximum = Math.Max(minimum, maximum);
            this.largeChange = Math.Max(1, largeChange);
            this.smallChange = Math.Max(1, smallChange);
            // Set as it is given, without ValueChanged: its callers (the chart's zoom) keep the value
            // they set as the one a later change is measured from.
            this.value = Math.Max(minimum, Math.Min(LastValue, value));
            Invalidate();
        }

        int ButtonLength { get { return vertical ? Math.Min(Width, Height / 2) : Math.Min(Height, Width / 2); } }

        int Length { get { return vertical ? Height : Width; } }

        Rectangle PartBounds(int start, int length)
        {
            return vertical ? new Rectangle(0, start, Width, length) : new Rectangle(start, 0, length, Height);
        }

        /// <summary>Start and length of the thumb along the track, in pixels.</summary>
        void GetThumb(out int start, out int length)
        {
            int track = Length - 2 * ButtonLength;
            int range = maximum - minimum + 1;
            length = range <= 0 ? track : Math.Max(Math.Min(track, 8), (int)((long)track * Math.Min(largeChange, range) / range));
            int travel = LastValue - minimum;
            start = ButtonLength + (travel <= 0 ? 0 : (int)((long)(track - length) * (value - minimum) / travel));
        }

        iGScrollBarPart? PartAt(Point point)
        {
            int position = vertical ? point.Y : point.X;
            if (position < 0 || position >= Length) return null;
            if (position < ButtonLength) return vertical ? iGScrollBarPart.ButtonUp : iGScrollBarPart.ButtonLeft;
            if (position >= Length - ButtonLength) return vertical ? iGScrollBarPart.ButtonDown : iGScrollBarPart.ButtonRight;
            int start, length;
            GetThumb(out start, out length);
            if (position >= start && position < start + length) return vertical ? iGScrollBarPart.ThumbVert : iGScrollBarPart.ThumbHorz;
            return vertical ? iGScrollBarPart.TrackVert : iGScrollBarPart.TrackHorz;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int start, length;
            GetThumb(out start, out length);
            DrawPart(e.Graphics, PartBounds(ButtonLength, Length - 2 * ButtonLength), vertical ? iGScrollBarPart.TrackVert : iGScrollBarPart.TrackHorz);
            DrawPart(e.Graphics, PartBounds(0, ButtonLength), vertical ? iGScrollBarPart.ButtonUp : iGScrollBarPart.ButtonLeft);
            DrawPart(e.Graphics, PartBounds(Length - ButtonLength, ButtonLength), vertical ? iGScrollBarPart.ButtonDown : iGScrollBarPart.ButtonRight);
            if (Enabled && maximum - minimum + 1 > largeChange)
                DrawPart(e.Graphics, PartBounds(start, length), vertical ? iGScrollBarPart.ThumbVert : iGScrollBarPart.ThumbHorz);
            base.OnPaint(e);
        }

        void DrawPart(Graphics g, Rectangle bounds, iGScrollBarPart part)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            iGControlState state = !Enabled ? iGControlState.Disabled : hotPart == part ? iGControlState.MouseOver : iGControlState.Normal;
            if (CustomControlPaint != null && (CustomControlPaint.SupportedFunctions & iGControlPaintFunctions.ScrollBar) != 0)
            {
                CustomControlPaint.DrawScrollBar(g, bounds.X, bounds.Y, bounds.Width, bounds.Height, part, state);
                return;
            }
            switch (part)
            {
                case iGScrollBarPart.ButtonUp: System.Windows.Forms.ControlPaint.DrawScrollButton(g, bounds, ScrollButton.Up, ButtonStateOf(state)); break;
                case iGScrollBarPart.ButtonDown: System.Windows.Forms.ControlPaint.DrawScrollButton(g, bounds, ScrollButton.Down, ButtonStateOf(state)); break;
                case iGScrollBarPart.ButtonLeft: System.Windows.Forms.ControlPaint.DrawScrollButton(g, bounds, ScrollButton.Left, ButtonStateOf(state)); break;
                case iGScrollBarPart.ButtonRight: System.Windows.Forms.ControlPaint.DrawScrollButton(g, bounds, ScrollButton.Right, ButtonStateOf(state)); break;
                case iGScrollBarPart.ThumbVert:
                case iGScrollBarPart.ThumbHorz: System.Windows.Forms.ControlPaint.DrawButton(g, bounds, ButtonState.Normal); break;
                default: g.FillRectangle(SystemBrushes.ControlLight, bounds); break;
            }
        }

        static ButtonState ButtonStateOf(iGControlState state)
        {
            return state == iGControlState.Disabled ? ButtonState.Inactive : state == iGControlState.Pressed ? ButtonState.Pushed : ButtonState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled) return;
            iGScrollBarPart? part = PartAt(e.Location);
            int start, length;
            GetThumb(out start, out length);
            int position = vertical ? e.Y : e.X;
            switch (part)
            {
                case iGScrollBarPart.ButtonUp:
                case iGScrollBarPart.ButtonLeft: Value -= smallChange; break;
                case iGScrollBarPart.ButtonDown:
                case iGScrollBarPart.ButtonRight: Value += smallChange; break;
                case iGScrollBarPart.ThumbVert:
                case iGScrollBarPart.ThumbHorz: dragOffset = position - start; break;
                case iGScrollBarPart.TrackVert:
                case iGScrollBarPart.TrackHorz: Value += position < start ? -largeChange : largeChange; break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragOffset >= 0)
            {
                int start, length;
                GetThumb(out start, out length);
                int travel = Length - 2 * ButtonLength - length;
                int position = (vertical ? e.Y : e.X) - dragOffset - ButtonLength;
                if (travel > 0) Value = minimum + (int)Math.Round((double)position * (LastValue - minimum) / travel);
                return;
            }
            iGScrollBarPart? part = PartAt(e.Location);
            if (part != hotPart)
            {
                hotPart = part;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotPart = null;
            Invalidate();
        }
    }

    public class iGVScrollBar : iGScrollBarControl
    {
        public iGVScrollBar() : base(true) { }
    }

    public class iGHScrollBar : iGScrollBarControl
    {
        public iGHScrollBar() : base(false) { }
    }
}
