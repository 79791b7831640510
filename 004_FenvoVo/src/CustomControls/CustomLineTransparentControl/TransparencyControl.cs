/*
 * Draws a horizontal opacity slider: a rounded track with a checkerboard under a gradient of
 * SelectedColor, plus a knob image the user drags or clicks to move. The value is kept on a 0–255
 * scale in _LineTransparentOutOf255 and exposed through OpacityPercentage. Paint turns the value
 * into a knob X, and the mouse handlers turn a knob X back into the value. Writing the value only
 * raises the refresh flag, so the next Paint rebuilds the track geometry before placing the knob.
 * Under GlobalFlags.IsArabic the mapping is mirrored, and each knob move repaints and raises
 * TransparencyChanged.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;
using Common;
using Common.ServerLogger;

namespace FenvoVo.CustomControls.CustomLineTransparentControl
{
    public class TransparencyControl : UserControl
    {
        #region Declarations
        /// <summary>
        /// Backing value. OpacityPercentage multiplies it by 2.55 on read and divides by 2.55 on
        /// write, and Convert.ToInt32 rounds it each way.
        /// </summary>
        private int _LineTransparentOutOf255 = 0;
        private Color _SelectedColor;
        private Color _PercentageForeColor;
        private GraphicsPath roundRectGraph;
        private Rectangle circleRect;
        private Rectangle waveRect;
        private Point circleLocation;
        /// <summary>
        /// Checker squares for the track, rebuilt by PrepareTransparencyPreviewRectangles whenever
        /// refresh is set.
        /// </summary>
        private List<Rectangle> _lstTrasparentPreview;
        /// <summary>
        /// Set by the constructor and the OpacityPercentage setter, and cleared at the end of every
        /// Paint; while it is set, Paint rebuilds the track and recomputes the knob position.
        /// </summary>
        private bool refresh = true;
        /// <summary>
        /// Holds the last value written by UpdatePercentage, which is an OpacityPercentage value
        /// and not a pixel position; Paint compares it with the current value.
        /// </summary>
        private int prevCircleX;
        /// <summary>
        /// Margin in pixels on each side of the track; MyWidth and the track rectangle are derived
        /// from it.
        /// </summary>
        private int circleWidth = 10;
        /// <summary>
        /// True from a MouseDown on the knob until the next MouseUp; MouseMove moves the knob only
        /// while it is set.
        /// </summary>
        private bool _MouseCaptureCircle;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Delegates
        public delegate void LineTransparentChangedEventHandler();
        #endregion

        #region "Events"
        /// <summary>
        /// Raised with no arguments after each knob move; handlers read OpacityPercentage to get
        /// the new value.
        /// </summary>
        public event LineTransparentChangedEventHandler TransparencyChanged;
        #endregion

        #region Public Properties

        #region "int TransparencyPercentage"
        //Helper Property
        public int OpacityPercentage
        {
            get
            {
                // Round trip example: writing 100 stores Convert.ToInt32(39.2) = 39, and reading
                // then gives Convert.ToInt32(99.45) = 99, so a value can read back slightly
                // changed.
                return Convert.ToInt32(_LineTransparentOutOf255 * 2.55);
            }
            set
            {
                // Does not repaint; the new knob position appears at the next Paint, which sees
                // refresh set.
                _LineTransparentOutOf255 = Convert.ToInt32(value / 2.55);
                refresh = true;
            }
        }
        #endregion

        #region "Color SelectedColor"
        public Color SelectedColor
        {
            get
            {
                return _SelectedColor;
            }
            set
            {
                _SelectedColor = value;
                this.Invalidate();
            }
        }
        #endregion

        #region "PercentageForeColor"
        public Color PercentageForeColor
        {
            get
            {
                return _PercentageForeColor;
            }
            set
            {
                _PercentageForeColor = value;
            }
        }
        #endregion

        #endregion

        #region Constructor
        public TransparencyControl()
        {
            refresh = true;
            circleWidth = 10;
            PercentageForeColor = Main.CurrentTheme.LabelForeColor;
            // Double-buffered user painting avoids flicker while dragging, and ResizeRedraw
            // invalidates the whole control on each resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            // Runs after InitializeComponent, so its defaults are applied on top of the designer
            // size.
            InitDesigner();
            this.Paint += new PaintEventHandler(LineTransparentControl_Paint);
            this.MouseMove += new MouseEventHandler(LineTransparentControl_MouseMove);
            this.MouseClick += new MouseEventHandler(LineTransparentControl_MouseClick);
            this.MouseDown += new MouseEventHandler(LineTransparentControl_MouseDown);
            this.MouseUp += new MouseEventHandler(LineTransparentControl_MouseUp);
        }
        #endregion

        #region InitDesigner
        private void InitDesigner()
        {
            //default values 
            this.BackColor = Color.Transparent;
            // Goes through the setter, which invalidates; DrawTransparencyPreview compares
            // SelectedColor with this same theme color to pick the outline color.
            SelectedColor = Main.CurrentTheme.TransparencyControl_SelectedColor;
            OpacityPercentage = 0;
        }
        #endregion

        #region Paint

        #region "Paint"
        private void LineTransparentControl_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                if (refresh)
                {
                    PrepareItems();
                    // The knob starts at Y = waveRect.Top - 5, which is 3 px with circleWidth 10.
                    circleLocation = new Point(waveRect.Left - 10, waveRect.Top - 5);
                }
                if (refresh || OpacityPercentage != this.prevCircleX)
                {
                    // Maps 0–255 onto the track: a Width of 225 gives MyWidth 205, and value 125
                    // gives X = (int)(205 * 125 / 255.0) = 100, or 105 when mirrored under
                    // IsArabic.
                    this.circleLocation.X = (int)(MyWidth * (OpacityPercentage / 255.0));
                    if (GlobalFlags.IsArabic)
                        this.circleLocation.X = MyWidth - this.circleLocation.X;
                }
                DrawItems(e);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Cleared even when painting throws.
                refresh = false;
            }
        }

        /// <summary>
        /// Track length is the control width minus circleWidth on both sides, so 225 - 20 = 205 at
        /// the designer size.
        /// </summary>
        private int MyWidth => this.Width - 2 * circleWidth;


        private void PrepareItems()
        {
            // Track rectangle is (circleWidth, circleWidth - 2, MyWidth, circleWidth - 1), which
            // is (10, 8, MyWidth, 9) by default; its rounded path is used both to fill and to
            // clip.
            waveRect = new Rectangle();
            waveRect.Location = new Point(circleWidth, circleWidth - 2);
            waveRect.Size = new Size(MyWidth, circleWidth - 1);
            roundRectGraph = DrawingUtils.RoundSpecificRectCorners(waveRect, 2, true, true, true, true);
            PrepareTransparencyPreviewRectangles(waveRect);
        }

        private void PrepareTransparencyPreviewRectangles(Rectangle transparencyPreviewRect)
        {
            _lstTrasparentPreview = new List<Rectangle>();
            int squreWidth = 4;
            // Squares are 4 px wide and laid left to right, alternating between rows at Y+1 and
            // Y+5 and starting with the lower row; the last square may run past the right edge,
            // and the clip to the rounded path cuts it off.
            int firstRowTop = transparencyPreviewRect.Y + 1;
            int secondRowTop = firstRowTop + squreWidth;
            int tmpLeft = transparencyPreviewRect.X;
            bool is1stRow = false;
            while (tmpLeft < transparencyPreviewRect.Width + transparencyPreviewRect.X)
            {
                Rectangle tmpRect = new Rectangle(tmpLeft, is1stRow ? firstRowTop : secondRowTop, squreWidth, squreWidth);
                _lstTrasparentPreview.Add(tmpRect);
                tmpLeft += squreWidth;
                is1stRow = !is1stRow;
            }
        }


        private void DrawItems(PaintEventArgs e)
        {
            // Anti-aliasing applies only to the track, and the old mode is restored before the
            // knob image is drawn, even if drawing throws.
            SmoothingMode oldMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                DrawTransparencyPreview(e.Graphics);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldMode;
            }
            DrawCircle(e.Graphics);
        }



        private void DrawTransparencyPreview(Graphics g)
        {
            // Layers: a base fill, then the checker squares clipped to the rounded path, then the
            // gradient over both, then the outline.
            using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.TransparencyControl_TransperancyRectangles_Color2))
            {
                g.FillPath(brush, roundRectGraph);
            }
            g.Clip = new Region(roundRectGraph);
            using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.TransparencyControl_TransperancyRectangles_Color1))
            {
                foreach (Rectangle tmpRect in _lstTrasparentPreview)
                {
                    g.FillRectangle(brush, tmpRect);
                }
            }
            g.ResetClip();
            if (GlobalFlags.IsArabic)
            {
                // The gradient runs from SelectedColor to Color.Empty here, the reverse of the
                // other branch, in line with the mirrored knob mapping.
                using (LinearGradientBrush brush = new LinearGradientBrush(waveRect, SelectedColor, Color.Empty, LinearGradientMode.Horizontal))
                {
                    g.FillPath(brush, roundRectGraph);
                }
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(waveRect, Color.Empty, SelectedColor, LinearGradientMode.Horizontal))
                {
                    g.FillPath(brush, roundRectGraph);
                }
            }
            // With the theme's default selected color, the outline uses CheckBoxBorderColorInner;
            // any other color outlines in itself.
            using (Pen pen = new Pen(SelectedColor == Main.CurrentTheme.TransparencyControl_SelectedColor ? Main.CurrentTheme.CheckBoxBorderColorInner : SelectedColor, 1))
            {
                g.DrawPath(pen, roundRectGraph);
            }
        }

        private void DrawCircle(Graphics g)
        {
            // circleRect takes the knob image size and is kept for the MouseDown hit test and the
            // half-width offset in UpdateCircleLocation.
            circleRect = new Rectangle(circleLocation, Main.DarkTheme.Chart_DrawingProperties_LineSizeKnob.Size);
            g.DrawImageUnscaledAndClipped(Main.DarkTheme.Chart_DrawingProperties_LineSizeKnob, circleRect);
        }
        #endregion

        #endregion

        #region Mouse

        private void UpdatePercentage(int x)
        {
            // Converts a knob X to 0–255. Example: X 102 with MyWidth 205 gives 126, or 129 when
            // mirrored; the setter stores 49, which reads back as 125.
            int temp = (int)((x / (double)MyWidth) * 255);
            if (GlobalFlags.IsArabic)
            {
                temp = 255 - temp;
            }
            OpacityPercentage = temp;
            // Records the rounded value read back through the getter, not temp.
            this.prevCircleX = OpacityPercentage;
        }
        private bool UpdateCircleLocation(int tmpNewValue)
        {
            // Clamps to the track, then centres the knob on the pointer. Before the first
            // DrawCircle, circleRect.Width is 0, so no offset is applied.
            tmpNewValue = Math.Max(tmpNewValue, waveRect.Left);
            tmpNewValue = Math.Min(tmpNewValue, waveRect.Right);

            tmpNewValue = tmpNewValue - circleRect.Width / 2;
            // With integer positions this returns false only when X is unchanged, and callers then
            // skip the repaint and the event.
            if (Math.Abs(tmpNewValue - circleLocation.X) < 1)
            {
                return false;
            }
            circleLocation.X = tmpNewValue;

            return true;
        }

        private void LineTransparentControl_MouseMove(Object sender, MouseEventArgs e)
        {
            if (_MouseCaptureCircle && Cursor.Current != Cursors.Hand)
            {
                Cursor.Current = Cursors.Hand;
            }
            if (!_MouseCaptureCircle && Cursor.Current != Cursors.Default)
            {
                Cursor.Current = Cursors.Default;
            }
            if (!_MouseCaptureCircle)
            {
                return;
            }
            // The knob follows the pointer only while a drag that began on the knob is active.
            if (!UpdateCircleLocation(e.X))
            {
                return;
            }
            HandleLineSettingsChanged();
        }

        private void LineTransparentControl_MouseClick(Object sender, MouseEventArgs e)
        {
            // A click anywhere jumps the knob to the click point. MouseClick also fires after a
            // drag ends, and nothing happens then if the position is unchanged.
            if (!UpdateCircleLocation(e.X))
            {
                return;
            }
            HandleLineSettingsChanged();
        }
        private void LineTransparentControl_MouseDown(Object sender, MouseEventArgs e)
        {
            // A drag starts only when the press hits the knob as it was last drawn.
            if (circleRect.Contains(e.Location))
            {
                _MouseCaptureCircle = true;
            }
        }
        private void LineTransparentControl_MouseUp(Object sender, MouseEventArgs e)
        {
            _MouseCaptureCircle = false;
        }
        private void HandleLineSettingsChanged()
        {
            // Uses the knob's left edge, not the pointer. Because the setter flags refresh, the
            // following Paint derives X again from the rounded value, which can shift the knob by
            // a pixel.
            UpdatePercentage(circleLocation.X);
            this.Invalidate();
            // The event fires before the queued repaint runs, but OpacityPercentage already holds
            // the new value.
            if (TransparencyChanged != null)
            {
                TransparencyChanged.Invoke();
            }
        }


        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(225, 27);

        }
        #endregion
        #endregion
    }
}
