/*
 * Answers the simpler IBroker questions for paper trading: broker type, context-menu captions,
 * connection and login state, and which symbols may be traded or stopped. Several answers depend
 * on LastUsedAccountID, the persisted last account validated against the loaded accounts. It also
 * finds the dock panel and top-level form that new trading screens attach to.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using FenvoVo.Menu;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Views.Screens.TickerChartMDI;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using System.Collections.Generic;
using Common.Market;
using Newtonsoft.Json;
using TickerChartLive.Services.AuthorizationSession;
using Newtonsoft.Json.Linq;
using TickerChartLive_Properties;
using FenvoVo.Forms.MessageBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.Trading;
using ObtaRia;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.AuthorizedFeatures;

namespace TickerChartLive.Services.Trading.PaperTrading
{
    public partial class PaperTradingService : IBroker, IDisposable
    {
        public TickerChartLive_Properties.Trader Type
        {
            get
            {
                return TickerChartLive_Properties.Trader.PaperTrading;
            }
        }
        /// <summary>
        /// Market of the last used account, which the chart handlers pass to their authorization
        /// checks.
        /// </summary>
        public string AuthorizedMarketAbrv
        {
            get
            {
                return Accounts.GetAccountMarket(LastUsedAccountID);
            }
        }

        public string TradingContextMenuBuyItemText
        {
            get
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("BUY", 293);
            }
        }

        public string TradingContextMenuSellItemText
        {
            get
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("SELL", 292);
            }
        }

        public string TradingContextMenuStopItemText
        {
            get
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("SET STOP", 294);
            }
        }

        /// <summary>
        /// The persisted ID, replaced by the first account's ID when it no longer exists.
        /// </summary>
        public string LastUsedAccountID
        {
            get
            {
                string accountId = ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.LastUsedAccountID;
                return InValidateAccountID(accountId);
            }
        }
        /// <summary>
        /// Computed once and cached. The default watchlist ID is passed to
        /// GetFirstCompanySymbolInMarket, and an empty result leaves the cache empty, so the next
        /// call tries again.
        /// </summary>
        public string GetDefaultSymbol()
        {
            if (string.IsNullOrEmpty(_DefaultSymbol))
            {
                string defaultWatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
                if (!string.IsNullOrEmpty(defaultWatchlistID))
                {
                    string companySymbol = MarketsInfoService.Instance.GetFirstCompanySymbolInMarket(defaultWatchlistID, true);
                    if (!string.IsNullOrEmpty(companySymbol))
                    {
                        _DefaultSymbol = companySymbol;
                    }
                }
            }
            return _DefaultSymbol;
        }
        public void SetDefaultSymbol(string symbol)
        {
            _DefaultSymbol = symbol;
        }
        /// <summary>
        /// Always allows selling; ApplySmartOrder does its own free-quantity test.
        /// </summary>
        public bool CanSellStock(string companySymbol, string accountID)
        {
            return true;
        }
        /// <summary>
        /// A symbol is tradable only if it is known, not an index, not quote-only, and in the last
        /// used account's market. For example, an account whose market is Global accepts Ameritrade
        /// and ARCA symbols, but a TDWL symbol returns false.
        /// </summary>
        public bool IsCompanyIsAllowedToTrade(string symbol)
        {
            CompanyRowInfo companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return false;
            }
            if (companyInfo.IsIndex == "1")
            {
                return false;
            }
            string accountControlledMarket = Accounts.GetAccountMarket(LastUsedAccountID);
            bool isCurrentAccountControlledMarket = companyInfo.Market.Abrv == accountControlledMarket;
            bool isQuoteOnlyCompany = TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol);
            if (accountControlledMarket == "Global")
            {
                if (companyInfo.Market.Abrv == "Ameritrade" || companyInfo.Market.Abrv == "ARCA")
                {
                    isCurrentAccountControlledMarket = true;
                }
            }
            if (isCurrentAccountControlledMarket == false || isQuoteOnlyCompany)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True if any account holds a position keyed by this symbol, so the symbol must be in the
        /// same form Positions uses as keys.
        /// </summary>
        public bool IsAllowToAddStop(string symbol)
        {
            foreach (cls_PaperTradingAccountInfo portfolio in Accounts.ListAccounts)
            {
                if (portfolio.Positions.ContainsKey(symbol))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Broker watchlist IDs are account IDs, so a watchlist belongs to this broker exactly when
        /// an account with that ID has a name.
        /// </summary>
        public bool IsBrokerWatchlist(string watchListId)
        {
            if (string.IsNullOrEmpty(watchListId))
            {
                return false;
            }

            string accountId = watchListId;
            if (string.IsNullOrEmpty(accountId))
            {
                return false;
            }

            return GetPortfolioName(accountId) != null;
        }

        public bool IsConnectedWithBroker()
        {
            return ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker;
        }
        /// <summary>
        /// Only the token matters here; the connection flag is tracked separately and read by
        /// IsConnectedWithBroker.
        /// </summary>
        public bool IsLoggedIn()
        {
            return !string.IsNullOrEmpty(_AuthorizationToken);
        }
        public string GetBrokerBaseUrl()
        {
            return PaperTradingInfoUrl;
        }
        public bool NeedMaintainRestCookiesOnDisconnect()
        {
            return false;
        }
        public bool IsBuySellTapeIsVisible()
        {
            return ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowBuySellFloatingToolbar;
        }
        /// <summary>
        /// Returns a new list, so adding or removing items in it leaves the service's list
        /// unchanged. The market objects themselves are shared.
        /// </summary>
        public List<cls_TradingMarket> GetTradingMarkets()
        {
            List<cls_TradingMarket> returnMarkets = new List<cls_TradingMarket>();
            foreach (cls_TradingMarket market in _TradingMarkets)
            {
                returnMarkets.Add(market);
            }
            return returnMarkets;
        }
        /// <summary>
        /// Chart center screens, and forms owned by one, use the chart center's dock panel;
        /// everything else uses the main form's panel.
        /// </summary>
        public DockPanel GetActiveDockPanel(Form parent)
        {
            Form parentScreen = LastParent(parent);
            if (parentScreen is ChartCenterScreen)
            {
                return ChartCenterScreen.Instance.MainDockPanel;
            }
            else
            {
                return TcAppSharedMethods.MainForm_DockPanel;
            }
        }
        /// <summary>
        /// Dock content resolves to the form hosting its dock panel. Any other form is followed up
        /// its Owner chain to the topmost owner; for example, a dialog owned by a chart center
        /// screen yields that screen.
        /// </summary>
        public Form LastParent(Form parent)
        {
            Form curScreen = parent;
            if (parent is TCDockContent)
            {
                return ((TCDockContent)parent).DockPanel.FindForm();
            }
            while (curScreen.Owner != null)
            {
                curScreen = curScreen.Owner;
            }
            return curScreen;
        }
    }
}
