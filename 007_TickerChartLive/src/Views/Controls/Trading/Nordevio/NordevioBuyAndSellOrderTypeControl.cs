/*
 * Draws a two-part toggle for choosing an order's execution type: MarketToLimit in the left half
 * and MarketAtBestPrice in the right half, with the halves swapped when GlobalFlags.IsArabic is
 * set. The paint handler recomputes both halves on every paint and stores them, and the mouse
 * handlers use those stored rectangles for hit-testing, so nothing reacts until the control has
 * been painted once. Mouse moves record the hovered half, which the next paint draws in the
 * selected colour. A mouse-up on the half that is not selected switches ExecutionType and raises
 * ExecutionTypeChanged.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive_Properties;
using ObtaRia;
using SD = System.Drawing;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public partial class NordevioBuyAndSellOrderTypeControl : UserControl
    {
        /// <summary>
        /// Raised only from OnMouseUp when a click actually changes the execution type; setting
        /// ExecutionType in code does not raise it.
        /// </summary>
        public event EventHandler ExecutionTypeChanged;

        private NordevioOrderType _orderType = NordevioOrderType.Buy;

        /// <summary>
        /// Starts at MarketAtBestPrice, so the underline is first drawn under the right half, or
        /// the left half in Arabic layout.
        /// </summary>
        private NordevioOrderExecutionType _executionType = NordevioOrderExecutionType.MarketAtBestPrice;

        public NordevioOrderType OrderType
        {
            get { return _orderType; }
            set
            {
                _orderType = value;
                Refresh();
            }
        }
        /// <summary>
        /// The setter repaints at once through Refresh but never raises ExecutionTypeChanged.
        /// </summary>
        public NordevioOrderExecutionType ExecutionType
        {
            get { return _executionType; }
            set
            {
                _executionType = value;
                Refresh();
            }
        }



        /// <summary>
        /// The half under the mouse, or Rectangle.Empty when the mouse is over neither half; paint
        /// compares it by value with the current halves.
        /// </summary>
        private Rectangle _mouseLocation = Rectangle.Empty;

        /// <summary>
        /// Both text colours are read from Main.CurrentTheme once, when the control is constructed.
        /// </summary>
        private Color _selectedTextColor = Main.CurrentTheme.LabelForeColor;

        private Color _notSelectedTextColor = Main.CurrentTheme.LabelForeDisabledColor;

        /// <summary>
        /// Both halves are Rectangle.Empty until the first paint, so hit-tests fail before then.
        /// </summary>
        private Rectangle _leftRectangle = Rectangle.Empty;

        private Rectangle _rightRectangle = Rectangle.Empty;

        public NordevioBuyAndSellOrderTypeControl()
        {
            InitializeComponent();

            // Every mouse move calls Refresh, and double buffering with all painting done in
            // WM_PAINT keeps those repaints from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);


            // MouseLeave gets two handlers: one clears the hover state and the other restores the
            // default cursor.
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;
            Paint += ctrl_OrderType_Paint;
            MouseEnter += ctrl_OrderType_MouseEnter;
            MouseLeave += ctrl_OrderType_MouseLeave;
        }

        private void ctrl_OrderType_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void ctrl_OrderType_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            _mouseLocation = Rectangle.Empty;
            Refresh();
        }

        /// <summary>
        /// Repaints on every move, even when the hovered half has not changed.
        /// </summary>
        void OnMouseMove(object sender, MouseEventArgs e)
        {
            _mouseLocation = Rectangle.Empty;
            if (_leftRectangle.Contains(e.Location))
            {
                _mouseLocation = _leftRectangle;
            }
            else if (_rightRectangle.Contains(e.Location))
            {
                _mouseLocation = _rightRectangle;
            }
            Refresh();
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the hover on release drops the hover highlight until the next mouse move
            // sets it again.
            _mouseLocation = Rectangle.Empty;
            if (_leftRectangle.Contains(e.Location))
            {
                // Checking for a change first means clicking the half that is already selected
                // raises no event.
                if (ExecutionType != NordevioOrderExecutionType.MarketToLimit)
                {
                    ExecutionType = NordevioOrderExecutionType.MarketToLimit;
                    if (ExecutionTypeChanged != null)
                        ExecutionTypeChanged(sender, e);
                }
            }
            else if (_rightRectangle.Contains(e.Location))
            {
                if (ExecutionType != NordevioOrderExecutionType.MarketAtBestPrice)
                {
                    ExecutionType = NordevioOrderExecutionType.MarketAtBestPrice;
                    if (ExecutionTypeChanged != null)
                        ExecutionTypeChanged(sender, e);
                }
            }
            Refresh();
        }


        void ctrl_OrderType_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string nordevioOrderExecutionTypeAR = NordevioService.TranslateNordevioOrderExecutionType(NordevioOrderExecutionType.MarketToLimit);
                string nordevioOrderExecutionTypeAD = NordevioService.TranslateNordevioOrderExecutionType(NordevioOrderExecutionType.MarketAtBestPrice);

                // Example: with Width 301 the left half is x 0 to 149 with width 150, and the
                // right half starts at 150 with width 151, so the odd pixel goes to the right
                // half.
                _leftRectangle = new Rectangle(0, 0, Width / 2, Height);
                _rightRectangle = new Rectangle(_leftRectangle.Right, _leftRectangle.Top, Width - _leftRectangle.Width, _leftRectangle.Height);

                if (GlobalFlags.IsArabic)
                {
                    var temp = _leftRectangle;
                    _leftRectangle = _rightRectangle;
                    _rightRectangle = temp;
                }

                // A label is bright when its type is selected or its half is hovered. For example,
                // with MarketAtBestPrice selected and the mouse over the left half, both labels
                // are drawn bright.
                Color firstColor = ExecutionType != NordevioOrderExecutionType.MarketToLimit && (_mouseLocation.IsEmpty || _mouseLocation != _leftRectangle)
                    ? _notSelectedTextColor
                    : _selectedTextColor;
                Color secondColor = ExecutionType != NordevioOrderExecutionType.MarketAtBestPrice && (_mouseLocation.IsEmpty || _mouseLocation != _rightRectangle)
                    ? _notSelectedTextColor
                    : _selectedTextColor;

                var rightColor = secondColor;

                var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterCenterNoWrap);
                using (var brush = new SolidBrush(firstColor))
                    TextUtils.DrawString(e.Graphics, nordevioOrderExecutionTypeAR, Main.CurrentTheme.SmallBoldFont.NonResizableFont, brush, _leftRectangle, stringFormat);
                using (var brush = new SolidBrush(rightColor))
                    TextUtils.DrawString(e.Graphics, nordevioOrderExecutionTypeAD, Main.CurrentTheme.SmallBoldFont.NonResizableFont, brush, _rightRectangle, stringFormat);

                // If ExecutionType is neither case below, the width stays 0 and no underline is
                // drawn.
                var selectedX = 0.0f;
                var selectedWidth = 0.0f;
                switch (ExecutionType)
                {
                    case NordevioOrderExecutionType.MarketAtBestPrice:
                        selectedX = _rightRectangle.X;
                        selectedWidth = _rightRectangle.Width;
                        break;
                    case NordevioOrderExecutionType.MarketToLimit:
                        selectedX = _leftRectangle.X;
                        selectedWidth = _leftRectangle.Width;
                        break;
                }

                // Example: with Height 30 the underline covers rows 27 and 28 (30 - 1 - 2, two
                // pixels high), which leaves row 29 for the bottom line.
                var selectedRect = new RectangleF(selectedX, Height - borderMargin - borderWidth, selectedWidth, borderWidth);
                using (var brush = new SolidBrush(_selectedTextColor))
                    e.Graphics.FillRectangle(brush, selectedRect);

                using (var bottomPen = new Pen(_notSelectedTextColor))
                    e.Graphics.DrawLine(bottomPen, 0, Height - 1, Width, Height - 1);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Thickness of the selection underline, and the gap between it and the bottom line.
        /// </summary>
        float borderWidth = 2;
        float borderMargin = 1;
    }
}
