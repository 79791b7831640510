/*
 * Contract that each broker integration implements so the application can log in and out, open
 * trading, portfolio and cash-transfer screens, run smart orders tied to alerts, and ask which
 * features to show. Many members come in pairs of a capability check and an action, such as
 * IsAddStopSupported with OpenAddStopScreen, or IsCashTransferBetweenAccountsSupported with
 * OpenCashTransferBetweenAccounts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading
{
   public interface IBroker
   {
      /// <summary>
      /// Which Trader this implementation represents.
      /// </summary>
      Trader Type { get; }
      bool IsConnectedWithBroker();
      bool IsLoggedIn();
      string GetBrokerBaseUrl();
      bool NeedMaintainRestCookiesOnDisconnect();
      void Login();
      void Logout();
      void LoginInternally();
      void OpenAccountBalance();
      void OpenCashTransferFromPortfolio();
      void OpenCashTransferBetweenPortfolios();
      void OpenCashTransferBetweenAccounts();
      void OpenMyPortfolio();
      void OpenMyOrders();
      void ShowBuySellTape();
      void HideBuySellTape();
      bool IsSettingsSupported();
      /// <summary>
      /// currentTab defaults to null when the caller names no tab.
      /// </summary>
      void OpenSettings(Form parentForm, string currentTab = null);
      bool IsBuySellTapeIsVisible();
      /// <summary>
      /// Returns the portfolios shaped as watchlist info entries.
      /// </summary>
      List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo();
      int GetPortfoliosCount();
      List<string> GetPortfolioSymbols(string portfolioID);
      string GetPortfolioName(string portfolioID);
      string GetBrokerName();
      /// <summary>
      /// Price arrives as a string and quantity as an int, and the sell screen takes the same
      /// shape.
      /// </summary>
      void OpenBuyScreen(Form parent, string symbol, string price, int quantity);
      void OpenSellScreen(Form parent, string symbol, string price, int quantity);
      bool IsSmartOrderSupported();
      /// <summary>
      /// Read and written together with SetNeedShowAddSmartOrderDialog below.
      /// </summary>
      bool NeedShowAddSmartOrderDialog();
      void SetNeedShowAddSmartOrderDialog(bool value);
      /// <summary>
      /// smartOrder is passed by ref, so the implementation may replace the caller's object, and as
      /// an out parameter orderID is assigned on every return.
      /// </summary>
      bool ApplySmartOrder(clsAlertInfo alertInfo, ref clsSmartOrderInfo smartOrder, out string orderID);
      /// <summary>
      /// These return the dialog result, so callers can tell confirmation from cancel.
      /// </summary>
      DialogResult OpenSmartOrderScreen(Form parent, clsAlertInfo alertInfo);
      DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price);
      DialogResult EditSmartOrderWithAlert(Form parent, clsAlertInfo alertInfo);
      /// <summary>
      /// Answers for one symbol, while IsAddStopSupported answers for the broker as a whole.
      /// </summary>
      bool IsAllowToAddStop(string symbol);
      bool IsAddStopSupported();
      /// <summary>
      /// Display switches for positions, transactions, detailed-quote buy and sell, and smart
      /// orders.
      /// </summary>
      bool ShowPositionsAndOrdersOnChart();
      bool ShowTransactionsOnChart();
      bool ShowBuyAndSellOnMarketWatchDetailedQuote();
      bool ShowSmartOrdersOnChart();
      string GetAccountBalanceMainMenuTitle();
      bool IsAccountBalanceScreenSupported();
      bool IsCashTransferFromPortfolioSupported();
      bool IsCashTransferBetweenPortfoliosSupported();
      bool IsCashTransferBetweenAccountsSupported();
      bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen();
      void OpenSmartOrderDetailsScreen(Form parent, clsSmartOrderInfo smartOrderInfo);
      void OpenAddStopScreen(Form parent, string symbol, string price);
      bool IsCompanyIsAllowedToTrade(string symbol);
      void SetDefaultSymbol(string symbol);
      string GetDefaultSymbol();
      bool IsBrokerWatchlist(string watchListId);
      /// <summary>
      /// Takes an account ID and returns the commission as a decimal percentage.
      /// </summary>
      decimal CalculateCommissionPct(string AccountID);
      /// <summary>
      /// Chart screens are reported as they open and close.
      /// </summary>
      void NewChartOpened(ChartScreen chartScreen);
      void ChartRemoved(ChartScreen chartScreen);
      void OnClosingApplication();
      /// <summary>
      /// Captions for the buy, sell and stop items of trading context menus.
      /// </summary>
      string TradingContextMenuBuyItemText { get; }
      string TradingContextMenuSellItemText { get; }
      string TradingContextMenuStopItemText { get; }
      void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen);
      ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen();
      string AuthorizedMarketAbrv { get; }
   }
}
