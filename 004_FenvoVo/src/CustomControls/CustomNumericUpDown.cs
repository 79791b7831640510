/*
 * Wraps a nested spinner in a transparent control that paints a rounded, theme-colored frame
 * around it. The numeric settings, the value and the events are forwarded to and from that
 * spinner. The outer control places the spinner during its own paint: inset from the start edge
 * and centered vertically. The nested spinner removes the base arrow buttons and draws two small
 * arrows beside its text box. It hit-tests the arrow rectangles stored at paint time, steps the
 * value once per click, then steps again on a timer that speeds up while the button is held. Enter
 * in the text box parses, clamps and writes back the typed number, and TextChanged is guarded
 * against re-entering itself.
 */
using Common;
using Common.Controls;
using Common.ServerLogger;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class CustomNumericUpDown : Control, IPainter
    {
        /// <summary>
        /// Designer container created in InitializeComponent; Dispose disposes it only when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Each of these is raised with this control as sender when the inner spinner raises the
        /// matching event, so handlers receive the wrapper rather than the inner spinner.
        /// </summary>
        public event EventHandler ValueChanged;
        public event EventHandler TextChanged;
        public event EventHandler GotFocus;

        #region Precision 

        /// <summary>
        /// Forwards to the inner spinner's own Step, the amount the Up and Down keys and the arrow
        /// buttons add or subtract; the constructor sets it to 1.
        /// </summary>
        public decimal Step
        {
            get
            {
                return this._numericUpDown.Step;
            }
            set
            {
                this._numericUpDown.Step = value;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Reports the inner spinner's focus, because keyboard input goes there and OnGotFocus
        /// passes focus straight on to it.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return _numericUpDown.Focused;
            }
        }
        public int DecimalPlaces
        {
            get
            {
                return _numericUpDown.DecimalPlaces;
            }
            set
            {
                this._numericUpDown.DecimalPlaces = value;
            }
        }
        /// <summary>
        /// Reads and writes the inner spinner's Value; the Enter handler clamps to
        /// MinValue..MaxValue before assigning here.
        /// </summary>
        public decimal NumValue
        {
            get
            {
                return this._numericUpDown.Value;
            }
            set
            {
                _numericUpDown.Value = value;
            }
        }
        public decimal MinValue
        {
            get
            {
                return this._numericUpDown.Minimum;
            }
            set
            {
                this._numericUpDown.Minimum = value;
            }
        }
        public decimal MaxValue
        {
            get
            {
                return this._numericUpDown.Maximum;
            }
            set
            {
                this._numericUpDown.Maximum = value;
            }
        }
        public bool ThousandsSeparator
        {
            get
            {
                return this._numericUpDown.ThousandsSeparator;
            }
            set
            {
                this._numericUpDown.ThousandsSeparator = value;
            }
        }
        public bool IsRightToLeft
        {
            get
            {
                return this.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Read only in DoPaintMe, where false skips the outline but the rounded background is
        /// still filled; the constructor sets it to true.
        /// </summary>
        private bool _showBorder;
        public bool ShowBorder
        {
            get { return _showBorder; }
            set { _showBorder = value; }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Color is a struct, so these hold copies of the theme colors taken when the control is
        /// built.
        /// </summary>
        private Color _Border = ObtaRia.Main.CurrentTheme.NumericUpDown_BorderColor;

        private Color _backColor = ObtaRia.Main.CurrentTheme.NumericUpDown_BackColor;

        private Color _foreColor = ObtaRia.Main.CurrentTheme.NumericUpDown_ForeColor;

        /// <summary>
        /// Editor that every numeric property delegates to; built in the constructor with this
        /// control as its parent control for width calculations.
        /// </summary>
        private NumericUpDown _numericUpDown;

        /// <summary>
        /// Set while numericTextChange rewrites the text, so the TextChanged raised by that rewrite
        /// returns at once instead of recursing.
        /// </summary>
        private bool numericSelectChange;

        #endregion
        #region Constructor
        public CustomNumericUpDown()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                // Transparent back color support lets the corners outside the rounded frame show
                // the parent, and user painting with double buffering lets DoPaintMe draw the
                // whole surface.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint, true);


                this.AutoSize = false;
                this.ShowBorder = true;


                // Passing this lets the spinner size its text box from this control's client
                // width.
                this._numericUpDown = new NumericUpDown(this);



                this._numericUpDown.ValueChanged += numericValueChange;
                this._numericUpDown.TextChanged += numericTextChange;
                this._numericUpDown.GotFocus += NumericUpDown_GotFocus;
                this._numericUpDown.KeyUp += numericKeyUp;
                // No native border, since DoPaintMe draws the rounded outline around the spinner.
                this._numericUpDown.BorderStyle = System.Windows.Forms.BorderStyle.None;

                this._numericUpDown.BackColor = _backColor;
                this._numericUpDown.ForeColor = this._foreColor;
                // Minimum 1 is the lower bound for arrow steps and for clamping on Enter until a
                // caller changes MinValue.
                this._numericUpDown.Minimum = 1;
                this._numericUpDown.Step = 1;
                // The spinner is not a tab stop; tabbing lands on this control, and OnGotFocus
                // forwards focus to the spinner.
                this._numericUpDown.TabStop = false;
                this.Controls.Add(this._numericUpDown);
                BackColor = Color.Transparent;

            }
            catch (System.Exception ex)
            {
                // Construction errors are logged and not rethrown, so the constructor does not
                // throw.
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this._numericUpDown.Focus();
        }

        /// <summary>
        /// Painting is handed to DrawingUtils.paintMe with this control; the drawing steps
        /// themselves are in DoPaintMe.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        public void DoPaintMe(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // Layout is redone on every paint. Example: Width 100 gives the spinner a width of 94.
            // Left-to-right it sits at x 4, right-to-left at 100 - 94 - 4 = 2, and with Height 30
            // and a spinner height of 20 it sits at y 5 either way.
            if (IsRightToLeft)
            {
                _numericUpDown.RightToLeft = RightToLeft.Yes;
                this._numericUpDown.Size = new Size(Width - 6, this._numericUpDown.Height);
                this._numericUpDown.Location = new Point(this.Width - this._numericUpDown.Width - 4, 
                    (this.Height - this._numericUpDown.Height) / 2);
            }
            else
            {
                this._numericUpDown.Size = new Size(Width - 6, this._numericUpDown.Height);
                this._numericUpDown.Location = new Point(4, (this.Height - this._numericUpDown.Height) / 2);
            }
            System.Drawing.Drawing2D.SmoothingMode previousSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The rectangle is one pixel narrower and shorter than the client area, so the 1
                // px outline drawn on its edge stays inside the control.
                using (GraphicsPath refBorder = Common.DrawingUtils.RoundedRectangle(new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 5, 0))
                {
                    using (SolidBrush brush = new SolidBrush(this._backColor))
                    {
                        e.Graphics.FillPath(brush, refBorder);
                    }
                    if (ShowBorder)
                    {
                        using (System.Drawing.Pen borderPen = new System.Drawing.Pen(this._Border))
                        {
                            e.Graphics.DrawPath(borderPen, refBorder);
                        }
                    }
                }
            }
            finally
            {
                // Restoring in finally keeps anti-aliasing from carrying over to later drawing on
                // the same Graphics, even if a draw call throws.
                e.Graphics.SmoothingMode = previousSmoothingMode;
            }
        }

        private void numericValueChange(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        private void NumericUpDown_GotFocus(object sender, EventArgs e)
        {
            if (this.GotFocus != null)
            {
                this.GotFocus(this, e);
            }
        }

        private void numericTextChange(object sender, EventArgs e)
        {
            if (this.numericSelectChange)
            {
                return;
            }

            this.numericSelectChange = true;
            try
            {
                
                // With thousands separators on, the text is assigned to itself and the caret is
                // moved to the end; that assignment raises TextChanged again, which the flag above
                // turns away.
                if (this.ThousandsSeparator)
                {
                    this._numericUpDown.Text = this._numericUpDown.Text;
                    this._numericUpDown.Select(this._numericUpDown.Text.Length, 0);
                }
            }
            finally
            {
                this.numericSelectChange = false;
            }

            // Reached once per outside change; the nested call made by the rewrite above returned
            // before getting here.
            if (this.TextChanged != null)
            {
                this.TextChanged(this, e);
            }

        }

        public void SelectAllText()
        {
            this._numericUpDown.Select(0, this._numericUpDown.Text.Length);
        }

        private void numericKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter is handled. Empty or non-numeric text is replaced by the current
                // NumValue and selected. Otherwise the number is clamped: with MinValue 1 and
                // MaxValue 100, typing 250 gives 100 and typing 0 gives 1. The result is stored,
                // written back as text and selected, so the next keystroke replaces it.
                if (e.KeyCode == Keys.Return)
                {
                    if (string.IsNullOrEmpty(this._numericUpDown.Text) || !ConversionUtils.IsNumeric(this._numericUpDown.Text))
                    {
                        this._numericUpDown.Text = ConversionUtils.ToString(this.NumValue);
                        this._numericUpDown.Select(0, this._numericUpDown.Text.Length);
                        return;
                    }
                    decimal v = ConversionUtils.ToDecimal(this._numericUpDown.Text);
                    v = Math.Min(v, this.MaxValue);
                    v = Math.Max(v, this.MinValue);
                    this.NumValue = v;
                    this._numericUpDown.Text = ConversionUtils.ToString(v);
                    this._numericUpDown.Select(0, this._numericUpDown.Text.Length);
                }
            }
            catch (Exception ex)
            {
                // Parse or assignment errors are logged and not rethrown.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region NumericUpDown

        /// <summary>
        /// Spinner without the base arrow buttons that draws its own arrows and handles its own key
        /// and mouse stepping.
        /// </summary>
        private class NumericUpDown : ArabicNumNumaricUpDown, IPainter
        {
            /// <summary>
            /// This form sets Step to 1 but leaves parentControl null, so OnTextBoxResize and
            /// DoPaintMe return without doing anything.
            /// </summary>
            public NumericUpDown()
            {
                

                Step = 1;
                this._backColor = ObtaRia.Main.CurrentTheme.NumericUpDown_BackColor;
                this._foreColor = ObtaRia.Main.CurrentTheme.NumericUpDown_ForeColor;
            }

            /// <summary>
            /// Every key, click and timer step reads this value.
            /// </summary>
            private decimal _step;
            public decimal Step
            {
                get
                {
                    return this._step;
                }
                set
                {
                    this._step = value;
                }
            }

            /// <summary>
            /// Up and Down each move Value by one whole Step, and only when the result stays within
            /// Minimum..Maximum. Example: Value 9, Step 2 and Maximum 10 leave Value at 9.
            /// base.OnTextBoxKeyDown is not called, so no other key is handled here.
            /// </summary>
            protected override void OnTextBoxKeyDown(object source, System.Windows.Forms.KeyEventArgs e)
            {
                if (e.KeyData == Keys.Up)
                {
                    if (this.Value + Step > this.Maximum)
                    {
                        return;
                    }
                    this.Value += Step;
                    return;
                }
                if (e.KeyData == Keys.Down)
                {
                    if (this.Value - Step < this.Minimum)
                    {
                        return;
                    }
                    this.Value -= Step;
                }
            }

            /// <summary>
            /// Outer control whose client width sets the text box width; null under the
            /// parameterless constructor.
            /// </summary>
            private Control parentControl;
            /// <summary>
            /// Drives repeated steps while an arrow is held.
            /// </summary>
            private System.Windows.Forms.Timer timer1;
            /// <summary>
            /// Names which arrow is held, or is empty; Timer_Tick compares it with the same two
            /// literals that OnMouseDown sets.
            /// </summary>
            private string state;

            private Color _backColor = ObtaRia.Main.CurrentTheme.NumericUpDown_BackColor;

            private Color _foreColor = ObtaRia.Main.CurrentTheme.NumericUpDown_ForeColor;

            /// <summary>
            /// Arrow areas computed in DoPaintMe and used for mouse hit tests, so clicks do nothing
            /// until a paint has run.
            /// </summary>
            private Rectangle butUpRectangle;
            private Rectangle butDownRectangle;

            /// <summary>
            /// Last pointer position from OnMouseMove; each step checks it, so held repeats do
            /// nothing while the pointer is off the arrow.
            /// </summary>
            private Point mouseLocation;

            public NumericUpDown(Control parent)
            {
                _backColor = ObtaRia.Main.CurrentTheme.NumericUpDown_BackColor;
                _foreColor = ObtaRia.Main.CurrentTheme.NumericUpDown_ForeColor;
                this.parentControl = parent;
                this.AutoSize = false;

                // Removes the first child so the base class's own arrow buttons are neither shown
                // nor hit-tested; Controls[0] is then the text box used below. Its width is set by
                // OnTextBoxResize alone: docked to fill (Mono's base lays it out so), the layout
                // and OnTextBoxResize would set it in turn without end. Undocked it keeps the place the
                // base gave it, below the spinner's edge, so it goes to the corner.
                this.Controls.RemoveAt(0);
                this.Controls[0].Dock = DockStyle.None;
                this.Controls[0].Location = Point.Empty;

                // The tick handler is attached once here; the mouse handlers only enable, disable
                // and retime the timer.
                timer1 = new System.Windows.Forms.Timer();
                timer1.Tick += new EventHandler(Timer_Tick);


            }
            /// <summary>
            /// Keeps the text box 24 px narrower than the outer control's client area, leaving room
            /// beside it for the 12 px arrow column; example: client width 100 gives 76.
            /// </summary>
            protected override void OnTextBoxResize(object source, EventArgs e)
            {
                if (parentControl == null)
                {
                    return;
                }
                this.Controls[0].Width = parentControl.ClientRectangle.Width - 24;
            }

            /// <summary>
            /// Mono's base leaves ChangingText set when the text written here is the one already
            /// shown (no TextChanged clears it), so the next typed key was not taken as an edit and
            /// Value stayed one key behind the text. The .NET Framework clears it after writing, as here.
            /// </summary>
            protected override void UpdateEditText()
            {
                base.UpdateEditText();
                this.ChangingText = false;
            }

            protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
            {
                DrawingUtils.paintMe(this, e);
            }

            /// <summary>
            /// Sets the text box width again when it differs from the value OnTextBoxResize uses,
            /// then paints the base and covers it with the theme background.
            /// </summary>
            public void DoPaintMe(System.Windows.Forms.PaintEventArgs e)
            {
                if (parentControl == null)
                {
                    return;
                }
                if (this.Controls[0].Width != parentControl.ClientRectangle.Width - 24)
                {
                    this.Controls[0].Width = parentControl.ClientRectangle.Width - 24;
                }
                base.OnPaint(e);


                using (SolidBrush brush = new SolidBrush(_backColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }

                // The arrow column is 12 px wide and inset one pixel from top and bottom. It sits
                // just right of the text box, or at x 1 in right-to-left layout. Example: client
                // height 22 gives a column 20 high, split into an up half at y 1, height 10, and a
                // down half at y 11, height 10.
                Rectangle buttonRect = new Rectangle(this.Controls[0].ClientRectangle.Right + 1, ClientRectangle.Y + 1, 12, ClientRectangle.Height - 2);
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    buttonRect = new Rectangle(1, ClientRectangle.Y + 1, 12, ClientRectangle.Height - 2);
                }

                this.butUpRectangle = new Rectangle(buttonRect.X, buttonRect.Y, buttonRect.Width, buttonRect.Height / 2);
                this.butDownRectangle = new Rectangle(buttonRect.X, buttonRect.Height / 2 + 1, buttonRect.Width, buttonRect.Height / 2);
                DrawArrowUp(e.Graphics, new RectangleF(this.butUpRectangle.X, this.butUpRectangle.Y, this.butUpRectangle.Width, this.butUpRectangle.Height));
                DrawArrowDown(e.Graphics, new RectangleF(this.butDownRectangle.X, this.butDownRectangle.Y, this.butDownRectangle.Width, this.butDownRectangle.Height));

            }

            /// <summary>
            /// Fills a triangle whose tip is at the horizontal center, one pixel below the top,
            /// with a base 4 px lower and 6 px wide. With rect X 78 and width 12, the tip is at x
            /// 84 and the base runs from 81 to 87. The first point is repeated to close the
            /// polygon.
            /// </summary>
            private void DrawArrowUp(System.Drawing.Graphics g, System.Drawing.RectangleF rect)
            {
                System.Drawing.Drawing2D.SmoothingMode previousSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Point pt = new Point((int)(rect.X + rect.Width / 2f), (int)(rect.Y + 1f));

                Point pt2 = pt;
                pt2.Offset(-3, 4);

                Point pt3 = pt;
                pt3.Offset(3, 4);
                using (SolidBrush brush = new SolidBrush(this._foreColor))
                {
                    g.FillPolygon(brush, new PointF[] { pt, pt2, pt3, pt });
                }

                g.SmoothingMode = previousSmoothingMode;
            }

            /// <summary>
            /// Mirror of DrawArrowUp: the tip sits 2 px above the bottom edge and the base 4 px
            /// above the tip.
            /// </summary>
            private void DrawArrowDown(System.Drawing.Graphics g, System.Drawing.RectangleF rect)
            {
                System.Drawing.Drawing2D.SmoothingMode previousSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Point pt = new Point((int)(rect.X + rect.Width / 2f), (int)(rect.Y + rect.Height - 2f));

                Point pt2 = pt;
                pt2.Offset(-3, -4);

                Point pt3 = pt;
                pt3.Offset(3, -4);

                using (SolidBrush brush = new SolidBrush(this._foreColor))
                {
                    g.FillPolygon(brush, new PointF[] { pt2, pt3, pt, pt2 });
                }

                g.SmoothingMode = previousSmoothingMode;
            }

            protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
            {
                base.OnMouseMove(e);
                this.mouseLocation = e.Location;
            }


            /// <summary>
            /// A press on either arrow steps once at once and starts the repeat timer at 500 ms;
            /// that first step halves the interval, so it is 250 ms before any tick.
            /// </summary>
            protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
            {
                base.OnMouseDown(e);

                if (this.butUpRectangle.Contains(e.Location))
                {
                    this.state = "butUpMouseDown";
                    this.timer1.Interval = 500;
                    this.timer1.Enabled = true;
                    IncrementValue();

                }
                else if (this.butDownRectangle.Contains(e.Location))
                {
                    this.state = "butDownMouseDown";
                    this.timer1.Interval = 500;
                    this.timer1.Enabled = true;
                    DecrementValue();

                }
            }

            /// <summary>
            /// Any button release stops repeating, wherever the pointer is.
            /// </summary>
            protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
            {
                base.OnMouseUp(mevent);
                this.state = "";
                this.timer1.Enabled = false;
            }

            private void Timer_Tick(object sender, EventArgs e)
            {
                if (this.state == "butUpMouseDown")
                {
                    IncrementValue();
                }
                else if (this.state == "butDownMouseDown")
                {
                    DecrementValue();
                }
            }

            /// <summary>
            /// Returns without halving or stepping when the pointer has left the up arrow.
            /// Otherwise the interval is halved while above 10 ms, giving 500, 250, 125, 62, 31,
            /// 15, 7 and then staying at 7. The step itself is refused when it would pass Maximum,
            /// though the timer still speeds up.
            /// </summary>
            private void IncrementValue()
            {
                if (!this.butUpRectangle.Contains(this.mouseLocation))
                {
                    return;
                }

                if (this.timer1.Interval > 10)
                {

                    this.timer1.Interval = (int)(this.timer1.Interval / 2.0);
                }

                if (this.Value + Step > this.Maximum)
                {
                    return;
                }
                this.Value += Step;
            }

            /// <summary>
            /// Same as IncrementValue for the down arrow, with the step refused when it would fall
            /// below Minimum.
            /// </summary>
            private void DecrementValue()
            {
                if (!this.butDownRectangle.Contains(this.mouseLocation))
                {
                    return;
                }

                if (this.timer1.Interval > 10)
                {

                    this.timer1.Interval = (int)(this.timer1.Interval / 2.0);
                }

                if (this.Value - Step < this.Minimum)
                {
                    return;
                }
                this.Value -= Step;
            }
        }
        #endregion
    }
}
