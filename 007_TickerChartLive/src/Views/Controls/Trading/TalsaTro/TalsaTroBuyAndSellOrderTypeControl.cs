/*
 * Draws a two-part selector for an order's price type, with one half labelled with the translated
 * market type and the other with the translated limit type. The halves swap sides when
 * GlobalFlags.IsArabic is set. Every paint rebuilds the two hit-test rectangles, and the mouse
 * handlers test the pointer against the rectangles from the last paint. A click stores the new
 * ExecutionType and raises ExecutionTypeChanged. The selected half gets full-color text and a
 * thick underline; a hovered half gets full-color text only. A thin baseline runs under both
 * halves.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class TalsaTroBuyAndSellOrderTypeControl : UserControl
    {
        /// <summary>
        /// Raised only when a mouse click changes ExecutionType. Setting the property in code
        /// repaints the control but does not raise this event.
        /// </summary>
        public event EventHandler ExecutionTypeChanged;

        public TalsaTroOrderSide OrderSide
        {
            get => _orderSide;
            set
            {
                _orderSide = value;
                Refresh();
            }
        }

        /// <summary>
        /// Setting this repaints at once through Refresh. The value decides which half gets the
        /// underline bar and the selected text color.
        /// </summary>
        public TalsaTroOrderPriceType ExecutionType
        {
            get => _executionType;
            set
            {
                _executionType = value;
                Refresh();
            }
        }

        private TalsaTroOrderSide _orderSide = TalsaTroOrderSide.BUY;
        private TalsaTroOrderPriceType _executionType = TalsaTroOrderPriceType.LIMIT;

        /// <summary>
        /// Holds a copy of the half under the pointer, or Rectangle.Empty when there is none. Paint
        /// compares it by value with the freshly built halves to decide the hover coloring.
        /// </summary>
        private Rectangle _pHoverType = Rectangle.Empty;

        /// <summary>
        /// Read from the current theme once, when the control is built. Nothing in this class
        /// reassigns them afterwards.
        /// </summary>
        private Color _pSelectedColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
        private Color _pDeselectedColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
        /// <summary>
        /// Hit-test areas for the two halves, rebuilt on every paint. Before the first paint they
        /// are empty, so mouse moves and clicks match neither half.
        /// </summary>
        private Rectangle _marketRectangle = Rectangle.Empty;
        private Rectangle _limitRectangle = Rectangle.Empty;

        private IContainer _pComponents;

        public TalsaTroBuyAndSellOrderTypeControl()
        {
            InitializeComponent();
            // Double buffering, with all drawing done in WM_PAINT, keeps the Refresh calls made on
            // every mouse move from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // MouseLeave has two handlers: OnMouseLeave clears the hover state and repaints, and
            // ctrl_OrderType_MouseLeave restores the default cursor.
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;

            Paint += ctrl_OrderType_Paint;
            MouseEnter += ctrl_OrderType_MouseEnter;
            MouseLeave += ctrl_OrderType_MouseLeave;
        }

        private void ctrl_OrderType_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void ctrl_OrderType_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }


        private void OnMouseLeave(Object sender, EventArgs eventArgs)
        {
            _pHoverType = Rectangle.Empty;
            Refresh();
        }

        /// <summary>
        /// Repaints on every pointer move, even when the hovered half has not changed.
        /// </summary>
        private void OnMouseMove(Object sender, MouseEventArgs e)
        {
            _pHoverType = Rectangle.Empty;

            if (_marketRectangle.Contains(e.Location))
            {
                _pHoverType = _marketRectangle;
            }
            else if (_limitRectangle.Contains(e.Location))
            {
                _pHoverType = _limitRectangle;
            }
            Refresh();
        }

        private void OnMouseUp(Object sender, MouseEventArgs e)
        {
            // Clears the hover first, so the repaint after a click colors the halves by selection
            // alone until the pointer moves again.
            _pHoverType = Rectangle.Empty;
            if (_marketRectangle.Contains(e.Location))
            {
                // Raises the event only on a real change. Clicking the half that is already
                // selected just repaints it.
                if (ExecutionType != TalsaTroOrderPriceType.MARKET)
                {
                    ExecutionType = TalsaTroOrderPriceType.MARKET;
                    ExecutionTypeChanged?.Invoke(sender, e);
                }
            }
            else if (_limitRectangle.Contains(e.Location))
            {
                if (ExecutionType != TalsaTroOrderPriceType.LIMIT)
                {
                    ExecutionType = TalsaTroOrderPriceType.LIMIT;
                    ExecutionTypeChanged?.Invoke(sender, e);
                }
            }

            Refresh();
        }

        private void ctrl_OrderType_Paint(Object sender, PaintEventArgs e)
        {
            try 
            {
                string orderTypeMarketString = TalsaTroService.TranslateOrderPriceType( TalsaTroOrderPriceType.MARKET).ToString(CultureInfo.InvariantCulture);
                string orderTypeLimitString = TalsaTroService.TranslateOrderPriceType( TalsaTroOrderPriceType.LIMIT).ToString(CultureInfo.InvariantCulture);

                // The market half takes Width / 2 and the limit half takes the remainder. For
                // example, with Width 201 the market half is X 0, width 100, and the limit half is
                // X 100, width 101.
                _marketRectangle = new Rectangle(0, 0, Width / 2, Height);
                _limitRectangle = new Rectangle(_marketRectangle.Right, _marketRectangle.Top, Width - _marketRectangle.Width, _marketRectangle.Height);

                // In right-to-left layout the two rectangles trade places, so market sits on the
                // right. Hit-testing follows the swap because it uses these same fields.
                if (global::Common.GlobalFlags.IsArabic)
                {
                    var temp = _marketRectangle;
                    _marketRectangle = _limitRectangle;
                    _limitRectangle = temp;
                }

                // Text is dimmed only when its half is neither selected nor hovered. Either
                // condition alone gives the selected color.
                Color marketDescriptionColor = ExecutionType != TalsaTroOrderPriceType.MARKET
                                                                  && (_pHoverType.IsEmpty || _pHoverType != _marketRectangle)
                    ? _pDeselectedColor
                    : _pSelectedColor;
                
                Color limitDescriptionColor = ExecutionType != TalsaTroOrderPriceType.LIMIT
                                                          && (_pHoverType.IsEmpty || _pHoverType != _limitRectangle)
                    ? _pDeselectedColor
                    : _pSelectedColor;
               
                // Text is centered horizontally, aligned to the top, and never wraps.
                var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Near, StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);

                using (var orderTypeMarketBrush = new SolidBrush(marketDescriptionColor))
                {
                   TextUtils.DrawString(e.Graphics, orderTypeMarketString, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, orderTypeMarketBrush, _marketRectangle, format,false);
                }
               
                using (var orderTypeLimitBrush = new SolidBrush(limitDescriptionColor))
                {
                    TextUtils.DrawString(e.Graphics, orderTypeLimitString, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, orderTypeLimitBrush, _limitRectangle, format, false);
                }

                // A 2-pixel bar under the selected half marks the current execution type.
                var lineHeight = 2f;
                float w = 0;
                float x = 0;

                switch (ExecutionType)
                {
                    case TalsaTroOrderPriceType.MARKET:
                        x = _marketRectangle.X;
                        w = _marketRectangle.Width;
                        break;
                    case TalsaTroOrderPriceType.LIMIT:
                        x = _limitRectangle.X;
                        w = _limitRectangle.Width;
                        break;
                }

                // The bar sits just above the bottom pixel row. For example, with Height 30 it
                // covers y 27 to 29, and the baseline below is drawn at y 29.
                var rect = new RectangleF(x, Height - lineHeight - 1, w, lineHeight);
                using (var selectedBrush = new SolidBrush(_pSelectedColor))
                {
                    e.Graphics.FillRectangle(selectedBrush, rect);
                }

                // A full-width 1-pixel line in the deselected color runs along the bottom row.
                using (var linePen = new Pen(_pDeselectedColor))
                {
                    e.Graphics.DrawLine(linePen, 0, (Height - 1), Width, (Height - 1));
                }
            } 
            catch (Exception ex)
            {
                // Any drawing error is logged and swallowed. The rest of the frame is skipped and
                // the control stays usable.
                ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base control
        /// tears down.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && _pComponents != null)
            {
                _pComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _pComponents = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 500);
        }
    }
}
