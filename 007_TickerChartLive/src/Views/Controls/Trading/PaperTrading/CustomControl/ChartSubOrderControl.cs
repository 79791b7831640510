/*
 * Represents a stop-loss or take-profit marker tied to a main order on the chart, and implements
 * IChartOrderDrawer so the shared drawer can paint it. The constructor fixes the order type,
 * captions and theme colors. PrepareRectangles must run before Draw and before any hit testing,
 * because all of them read the rectangles it computes from the main order's rectangle. Price is
 * the mode switch: null makes the marker a short inline label to the left of the main order, while
 * a value makes it a full box at the price's Y with a grip, caption, quantity and cancel cell,
 * linked to the main order by a circle and a vertical line. Tooltip and mouse-down handling test
 * the mouse point against those same rectangles.
 */
using System;
using System.Drawing;
using System.Linq;
using ChartControl4;
using Common;
using TickerChartLib;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using ChartOrderType = TickerChartLive_Properties.ChartOrderType;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
    public class ChartSubOrderControl : IChartOrderDrawer
    {
        #region Members

        private TickerChartChartControl _ChartControl;
        private PositionsAndOrdersOnChartControl _Parent;
        private double? _Price;
        private string _ChartOrderHeaderText;
        private string _ChartOrderHeaderAlternativeText;
        private RectangleF _MainRect;
        private RectangleF _MoveHandleRect;
        private RectangleF _TextRect;
        private RectangleF _QuantityRect;
        private RectangleF _X_Rect;
        private Color _BackColor;
        private Color _BorderColor;
        private Color _TextColor;
        private Color _QuantityBackColor;
        private Color _QuantityTextColor;
        private Font _TextFont;
        private Font _NumbersFont;
        private int _Quantity;
        private bool _IsMouseHover;
        private ChartOrderType _ChartOrderType;
        private bool _IsMoveable;
        private object _Tag;
        /// <summary>
        /// These widths only shift inline labels: the first is the gap left of the main order, and
        /// the second is the extra step used when a take profit moves further left.
        /// </summary>
        private float _SeparatedOrderWidth = 30;
        private float _InLineOrderWidth = 15;

        #endregion

        #region Properties

        ///<summary>
        /// Returns the ChartControl which this control belogs to
        ///</summary>
        public TickerChartChartControl ChartControl
        {
            get { return _ChartControl; }
            private set { _ChartControl = value; }
        }

        ///<summary>
        /// Returns the parent
        ///</summary>
        public PositionsAndOrdersOnChartControl Parent
        {
            get { return _Parent; }
            private set { _Parent = value; }
        }

        ///<summary>
        /// Gets or sets the price of order
        ///</summary>
        public double? Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        ///<summary>
        /// Gets the order text
        ///</summary>
        public string Text
        {
            // Uses the short header when the marker is only an inline label and the long
            // alternative name when priced.
            get
            {
                if (Price == null)
                {
                    return _ChartOrderHeaderText;
                }
                return _ChartOrderHeaderAlternativeText;
            }
        }

        ///<summary>
        /// Gets the Rectangle of main body
        ///</summary>
        public RectangleF MainRect
        {
            get { return _MainRect; }
            private set { _MainRect = value; }
        }
        
        ///<summary>
        /// Gets the Rectangle of move handle
        ///</summary>
        public RectangleF MoveHandleRect
        {
            get { return _MoveHandleRect; }
            private set { _MoveHandleRect = value; }
        }
        
        ///<summary>
        /// Gets the Rectangle of text rectangle
        ///</summary>
        public RectangleF TextRect
        {
            get { return _TextRect; }
            private set { _TextRect = value; }
        }

        ///<summary>
        /// Gets the Rectangle of quantity rectangle
        ///</summary>
        public RectangleF QuantityRect
        {
            get { return _QuantityRect; }
            private set { _QuantityRect = value; }
        }

        ///<summary>
        /// Gets the Rectangle of X region
        ///</summary>
        public RectangleF X_Rect
        {
            get { return _X_Rect; }
            private set { _X_Rect = value; }
        }

        ///<summary>
        /// Gets the main background color
        ///</summary>
        public Color BackColor
        {
            get { return _BackColor; }
            private set { _BackColor = value; }
        }

        ///<summary>
        /// Gets the border color
        ///</summary>
        public Color BorderColor
        {
            get { return _BorderColor; }
            private set { _BorderColor = value; }
        }

        ///<summary>
        /// Gets the text color
        ///</summary>
        public Color TextColor
        {
            get { return _TextColor; }
            private set { _TextColor = value; }
        }

        ///<summary>
        /// Gets the quantity background color
        ///</summary>
        public Color QuantityBackColor
        {
            get { return _QuantityBackColor; }
            private set { _QuantityBackColor = value; }
        }

        ///<summary>
        /// Gets the quantity text color
        ///</summary>
        public Color QuantityTextColor
        {
            get { return _QuantityTextColor; }
            private set { _QuantityTextColor = value; }
        }

        ///<summary>
        /// Gets or sets the text font
        ///</summary>
        public Font TextFont
        {
            get { return _TextFont; }
            set { _TextFont = value; }
        }

        ///<summary>
        /// Gets or stes the numbers font
        ///</summary>
        public Font NumbersFont
        {
            get { return _NumbersFont; }
            set { _NumbersFont = value; }
        }

        ///<summary>
        /// Gets or sets the quantity
        ///</summary>
        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        ///<summary>
        /// Gets or sets is mouse hover on order
        ///</summary>
        public bool IsMouseHover
        {
            get { return _IsMouseHover; }
            set { _IsMouseHover = value; }
        }

        ///<summary>
        /// Gets the chart order type of this object
        ///</summary>
        public ChartOrderType ChartOrderType
        {
            get { return _ChartOrderType; }
            private set { _ChartOrderType = value; }
        }

        ///<summary>
        /// Gets or sets is the order moveable
        ///</summary>
        public bool IsMoveable
        {
            get { return _IsMoveable; }
            set { _IsMoveable = value; }
        }

        ///<summary>
        /// Gets or sets the tag
        ///</summary>
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region Ctors
        
        /// <summary>
        /// Only StopLoss and TakeProfit are set up; any other type leaves the captions null, the
        /// colors empty and ChartOrderType at its default. Fonts are not set here and must be
        /// assigned before layout or drawing.
        /// </summary>
        public ChartSubOrderControl(PositionsAndOrdersOnChartControl parent, TickerChartChartControl chartControl, ChartOrderType chartOrderType)
        {
            GlobalCode.EnsureStaticCLassInit();
            Parent = parent;
            this.ChartControl = chartControl;

            switch (chartOrderType)
            {
                case ChartOrderType.StopLoss:
                    {
                        InitStopLoss();
                        break;
                    }
                case ChartOrderType.TakeProfit:
                    {
                        InitTakeProfit();
                        break;
                    }

            }
        }

        #endregion

        #region Methods

        private void InitStopLoss()
        {
            ChartOrderType = ChartOrderType.StopLoss;
            _ChartOrderHeaderText = TcTextTranslation.ArabizingFormText("S/L: ", 6);
            _ChartOrderHeaderAlternativeText = TcTextTranslation.ArabizingFormText("Stop Loss: ", 11);

            // Theme colors are copied once when the marker is built, so a later theme change shows
            // only on markers created after it.
            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_StopLossQuantityBackColor;
        }

        private void InitTakeProfit()
        {
            ChartOrderType = ChartOrderType.TakeProfit;
            _ChartOrderHeaderText = TcTextTranslation.ArabizingFormText("T/P: ", 5);
            _ChartOrderHeaderAlternativeText = TcTextTranslation.ArabizingFormText("Take Profit: ", 12);

            TextColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitTextColor;
            BackColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitBackColor;
            BorderColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitBorderColor;
            QuantityTextColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitQuantityTextColor;
            QuantityBackColor = ObtaRia.Main.CurrentTheme.ChartOrder_TakeProfitQuantityBackColor;
        }

        ///<summary>
        /// Prepares rectangles of this order based on the rectangle of mainOrder
        ///</summary>
        ///<param name="g"></param>
        ///<param name="mainOrderRect"></param>
        public void PrepareRectangles(Graphics g, RectangleF mainOrderRect)
        {
            // An unpriced marker is laid out inline beside the main order and needs no text
            // measuring; a priced marker measures its quantity text with g.
            if (Price == null)
            {
                PrepareInLineRectangles(mainOrderRect);
                return;
            }

            PrepareSeparatedOrderRectangles(g, mainOrderRect);
        }

        ///<summary>
        /// Draws this order and, when it has a price, its link to the mainOrder
        ///</summary>
        ///<param name="mainOrderRect"></param>
        public void Draw(Graphics g, RectangleF mainOrderRect, Color mainBorderColor, Color mainQuantityBackColor)
        {
           // draw the order
            ChartOrderControlDrawer.Draw(g, this);

            // Only a priced marker is linked to the main order by the circle and the vertical
            // line.
            if (Price == null)
            {
                return;
            }

            ChartOrderControlDrawer.DrawCrossCircle(g, this, mainOrderRect, mainBorderColor);
            ChartOrderControlDrawer.DrawVerticalCrossLine(g, this, mainOrderRect, mainQuantityBackColor);
        }

        private void PrepareSeparatedOrderRectangles(Graphics g, RectangleF mainOrderRect)
        {
            // A width of 0 for a non-moveable marker makes the drawer skip the grip, and the
            // caption starts at the box's left edge.
            var handleMaxWidth = IsMoveable ? 8 : 0;
            
            float handleWidth = handleMaxWidth;
            float textWidth = 85;
            float quantityWidth;
            float x_Width = 24;

            // The quantity cell is the measured text width rounded up, at least 20, plus 4 px
            // padding: 13.2 gives 24 and 31.4 gives 36; a moveable marker with a 24 px quantity
            // cell is 8 + 85 + 24 + 24 = 141 wide.
            SizeF quantityTextSize = g.MeasureString(ConversionUtils.ToString(Quantity, "F0"), NumbersFont);
            quantityWidth = (float)Math.Ceiling(quantityTextSize.Width);
            if (quantityWidth < 20)
            {
                quantityWidth = 20;
            }

            quantityWidth = quantityWidth + 4;

            float totalWidth = handleWidth + textWidth + quantityWidth + x_Width;

            
            // The marker is 21 px tall and centered on the price: a CalcY of 300 gives 300 - 10.5
            // = 289.5, rounded up to 290.
            float mainOrderY = (float)Math.Ceiling(ChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY((double) Price) - (float) 21/2);
            // The box is shifted left by half the main order's width, truncated: a main X of 100
            // and width of 141 give 100 - 70 = 30.
            float mainOrderX = mainOrderRect.X  - (int)(mainOrderRect.Width / 2);

            // The cells are laid left to right, each starting at the previous cell's Right, and
            // together they fill MainRect exactly.
            MainRect = new RectangleF(mainOrderX, mainOrderY, totalWidth, 21);
            MoveHandleRect = new RectangleF(MainRect.X, MainRect.Y, handleWidth, 21);
            TextRect = new RectangleF(MoveHandleRect.Right, MainRect.Y, textWidth, 21);
            QuantityRect = new RectangleF(TextRect.Right, MainRect.Y, quantityWidth, 21);
            X_Rect = new RectangleF(QuantityRect.Right, MainRect.Y, x_Width, 21);
        }

        private void PrepareInLineRectangles(RectangleF mainOrderRect)
        {
            var handleMaxWidth = IsMoveable ? 8 : 0;
            float handleWidth = handleMaxWidth;

            // The caption width is 65 px in Arabic mode and 25 px otherwise.
            var textWidth = GlobalFlags.IsArabic ? 65f : 25f;
            float totalWidth = textWidth + handleWidth;

            float mainOrderY = mainOrderRect.Y;
            // The label sits a 30 px gap left of the main order: a main X of 500 with a moveable
            // 33 px label gives 500 - 30 - 33 = 437.
            float mainOrderX = mainOrderRect.X  - _SeparatedOrderWidth - totalWidth;

            // A take profit whose tagged paper-trading order has no stop price moves one further
            // step of 15 plus its own width left, so 437 becomes 389.
            if (ChartOrderType == ChartOrderType.TakeProfit
                && Tag is cls_PaperTradingOrderInfo
                && !((cls_PaperTradingOrderInfo)Tag).StopPrice.HasValue)
            {
                mainOrderX = mainOrderX - (_InLineOrderWidth + totalWidth);
            }

            // QuantityRect and X_Rect are not changed here; the drawer does not use them for
            // unpriced markers.
            MainRect = new RectangleF(mainOrderX, mainOrderY, totalWidth, 21);
            MoveHandleRect = new RectangleF(MainRect.X, MainRect.Y, handleWidth, 21);
            TextRect = new RectangleF(MoveHandleRect.Right, MainRect.Y, textWidth, 21);
        }

        ///<summary>
        /// Handles the request to show a tooltip for mouse point
        ///</summary>
        ///<param name="mouseLocation"></param>
        ///<returns></returns>
        public ChartOrderTextToolTipInfo HandleRequestToolTipInfo(Point mouseLocation)
        {
            // An unpriced marker shows the name of its line when the mouse is anywhere over its
            // box.
            if (Price == null)
            {
                if (MainRect.Contains(mouseLocation))
                {

                    string text;
                    if (ChartOrderType == ChartOrderType.TakeProfit)
                    {
                        text = TcTextTranslation.ArabizingFormText("Take Profit Line", 10);                        
                    }
                    else
                    {
                        text = TcTextTranslation.ArabizingFormText("Stop Loss Line", 9);
                    }
                    return new ChartOrderTextToolTipInfo(text, MainRect);
                }
            }

            // This point is also reached for unpriced markers when the mouse is outside MainRect;
            // tooltips are anchored to MainRect, and null means no tooltip.
            if (X_Rect.Contains(mouseLocation))
            {
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("Cancel Order", 0), MainRect);
            }

            if (QuantityRect.Contains(mouseLocation))
            {
                return new ChartOrderTextToolTipInfo(TcTextTranslation.ArabizingFormText("Quantity", 8), MainRect);
            }

            return null;
        }
        ///<summary>
        /// MoveHandle performs set of computing after mouse down on move handle
        ///</summary>
        ///<param name="mouseLocation"></param>
        ///<param name="mouseLocationToRect"></param>
        public void HandleMouseDown(Point mouseLocation, ref float mouseLocationToRect)
        {
            // The ref value is set to the mouse's offset from the box's vertical center: a box at
            // Y 290, 21 px tall, clicked at 295 gives -5.5. It is left unchanged when the click
            // misses the box.
            if (MainRect.Contains(mouseLocation))
            {
                mouseLocationToRect = mouseLocation.Y - MainRect.Y - MainRect.Height / 2;
            }
        }
        #endregion
    }
}
