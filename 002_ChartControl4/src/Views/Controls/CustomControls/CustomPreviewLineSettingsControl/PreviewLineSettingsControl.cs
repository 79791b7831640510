/*
 * Draws a small swatch-and-line preview of a line style and lets the user edit it through a shared
 * style settings tooltip. Painting is lazy: a Resize sets _MustRecalculate, and the next Paint
 * rebuilds the layout geometry with PrepareItems before DrawItems renders the background, the
 * checkered colour swatch and the dashed line. A mouse click fills the tooltip with the current
 * colour, opacity, size and pattern and subscribes to its change event. Each change is written
 * back into this control, which repaints and raises PreviewLineSettingsChanged so its owner can
 * read the new values.
 */
using ChartControl4.Views.Controls.CustomControls.StyleSettings;
using ChartControl4.Views.ToolTips;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.ToolTips;

namespace ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl
{
   public class PreviewLineSettingsControl : StyleSettingsControl
    {
        /// <summary>
        /// Raised after the tooltip reports a change and the new values have been stored, so
        /// handlers can read the properties directly.
        /// </summary>
        public event PreviewLineSettingsEventHandler PreviewLineSettingsChanged;
        public delegate void PreviewLineSettingsEventHandler();

        /// <summary>
        /// The three Show flags are only passed to the tooltip on click; they do not change what
        /// this control draws.
        /// </summary>
        private bool _ShowLineSize;
        private bool _ShowLinePattern;

        private int _LineSize;
        private int _Pattern;

        private bool _ShowTransparency;
        #region Draw Variables

        /// <summary>
        /// Layout is computed on the first paint and computed again on the next paint after
        /// each size change.
        /// </summary>
        private bool _MustRecalculate = true;//We use this variable to let the paint handler know that it must prepare the items...

        /// <summary>
        /// Rounded outline of the whole control, used both to fill the background and to stroke the
        /// border.
        /// </summary>
        private GraphicsPath _DrawingClip;
        /// <summary>
        /// Rounded outline of the square swatch, used as fill shape and as clip for the checker
        /// blocks.
        /// </summary>
        private GraphicsPath _ColorPreviewClip;

        /// <summary>
        /// _P1 and _P2 are the end points of the line preview, with the same Y so the line is
        /// horizontal.
        /// </summary>
        private PointF _P1;
        private PointF _P2;
        /// <summary>
        /// Checker squares drawn inside the swatch, two per column.
        /// </summary>
        private List<RectangleF> _BlockRect;

        private int m_BorderSize = 1;
        private int M_PreviewPadding = 4;
        private int M_PreviewPaddingRight = 4;
        /// <summary>
        /// Number of checker columns; the swatch width is split into this many equal integer-sized
        /// blocks.
        /// </summary>
        private int M_BlockCount = 4;

        #endregion

        private IContainer components;

        /// <summary>
        /// to show the line size setting
        /// </summary>
        public bool ShowLineSize
        {
            get { return _ShowLineSize; }
            set
            {
                // No Invalidate here, because nothing drawn depends on this flag.
                _ShowLineSize = value;
            }
        }
        /// <summary>
        /// to show the line pattern setting
        /// </summary>
        public bool ShowLinePattern
        {
            get { return _ShowLinePattern; }
            set
            {
                _ShowLinePattern = value;
            }
        }
        /// <summary>
        /// to determine the size of the line.
        /// </summary>
        public int LineSize
        {
            get { return _LineSize; }
            set
            {
                _LineSize = value;
                // Only a repaint is needed, since the pen width is read at draw time and the
                // layout does not depend on it.
                Invalidate();
            }
        }
        /// <summary>
        /// to choose the pattern of the line.
        /// </summary>
        public int LinePattern
        {
            get { return _Pattern; }
            set
            {
                _Pattern = value;
                // The value is later cast to DashStyle, so it must lie in that enum's range.
                Invalidate();
            }
        }
        /// <summary>
        ///to show the transparacy level.
        /// </summary>
        public bool ShowTransparency
        {
            get
            {
                return _ShowTransparency;
            }
            set
            {
                _ShowTransparency = value;
                Invalidate();
            }
        }
        #region C'Tors

        public PreviewLineSettingsControl()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker; ResizeRedraw makes a
            // resize repaint the whole control.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Runs first so the 50x22 default size and the components container exist before the
            // defaults below are applied.
            InitializeComponent();
            InitDesigner();

            ShowLineSize = true;
            ShowLinePattern = true;
            ShowTransparency = true;

            Paint += PreviewLineSettingsControl_Paint;
            MouseClick += PreviewLineSettingsControl_MouseClick;
            // Only marks the layout as stale; the geometry is rebuilt on the next Paint, which
            // ResizeRedraw triggers.
            Resize += (s, e) => _MustRecalculate = true;
        }

        #endregion

        #region m_Init
        /// <summary>
        /// to intialize the control for creation time
        /// </summary>
        public void InitDesigner()
        {
            // Background

            BackColor = Color.Transparent;

            // Line Size
            LineSize = 2;

            // Color Preview
            ColorOpacity = 255;
            // The default swatch colour comes from the active theme, with the opacity set just
            // above to fully opaque.
            Color = ObtaRia.Main.CurrentTheme.PreviewLineSettingsControl_Color;

            // Line Pattern
            LinePattern = 1;
        }
        #endregion

        void PreviewLineSettingsControl_MouseClick(object sender, MouseEventArgs e)
        {
            // this is the settings tool tip for lines
            StyleSettingsToolTip.Instance.Dispose();

            // show the available settings
            StyleSettingsToolTip.Instance.ShowLineSize = ShowLineSize;
            // These flags decide which sections the tooltip shows; the tooltip is shared, so they
            // must be set again on each click.
            StyleSettingsToolTip.Instance.ShowLinePattern = ShowLinePattern;
            StyleSettingsToolTip.Instance.ShowTransparency = ShowTransparency;
            // we make sure the control is not subscribed twice
            StyleSettingsToolTip.Instance.StyleSettingsChanged -= new StyleSettingsToolTip.StyleSettingsChangedEventHandler(StyleSettingsToolTip_StyleSettingsChanged);

            // hide the other tool tips
            ToolTipService.Instance.Hide(ToolTipType.StyleSettingsToolTip);

            // Seeds the tooltip with this control's current values before it is shown, so it opens
            // showing them.
            StyleSettingsToolTip.Instance.SetLineSettings(ColorOpacity, Color, LineSize, LinePattern);

            // The we subscribe to the event for late use...
            StyleSettingsToolTip.Instance.StyleSettingsChanged += new StyleSettingsToolTip.StyleSettingsChangedEventHandler(StyleSettingsToolTip_StyleSettingsChanged);

            // Then we show the tooltip..!
            ToolTipService.Instance.Show(StyleSettingsToolTip.Instance, this, RectangleToScreen(ClientRectangle));
        }

        /// <summary>
        /// Copies all four values back from the tooltip. LineSize and LinePattern already
        /// invalidate, and the explicit Invalidate repaints even when only the colour or opacity
        /// changed.
        /// </summary>
        private void StyleSettingsToolTip_StyleSettingsChanged(Color color, int opacity, int size, int pattern)
        {
            ColorOpacity = opacity;
            Color = color;
            LineSize = size;
            LinePattern = pattern;
            Invalidate();
            // The null check skips raising the event when nobody has subscribed.
            if (PreviewLineSettingsChanged != null)
                PreviewLineSettingsChanged();
        }

        #region Paint Event Methods

        void PreviewLineSettingsControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The geometry is built here instead of in the constructor because the final size
                // is known only once the control is laid out and painted.
                if (_MustRecalculate)
                {
                    PrepareItems();
                    _MustRecalculate = false;
                }
                DrawItems(e);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Worked example at the default 50x22 size: routeRect is 49x21, the swatch is at (4,4)
        /// with side 21 - 8 = 13, _P1 is (17 + 4, 10.5) = (21, 10.5) and _P2 is (49 - 4, 10.5) =
        /// (45, 10.5).
        /// </summary>
        private void PrepareItems()
        {
            // we will always get 1 border size from each side of it's area
            Rectangle routeRect = new Rectangle(0, 0, Width - m_BorderSize, Height - m_BorderSize);

            // Color preview rectangle will have a padding of 4 pixel around it and it must be squared..
            Rectangle colorPreviewRect = new Rectangle(routeRect.X + M_PreviewPadding,
                                                                       routeRect.Y + M_PreviewPadding,
                                                                       routeRect.Height - M_PreviewPadding * 2,
                                                                       routeRect.Height - M_PreviewPadding * 2);


            // Line Preview..
            _P1 = new PointF((colorPreviewRect.Right + M_PreviewPaddingRight), routeRect.Height / 2f);
            // Both ends share _P1.Y, which is the vertical middle of the area.
            _P2 = new PointF((routeRect.Width - M_PreviewPaddingRight), _P1.Y);

            #region Prepare Color Preview Rectangles
            //Prepare Color Preview Rectangle
            PrepareColorPreviewRectangles(colorPreviewRect);
            #endregion
            #region Prepare RTL Items
            //Prepare RTL Items
            colorPreviewRect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, colorPreviewRect, routeRect);
            // The checker blocks are built in left-to-right coordinates and then mirrored here
            // along with the swatch, so both follow the same layout direction.
            for (int i = 0; i < _BlockRect.Count; i++)
            {
                _BlockRect[i] = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, _BlockRect[i], routeRect);
            }

           
            if (Common.GlobalFlags.IsArabic)
            {
                // Mirrors the ends around routeRect.Width; at the default size they become 28 and
                // 4, so the line keeps its length and sits to the left of the swatch.
                _P1 = new PointF(routeRect.Width - _P1.X, _P1.Y);
                _P2 = new PointF(routeRect.Width - _P2.X, _P2.Y);
            }
            #endregion

            // Color Preview Clip..
            _ColorPreviewClip = Common.DrawingUtils.RoundSpecificRectCorners(colorPreviewRect, (int)Math.Ceiling(colorPreviewRect.Height * 0.1), true, true, true, true);

            // Drawing Clip..
            _DrawingClip = Common.DrawingUtils.RoundSpecificRectCorners(routeRect, (int)Math.Ceiling(Height * 0.1), true, true, true, true);
        }

        /// <summary>
        /// Lays out a checkerboard: with a 13-pixel swatch each block is 13 / 4 = 3 pixels (integer
        /// division), rows start at y = 4, 7, 10 and 13, and columns start at x = 4, 7, 10 and 13.
        /// </summary>
        private void PrepareColorPreviewRectangles(Rectangle colorPreviewRect)
        {

            _BlockRect = new List<RectangleF>();
            // The division is integer, so any remainder is left as a strip on the right and bottom
            // of the swatch that no block covers.
            int curBlockSize = Convert.ToInt32(colorPreviewRect.Width / M_BlockCount);

            float y1 = colorPreviewRect.Y;
            float y2 = y1 + curBlockSize;
            float y3 = y2 + curBlockSize;
            float y4 = y3 + curBlockSize;

            float x = colorPreviewRect.X;

            bool startDarkColor = false;

            for (int i = 0; i < M_BlockCount; i++)
            {
                // Create 2 Blocks
                RectangleF block1 = new RectangleF(x, startDarkColor ? y1 : y2, curBlockSize, curBlockSize);
                // Columns alternate between rows 2 and 4 and rows 1 and 3, which with the base
                // fill makes the checkerboard pattern.
                RectangleF block2 = new RectangleF(x, startDarkColor ? y3 : y4, curBlockSize, curBlockSize);

                _BlockRect.Add(block1);
                _BlockRect.Add(block2);

                // Move Right
                x += (curBlockSize);

                // And Go..!
                startDarkColor = !startDarkColor;
            }
        }

        /// <summary>
        /// Anti-aliasing is switched on only for the rounded border and swatch, then the original
        /// mode is restored before the straight line is drawn.
        /// </summary>
        private void DrawItems(PaintEventArgs e)
        {
            // we use anti-aliasing for creating curved lines and borders..!
            SmoothingMode originalMode = e.Graphics.SmoothingMode;
            try
            {
                DrawBackground(e.Graphics);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                DrawBorder(e.Graphics);
                DrawColorPreview(e.Graphics);
                e.Graphics.SmoothingMode = originalMode;
                DrawLinePreview(e.Graphics);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void DrawBackground(Graphics g)
        {
            // _BackColor and _BorderColor are fields of the base class and are read on every
            // paint.
            using (SolidBrush backcolorBrush = new SolidBrush(_BackColor))
                g.FillPath(backcolorBrush, _DrawingClip);
        }

        /// <summary>
        /// to make a border around the control
        /// </summary>
        /// <param name="g"> a graphics object</param>
        private void DrawBorder(Graphics g)
        {
            using (Pen borderPen = new Pen(_BorderColor, 1))
                g.DrawPath(borderPen, _DrawingClip);
        }

        /// <summary>
        /// The swatch is filled with the second theme colour and then overlaid with blocks in the
        /// first, giving a checkerboard. The chosen colour is then painted on top at ColorOpacity
        /// alpha, so lower opacity lets the pattern show through.
        /// </summary>
        private void DrawColorPreview(Graphics g)
        {
            // Draw The Transparency Rectangles Only
            using (SolidBrush transparencyRectColor2 = new SolidBrush(ObtaRia.Main.CurrentTheme.PreviewLineSettingsControl_TransperancyRectangles_Color2))
                g.FillPath(transparencyRectColor2, _ColorPreviewClip);

            // Clipping to the rounded swatch trims the corner blocks to its rounded corners.
            g.Clip = new Region(_ColorPreviewClip);

            // Draw The Transparency Rectangles Only
            using (SolidBrush transparencyRectColor1 = new SolidBrush(ObtaRia.Main.CurrentTheme.PreviewLineSettingsControl_TransperancyRectangles_Color1))
            {
                foreach (RectangleF block in _BlockRect)
                    g.FillRectangle(transparencyRectColor1, block);
            }

            // Resets the clip so the fill, border and later line preview are not limited to the
            // swatch area.
            g.ResetClip();

            // Draw The Chosen Width With The Choosen Style and Color
            using (SolidBrush chosenColorBrush = new SolidBrush(Color.FromArgb(ColorOpacity, Color)))
                g.FillPath(chosenColorBrush, _ColorPreviewClip);

            using (Pen chosenColorBorderPen = new Pen(Color.FromArgb(ColorOpacity, Color), 1))
                g.DrawPath(chosenColorBorderPen, _ColorPreviewClip);
        }

        private void DrawLinePreview(Graphics g)
        {
            using (Pen linePen = new Pen(Color.FromArgb(ColorOpacity, Color), LineSize))
            {
                // For example, the default pattern 1 maps to DashStyle.Dash, and 0 would be Solid.
                linePen.DashStyle = (DashStyle)LinePattern;

                g.DrawLine(linePen, _P1, _P2);
            }
        }
        #endregion
       
        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 50x22 default size that the layout example above is based on; AutoScaleMode
        /// None keeps it from being rescaled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Size = new Size(50, 22);
        }
    }
}
