/*
 * Keeps one selected broker service in a static field and passes the application's trading calls
 * on to it. These calls cover login, order and stop screens, portfolios, smart orders, chart
 * display options and context-menu texts. The broker is set in one of three ways: from the
 * per-broker ConnectWithBroker settings, from the broker-selection dialog during Login, or
 * directly through ConnectUsingBroker. Logout clears it. Query methods mostly check for a missing
 * broker and return a neutral value such as false, null, zero or an empty list, while action
 * methods and some queries use the field directly. A static list of open chart screens is kept
 * alongside, and the current broker is told when a chart is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FenvoVo.Forms.MessageBox.Service;

using TickerChartLive.Loaders.Trading.Common;
using TickerChartLive.Loaders.Trading.Common.Responses;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Trading;
using TickerChartLive.Views.Dialogs.Trading.LorriLix;
using TickerChartLive.Views.Dialogs.Trading.Nordevio;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using TickerChartLive.Views.Dialogs.Trading.TalsaTro;
using TickerChartLive.Views.Dialogs.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.Trading.SeldaBex;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.TickerChartDockContent;

using TickerChartLive_Properties;

using Common;
using Common.ServerLogger;

namespace TickerChartLive.Services.Trading
{
	/*********************************************************************************/
	public class BrokersController
	{
		/*********************************************************************************/
		private static IBroker s_CurrentBroker = null;
		/// <summary>
		/// Registry of open chart screens, filled by RegisterChart and emptied by UnRegisterChart.
		/// HandleOpenWorkSpace replaces it with a new list. GetAllOpenedChart hands out this same
		/// list object, so anyone holding a reference from before a workspace opens keeps the old
		/// list.
		/// </summary>
		private static List<ChartScreen> m_OpenedcharsList = new List<ChartScreen>();
		/*********************************************************************************/
		public static Trader GetCurrentTraderType()
		{
			// A null broker means none was ever chosen, or Logout has since cleared it. That case
			// is reported as Trader.None instead of throwing.
			if (s_CurrentBroker == null)
			{
				return Trader.None;
			}

			return s_CurrentBroker.Type;
		}
		/*********************************************************************************/
		public static void SetCurrentBroker()
		{
			// The first flag that is set wins. Priority is CYVIVEL, LorriLix, TalsaTro,
			// Nordevio, SeldaBex, PaperTrading, then TradeStation. If no flag is set, the current
			// broker is left as it was rather than cleared.
			if (ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker == true)
			{
				// Each branch only stores the service singleton through the private overload.
				// Nothing here logs in or connects; that happens in Login or ConnectUsingBroker.
				SetCurrentBroker(CYVIVELService.Instance);
			}
			else if (ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker == true)
			{
				SetCurrentBroker(LorriLixService.Instance);
			}
			else if (ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker == true)
			{
				SetCurrentBroker(TalsaTroService.Instance);
			}
			else if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker == true)
			{
				SetCurrentBroker(NordevioService.Instance);
			}
			else if (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker == true)
			{
				SetCurrentBroker(SeldaBexService.Instance);
			}
			else if (ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker == true)
			{
				SetCurrentBroker(PaperTradingService.Instance);
			}

			else if (ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker == true)
			{
				SetCurrentBroker(TradeStationService.Instance);
			}
		}
		/*********************************************************************************/
		private static void SetCurrentBroker(IBroker newBroker)
		{
			s_CurrentBroker = newBroker;
		}
        /*********************************************************************************/
        public static bool ConnectWithBroker()
        {
            // Reads the same seven settings flags as SetCurrentBroker but only reports whether any
            // of them is set, so their order does not matter. This reflects configuration, not a
            // live session; IsConnectedWithBroker asks the selected broker itself.
            if ((ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker == true) ||
                (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker == true) ||
                (ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker == true) ||
                (ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker == true) ||
                (ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker == true) ||
                (ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker == true) ||
                (ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker == true)
                )
            {
                return true;
            }

            return false;
        }
        /*********************************************************************************/
        /// <summary>
        /// Indicate if the application is connected with any broker or not.
        /// </summary>
        public static bool IsConnectedWithBroker()
		{
			// Asks the selected broker for its own connection state. With no broker selected the
			// answer is false, so callers can use this as a guard before the unguarded forwarders
			// below.
			if (s_CurrentBroker != null)
			{
				return s_CurrentBroker.IsConnectedWithBroker();
			}

			return false;
		}
		/*********************************************************************************/
		public static bool IsLoggedIn()
		{
			if (s_CurrentBroker != null)
			{
				return s_CurrentBroker.IsLoggedIn();
			}

			return false;
		}
		/*********************************************************************************/
		public static string GetBrokerBaseUrl()
		{
			if (s_CurrentBroker != null)
			{
				// Returns null when no broker is selected, so callers building requests from this
				// URL must handle null.
				return s_CurrentBroker.GetBrokerBaseUrl();
			}

			return null;
		}
		/*********************************************************************************/
		public static bool NeedMaintainRestCookiesOnDisconnect()
		{
			if (s_CurrentBroker != null)
			{
				return s_CurrentBroker.NeedMaintainRestCookiesOnDisconnect();
			}

			return false;
		}
		/*********************************************************************************/
		public static void Login()
		{
			// The internet check runs before the selection dialog, so when offline the user sees
			// only the translated "no connection" error and the broker stays as it was.
			if (ApplicationStateService.Instance.IsConnectedToInternet == false)
			{
				MessageBoxParams messageParams = new ErrorMessageBoxParams(
					TcTextTranslation.ArabizingFormText("connection", 0),
					"",
					TcTextTranslation.ArabizingFormText("NoInternetConnection", 6));

				MessageBoxService.ShowMessageBox(
					messageParams,
					TcAppSharedMethods.MainForm,
					false);

				return;
			}
			// A new dialog is created on each call and shown modally over the main form.
			SelectBrokerDialog aSelectBrokerDialog = new SelectBrokerDialog();
			// Only an OK result changes the broker. Cancel or close leaves the previous broker and
			// its session untouched.
			if (aSelectBrokerDialog.ShowDialog(TcAppSharedMethods.MainForm) == System.Windows.Forms.DialogResult.OK)
			{
				SetCurrentBroker(aSelectBrokerDialog.SelectedBroker);
                // The selected broker is used without a null check, so the dialog must supply a
                // broker whenever it returns OK.
                s_CurrentBroker.Login();
			}
		}
		/*********************************************************************************/
		/// <summary>
		/// This method called after connect with any broker or logout so we can enable or disable show 
		/// buy and sell tape button for docked forms like market watch detailed quote docked form etc...
		/// </summary>
		public static void RefreshChartScreenDockedWindows()
		{
			// This guard avoids touching ChartCenterScreen.Instance before the chart center
			// exists. Before that point the call does nothing.
			if (ChartCenterScreen.IsInitialized == true)
			{
				ChartCenterScreen.Instance.RefreshDockedWindows();
			}
		}
		/*********************************************************************************/
		public static void Logout()
		{
			// The broker is told to log out before the field is cleared, so it can still tear down
			// its own session and windows.
			if (s_CurrentBroker != null)
			{
				s_CurrentBroker.Logout();
			}

			s_CurrentBroker = null;

			// The refresh runs after the field is null, so docked windows update their
			// buy/sell-tape buttons for the no-broker state.
			RefreshChartScreenDockedWindows();
		}
		/*********************************************************************************/
		public static decimal CalculateCommissionPct(string AccountID)
		{
			if (s_CurrentBroker != null)
			{
				// The account ID is passed through unchanged. With no broker the commission is 0,
				// so a cost such as 1000 × (1 + pct) stays 1000.
				return s_CurrentBroker.CalculateCommissionPct(AccountID);
			}

			return 0.0m;
		}
		/*********************************************************************************/
		public static void ConnectUsingBroker(IBroker broker)
		{
			// The broker is stored even when the argument is null. A null argument clears the
			// selection without calling the old broker's Logout or refreshing docked windows.
			SetCurrentBroker(broker);

			if (s_CurrentBroker != null)
			{
                s_CurrentBroker.Login();
			}
		}
		/*********************************************************************************/
		public static void LoginInternally()
		{
			// This forwarder and the ones up to OpenMyOrders have no null check and throw if no
			// broker is selected. Callers must check IsConnectedWithBroker or GetCurrentTraderType
			// first.
			s_CurrentBroker.LoginInternally();
		}
		/*********************************************************************************/
		public static void OpenAccountBalance()
		{
			s_CurrentBroker.OpenAccountBalance();
		}
		/*********************************************************************************/
		public static void OpenCashTransferFromPortfolio()
		{
			s_CurrentBroker.OpenCashTransferFromPortfolio();
		}
		/*********************************************************************************/
		public static void OpenCashTransferBetweenPortfolios()
		{
			s_CurrentBroker.OpenCashTransferBetweenPortfolios();
		}
		/*********************************************************************************/
		public static void OpenCashTransferBetweenAccounts()
		{
			s_CurrentBroker.OpenCashTransferBetweenAccounts();
		}
		/*********************************************************************************/
		public static void OpenMyPortfolio()
		{
			s_CurrentBroker.OpenMyPortfolio();
		}
		/*********************************************************************************/
		public static void OpenMyOrders()
		{
			s_CurrentBroker.OpenMyOrders();
		}
		/*********************************************************************************/
		public static void OpenSmartOrdersCenter()
		{
			// This does not go through the broker at all; it opens the smart-orders center as a
			// dockable window from its params object, even with no broker selected.
			DockableScreensService.Instance.OpenDockableWindow(new BrokerSmartOrdersCenterScreenParams());
		}
		/*********************************************************************************/
		public static void OpenSmartOrderDetailsScreen(Form parent, clsSmartOrderInfo smartOrderInfo)
		{
			// The parent form and order info go straight to the broker. A broker must be selected.
			s_CurrentBroker.OpenSmartOrderDetailsScreen(parent, smartOrderInfo);
		}
        /*********************************************************************************/
        public static void ShowBuySellTape()
        {
            s_CurrentBroker.ShowBuySellTape();
        }
        /*********************************************************************************/
        public static void HideBuySellTape()
        {
            s_CurrentBroker.HideBuySellTape();
        }
        /*********************************************************************************/
        public static void OpenSettings()
        {
            // The settings dialog always opens over the main form, with null as the second
            // argument.
            s_CurrentBroker.OpenSettings(TcAppSharedMethods.MainForm, null);
        }
        /*********************************************************************************/
        public static bool IsBuySellTapeIsVisible()
        {
            // There is no null check, so this throws without a broker, unlike the guarded queries
            // below.
            return s_CurrentBroker.IsBuySellTapeIsVisible();
        }
        /*********************************************************************************/
        public static List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
		{
			if (s_CurrentBroker != null)
			{
				// Broker portfolios are exposed in watchlist form so they can appear next to user
				// watchlists.
				return s_CurrentBroker.GetPortfoliosAsWatchlistInfo();
			}

			// A new empty list is returned on each call, so the caller may add to it without
			// affecting anything shared.
			return new List<UserWatchlistInfo>();
		}
		/*********************************************************************************/
		public static int GetPortfoliosCount()
		{
			if (s_CurrentBroker != null)
			{
				// With no broker the count is 0, which matches the empty list returned by
				// GetPortfoliosAsWatchlistInfo.
				return s_CurrentBroker.GetPortfoliosCount();
			}

			return 0;
		}
		/*********************************************************************************/
		public static List<string> GetPortfolioSymbols(string portfolioID)
		{
			if (s_CurrentBroker == null)
			{
				return new List<string>();
			}

			return s_CurrentBroker.GetPortfolioSymbols(portfolioID);
		}
		/*********************************************************************************/
		public static bool IsBrokerWatchlist(string watchlistId)
		{
			// Lets watchlist code tell broker portfolios from user watchlists by ID. With no
			// broker nothing counts as a broker watchlist.
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsBrokerWatchlist(watchlistId);
		}
		/*********************************************************************************/
		public static string GetPortfolioName(string portfolioID)
		{
			if (s_CurrentBroker == null)
			{
				// Returns null here, while GetBrokerName below returns an empty string for the
				// same no-broker case.
				return null;
			}

			return s_CurrentBroker.GetPortfolioName(portfolioID);
		}
		/*********************************************************************************/
		public static string GetBrokerName()
		{
			if (s_CurrentBroker == null)
			{
				// An empty string lets callers put the name straight into UI text without a null
				// check.
				return "";
			}

			return s_CurrentBroker.GetBrokerName();
		}
		/*********************************************************************************/
		public static void HandleOpenBuyScreenShortcutPressed()
		{
			// Keyboard shortcuts are ignored silently when not connected; no message is shown.
			if (IsConnectedWithBroker() == false)
			{
				return;
			}

            // Authorization is checked for this feature type against the broker's authorized
            // market abbreviation. A refusal shows the reason over the main form and stops before
            // any screen opens.
            var fFeature = FeatureType.CustomSmartAlert;

			Common.UnAuthorizedFeatureReason unAuthorizedReason = default(Common.UnAuthorizedFeatureReason);
			if (AuthorizationService.Instance.IsAuthorized(fFeature, TraderAuthorizedMarketAbrv, out unAuthorizedReason) == false)
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(
					fFeature,
					TcAppSharedMethods.MainForm,
					unAuthorizedReason,
					TraderAuthorizedMarketAbrv);

				return;
			}

			// Form.ActiveForm is null when no window of this application has focus. In that case
			// the main form becomes the parent, so the buy screen still has an owner.
			Form activeForm = Form.ActiveForm;
			string symbol = null;
			if (activeForm == null)
			{
				activeForm = TcAppSharedMethods.MainForm;
			}

			// A symbol is read only from screens that qualify as symbol sources. Other screens
			// leave the symbol null.
			if (TcAppSharedMethods.IsValidScreenForGettingTheActiveSymbol(activeForm))
			{
				symbol = TcAppSharedMethods.GetActiveSymbol(activeForm);
			}

			// The default symbol is used when no symbol was found or the broker refuses it. For
			// example, an active chart on a symbol the broker won't trade still opens the buy
			// screen, but on TraderDefaultSymbol, which may itself be null.
			if (string.IsNullOrEmpty(symbol) == true ||
				IsCompanyIsAllowedToTrade(symbol) == false)
			{
				symbol = TraderDefaultSymbol;
			}

			// Price is left null and quantity defaults to 0, so the broker's screen decides what
			// to show for them.
			OpenBuyScreen(activeForm, symbol, null);
		}
		/*********************************************************************************/
		public static void HandleOpenSellScreenShortcutPressed()
		{
			if (IsConnectedWithBroker() == false)
			{
				return;
			}

            var fFeature = FeatureType.CustomSmartAlert;

			Common.UnAuthorizedFeatureReason unAuthorizedReason = default(Common.UnAuthorizedFeatureReason);
			if (AuthorizationService.Instance.IsAuthorized(fFeature, TraderAuthorizedMarketAbrv, out unAuthorizedReason) == false)
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(
					fFeature,
					TcAppSharedMethods.MainForm,
					unAuthorizedReason,
					TraderAuthorizedMarketAbrv);

				return;
			}

			// Unlike the buy handler, this one has no fallback to the main form, so activeForm can
			// be null when it is passed on.
			Form activeForm = Form.ActiveForm;
			string symbol = null;
			if (TcAppSharedMethods.IsValidScreenForGettingTheActiveSymbol(activeForm))
			{
				symbol = TcAppSharedMethods.GetActiveSymbol(activeForm);
			}

			// Uses the same fallback rule as the buy handler: a missing or non-tradable symbol is
			// replaced by the broker's default symbol.
			if (string.IsNullOrEmpty(symbol) == true ||
				IsCompanyIsAllowedToTrade(symbol) == false)
			{
				symbol = TraderDefaultSymbol;
			}

			OpenSellScreen(activeForm, symbol, null);
		}
		/*********************************************************************************/
		public static void OpenBuyScreen(Form parent, string symbol, string price, int quantity = 0)
		{
			// Price is a string and quantity defaults to 0; both are forwarded unchanged. A broker
			// must be selected.
			s_CurrentBroker.OpenBuyScreen(parent, symbol, price, quantity);
		}
		/*********************************************************************************/
		public static void OpenSellScreen(Form parent, string symbol, string price, int quantity = 0)
		{
			s_CurrentBroker.OpenSellScreen(parent, symbol, price, quantity);
		}
		/*********************************************************************************/
		public static ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
		{
			return s_CurrentBroker.GetChartCenterBuyAndSellScreen();
		}
		/*********************************************************************************/
		public static bool IsSmartOrderSupported()
		{
			// This capability check and the ones after it up to NeedShowAddSmartOrderDialog return
			// false with no broker, so menus can query them at any time to enable or hide items.
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsSmartOrderSupported(); 
		}
		/*********************************************************************************/
		public static bool IsSettingsSupported()
		{
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsSettingsSupported();
		}
		/*********************************************************************************/
		public static bool IsAccountBalanceScreenSupported()
		{
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsAccountBalanceScreenSupported();
		}
		/*********************************************************************************/
		public static bool IsCashTransferFromPortfolioSupported()
		{
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsCashTransferFromPortfolioSupported();
		}
		/*********************************************************************************/
		public static bool IsCashTransferBetweenPortfoliosSupported()
		{
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsCashTransferBetweenPortfoliosSupported();
		}
		/*********************************************************************************/
		public static bool IsCashTransferBetweenAccountsSupported()
		{
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.IsCashTransferBetweenAccountsSupported();
		}
		/*********************************************************************************/
		public static bool NeedShowAddSmartOrderDialog()
		{
			if (s_CurrentBroker == null)
			{
				return false;
			}

			return s_CurrentBroker.NeedShowAddSmartOrderDialog();
		}
		/*********************************************************************************/
		public static void SetNeedShowAddSmartOrderDialog(bool value)
		{
			// With no broker the preference is dropped silently; it is not stored anywhere for a
			// broker chosen later.
			if (s_CurrentBroker == null)
			{
				return;
			}

			s_CurrentBroker.SetNeedShowAddSmartOrderDialog(value);
		}
		/*********************************************************************************/
		public static DialogResult OpenSmartOrderScreen(Form parent, clsAlertInfo alertInfo)
		{
			// Returns the DialogResult of the broker's modal screen, so the caller can tell
			// whether the user confirmed.
			return s_CurrentBroker.OpenSmartOrderScreen(parent, alertInfo);
		}
		/*********************************************************************************/
		public static DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
		{
			// The alert price is a double here, while the order screens take the price as a
			// string.
			return s_CurrentBroker.AddSmartOrderWithAlert(parent, symbol, price);
		}
		/*********************************************************************************/
		public static DialogResult EditSmartOrderWithAlert(Form parent, clsAlertInfo alertInfo)
		{
			return s_CurrentBroker.EditSmartOrderWithAlert(parent, alertInfo);
		}
		/*********************************************************************************/
		public static bool IsAddStopSupported()
		{
			// The stop and chart-display queries from here to OpenAddStopScreen have no null
			// guard. They are meant to be called only while a broker is selected.
			return s_CurrentBroker.IsAddStopSupported();
		}
		/*********************************************************************************/
		public static bool IsAllowToAddStop(string symbol)
		{
			return s_CurrentBroker.IsAllowToAddStop(symbol);
		}
		/*********************************************************************************/
		public static bool ShowPositionsAndOrdersOnChart()
		{
			return s_CurrentBroker.ShowPositionsAndOrdersOnChart();
		}
		/*********************************************************************************/
		public static bool ShowTransactionsOnChart()
		{
			return s_CurrentBroker.ShowTransactionsOnChart();
		}
		/*********************************************************************************/
		public static bool ShowBuyAndSellOnMarketWatchDetailedQuote()
		{
			return s_CurrentBroker.ShowBuyAndSellOnMarketWatchDetailedQuote();
		}
        /*********************************************************************************/
        public static bool ShowSmartOrdersOnChart()
		{
			return s_CurrentBroker.ShowSmartOrdersOnChart();
		}
		/*********************************************************************************/
		public static bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
		{
			return s_CurrentBroker.IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen();
		}
		/*********************************************************************************/
		public static void OpenAddStopScreen(Form parent, string symbol, string price)
		{
			s_CurrentBroker.OpenAddStopScreen(parent, symbol, price);
		}
		/*********************************************************************************/
		public static bool IsCompanyIsAllowedToTrade(string curSymbol)
		{
			// There is no null guard here. The shortcut handlers reach this only after
			// IsConnectedWithBroker returned true, and SetTraderDefaultSymbol only after checking
			// the field.
			return s_CurrentBroker.IsCompanyIsAllowedToTrade(curSymbol);
		}
		/*********************************************************************************/
		public static void LogCurrentBroker()
		{
			// Logging is driven by the settings flags, not by s_CurrentBroker. Each of the six
			// brokers checked gets exactly one connect or disconnect entry per call, so every call
			// sends six log actions.
			if (ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker == true)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ConnectWithBrokerCYVIVEL, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.DisconnectWithBrokerCYVIVEL, "", "");
			}

			if (ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker == true)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ConnectWithBrokerTalsaTro, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.DisconnectWithBrokerTalsaTro, "", "");
			}

			if (ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker == true)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ConnectWithBrokerLorriLix, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.DisconnectWithBrokerLorriLix, "", "");
			}

			if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker == true)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ConnectWithBrokerNordevio, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.DisconnectWithBrokerNordevio, "", "");
			}

			if (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker == true)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ConnectWithBrokerSeldaBex, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.DisconnectWithBrokerSeldaBex, "", "");
			}

			if (ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker == true)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ConnectWithBrokerPaperTrading, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.DisconnectWithBrokerPaperTrading, "", "");
			}
		}
		/*********************************************************************************/
		public static void CloseFloatingBuySellForm()
		{
			//Nordevio
			{
				// Each broker's floating buy/sell dialog singleton is closed if it exists,
				// whichever broker is current. This way a dialog left from an earlier broker is
				// closed too.
				if (NordevioFloatingBuySellDialog.Instance != null)
				{
					NordevioFloatingBuySellDialog.Instance.Close();
				}
			}

			//SeldaBex
			{
				if (SeldaBexFloatingBuySellDialog.Instance != null)
				{
					SeldaBexFloatingBuySellDialog.Instance.Close();
				}
			}

			//PaperTrading
			{
				if (PaperTradingFloatingBuySellDialog.Instance != null)
				{
					PaperTradingFloatingBuySellDialog.Instance.Close();
				}
			}

			//TradeStation
			{
				if (TradeStationFloatingBuySellDialog.Instance != null)
				{
					TradeStationFloatingBuySellDialog.Instance.Close();
				}
			}

			//CYVIVEL
			{
				if (CYVIVELFloatingBuySellDialog.Instance != null)
				{
					CYVIVELFloatingBuySellDialog.Instance.Close();
				}
			}

			//TalsaTro
			{
				if (TalsaTroFloatingBuySellDialog.Instance != null)
				{
					TalsaTroFloatingBuySellDialog.Instance.Close();
				}
			}

			//LorriLix
			{
				if (LorriLixFloatingBuySellDialog.Instance != null)
				{
					LorriLixFloatingBuySellDialog.Instance.Close();
				}
			}

		}
		/*********************************************************************************/
		public static string TraderDefaultSymbol
		{
			// Null when no broker is selected. The shortcut handlers can then pass a null symbol
			// to the order screens.
			get
			{
				if (s_CurrentBroker == null)
				{
					return null;
				}

				return s_CurrentBroker.GetDefaultSymbol();
			}
		}
		/*********************************************************************************/
		/// <summary>Joins a symbol to its market abbreviation in a full symbol, as 1010.TAD.</summary>
		public const string MarketAbrvSeparator = ".";
		/*********************************************************************************/
		public static string TraderAuthorizedMarketAbrv
		{
			// Market abbreviation against which feature authorization is checked in the shortcut
			// handlers. It is null when no broker is selected.
			get
			{
				if (s_CurrentBroker == null)
				{
					return null;
				}

				return s_CurrentBroker.AuthorizedMarketAbrv;
			}
		}
		/*********************************************************************************/
		public static string TradingContextMenuBuyItemText
		{
			// Each broker supplies its own wording for the context-menu items. Null with no
			// broker, so menu builders must handle a missing label.
			get
			{
				if (s_CurrentBroker == null)
				{
					return null;
				}

				return s_CurrentBroker.TradingContextMenuBuyItemText;
			}
		}
		/*********************************************************************************/
		public static string TradingContextMenuSellItemText
		{
			get
			{
				if (s_CurrentBroker == null)
				{
					return null;
				}

				return s_CurrentBroker.TradingContextMenuSellItemText;
			}
		}
		/*********************************************************************************/
		public static string TradingContextMenuStopItemText
		{
			get
			{
				if (s_CurrentBroker == null)
				{
					return null;
				}

				return s_CurrentBroker.TradingContextMenuStopItemText;
			}
		}
		/*********************************************************************************/
		public static void SetTraderDefaultSymbol(string symbol)
		{
			if (s_CurrentBroker != null)
			{
				// The default changes only for symbols the broker allows to trade. Others are
				// ignored without notice, as is any call made with no broker.
				if (IsCompanyIsAllowedToTrade(symbol) == true)
				{
					s_CurrentBroker.SetDefaultSymbol(symbol);
				}
			}
		}
		/*********************************************************************************/
		public static List<ChartScreen> GetAllOpenedChart()
		{
			// Returns the live list, not a copy. Changes by the caller affect the registry and the
			// duplicate checks below.
			return m_OpenedcharsList;
		}
		/*********************************************************************************/
		public static void RegisterChart(ChartScreen chartScreen)
		{
			// The Contains check keeps both the list and the NewChartOpened notification free of
			// duplicates. Charts registered while no broker is selected are not announced when a
			// broker is selected later.
			if (m_OpenedcharsList.Contains(chartScreen) == false)
			{
				m_OpenedcharsList.Add(chartScreen);

				if (s_CurrentBroker != null)
				{
					s_CurrentBroker.NewChartOpened(chartScreen);
				}
			}
		}
		/*********************************************************************************/
		public static void UnRegisterChart(ChartScreen chartScreen)
		{
			// Mirrors RegisterChart: only a registered chart is removed, and only then is the
			// broker told through ChartRemoved.
			if (m_OpenedcharsList.Contains(chartScreen) == true)
			{
				m_OpenedcharsList.Remove(chartScreen);

				if (s_CurrentBroker != null)
				{
					s_CurrentBroker.ChartRemoved(chartScreen);
				}
			}
		}
		/*********************************************************************************/
		public static void HandleOpenWorkSpace()
		{
            // The old list is swapped out without ChartRemoved calls, so the broker gets no notice
            // for charts that belonged to the previous workspace.
            m_OpenedcharsList = new List<ChartScreen>();
		}
		/*********************************************************************************/
		public static bool ApplySmartOrder(clsAlertInfo alertInfo, ref clsSmartOrderInfo smartOrder, out string orderID)
		{
			// The broker may replace the smart order passed by ref and reports the created order's
			// ID through orderID. A broker must be selected.
			return s_CurrentBroker.ApplySmartOrder(alertInfo, ref smartOrder, out orderID);
		}
		/*********************************************************************************/
		public static void OnClosingApplication()
		{
			if (s_CurrentBroker != null)
			{
				// Gives the broker a chance to shut down on application exit. With no broker it
				// does nothing.
				s_CurrentBroker.OnClosingApplication();
			}
		}
        /*********************************************************************************/
        public static void SetFloatingBuyAndSellActivateWindow(TCDockContent curWindow)
        {
            if (s_CurrentBroker != null)
            {
                // Tells the broker which docked window the floating buy/sell form should follow.
                // Ignored when no broker is selected.
                s_CurrentBroker.SetFloatingBuyAndSellActivateWindow(curWindow);
            }
        }
		/*********************************************************************************/
		public static void ResetSelectedBrokerDependingOnApplicationPackage()
		{
			var currentTraderType = GetCurrentTraderType();

			// The range test relies on the Trader enum keeping CYVIVEL through LorriLix as
			// consecutive values. A broker added inside that range would also be logged out, and
			// reordering the enum changes who is affected.
			if (currentTraderType == Trader.Nordevio ||
				(currentTraderType >= Trader.CYVIVEL && currentTraderType <= Trader.LorriLix))
			{
				// The logout happens only for this package subscription. Other brokers, and these
				// brokers without that subscription, keep their session.
				if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage == true)
				{
					Logout();
				}
			}
		}
		/*********************************************************************************/
		public static BrokerRegisterUserResponse RegisterUser(IBroker broker, string brokerUsername, bool? isTILAExpired = null)
		{
			// The broker's name comes from the private mapping below, which throws for any type it
			// doesn't list, such as PaperTrading or TradeStation. The throw happens before the
			// loader is called.
			return BrokerDataLoader.RegisterBrokerUser(GetBrokerName(broker), brokerUsername, isTILAExpired);
		}
		/*********************************************************************************/
		public static void ShowRegisterUserMessage(BrokerRegisterUserResponse response)
		{
			// A message box appears only when the server response carries text. A null response
			// would throw on the Message access.
			if (string.IsNullOrEmpty(response.Message) == false)
			{
				MessageBoxService.ShowMessageBox(
					new SuccessMessageBoxParams(
						TcTextTranslation.ArabizingFormText("success", 0),
						"",
						response.Message),
					TcAppSharedMethods.MainForm,
					false);
			}
		}
		/*********************************************************************************/
		private static string GetBrokerName(IBroker broker)
		{
			// Maps the broker type to the lowercase name sent with the registration request. Only
			// these five types are accepted; any other Type, including None, reaches the default
			// and throws.
			switch (broker.Type)
			{
				case Trader.CYVIVEL:
					return "cyvivel";

				case Trader.TalsaTro:
					return "talsatro";

				case Trader.LorriLix:
					return "lorrilix";

				case Trader.Nordevio:
					return "nordevio";

				case Trader.SeldaBex:
					return "seldabex";

				default:
					throw new Exception("Unknown broker");
			}
		}
		/*********************************************************************************/
	}
	/*********************************************************************************/
}
