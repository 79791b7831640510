/*
 * Draws a two-part toggle that lets the user choose between a conditional and a stop-loss smart
 * order, with an underline beneath the chosen label. Each paint recomputes the two halves of the
 * control and stores them in fields, and the mouse handlers hit-test against those stored
 * rectangles, so hover and clicks do nothing until the control has painted once. Moving the mouse
 * records which half is hovered and repaints. Releasing the button over the half that is not
 * already selected sets OrderType and raises OrderTypeChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using StringFormatType = Common.StringFormatUtil.StringFormatType;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class CYVIVELSmartOrderOrderTypeControl : UserControl
    {
        /// <summary>
        /// The hint is a bar 2 pixels tall that sits 1 pixel above the bottom edge; with Height 30
        /// it starts at y = 30 - 2 - 1 = 27.
        /// </summary>
        private const float SecondaryOrderActiveHintHeight = 2f;
        private const float SecondaryOrderActiveHintY = 1f;

        /// <summary>
        /// Raised only when a click changes the selection, and not when OrderType is assigned from
        /// code.
        /// </summary>
        public event EventHandler OrderTypeChanged;

        private SmartOrderType _orderType;
        public SmartOrderType OrderType
        {
            get { return _orderType; }
            set
            {
                // Repaints even when the new value equals the old one.
                _orderType = value;
                Refresh();
            }
        }

        /// <summary>
        /// Holds whichever stored half the pointer is over, or Rectangle.Empty when it is over
        /// neither half.
        /// </summary>
        private Rectangle _hoverRect;
        private Color _fontColor;
        private Color _fontDisabledColor;
        private Rectangle _conditionalRect;
        private Rectangle _stopLossRect;
        private System.ComponentModel.IContainer components;

        public CYVIVELSmartOrderOrderTypeControl()
        {
            _hoverRect = Rectangle.Empty;
            _fontColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            _fontDisabledColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
            _conditionalRect = Rectangle.Empty;
            _stopLossRect = Rectangle.Empty;

            InitializeComponent();
            // These styles make the control paint only through the Paint handler, with double
            // buffering to avoid flicker on the frequent hover repaints.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Paint += CYVIVELSmartOrderOrderTypeControl_Paint;
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            // MouseLeave has two handlers: this one clears the hover state and the one below
            // restores the cursor.
            MouseLeave += OnMouseLeave;
            MouseEnter += CYVIVELSmartOrderOrderTypeControl_MouseEnter;
            MouseLeave += CYVIVELSmartOrderOrderTypeControl_MouseLeave;
        }

        private void CYVIVELSmartOrderOrderTypeControl_MouseLeave(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void CYVIVELSmartOrderOrderTypeControl_MouseEnter(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            _hoverRect = Rectangle.Empty;
            Refresh();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Clearing the hover first means a pointer over neither half leaves no highlight.
            _hoverRect = Rectangle.Empty;
            if (_stopLossRect.Contains(e.Location))
            {
                _hoverRect = _stopLossRect;
            }
            else if (_conditionalRect.Contains(e.Location))
            {
                _hoverRect = _conditionalRect;
            }
            Refresh();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // The hover highlight is dropped on release and comes back only on the next mouse
            // move.
            _hoverRect = Rectangle.Empty;
            if (_stopLossRect.Contains(e.Location))
            {
                // A click on the half that is already selected changes nothing and raises no
                // event.
                if (OrderType != SmartOrderType.StopLoss)
                {
                    OrderType = SmartOrderType.StopLoss;
                    if (OrderTypeChanged != null)
                    {
                        // The event passes the control and the mouse arguments, after the new
                        // value has already been set and repainted.
                        OrderTypeChanged(sender, e);
                    }
                }
            }
            else if (_conditionalRect.Contains(e.Location))
            {
                if (OrderType != SmartOrderType.Conditional)
                {
                    OrderType = SmartOrderType.Conditional;
                    if (OrderTypeChanged != null)
                    {
                        OrderTypeChanged(sender, e);
                    }
                }
            }
            Refresh();
        }

        private void CYVIVELSmartOrderOrderTypeControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var evText = TcTextTranslation.ArabizingFormText("شرطي", 16);
                var slText = TcTextTranslation.ArabizingFormText("وقف الخسارة", 42);

                // Width 201 gives a conditional half of width 100 at x 0, and a stop-loss half
                // starting at x 100 with width 101, so an odd pixel goes to the second half.
                _conditionalRect = new Rectangle(0, 0, Width / 2, Height);
                _stopLossRect = new Rectangle(_conditionalRect.Right, _conditionalRect.Top, Width - _conditionalRect.Width, _conditionalRect.Height);
                // In Arabic mode the rectangles are swapped, so the conditional option sits on the
                // right and stop loss on the left.
                if (GlobalFlags.IsArabic)
                {
                    var t = _conditionalRect;
                    _conditionalRect = _stopLossRect;
                    _stopLossRect = t;
                }

                Color evColor;
                // A label uses the normal font colour when its option is selected or hovered, and
                // the disabled colour otherwise.
                if (OrderType == SmartOrderType.Conditional || (!_hoverRect.IsEmpty && _hoverRect == _conditionalRect))
                    evColor = _fontColor;
                else
                    evColor = _fontDisabledColor;

                Color slColor;
                if (OrderType == SmartOrderType.StopLoss || (!_hoverRect.IsEmpty && _hoverRect == _stopLossRect))
                    slColor = _fontColor;
                else
                    slColor = _fontDisabledColor;

                StringFormat sFormat = StringFormatUtil.GetStringFormat(StringFormatType.Simple, StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);

                using (var brush = new SolidBrush(evColor))
                {
                    TextUtils.DrawString(e.Graphics, evText, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, brush, _conditionalRect, sFormat, false);
                }

                using (var brush = new SolidBrush(slColor))
                {
                    TextUtils.DrawString(e.Graphics, slText, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, brush, _stopLossRect, sFormat, false);
                }

                var x = 0f;
                var w = 0f;

                // If OrderType matches neither case, x and w stay 0 and the hint bar has no width.
                switch (OrderType)
                {
                    case SmartOrderType.Conditional:
                        x = _conditionalRect.X;
                        w = _conditionalRect.Width;
                        break;
                    case SmartOrderType.StopLoss:
                        x = _stopLossRect.X;
                        w = _stopLossRect.Width;
                        break;
                }

                RectangleF activeHintRect = new RectangleF(x, Height - SecondaryOrderActiveHintHeight - SecondaryOrderActiveHintY, w, SecondaryOrderActiveHintHeight);

                using (SolidBrush brushFill = new SolidBrush(_fontColor))
                    e.Graphics.FillRectangle(brushFill, activeHintRect);
                // The thin baseline along the bottom row is drawn after the hint bar and spans the
                // full width of the control.
                using (Pen penLine = new Pen(_fontDisabledColor))
                    e.Graphics.DrawLine(penLine, 0, Height - 1, Width, Height - 1);

            }
            catch (Exception exp)
            {
                // Any drawing failure is logged and swallowed, so one paint can leave the control
                // partly drawn without throwing.
                ServerLogger.Instance.LogError(exp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent and is disposed only when
            // disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 500);
        }

        #endregion
    }
}
