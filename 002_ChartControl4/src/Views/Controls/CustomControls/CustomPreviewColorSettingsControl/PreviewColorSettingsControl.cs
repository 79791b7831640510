/*
 * Draws a small rounded color swatch. A click opens the shared style tooltip so the user can pick
 * a color and, when ShowTransparency is on, an opacity. The outer and inner rounded paths and the
 * checkerboard squares are computed on the first paint and kept in fields. Each paint then fills
 * the background, draws the border and paints the swatch over the checkerboard at the current
 * ColorOpacity. Changes coming back from the tooltip update Color and ColorOpacity, repaint the
 * control and raise PreviewColorSettingsChanged.
 */
using System;

using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using FenvoVo.CustomControls;
using ObtaRia;
using ChartControl4.Views.ToolTips;
using FenvoVo.ToolTips;
using Common;

namespace ChartControl4.Views.Controls.CustomControls.CustomPreviewColorSettingsControl
{
    public partial class PreviewColorSettingsControl : CustomControls.StyleSettings.StyleSettingsControl
    {
        #region Variables

        public delegate void PreviewColorSettingsEventHandler();
        public event PreviewColorSettingsEventHandler PreviewColorSettingsChanged;
        private GraphicsPath _PreviewPath;
        private GraphicsPath _ColorPreviewPath;
        private List<RectangleF> _ColorPreviewTransparencyRectangles;
        /// <summary>
        /// Set true in the constructor and cleared only after PrepareItems has run in a paint, so
        /// the cached geometry is built once.
        /// </summary>
        private bool _InitializeItems;
        private int _BorderThickness;
        private int _BordePadding;
        /// <summary>
        /// Number of checkerboard columns, and the divisor for the square size: a 13-pixel swatch
        /// gives 13 / 4 = 3-pixel squares.
        /// </summary>
        private int _RectDense;

        #endregion

        #region Constructors

        public PreviewColorSettingsControl()
        {
            BugHunter.Check();
            _InitializeItems = true;
            _BorderThickness = 1;
            _BordePadding = 4;
            _RectDense = 4;
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            InitializeComponent();
            InitDesigner();
            Paint += PreviewColorSettingsControl_Paint;
            MouseClick += PreviewColorSettingsControl_MouseClick;
        }

        #endregion Constructors

        #region Methods

        private void InitDesigner()
        {
            this.BackColor = Color.Transparent;
            Color = ObtaRia.Main.CurrentTheme.PreviewColorSettingsControl_Color;
            ColorOpacity = 0;
        }

        
        private void PreviewColorSettingsControl_MouseClick(object sender, MouseEventArgs e)
        {
            StyleSettingsToolTip.Instance.Dispose();
            StyleSettingsToolTip.Instance.ShowLineSize = false;
            StyleSettingsToolTip.Instance.ShowLinePattern = false;
            StyleSettingsToolTip.Instance.ShowTransparency = this.ShowTransparency;
            
            // Without a transparency option, the color is made fully opaque before it is handed to
            // the tooltip.
            if (!this.ShowTransparency) ColorOpacity = 255;

            // Removing the handler before adding it again keeps a single subscription from this
            // control, so repeated clicks do not raise the change several times.
            StyleSettingsToolTip.Instance.StyleSettingsChanged -= StyleSettingsToolTip_StyleSettingsChanged;
            FenvoVo.ToolTips.ToolTipService.Instance.Hide(ToolTipType.StyleSettingsToolTip);
            // The tooltip is hidden, then given the current opacity and color, then shown over
            // this control's screen rectangle.
            StyleSettingsToolTip.Instance.SetColorSettings(ColorOpacity, Color);
            StyleSettingsToolTip.Instance.StyleSettingsChanged += StyleSettingsToolTip_StyleSettingsChanged;
            ToolTipService.Instance.Show(
                StyleSettingsToolTip.Instance,
                this,
                this.RectangleToScreen(this.ClientRectangle)
                );
        }
        private void StyleSettingsToolTip_StyleSettingsChanged(Color color, int alpha, int size, int pattern)
        {
            // Only color and alpha are used; the size and pattern arguments are ignored, since the
            // line options are switched off for this control.
            ColorOpacity = alpha;
            Color = color;
            
            Invalidate();
            if (PreviewColorSettingsChanged!= null)
                PreviewColorSettingsChanged();
        }
       
        private void PreviewColorSettingsControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (_InitializeItems)
                {
                    PrepareItems();
                    _InitializeItems = false;
                }
                DrawItems(e);
            }
            catch (Exception ex)
            {
                // Paint exceptions are logged here rather than rethrown.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void PrepareItems() 
        {
            // The outer rectangle is one border thickness smaller so the 1-pixel pen stays inside
            // the client area: at 22x22 it is 0,0,21,21.
            Rectangle _PreviewOuterRect=new Rectangle(
                0,
                0,
                Width - _BorderThickness,
                Height - _BorderThickness);
            // The inner swatch is a square sized from the outer height: at 22x22 it is 4,4,13,13.
            Rectangle _PreviewInnerRect = new Rectangle(
                _PreviewOuterRect.X+_BordePadding,
                _PreviewOuterRect.Y + _BordePadding,
                _PreviewOuterRect.Height - _BordePadding * 2,
                _PreviewOuterRect.Height - _BordePadding * 2);
            _PreviewInnerRect = DrawingUtils.rtl(GlobalFlags.IsArabic, _PreviewInnerRect, _PreviewOuterRect);
            // Corner radius is 10 percent of the height, rounded up: ceil(1.3) = 2 for the inner
            // square and ceil(2.2) = 3 for the outer path.
            _ColorPreviewPath = DrawingUtils.RoundSpecificRectCorners(
                _PreviewInnerRect,
                (int)Math.Ceiling(_PreviewInnerRect.Height * 0.1),
                true,
                true,
                true,
                true
                );
            _PreviewPath = DrawingUtils.RoundSpecificRectCorners(
                _PreviewOuterRect,
                (int)Math.Ceiling(Height * 0.1),
                true,
                true,
                true,
                true
                );
            if (ShowTransparency)
            {
                PrepareColorPreviewRectangles(_PreviewInnerRect);
                // Each square goes through DrawingUtils.rtl against the outer rectangle, the same
                // way as the inner swatch above.
                for (int i = 0; i < _ColorPreviewTransparencyRectangles.Count; i++)
                {
                    _ColorPreviewTransparencyRectangles[i] = DrawingUtils.rtl(
                        GlobalFlags.IsArabic,
                        _ColorPreviewTransparencyRectangles[i],
                        _PreviewOuterRect);

                }
            }
        }
        private void PrepareColorPreviewRectangles(Rectangle colorPreviewRect)
        {
            _ColorPreviewTransparencyRectangles = new List<RectangleF>();
            // This is integer division, so any leftover pixels of the swatch get only the base
            // fill.
            int _width = Convert.ToInt32(colorPreviewRect.Width / _RectDense);
            int _Y1 = colorPreviewRect.Y;
            int _Y2 = _Y1 + _width;
            int _Y3 = _Y2 + _width;
            int _Y4 = _Y3 + _width;
            int _X = colorPreviewRect.X;
            bool _IsFromPoint1 = false;
            // Each column adds two squares with one square's gap between them, and the starting
            // row alternates from column to column, which gives a checkerboard. For the 13-pixel
            // swatch at 4,4 with size 3: X 4 uses Y 7 and 13, X 7 uses Y 4 and 10, X 10 uses Y 7
            // and 13, and X 13 uses Y 4 and 10.
            for (int i = 0; i < _RectDense; i++)
            {
                RectangleF _CurrentPoint1Rect = new RectangleF(_X, _IsFromPoint1 ? _Y1 : _Y2, _width, _width);
                RectangleF _CurrentPoint2Rect = new RectangleF(_X, _IsFromPoint1 ? _Y3 : _Y4, _width, _width);
                _ColorPreviewTransparencyRectangles.Add(_CurrentPoint1Rect);
                _ColorPreviewTransparencyRectangles.Add(_CurrentPoint2Rect);
                _X += _width;
                _IsFromPoint1 = !_IsFromPoint1;
            }
        }

        private void DrawItems(PaintEventArgs e)
        {
            // The caller's smoothing mode is restored in finally, so later drawing on this
            // Graphics is not affected.
            var _SmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                DrawBackground(e.Graphics);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                DrawBorder(e.Graphics);
                DrawColorPreview(e.Graphics);
            }
            finally
            {
                e.Graphics.SmoothingMode = _SmoothingMode;
            }
        }

        private void DrawBackground(Graphics g)
        {
            using (var _PreviewColorBrush = new SolidBrush(_BackColor))
            {
                g.FillPath(_PreviewColorBrush, _PreviewPath);
            }
        }

        private void DrawBorder(Graphics g)
        {
            using (var _PreviewBorderPen = new Pen(_BorderColor, 1))
            {
                g.DrawPath(_PreviewBorderPen, _PreviewPath);
            }
        }
        private void DrawColorPreview(Graphics g)
        {
            // The swatch is first filled with the second checkerboard color, which shows through
            // the gaps between the first-color squares.
            using (var _ColorSelectionBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.ColorSettingsControl_TransperancyRectangles_Color2))
            {
                g.FillPath(_ColorSelectionBrush, _ColorPreviewPath);
            }

            // Alpha is forced to 255, so without transparency the swatch is opaque whatever alpha
            // the stored color has.
            Color _colorPreviewColor=Color.FromArgb(255,Color);
            if (ShowTransparency)
            {
                // Clipping to the rounded swatch trims squares that would reach past its rounded
                // outline.
                g.Clip = new Region(_ColorPreviewPath);
                using (var _TransparencyBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.ColorSettingsControl_TransperancyRectangles_Color1))
                {
                    foreach (var _Rect in _ColorPreviewTransparencyRectangles)
                    {
                        g.FillRectangle(_TransparencyBrush, _Rect);
                    }
                }
                g.ResetClip();
                // With transparency, the overlay uses ColorOpacity: at 0 only the checkerboard
                // shows, and at 255 only the color.
                _colorPreviewColor = Color.FromArgb(ColorOpacity, Color);
            }
            using (var _ColorPreviewBrush = new SolidBrush(_colorPreviewColor))
            {
                g.FillPath(_ColorPreviewBrush, _ColorPreviewPath);
            }
            
            using (var _ColorPreviewPen = new Pen(_colorPreviewColor))
            {
                g.DrawPath(_ColorPreviewPen, _ColorPreviewPath);
            }
        }

        #endregion Methods
    }
}
