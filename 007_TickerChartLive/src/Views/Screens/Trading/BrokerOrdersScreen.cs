namespace TickerChartLive.Views.Screens.Trading
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using Common;
    using EvteRio.Windows.iGridLib;
    using FenvoVo.CustomControls.CustomGridControl;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Screens.TickerChartDockContent;

    /// <summary>
    /// A broker's single-instance docked screen listing the customer's orders in a grid, one row
    /// per order (symbol, quantity, price, status); each broker's screen fills it from its service
    /// in FillOrders.
    /// </summary>
    public abstract class BrokerOrdersScreen : BrokerDockContent
    {
        #region Fields
        private const string COLUMN_KEY_SYMBOL = "colSymbol";
        private const string COLUMN_KEY_QUANTITY = "colQuantity";
        private const string COLUMN_KEY_PRICE = "colPrice";
        private const string COLUMN_KEY_STATUS = "colStatus";

        protected CustomGrid mGrid;
        #endregion

        #region Properties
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
        #endregion

        #region Methods
        protected BrokerOrdersScreen()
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
        }

        protected override String GetPersistString()
        {
            // Type name plus window GUID lets the docking layout restore this exact window.
            return this.GetType() + ":" + this.WindowGUID;
        }

        /// <summary>
        /// Rebuilds the rows from the orders the broker's service holds now.
        /// </summary>
        protected abstract void FillOrders();

        /// <summary>
        /// Drops all displayed orders, so nothing stale remains after the session ends.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.mGrid.Rows.Clear();
        }

        /// <summary>The row keeps its order (Tag), which the order actions are given.</summary>
        protected void AddOrderRow(string symbol, int quantity, object price, object status, object order = null)
        {
            iGRow row = this.mGrid.Rows.Add();
            row.Cells[COLUMN_KEY_SYMBOL].Value = symbol;
            row.Cells[COLUMN_KEY_QUANTITY].Value = quantity;
            row.Cells[COLUMN_KEY_PRICE].Value = price;
            row.Cells[COLUMN_KEY_STATUS].Value = status == null ? null : status.ToString();
            row.Tag = order;
        }

        /// <summary>
        /// Adds an action on the order of the row clicked to the rows' context menu (shown on a row
        /// that holds an order); a double-click on such a row runs the first action added.
        /// </summary>
        protected void AddOrderAction(string text, Action<object> action)
        {
            if (this.mGrid.ContextMenuStrip == null)
            {
                this.mGrid.ContextMenuStrip = new ContextMenuStrip();
                this.mGrid.ContextMenuStrip.Opening += (sender, e) => e.Cancel = this.mGrid.CurRow == null || this.mGrid.CurRow.Tag == null;
                this.mGrid.CellDoubleClick += (sender, e) =>
                {
                    if (this.mGrid.Rows[e.RowIndex].Tag != null)
                        this.mGrid.ContextMenuStrip.Items[0].PerformClick();
                };
            }
            this.mGrid.ContextMenuStrip.Items.Add(text, null, (sender, e) => action(this.mGrid.CurRow.Tag));
        }
        #endregion
    }

    /// <summary>
    /// The single instance of one broker's orders screen (TScreen): it is built on first use or
    /// after disposal, fills its rows from the broker's service and forgets itself when disposed.
    /// </summary>
    public abstract class BrokerOrdersScreen<TScreen> : BrokerOrdersScreen where TScreen : BrokerOrdersScreen<TScreen>
    {
        #region Fields
        /// <summary>
        /// Holds the one open instance. IsInitialized and Instance() treat a disposed instance the
        /// same as none.
        /// </summary>
        public static TScreen _Instance;
        #endregion

        #region Properties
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
                TScreen form = CreateScreen();
                form.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(form, dockSituation);
                _Instance = form;
            }
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the existing instance, or builds one without docking it.
        /// </summary>
        public static TScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = CreateScreen();
            return _Instance;
        }

        /// <summary>
        /// Each broker's screen keeps its constructor private, so it is built here through it; an
        /// exception of that constructor comes out as itself, as from a plain new.
        /// </summary>
        private static TScreen CreateScreen()
        {
            try
            {
                return (TScreen)Activator.CreateInstance(typeof(TScreen), true);
            }
            catch (TargetInvocationException exception)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        protected BrokerOrdersScreen()
        {
            this.FillOrders();
            this.Disposed += (sender, e) => { if (_Instance == this) _Instance = null; };
        }
        #endregion
    }
}
