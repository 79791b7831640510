/*
 * Draws a two-option tab strip that lets the user choose market or limit execution for an order,
 * and reports that choice through ExecutionTypeChanged. The two halves are not fixed at
 * construction: each paint recomputes marketRect and limitRect from the current size and writing
 * direction. The mouse handlers hit-test against whatever the last paint stored, so hover and
 * clicks do nothing until the control has painted once. Moving the mouse records the hovered half
 * in hoverRect and repaints, and a mouse-up selects the half under the pointer. The active or
 * hovered label uses the theme label color and the other uses the disabled color, while a short
 * bar underlines the active half above a full-width baseline.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class CYVIVELBuyAndSellOrderTypeControl : UserControl
    {
        /// <summary>
        /// Occurs when order execution price type is changed by user.
        /// </summary>
        public event EventHandler ExecutionTypeChanged;

        private CYVIVELOrderSign orderSignType;
        private CYVIVELOrderPriceType executionType;

        /// <summary>
        /// Hit-test areas, rewritten on every paint and read by the mouse handlers; they stay empty
        /// until the first paint.
        /// </summary>
        private Rectangle marketRect = Rectangle.Empty;
        private Rectangle limitRect = Rectangle.Empty;
        /// <summary>
        /// Copy of whichever of the two rectangles the pointer was last over, or Rectangle.Empty
        /// when it is over neither; paint compares it by value to decide which label to brighten.
        /// </summary>
        private Rectangle hoverRect = Rectangle.Empty;
        /// <summary>
        /// Read from the current theme once, when the control is created, so a later theme change
        /// does not reach these two colors.
        /// </summary>
        private Color orderTypeButtonForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
        private Color orderTypeButtonDisabledForeColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;

        private IContainer components;

        /// <summary>
        /// Gets or sets the order sign type. Buy or Sell
        /// </summary>
        public CYVIVELOrderSign OrderSignType
        {
            get { return orderSignType; }
            set
            {
                orderSignType = value;
                // Refresh repaints at once, so the label colors and the underline follow the new
                // value immediately.
                Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the order execution price type. Market order or Limit order
        /// </summary>
        public CYVIVELOrderPriceType ExecutionType
        {
            get { return executionType; }
            set
            {
                executionType = value;
                // Refresh repaints at once; setting this from code does not raise
                // ExecutionTypeChanged, which only a click does.
                Refresh();
            }
        }

        public CYVIVELBuyAndSellOrderTypeControl()
        {
            TickerChartLivePackage.CheckP();
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // MouseLeave gets two handlers: one clears the hover state and repaints, the other
            // restores the default cursor.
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

        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            hoverRect = Rectangle.Empty;
            Refresh();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Reset first, so a pointer over neither rectangle leaves no half highlighted.
            hoverRect = Rectangle.Empty;
            if (marketRect.Contains(e.Location))
            {
                hoverRect = marketRect;
            }
            else if (limitRect.Contains(e.Location))
            {
                hoverRect = limitRect;
            }
            Refresh();
        }


        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Hover is cleared so that after a click only the active half stays bright until the
            // pointer moves again.
            hoverRect = Rectangle.Empty;
            if (marketRect.Contains(e.Location))
            {
                // The event fires only on a real change; clicking the half that is already active
                // just repaints.
                if (ExecutionType != CYVIVELOrderPriceType.CYVIVEL_Market)
                {
                    ExecutionType = CYVIVELOrderPriceType.CYVIVEL_Market;
                    if (ExecutionTypeChanged != null)
                        ExecutionTypeChanged(sender, e);
                }
            }
            else if (limitRect.Contains(e.Location))
            {
                if (ExecutionType != CYVIVELOrderPriceType.CYVIVEL_Limit)
                {
                    ExecutionType = CYVIVELOrderPriceType.CYVIVEL_Limit;
                    if (ExecutionTypeChanged != null)
                        ExecutionTypeChanged(sender, e);
                }
            }
            Refresh();
        }
        private void ctrl_OrderType_Paint(object sender, PaintEventArgs e)
        {
            // Painting errors are logged and swallowed, so whatever was drawn before the failure
            // stays on screen and the exception never leaves the paint event.
            try
            {
                string marketTxt = CYVIVELService.TranslateOrderPriceType(CYVIVELOrderPriceType.CYVIVEL_Market);
                string limitTxt = CYVIVELService.TranslateOrderPriceType(CYVIVELOrderPriceType.CYVIVEL_Limit);

                // Integer division splits the width and the limit half takes the remainder: Width
                // 101 gives market x 0 with width 50 and limit x 50 with width 51, which together
                // cover the whole control.
                marketRect = new Rectangle(0, 0, Width / 2, Height);
                limitRect = new Rectangle(marketRect.Right, marketRect.Top, Width - marketRect.Width, marketRect.Height);

                // For Arabic the two areas trade places, so market sits on the right, and the
                // mouse handlers follow because they test the swapped rectangles.
                if (GlobalFlags.IsArabic)
                {
                    Rectangle temp = marketRect;
                    marketRect = limitRect;
                    limitRect = temp;
                }

                // A label is bright when its type is active or the pointer is over it; the IsEmpty
                // check keeps an empty hover value from matching a zero-sized rectangle.
                Color market = ExecutionType == CYVIVELOrderPriceType.CYVIVEL_Market ||
                    (!hoverRect.IsEmpty && hoverRect == marketRect) ? orderTypeButtonForeColor :
                                                                      orderTypeButtonDisabledForeColor;
                Color limit = ExecutionType == CYVIVELOrderPriceType.CYVIVEL_Limit ||
                    (!hoverRect.IsEmpty && hoverRect == limitRect) ? orderTypeButtonForeColor :
                                                                     orderTypeButtonDisabledForeColor;

                StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Label,
                    StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);

                using (var br = new SolidBrush(market))
                    TextUtils.DrawString(e.Graphics, marketTxt, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont,
                        br, marketRect, sf);

                using (var br = new SolidBrush(limit))
                    TextUtils.DrawString(e.Graphics, limitTxt, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont,
                        br, limitRect, sf);

                // If ExecutionType is neither market nor limit, this rectangle keeps zero width
                // and no underline is drawn.
                var selectedRect = new RectangleF(0, 0, 0, 0);
                switch (ExecutionType)
                {
                    case CYVIVELOrderPriceType.CYVIVEL_Limit:
                        selectedRect.X = limitRect.X;
                        selectedRect.Width = limitRect.Width;
                        break;
                    case CYVIVELOrderPriceType.CYVIVEL_Market:
                        selectedRect.X = marketRect.X;
                        selectedRect.Width = marketRect.Width;
                        break;
                }

                // The 2 px bar sits just above the baseline: for Height 20 it covers rows 17 and
                // 18, and the line below is drawn on row 19.
                RectangleF rectangleF = new RectangleF(selectedRect.X, Height - 2f - 1f, selectedRect.Width, 2f);
                using (var br = new SolidBrush(orderTypeButtonForeColor))
                    e.Graphics.FillRectangle(br, rectangleF);


                using (var pen = new Pen(orderTypeButtonDisabledForeColor))
                    e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 500);
        }
    }
}
