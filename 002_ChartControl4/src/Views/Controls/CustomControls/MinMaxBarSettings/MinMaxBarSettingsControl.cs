/*
 * Implements a two-knob range slider that edits MinValue and MaxValue between Minimum and Maximum
 * on a horizontal track. Every paint recomputes the track, the knob rectangles and the highlighted
 * segment from the current values, mirrored when GlobalFlags.IsArabic is set. MouseDown marks the
 * knob under the pointer, MouseMove drags the marked knob, and a click that did not end a drag
 * moves whichever knob is nearer. Pixel positions and values are converted through ratio. Dragged
 * or clicked values are clamped so the minimum stays between Minimum and MaxValue and the maximum
 * between MinValue and Maximum.
 */
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ChartControl4.Views.Controls.CustomControls.MinMaxBarSettings
{
    public class MinMaxBarSettingsControl : UserControl
    {
        /// <summary>
        /// Public delegate fields rather than events. Each is invoked with this control and null
        /// EventArgs only when the matching value actually changes.
        /// </summary>
        public EventHandler MinValueChanged;
        public EventHandler MaxValueChanged;

        private double _Minimum;
        private double _Maximum;
        private double _MinValue;
        private double _MaxValue;

        /// <summary>
        /// Per-knob hit rectangle and drag flag. The objects are reference types, so the handlers
        /// update them in place.
        /// </summary>
        private MinMaxCircleInfo Circle_Min;
        private MinMaxCircleInfo Circle_Max;

        /// <summary>
        /// SliderRect is the full track; BackgroundRect is the highlighted segment between the two
        /// knobs.
        /// </summary>
        private Rectangle SliderRect;
        private Rectangle BackgroundRect;

        private GraphicsPath SliderGraphicsPath;
        private GraphicsPath BackgroundGraphicsPath;

        /// <summary>
        /// An int margin in pixels around the track; inside this class it hides the inherited
        /// Control.Padding property.
        /// </summary>
        private int Padding = 10;
        /// <summary>
        /// Set while a knob is being dragged. WinForms raises MouseClick before MouseUp, so the
        /// click that ends a drag still sees it and is ignored.
        /// </summary>
        private bool _MouseDown;

        private IContainer components;

        /// <summary>
        /// Not repainted on change. Minimum equal to Maximum makes ratio infinite or NaN.
        /// </summary>
        public double Minimum
        {
            get { return _Minimum; }
            set { _Minimum = value; }
        }

        public double Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; }
        }

        /// <summary>
        /// Not clamped here; only UpdateMinValue clamps. The equality check keeps repaints and
        /// MinValueChanged limited to real changes.
        /// </summary>
        public double MinValue
        {
            get { return _MinValue; }
            set
            {
                if (_MinValue != value)
                {
                    _MinValue = value;
                    Invalidate();
                    if (MinValueChanged != null)
                        MinValueChanged(this, null);
                }
            }
        }

        public double MaxValue
        {
            get { return _MaxValue; }
            set
            {
                if (_MaxValue != value)
                {
                    _MaxValue = value;
                    Invalidate();
                    if (MaxValueChanged != null)
                        MaxValueChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Both knob holders are created before the mouse handlers are attached, because every
        /// handler reads them.
        /// </summary>
        public MinMaxBarSettingsControl()
        {
            BackColor = Color.Transparent;
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            Circle_Min = new MinMaxCircleInfo();
            Circle_Max = new MinMaxCircleInfo();
            Paint += MinMaxBarSettingsControl_Paint;
            MouseMove += MinMaxBarSettingsControl_MouseMove;
            MouseClick += MinMaxBarSettingsControl_MouseClick;
            MouseDown += MinMaxBarSettingsControl_MouseDown;
            MouseUp += MinMaxBarSettingsControl_MouseUp;
        }


        #region Tools
        /// <summary>
        /// At the default width of 225 this is 205.
        /// </summary>
        private int ActualWidth
        {
            get { return Width - 2 * Padding; }
        }
        #endregion

        void MinMaxBarSettingsControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                PrepareItems();
                DrawItems(e);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on every paint, so the layout follows size and value changes. With the default
        /// 225x27 size, SliderRect is (10, 8, 205, 9) and the knobs sit at y=3. With Minimum 0,
        /// Maximum 100 and MinValue 20, ratio is 2.05. GetMouseLocationFromValue then gives 51, so
        /// the min knob's X is 10+51 minus the knob image width.
        /// </summary>
        private void PrepareItems()
        {
            SliderRect = new Rectangle(Padding, Padding - 2, ActualWidth, Padding - 1);
            SliderGraphicsPath = Common.DrawingUtils.RoundSpecificRectCorners(SliderRect, 2, true, true, true, true);

            Size lineSizeKnobSize = ObtaRia.Main.DarkTheme.Chart_DrawingProperties_LineSizeKnob.Size;
            int KnobY = SliderRect.Top - 5;
            int MinXPoint = SliderRect.Left + (int)GetMouseLocationFromValue(_MinValue) - lineSizeKnobSize.Width;
            int MaxXPoint = SliderRect.Left + (int)GetMouseLocationFromValue(_MaxValue) - lineSizeKnobSize.Width;

            Circle_Min.Rectangle = new Rectangle(new Point(MinXPoint, KnobY), lineSizeKnobSize);
            Circle_Max.Rectangle = new Rectangle(new Point(MaxXPoint, KnobY), lineSizeKnobSize);

            BackgroundRect = new Rectangle(MinXPoint + lineSizeKnobSize.Width / 2, SliderRect.Top,
                                           Math.Abs(MaxXPoint - MinXPoint), SliderRect.Height);

            // Knobs and the highlighted segment are mirrored against the track after their LTR
            // positions are known.
            Circle_Min.Rectangle = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, Circle_Min.Rectangle, SliderRect);
            Circle_Max.Rectangle = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, Circle_Max.Rectangle, SliderRect);
            BackgroundRect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, BackgroundRect, SliderRect);

            BackgroundGraphicsPath = Common.DrawingUtils.RoundSpecificRectCorners(BackgroundRect, 2, true, true, true, true);
        }

        /// <summary>
        /// The bar is anti-aliased, and the finally block restores smoothing even if drawing fails.
        /// The knobs are drawn afterwards so they sit on top of the bar.
        /// </summary>
        private void DrawItems(PaintEventArgs e)
        {
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                DrawMinMaxBarPreview(e.Graphics);
            }
            finally
            {
                e.Graphics.SmoothingMode = smoothingMode;
            }

            DrawMinMaxCircles(e.Graphics);
        }

        private void DrawMinMaxBarPreview(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.MinMaxBarSettingsControl_OutRangeBackColor))
                g.FillPath(brush, SliderGraphicsPath);
            using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.MinMaxBarSettingsControl_InRangeBackColor))
                g.FillPath(brush, BackgroundGraphicsPath);
        }

        private void DrawMinMaxCircles(Graphics g)
        {

            // The knob bitmap is drawn at its own size and cut to the knob rectangle.
            g.DrawImageUnscaledAndClipped(ObtaRia.Main.DarkTheme.Chart_DrawingProperties_LineSizeKnob, Circle_Min.Rectangle);
            g.DrawImageUnscaledAndClipped(ObtaRia.Main.DarkTheme.Chart_DrawingProperties_LineSizeKnob, Circle_Max.Rectangle);
        }

        /// <summary>
        /// Subtracts half the knob width here; GetValueFromMouseLocation adds it back. The result
        /// is clamped to Minimum..MaxValue, with Minimum applied last.
        /// </summary>
        private void UpdateMinValue(int tmpNewValue)
        {
            tmpNewValue = tmpNewValue - Circle_Min.Rectangle.Width / 2;
            double val = GetValueFromMouseLocation(tmpNewValue);
            val = Math.Min(val, _MaxValue);
            val = Math.Max(val, Minimum);
            MinValue = val;
        }

        private void UpdateMaxValue(int tmpNewValue)
        {
            tmpNewValue = tmpNewValue - Circle_Max.Rectangle.Width / 2;
            double val = GetValueFromMouseLocation(tmpNewValue);
            val = Math.Min(val, Maximum);
            val = Math.Max(val, _MinValue);
            MaxValue = val;
        }

        #region Tools
        /// <summary>
        /// Pixels per value unit along the track.
        /// </summary>
        private double ratio
        {
            get { return (SliderRect.Width / (Maximum - Minimum)); }
        }

        /// <summary>
        /// Example: a click at x=112 with ratio 2.05 and Minimum 0 leaves 102 after the offsets.
        /// 102/2.05 is 49.76, and removing the fraction gives 49. With IsArabic set it counts down
        /// from Maximum, giving 51.
        /// </summary>
        private double GetValueFromMouseLocation(double xLocation)
        {
            xLocation = xLocation - SliderRect.Left;
            xLocation = xLocation + Circle_Min.Rectangle.Width / 2;
            var indTmp = xLocation / ratio;
            indTmp = indTmp - (indTmp % 1);
            if (!Common.GlobalFlags.IsArabic)
                return indTmp + Minimum;
            else
                return Maximum - indTmp;

        }

        /// <summary>
        /// Inverse of GetValueFromMouseLocation without truncation or mirroring; PrepareItems
        /// applies the RTL mirror afterwards.
        /// </summary>
        private double GetMouseLocationFromValue(double value)
        {
            return (value - Minimum) * ratio + SliderRect.Left;
        }

        /// <summary>
        /// Compares against the midpoint of the highlighted segment. The min knob sits on the right
        /// in RTL, so the test flips, and an exact midpoint goes to min in LTR and to max in RTL.
        /// </summary>
        private bool IsNearestToMinCircle(int xLocation)
        {
            int Middle = BackgroundRect.Left + (BackgroundRect.Width / 2);
            if ((!Common.GlobalFlags.IsArabic && xLocation <= Middle) || (Common.GlobalFlags.IsArabic && xLocation > Middle))
                return true;
            return false;
        }
        #endregion

        void MinMaxBarSettingsControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Records whether a drag is in progress for the click handler.
            _MouseDown = Circle_Min.IsMouseDown || Circle_Max.IsMouseDown;
            if (Circle_Min.IsMouseDown)
            {
                UpdateMinValue(e.X);
            }
            else if (Circle_Max.IsMouseDown)
            {
                UpdateMaxValue(e.X);
            }
        }

        void MinMaxBarSettingsControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Skips the click that ends a drag so the knob isn't moved a second time.
            if (_MouseDown) return;
            int newVal = e.X;
            if (IsNearestToMinCircle(newVal))
            {
                UpdateMinValue(newVal);
            }
            else
            {
                UpdateMaxValue(newVal);
            }
        }

        void MinMaxBarSettingsControl_MouseDown(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            Rectangle rect_Min = Circle_Min.Rectangle;
            Rectangle rect_Max = Circle_Max.Rectangle;
            // When the knobs overlap and both contain the point, only the nearer one is marked, so
            // a single press never drags both.
            if (rect_Min.Contains(location) && rect_Max.Contains(location))
            {
                if (IsNearestToMinCircle(location.X))
                {
                    Circle_Min.IsMouseDown = true;
                }
                else
                {
                    Circle_Max.IsMouseDown = true;
                }
            }
            else
            {
                Circle_Min.IsMouseDown = rect_Min.Contains(location);
                Circle_Max.IsMouseDown = rect_Max.Contains(location);
            }
        }

        void MinMaxBarSettingsControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears both drag flags and the drag marker so the next click is handled normally.
            Circle_Min.IsMouseDown = false;
            Circle_Max.IsMouseDown = false;
            _MouseDown = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Size = new Size(225, 27);
        }
    }

    /// <summary>
    /// Mutable holder pairing a knob's rectangle with whether it is currently being dragged.
    /// </summary>
    public class MinMaxCircleInfo
    {
        private Rectangle _Rectangle;
        private bool _IsMouseDown;
        public Rectangle Rectangle
        {
            get { return _Rectangle; }
            set { _Rectangle = value; }
        }

        public bool IsMouseDown
        {
            get { return _IsMouseDown; }
            set { _IsMouseDown = value; }
        }


    }



}
