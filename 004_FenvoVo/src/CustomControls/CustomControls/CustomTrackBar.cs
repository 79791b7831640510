/*
 * Draws a horizontal slider made of a rounded bar and a knob image taken from the current theme,
 * and maps between pixel positions and a decimal value held within [MinimumValue, MaximumValue].
 * The paint handler computes the bar rectangle and places the knob from Value. The mouse handlers
 * turn cursor positions back into values through that same geometry, so every conversion uses the
 * layout from the last paint. Mouse input snaps to Step increments above MinimumValue, and each
 * real change of Value repaints the control and raises ValueChanged.
 */
namespace FenvoVo.CustomControls.CustomControls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Common;
    using Common.ServerLogger;

    using FenvoVo.ToolTips;

    using ObtaRia;


    public partial class CustomTrackBar : UserControl
	{
        public event EventHandler ValueChanged;

        #region Private Members

        decimal _MinimiumValue;
        decimal _MaximumValue;
        decimal _Step;
        decimal _Value;
        Color _BackColor;
        Image _ControlImage;
        /// <summary>
        /// Knob bounds in client coordinates; the paint handler moves its location and MouseDown
        /// hit-tests against it, so a press starts a drag only on the knob as last drawn.
        /// </summary>
        Rectangle _ControlImageRect;
        bool _IsMoving;
        /// <summary>
        /// Track rectangle, set only by the paint handler. It starts half a knob width in from the
        /// left and is one knob width narrower than the control, so the knob centre can reach
        /// either end; every value/position conversion reads it.
        /// </summary>
        RectangleF _Bar;

        #endregion Private Members

        #region Public Properties

        public decimal MinimumValue
        {
            get { return _MinimiumValue; }
            set { _MinimiumValue = value; }
        }

        public decimal MaximumValue
        {
            get { return _MaximumValue; }
            set { _MaximumValue = value; }
        }

        public decimal Step
        {
            get { return _Step; }
            set { _Step = value; }
        }

        public decimal Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // Upper bound is applied first, then lower, so if MinimumValue exceeds
                // MaximumValue the result is MinimumValue. Values set here are not snapped to
                // Step, and changing the bounds later does not re-clamp the stored value.
                value = Math.Min(value, MaximumValue);
                value = Math.Max(value, MinimumValue);

                // Repaint and ValueChanged happen only on a real change, so moving across the
                // pixels of one step raises the event once.
                if (_Value != value)
                {
                    _Value = value;
                    Invalidate();
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                }
            }
        }
        #endregion Public Properties

        #region Constructors


        public CustomTrackBar()
            : base()
        {
            InitializeComponent();

            _BackColor = ObtaRia.Main.CurrentTheme.TrackBarColor;
            _ControlImage = ObtaRia.Main.CurrentTheme.Chart_DrawingProperties_LineSizeKnob;
            _ControlImageRect = new Rectangle(0, 0, _ControlImage.Width, _ControlImage.Height);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);


            // The bounds are assigned before Value so its clamp uses them; these defaults give 100
            // selectable values of one unit each.
            MaximumValue = new decimal(100);
            MinimumValue = new decimal(1);
            Step = new decimal(1);
            Value = new decimal(10);

            Load += CustomTrackBar_Load;
            SizeChanged += CustomTrackBar_SizeChanged;
            MouseDown += CustomTrackBar_MouseDown;
            MouseUp += CustomTrackBar_MouseUp;
            MouseMove += CustomTrackBar_MouseMove;
            MouseClick += CustomTrackBar_MouseClick;
            MouseWheel += CustomTrackBar_MouseWheel;

            Paint += CustomTrackBar_Paint;

        }


        #endregion Constructors

        #region Event Handlers

        private void CustomTrackBar_Load(object sender, EventArgs e)
        {
            Invalidate();
        }
        private void CustomTrackBar_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        private void CustomTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._ControlImageRect.Contains(e.Location))
            {
                _IsMoving = true;
            }
        }
        private void CustomTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_IsMoving)
            {
                // Subtracting half the knob width turns the cursor position into the knob's left
                // edge, the form GetValueFromMouseLocation expects; it adds the half width back,
                // so the knob centre follows the cursor.
                decimal mouseX = (decimal)e.Location.X - this._ControlImageRect.Width / 2;
                Value = GetValueFromMouseLocation(mouseX);
            }
        }
        private void CustomTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            _IsMoving = false;
        }
        /// <summary>
        /// Any click, on or off the knob, jumps the value to the clicked position; this also runs
        /// on the release that ends a drag.
        /// </summary>
        private void CustomTrackBar_MouseClick(object sender, MouseEventArgs e)
        {
            decimal mouseX = (decimal)e.Location.X - this._ControlImageRect.Width / 2;
            Value = GetValueFromMouseLocation(mouseX);
        }
        private void CustomTrackBar_MouseWheel(object sender, MouseEventArgs e)
        {
            bool up = e.Delta > 0;
            // Each notch moves the knob by 5% of the bar width and converts back. Example: a
            // 200-pixel bar with 100 slots (step width 2) shifts 10 pixels, so Value 31 becomes
            // 36.
            decimal singleStepWidth = (decimal)_Bar.Width * (decimal)0.05;
            decimal currentPositionInRelativeValue = GetMouseLocationFromValue(Value);
            currentPositionInRelativeValue += up ? singleStepWidth : -singleStepWidth;
            decimal newValue = GetValueFromMouseLocation(currentPositionInRelativeValue);
            // If rounding swallowed the move on a scroll up, one Step is forced; scrolling down
            // has no such fallback.
            if (up && newValue <= Value)
                newValue = Value + Step;
            Value = newValue;
        }
        private void CustomTrackBar_Paint(object sender, PaintEventArgs e)
        {
            SmoothingMode oldMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                float barHeight = 10;
                // Bar is 10 pixels tall, centred vertically one pixel high, and inset by half the
                // knob image width on each side.
                _Bar = new RectangleF(_ControlImage.Width / 2, (float)(this.Height / 2 - barHeight / 2 - 1), this.Width - _ControlImage.Width, barHeight);
                using (var barBrush = new SolidBrush(_BackColor))
                using (var barPath = DrawingUtils.RoundedRectangle(Rectangle.Round(_Bar), 3, 0))
                    e.Graphics.FillPath(barBrush, barPath);

                decimal relativeXPosition = GetMouseLocationFromValue(Value);
                // relativeXPosition already holds Bar.X minus half a knob width; adding Bar.X
                // again and subtracting another half width cancel out, so the knob's left edge
                // sits (Value - MinimumValue) / Step step widths from the control's left and its
                // centre lies that far along the bar. With a 20-pixel knob, a 200-pixel bar and
                // Value 31 the knob spans 60 to 80.
                _ControlImageRect.Location = new Point((int)_Bar.X + (int)relativeXPosition - _ControlImageRect.Width / 2, _ControlImageRect.Y);
                e.Graphics.DrawImageUnscaledAndClipped(_ControlImage, _ControlImageRect);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldMode;
            }
        }

        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// Converts the mouse coordinate to the internal value.
        /// </summary>
        /// <param name="mouseXLocation">Coordinate relative to the given left bound in the range [0, self.Width]</param>
        /// <returns></returns>
        private decimal GetValueFromMouseLocation(decimal mouseXLocation)
        {
            //Since the track bar mouse event is a distance to the left edge of the track, we must strip the leftmost margin of the control.
            //to that, we recalculate it to a distance from their starting point.
            mouseXLocation -= (decimal)_Bar.X;

            //Add half the image width since the position of the bar is dependent on the middle of the image.
            mouseXLocation += _ControlImageRect.Width / 2;

            // Pixels divided by step width give a slot count, and times Step give the value above
            // MinimumValue. Example: 220-pixel control, 20-pixel knob, click at X 70: 60 after the
            // caller, 50 after removing Bar.X, 60 after adding half the knob, 30 slots, Value 31.
            decimal stepSize = this.GetStepWidth();
            // Subtracting offset % Step truncates toward zero, so a position left of the bar gives
            // a negative result that the Value setter clamps to MinimumValue.
            decimal offset = mouseXLocation / stepSize * this.Step;

            //Remove the remainder component to avoid fractions.
            return offset - offset % this.Step + this.MinimumValue;
        }

        /// <summary>
        /// Converts the internal value of the control to the X component of the point processed in the mouse event handlers.
        /// </summary>
        /// <param name="value">Value in the range [MinimumValue, MaximumValue]</param>
        /// <returns></returns>
        private decimal GetMouseLocationFromValue(decimal value)
        {
            // Inverse of GetValueFromMouseLocation, including the half-knob subtraction, so the
            // mouse wheel can round-trip a value through pixels: in the example above, 31 maps
            // back to 60.
            return (value - MinimumValue) / Step * this.GetStepWidth() + (decimal)_Bar.X - _ControlImageRect.Width / 2;
        }

        /// <summary>
        /// Gets the component size corresponding to each "Step" value in the
        /// range of [MinimumValue, MaximumValue].
        /// </summary>
        /// <returns></returns>
        private decimal GetStepWidth()
        {
            // The range holds (MaximumValue - MinimumValue) / Step + 1 selectable values, and the
            // bar is split evenly among them. With the defaults there are 100 slots, so a
            // 200-pixel bar gives 2 pixels per step.
            decimal realRange = MaximumValue - MinimumValue;
            realRange /= Step;
            realRange += 1;
            return ((decimal)_Bar.Width) / realRange;
        }


        #endregion Private Methods
    }
}
