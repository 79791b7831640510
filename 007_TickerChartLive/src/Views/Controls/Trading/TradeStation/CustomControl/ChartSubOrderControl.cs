/*
 * Holds the layout, colors and label for a take-profit or stop-loss box tied to a main order, and
 * implements IChartOrderDrawer so ChartOrderControlDrawer can paint it. The constructor picks
 * theme colors and a label by type. Each Draw recomputes the rectangles from the current Price and
 * the main order's rectangle, then paints. The tooltip and mouse-down handlers hit-test against
 * the rectangles left by the latest Draw.
 */
using System;
using System.Drawing;
using Common;
using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using ChartOrderType = TickerChartLive_Properties.ChartOrderType;
using ChartControl4;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.CustomControl
{
    public class ChartSubOrderControl : IChartOrderDrawer
    {
        // Implements ChartOrderControlDrawer options
        public TickerChartChartControl ChartControl { get; private set; }

        public PositionsAndOrdersOnChartControl Parent { get; private set;}
        public double Price { get; set; }
        public string Text { get; set; }

        public RectangleF MainRect { get; private set; }
        public RectangleF MoveHandleRect { get; private set;} 
        public RectangleF TextRect { get; private set; }
        public RectangleF QuantityRect { get; private set; }
        public RectangleF X_Rect { get; private set; }

        public Color BackColor { get; private set; }
        public Color BorderColor { get; private set; }
        public Color TextColor { get; private set; }
        public Color QuantityBackColor { get; private set; }
        public Color QuantityTextColor { get; private set; }
        public Font TextFont { get; set; }
        public Font NumbersFont { get; set; }
        public int Quantity { get; set; }
        public bool IsMouseHover { get; set; }

        public ChartOrderType ChartOrderType { get; private set; }
        // End of implement for ChartOrderControlDrawer options

        public bool IsMoveable { get; set; }

        public object Tag { get; set; }

        public ChartSubOrderControl(PositionsAndOrdersOnChartControl parent, TickerChartChartControl chartControl, ChartOrderType chartSubOrder)
        {
            Parent = parent;
            ChartControl = chartControl;
            // Any other order type falls through, leaving ChartOrderType, Text and every color at
            // their defaults.
            switch (chartSubOrder)
            {
                case ChartOrderType.TakeProfit:
                    InitTakeProfit();
                    break;
                case ChartOrderType.StopLoss:
                    InitStopLoss();
                    break;
            }
        }

        private void InitStopLoss()
        {
            ChartOrderType = ChartOrderType.StopLoss;
            // Colors have private setters and are assigned only here and in InitTakeProfit, so
            // they reflect the theme in effect at construction.
            Text = TcTextTranslation.ArabizingFormText("زیان احتمالی", 12);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossQuantityBackColor;
        }

        private void InitTakeProfit()
        {
            ChartOrderType = ChartOrderType.TakeProfit;
            Text = TcTextTranslation.ArabizingFormText("سود احتمالی", 11);
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitQuantityBackColor;
        }

        public void Draw(Graphics g, RectangleF mainOrderRect, Color mainBorderColor, Color mainQuantityBackColor)
        {
            // Rectangles must be rebuilt before painting because the box follows Price and the
            // main order's position.
            PrepareRectangles(g, mainOrderRect);
            ChartOrderControlDrawer.Draw(g, this);
            ChartOrderControlDrawer.DrawCrossCircle(g, this,mainOrderRect, mainBorderColor);
            ChartOrderControlDrawer.DrawVerticalCrossLine(g, this, mainOrderRect, mainQuantityBackColor);
        }

        private void PrepareRectangles(Graphics g, RectangleF mainOrderRect)
        {
            // A zero-width handle tells the drawer to skip the grip marks.
            var barHandlerWidth = IsMoveable ? 8 : 0;
            const float orderTextWidth = 85;
            const int signWidth = 24;
            // The quantity cell is the measured text width rounded up, at least 20, plus 4; a
            // 13-pixel number gives 24.
            var textSize = g.MeasureString(ConversionUtils.ToString(Quantity), NumbersFont);
            var quantityWidth = (int)Math.Ceiling(textSize.Width);
            if (quantityWidth < 20) quantityWidth = 20;
            quantityWidth = quantityWidth + 4;// add extra padding

            var mainWidth = barHandlerWidth + orderTextWidth + quantityWidth + signWidth;
            // The box is 21 pixels tall and centered on the price's y; a CalcY of 200 gives
            // ceil(189.5) = 190.
            var mainY = (int)Math.Ceiling(ChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(Price) - 10.5f);
            // The left edge sits half the main box's width to the left of the main box's left
            // edge.
            var mainX = mainOrderRect.X - (int) (mainOrderRect.Width/2);
            MainRect = new RectangleF(mainX, mainY, mainWidth, 21);
            // Cells run left to right: handle, text, quantity, close cross, all 21 tall. A
            // non-movable box with a minimal quantity cell is 0 + 85 + 24 + 24 = 133 wide.
            MoveHandleRect = new RectangleF(MainRect.X, MainRect.Y, barHandlerWidth, 21);
            TextRect = new RectangleF(MoveHandleRect.Right, MainRect.Y, orderTextWidth, 21);
            QuantityRect = new RectangleF(TextRect.Right, MainRect.Y, quantityWidth, 21);
            X_Rect = new RectangleF(QuantityRect.Right, MainRect.Y, signWidth, 21);
        }

        public ChartOrderTextToolTipInfo HandleRequestToolTipInfo(Point mouseLocation)
        {
            // The close cross is tested before the quantity cell; any other point returns null,
            // meaning no tooltip.
            if (X_Rect.Contains(mouseLocation))
            {
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("حذف سفارش", 0), X_Rect);
            }

            if (QuantityRect.Contains(mouseLocation))
            {
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("تغییر تعداد", 8), QuantityRect);
            }

            return null;
        }

        public void HandleMouseDown(Point mouseLocation, ref float mouseLocationToRect)
        {
            if (MainRect.Contains(mouseLocation))
            {
                // Stores the click's offset from the box's vertical middle, positive below it; a
                // click outside the box leaves the ref value unchanged.
                mouseLocationToRect = mouseLocation.Y - MainRect.Y - MainRect.Height / 2;
            }
        }
    }
}
