/*
 * Panel for the details of a paper-trading smart order. It stacks a quantity selector, a
 * smart-order type selector and, in one shared slot below them, either a price selector or a
 * market-price display. The constructor builds the child controls before filling the type list and
 * applying the parent's order side, because both of those steps use the children. UpdateUI shows
 * the market-price control when the type is TrailingStop and the price selector otherwise. The
 * Resize handler stretches every child to the panel width. The order side sets the children's back
 * color and whether the quantity calculator option is visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls.RightLeftSelector;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;
using static ObtaRia.Main;
using Timer = System.Windows.Forms.Timer;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public partial class PaperTradingSmartOrderDetailsControl : Panel
    {
        #region Variables
        // Colors
        private Color orderSideBackColor;
        private Color orderSideSellBackColor;
        // Other
        private decimal freeQuantity_;
        /// <summary>
        /// The owning price/volume control. Its OrderSide is read in the constructor and whenever
        /// FreeQuantity is set, so it must be supplied.
        /// </summary>
        private PaperTradingBuyAndSellPriceVolumeControl parentCt;
        // Controls
        internal OrderTypeControl<SmartOrderType> ctrlOrderType;
        public OrderQuantitySelectorControl ctrlOrderQuantity;
        public OrderPriceSelectorControl ctrlPriceSelector;
        public OrderMarketPriceControl ctrlPriceMarket;

        #endregion

        #region Propreties

        public decimal FreeQuantity
        {
            get { return freeQuantity_; }
            set
            {
                // Setting the value re-applies calculator visibility from the parent's current
                // side; the quantity itself plays no part in that.
                freeQuantity_ = value;
                ShowHideCalculatorButton(parentCt.OrderSide);
            }
        }

        #endregion

        #region Constructor

        public PaperTradingSmartOrderDetailsControl(PaperTradingBuyAndSellPriceVolumeControl parentForm)
        {
            parentCt = parentForm;
            freeQuantity_ = 0m;

            // Background color
            orderSideBackColor = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            orderSideSellBackColor = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor;

            // Init designer
            InitializeComponent();
            // Must run before FillText and SetOrderSideChanges, which use the child controls it
            // creates.
            InitDesigner();

            // Fill texts
            FillText();

            // Update order side changes
            SetOrderSideChanges(parentCt.OrderSide);

            // Set minimum size
            MinimumSize = new Size(250, 100);

            // Events
            Resize += ctrl_PaperTradingOrderDetails_Resize;
        }

        private void InitDesigner()
        {
            ctrlOrderType = new OrderTypeControl<SmartOrderType>();
            ctrlOrderQuantity = new OrderQuantitySelectorControl();
            ctrlPriceSelector = new OrderPriceSelectorControl();
            ctrlPriceMarket = new OrderMarketPriceControl();

            // Rows are 32 pixels with a 1-pixel gap: quantity at 0, type at 33, and both price
            // controls at 66. The two price controls overlap, so only one is shown at a time.
            int top = 0;
            ctrlOrderQuantity.Top = top;
            ctrlOrderQuantity.Height = 32;
            top += ctrlOrderQuantity.Height + 1;
            ctrlOrderType.Top = top;
            ctrlOrderType.Height = 32;
            ctrlOrderType.TabStop = false;
            top += ctrlOrderType.Height + 1;
            ctrlPriceSelector.Top = top;
            ctrlPriceSelector.Height = 32;

            ctrlPriceMarket.Top = top;
            ctrlPriceMarket.Height = 32;

            Controls.Add(ctrlOrderType);
            Controls.Add(ctrlOrderQuantity);
            Controls.Add(ctrlPriceMarket);
            Controls.Add(ctrlPriceSelector);
        }

        public void UpdateUI()
        {
            if (IsDisposed)
                return;
            try
            {
                SuspendLayout();
                bool isMarketPrice = ctrlOrderType.OrderType == SmartOrderType.TrailingStop;
                // With the layout above, the panel height ends at the price row's bottom, 98.
                Height = ctrlPriceSelector.Bottom;
                ctrlPriceSelector.Visible = !isMarketPrice;
                ctrlPriceMarket.Visible = isMarketPrice;

                // Called directly to re-stretch the children; the handler ignores its arguments.
                ctrl_PaperTradingOrderDetails_Resize(null, null);
            }
            finally
            {
                ResumeLayout();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the order side changes.
        /// </summary>
        /// <param name="side">The side.</param>
        public void SetOrderSideChanges(PaperTradingOrderSide side)
        {
            UpdateControlsBackColor(side);
            ShowHideCalculatorButton(side);
        }

        private void ShowHideCalculatorButton(PaperTradingOrderSide side)
        {
            // These guards let the method run before InitDesigner has created the children.
            if (ctrlOrderQuantity == null)
                return;
            if (ctrlOrderType == null)
                return;

            // The calculator option is offered only on the buy side.
            ctrlOrderQuantity.CalculatorOptionVisible = side == PaperTradingOrderSide.BUY;
        }

        /// <summary>
        /// Fills the order type items.
        /// </summary>
        private void FillText()
        {
            var item1 = new RightLeftSelectorItem<SmartOrderType>(SmartOrdersService.TranslateSmartOrderType(SmartOrderType.TrailingStop), SmartOrderType.TrailingStop);
            var item2 = new RightLeftSelectorItem<SmartOrderType>(SmartOrdersService.TranslateSmartOrderType(SmartOrderType.StopLoss), SmartOrderType.StopLoss);
            ctrlOrderType.AddItem(item1);
            ctrlOrderType.AddItem(item2);
            // Stop Loss starts selected even though Trailing Stop is listed first.
            ctrlOrderType.OrderType = SmartOrderType.StopLoss;
        }

        private void Set_XLocation_Width(Control cntrl, int left, int width)
        {
            if (GlobalFlags.IsArabic)
            {
                // For Arabic the left edge is mirrored within the parent. For example, parent
                // width 285, left 10 and width 100 give left 175. With left 0 and the full width,
                // as the Resize handler passes, the result is 0 either way. The control must
                // already have a parent.
                left = cntrl.Parent.Width - left - width;
            }
            cntrl.Left = left;
            cntrl.Width = width;
        }


        private void UpdateControlsBackColor(PaperTradingOrderSide orderside)
        {
            // Any side other than BUY or SELL keeps the panel's own back color.
            Color c = BackColor;
            switch (orderside)
            {
                case PaperTradingOrderSide.BUY:
                    c = orderSideBackColor;
                    break;
                case PaperTradingOrderSide.SELL:
                    c = orderSideSellBackColor;
                    break;
            }
            ctrlOrderType.BackColor = c;
            ctrlOrderQuantity.BackColor = c;
            ctrlPriceSelector.BackColor = c;
            ctrlPriceMarket.BackColor = c;
        }

        // update the order price step and decimal places
        public void UpdateOrderPriceRangeAndStep(string marketAbrv)
        {
            // The tick size depends on both the market and the price currently in the selector.
            var newStep = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)ctrlPriceSelector.NumValue);
            ctrlPriceSelector.Step = (decimal)newStep;
            int newDecimalPlaces = 2;
            // Three decimals are used when the step has a fraction finer than a cent. A step of
            // 0.25 gives 25, which keeps 2 places; a step of 0.005 gives 0.5, which switches to 3.
            if ((newStep * 100) > (int)(newStep * 100))
                newDecimalPlaces = 3;
            // Only assigned when the value actually changes.
            if (ctrlPriceSelector.DecimalPlaces != newDecimalPlaces)
                ctrlPriceSelector.DecimalPlaces = newDecimalPlaces;
        }

        #endregion

        #region Events

        private void ctrl_PaperTradingOrderDetails_Resize(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            // Set_XLocation_Width reads each child's Parent, so the children must already have
            // been added in InitDesigner.
            Set_XLocation_Width(ctrlOrderType, 0, Width);
            Set_XLocation_Width(ctrlOrderQuantity, 0, Width);
            Set_XLocation_Width(ctrlPriceSelector, 0, Width);
            Set_XLocation_Width(ctrlPriceMarket, 0, Width);
        }

        #endregion

    }
}
