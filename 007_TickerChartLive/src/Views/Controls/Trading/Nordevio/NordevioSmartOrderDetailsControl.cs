/*
 * A WinForms panel that stacks the entry fields of a smart order in one column: portfolio,
 * quantity, order type (market or limit) and price, tinted by buy or sell side. The constructor
 * builds the child controls, fills the type and portfolio lists, then applies the parent's current
 * side. UpdateUI later recomputes the vertical positions, shows either the market-price or the
 * limit-price field to match the selected type, and sets the panel height to fit. Child widths
 * follow the panel on each resize and are mirrored for Arabic layout.
 */
namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls.RightLeftSelector;
    using TickerChartLive.Services;
    using TickerChartLive.Services.Market;
    using TickerChartLive.Services.SmartOrder;
    using TickerChartLive.Services.Trading.Nordevio;
    using TickerChartLive.Views.Controls.Trading.Common;
    using TickerChartLive_Properties;

    public class NordevioSmartOrderDetailsControl : Panel
    {
        /// <summary>
        /// Themed side colors, read once in the constructor before any child control exists;
        /// UpdateControlsBackColor copies them onto the children.
        /// </summary>
        private Color clrBuyBackColor;
        private Color clrSellBackColor;
        private decimal dblFreeQuantity;
        /// <summary>
        /// Owning control whose OrderType gives the current side; the constructor and the
        /// FreeQuantity setter dereference it, so it must not be null.
        /// </summary>
        private NordevioBuyAndSellPriceVolumeControl frmParent;
        private OrderPortfolioControl portfolioSelector;
        public OrderQuantitySelectorControl ctrlOrderQuantity;
        internal OrderTypeControl<SmartOrderType> orderTypeSelector;
        public OrderPriceSelectorControl ctrlPriceSelector;
        public OrderMarketPriceControl ctrlPriceMarket;
        private IContainer components;

        /// <summary>
        /// public property for the amount of symbols free for puchaser.
        /// </summary>
        public decimal FreeQuantity
        {
            get
            {
                return this.dblFreeQuantity;
            }
            set
            {
                this.dblFreeQuantity = value;
                // Uses the parent's side at the moment of assignment, so the calculator option is
                // re-evaluated whenever a new free quantity arrives.
                this.ShowHideCalculatorButton(this.frmParent.OrderType);
            }
        }

        public string SelectedPortfolio
        {
            get
            {
                return this.portfolioSelector.SelectedPortfolio;
            }
            set
            {
                this.portfolioSelector.SelectedPortfolio = value;
            }
        }

        /// <summary>
        /// Order matters here: the colors must be read before SetOrderSideChanges, and InitDesigner
        /// must create the children before FillText and FillPortfolios fill them.
        /// </summary>
        public NordevioSmartOrderDetailsControl(NordevioBuyAndSellPriceVolumeControl parentForm)
        {
            this.frmParent = parentForm;
            this.dblFreeQuantity = 0M;
            this.clrBuyBackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            this.clrSellBackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_PriceVolume_SellNotSelected_BackColor;
            this.InitializeComponent();
            this.InitDesigner();
            this.FillText();
            this.FillPortfolios();
            this.SetOrderSideChanges(this.frmParent.OrderType);
            this.MinimumSize = new System.Drawing.Size(250, 100);
            // Handler is attached last; initial widths are only applied once UpdateUI or a resize
            // calls it.
            this.Resize += new EventHandler(this.ctrl_NordevioOrderDetails_Resize);
        }

        /// <summary>
        /// Rows are 32 pixels high with a 1-pixel gap, and the portfolio row takes space only when
        /// there is more than one portfolio. With two portfolios the rows start at 0, 33, 66 and
        /// 99; with one they start at 0 (quantity), 33 (type) and 66 (price).
        /// </summary>
        private void InitDesigner()
        {
            this.portfolioSelector = new OrderPortfolioControl();
            this.orderTypeSelector = new OrderTypeControl<SmartOrderType>();
            this.ctrlOrderQuantity = new OrderQuantitySelectorControl();
            this.ctrlPriceSelector = new OrderPriceSelectorControl();
            this.ctrlPriceMarket = new OrderMarketPriceControl();
            int nextTop = 0;
            bool severalPortfolios = NordevioService.Instance.GetPortfoliosCount() > 1;
            this.portfolioSelector.Height = 0x20;
            this.portfolioSelector.Visible = severalPortfolios;
            this.portfolioSelector.Top = nextTop;
            if (severalPortfolios)
            {
                nextTop = this.portfolioSelector.Bottom + 1;
            }
            this.ctrlOrderQuantity.Top = nextTop;
            this.ctrlOrderQuantity.Height = 0x20;
            nextTop = nextTop + (this.ctrlOrderQuantity.Height + 1);
            this.orderTypeSelector.Top = nextTop;
            this.orderTypeSelector.Height = 0x20;
            this.orderTypeSelector.TabStop = false;
            nextTop = nextTop + (this.orderTypeSelector.Height + 1);
            this.ctrlPriceSelector.Top = nextTop;
            this.ctrlPriceSelector.Height = 0x20;
            // Market and limit price controls share one row; UpdateUI decides which one is
            // visible.
            this.ctrlPriceMarket.Top = nextTop;
            this.ctrlPriceMarket.Height = 0x20;
            base.Controls.Add(this.portfolioSelector);
            base.Controls.Add(this.ctrlOrderQuantity);
            base.Controls.Add(this.orderTypeSelector);
            base.Controls.Add(this.ctrlPriceMarket);
            base.Controls.Add(this.ctrlPriceSelector);
        }

        /// <summary>
        /// updates the Y location of all the controls in the panel
        /// </summary>
        public void UpdateUI()
        {
            // Can be called from outside after the panel is gone, so it returns early instead of
            // touching disposed children.
            if (base.IsDisposed)
            {
                return;
            }
            try
            {
                // Layout is suspended while several Top values change, and the finally block
                // resumes it even if the service call throws.
                this.SuspendLayout();
                int top = 0;
                bool severalPortfolios = NordevioService.Instance.GetPortfoliosCount() > 1;
                this.portfolioSelector.Visible = severalPortfolios;
                this.portfolioSelector.Top = top;
                if (severalPortfolios)
                {
                    top = this.portfolioSelector.Bottom + 1;
                }
                this.ctrlOrderQuantity.Top = top;
                top = top + (this.ctrlOrderQuantity.Height + 1);
                this.orderTypeSelector.Top = top;
                top = top + (this.orderTypeSelector.Height + 1);
                this.ctrlPriceSelector.Top = top;
                this.ctrlPriceMarket.Top = top;
                bool isMarketOrder = this.orderTypeSelector.OrderType == SmartOrderType.MARKET;
                // Both price controls have the same top and height, so either bottom is the
                // panel's bottom; with one portfolio this is 66 + 32 = 98.
                base.Height = this.ctrlPriceSelector.Bottom;
                this.ctrlPriceSelector.Visible = !isMarketOrder;
                this.ctrlPriceMarket.Visible = isMarketOrder;
                // Arguments are unused by the handler, so nulls are passed to reapply widths
                // directly.
                this.ctrl_NordevioOrderDetails_Resize(null, null);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        public void SetOrderSideChanges(NordevioOrderType side)
        {
            this.UpdateControlsBackColor(side);
            this.ShowHideCalculatorButton(side);
        }

        /// <summary>
        /// The calculator option is offered only for Buy; nothing changes until both child controls
        /// exist.
        /// </summary>
        private void ShowHideCalculatorButton(NordevioOrderType side)
        {
            if (this.ctrlOrderQuantity != null)
            {
                if (this.orderTypeSelector != null)
                {
                    this.ctrlOrderQuantity.CalculatorOptionVisible = side == NordevioOrderType.Buy;
                }
            }
        }

        private void FillText()
        {
            // Only two types are offered, with display text from the translation service and LIMIT
            // preselected, so the limit price field is the initial one.
            this.orderTypeSelector.AddItem(new RightLeftSelectorItem<SmartOrderType>(SmartOrdersService.TranslateSmartOrderType(SmartOrderType.MARKET), SmartOrderType.MARKET));
            this.orderTypeSelector.AddItem(new RightLeftSelectorItem<SmartOrderType>(SmartOrdersService.TranslateSmartOrderType(SmartOrderType.LIMIT), SmartOrderType.LIMIT));
            this.orderTypeSelector.OrderType = SmartOrderType.LIMIT;
        }

        /// <summary>
        /// In Arabic mode the left offset is measured from the parent's right edge; for a parent
        /// width 300, left 10 and width 100 the control lands at 190. Callers here pass left 0 and
        /// the full width, so the result is 0 either way. The control must already have a parent.
        /// </summary>
        private void Set_XLocation_Width(System.Windows.Forms.Control cntrl, int left, int width)
        {
            if (global::Common.GlobalFlags.IsArabic)
            {
                left = (cntrl.Parent.Width - left) - width;
            }
            cntrl.Left = left;
            cntrl.Width = width;
        }

        /// <summary>
        /// Any side other than Buy or Sell leaves the children with the panel's own back color.
        /// </summary>
        private void UpdateControlsBackColor(NordevioOrderType orderside)
        {
            Color backColor = this.BackColor;
            switch (orderside)
            {
                case NordevioOrderType.Buy:
                    backColor = this.clrBuyBackColor;
                    break;

                case NordevioOrderType.Sell:
                    backColor = this.clrSellBackColor;
                    break;
            }
            this.portfolioSelector.BackColor = backColor;
            this.orderTypeSelector.BackColor = backColor;
            this.ctrlOrderQuantity.BackColor = backColor;
            this.ctrlPriceSelector.BackColor = backColor;
            this.ctrlPriceMarket.BackColor = backColor;
        }

        /// <summary>
        /// Reloads from scratch each time: every portfolio shows its name but carries its number as
        /// the value, and the first entry is selected afterwards.
        /// </summary>
        public void FillPortfolios()
        {
            this.portfolioSelector.Clear();
            foreach (cls_NordevioPortfolioInfo currentInfo in NordevioService.Instance.GetAllPortfolios())
            {
                this.portfolioSelector.AddItem(new RightLeftSelectorItem<string>(NordevioService.Instance.GetPortfolioName(currentInfo.PortfolioNumber), currentInfo.PortfolioNumber));
            }
            this.portfolioSelector.SelectFirstPortfolio();
        }

        /// <summary>
        /// Tick size depends on the market and on the current price, so this should be re-run when
        /// the price moves across bands. Two decimals are used unless the tick has a digit past
        /// hundredths: 0.25 gives 25 and keeps 2, 0.005 gives 0.5 and switches to 3.
        /// </summary>
        public void UpdateOrderPriceRangeAndStep(string marketAbrv)
        {
            double tickSize = MarketTickSize.Instance.GetTickSize(marketAbrv, (double)this.ctrlPriceSelector.NumValue);
            this.ctrlPriceSelector.Step = (decimal)tickSize;
            int decimalPlaces = 2;
            if ((tickSize * 100.0) > ((int)(tickSize * 100.0)))
            {
                decimalPlaces = 3;
            }
            // Decimal places are assigned only when they differ from the current setting.
            if (this.ctrlPriceSelector.DecimalPlaces != decimalPlaces)
            {
                this.ctrlPriceSelector.DecimalPlaces = decimalPlaces;
            }
        }

        /// <summary>
        /// Every row spans the full panel width starting at the logical left edge.
        /// </summary>
        private void ctrl_NordevioOrderDetails_Resize(object sender, EventArgs e)
        {
            if (!base.IsDisposed)
            {
                this.Set_XLocation_Width(this.portfolioSelector, 0, this.Width);
                this.Set_XLocation_Width(this.orderTypeSelector, 0, this.Width);
                this.Set_XLocation_Width(this.ctrlOrderQuantity, 0, this.Width);
                this.Set_XLocation_Width(this.ctrlPriceSelector, 0, this.Width);
                this.Set_XLocation_Width(this.ctrlPriceMarket, 0, this.Width);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets an initial size only; UpdateUI later replaces the height with the stacked rows'
        /// height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Size = new Size(0x11d, 600);
        }
    }
}
