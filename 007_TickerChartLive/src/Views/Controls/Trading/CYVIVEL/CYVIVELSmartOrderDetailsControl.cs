/*
 * Builds a vertical order-entry panel of stacked child controls for portfolio, quantity, order
 * type, and either a limit price or a market price, all tinted by the buy or sell side. The
 * constructor creates and stacks the children, fills the order-type and portfolio lists, and then
 * applies the parent's current side. UpdateUI restacks the rows and shows whichever price control
 * matches the selected order type. The resize handler stretches every child to the panel width.
 * FreeQuantity and the constructor read the side from the parent control passed in at
 * construction.
 */
using System.ComponentModel;
using TickerChartLive.Views.Controls.Trading.Common;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class CYVIVELSmartOrderDetailsControl : System.Windows.Forms.Panel
    {
        private System.Drawing.Color btnBuyColor;
        private System.Drawing.Color btnSellColor;
        /// <summary>
        /// Backing value for FreeQuantity. Setting it through the property also refreshes the
        /// calculator option from the parent's current side.
        /// </summary>
        private decimal _FreeQuantity = default(decimal);
        private CYVIVELBuyAndSellPriceVolumeControl mainForm;

        private OrderPortfolioControl ctrlPortfolio;
        internal OrderTypeControl<TickerChartLive_Properties.SmartOrderType> ctrlOrderType;
        public OrderQuantitySelectorControl ctrlOrderQuantity;
        public OrderPriceSelectorControl ctrlPriceSelector;
        public OrderMarketPriceControl ctrlPriceMarket;
        private IContainer components;
        public decimal FreeQuantity
        {
            get { return _FreeQuantity; }
            set
            {
                _FreeQuantity = value;
                // Depends on mainForm, so it needs the parent passed to the constructor.
                ShowHideCalculatorButton(mainForm.OrderSignType);
            }
        }
        public string SelectedPortfolio
        {
            get { return ctrlPortfolio.SelectedPortfolio; }
            set { ctrlPortfolio.SelectedPortfolio = value; }
        }

        /// <summary>
        /// The order matters. The parent and the side colours are stored before SetOrderSideChanges
        /// reads them. InitDesigner creates the children that FillText, FillPortfolios and
        /// UpdateControlsBackColor then use.
        /// </summary>
        public CYVIVELSmartOrderDetailsControl(CYVIVELBuyAndSellPriceVolumeControl parentForm)
        {
            this.mainForm = parentForm;

            // Assigns the field rather than the property, so no calculator visibility update runs
            // here. The side is applied afterwards by SetOrderSideChanges.
            _FreeQuantity = 0;

            btnBuyColor = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
            btnSellColor = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_PriceVolume_SellNotSelected_BackColor;

            this.InitializeComponent();
            InitDesigner();
            FillText();
            FillPortfolios();
            SetOrderSideChanges(mainForm.OrderSignType);

            this.MinimumSize = new System.Drawing.Size(250, 100);
            this.Resize += new System.EventHandler(this.ctrl_CYVIVELOrderDetails_Resize);
        }
        /// <summary>
        /// Stacks each 32-pixel row with a one-pixel gap. With two or more portfolios, the rows
        /// start at 0, 33, 66 and 99. With one or none, the portfolio row is hidden and the rows
        /// start at 0, 33 and 66.
        /// </summary>
        private void InitDesigner()
        {
            ctrlPortfolio = new OrderPortfolioControl();
            ctrlOrderType = new OrderTypeControl<TickerChartLive_Properties.SmartOrderType>();
            ctrlOrderQuantity = new OrderQuantitySelectorControl();
            ctrlPriceSelector = new OrderPriceSelectorControl();
            ctrlPriceMarket = new OrderMarketPriceControl();

            int top = 0;
            bool hasMultiPortfolios = (TickerChartLive.Services.Trading.CYVIVEL.CYVIVELService.Instance.GetPortfoliosCount() > 1);

            ctrlPortfolio.Height = 32;
            ctrlPortfolio.Visible = hasMultiPortfolios;
            ctrlPortfolio.Top = top;
            if (hasMultiPortfolios)
                top = ctrlPortfolio.Bottom + 1/*for the line*/;

            ctrlOrderQuantity.Top = top;
            ctrlOrderQuantity.Height = 32;
            top += ctrlOrderQuantity.Height + 1/*for the line*/;

            ctrlOrderType.Top = top;
            ctrlOrderType.Height = 32;
            ctrlOrderType.TabStop = false;
            top += ctrlOrderType.Height + 1/*for the line*/;

            ctrlPriceSelector.Top = top;
            ctrlPriceSelector.Height = 32;

            // The limit-price and market-price controls share one row at the same top and height.
            // UpdateUI decides which one is visible.
            ctrlPriceMarket.Top = top;
            ctrlPriceMarket.Height = 32;

            //Add controls
            this.Controls.Add(ctrlPortfolio);
            this.Controls.Add(ctrlOrderType);
            this.Controls.Add(ctrlOrderQuantity);

            this.Controls.Add(ctrlPriceMarket);
            this.Controls.Add(ctrlPriceSelector);
        }

        /// <summary>
        /// Redoes the stacking with the heights already set in InitDesigner, so the portfolio row
        /// can appear or disappear when the portfolio count changes. Layout is suspended during the
        /// moves and resumed in the finally block, even if a step throws.
        /// </summary>
        public void UpdateUI()
        {
            if (this.IsDisposed)
                return;

            try
            {
                this.SuspendLayout();

                int top = 0;
                bool hasMultiPortfolios = (TickerChartLive.Services.Trading.CYVIVEL.CYVIVELService.Instance.GetPortfoliosCount() > 1);

                ctrlPortfolio.Visible = hasMultiPortfolios;
                ctrlPortfolio.Top = top;
                if (hasMultiPortfolios)
                    top = ctrlPortfolio.Bottom + 1/*for the line*/;

                ctrlOrderQuantity.Top = top;
                top += ctrlOrderQuantity.Height + 1/*for the line*/;

                ctrlOrderType.Top = top;
                top += ctrlOrderType.Height + 1/*for the line*/;

                ctrlPriceSelector.Top = top;
                ctrlPriceMarket.Top = top;

                bool isMarketPrice = (ctrlOrderType.OrderType == TickerChartLive_Properties.SmartOrderType.MarketPrice);
                // The panel height ends at the shared price row, for example 131 with several
                // portfolios. ctrlPriceSelector.Bottom holds whichever price control is shown,
                // since both have the same top and height.
                this.Height = ctrlPriceSelector.Bottom;
                ctrlPriceSelector.Visible = !isMarketPrice;
                ctrlPriceMarket.Visible = isMarketPrice;

                // Calls the resize handler directly so widths are reapplied. The handler ignores
                // its arguments, so nulls are passed.
                ctrl_CYVIVELOrderDetails_Resize(null, null);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        public void SetOrderSideChanges(TickerChartLive_Properties.CYVIVELOrderSign side)
        {
            UpdateControlsBackColor(side);
            ShowHideCalculatorButton(side);

        }
        /// <summary>
        /// Does nothing until InitDesigner has created the children. Only the Buy side shows the
        /// quantity calculator option; Sell or any other side hides it.
        /// </summary>
        private void ShowHideCalculatorButton(TickerChartLive_Properties.CYVIVELOrderSign side)
        {
            if (this.ctrlOrderQuantity == null)
                return;
            if (this.ctrlOrderType == null)
                return;

            ctrlOrderQuantity.CalculatorOptionVisible = (side == TickerChartLive_Properties.CYVIVELOrderSign.Buy);
        }
        private void FillText()
        {
            ctrlOrderType.AddItem(new FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorItem<TickerChartLive_Properties.SmartOrderType>(Services.SmartOrder.SmartOrdersService.TranslateSmartOrderType(TickerChartLive_Properties.SmartOrderType.MarketPrice), TickerChartLive_Properties.SmartOrderType.MarketPrice));
            ctrlOrderType.AddItem(new FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorItem<TickerChartLive_Properties.SmartOrderType>(Services.SmartOrder.SmartOrdersService.TranslateSmartOrderType(TickerChartLive_Properties.SmartOrderType.SpecificPrice), TickerChartLive_Properties.SmartOrderType.SpecificPrice));

            // Selects specific price by default, so UpdateUI will show the price selector rather
            // than the market price row.
            ctrlOrderType.OrderType = TickerChartLive_Properties.SmartOrderType.SpecificPrice;
        }

        /// <summary>
        /// In Arabic mode the left offset is mirrored from the parent's right edge. For example,
        /// with parent width 300, left 10 and width 100, the control ends up at left 190. This
        /// needs the control to already have a parent.
        /// </summary>
        private void Set_XLocation_Width(System.Windows.Forms.Control cntrl, int left, int width)
        {
            // je ajoute ici le XLocation doit etre toujours en partant de la droite vers la gauche
            // le composent affichera le premier button a droite.
            if (global::Common.GlobalFlags.IsArabic)
                left = cntrl.Parent.Width - left - width;

            cntrl.Left = left;
            cntrl.Width = width;
        }

        private void UpdateControlsBackColor(TickerChartLive_Properties.CYVIVELOrderSign orderside)
        {
            // Any side other than Buy or Sell keeps the panel's own back colour.
            System.Drawing.Color color = this.BackColor;

            switch (orderside)
            {
                case TickerChartLive_Properties.CYVIVELOrderSign.Buy:
                    color = btnBuyColor;
                    break;
                case TickerChartLive_Properties.CYVIVELOrderSign.Sell:
                    color = btnSellColor;
                    break;
            }
            ctrlPortfolio.BackColor = color;
            ctrlOrderType.BackColor = color;
            ctrlOrderQuantity.BackColor = color;
            ctrlPriceSelector.BackColor = color;
            ctrlPriceMarket.BackColor = color;
        }
        /// <summary>
        /// Clears and refills the selector, pairing each portfolio's display name with its id as
        /// the item value. It then selects the first portfolio, so calling it again refreshes the
        /// list.
        /// </summary>
        public void FillPortfolios()
        {
            ctrlPortfolio.Clear();
            foreach (TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPortfolioInfo port in TickerChartLive.Services.Trading.CYVIVEL.CYVIVELService.Instance.GetAllPortfolios())
            {
                ctrlPortfolio.AddItem(new FenvoVo.CustomControls.RightLeftSelector.RightLeftSelectorItem<string>(TickerChartLive.Services.Trading.CYVIVEL.CYVIVELService.Instance.GetPortfolioName(port.PortfolioId), port.PortfolioId));
            }
            ctrlPortfolio.SelectFirstPortfolio();
        }

        public void UpdateOrderPriceRangeAndStep(string marketAbrv)
        {
            // The tick size is looked up for the market at the price currently entered, so the
            // step can change as the price moves.
            double Step = Services.Market.MarketTickSize.Instance.GetTickSize(marketAbrv, (double)ctrlPriceSelector.NumValue);

            ctrlPriceSelector.Step = (decimal)Step;

            int newDecimalPlaces = 2;
            // For example, a step of 0.05 gives 5 cents, which is whole, so 2 decimals. A step of
            // 0.005 gives 0.5 cents, which is fractional, so 3 decimals. Steps finer than 0.001
            // still get 3.
            if (Step * 100 > (int)(Step * 100))
            {//la valeur en pennies via Step * 100 n'est pas un entier
                newDecimalPlaces = 3;
            }
            // Assigns the value only when it differs from the current one.
            if (ctrlPriceSelector.DecimalPlaces != newDecimalPlaces)
                ctrlPriceSelector.DecimalPlaces = newDecimalPlaces;
        }

        /// <summary>
        /// Gives every child left 0 and the full panel width. The Arabic mirroring therefore also
        /// yields left 0, because the parent width minus 0 minus the full width is 0.
        /// </summary>
        private void ctrl_CYVIVELOrderDetails_Resize(object sender, System.EventArgs e)
        {
            if (this.IsDisposed)
                return;

            Set_XLocation_Width(ctrlPortfolio, 0, this.Width);
            Set_XLocation_Width(ctrlOrderType, 0, this.Width);
            Set_XLocation_Width(ctrlOrderQuantity, 0, this.Width);
            Set_XLocation_Width(ctrlPriceSelector, 0, this.Width);

            Set_XLocation_Width(ctrlPriceMarket, 0, this.Width);
        }

        /// <summary>
        /// Disposes the designer component container before the base panel disposes its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Sets the initial size to 285 by 600. The constructor later adds a minimum size of 250 by
        /// 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(285, 600);
        }
        #endregion
    }
}
