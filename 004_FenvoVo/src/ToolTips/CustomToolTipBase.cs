/*
 * Implements a borderless form that acts as a tooltip, placed relative to a parent control and a
 * screen rectangle. ShowToolTip stores the parent and bounds, cancels any pending hide, and then
 * shows the tip either at once or after a 150 ms timer. Showing first computes Location from
 * Alignment, then calls the abstract before and after hooks around Form.Show. HideToolTip starts a
 * 150 ms hide timer unless the mouse is over the tip, and an optional 250 ms mouse tracker closes
 * the tip once the mouse leaves both the tip and the bounds. The three timers are Windows Forms
 * timers, so their ticks run on the UI thread, and the Disposed handler releases them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;
using Common;

namespace FenvoVo.ToolTips
{
    /// <summary>
    /// Subclasses supply the content hooks and ToolTipType; everything else here handles timing,
    /// placement and closing, driven through ShowToolTip and HideToolTip.
    /// </summary>
    public abstract class CustomToolTipBase : Form
    {
        #region Fields
        /// <summary>
        /// Backing delegate for ToolTipCustomLocationRequested; it is invoked only when Alignment
        /// is Custom, and the handler is then responsible for setting Location.
        /// </summary>
        private ToolTipCustomLocationEventHandler _toolTipCustomLocationHandler;
        private bool _showInstantly;
        private bool _isClosedOnlyOnMouseClick;
        private bool _isSupportMouseTracker;
        private Color _borderColor;
        private ToolTipAlignment _alignment;
        private Control _parentControl;
        /// <summary>
        /// Screen-coordinate rectangle of the item the tip belongs to; it is compared directly with
        /// Control.MousePosition, which is in screen coordinates.
        /// </summary>
        private Rectangle _abBounds;
        private Timer _mouseTracker;
        private Timer _hideTimer;
        /// <summary>
        /// Delay in milliseconds shared by the show timer and the hide timer.
        /// </summary>
        private int timerInterval;
        private Timer _showToolTipTimer;
        #endregion
        public delegate void ToolTipCustomLocationEventHandler(Control parent, Rectangle curBounds);
        public event ToolTipCustomLocationEventHandler ToolTipCustomLocationRequested
        {
            // Lock-free subscription: the combined delegate is stored only if the field still
            // holds the value it was built from, otherwise the loop retries with the newer value.
            add
            {
                var currentHandler = _toolTipCustomLocationHandler;
                ToolTipCustomLocationEventHandler prevHandler;
                do
                {
                    prevHandler = currentHandler;
                    var newHandler = (ToolTipCustomLocationEventHandler)System.Delegate.Combine(prevHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref _toolTipCustomLocationHandler, newHandler, prevHandler);
                } while (currentHandler != prevHandler);
            }
            // Same compare-exchange retry loop as add, using Delegate.Remove.
            remove
            {
                var currentHandler = _toolTipCustomLocationHandler;
                ToolTipCustomLocationEventHandler prevHandler;
                do
                {
                    prevHandler = currentHandler;
                    var newHandler = (ToolTipCustomLocationEventHandler)System.Delegate.Remove(prevHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref _toolTipCustomLocationHandler, newHandler, prevHandler);
                } while (currentHandler != prevHandler);
            }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams ret = base.CreateParams;
                int WS_EX_NOACTIVATE = 0x08000000;
                
                WS_EX_NOACTIVATE = 0;
                ret.ExStyle |= WS_EX_NOACTIVATE;
                return ret;
            }
        }
        /// <summary>
        /// Returning true lets the tip appear without taking focus from the window the user is
        /// working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
        #region Properties
        public bool ShowInstantly
        {
            get { return _showInstantly; }
            set { _showInstantly = value; }
        }
        public bool IsClosedOnlyOnMouseClick
        {
            get { return _isClosedOnlyOnMouseClick; }
            set { _isClosedOnlyOnMouseClick = value; }
        }
        /// <summary>
        /// Turning this on creates the mouse tracker on first use; turning it off does not stop an
        /// existing tracker, but it does change how HideTimer_Tick behaves.
        /// </summary>
        public bool IsSupportMouseTracker
        {
            get { return _isSupportMouseTracker; }
            set 
            { 
                _isSupportMouseTracker = value;
                if (_isSupportMouseTracker) SetMouseTrackerTimer();
            }
        }
        
        /// <summary>
        /// Write-only trigger: assigning true re-runs placement with the stored parent and bounds;
        /// assigning false does nothing.
        /// </summary>
        public bool UpdateLocation
        {
            set { if (value) SetToolTipLocation(ParentControl, AbsoluteBounds); }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }
        public ToolTipAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }
        /// <summary>
        /// Only ShowToolTip assigns this and AbsoluteBounds, so they stay null and empty until the
        /// first ShowToolTip call.
        /// </summary>
        protected Control ParentControl
        {
            get { return _parentControl; }
            private set { _parentControl = value; }
        }
        protected Rectangle AbsoluteBounds
        {
            get { return _abBounds; }
            private set { _abBounds = value; }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Creates the tracker at most once, with a 250 ms tick, and starts it right away.
        /// </summary>
        private void SetMouseTrackerTimer()
        {
            if (_mouseTracker != null) return;
            _mouseTracker = new Timer();
            _mouseTracker.Interval = 250;
            _mouseTracker.Tick += new EventHandler(MouseTrackerTimerTick);
            _mouseTracker.Enabled = true;
        }
        /// <summary>
        /// Show calls HandleToolTipBeforeShown on every show request, even when the tip is already
        /// visible, and calls HandleToolTipOnShown only right after the form actually appears.
        /// </summary>
        public abstract void HandleToolTipOnShown();
        public abstract void HandleToolTipBeforeShown();
        public abstract ToolTipType ToolTipType { get; }




        /// <summary>
        /// The form has no border, icon or taskbar entry, and StartPosition is Manual so that the
        /// Location set by SetToolTipLocation is respected.
        /// </summary>
        protected CustomToolTipBase()
        {
            timerInterval=150;
            ShowIcon = false;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual; 
            // Colours are read from the current theme once at construction; later theme changes do
            // not reach an existing tip.
            BorderColor = Main.CurrentTheme.MainMenu_ToolTip_BorderColor;
            BackColor = Main.CurrentTheme.MainMenu_ToolTip_BackColor;
            ForeColor = Main.CurrentTheme.MainMenu_ToolTip_ForeColor;
            Disposed += CustomToolTipBase_Disposed;
        }

        /// <summary>
        /// On each tracker tick, the tip closes once the mouse is outside both the tip and
        /// AbsoluteBounds, unless the parent has been disposed.
        /// </summary>
        private void MouseTrackerTimerTick(object sender, System.EventArgs e)
        {
            if (ParentControl != null)
            {
                if (ParentControl.IsDisposed) return;
            }
            if (IsMousePositionWithToolTipBounds() && !IsDisposed) Close();
        }
        /// <summary>
        /// Creates the timer lazily; stopping and then starting it resets the countdown, so each
        /// call pushes the hide back by another full interval.
        /// </summary>
        private void RestartHideTimer()
        {
            if (_hideTimer == null)
            {
                _hideTimer = new Timer();
                _hideTimer.Interval = timerInterval;
                _hideTimer.Tick += new EventHandler(HideTimer_Tick);
            }
            _hideTimer.Interval = timerInterval;
            _hideTimer.Stop();
            _hideTimer.Start();
        }
        private void InterruptHideTimer()
        {
            if (_hideTimer != null) _hideTimer.Stop();
        }
        /// <summary>
        /// The timer is stopped first so it fires only once per restart.
        /// </summary>
        private void HideTimer_Tick(object sender, EventArgs e)
        {
            _hideTimer.Stop();
            // With the tracker enabled, the tip stays open while the mouse is still over the tip
            // or the bounds. Without it, the tip closes unconditionally.
            if (IsSupportMouseTracker && !IsMousePositionWithToolTipBounds()) return;
            if (!IsDisposed) Close();
        }
        /// <summary>
        /// Despite the name, this returns true only when a parent is set and the mouse is outside
        /// both the tip's client area and AbsoluteBounds, which is the condition for closing.
        /// </summary>
        private bool IsMousePositionWithToolTipBounds()
        {
            if (!ClientRectangle.Contains(PointToClient(Control.MousePosition)) && ParentControl != null)
            {
                if (!AbsoluteBounds.Contains(Control.MousePosition))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same lazy creation and reset logic as RestartHideTimer; repeated ShowToolTip calls
        /// within 150 ms keep postponing the show.
        /// </summary>
        private void RestartShowingToolTipTimer()
        {
            if (_showToolTipTimer == null)
            {
                _showToolTipTimer = new Timer();
                _showToolTipTimer.Interval = timerInterval;
                _showToolTipTimer.Tick += new EventHandler(ShowToolTipTimer_Tick);
            }
            _showToolTipTimer.Interval = timerInterval;
            _showToolTipTimer.Stop();
            _showToolTipTimer.Start();
        }
        private void ShowToolTipTimer_Tick(object sender, EventArgs e)
        {
            PerformShow();
            // The timer is stopped even when PerformShow bailed out, so a skipped show is not
            // retried.
            if (_showToolTipTimer != null) _showToolTipTimer.Stop();
        }
        private void PerformShow()
        {
            if (ParentControl == null) return;
            // A parent without a handle cannot own a window, so showing is skipped.
            if (ParentControl.IsDisposed || !ParentControl.IsHandleCreated) return;
            SetToolTipLocation(ParentControl, AbsoluteBounds);
            Show(ParentControl);
        }
        /// <summary>
        /// Hides the public Form.Show so that every display passes through these hooks and guards.
        /// </summary>
        private new void Show(IWin32Window ownerForm)
        {
            if (IsDisposed) return;
            HandleToolTipBeforeShown();
            // When the tip is already visible, the before-show hook has run but the form is not
            // shown again; the caller has already repositioned it.
            if (this.Visible) return;
            if (ParentControl == null) return;
            base.Show(ownerForm);
            HandleToolTipOnShown();
            if (_showToolTipTimer != null) _showToolTipTimer.Stop();
        }

        /// <summary>
        /// This is the entry point for displaying the tip; calling it again while a hide is pending
        /// keeps the tip open and moves it.
        /// </summary>
        public void ShowToolTip(Control parent, Rectangle bounds)
        {
            // The two delayed company tooltip types get a bounds height 2 px taller, which places
            // Bottom-based positions 2 px lower.
            if (this.ToolTipType == ToolTipType.DelayedCompanyToolTip ||
                this.ToolTipType == ToolTipType.ChartDelayedCompanyToolTip)
                bounds.Height += 2;
            ParentControl = parent;
            AbsoluteBounds = bounds;
            HandleShowingToolTip();
        }
        /// <summary>
        /// The pending hide is cancelled first, so moving back onto the item keeps the tip alive. A
        /// visible tip moves at once instead of waiting for the show delay.
        /// </summary>
        private void HandleShowingToolTip()
        {
            InterruptHideTimer();
            if (Visible || ShowInstantly) PerformShow();
            else RestartShowingToolTipTimer();
        }

        /// <summary>
        /// Sets Location according to Alignment; the default case leaves the current Location
        /// unchanged.
        /// </summary>
        private void SetToolTipLocation(Control parent, Rectangle curBounds)
        {
            switch (Alignment)
            {
                default:
                    break;
                case ToolTipAlignment.CertainPoint:
                    // The requested top-left is curBounds.Location, handed to ToolTipService
                    // together with the tip size and bounds for screen fitting.
                    Location = ToolTipService.Instance.ReCalculateLocationToScreenBounds(parent, Size, curBounds.Location, curBounds);
                    break;
                case ToolTipAlignment.Left:
                    case ToolTipAlignment.Right:
                    // Left and Right are treated alike: in right-to-left mode the tip ends at the
                    // bounds' left edge, otherwise it starts at their right edge, 1 px below their
                    // top in both cases.
                    Point ContextMenuPoint = GlobalFlags.IsArabic ?
                        new Point(curBounds.Left - Width, curBounds.Top + 1) : 
                        new Point(curBounds.Right, curBounds.Top + 1);
                    Location = ToolTipService.Instance.ReCalculateLocationToScreenBounds(parent, Size, ContextMenuPoint, curBounds);
                    break;
                case ToolTipAlignment.TopCenterParent:
                case ToolTipAlignment.BottomCenterParent:

                case ToolTipAlignment.ParentTop_ParentLeft:
                case ToolTipAlignment.ParentTop_ParentRight:
                case ToolTipAlignment.ParentBottom_ParentLeft:
                case ToolTipAlignment.ParentBottom_ParentRight:

                case ToolTipAlignment.ParentTop_EndsWithParentLeft:
                case ToolTipAlignment.ParentTop_EndsWithParentRight:
                case ToolTipAlignment.ParentBottom_EndsWithParentLeft:
                case ToolTipAlignment.ParentBottom_EndsWithParentRight:
                    Location = GetToolTipParentTopBottomApproriateLocation(curBounds);
                    break;
                case ToolTipAlignment.BehindParent:
                    Location = GetToolTipBehindParentLocation();
                    break;
                case ToolTipAlignment.CenterParent:
                    // Centres on the working area of the parent's screen, not on the parent. For
                    // example, a 0,0,1920,1040 area and a 300x100 tip give (810, 470).
                    Rectangle screenBounds = Screen.FromControl(parent).WorkingArea;
                    Location = new Point(screenBounds.X + (screenBounds.Width / 2 - Width / 2),
                        screenBounds.Y + (screenBounds.Height / 2 - Height / 2));
                    break;
                // No Location is assigned here; the subscriber must position the tip using the
                // parent and bounds it receives.
                case ToolTipAlignment.Custom:
                    if (_toolTipCustomLocationHandler != null) _toolTipCustomLocationHandler(parent, curBounds);
                    break;
            }
        }
        /// <summary>
        /// Picks x from the horizontal part of the alignment and y from Top or Bottom, clamps x
        /// into the screen's working area, and flips y to the other side of the bounds when it does
        /// not fit.
        /// </summary>
        private Point GetToolTipParentTopBottomApproriateLocation(Rectangle bounds)
        {
            Rectangle screenBounds = Screen.FromControl(ParentControl).WorkingArea;
            int x = 0;
            switch (Alignment)
            {
                case ToolTipAlignment.TopCenterParent:
                case ToolTipAlignment.BottomCenterParent:
                    // Puts the tip's centre over AbsoluteBounds.X.
                    x = AbsoluteBounds.X - Width / 2;
                    break;
                case ToolTipAlignment.ParentTop_ParentLeft:
                case ToolTipAlignment.ParentTop_ParentRight:
                case ToolTipAlignment.ParentBottom_ParentLeft:
                case ToolTipAlignment.ParentBottom_ParentRight:
                    // In right-to-left mode the left and right alignments are mirrored: here the
                    // tip's right edge lines up with the bounds' right edge, otherwise left edges
                    // line up.
                    if (GlobalFlags.IsArabic)
                        x = bounds.X + bounds.Width - Width;
                    else
                        x = bounds.Left;
                    break;
                case ToolTipAlignment.ParentTop_EndsWithParentLeft:
                case ToolTipAlignment.ParentTop_EndsWithParentRight:
                case ToolTipAlignment.ParentBottom_EndsWithParentLeft:
                case ToolTipAlignment.ParentBottom_EndsWithParentRight:
                    if (GlobalFlags.IsArabic)
                        x = bounds.Left;
                    else
                        x = bounds.X + bounds.Width - Width;
                    break;
            }
            // The right edge is clamped first and the left edge second, so a tip wider than the
            // screen ends up at the left edge. Example: a 1920 px area, a 300 px tip and x=1800
            // give x=1620.
            if (x + Width > (screenBounds.X + screenBounds.Width)) x = (screenBounds.X + screenBounds.Width) - Width;
            if (x < screenBounds.X) x = screenBounds.X;
            // Bottom is the default and is kept for the Bottom alignments; the Top alignments put
            // the tip's bottom on the bounds' top.
            int y = bounds.Bottom;
            switch (Alignment)
            {
                case ToolTipAlignment.BottomCenterParent:
                case ToolTipAlignment.ParentBottom_ParentLeft:
                case ToolTipAlignment.ParentBottom_ParentRight:
                case ToolTipAlignment.ParentBottom_EndsWithParentLeft:
                case ToolTipAlignment.ParentBottom_EndsWithParentRight:
                    y = bounds.Bottom;
                    break;

                case ToolTipAlignment.TopCenterParent:
                case ToolTipAlignment.ParentTop_ParentLeft:
                case ToolTipAlignment.ParentTop_ParentRight:
                case ToolTipAlignment.ParentTop_EndsWithParentLeft:
                case ToolTipAlignment.ParentTop_EndsWithParentRight:
                    y = bounds.Top - Height;
                    break;
            }
            // A tip that would start above the screen moves below the bounds. Example: Top=50 and
            // Height=80 give y=-30, so y becomes Bottom. The bottom-overflow check runs afterwards
            // and wins if both apply.
            if (y < screenBounds.Y) y = bounds.Bottom;
            if (y + Height > screenBounds.Y + screenBounds.Height)
                y = bounds.Top - Height;
            return new Point(x, y);
        }
        /// <summary>
        /// Places the tip beside the whole parent control with a 5 px gap, on its right or, in
        /// right-to-left mode, on its left, and swaps sides when the screen edge is crossed.
        /// </summary>
        private Point GetToolTipBehindParentLocation()
        {
            Point parLocation = ParentControl.PointToScreen(Point.Empty);

            Rectangle screenBounds = Screen.FromControl(ParentControl).WorkingArea;
            int screenWidth = screenBounds.X + screenBounds.Width;
            int screenHeight = screenBounds.Y + screenBounds.Height;
            // The parent's top-left corner in screen coordinates is the anchor for this placement.
            int tipX = GlobalFlags.IsArabic? parLocation.X - Width - 5: parLocation.X + ParentControl.Width + 5;
            int tipY = parLocation.Y;
            // Jumps to the opposite side. Example: a parent at X=1700, 100 px wide, with a 300 px
            // tip on a 1920 px screen gives tipX=1805, which overflows, so tipX becomes 1395, 5 px
            // left of the parent.
            if (tipX + Width > screenWidth)
            {
                tipX = tipX - Width - ParentControl.Width - 10;
            }

            if (tipY + Height > screenHeight)
            {
                tipY = screenHeight - Height;
            }

            // This is the mirror of the right-edge swap and moves the tip to the parent's right
            // side.
            if (tipX < screenBounds.X) tipX = tipX + Width + ParentControl.Width + 10;
            if (tipY < screenBounds.Y) tipY = screenBounds.Y;

            Rectangle rec = new Rectangle(tipX, tipY, Width, Height);
            // When the swapped rectangle still does not fit, the x position is rebuilt from
            // AbsoluteBounds and then forced 5 px inside a screen edge.
            if (!((screenBounds.Contains(rec))))
            {
                Point p;
                if (GlobalFlags.IsArabic)
                {
                     p = new Point(ParentControl.PointToScreen(AbsoluteBounds.Location).X - Width, tipY);
                }
                else
                {
                    p = new Point(ParentControl.PointToScreen(AbsoluteBounds.Location).X, tipY);

                }
                rec = new Rectangle(p.X, p.Y, Width, Height);
                if (!(screenBounds.Contains(rec)))
                    return new Point(GlobalFlags.IsArabic ? 5 : screenBounds.Width - Width-5, tipY);
                else
                    return p;
            }
            else
                return new Point(tipX, tipY);
        }
        /// <summary>
        /// Does nothing while the mouse is over the tip, so the user can move into it; otherwise
        /// the tip closes one interval later unless ShowToolTip runs first.
        /// </summary>
        public void HideToolTip()
        {
            if (IsDisposed) return;
            if (ClientRectangle.Contains(PointToClient(Control.MousePosition))) return;
            RestartHideTimer();
        }
        /// <summary>
        /// Returns true when the mouse is over the tip or the item's bounds; it returns false
        /// before the handle exists, after disposal, or before any ShowToolTip call.
        /// </summary>
        public bool ToolTipContainsMouseLocation()
        {
            if (!IsHandleCreated || IsDisposed) return false;
            if (ParentControl == null) return false;
            Point local = PointToClient(Control.MousePosition);
            if (ClientRectangle.Contains(local)) return true;
            if (AbsoluteBounds.Contains(Control.MousePosition)) return true;
            if (Bounds.Contains(local)) return true;
            return false;
        }
        /// <summary>
        /// Each timer is stopped, disposed and set to null so that no tick reaches the disposed
        /// form.
        /// </summary>
        private void CustomToolTipBase_Disposed(object sender, EventArgs e)
        {
            if (_showToolTipTimer != null)
            {
                _showToolTipTimer.Stop();
                _showToolTipTimer.Dispose();
                _showToolTipTimer = null;
            }
            if (_hideTimer != null)
            {
                _hideTimer.Stop();
                _hideTimer.Dispose();
                _hideTimer = null;
            }
            if (_mouseTracker != null)
            {
                _mouseTracker.Stop();
                _mouseTracker.Dispose();
                _mouseTracker = null;
            }
        }
        #endregion
    }
}
