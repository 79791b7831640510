/*
 * Shows an always-on-top overlay sized to the combined area of all screens, on which the user
 * picks or adjusts a capture region and which later frames that region while recording or shows a
 * counter inside it. White is both the back color and the transparency key, so any area left
 * unpainted lets the desktop show through. Each setup method picks a mode by setting the flags
 * that OnPaint and the three mouse handlers branch on: SetupRectSelector for dragging a new
 * rectangle over frozen screenshots, SetupWindowSelector for clicking a window, SetupAsPerviewOnly
 * for moving and resizing an existing rectangle, SetupAsRecordingMode for a passive frame, and
 * StartCounting for the animated counter. SelectedRect is the shared state: the mouse handlers
 * rewrite it, its setter keeps an on-screen copy offset by StartX and StartY, and DrawRegionBorder
 * both paints the frame and rebuilds the four edge resize spots that later mouse events hit-test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Recorder
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Common;
    using Common.Animation;
    using static Common.Win32Functions;

    using TickerChartLive.Views.Controls;

    using ObtaRia;

    /// <summary>
    /// border dialogue around the drawing area
    /// </summary>
    public class RegionDrawerDialog : Form, IAnimatedControl
    {
        #region fields

        /// <summary>
        /// Caption drawn under the counter number in count mode; filled from the translation
        /// service in the constructor.
        /// </summary>
        private string m_recodedIn;

        /// <summary>
        /// is in counting mode
        /// </summary>
        private bool m_IsInCountMode;

        /// <summary>
        /// screen start rectangles
        /// </summary>
        private int m_startX;

        /// <summary>
        /// Top edge of the overlay as computed by ComputeLayerSize; SelectedRect subtracts it to
        /// get the on-screen copy.
        /// </summary>
        private int m_startY;

        /// <summary>
        /// colors of the region
        /// </summary>
        private Color m_regionColor;

        /// <summary>
        /// width of the border
        /// </summary>
        private int m_regionWidth;

        /// <summary>
        /// resize spots
        /// </summary>
        private ResizeSpot[] m_resizeSpots;

        /// <summary>
        /// region clicked event
        /// </summary>
        private EventHandler m_rectClickedHandler;

        /// <summary>
        /// current counter value
        /// </summary>
        private int value;

        /// <summary>
        /// counter callback delegate
        /// </summary>
        private MethodInvoker m_counterCallBack;

        /// <summary>
        /// Counter animation created by StartCounting; stopped by EndCounting and disposed when the
        /// form is disposed.
        /// </summary>
        private AnimationObject m_animationObject;

        /// <summary>
        /// is in recording mode
        /// </summary>
        private bool m_isInRecordingMode;

        /// <summary>
        /// backup of current portions of the screens
        /// </summary>
        private Bitmap[] m_bkPortionsOfTheScreens;

        /// <summary>
        /// Set by SetupAsPerviewOnly: the existing rectangle can be moved or resized through its
        /// edge spots, but is not filled.
        /// </summary>
        private bool _previewModeOnly;

        /// <summary>
        /// is in window selection mode
        /// </summary>
        private bool m_isInWindowSelectionMode;

        /// <summary>
        /// event for custom rectangle selected
        /// </summary>
        private EventHandler m_customRectClickedHandler;

        /// <summary>
        /// region rectangle
        /// </summary>
        private Rectangle m_rectangle = Rectangle.Empty;

        /// <summary>
        /// Copy of SelectedRect shifted by StartX and StartY; read through ScreenSelectedRect.
        /// </summary>
        private Rectangle m_onScreenRectangle = Rectangle.Empty;

        /// <summary>
        /// down point
        /// </summary>
        private Point downPt = Point.Empty;

        /// <summary>
        /// index of the spot index being moved
        /// </summary>
        private int spotIndex = -1;

        /// <summary>
        /// the selected window
        /// </summary>
        private Form m_selectedWindow;

        #endregion // fields
        /// <summary>
        /// region start x point on the screen
        /// </summary>
        public int StartX
        {
            get
            {
                return m_startX;
            }
        }

        /// <summary>
        /// region start y point on the screen
        /// </summary>
        public int StartY
        {
            get
            {
                return m_startY;
            }
        }

        /// <summary>
        /// color of the border
        /// </summary>
        public Color RegionColor
        {
            get
            {
                return m_regionColor;
            }

            set
            {
                m_regionColor = value;
            }
        }

        /// <summary>
        /// width of the border
        /// </summary>
        public int RegionWidth
        {
            get
            {
                return m_regionWidth;
            }

            set
            {
                m_regionWidth = value;
            }
        }

        /// <summary>
        /// region click event
        /// </summary>
        public event EventHandler OnRegionClicked
        {
            add
            {
                // Lock-free add: read the current delegate, build the combined one and swap it in
                // only if the field still holds what was read; if another thread changed it in
                // between, retry with the newer value.
                var prev = m_rectClickedHandler;
                EventHandler comb;
                do
                {
                    comb = prev;
                    var nEvt = (EventHandler)Delegate.Combine(comb, value);
                    prev = System.Threading.Interlocked.CompareExchange(ref m_rectClickedHandler, nEvt, comb);
                }
                while (prev != comb);
            }
            remove
            {
                // Same compare-and-swap retry loop as add, removing the handler instead of
                // combining it.
                EventHandler prev = m_rectClickedHandler;
                EventHandler comb;
                do
                {
                    comb = prev;
                    var nEvt = (EventHandler)Delegate.Remove(comb, value);
                    prev = System.Threading.Interlocked.CompareExchange(ref m_rectClickedHandler, nEvt, comb);
                }
                while (prev != comb);
            }
        }

        /// <summary>
        /// initializes a new instance of the <see cref="RegionDrawerDialog"/> class.
        /// </summary>
        /// <param name="holder"></param>
        public RegionDrawerDialog(Screen holder)
        {
         m_recodedIn = "";
         // Placeholders that carry only an index; the polygons used for drawing and hit-testing
         // are assigned each time DrawRegionBorder runs.
         m_resizeSpots = new ResizeSpot[4];

            // set up the styles
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Double buffering together with painting only in WM_PAINT avoids flicker from the
            // frequent Refresh calls made by the mouse handlers.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            RegionColor = ObtaRia.Main.CurrentTheme.RecordRegionSelectedWindowOverlayColor;
            RegionWidth = 10;
            this.BackColor = Color.White;

            // With the transparency key equal to the back color, every white pixel is see-through,
            // so only what OnPaint draws is visible on top of the desktop.
            TransparencyKey = Color.White;

            // create resize spots
            this.m_resizeSpots[0] = new ResizeSpot(0, 0, 0);
            this.m_resizeSpots[1] = new ResizeSpot(0, 0, 1);
            this.m_resizeSpots[2] = new ResizeSpot(0, 0, 2);
            this.m_resizeSpots[3] = new ResizeSpot(0, 0, 3);

            // basic background window style [client only]
            TopMost = true;
            ShowIcon = false;
            ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            // Size and place the form over all screens before it is first shown, since
            // StartPosition is Manual.
            ComputeLayerSize();
            m_recodedIn = TcTextTranslation.ArabizingFormText(TickerChartLive.Services.TextTranslation.TranslationService.Recorder.RecordedIn, 36);
            // The animation object is released when the form is disposed.
            Disposed += OnDisposed;
        }

        /// <summary>
        /// lets have bigger layer then the screen in case of there is more then 1 screen
        /// in order to move with the mouse outside the current screen under another screen.
        /// </summary>
        public void ComputeLayerSize()
        {
            // Starts from the first screen's bounds, as returned by
            // DrawingUtils.ScaleRectToScreenFactor, and grows the area one screen at a time. A
            // screen whose left edge meets the current right edge, or whose right edge meets the
            // current left edge, is treated as side by side: widths add and the height becomes the
            // larger one. Any other screen is treated as stacked: heights add and the width
            // becomes the larger one.
            var bndsRect = DrawingUtils.ScaleRectToScreenFactor(Screen.AllScreens[0], Screen.AllScreens[0].Bounds);
            int width = bndsRect.Width;
            int height = bndsRect.Height;
            int startx = bndsRect.X;
            int starty = bndsRect.Y;
            var isWholeHeight = true;
            var isWholeWidth = true;
            for (int i = 1; i < Screen.AllScreens.Length; i++)
            {
                bndsRect = DrawingUtils.ScaleRectToScreenFactor(Screen.AllScreens[i], Screen.AllScreens[i].Bounds);
                int wd = bndsRect.Width;
                int hg = bndsRect.Height;
                // True when this screen starts exactly where the area gathered so far ends on the
                // right.
                bool isPrimeX = bndsRect.X > startx && startx + width == bndsRect.X;

                // True when this screen ends exactly where the area gathered so far begins on the
                // left.
                bool isNotAligned = bndsRect.X < startx && bndsRect.Width + bndsRect.X == startx;
                // The checks above use the old startx, so these minimums must come after them.
                startx = Math.Min(bndsRect.X, startx);
                starty = Math.Min(bndsRect.Y, starty);
                if (isPrimeX || isNotAligned)
                {
                    isWholeHeight = false;
                    width += wd;
                    height = Math.Max(hg, height);
                }
                else
                {
                    isWholeWidth = false;
                    width = Math.Max(wd, width);
                    height += hg;
                }
            }

            m_startX = startx;
            m_startY = starty;
            // The absolute start offset is added only on the axis along which no screens were
            // placed next to each other. Example: two 1920x1080 screens, the second at X=1920,
            // give width 3840 and height 1080 + |0|, at (0,0); with the second at X=-1920 the area
            // is 3840x1080 at (-1920,0). Two stacked screens, the second at (0,1080), give 1920 +
            // |0| by 2160.
            this.Size = new Size(width + (isWholeHeight ? Math.Abs(startx) : 0), height + (isWholeWidth ? Math.Abs(starty) : 0));
            this.Location = new Point(startx, starty);
        }

        /// <summary>
        /// is in count mode
        /// </summary>
        public bool InCountMode
        {
            get
            {
                return m_IsInCountMode;
            }
        }

        /// <summary>
        /// start counting
        /// </summary>
        /// <param name="callback"></param>
        public void StartCounting(MethodInvoker callback)
        {
            // Count mode paints a box centred on ScreenSelectedRect; values pushed through
            // SetAnimatedPropertyValue land in the value field and are drawn there, and
            // OnAnimationEnded runs the callback.
            this.BackColor = Color.White;
            TransparencyKey = Color.White;
            this.m_counterCallBack = callback;
         m_IsInCountMode = true;
            m_animationObject = new NumericAnimationObject(this, TickerChartLive.Properties.Animation.COUNTER, 2500, 0, this.OnAnimationEnded);
            AnimationService.Instance.StartAnimation(m_animationObject);
        }

        /// <summary>
        /// end counting
        /// </summary>
        public void EndCounting()
        {
         // The callback is cleared before the animation is stopped, so OnAnimationEnded invokes
         // nothing if it runs afterward.
         m_IsInCountMode = false;
            this.m_counterCallBack = null;
            if (m_animationObject != null)
            {
                AnimationService.Instance.StopAnimation(m_animationObject);
            }
        }

        /// <summary>
        /// setup dialog as a recording mode
        /// </summary>
        public void SetupAsRecordingMode()
        {
            // Recording mode ignores all mouse input and only paints a thin frame just outside
            // ScreenSelectedRect; the screenshot background is dropped.
            this.m_isInRecordingMode = true;
            Opacity = 1;
            m_bkPortionsOfTheScreens = null;
            this.BackColor = Color.White;
            TransparencyKey = Color.White;
            this.m_isInWindowSelectionMode = false;
            this._previewModeOnly = false;
            this.Refresh();
        }

        /// <summary>
        /// Preview mode paints the rectangle's border and edge spots without a fill, and the mouse
        /// can move the rectangle or drag a spot to resize it. SetupFullScreen enters this same
        /// mode.
        /// </summary>
        public void SetupAsPerviewOnly()
        {
            this._previewModeOnly = true;
            Opacity = 1;
            m_bkPortionsOfTheScreens = null;
            this.BackColor = Color.White;
            TransparencyKey = Color.White;
            m_isInRecordingMode = false;
        }

        /// <summary>
        /// setup dialog as window selector
        /// </summary>
        public void SetupWindowSelector()
        {
            // Half opacity dims the whole overlay; a mouse press in this mode raises
            // OnRegionClicked instead of starting a drag.
            this.Opacity = 0.5;
            this.BackgroundImage = null;
            this.Cursor = Cursors.Default;
            m_isInWindowSelectionMode = true;

            this._previewModeOnly = false;
            this.m_isInRecordingMode = false;
        }

        /// <summary>
        /// setups the full screen mode.
        /// <para/>Same as <code>SetupAsPerviewOnly</code>.
        /// </summary>
        public void SetupFullScreen()
        {
            this.SetupAsPerviewOnly();
        }

        /// <summary>
        /// custom rect clicked handler
        /// </summary>
        public event EventHandler CustomRectSelected
        {
            add
            {
                var prev = m_customRectClickedHandler;
                EventHandler comb;
                do
                {
                    comb = prev;
                    var newEvt = (EventHandler)Delegate.Combine(comb, value);
                    prev = System.Threading.Interlocked.CompareExchange(ref m_customRectClickedHandler, newEvt, comb);
                }
                while (prev != comb);
            }
            remove
            {
                var prev = m_customRectClickedHandler;
                EventHandler comb;
                do
                {
                    comb = prev;
                    var newEvt = (EventHandler)Delegate.Remove(comb, value);
                    prev = System.Threading.Interlocked.CompareExchange(ref m_customRectClickedHandler, newEvt, comb);
                }
                while (prev != comb);
            }
        }

        /// <summary>
        /// rectangle of currently selected region
        /// </summary>
        public Rectangle SelectedRect
        {
            get
            {
                return this.m_rectangle;
            }

            set
            {
                // Setting Rectangle.Empty here also sets the on-screen copy to (-StartX, -StartY,
                // 0, 0).
                this.m_rectangle = value;
                // The on-screen copy subtracts StartX and StartY; painting in count, window
                // selection, preview and recording modes uses this copy, while the drag mode
                // paints SelectedRect directly.
                m_onScreenRectangle = new Rectangle(m_rectangle.X - this.StartX, m_rectangle.Y - this.StartY, m_rectangle.Width, m_rectangle.Height);
            }
        }

        /// <summary>
        /// On-screen copy of SelectedRect kept up to date by its setter.
        /// </summary>
        public Rectangle ScreenSelectedRect
        {
            get
            {
                return m_onScreenRectangle;
            }
        }

        /// <summary>
        /// selected window region
        /// </summary>
        public Form SelectedWindow
        {
            get
            {
                return this.m_selectedWindow;
            }

            set
            {
                m_selectedWindow = value;
            }
        }

        /// <summary>
        /// Setups the selection for rect.
        /// </summary>
        public void SetupRectSelector(Screen screen)
        {
            // Clearing downPt means no button is held, so mouse moves only redraw the crosshair
            // until the next press.
            this.SelectedRect = Rectangle.Empty;
            this.downPt = Point.Empty;
            this.SelectedWindow = null;
            this.PerformLayout();
            // One screenshot per screen, in Screen.AllScreens order; OnPaint draws them at each
            // screen's client position so the drag happens over a frozen image of the desktop.
            Bitmap[] bmps = new Bitmap[Screen.AllScreens.Length];
            for (int i = 0; i < bmps.Length; i++)
            {
                bmps[i] = Helpers.CaptureScreen(Screen.AllScreens[i]);
            }
            // set custom cursor
            this.Cursor = Cursors.Cross;
            this.BackColor = Color.White;
            TransparencyKey = Color.White;
            this.m_bkPortionsOfTheScreens = bmps;
            this.Refresh();
            m_isInWindowSelectionMode = false;
            this.m_isInRecordingMode = false;
            this._previewModeOnly = false;
        }

        /// <summary>
        /// draw region border
        /// </summary>
        /// <param name="g"></param>
        /// <param name="borderDashSize"></param>
        /// <param name="color1"></param>
        /// <param name="color2"></param>
        private void DrawRegionBorder(Graphics g, Rectangle regionRect, int borderDashSize, Color color1, Color color2)
        {
            // Draws a two-colour dashed frame with eight-pixel segments on all four sides, filled
            // L-shaped marks at the corners and one resize spot at the middle of each edge, and
            // stores those spots in m_resizeSpots so that the mouse handlers hit-test against the
            // geometry painted last.
            int spotSize = 6;
            // Segment counts round up by one so the last, shorter segment reaches the far edge.
            // Example: width 100 gives 13 segments; the last starts at X+96 and Math.Min stops it
            // at X+100.
            var dash = regionRect.Width / 8 + 1;
            var dashVertical = regionRect.Height / 8 + 1;
            using (var pen2 = new Pen(color1, borderDashSize))
            {
                using (var pen1 = new Pen(color2, borderDashSize))
                {
                    var dashX = 8;
                    var dashY = 8;
                    // horizontal   
                    int startDashX = regionRect.X;
                    for (int si = 0; si < dash; si++)
                    {
                        // Clip each segment at the right edge so the final one does not run past
                        // the rectangle.
                        int endXDash = Math.Min(startDashX + dashX, regionRect.X + regionRect.Width);
                        // The bottom line is pulled up by half the pen width so that the thick pen
                        // stays inside the rectangle; the top line sits one pixel below the top
                        // edge.
                        int py = regionRect.Y + regionRect.Height - borderDashSize / 2;
                        int penY = regionRect.Y + 1;
                        // Colours alternate per segment and are swapped between the top and bottom
                        // lines, so opposite edges are out of phase.
                        if (si % 2 == 0)
                        {
                            g.DrawLine(pen1, startDashX, penY, endXDash, penY);
                            g.DrawLine(pen2, startDashX, py, endXDash, py);
                        }
                        else
                        {
                            g.DrawLine(pen2, startDashX, penY, endXDash, penY);
                            g.DrawLine(pen1, startDashX, py, endXDash, py);
                        }

                        startDashX += dashX;
                    }

                    int startDashY = regionRect.Y;
                    // vertical
                    for (int si = 0; si < dashVertical; si++)
                    {
                        // Same clipping as the horizontal pass, against the bottom edge.
                        int endDashY = Math.Min(startDashY + dashY, regionRect.Y + regionRect.Height);
                        int px = regionRect.X + regionRect.Width - borderDashSize / 2;
                        int penX = regionRect.X + 1;
                        if (si % 2 == 0)
                        {
                            g.DrawLine(pen1, penX, startDashY, penX, endDashY);
                            g.DrawLine(pen2, px, startDashY, px, endDashY);
                        }
                        else
                        {
                            g.DrawLine(pen2, penX, startDashY, penX, endDashY);
                            g.DrawLine(pen1, px, startDashY, px, endDashY);
                        }

                        startDashY += dashY;
                    }
                }
            }

            #region Resize spots

            // Each corner mark is a closed seven-point L shape with 15-pixel arms that are
            // spotSize (6) pixels thick; the right and bottom marks are shifted in by one pixel
            // plus the 15-pixel arm length.
            int startX = regionRect.X;
            int startY = regionRect.Y;
            Point[] pts1 = new Point[]
            {
                new Point(startX, startY),
                new Point(startX, startY+ 15),
                new Point(startX + spotSize, startY + 15),
                new Point(startX + spotSize, startY + spotSize),
                new Point(startX + 15, startY + spotSize),
                new Point(startX + 15, startY),
                new Point(startX, startY)
            };

            int startX2 = regionRect.X + regionRect.Width - 1 - 15;
            int startY2 = regionRect.Y;
            Point[] pts2 = new Point[]
            {
                new Point(startX2, startY2),
                new Point(startX2+ 15, startY2),
                new Point(startX2+ 15, startY2 + 15),
                new Point(startX2 + 15 -spotSize, startY2 + 15),
                new Point(startX2 + 15 -spotSize, startY2 + spotSize),
                new Point(startX2 , startY2 + spotSize),
                new Point(startX2, startY2)
            };

            int startX3 = regionRect.X;
            int startY3 = regionRect.Y + regionRect.Height - 1 - 15;
            Point[] pts3 = new Point[]
            {
                new Point(startX3, startY3),
                new Point(startX3, startY3 + 15),
                new Point(startX3 + 15, startY3+15),
                new Point(startX3 + 15, startY3 + 15 - spotSize),
                new Point(startX3 + spotSize, startY3 + 15 - spotSize),
                new Point(startX3 + spotSize, startY3),
                new Point(startX3 , startY3)
            };

            int startX4 = regionRect.X + regionRect.Width - 1 - 15;
            // The bottom-right mark is anchored spotSize above the bottom edge and its points
            // climb upward, so it ends up mirroring the other three.
            int startY4 = regionRect.Y + regionRect.Height - 1 - spotSize;
            Point[] pts4 = new Point[]
            {
                new Point(startX4, startY4),
                new Point(startX4, startY4 + spotSize),
                new Point(startX4+ 15, startY4+spotSize),
                new Point(startX4+ 15, startY4 -15 +spotSize),
                new Point(startX4 + 15 -spotSize, startY4-15 +spotSize),
                new Point(startX4 + 15 -spotSize, startY4),
                new Point(startX4 , startY4)
            };

            using (Pen p = new Pen(ObtaRia.Main.CurrentTheme.RecordRegionInResizeSpotBackColor, 1))
            using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.RecordRegionInResizeSpotBackColor))
            {
                g.FillPolygon(brush, pts1);
                g.DrawPolygon(p, pts1);
                g.FillPolygon(brush, pts2);
                g.DrawPolygon(p, pts2);
                g.FillPolygon(brush, pts3);
                g.DrawPolygon(p, pts3);
                g.FillPolygon(brush, pts4);
                g.DrawPolygon(p, pts4);
            }

            #endregion

            #region Resize spots
            // Edge spots are as thick as the border pen and 15 pixels long, centred on each edge
            // midpoint by subtracting 7 from half the side length.
            spotSize = borderDashSize;
            startX = regionRect.X;
            startY = regionRect.Y + (regionRect.Height / 2 - 7);
            // Index 0 is the left edge, 1 the top, 2 the right and 3 the bottom; OnMouseMove
            // treats odd indexes as vertical resizes and PerformSpotAdjustment matches the same
            // numbering.
            this.m_resizeSpots[0] = new ResizeSpot(
                 new[]
                {
                    new Point(startX, startY),
                    new Point(startX+ spotSize, startY),
                    new Point(startX + spotSize, startY + 15),
                    new Point(startX, startY + 15),
                    new Point(startX, startY)
                }, 0);

            startX = regionRect.X + (regionRect.Width / 2 - 7);
            startY = regionRect.Y;
            this.m_resizeSpots[1] = new ResizeSpot(new[]
                {
                    new Point(startX, startY),
                    new Point(startX, startY+ spotSize),
                    new Point(startX + 15, startY + spotSize),
                    new Point(startX + 15, startY ),
                    new Point(startX, startY)
                }, 1);

            startX = regionRect.X + regionRect.Width - spotSize - 1;
            startY = regionRect.Y + (regionRect.Height / 2 - 7);
            this.m_resizeSpots[2] = new ResizeSpot(
                      new[]
                {
                    new Point(startX, startY),
                    new Point(startX+ spotSize, startY),
                    new Point(startX + spotSize, startY + 15),
                    new Point(startX, startY + 15),
                    new Point(startX, startY)
                }, 2);
            startX = regionRect.X + (regionRect.Width / 2 - 7);
            startY = regionRect.Y + regionRect.Height - spotSize - 1;
            this.m_resizeSpots[3] = new ResizeSpot(
                       new[]
                {
                    new Point(startX, startY),
                    new Point(startX, startY+ spotSize),
                    new Point(startX + 15, startY + spotSize),
                    new Point(startX + 15, startY ),
                    new Point(startX, startY)
                }, 3);

            // The spots are painted after the corner marks, so they lie on top of any overlap.
            foreach (var resizeSpot in m_resizeSpots)
            {
                resizeSpot.Draw(g);
            }

            #endregion
        }

        /// <summary>
        /// Count mode has priority over every other mode; otherwise any stored screenshots are
        /// painted first and exactly one of the window selection or preview, recording, or drag
        /// selection layers is drawn on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_IsInCountMode)
            {
                // A fixed 250x250 box centred on the on-screen rectangle. Example:
                // ScreenSelectedRect (100,100,800,600) has centre (500,400), so the box starts at
                // (375,275).
                Size sized = new Size(250, 250);
                Rectangle rect = new Rectangle(new Point(this.ScreenSelectedRect.X + (this.ScreenSelectedRect.Width / 2) - (sized.Width / 2), this.ScreenSelectedRect.Y + (this.ScreenSelectedRect.Height / 2) - (sized.Height / 2)), sized);
                var overlay = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
                // Growing the copy by 5 on each side gives a 260x260 area whose visible 5-pixel
                // rim forms the box's border once the inner box is filled over it.
                overlay.Inflate(5, 5);
                using (var overlayBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.RecordRegionCountCircleBorderColor))
                {
                    e.Graphics.FillRectangle(overlayBrush, overlay);
                }
                using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.RecordRegionCountCircleBackColor))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.FarEast, StringAlignment.Center, StringAlignment.Center);
                using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.RecordRegionCountCircleTextColor))
                {
                    e.Graphics.DrawString(ConversionUtils.ToString(this.value), new Font(
                        ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont
                            .FontFamily, 100), brush, rect, format);
                }

                // The caption sits at the bottom of the same box and uses right-to-left layout
                // when the interface is Arabic.
                using (var textFormat = new StringFormat(GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap))
                {
                    textFormat.LineAlignment = StringAlignment.Far;
                    textFormat.Alignment = StringAlignment.Center;
                    using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.RecordRegionCountCircleTextColor))
                    {
                        e.Graphics.DrawString(m_recodedIn, ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont, brush, rect, textFormat);
                    }
                }
            }
            else
            {
                // Only set by SetupRectSelector; the other setup methods clear it, so the frozen
                // desktop shows only while a new rectangle is being dragged.
                if (m_bkPortionsOfTheScreens != null && m_bkPortionsOfTheScreens.Length > 0)
                {
                    int ptX = -1;
                    for (int i = 0; i < m_bkPortionsOfTheScreens.Length; i++)
                    {
                        // Each screen image is placed at its own client position, so screens
                        // in any arrangement keep their real X and Y.
                        var adjust = this.RectangleToClient(Screen.AllScreens[i].Bounds);
                        // RectangleToClient maps each screen's bounds into the form's client
                        // space, which can start to the left of or above a screen because the form
                        // spans all screens.
                        ptX = adjust.X;
                        adjust = new Rectangle(ptX, adjust.Y, adjust.Width, adjust.Height);
                        ptX += adjust.Width;
                        e.Graphics.DrawImage(
                            m_bkPortionsOfTheScreens[i],
                            adjust);
                    }
                }

                // Window selection and preview share this branch: only window selection adds the
                // near-opaque fill (alpha 220); both draw the border with a 5-pixel dash.
                if (this.m_isInWindowSelectionMode || this._previewModeOnly)
                {
                    using (Pen pen = new Pen(RegionColor, this.RegionWidth))
                    {
                        Graphics g = e.Graphics;
                        using (var solidBrush = new SolidBrush(Color.FromArgb(220, RegionColor)))
                        {
                            if (!this._previewModeOnly) g.FillRectangle(solidBrush, this.ScreenSelectedRect);
                        }

                        DrawRegionBorder(e.Graphics, this.ScreenSelectedRect, 5, ObtaRia.Main.CurrentTheme.RecordRegionInSelectionColor1, ObtaRia.Main.CurrentTheme.RecordRegionInSelectionColor2);
                    }
                }
                else if (m_isInRecordingMode)
                {
                    var rect = new Rectangle(this.ScreenSelectedRect.X, this.ScreenSelectedRect.Y,
                        this.ScreenSelectedRect.Width, this.ScreenSelectedRect.Height);
                    // draw the border
                    int reg = this.RegionWidth / 2;
                    // Grow by half the region width on every side so that the frame sits outside
                    // the captured area. Example: RegionWidth 10 inflates by 5, making the
                    // rectangle 10 pixels wider and taller.
                    rect.Inflate(reg, reg);
                    using (Pen pen = new Pen(RegionColor, this.RegionWidth))
                    {
                        Graphics g = e.Graphics;
                        DrawRegionBorder(e.Graphics, rect, 2, ObtaRia.Main.CurrentTheme.RecordRegionInRecordingColor1, ObtaRia.Main.CurrentTheme.RecordRegionInRecordingColor2);
                    }
                }
                else
                {
                    // Drag selection: the path holds the whole client area plus the selected
                    // rectangle, and with a GraphicsPath's default alternate fill mode the overlap
                    // becomes a hole, so the translucent fill dims everything except the
                    // selection.
                    using (GraphicsPath g = new GraphicsPath())
                    {
                        g.AddRectangle(new Rectangle(0, 0, this.Width, this.Height));
                        // if no rectangle is selected, skip this
                        if (!this.m_rectangle.IsEmpty)
                        {
                            // Uses SelectedRect and not the on-screen copy, because during a drag
                            // the rectangle is still in client coordinates from the mouse events.
                            g.AddRectangle(this.SelectedRect);
                            g.CloseFigure();
                            // draw the dialog across the selected region

                            using (Pen pen = new Pen(RegionColor, this.RegionWidth))
                            {
                                Graphics g1 = e.Graphics;
                                var regionRect = this.SelectedRect;
                                DrawRegionBorder(e.Graphics, regionRect, 2, ObtaRia.Main.CurrentTheme.RecordRegionInSelectionColor1, ObtaRia.Main.CurrentTheme.RecordRegionInSelectionColor2);
                            }
                        }

                        // create a brush to fill the graphics
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(
                            100, ObtaRia.Main.CurrentTheme.RecordRegionCustomRectColor)))
                        {
                            // Alpha 100 keeps the frozen desktop visible beneath the dimming.
                            e.Graphics.FillPath(brush, g);
                        }
                    }

                    // draw cross hair

                    var pt = this.PointToClient(Control.MousePosition);
                    // Full-width and full-height lines through the current mouse position;
                    // OnMouseMove refreshes while no button is held so they follow the pointer.
                    using (Pen p = new Pen(ObtaRia.Main.CurrentTheme.RecordRegionCrossHairColor))
                    {
                        e.Graphics.DrawLine(p, 0, pt.Y, this.Width, pt.Y);
                        e.Graphics.DrawLine(p, pt.X, 0, pt.X, this.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the spot adjustment.
        /// </summary>
        private void PerformSpotAdjustment(int spotIndex, Point downPt, Point e)
        {
            // Applies the mouse movement since downPt to the edge chosen by the spotIndex field;
            // the caller moves downPt to the current point after each call, so every call applies
            // only the latest step. The left and top edges move while the opposite edge stays put.
            // Example: X=100, Width=200 and a 10-pixel drag to the left (dx=-10) give X=90,
            // Width=210.
            if (this.spotIndex == 0)
            {
                int dx = e.X - downPt.X;
                int x = this.SelectedRect.X;
                int width = this.SelectedRect.Width;
                if (dx != 0)
                {
                    x = x + dx;
                    width = width - dx;
                }

                this.SelectedRect = new Rectangle(x, this.SelectedRect.Y, width, this.SelectedRect.Height);
            }
            else if (this.spotIndex == 2)
            {
                // The right edge changes only the width; X is left unchanged.
                int dx = e.X - downPt.X;
                int x = this.SelectedRect.X;
                int width = this.SelectedRect.Width;
                if (dx != 0)
                {
                    width = width + dx;
                }

                this.SelectedRect = new Rectangle(x, this.SelectedRect.Y, width, this.SelectedRect.Height);
            }
            else if (this.spotIndex == 1)
            {
                // Top edge: shifts Y and shrinks the height by the same amount, keeping the bottom
                // edge fixed.
                int dy = e.Y - downPt.Y;
                int y = this.SelectedRect.Y;
                int height = this.SelectedRect.Height;
                if (dy != 0)
                {
                    y = y + dy;
                    height = height - dy;
                }

                this.SelectedRect = new Rectangle(this.SelectedRect.X, y, this.SelectedRect.Width, height);
            }
            else if (this.spotIndex == 3)
            {
                // Bottom edge: changes only the height.
                int dy = e.Y - downPt.Y;
                int height = this.SelectedRect.Height;
                if (dy != 0)
                {
                    height = height + dy;
                }

                this.SelectedRect = new Rectangle(this.SelectedRect.X, this.SelectedRect.Y, this.SelectedRect.Width, height);
            }
        }

        /// <summary>
        /// on mouse move
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Recording mode ignores mouse movement completely, cursor included.
            if (m_isInRecordingMode)
            {
                return;
            }

            // Point.Empty in downPt means no button is held; the constant refresh keeps the
            // crosshair under the pointer in drag mode. A press at exactly client (0,0) reads the
            // same as no press.
            if (!m_isInWindowSelectionMode && !this._previewModeOnly && (this.downPt.IsEmpty))
            {
                this.Refresh();
            }

            var cursor = Cursors.Default;
            // Hover feedback in preview mode while no spot is being dragged: the cursor shows
            // which axis a spot would resize.
            if (this._previewModeOnly && this.spotIndex == -1)
            {
                // check if any resize spot is hit
                foreach (var spot in this.m_resizeSpots)
                {
                    if (spot.ContainPoint(e.Location))
                    {
                        // Odd indexes are the top and bottom spots (vertical resize); even ones
                        // are left and right (horizontal resize).
                        cursor = (spot.Index % 2 != 0) ? Cursors.SizeNS : Cursors.SizeWE;
                        break;
                    }
                }
            }

            if (!this.downPt.IsEmpty)
            {
                if (this._previewModeOnly)
                {
                    // check if it is within spot index
                    if (this.spotIndex != -1)
                    {
                        this.PerformSpotAdjustment(this.spotIndex, this.downPt, e.Location);
                    }
                    else
                    {
                        // No spot was hit on press, so the whole rectangle moves by the pointer's
                        // step and keeps its size.
                        cursor = Cursors.NoMove2D;
                        this.SelectedRect = new Rectangle(
                            new Point(
                                this.SelectedRect.Location.X + (e.X - this.downPt.X),
                                this.SelectedRect.Location.Y + (e.Y - this.downPt.Y)),
                            this.SelectedRect.Size);
                    }
                    // Moving the anchor to the current point makes the next move apply only the
                    // new step, not the total distance since the press.
                    downPt = e.Location;
                }
                else
                {
                    // update selection rectangle
                    int width = Math.Abs(e.Location.X - downPt.X);
                    // Absolute sizes and the smaller corner let the drag go in any direction.
                    // Example: press at (300,200), pointer at (100,250) gives x=100, y=200, width
                    // 200, height 50.
                    int height = Math.Abs(e.Location.Y - downPt.Y);
                    int x = Math.Min(this.downPt.X, e.X);
                    int y = Math.Min(this.downPt.Y, e.Y);
                    // update the dialog overlay region dimensions
                    this.SelectedRect = new Rectangle(x, y, width, height);
                }

                this.Refresh();
            }

            // The cursor is assigned on every move from the choice made above, so Default applies
            // whenever no other case picked one.
            this.Cursor = cursor;
        }

        /// <summary>
        /// handle mouse down
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_isInRecordingMode)
            {
                return;
            }

            // In window selection mode the press is passed straight to OnRegionClicked subscribers
            // with the mouse arguments as event data.
            if (m_isInWindowSelectionMode && !this._previewModeOnly)
            {
                if (this.m_rectClickedHandler != null)
                {
                    this.m_rectClickedHandler(this, e);
                }
            }
            else
            {
                // Anchor for the drag; in preview mode spotIndex stays -1 when no spot is hit,
                // which OnMouseMove treats as moving the whole rectangle.
                downPt = e.Location;
                if (this._previewModeOnly)
                {
                    // check if any resize spot is hit
                    foreach (var spot in this.m_resizeSpots)
                    {
                        if (spot.ContainPoint(e.Location))
                        {
                            this.spotIndex = spot.Index;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// on mouse up
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_isInRecordingMode)
            {
                return;
            }

            // Releasing ends any drag or resize in every mode except recording.
            spotIndex = -1;
            this.downPt = Point.Empty;
            // Only drag selection finishes on release; preview and window selection stay open for
            // more input.
            if (!m_isInWindowSelectionMode && !this._previewModeOnly)
            {
                this.Cursor = Cursors.Default;
                // The overlay is hidden before CustomRectSelected is raised, so handlers run with
                // the dialog already out of view.
                this.Hide();
                // Converts the dragged rectangle from client to screen coordinates; the setter
                // then rebuilds the on-screen copy from the converted value.
                this.SelectedRect = this.RectangleToScreen(this.SelectedRect);
                if (this.m_customRectClickedHandler != null)
                {
                    this.m_customRectClickedHandler(this, EventArgs.Empty);
                }
            }
        }

        #region IAnimatedControl Members

        /// <summary>
        /// Forwards the check to DrawingUtils for this form.
        /// </summary>
        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        /// <summary>
        /// Explicit interface member that reports the form's own handle state.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }

        /// <summary>
        /// The property name is ignored; every value becomes the counter shown in count mode, and
        /// Invalidate schedules a repaint.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.value = value;
            this.Invalidate();
        }

        /// <summary>
        /// Ignores propertyName, resets the counter field to 3 and reports 3.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            this.value = 3;
            return this.value;
        }

        /// <summary>
        /// Leaves count mode and repaints before calling back, so the counter box is gone when the
        /// callback runs.
        /// </summary>
        public void OnAnimationEnded()
        {
            m_IsInCountMode = false;
            this.Refresh();
            if (m_counterCallBack != null)
            {
                m_counterCallBack();
            }
        }

        /// <summary>
        /// Attached in the constructor to the form's Disposed event.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (m_animationObject != null)
            {
                this.m_animationObject.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// One resize handle: a filled, outlined polygon in theme colours, with an index that tells
        /// the mouse handlers which edge it controls.
        /// </summary>
        private class ResizeSpot
        {
            /// <summary>
            /// x adjust
            /// </summary>
            private int x = 1;

            /// <summary>
            /// Y offset from the first constructor; drawing and hit-testing use only the polygon.
            /// </summary>
            private int y = 1;

            /// <summary>
            /// Set to 10 in the constructor; drawing and hit-testing use only the polygon.
            /// </summary>
            private int size = 10;

            private Color border = Color.Red;

            private Color back = Color.Red;

            /// <summary>
            /// polygon points
            /// </summary>
            private Point[] pts = null;

            /// <summary>
            /// Edge number, 0 to 3, as assigned by DrawRegionBorder.
            /// </summary>
            private int index;

            private int X
            {
                get
                {
                    return this.x;
                }

                set
                {
                    this.x = value;
                }
            }

            private int Y
            {
                get
                {
                    return this.y;
                }

                set
                {
                    this.y = value;
                }
            }

            private int Size
            {
                get
                {
                    return this.size;
                }

                set
                {
                    this.size = value;
                }
            }

            private Color Border
            {
                get
                {
                    return this.border;
                }

                set
                {
                    this.border = value;
                }
            }

            private Color BackColor
            {
                get
                {
                    return this.back;
                }

                set
                {
                    this.back = value;
                }
            }

            private Point[] Pts
            {
                get
                {
                    return this.pts;
                }

                set
                {
                    this.pts = value;
                }
            }

            public int Index
            {
                get
                {
                    return this.index;
                }

                private set
                {
                    this.index = value;
                }
            }

            /// <summary>
            /// Theme colours are read once when the spot is made; DrawRegionBorder builds new spots
            /// on every paint, so they pick up a changed theme on the next paint.
            /// </summary>
            public ResizeSpot(int xadjust, int yadjust, int index)
            {
                this.X = xadjust;
                this.Y = yadjust;
                this.Index = index;
                this.Size = 10;
                this.Border = ObtaRia.Main.CurrentTheme.RecordRegionInResizeSpotBorderColor;
                this.BackColor = ObtaRia.Main.CurrentTheme.RecordRegionInResizeSpotBackColor;
            }

            /// <summary>
            /// Used by DrawRegionBorder for the polygon each edge spot is drawn and hit-tested
            /// with.
            /// </summary>
            public ResizeSpot(Point[] pts, int index)
                : this(0, 0, index)
            {
                this.Pts = pts;
            }

            /// <summary>
            /// Creates and disposes a pen and brush on every call, then fills the polygon before
            /// outlining it.
            /// </summary>
            public void Draw(Graphics g)
            {
                using (Pen border = new Pen(this.Border))
                using (Brush back = new SolidBrush(this.BackColor))
                {
                    this.Draw(g, border, back);
                }
            }

            private void Draw(Graphics g, Pen border, Brush back)
            {
                g.FillPolygon(back, this.Pts);
                g.DrawPolygon(border, this.Pts);
            }

            /// <summary>
            /// Builds a temporary path from the polygon and reports whether the point falls inside
            /// its filled area.
            /// </summary>
            public bool ContainPoint(Point pt)
            {
                using (var path = new GraphicsPath())
                {
                    path.AddPolygon(this.pts);
                    return path.IsVisible(pt);
                }
            }
        }
    }
}
