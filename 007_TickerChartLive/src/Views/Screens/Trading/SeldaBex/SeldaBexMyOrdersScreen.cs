namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using EvteRio.Windows.iGridLib;
    using FenvoVo.CustomControls.CustomGridControl;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.Trading.SeldaBex;

    /// <summary>
    /// Singleton docked screen listing the SeldaBex customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the SeldaBex service hands them out.
    /// </summary>
    public class SeldaBexMyOrdersScreen : TCDockContent
    {
        #region Fields
        private const string COLUMN_KEY_SYMBOL = "colSymbol";
        private const string COLUMN_KEY_QUANTITY = "colQuantity";
        private const string COLUMN_KEY_PRICE = "colPrice";
        private const string COLUMN_KEY_STATUS = "colStatus";

        /// <summary>
        /// Holds the one open instance. IsInitialized and Instance() treat a disposed instance the
        /// same as none.
        /// </summary>
        public static SeldaBexMyOrdersScreen _Instance;
        private CustomGrid mGrid;
        private string mPortfolioId;
        #endregion

        #region Properties
        public override ScreenType Type { get { return ScreenType.SeldaBexMyOrders; } }
        public override Size DefaultSize { get { return new Size(780, 300); } }
        public override string GetWatchlistID() { return null; }
        public override bool IsSingleInstance { get { return true; } }

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Both the feature licence and the open-screens limit must pass.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyOrdersScreen))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
                    return false;

                return true;
            }
        }

        public static bool IsInitialized
        {
            get { return (_Instance != null) && (!_Instance.IsDisposed); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Opens the single instance on first use or after disposal. Otherwise it only focuses the
        /// existing window.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                SeldaBexMyOrdersScreen form = new SeldaBexMyOrdersScreen();
                form.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(form, dockSituation);
                _Instance = form;
            }
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the existing instance, or builds one without docking it.
        /// </summary>
        public static SeldaBexMyOrdersScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new SeldaBexMyOrdersScreen();
            return _Instance;
        }

        private SeldaBexMyOrdersScreen()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.Text = TcTextTranslation.ArabizingFormText("أوامري", 0);

            this.mGrid = new CustomGrid();
            this.mGrid.Dock = DockStyle.Fill;
            this.mGrid.RowHeader.Visible = false;
            this.mGrid.Cols.Add(COLUMN_KEY_SYMBOL, TcTextTranslation.ArabizingFormText("الرمز", 1), 120);
            this.mGrid.Cols.Add(COLUMN_KEY_QUANTITY, TcTextTranslation.ArabizingFormText("الكمية", 2), 90);
            this.mGrid.Cols.Add(COLUMN_KEY_PRICE, TcTextTranslation.ArabizingFormText("السعر", 3), 90);
            this.mGrid.Cols.Add(COLUMN_KEY_STATUS, TcTextTranslation.ArabizingFormText("الحالة", 4), 120);
            this.Controls.Add(this.mGrid);

            this.Disposed += (sender, e) => { if (_Instance == this) _Instance = null; };
        }

        protected override String GetPersistString()
        {
            // Type name plus window GUID lets the docking layout restore this exact window.
            return this.GetType() + ":" + this.WindowGUID;
        }

        /// <summary>
        /// Called for each portfolio after a portfolios update. The SeldaBex service keeps
        /// positions only and hands out no orders, so there is nothing to add to the grid; the
        /// portfolio is remembered as the one last refreshed.
        /// </summary>
        public void RefreshPositions(string portfolioId, bool portfolioChanged)
        {
            if (portfolioChanged || mPortfolioId == null)
                mPortfolioId = portfolioId;
        }
        #endregion
    }
}
