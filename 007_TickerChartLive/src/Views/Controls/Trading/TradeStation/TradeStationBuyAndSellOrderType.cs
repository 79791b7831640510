/*
 * A clickable text item that a host surface draws and drives. The host sets its bounds with
 * SetRect, forwards mouse moves, leaves and ups to it, and calls Draw while painting. Hover and
 * selection come from whether the pointer lies inside that rectangle. Draw uses the theme's label
 * color when the item is hovered or selected, or the disabled color otherwise, and underlines a
 * selected item. A click inside an unselected item selects it and raises OrderTypeSelected, while
 * a click outside clears the selection. Nothing here asks for a repaint, so the host decides when
 * to redraw after a state change.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class TradeStationBuyAndSellOrderType
    {
        // Fields
        private EventHandler OrderTypeSelectedEvent;
        /// <summary>
        /// Both colors are read from the current theme once, in the constructor, so an existing
        /// instance keeps the colors of the theme that was active when it was created.
        /// </summary>
        private System.Drawing.Color _hoverColor;
        private bool _isHovered;
        private bool _isSelected;
        private System.Drawing.Color _normalColor;
        /// <summary>
        /// Stays empty until SetRect is called, and an empty rectangle contains no point, so until
        /// then the item never becomes hovered or selected.
        /// </summary>
        private Rectangle _rectangle;
        private string _text;
        private TradeStationBuyAndSellUIOrderType _type;
        private bool _visible;

        // Events
        public event EventHandler OrderTypeSelected
        {
            // Combines the handler with a snapshot of the list, then publishes the result only if
            // the field still holds that snapshot. If another thread changed the field first,
            // CompareExchange returns the newer list and the loop retries with it.
            add
            {
                EventHandler eventOrderTypeSelected = this.OrderTypeSelectedEvent;
                while (true)
                {
                    EventHandler a = eventOrderTypeSelected;
                    EventHandler b = (EventHandler) Delegate.Combine(a, value);
                    eventOrderTypeSelected = Interlocked.CompareExchange<EventHandler>(ref this.OrderTypeSelectedEvent, b, a);
                    if (ReferenceEquals(eventOrderTypeSelected, a))
                    {
                        break;
                    }
                }
            }
            // Mirrors add. Removing a handler that was never subscribed gives back the same list,
            // so the loop still ends on its first pass.
            remove
            {
                EventHandler eventOrderTypeSelected = this.OrderTypeSelectedEvent;
                while (true)
                {
                    EventHandler b = eventOrderTypeSelected;
                    EventHandler c = (EventHandler) Delegate.Remove(b, value);
                    eventOrderTypeSelected = Interlocked.CompareExchange<EventHandler>(ref this.OrderTypeSelectedEvent, c, b);
                    if (ReferenceEquals(eventOrderTypeSelected, b))
                    {
                        break;
                    }
                }
            }
        }

        // Properties
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        public TradeStationBuyAndSellUIOrderType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                _visible = value;
            }
        }

        public bool IsHovered
        {
            get
            {
                return _isHovered;
            }

            set
            {
                _isHovered = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;
            }
        }

        private Rectangle GetRectangle()
        {
            return _rectangle;
        }

        private void SetRectangle(Rectangle rectangle)
        {
            _rectangle = rectangle;
        }

        /// <summary>
        /// A selected item keeps the highlight color even when the pointer is elsewhere, so the
        /// text color alone cannot tell selected from hovered; Draw's underline marks selection.
        /// </summary>
        private Color GetDesignColor()
        {
            Color result;

            if (IsSelected || IsHovered)
            {
                result = _hoverColor;
            }
            else
            {
                result = _normalColor;
            }

            return result;
        }

        // Constructors
        public TradeStationBuyAndSellOrderType()
        {
            _hoverColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _normalColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
            // A hidden item ignores mouse moves and ups and draws nothing, but OnMouseLeave still
            // clears its hover flag.
            Visible = true;
        }

        // Methods
        public void SetRect(Rectangle rectangle)
        {
            SetRectangle(rectangle);
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            // Recomputed on every move, so moving out of the rectangle while still over the host
            // clears the hover.
            this.IsHovered = GetRectangle().Contains(e.Location);
        }

        public void OnMouseLeave(EventArgs e)
        {
            IsHovered = false;
        }

        /// <summary>
        /// If the host forwards the same mouse-up to every item, a click on unselected item B
        /// selects B and raises its event, and selected item A, being outside the point, is
        /// deselected silently.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            if (GetRectangle().Contains(e.Location))
            {
                if (IsSelected)
                {
                    // Clicking the item that is already selected raises no repeat event.
                    return;
                }

                IsSelected = true;
                if (OrderTypeSelectedEvent == null)
                {
                    return;
                }

                OrderTypeSelectedEvent(this, e);
            }
            else
            {
                // Deselection raises no event.
                IsSelected = false;
            }
        }

        public void Draw(Graphics g)
        {
            if (!Visible)
            {
                return;
            }

            // Text is centered horizontally, top-aligned, kept on one line, and shortened with an
            // ellipsis when it does not fit.
            StringFormat stringFormat = global::Common.StringFormatUtil.GetStringFormat(global::Common.StringFormatUtil.StringFormatType.PathEllipsis, StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);
            SolidBrush solidBrush = new SolidBrush(GetDesignColor());
            try
            {
                global::Common.TextUtils.DrawString(g, Text, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, solidBrush, GetRectangle(), stringFormat, false);
            }
            finally
            {
                if (solidBrush != null)
                {
                    solidBrush.Dispose();
                }
            }

            if (!IsSelected)
            {
                return;
            }

            // A bar 2 px high across the full width. For a rectangle at Y 0 with height 20, it
            // covers y 17 to 19, one pixel above the bottom edge.
            RectangleF rectangle = new RectangleF(GetRectangle().X, GetRectangle().Height - 2 - 1, GetRectangle().Width, 2f);
            SolidBrush solidBrush2 = new SolidBrush(_hoverColor);
            try
            {
                g.FillRectangle(solidBrush2, rectangle);
            }
            finally
            {
                if (solidBrush2 != null)
                {
                    solidBrush2.Dispose();
                }
            }
        }
    }
}
