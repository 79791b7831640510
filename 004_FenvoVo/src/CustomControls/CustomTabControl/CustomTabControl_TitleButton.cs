/*
 * An image button drawn in a CustomTabControl title strip. It does not receive mouse events
 * itself: the tab control forwards move, leave and up events to it and calls Draw during its
 * paint. Hover changes raise InvalidateRequested so the parent repaints just the button, and they
 * show or hide the shared custom-text tooltip near the parent. A release inside the button raises
 * ButtonClicked.
 */
namespace FenvoVo.CustomControls.CustomTabControl
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Common;

    using FenvoVo.ToolTips;

    public class CustomTabControl_TitleButton
	{
        public event EventHandler ButtonClicked;
        /// <summary>
        /// The parent handles this by invalidating ButtonRectangle.
        /// </summary>
        public event EventHandler InvalidateRequested;

        #region Private members

        private Image _ButtonImage;
        private string _ToolTipText;
        private Rectangle _ButtonRectangle;
        public bool _IsHovered;
        private CustomTabControl _ParentTabControl;

        #endregion Private members

        #region Public properties

        public Image ButtonImage
        {
            get { return _ButtonImage; }
            set { _ButtonImage = value; }
        }

        public string ToolTipText
        {
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }

        public Rectangle ButtonRectangle
        {
            get
            {
                return _ButtonRectangle;
            }
            set
            {
                _ButtonRectangle = value;
            }
        }

        public bool IsHovered
        {
            get
            {
                return _IsHovered;
            }
            set
            {
                // The event is raised only on a real change, so repeated mouse moves inside the
                // button do not cause repaints.
                if (_IsHovered == value)
                    return;

                _IsHovered = value;
                if (InvalidateRequested != null)
                    InvalidateRequested(this, EventArgs.Empty);
            }
        }

        #endregion Public properties

        #region Constructor

        public CustomTabControl_TitleButton(CustomTabControl parentTabControl)
        {
            _ParentTabControl = parentTabControl;
        }

        #endregion Constructor

        #region Public methods

        public void Draw(Graphics g)
        {
            // Shown at full strength while hovered; otherwise drawn through
            // DrawingUtils.drawAlphaImage with the factor 0.7.
            float dimmerValue = 0.7f;
            if (IsHovered)
            {
                g.DrawImageUnscaledAndClipped(_ButtonImage, _ButtonRectangle);
            }
            else
            {
                DrawingUtils.drawAlphaImage(g, _ButtonImage, _ButtonRectangle, dimmerValue);
            }
        }

        public void HandleMouseLeave()
        {
            IsHovered = false;

            ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
        }

        public void HandleMouseMove(MouseEventArgs e)
        {
            // An entry sets hover and shows the tooltip; a move outside while hovered clears both.
            // After an entry in this call, the second check cannot clear it because the point is
            // inside.
            if (!IsHovered)
            {
                if (ButtonRectangle.Contains(e.Location))
                {
                    IsHovered = true;

                    CustomTextToolTip.Instance.ToolTipText = ToolTipText;
                    ToolTipService.Instance.Show(CustomTextToolTip.Instance, _ParentTabControl, GetToolTipLocation());
                }
            }
            if (IsHovered)
            {
                if (!ButtonRectangle.Contains(e.Location))
                {
                    IsHovered = false;
                    ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
                }
            }
        }

        public void HandleMouseUp(MouseEventArgs e)
        {
            // Raised by a release inside the button, with no check of where the press began.
            if (_ButtonRectangle.Contains(e.Location) && ButtonClicked != null)
                ButtonClicked(this, EventArgs.Empty);
        }

        #endregion Public methods


        private Point GetToolTipLocation()
        {
            Rectangle bounds = _ParentTabControl.Bounds;
            Point location;
            // Y puts the tooltip 5 px above the parent's Y, offset by the tooltip's height; X
            // starts at the button's left edge, which is kept in right-to-left layout.
            location = new Point(ButtonRectangle.X, bounds.Y - 5 - CustomTextToolTip.Instance.Height);
            if (_ParentTabControl.RightToLeft != RightToLeft.Yes)
            {
                // Outside right-to-left layout, the tooltip's right edge is aligned with the
                // parent's width. When the button sits at X 0, it moves a further button width
                // left. The point is then converted with the parent's PointToScreen.
                location = new Point(bounds.Width - (CustomTextToolTip.Instance.Width + (ButtonRectangle.X == 0 ? ButtonRectangle.Width : 0)), location.Y);
            }
            return _ParentTabControl.PointToScreen(location);
        }
    }
}
