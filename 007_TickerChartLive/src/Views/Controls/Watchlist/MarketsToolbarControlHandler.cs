namespace TickerChartLive.Views.Controls.Watchlist
{
    using Common.Market;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using FenvoVo.Menu.Toolbar;
    using TickerChartLive.Services.Watchlist;
    using ObtaRia;

    /// <summary>
    ///  market Toolbar control 
    /// </summary>
    public class MarketsToolbarControlHandler : IWatchlistToolBarControlSubscriber
    {
        #region Fields

        private IMarketToolbarControl _watchlistToolbarControl;

        #endregion

        #region Constructors
        /// <summary>
        /// MarketsToolbarControlHandler Constructor
        /// </summary>
        public MarketsToolbarControlHandler(IMarketToolbarControl watchlistToolbarControl)
        {
            _watchlistToolbarControl = watchlistToolbarControl;
            // Registering with the singleton service keeps this handler, and through it the
            // control, referenced by the service until the control is disposed.
            WatchlistsService.Instance.RegisterWatchlistToolBarControlSubscriber(this);
        }
        #endregion

        #region Methods


        public void FillMarkets()
        {
            // The drop-down is closed before clearing so an open popup never shows a half-rebuilt
            // list.
            _watchlistToolbarControl.CloseDropDown();
            _watchlistToolbarControl.ClearMenuItems();

            List<MarketRowInfo> marketsList = WatchlistsService.Instance.GetAllMarkets();


            foreach (MarketRowInfo curMarketInfo in marketsList)
            {
                if (_watchlistToolbarControl.MarketsToIgnore.Contains(curMarketInfo.Abrv))
                    continue;

                FlatToolbarSubItem menuItem = new FlatToolbarSubItem();
                // Items copy the owner's RightToLeft so the Arabic layout applies to the items as
                // well.
                menuItem.RightToLeft = _watchlistToolbarControl.RightToLeft;
                menuItem.ItemText = curMarketInfo.Name;
                // Tag holds the abbreviation read back by Market_Clicked and
                // IsSelectedMarketAlreadyExist.
                menuItem.Tag = curMarketInfo.Abrv;
                menuItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                menuItem.TextFont = Main.CurrentTheme.NormalFont;
                menuItem.ItemImage = null;
                menuItem.Click += Market_Clicked;

                _watchlistToolbarControl.AddMenuItem(menuItem);

            }
        }

        private void Market_Clicked(object sender, System.EventArgs e)
        {
            // validate there is an item
            string marketAbrv = Common.ConversionUtils.ToString((sender as FlatToolbarSubItem).Tag);

            // Items with a null or empty Tag are ignored rather than reported as selected.
            if (string.IsNullOrEmpty(marketAbrv))
                return;
            _watchlistToolbarControl.FireMarketSelected(marketAbrv);
        }


        #endregion

        public void WatchlistToolBarControlUpdated()
        {
            FillMarkets();
        }
    }
}
