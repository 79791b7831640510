/*
 * Wraps the docked watchlist panel, sets it up as a fixed side panel that can only dock left or
 * right, and forwards most calls to it. ApplyProperties restores saved width, watchlist, symbol,
 * split and visibility and then shows the panel. CollectProperties saves them again.
 * HandleNewActiveChart copies the new active chart's symbol into the panel.
 */
using System;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class ChartCenterDockedScreensContainer
    {
        #region Private Members

        private ChartCenterScreen _ChartCenter;
        private ChartCenterDockedScreens _ChartCenterDockedScreens;

        #endregion

        #region Properties

        public string CompanySymbol
        {
            get { return _ChartCenterDockedScreens.CompanySymbol; }
            set
            {
                // The inner setter already updates its own LastAllowedTradingSymbol; this line
                // also updates the container's copy.
                _ChartCenterDockedScreens.CompanySymbol = value;
                LastAllowedTradingSymbol = value;
            }
        }

        public string _LastAllowedTradingSymbol;

        public string LastAllowedTradingSymbol
        {
            get { return _LastAllowedTradingSymbol; }
            set
            {
                _LastAllowedTradingSymbol = value;
                _ChartCenterDockedScreens.LastAllowedTradingSymbol = value;
            }
        }

        public String WatchlistID
        {
            get { return _ChartCenterDockedScreens.WatchlistID; }
        }

        public iGRow PreviousRow
        {
            get { return _ChartCenterDockedScreens.PreviousRow; }
        }

        public iGRow NextRow
        {
            get { return _ChartCenterDockedScreens.NextRow; }
        }
        #endregion

        #region Init

        /// <summary>
        /// Creates the panel and locks it down: docking only on the left or right, no user docking
        /// or focus, and no options, close or auto-link buttons or right-click options menu.
        /// </summary>
        public ChartCenterDockedScreensContainer(ChartCenterScreen chartCenter)
        {

            _ChartCenter = chartCenter;
            _ChartCenterDockedScreens = new ChartCenterDockedScreens(_ChartCenter);
            _ChartCenterDockedScreens.DockAreas = DockAreas.DockLeft | DockAreas.DockRight;
            _ChartCenterDockedScreens.AllowEndUserDocking = false;
            _ChartCenterDockedScreens.DockHandler.Focusable = false;
            _ChartCenterDockedScreens.OptionsButtonVisible = false;
            _ChartCenterDockedScreens.CloseButtonVisible = false;
            _ChartCenterDockedScreens.AutoLinkButtonVisible = false;
            _ChartCenterDockedScreens.IsOptionsContextMenuAllowedOnMouseRightClick = false;
        }

        /// <summary>
        /// Restores layout in order. Width and screens are set first. The watchlist comes from the
        /// chart center's own _Properties, not the argument. The symbol is copied only when the
        /// active chart has one. Then the panel is shown on the right in Arabic mode, otherwise on
        /// the left. The split is applied after showing and only when positive, so 0 keeps the
        /// halfway default. A hidden panel is switched to auto-hide on the same side.
        /// </summary>
        public void ApplyProperties(clsChartCenterProperties properties)
        {
            _ChartCenterDockedScreens.WatchListWidth = properties.ChartWatchListWidth;
            _ChartCenterDockedScreens.RefreshDockedScreens();
            _ChartCenterDockedScreens.WatchlistID = _ChartCenter._Properties.WatchlistID;
            if ((_ChartCenter.ActiveChartScreen != null) && (!String.IsNullOrEmpty(_ChartCenter.ActiveChartScreen.CompanySymbol)))
            {
                _ChartCenterDockedScreens.CompanySymbol = _ChartCenter.ActiveChartScreen.CompanySymbol;
            }

            if (Common.GlobalFlags.IsArabic)
            {
                _ChartCenterDockedScreens.Show(_ChartCenter.ChartCenterDockPanel, DockState.DockRight);
            }
            else
            {
                _ChartCenterDockedScreens.Show(_ChartCenter.ChartCenterDockPanel, DockState.DockLeft);
            }

            if (properties.DockedScreenSplitDistance > 0)
            {
                _ChartCenterDockedScreens.SplitDistance = properties.DockedScreenSplitDistance;
            }

            if (!properties.IsDockedScreenVisible)
            {
                _ChartCenterDockedScreens.DockState = Common.GlobalFlags.IsArabic ? DockState.DockRightAutoHide : DockState.DockLeftAutoHide;
            }
        }

        public void CollectProperties()
        {
            _ChartCenterDockedScreens.CollectProperties();
        }

        #endregion

        public void ReFillMarkets()
        {
            _ChartCenterDockedScreens.ReFillMarkets();
        }

        public string GetRowKey(int rowIndex)
        {
            return _ChartCenterDockedScreens.GetRowKey(rowIndex);
        }

        public bool CurrentWatchlistContainsSymbol(string companySymbol)
        {
            return _ChartCenterDockedScreens.CurrentWatchlistContainsSymbol(companySymbol);
        }

        public string GetFirstSymbolFromCurrentWatchList()
        {
            return _ChartCenterDockedScreens.GetFirstSymbolFromCurrentWatchList();
        }

        /// <summary>
        /// Rebuilds the bottom screens and then resets them.
        /// </summary>
        public void RefreshDockedWindows()
        {
            _ChartCenterDockedScreens.RefreshDockedScreens();
            _ChartCenterDockedScreens.Reset();
        }

        /// <summary>
        /// The bottom content updates first. The symbol is copied only when non-empty, so an active
        /// chart without a symbol keeps the previous selection.
        /// </summary>
        public void HandleNewActiveChart()
        {
            _ChartCenterDockedScreens.HandleNewActiveChart();
            if (!String.IsNullOrEmpty(_ChartCenter.ActiveChartScreen.CompanySymbol))
            {
                CompanySymbol = _ChartCenter.ActiveChartScreen.CompanySymbol;
            }
        }

        public void AfterDataUpdate()
        {
            _ChartCenterDockedScreens.AfterDataUpdate();
        }

        /// <summary>
        /// Disposes the inner docked panel, which this container created.
        /// </summary>
        public void Dispose()
        {
            _ChartCenterDockedScreens.Dispose();
        }
    }
}
