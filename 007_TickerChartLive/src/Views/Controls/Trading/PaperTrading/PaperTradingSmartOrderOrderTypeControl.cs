/*
 * A two-option tab strip that lets the user switch the smart-order type between Local and
 * StockBroker by clicking one of two side-by-side halves. The Paint handler recomputes the two hit
 * rectangles from the current size and draws both captions, a selection bar and a bottom rule. The
 * mouse handlers hit-test against those rectangles to track the hovered half and change the
 * selection. Because the rectangles exist only after a paint, hover and clicks do nothing until
 * the control has been drawn once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLib;
using TickerChartLive_Properties;
using ObtaRia;


namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public class PaperTradingSmartOrderOrderTypeControl : UserControl
    {
        /// <summary>
        /// Raised only by a click that actually changes the selection, never by assigning OrderType
        /// in code.
        /// </summary>
        public event EventHandler OrderTypeChanged;
        
        SmartOrderType _orderType;
        /// <summary>
        /// Assigning the value repaints immediately but does not raise OrderTypeChanged, so callers
        /// can set it silently.
        /// </summary>
        public SmartOrderType OrderType
        {
            get
            {
                return _orderType;
            }
            set
            {
                _orderType = value;
                Refresh();
            }
        }
        #region GDI Resources
        /// <summary>
        /// Hit rectangles shared between painting and the mouse handlers; they stay Empty until the
        /// first paint, so Contains fails and input is ignored.
        /// </summary>
        Rectangle rect_OrderTypeStockBroker = Rectangle.Empty;
        Rectangle rect_OrderTypeLocal = Rectangle.Empty;

        Color colorForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
        Color colorForeDisabledColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;
        /// <summary>
        /// The hit rectangle under the pointer, or Empty when it is over neither half; painting
        /// compares it by value with the rectangles it has just computed.
        /// </summary>
        Rectangle FirstRectangleHovered = Rectangle.Empty;
        #endregion

        private IContainer components;

        public PaperTradingSmartOrderOrderTypeControl()
        {
            InitializeComponent();
            // Every mouse move calls Refresh, so all drawing goes to a buffer through the Paint
            // handler.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Paint += ctrl_PaperTrading_SmartOrder_OrderType_Paint;
            // MouseLeave has two handlers: one clears the hover state and one restores the default
            // cursor.
            MouseUp += OnMouseUp;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;
            MouseEnter += ctrl_PaperTrading_SmartOrder_OrderType_MouseEnter;
            MouseLeave += ctrl_PaperTrading_SmartOrder_OrderType_MouseLeave;
        }

        void ctrl_PaperTrading_SmartOrder_OrderType_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        void ctrl_PaperTrading_SmartOrder_OrderType_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            FirstRectangleHovered = Rectangle.Empty;
            Refresh();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Cleared first so a pointer outside both halves ends with no hover highlight.
            FirstRectangleHovered = Rectangle.Empty;
            if (rect_OrderTypeStockBroker.Contains(e.Location))
                FirstRectangleHovered = rect_OrderTypeStockBroker;
            else if (rect_OrderTypeLocal.Contains(e.Location))
                FirstRectangleHovered = rect_OrderTypeLocal;
            Refresh();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // A click ends the hover highlight regardless of which half was hit.
            FirstRectangleHovered = Rectangle.Empty;
            if (rect_OrderTypeStockBroker.Contains(e.Location))
            {
                // Re-clicking the already selected half changes nothing and raises no event.
                if (OrderType != SmartOrderType.StockBroker)
                {
                    OrderType = SmartOrderType.StockBroker;
                    if (OrderTypeChanged != null)
                        OrderTypeChanged(sender, e);
                }
            }
            else if (rect_OrderTypeLocal.Contains(e.Location) && OrderType != SmartOrderType.Local)
            {
                OrderType = SmartOrderType.Local;
                if (OrderTypeChanged != null)
                    OrderTypeChanged(sender, e);
            }
            // Repaints even when nothing changed, so the cleared hover state is drawn.
            Refresh();
        }

        private void ctrl_PaperTrading_SmartOrder_OrderType_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string text_OrderType_Local = LanguageResources.PaperTrading_SmartOrder_OrderType_Local;
                String text_OrderType_StockBroker = LanguageResources.PaperTrading_SmartOrder_OrderType_StockBroker;
                string text_OrderType_SmartOrder = LanguageResources.PaperTrading_SmartOrder_OrderType_SmartOrder;
                // For a width of 501, Local is (0,0,250,h) and StockBroker starts at 250 with
                // width 251, taking the odd pixel.
                rect_OrderTypeLocal = new Rectangle(0, 0, Width / 2, Height);
                rect_OrderTypeStockBroker = new Rectangle(rect_OrderTypeLocal.Right, rect_OrderTypeLocal.Top, Width - rect_OrderTypeLocal.Width, rect_OrderTypeLocal.Height);
                // In Arabic (right-to-left) layout the halves swap, putting Local on the right;
                // the hit-test fields get the swapped values too.
                if (GlobalFlags.IsArabic)
                {
                    Rectangle rect = rect_OrderTypeLocal;
                    rect_OrderTypeLocal = rect_OrderTypeStockBroker;
                    rect_OrderTypeStockBroker = rect;
                }

                Color color_OrderTypeStockBroker;
                // A half is drawn in the normal color when selected or hovered, otherwise in the
                // disabled color.
                if (OrderType == SmartOrderType.StockBroker || (!FirstRectangleHovered.IsEmpty && FirstRectangleHovered == rect_OrderTypeStockBroker))
                    color_OrderTypeStockBroker = colorForeColor;
                else
                    color_OrderTypeStockBroker = colorForeDisabledColor;

                Color color_OrderTypeLocal;
                if (OrderType == SmartOrderType.Local || (!FirstRectangleHovered.IsEmpty && FirstRectangleHovered == rect_OrderTypeLocal))
                    color_OrderTypeLocal = colorForeColor;
                else
                    color_OrderTypeLocal = colorForeDisabledColor;

                // The StockBroker caption is drawn with this brush, so it uses the StockBroker
                // color.
                Color color_OrderTypeSmartOrder = color_OrderTypeStockBroker;

                var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.HorizontalCenter, StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);
                using (var br_text_OrderType_Local = new SolidBrush(color_OrderTypeLocal))
                {
                    TextUtils.DrawString(e.Graphics, text_OrderType_Local, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, br_text_OrderType_Local, rect_OrderTypeLocal, sf);
                }
                using (var br_text_OrderType_StockBroker = new SolidBrush(color_OrderTypeSmartOrder))
                {
                    TextUtils.DrawString(e.Graphics, text_OrderType_StockBroker, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, br_text_OrderType_StockBroker, rect_OrderTypeStockBroker, sf);
                }
                // Both stay zero for any other order type, giving a zero-width bar so nothing is
                // selected visibly.
                float selectedBarWidth = 0, selectedBarX = 0;
                switch (OrderType)
                {
                    case SmartOrderType.StockBroker:
                        {
                            selectedBarX = rect_OrderTypeStockBroker.X;
                            selectedBarWidth = rect_OrderTypeStockBroker.Width;
                            //select OrderType_StockBroker
                            break;
                        }
                    case SmartOrderType.Local:
                        {
                            selectedBarX = rect_OrderTypeLocal.X;
                            selectedBarWidth = rect_OrderTypeLocal.Width;
                            //select OrderType_Local
                            break;
                        }
                }

                // A 2-pixel bar covering rows Height-3 and Height-2, just above the one-pixel rule
                // drawn on the last row.
                RectangleF rectSelectedSep = new RectangleF(selectedBarX, Height - 2 - 1, selectedBarWidth, 2);
                using (var br_OrderTypeSelectedSep = new SolidBrush(colorForeColor))
                {
                    e.Graphics.FillRectangle(br_OrderTypeSelectedSep, rectSelectedSep);
                }
                using (var pen_OrderTypeColSep = new Pen(colorForeDisabledColor))
                {
                    e.Graphics.DrawLine(pen_OrderTypeColSep, 0, Height - 1, Width, Height - 1);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed, so a failed draw leaves the control blank
                // instead of throwing.
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 500);
        }
    }
}
