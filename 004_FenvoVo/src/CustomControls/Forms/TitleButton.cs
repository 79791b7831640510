using System;
using System.Drawing;
using Common;

namespace FenvoVo.CustomControls.Forms
{
    /// <summary>
    /// An image button drawn in a FlatDialog's title bar: the idle or the hover image in its
    /// rectangle, a tooltip text, and the handler run when it is clicked.
    /// </summary>
    public class TitleButton
    {
        private Image _ButtonIdleImage;
        private Image _ButtonHoverImage;
        private string _ToolTipText;
        private EventHandler _Clicked;
        private Rectangle _Rect;
        private bool _IsMouseHover;

        public TitleButton(Image idleImage, Image hoverImage, string toolTipText, EventHandler clicked)
        {
            _ButtonIdleImage = idleImage;
            _ButtonHoverImage = hoverImage;
            _ToolTipText = toolTipText;
            _Clicked = clicked;
        }

        public Image ButtonIdleImage
        {
            get { return _ButtonIdleImage; }
            set { _ButtonIdleImage = value; }
        }

        public Image ButtonHoverImage
        {
            get { return _ButtonHoverImage; }
            set { _ButtonHoverImage = value; }
        }

        public string ToolTipText
        {
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }

        public Rectangle Rect
        {
            get { return _Rect; }
            set { _Rect = value; }
        }

        public bool IsMouseHover
        {
            get { return _IsMouseHover; }
            set { _IsMouseHover = value; }
        }

        /// <summary>
        /// Places the button with its right edge at right, centred in a title bar of the given
        /// height.
        /// </summary>
        public void SetLocation(int right, int titleHeight)
        {
            Size size = _ButtonIdleImage.Size;
            _Rect = new Rectangle(right - size.Width, (titleHeight - size.Height) / 2, size.Width, size.Height);
        }

        /// <summary>
        /// In Arabic the title bar is mirrored, so the button moves to the same distance from the
        /// left edge.
        /// </summary>
        public void UpdateLayout(Rectangle titleRect)
        {
            if (GlobalFlags.IsArabic && !_Rect.IsEmpty)
                _Rect.X = titleRect.Right - (_Rect.X - titleRect.X) - _Rect.Width;
        }

        /// <summary>
        /// Takes the hover state from the mouse position; stateChanged tells whether it changed,
        /// so that the caller repaints the button.
        /// </summary>
        public void HandleMouseMove(Point mouseLocation, out bool stateChanged)
        {
            bool hover = _Rect.Contains(mouseLocation);
            stateChanged = hover != _IsMouseHover;
            _IsMouseHover = hover;
        }

        /// <summary>
        /// Runs the click handler when the click is on the button, and tells whether it was.
        /// </summary>
        public bool HandleMouseClick(Point mouseLocation)
        {
            if (!_Rect.Contains(mouseLocation))
                return false;
            if (_Clicked != null)
                _Clicked(this, EventArgs.Empty);
            return true;
        }

        public void Draw(Graphics g)
        {
            if (_Rect.IsEmpty)
                return;
            Image image = _IsMouseHover && _ButtonHoverImage != null ? _ButtonHoverImage : _ButtonIdleImage;
            g.DrawImageUnscaledAndClipped(image, _Rect);
        }
    }
}
