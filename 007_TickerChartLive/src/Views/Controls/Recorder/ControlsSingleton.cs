/*
 * Paints a row of toolbar items across the top strip of a host control and drives them from the
 * host's own mouse events. UpperControlsDrawerControl lays the items out in Draw and stores each
 * item's rectangle. MouseMove and MouseDown then hit-test against those stored rectangles, so Draw
 * must run before the mouse handling matches anything new. A click fires only after a press
 * followed by a release over the same item. The host is repainted only when a press lands on an
 * item or the hovered item changes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Common;
using FenvoVo.Menu.Toolbar;

namespace TickerChartLive.Views.Controls.Recorder
{

    /// <summary>
    /// A toolbar item the drawer paints itself instead of hosting as a child control, so it passes
    /// mouse moves and menu population through to its base class.
    /// </summary>
    public class ControlItem : FlatToolbarItem
    {
        public ControlItem()
        {
            this.minHeight = 6;
        }

        /// <summary>
        /// Called by the drawer's MouseMove only for the item under the pointer, with coordinates
        /// in host space.
        /// </summary>
        public void PostMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        public void PopulateDrawableMenu()
        {
            this.populateDrawableMenu();
        }
    }

    public class UpperControlsDrawerControl
    {
        List<ControlItem> _controls;

        private int _height;
        private bool _rightToLeft;

        private Color MouseHoverColor1, MouseHoverColor2, MouseHoverBorderColor;

        private Control _host;

        private Rectangle _clientRect;

        private ControlItem _mouseDownOn;
        private ControlItem _mouseHover;
        /// <summary>
        /// Last pointer position seen by MouseMove, used both for hover shading in Draw and for the
        /// release test in MouseUp.
        /// </summary>
        private Point _mouseLocation;

        private Color arrowColor;
        private Color _selectedBorder;
        private Color _selectedBackground;

        public List<ControlItem> Controls
        {
            get { return _controls; }
        }

        public int Height
        {
            get { return this._height; }
            set { this._height = value; }
        }

        public bool RightToLeft
        {
            get { return this._rightToLeft; }
            set { this._rightToLeft = value; }
        }

        public Rectangle ClientRect
        {
            get { return _clientRect; }
            private set { _clientRect = value; }
        }

        public UpperControlsDrawerControl(Control host)
        {
            _controls = new List<ControlItem>();

            MouseHoverColor1 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor1;
            MouseHoverColor2 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor2;
            MouseHoverBorderColor = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BorderColor;
            _selectedBorder = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBorder;
            _selectedBackground = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBackground;
            arrowColor = ObtaRia.Main.CurrentTheme.MenuSubItemArrowColor;

            _mouseLocation = Point.Empty;

            _host = host;
            host.MouseMove += new MouseEventHandler(HostOnMouseMove);
            host.MouseDown += new MouseEventHandler(HostOnMouseDown);
            host.MouseUp += new MouseEventHandler(HostOnMouseUp);
        }

        void HostOnMouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            MouseUp(mouseEventArgs);
        }

        void HostOnMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            if (MouseDown(mouseEventArgs))
            {
                _host.Refresh();
            }
        }

        /// <summary>
        /// Refreshing only when the hovered item changes avoids a repaint on every pixel of
        /// movement.
        /// </summary>
        void HostOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (MouseMove(mouseEventArgs))
            {
                _host.Refresh();
            }
        }

        /// <summary>
        /// Clears the previous press first, so a press outside every item cancels any pending
        /// click; returns true on a hit so the host repaints.
        /// </summary>
        public bool MouseDown(MouseEventArgs m)
        {
            _mouseDownOn = null;

            foreach (ControlItem controlItem in this.Controls)
            {
                Rectangle r = controlItem.ClientRect;
                if (r.Contains(m.Location))
                {
                    _mouseDownOn = controlItem;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The last item whose rectangle contains the pointer becomes the hover item; the result is
        /// true whenever that changes, including moving off all items to null.
        /// </summary>
        public bool MouseMove(MouseEventArgs e)
        {
            _mouseLocation = e.Location;

            ControlItem mouseHover = null;

            foreach (ControlItem controlItem in this.Controls)
            {
                Rectangle r = controlItem.ClientRect;
                if (r.Contains(e.Location))
                {
                    mouseHover = controlItem;
                }
            }

            bool ret = _mouseHover != mouseHover;
            _mouseHover = mouseHover;

            if (_mouseHover != null)
            {
                _mouseHover.PostMouseMove(e);
            }

            return ret;
        }

        /// <summary>
        /// Tests the position last recorded by MouseMove, not the release position, and leaves
        /// _mouseDownOn set after the click.
        /// </summary>
        public void MouseUp(EventArgs e)
        {
            if (_mouseDownOn != null)
            {
                Rectangle r = _mouseDownOn.ClientRect;
                if (r.Contains(_mouseLocation))
                {
                    _mouseDownOn.PerformClick();
                }

            }
        }

        /// <summary>
        /// Draw also performs layout: the ClientRect given to each item here is what later mouse
        /// hit tests use.
        /// </summary>
        public void Draw(Graphics g, Rectangle hostRect)
        {
            ClientRect = new Rectangle(hostRect.X, hostRect.Y, hostRect.Width, Height);

            if (_controls.Count == 0)
            {
                return;
            }

            // Items sit left to right with 5 px gaps, e.g. at host X 0 with widths 40 and 30 they
            // start at x 5 and x 50.
            Int32 controlStartingPoint = hostRect.X + 5;

            foreach (ControlItem control in this.Controls)
            {
                Size controlSize = control.CalculateSizeWithPaddingAndMargin(g);
                // Centres the item vertically in the strip, e.g. Y 0, Height 30, item height 20
                // gives y 15 - 10 = 5.
                Rectangle buttonRect = new Rectangle(controlStartingPoint, (hostRect.Y + this.Height / 2) - (controlSize.Height / 2), controlSize.Width, controlSize.Height);

                Rectangle mouseHoverRect = new Rectangle(buttonRect.Location, buttonRect.Size);
                // Shrinks the shaded area by 1 px at top and bottom so adjacent shading stays
                // inside the button rectangle.
                mouseHoverRect.Inflate(0, -1);
                bool mouseHover = buttonRect.Contains(_mouseLocation);

                // The theme colour gets alpha 200 under the pointer and 100 otherwise.
                using (SolidBrush hoveringBrush = new SolidBrush(Color.FromArgb((byte)(mouseHover ? 200 : 100), ObtaRia.Main.CurrentTheme.VideoPlayerUpperHeaderBackColor)))
                { g.FillRectangle(hoveringBrush, mouseHoverRect); }

                control.ClientRect = buttonRect;
                control.PopulateDrawableMenu();
                control.DrawMenuItem(g, buttonRect, mouseHover, this.RightToLeft, false, Color.Empty, Color.Empty, Color.Empty, Color.Empty);

                controlStartingPoint = controlStartingPoint + controlSize.Width + 5;
            }
        }
    }
}
