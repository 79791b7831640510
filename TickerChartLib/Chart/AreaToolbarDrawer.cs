using System.Collections.Generic;
using System.Drawing;

namespace TickerChartLib
{
    public enum ToolbarDrawerItemType
    {
        None,
        More,
        Options,
        MoveUp,
        MoveDown,
        MaximizeArea,
        RestoreArea,
        Close
    }

    /// <summary>
    /// The small toolbar drawn at the top right of an area's canvas: more, options, move up, move
    /// down, maximize (restore when maximized) and close. The item under the mouse is the focused
    /// one, and a click acts on it. Item positions are kept with x counted from the canvas's left,
    /// as the callers pass the mouse point less the widths of the left Y axes.
    /// </summary>
    public class AreaToolbarDrawer
    {
        private const int ItemSize = 16;
        private const int ItemGap = 2;

        public FormulaArea Area;
        public bool Visible = true;
        public bool IsMaximized;
        public bool IsCloseDisabled;
        public bool IsAllowedToMoveUp = true;
        public bool IsAllowedToMoveDown = true;

        private readonly Dictionary<ToolbarDrawerItemType, Rectangle> _itemRects = new Dictionary<ToolbarDrawerItemType, Rectangle>();
        private ToolbarDrawerItemType _focusedItem = ToolbarDrawerItemType.None;

        public AreaToolbarDrawer(FormulaArea area)
        {
            Area = area;
        }

        /// <summary>The rectangle of the whole area, redrawn when the focused item changes.</summary>
        public Rectangle AreaRect
        {
            get { return Area.Rect; }
        }

        private IEnumerable<ToolbarDrawerItemType> Items()
        {
            yield return ToolbarDrawerItemType.More;
            yield return ToolbarDrawerItemType.Options;
            yield return ToolbarDrawerItemType.MoveUp;
            yield return ToolbarDrawerItemType.MoveDown;
            yield return IsMaximized ? ToolbarDrawerItemType.RestoreArea : ToolbarDrawerItemType.MaximizeArea;
            yield return ToolbarDrawerItemType.Close;
        }

        private bool IsEnabled(ToolbarDrawerItemType item)
        {
            switch (item)
            {
                case ToolbarDrawerItemType.Close:
                    return !IsCloseDisabled;
                case ToolbarDrawerItemType.MoveUp:
                    return IsAllowedToMoveUp;
                case ToolbarDrawerItemType.MoveDown:
                    return IsAllowedToMoveDown;
                default:
                    return true;
            }
        }

        /// <summary>Lays the items out from the canvas's top right corner leftwards.</summary>
        private void Layout()
        {
            _itemRects.Clear();
            Rectangle canvas = Area.Canvas.Rect;
            int right = canvas.Width - ItemGap;
            List<ToolbarDrawerItemType> items = new List<ToolbarDrawerItemType>(Items());
            for (int i = items.Count - 1; i >= 0; i--)
            {
                right -= ItemSize;
                _itemRects[items[i]] = new Rectangle(right, canvas.Top + ItemGap, ItemSize, ItemSize);
                right -= ItemGap;
            }
        }

        private Rectangle Bounds()
        {
            Layout();
            Rectangle bounds = Rectangle.Empty;
            foreach (Rectangle rect in _itemRects.Values)
                bounds = bounds.IsEmpty ? rect : Rectangle.Union(bounds, rect);
            return bounds;
        }

        /// <summary>
        /// Focuses the enabled item at the point (x counted from the canvas's left); while bars are
        /// being replayed no item takes the focus. Returns whether the focus changed or an item is
        /// under the point.
        /// </summary>
        public bool SetFocusedAtLocation(Point location, bool inReplayingMode, bool isCurrentlyReplayingBars)
        {
            ToolbarDrawerItemType focused = ToolbarDrawerItemType.None;
            if (Visible && !isCurrentlyReplayingBars)
            {
                Layout();
                foreach (KeyValuePair<ToolbarDrawerItemType, Rectangle> item in _itemRects)
                    if (item.Value.Contains(location) && IsEnabled(item.Key))
                        focused = item.Key;
            }
            bool changed = focused != _focusedItem;
            _focusedItem = focused;
            return changed || focused != ToolbarDrawerItemType.None;
        }

        public void ResetItemsFocusedState()
        {
            _focusedItem = ToolbarDrawerItemType.None;
        }

        /// <summary>The item clicked: the one focused under the mouse, or None.</summary>
        public ToolbarDrawerItemType GetClickedButton()
        {
            return Visible ? _focusedItem : ToolbarDrawerItemType.None;
        }

        /// <summary>Whether the point (in the chart's coordinates) is on the toolbar.</summary>
        public bool ContainsPoint(Point location)
        {
            if (!Visible)
                return false;
            Rectangle bounds = Bounds();
            bounds.Offset(Area.Canvas.Rect.Left, 0);
            return bounds.Contains(location);
        }

        public void Render(Graphics g)
        {
            if (!Visible)
                return;
            Layout();
            foreach (KeyValuePair<ToolbarDrawerItemType, Rectangle> item in _itemRects)
            {
                Rectangle rect = item.Value;
                rect.Offset(Area.Canvas.Rect.Left, 0);
                Color color = !IsEnabled(item.Key) ? Color.LightGray : item.Key == _focusedItem ? Color.RoyalBlue : Color.Gray;
                using (Pen pen = new Pen(color, 1.5f))
                {
                    if (item.Key == _focusedItem)
                        g.DrawRectangle(pen, rect);
                    DrawGlyph(g, pen, item.Key, Rectangle.Inflate(rect, -4, -4));
                }
            }
        }

        private static void DrawGlyph(Graphics g, Pen pen, ToolbarDrawerItemType item, Rectangle r)
        {
            int midX = r.Left + r.Width / 2, midY = r.Top + r.Height / 2;
            switch (item)
            {
                case ToolbarDrawerItemType.More:
                    for (int x = r.Left; x <= r.Right; x += r.Width / 2)
                        g.DrawRectangle(pen, x, midY, 1, 1);
                    break;
                case ToolbarDrawerItemType.Options:
                    for (int y = r.Top; y <= r.Bottom; y += r.Height / 2)
                        g.DrawLine(pen, r.Left, y, r.Right, y);
                    break;
                case ToolbarDrawerItemType.MoveUp:
                    g.DrawLines(pen, new[] { new Point(r.Left, r.Bottom), new Point(midX, r.Top), new Point(r.Right, r.Bottom) });
                    break;
                case ToolbarDrawerItemType.MoveDown:
                    g.DrawLines(pen, new[] { new Point(r.Left, r.Top), new Point(midX, r.Bottom), new Point(r.Right, r.Top) });
                    break;
                case ToolbarDrawerItemType.MaximizeArea:
                    g.DrawRectangle(pen, r);
                    break;
                case ToolbarDrawerItemType.RestoreArea:
                    g.DrawRectangle(pen, r.Left, r.Top + 3, r.Width - 3, r.Height - 3);
                    g.DrawLines(pen, new[] { new Point(r.Left + 3, r.Top + 3), new Point(r.Left + 3, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom - 3), new Point(r.Right - 3, r.Bottom - 3) });
                    break;
                case ToolbarDrawerItemType.Close:
                    g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                    break;
            }
        }
    }
}
