/*
 * Adapts one broker to the application's IBroker contract as a lazily created singleton that links
 * login, portfolio data, chart order overlays and trading screens. Login runs from a modal dialog
 * into AfterLogin, which updates UI state and then continues on a thread-pool thread to load
 * portfolios and register the user. UI work is then posted back through MainForm.BeginInvoke. Most
 * queries delegate to a shared portfolio cache (rcPortfolios) and guard against it being null.
 * Dispose clears that cache and the singleton reference, so the next Instance access builds a
 * fresh service. Chart overlays are kept per chart window GUID and rebuilt as a whole, and open
 * buy and sell screens subscribe to be told about settings and portfolio changes.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Common;
	using Common.Market;
	using FenvoVo.Forms.FloatMessage;
	using FenvoVo.Forms.MessageBox.Service;
	using TickerChartDocking.Docking;
	using TickerChartLive.Loaders.Trading.Common.Responses;
	using TickerChartLive.Loaders.Trading.TalsaTro;
	using TickerChartLive.Loaders.Trading.TalsaTro.Responses;
	using TickerChartLive.Properties;
	using TickerChartLive.Services.Alerts;
	using TickerChartLive.Services.ApplicationProperties;
	using TickerChartLive.Services.ApplicationsSharedMethods;
	using TickerChartLive.Services.AuthorizedFeatures;
	using TickerChartLive.Services.Login;
	using TickerChartLive.Services.Markets;
	using TickerChartLive.Services.Screens;
	using TickerChartLive.Services.TextTranslation;
	using TickerChartLive.Services.Watchlist;
	using TickerChartLive.Variables;
	using TickerChartLive.Views.Controls.Trading.TalsaTro;
	using TickerChartLive.Views.Dialogs.Trading.TalsaTro;
	using TickerChartLive.Views.Screens.Chart;
	using TickerChartLive.Views.Screens.ChartCenter;
	using TickerChartLive.Views.Screens.TickerChartDockContent;
	using TickerChartLive.Views.Screens.TickerChartMDI;
	using TickerChartLive.Views.Screens.Trading;
	using TickerChartLive.Views.Screens.Trading.TalsaTro;
	using ObtaRia;

	public class TalsaTroService : IBroker, IDisposable
	{
		/// <summary>
		/// Public, static and writable, so a change applies to every user of the class.
		/// </summary>
		public static int AutoRefreshIntervalInSeconds = 5;

		/// <summary>
		/// Starts at the index symbol constant; GetDefaultSymbol puts that value back whenever the
		/// field has been set to null or empty.
		/// </summary>
		private string _defaultSymbol = TickerChartConstants.Strings.EMapIndexSymbol;

		/// <summary>
		/// Set true only by a successful AfterLogin. Set false by a failed login, by
		/// LogoutFromServerOnThisThread (which runs on a background thread) and by
		/// OnSessionExpired.
		/// </summary>
		private bool _IsLoggedIn = false;

		/// <summary>
		/// Created once in the constructor; it performs every server call here and is also handed
		/// to rcPortfolios.
		/// </summary>
		private TalsaTroLoader RcLoader;

		/// <summary>
		/// Replaced by SetUser once OTP verification succeeds; its customer id is what the
		/// post-login registration sends.
		/// </summary>
		private TalsaTroUser rcUser;

		/// <summary>
		/// Dispose sets this to null, which is why the query methods return null or empty results
		/// instead of reaching into it.
		/// </summary>
		private TalsaTroPortfolios rcPortfolios;

		/// <summary>
		/// Dispose clears this reference, so the next Instance access constructs a new service with
		/// a new loader and a new portfolio cache.
		/// </summary>
		private static TalsaTroService _Instance = null;

		/// <summary>
		/// Holds one overlay control per chart, keyed by ChartScreen.WindowGUID;
		/// RefreshOrdersOnAllCharts rebuilds it in full.
		/// </summary>
		private Dictionary<string, PositionsAndOrdersOnChartControl> _OrderOnChartControls;

		/// <summary>
		/// The notification loops below iterate over a copy of this list, so a screen can register
		/// or unregister while it is being notified.
		/// </summary>
		private List<ITalsaTroBuyAndSellScreen> _TalsaTroBuyAndSellScreenSubscribers;

		public TickerChartLive_Properties.Trader Type
		{
			get { return TickerChartLive_Properties.Trader.TalsaTro; }
		}

		/// <summary>
		/// Used both as the market a symbol must belong to in IsCompanyIsAllowedToTrade and as the
		/// market scope for the feature authorization checks on chart orders.
		/// </summary>
		public string AuthorizedMarketAbrv
		{
			get
			{
				return RcConstants.TadawulMarket;
			}
		}

		public string TradingContextMenuBuyItemText
		{
			get
			{
				return TcTextTranslation.ArabizingFormText("شراء", 293);
			}
		}

		public string TradingContextMenuSellItemText
		{
			get
			{
				return TcTextTranslation.ArabizingFormText("بيع", 292);
			}
		}

		public string TradingContextMenuStopItemText
		{
			get
			{
				return TcTextTranslation.ArabizingFormText("وقف الخسارة", 294);
			}
		}

		public void SetDefaultSymbol(string symbol)
		{
			_defaultSymbol = symbol;
		}
		/// <summary>
		/// Never returns an empty value: an empty or null field is reset to the index symbol before
		/// it is returned.
		/// </summary>
		public string GetDefaultSymbol()
		{
			if (string.IsNullOrEmpty(_defaultSymbol))
			{
				_defaultSymbol = TickerChartConstants.Strings.EMapIndexSymbol;
			}

			return _defaultSymbol;
		}

		public string GetBrokerName()
		{
			return TcTextTranslation.ArabizingFormText(AppStrings.TalsaTro);
		}

		private bool GetLoggedIn()
		{
			return _IsLoggedIn;
		}

		private void SetLoggedIn(bool a)
		{
			_IsLoggedIn = a;
		}

		/// <summary>
		/// Builds the service on first access. After Dispose the next access builds a new one,
		/// while references already held by callers still point to the old object.
		/// </summary>
		public static TalsaTroService Instance
		{
			get
			{
				if (_Instance == null)
				{
					_Instance = new TalsaTroService();
				}

				return _Instance;
			}
		}

		/// <summary>
		/// The loader must exist before the portfolio cache, because TalsaTroPortfolios is
		/// constructed with it.
		/// </summary>
		private TalsaTroService()
		{
			_OrderOnChartControls = new Dictionary<string, TickerChartLive.Views.Controls.Trading.TalsaTro.PositionsAndOrdersOnChartControl>();
			_TalsaTroBuyAndSellScreenSubscribers = new List<ITalsaTroBuyAndSellScreen>();

			RcLoader = new TalsaTroLoader();

			rcUser = new TalsaTroUser();
			rcPortfolios = new TalsaTroPortfolios(RcLoader);
		}

		/// <summary>
		/// The parameter has the same name as the field, so "this." is needed to assign the field
		/// rather than the argument.
		/// </summary>
		public void SetUser(TalsaTroUserResponse rcUser)
		{
			this.rcUser = new TalsaTroUser(rcUser);
		}

		public DateTime OTPResendExpiryTime => RcLoader.OTPExpiryTime;

		public string MobileNumber => RcLoader.MobileNumber;

		public bool IsLoggedIn()
		{
			return GetLoggedIn();
		}

		/// <summary>
		/// Return the Broker's base-link
		/// </summary>
		/// <returns></returns>
		public string GetBrokerBaseUrl()
		{
			return AppConfiguration.GetInstance.Links.TalsaTro_BaseURL;
		}

		/// <summary>
		/// Indecates that we need to maintain the broker rest cookies when disconnect and will return this value until user disconnect explicitly
		/// </summary>
		/// <returns>bool</returns>
		public bool NeedMaintainRestCookiesOnDisconnect()
		{
			return true;
		}

		/// <summary>
		/// Indecates whether broker is connected or not
		/// </summary>
		/// <returns></returns>
		public bool IsConnectedWithBroker()
		{
			// Reads the persisted connection flag, not _IsLoggedIn: OnSessionExpired clears the
			// login state but leaves this flag set, and only Logout clears it.
			return ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker;
		}

		/// <summary>
		/// Indecates whether the buy and sell tape is visiable or not
		/// </summary>
		public bool IsBuySellTapeIsVisible()
		{
			return ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ShowBuySellFloatingToolbar;
		}

		/// <summary>
		/// Open user login dialog
		/// </summary>
		public void Login()
		{
			TalsaTroLoginDialog loginDialog = new TalsaTroLoginDialog();
			loginDialog.ShowDialog(TcAppSharedMethods.MainForm);
		}

		/// <summary>
		/// This function will be called after calling the login function
		/// </summary>
		public void AfterLogin(TalsaTroResponse response, bool showToUser, bool needToRegisterUser)
		{
			if (response.IsSuccess)
			{
				SetLoggedIn(true);

				ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker = true;

				BrokersController.SetCurrentBroker();

				BrokersController.RefreshChartScreenDockedWindows();

				MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);

				//open the buy and sell tapes
				if (ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ShowBuySellFloatingToolbar && TalsaTroFloatingBuySellDialog.Instance == null)
				{
					TalsaTroFloatingBuySellDialog.GetInstance.Show();
				}

				new ContinueAfterLoginDeleg(ContinueAfterLogin).BeginInvoke(needToRegisterUser, null, null);
			}
			else
			{
				SetLoggedIn(false);

				//show message to the user if exists
				if (showToUser)
				{
					// Nothing is shown for error codes GetErrorMessage does not recognise, because
					// ShowErrorMessage returns early on a null message.
					ShowErrorMessage(TcAppSharedMethods.MainForm, response);
				}
			}
		}

		private delegate void ContinueAfterLoginDeleg(bool needToRegisterUser);

		/// <summary>
		/// This function called in thread after login user
		/// </summary>
		/// <param name="needToRegisterUser"></param>
		private void ContinueAfterLogin(bool needToRegisterUser)
		{
			//refresh portfolios
			RefreshPortfolios(true);

			TalsaTroResponse registerTalsaTroUserResponse = null;
			if (needToRegisterUser)
			{
				registerTalsaTroUserResponse = RcLoader.RegisterTalsaTroUser(rcUser.GetCustomerId());
			}

			ContinueAfterLoginCallBackDeleg callBack = new ContinueAfterLoginCallBackDeleg(ContinueAfterLoginCallBack);

			TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { registerTalsaTroUserResponse });
		}

		private delegate void ContinueAfterLoginCallBackDeleg(TalsaTroResponse registerTalsaTroUserResponse);

		/// <summary>
		/// A null or failed registration response skips the registration handling and just shows
		/// the success popup. When the registration reports changed subscriptions, the method
		/// disconnects and reopens the login dialog and returns before the popup.
		/// </summary>
		private void ContinueAfterLoginCallBack(TalsaTroResponse registerTalsaTroUserResponse)
		{
			if (registerTalsaTroUserResponse != null && registerTalsaTroUserResponse.IsSuccess)
			{
				// Assumes a successful registration response always carries a
				// BrokerRegisterUserResponse in Result.
				BrokerRegisterUserResponse registerUserResponse = (BrokerRegisterUserResponse)registerTalsaTroUserResponse.Result;
				BrokersController.ShowRegisterUserMessage(registerUserResponse);

				//handle logout and login again
				if (registerUserResponse.SubscriptionsChanged)
				{
					//existing the current convection and open login dialog again
					LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByReconnectParams());
					return;
				}
			}

			//show a floating success message
			PopupMessage message = new PopupMessage(TcAppSharedMethods.MainForm, Main.CurrentTheme.MessageBox_SuccessImage, TcTextTranslation.ArabizingFormText(AppStrings.Successfull), TcTextTranslation.ArabizingFormText(AppStrings.loginsuccessfully, 2));
			message.Show();
		}

		/// <summary>
		/// Read portfolios, ordres and positions from the server
		/// </summary>
		/// <param name="showToUser"></param>
		private void RefreshPortfolios(bool showToUser)
		{
			//request and load data from the server
			TalsaTroResponse response = rcPortfolios.RefreshPortfolios();

			//handle response asynchronous
			MethodInvoker ah = new MethodInvoker(delegate
			{
				if (response == null || !response.IsSuccess)
				{
					if (showToUser)
					{
						MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ"), "", TcTextTranslation.ArabizingFormText(AppStrings.UnknownErrorOccurred, 7)), TcAppSharedMethods.MainForm, false);
					}

					return;
				}
			});
			TcAppSharedMethods.MainForm.BeginInvoke(ah);
		}

		/// <summary>
		/// Same server refresh without any UI handling; the caller gets the raw response to
		/// inspect.
		/// </summary>
		public TalsaTroResponse RefreshPortfolios()
		{
			return rcPortfolios.RefreshPortfolios();
		}

		/// <summary>
		/// Logout the broker
		/// </summary>
		public void Logout()
		{
			//get portfolios & watchlist ids before dispose
			List<string> watchListIds = new List<string>();
			foreach (TalsaTroPortfolioInfo pInfo in GetAllPortfolios())
			{
				watchListIds.Add(pInfo.PortfolioNumber);
			}

			ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker = false;

			// After Dispose, _Instance is null, but this object keeps running the rest of the
			// logout steps.
			Dispose();

			MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);

			// Fire-and-forget: the server logout and the clearing of _IsLoggedIn happen later on a
			// thread-pool thread.
			LogoutFromServer();

			// Because rcPortfolios is already null, the RefreshOrdersOnAllCharts call inside only
			// redraws charts without creating any overlays.
			CloseTalsaTroOpenedScreens();

			//remove the portfolio watchlist from all watchlists opensd windows
			foreach (string curPortfolioWatchlist in watchListIds)
			{
				WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(curPortfolioWatchlist);
			}

			WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
		}

		/// <summary>
		/// The response of RcLoader.Logout is discarded, and _IsLoggedIn is cleared whether or not
		/// the server call succeeded.
		/// </summary>
		public void LogoutFromServer()
		{
			new MethodInvoker(LogoutFromServerOnThisThread).BeginInvoke(null, null);
		}

		/// <summary>
		/// open the account balance screen
		/// </summary>
		public void OpenAccountBalance()
		{
			DockableScreensService.Instance.OpenDockableWindow(new TalsaTroAccountBalanceScreenParams());
		}

		/// <summary>
		/// open the my portfolio screen
		/// </summary>
		public void OpenMyPortfolio()
		{
			DockableScreensService.Instance.OpenDockableWindow(new TalsaTroMyPortfolioScreenParams());
		}

		/// <summary>
		/// open the my orders screen
		/// </summary>
		public void OpenMyOrders()
		{
			DockableScreensService.Instance.OpenDockableWindow(new TalsaTroMyOrdersScreenParams());
		}

		/// <summary>
		/// show the buy & sell tape
		/// </summary>
		public void ShowBuySellTape()
		{
			ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ShowBuySellFloatingToolbar = true;
			//set the button image
			MDI.Instance.MainMenu.evterioMenu_TalsaTro_MainMenu.ItemImage = Main.CurrentTheme.TalsaTro_MainMenu_Checked;
			MDI.Instance.MainMenu.evterioMenu_TalsaTro_MainMenu.ItemHoverImage = Main.CurrentTheme.TalsaTro_MainMenu_Checked_MouseEnter;

			//open the buy and sell tape dialog
			if (TalsaTroFloatingBuySellDialog.Instance == null)
			{
				TalsaTroFloatingBuySellDialog.GetInstance.Show();
			}
		}

		/// <summary>
		/// hide the buy & sell tape
		/// </summary>
		public void HideBuySellTape()
		{
			ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ShowBuySellFloatingToolbar = false;
			//set the button image
			MDI.Instance.MainMenu.evterioMenu_TalsaTro_MainMenu.ItemImage = null;
			MDI.Instance.MainMenu.evterioMenu_TalsaTro_MainMenu.ItemHoverImage = null;

			//close the buy and sell tape dialog
			if (TalsaTroFloatingBuySellDialog.Instance != null)
			{
				TalsaTroFloatingBuySellDialog.Instance.Close();
			}
		}

		public bool IsSettingsSupported()
		{
			return false;
		}

		/// <summary>
		/// open the broker settings
		/// </summary>
		public void OpenSettings(Form parentForm, string currentTab = null)
		{
			if (!IsLoggedIn())
			{
				Login();
				return;
			}
		}

		/// <summary>
		/// handle the rctrader general setting changed
		/// </summary>
		public void HandleTalsaTroGeneralSettingsChanged()
		{
			foreach (ITalsaTroBuyAndSellScreen buyAndSellScreen in new List<ITalsaTroBuyAndSellScreen>(_TalsaTroBuyAndSellScreenSubscribers))
			{
				buyAndSellScreen.HandleTalsaTroGeneralSettingsChanged();
			}
		}

		/// <summary>
		/// open the buy screen
		/// </summary>
		public void OpenBuyScreen(Form parent, string symbol, string price, int quantity)
		{
			DockPanel activeDockPanel = GetActiveDockPanel(parent);
			if (activeDockPanel == null)
			{
				return;
			}
			if (activeDockPanel.ActiveContent is TalsaTroBuyAndSellScreen && !((TalsaTroBuyAndSellScreen)activeDockPanel.ActiveContent).IsDisposed)
			{
				((TalsaTroBuyAndSellScreen)activeDockPanel.ActiveContent).ChangeOrderSide(TickerChartLive_Properties.TalsaTroOrderSide.BUY, quantity);
			}
			else
			{
				// CreateNewOrder returns null for an unknown symbol; OpenBuySellScreen then skips
				// the portfolio default and opens the screen with a null OrderInfo.
				TickerChartLive_Properties.TalsaTroOrderRequestInfo orderInfo = CreateNewOrder(TickerChartLive_Properties.TalsaTroOrderSide.BUY, symbol, quantity);
				OpenBuySellScreen(parent, null, orderInfo, price);
			}
		}

		/// <summary>
		/// open the sell screen
		/// </summary>
		public void OpenSellScreen(Form parent, string symbol, string price, int quantity)
		{
			DockPanel activeDockPanel = GetActiveDockPanel(parent);
			if (activeDockPanel == null)
			{
				return;
			}
			if (activeDockPanel.ActiveContent is TalsaTroBuyAndSellScreen)
			{
				((TalsaTroBuyAndSellScreen)activeDockPanel.ActiveContent).ChangeOrderSide(TickerChartLive_Properties.TalsaTroOrderSide.SELL, quantity);
			}
			else
			{
				TickerChartLive_Properties.TalsaTroOrderRequestInfo orderInfo = CreateNewOrder(TickerChartLive_Properties.TalsaTroOrderSide.SELL, symbol, quantity);
				OpenBuySellScreen(parent, null, orderInfo, price);
			}
		}

		/// <summary>
		/// open the buy & sell screen
		/// </summary>
		public void OpenBuySellScreen(Form parent, string securityAccountCode, TickerChartLive_Properties.TalsaTroOrderRequestInfo orderInfo, string price)
		{
			if (string.IsNullOrEmpty(securityAccountCode) && orderInfo != null && orderInfo.Side == TickerChartLive_Properties.TalsaTroOrderSide.BUY)
			{
				//try get the previously buy portfolio from configuration
				string previousBuyPortfolio = ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.SelectedPortfolioForBuy;
				if (string.IsNullOrEmpty(previousBuyPortfolio))
				{
					previousBuyPortfolio = GetFirstPortfolioId();
				}

				orderInfo.PortfolioNumber = previousBuyPortfolio;
			}

			TalsaTroBuyAndSellScreenParams buyAndSellScreenParams = new TalsaTroBuyAndSellScreenParams();
			buyAndSellScreenParams.OrderInfo = orderInfo;
			buyAndSellScreenParams.SuggestedPrice = price;
			buyAndSellScreenParams.AutoLink = AutoLinkColor.None;
			buyAndSellScreenParams.DockState = DockState.Float;
			buyAndSellScreenParams.DockPanel = GetActiveDockPanel(parent);
			buyAndSellScreenParams.ParentForm = LastParent(parent);
			if (buyAndSellScreenParams.ParentForm is ChartCenterScreen)
			{
				buyAndSellScreenParams.DockAreas = TickerChartDocking.Docking.DockAreas.Float;
			}
			DockableScreensService.Instance.OpenDockableWindow(buyAndSellScreenParams);
		}

		public bool IsSmartOrderSupported()
		{
			return false;
		}

		public bool NeedShowAddSmartOrderDialog()
		{
			return false;
		}

		public void SetNeedShowAddSmartOrderDialog(bool value)
		{
			throw new NotImplementedException();
		}

		public bool ApplySmartOrder(TickerChartLive_Properties.clsAlertInfo alertInfo, ref TickerChartLive_Properties.clsSmartOrderInfo smartOrder, out string orderId)
		{
			throw new NotImplementedException();
		}

		public DialogResult OpenSmartOrderScreen(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
		{
			throw new NotImplementedException();
		}

		public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
		{
			throw new NotImplementedException();
		}

		public DialogResult EditSmartOrderWithAlert(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
		{
			throw new NotImplementedException();
		}

		public bool IsAllowToAddStop(string symbol)
		{
			return false;
		}

		public bool IsAddStopSupported()
		{
			return false;
		}

		public bool ShowPositionsAndOrdersOnChart()
		{
			return true;
		}

		public bool ShowTransactionsOnChart()
		{
			return false;
		}

		public bool ShowBuyAndSellOnMarketWatchDetailedQuote()
		{
			return true;
		}

		public bool ShowSmartOrdersOnChart()
		{
			return false;
		}

		public string GetAccountBalanceMainMenuTitle()
		{
			return TcTextTranslation.ArabizingFormText(AppStrings.TalsaTro);
		}

		public bool IsAccountBalanceScreenSupported()
		{
			return true;
		}

		public bool IsCashTransferFromPortfolioSupported()
		{
			return false;
		}

		public bool IsCashTransferBetweenPortfoliosSupported()
		{
			return false;
		}

		public bool IsCashTransferBetweenAccountsSupported()
		{
			return false;
		}

		public bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
		{
			return false;
		}

		public void OpenSmartOrderDetailsScreen(Form parent, TickerChartLive_Properties.clsSmartOrderInfo smartOrderInfo)
		{
		}

		public void OpenAddStopScreen(Form parent, string symbol, string price)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Unknown symbols and indexes are rejected; any other company is allowed only if its
		/// market abbreviation matches AuthorizedMarketAbrv ignoring case. For example, a company
		/// whose IsIndex is "1" returns false even in the authorised market.
		/// </summary>
		public bool IsCompanyIsAllowedToTrade(string symbol)
		{
			CompanyRowInfo comInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if (comInfo == null)
			{
				return false;
			}
			//check if the company is index
			if (comInfo.IsIndex == "1")
			{
				return false;
			}
			//check if the company market is allowed
			return string.Equals(comInfo.Market.Abrv, AuthorizedMarketAbrv, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Broker watchlist ids are portfolio numbers, so the id counts as a broker watchlist
		/// exactly when GetPortfolioName finds that portfolio. The result is false after Dispose
		/// because rcPortfolios is null.
		/// </summary>
		public bool IsBrokerWatchlist(string watchListId)
		{
			if (string.IsNullOrEmpty(watchListId))
			{
				return false;
			}

			string portfolioId = watchListId;
			if (string.IsNullOrEmpty(portfolioId))
			{
				return false;
			}

			return GetPortfolioName(portfolioId) != null;
		}

		public void OnClosingApplication()
		{
		}

		/// <summary>
		/// get the chart center buy & sell screen
		/// </summary>
		public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
		{
			return new ChartCenterTalsaTroBuyAndSellScreen();
		}

		/// <summary>
		/// create new order based on the defined portfolio and take the default values if exists from the company info according to the defined symbol
		/// </summary>
		public TickerChartLive_Properties.TalsaTroOrderRequestInfo CreateNewOrder(TalsaTroOrderInfo orderInfo)
		{
			//check if the portfolio is valid
			if (GetPortfolio(orderInfo.PortfolioNumber) == null)
			{
				return null;
			}

			//check if the company is valid
			CompanyRowInfo comInfo = MarketsInfoService.Instance.GetCompanyInfo(orderInfo.Symbol);
			if (comInfo == null)
			{
				return null;
			}

			//set the expiry date value
			DateTime expiryDate = DateTime.Now;
			// new DateTime() equals DateTime.MinValue, the value of an ExpiredDate that was never
			// set, so such orders get the current time as expiry.
			if (orderInfo.ExpiredDate != new DateTime())
			{
				expiryDate = orderInfo.ExpiredDate;
			}

			TickerChartLive_Properties.TalsaTroOrderRequestInfo order = new TickerChartLive_Properties.TalsaTroOrderRequestInfo();
			order.PortfolioNumber = orderInfo.PortfolioNumber;
			order.Side = orderInfo.Side;
			order.Symbol = comInfo.Symbol;
			order.PriceType = orderInfo.PriceType;
			order.Price = orderInfo.Price;
			order.Quantity = orderInfo.Quantity;
			order.DisclosedQuantity = orderInfo.DisclosedQuantity;
			order.TimeParameterType = orderInfo.TimeParameterType;
			order.ExpiryDate = expiryDate;
			order.OrderRefrenceNumber = orderInfo.OrderRefrenceNumber;
			return order;
		}

		/// <summary>
		/// create new order based on the defined parameters
		/// </summary>
		public TickerChartLive_Properties.TalsaTroOrderRequestInfo CreateNewOrder(TickerChartLive_Properties.TalsaTroOrderSide orderSide, string symbol, int quantity)
		{
			//check if the company is valid
			CompanyRowInfo comInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if (comInfo == null)
			{
				return null;
			}

			TickerChartLive_Properties.TalsaTroOrderRequestInfo order = new TickerChartLive_Properties.TalsaTroOrderRequestInfo();
			order.Side = orderSide;
			order.Symbol = comInfo.Symbol;
			order.PriceType = TickerChartLive_Properties.TalsaTroOrderPriceType.Limited;
			order.Quantity = quantity;
			order.Price = 0;
			order.TimeParameterType = TickerChartLive_Properties.TalsaTroTimeParameterType.DAY;
			return order;
		}

		/// <summary>
		/// create new order based on the defined position item
		/// </summary>
		public TickerChartLive_Properties.TalsaTroOrderRequestInfo CreateNewOrderFromPosition(TalsaTroPositionInfo position)
		{
			//check if the company is valid
			CompanyRowInfo comInfo = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);
			if (comInfo == null)
			{
				return null;
			}

			TickerChartLive_Properties.TalsaTroOrderRequestInfo order = new TickerChartLive_Properties.TalsaTroOrderRequestInfo();
			order.Side = TickerChartLive_Properties.TalsaTroOrderSide.SELL;
			order.Symbol = comInfo.Symbol;
			order.PriceType = TickerChartLive_Properties.TalsaTroOrderPriceType.Limited;
			order.Quantity = position.Quantity;
			order.TimeParameterType = TickerChartLive_Properties.TalsaTroTimeParameterType.DAY;
			order.PortfolioNumber = position.PortfolioNumber;
			return order;
		}

		/// <summary>
		/// Refreshes alerts only when that feature is authorised, then rebuilds the chart overlays.
		/// Each portfolio is then announced to watchlists as added and passed to every subscribed
		/// buy and sell screen.
		/// </summary>
		public void RefreshTalsaTroRelatedScreens()
		{
			//refresh the alerts in alerts window if we are connected with broker and alerts are supported
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
			{
				AlertsService.Instance.RefreshAlerts(true);
			}

			//refresh the orders in first charter core screen
			RefreshOrdersOnAllCharts();

			foreach (TalsaTroPortfolioInfo pInfo in GetAllPortfolios())
			{
				WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(pInfo.PortfolioNumber);

				//Notify the TalsaTro Trader screens
				HandlePortfolioChangedBuyAndSellScreens(pInfo.PortfolioNumber);
			}

			WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
		}

		/// <summary>
		/// Inside the chart center the chart center's dock panel is used; every other parent maps
		/// to the main form's dock panel.
		/// </summary>
		public DockPanel GetActiveDockPanel(Form parent)
		{
			//check if we have chart center
			if (LastParent(parent) is ChartCenterScreen)
			{
				return ChartCenterScreen.Instance.DockPanel;
			}
			return TcAppSharedMethods.MainForm_DockPanel;
		}

		/// <summary>
		/// For dock content, returns the form that hosts its dock panel. Otherwise it follows the
		/// Owner chain to the top, so a dialog owned by a window that is owned by the main form
		/// resolves to the main form.
		/// </summary>
		public Form LastParent(Form parent)
		{
			Form curParent = parent;
			if (curParent is TCDockContent)
			{
				return ((TCDockContent)curParent).DockPanel.FindForm();
			}
			while (curParent.Owner != null)
			{
				curParent = curParent.Owner;
			}
			return curParent;
		}

		/// <summary>
		/// Makes a blocking portfolio request when already logged in and stops there if it
		/// succeeds. In every other case it posts the login dialog to the main form, so it can be
		/// called from a background thread, as ValidateResponse does.
		/// </summary>
		public void LoginInternally()
		{
			if (IsLoggedIn())
			{
				TalsaTroResponse getPortfoliosResponse = rcPortfolios.RefreshPortfolios();
				if (getPortfoliosResponse != null && getPortfoliosResponse.IsSuccess)
				{
					return;
				}
			}

			TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(Login));
		}

		/// <summary>
		/// request positions from server asynchronous
		/// </summary>
		public void RefreshMyPositions()
		{
			// Fire-and-forget on a thread-pool thread; no result or error comes back to the
			// caller.
			new MethodInvoker(RefreshMyPositionsOnThisThread).BeginInvoke(null, null);
		}

		private void RefreshMyPositionsOnThisThread()
		{
			rcPortfolios.RefreshPositions();
		}

		/// <summary>
		/// request orders from server asynchronous
		/// </summary>
		public void RefreshMyOrders()
		{
			new MethodInvoker(RefreshMyOrdersOnThisThread).BeginInvoke(null, null);
		}

		private void RefreshMyOrdersOnThisThread()
		{
			rcPortfolios.RefreshOrders();
		}

		/// <summary>
		/// Fire when a new chart opened on the trading layout
		/// </summary>
		public void NewChartOpened(ChartScreen chartScreen)
		{
			RefreshOrdersOnAllCharts();
		}

		/// <summary>
		/// Fire when a chart screen is removed on the trading layout
		/// </summary>
		public void ChartRemoved(ChartScreen chartScreen)
		{
			if (_OrderOnChartControls.ContainsKey(chartScreen.WindowGUID))
			{
				//dispose the ordersOnChart control
				_OrderOnChartControls[chartScreen.WindowGUID].Dispose();

				//free the _OrderOnChartControls control
				_OrderOnChartControls[chartScreen.WindowGUID] = null;
				_OrderOnChartControls.Remove(chartScreen.WindowGUID);
			}
		}

		/// <summary>
		/// Every existing overlay is disposed first and the map replaced. A new control with event
		/// handlers and the chart's drawing settings is then made for each chart, but only while
		/// portfolios are loaded. Every chart is redrawn either way, so overlays removed here
		/// disappear from the screen.
		/// </summary>
		public void RefreshOrdersOnAllCharts()
		{
			List<ChartScreen> chartScreens = BrokersController.GetAllOpenedChart();
			//first dispose all previous OrdersOnChart controls
			DisposeOrdersOnChart();

			//create and initialize the OrdersOnChart controls
			foreach (ChartScreen curScreen in chartScreens)
			{
				// After Dispose rcPortfolios is null and with zero portfolios the count is 0; in
				// both cases no overlays are created.
				if (rcPortfolios != null && rcPortfolios.Count > 0)
				{
					PositionsAndOrdersOnChartControl curControl = new PositionsAndOrdersOnChartControl(curScreen);
					curControl.OrderChanged += OrderOnChartOnOrderChanged;
					curControl.OrderClosed += OrderOnChartOnOrderClosed;
					curControl.OrderDoubleClick += OrderOnChartOnOrderDoubleClick;
					curControl.OrderOnChartSettings = curScreen.ChartControlProperties.DrawingsInfo;
					_OrderOnChartControls.Add(curScreen.WindowGUID, curControl);
				}
				curScreen.ChartCore1.ChartWinControl1.NeedRedraw();
			}
		}

		/// <summary>
		/// Update the new orders settings on the chart
		/// </summary>
		public void RefreshOrdersOnChart(ChartScreen chartScreen)
		{
			if (!_OrderOnChartControls.ContainsKey(chartScreen.WindowGUID))
			{
				return;
			}
			_OrderOnChartControls[chartScreen.WindowGUID].OrderOnChartSettings = (chartScreen.ChartControlProperties.DrawingsInfo);
		}

		/// <summary>
		/// Dispose all orders on chart control
		/// </summary>
		private void DisposeOrdersOnChart()
		{
			foreach (string guid in new List<string>(_OrderOnChartControls.Keys))
			{
				//dispose the ordersOnChart control
				_OrderOnChartControls[guid].Dispose();

				//free the _OrderOnChartControls control
				_OrderOnChartControls[guid] = null;
			}

			//clear the ordersOnChart controls
			_OrderOnChartControls = new Dictionary<string, PositionsAndOrdersOnChartControl>();
		}

		/// <summary>
		/// Fire when the user change the order price
		/// </summary>
		private void OrderOnChartOnOrderChanged(ChartScreen chartScreen, object tag, TickerChartLive_Properties.ChartOrderType chartOrderType, double newPrice)
		{
			//handle the authorization for this feature
			UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingEditOrders, AuthorizedMarketAbrv, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingEditOrders, chartScreen, reason, AuthorizedMarketAbrv);
				return;
			}

			if (tag == null || tag.GetType() != typeof(TalsaTroOrderInfo))
			{
				return;
			}
			TalsaTroOrderInfo orderInfo = (TalsaTroOrderInfo)tag;

			TickerChartLive_Properties.TalsaTroOrderRequestInfo newOrder = CreateNewOrder(orderInfo);
			if (newOrder == null)
			{
				return;
			}
			newOrder.Price = newPrice;

			TalsaTroBuyAndSellDialog dlg = new TalsaTroBuyAndSellDialog(newOrder);
			if (dlg.ShowDialog(chartScreen) != DialogResult.OK)
			{
				RefreshOrdersOnAllCharts();
			}
		}

		/// <summary>
		/// Fire when the user close the order
		/// </summary>
		private void OrderOnChartOnOrderClosed(ChartScreen chartScreen, object tag)
		{
			//handle the authorization for this feature
			UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingDeleteOrders, AuthorizedMarketAbrv, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingDeleteOrders, chartScreen, reason, AuthorizedMarketAbrv);
				return;
			}

			if (tag == null)
			{
				return;
			}

			//check if the tag extected from ordersOnChart is an order
			if (tag.GetType() == typeof(TalsaTroOrderInfo))
			{
				TalsaTroOrderInfo orderInfo = (TalsaTroOrderInfo)tag;
				if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("حذف"), "", TcTextTranslation.ArabizingFormText(AppStrings.AreYouSureAboutRemovingOrder, 9)), chartScreen, false) != DialogResult.Yes)
				{
					return;
				}

				List<TalsaTroOrderInfo> lsOrders = new List<TalsaTroOrderInfo>();
				lsOrders.Add(orderInfo);

				new TalsaTroDeleteSeveralOrdersDialog(lsOrders).ShowDialog();
			}

			//check if the tag extected from ordersOnChart is an position
			else
			{
				TalsaTroPositionInfo posInfo = (TalsaTroPositionInfo)tag;
				TickerChartLive_Properties.TalsaTroOrderRequestInfo newOrder = TalsaTroService.Instance.CreateNewOrderFromPosition(posInfo);
				if (newOrder == null)
				{
					return;
				}

				//open the buy and sell screen
				TalsaTroService.Instance.OpenBuySellScreen(chartScreen, newOrder.PortfolioNumber, newOrder, null);
			}
		}

		/// <summary>
		/// Fire when the user double clicking the order
		/// </summary>
		private void OrderOnChartOnOrderDoubleClick(ChartScreen chartScreen, TickerChartLive_Properties.ChartOrderType chartOrderType, object tag)
		{
			//handle the authorization for this feature
			UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingDeleteOrders, AuthorizedMarketAbrv, out reason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingDeleteOrders, chartScreen, reason, AuthorizedMarketAbrv);
				return;
			}
			if (tag == null)
			{
				return;
			}

			if (tag.GetType() == typeof(TalsaTroOrderInfo))
			{
				TalsaTroOrderInfo orderInfo = (TalsaTroOrderInfo)tag;
				TickerChartLive_Properties.TalsaTroOrderRequestInfo newOrder = CreateNewOrder(orderInfo);
				if (newOrder == null)
				{
					return;
				}

				TalsaTroBuyAndSellDialog dlg = new TalsaTroBuyAndSellDialog(newOrder);
				if (dlg.ShowDialog(chartScreen) != DialogResult.OK)
				{
					RefreshOrdersOnAllCharts();
				}
			}
			else
			{
				TalsaTroPositionInfo posInfo = (TalsaTroPositionInfo)tag;
				TickerChartLive_Properties.TalsaTroOrderRequestInfo newOrder = CreateNewOrderFromPosition(posInfo);
				if (newOrder == null)
				{
					return;
				}

				//open the buy and sell screen
				TalsaTroService.Instance.OpenBuySellScreen(chartScreen, newOrder.PortfolioNumber, newOrder, null);
			}
		}

		#region BuyAndSelScreenSubscriber

		/// <summary>
		/// The Contains check keeps a screen from being registered twice, so it is notified once
		/// per event.
		/// </summary>
		public void RegisterBuyAndSellScreen(ITalsaTroBuyAndSellScreen subscriber)
		{
			if (!_TalsaTroBuyAndSellScreenSubscribers.Contains(subscriber))
			{
				_TalsaTroBuyAndSellScreenSubscribers.Add(subscriber);
			}
		}

		public void UnRegisterBuyAndSellScreen(ITalsaTroBuyAndSellScreen subscriber)
		{
			if (_TalsaTroBuyAndSellScreenSubscribers.Contains(subscriber))
			{
				_TalsaTroBuyAndSellScreenSubscribers.Remove(subscriber);
			}
		}

		/// <summary>
		/// Loops over a copy so the loop still works if screens unregister themselves while
		/// closing.
		/// </summary>
		private void CloseAllBuyAndSellScreens()
		{
			foreach (ITalsaTroBuyAndSellScreen buyAndSellScreen in new List<ITalsaTroBuyAndSellScreen>(_TalsaTroBuyAndSellScreenSubscribers))
			{
				buyAndSellScreen.CloseScreen();
			}
		}

		private void HandlePortfolioChangedBuyAndSellScreens(string portfolioNumber)
		{
			foreach (ITalsaTroBuyAndSellScreen buyAndSellScreen in new List<ITalsaTroBuyAndSellScreen>(_TalsaTroBuyAndSellScreenSubscribers))
			{
				buyAndSellScreen.AfterPortfolioChanged(portfolioNumber);
			}
		}

		#endregion

		/// <summary>
		/// close all talsatro opened screens
		/// </summary>
		private void CloseTalsaTroOpenedScreens()
		{
			//close all buy and sell screen
			CloseAllBuyAndSellScreens();

			//refresh the active orders on all chart screens
			RefreshOrdersOnAllCharts();

			//close all buy and sell tapes
			if (TalsaTroFloatingBuySellDialog.Instance != null)
			{
				TalsaTroFloatingBuySellDialog.Instance.Close();
			}

			//close the portfolio screen
			if (TalsaTroMyPortfolioScreen._Instance != null)
			{
				TalsaTroMyPortfolioScreen._Instance.Close();
			}

			//close the my orders screen
			if (TalsaTroMyOrdersScreen._Instance != null)
			{
				TalsaTroMyOrdersScreen._Instance.Close();
			}

			//close the account balance screen
			if (TalsaTroAccountBalanceScreen._Instance != null)
			{
				TalsaTroAccountBalanceScreen._Instance.Close();
			}
		}

		/// <summary>
		/// Disposes the overlays and the portfolio cache and clears the singleton reference. The
		/// loader and user objects are left as they are.
		/// </summary>
		public void Dispose()
		{
			//destroy the orders on charts
			DisposeOrdersOnChart();

			rcPortfolios.Dispose();
			rcPortfolios = null;
			_Instance = null;
		}

		/// <summary>
		/// Validate the response and return true if the response is valid
		/// </summary>
		/// <param name="serviceResponse"></param>
		/// <param name="showFeedBackMessage"></param>
		public bool ValidateResponse(TalsaTroResponse serviceResponse, IWin32Window form, bool showFeedBackMessage = true)
		{
			//if we are not conneted to the internet we need to show a message that we dunt connected
			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				if (showFeedBackMessage)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ"), "", TcTextTranslation.ArabizingFormText(AppStrings.NetworkIsUnavailable, 7)), form, false);
				}
				return false;
			}

			//check if the broker is not connected
			if (!ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker)
			{
				if (showFeedBackMessage)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("عفوا"), "", TcTextTranslation.ArabizingFormText(AppStrings.ConnectToBrokerFirstly, 8)), form, false);
				}
				return false;
			}

			if (serviceResponse == null)
			{
				if (showFeedBackMessage)
				{
					if (!IsLoggedIn())
					{
						// Runs on a thread-pool thread because LoginInternally may block on a
						// portfolio request before it posts the login dialog.
						new MethodInvoker(ContinueLoginInternallyFromService).BeginInvoke(null, null);
					}
					else
					{
						MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ"), "", TcTextTranslation.ArabizingFormText(AppStrings.UnknownErrorOccurred, 6)), form, false);
					}
				}
				return false;
			}

			if (!serviceResponse.IsSuccess)
			{
				if (showFeedBackMessage)
				{
					if (!IsLoggedIn())
					{
						new MethodInvoker(ContinueLoginInternally).BeginInvoke(null, null);
					}
					else
					{
						if (serviceResponse.ErrorCode == TickerChartLive_Properties.TalsaTroErrorCode.SessionExpired)
						{
							OnSessionExpired();
						}
						else
						{
							ShowErrorMessage(form, serviceResponse);
						}
					}
				}
				return false;
			}
			return true;
		}

		private void ContinueLoginInternallyFromService()
		{
			LoginInternally();
		}

		private void ContinueLoginInternally()
		{
			LoginInternally();
		}

		/// <summary>
		/// Show the response error message, and will return if the response is valid
		/// </summary>
		/// <param name="form"></param>
		/// <param name="response"></param>
		public void ShowErrorMessage(IWin32Window form, TalsaTroResponse response)
		{
			string errorMsg = GetErrorMessage(response);

			if (string.IsNullOrEmpty(errorMsg))
			{
				return;
			}

			MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ"), "", errorMsg), form, false);
		}

		/// <summary>
		/// return error message description that related to a specified error code, and will return null if the error code is not recognized
		/// </summary>
		/// <param name="response"></param>
		/// <returns></returns>
		private string GetErrorMessage(TalsaTroResponse response)
		{
			switch (response.ErrorCode)
			{
				case TickerChartLive_Properties.TalsaTroErrorCode.Unauthorized:
					return TcTextTranslation.ArabizingFormText(AppStrings.SessionIsExpiredPleaseLoginAgain, 7);

				case TickerChartLive_Properties.TalsaTroErrorCode.APIError:
					{
						TalsaTroErrorInfo errorInfo = (TalsaTroErrorInfo)response.Result;
						return string.Format(TcTextTranslation.ArabizingFormText(AppStrings.ErrorCodeFormat, 3), errorInfo.ErrorMessage);
					}

				case TickerChartLive_Properties.TalsaTroErrorCode.APIFailure:
					return TcTextTranslation.ArabizingFormText(AppStrings.InternetConnectionIsRequired, 2);
			}

			return null;
		}

		#region Portfolio Methods

		/// <summary>
		/// Returns an empty list while disconnected. Each portfolio becomes one watchlist whose id
		/// is the portfolio number, with the formatted portfolio name and the portfolio's symbols.
		/// </summary>
		public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
		{
			List<UserWatchlistInfo> lsItems = new List<UserWatchlistInfo>();
			//check if we are connected with broker
			if (ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker)
			{
				foreach (TalsaTroPortfolioInfo curPortfolio in GetAllPortfolios())
				{
					UserWatchlistInfo portfolioItem = new UserWatchlistInfo();
					portfolioItem.ID = curPortfolio.PortfolioNumber;
					portfolioItem.Name = GetPortfolioName(curPortfolio.PortfolioNumber);
					portfolioItem.Symbols = GetPortfolioSymbols(curPortfolio.PortfolioNumber);
					lsItems.Add(portfolioItem);
				}
			}
			return lsItems;
		}

		public int GetPortfoliosCount()
		{
			if (rcPortfolios == null)
			{
				return 0;
			}

			return rcPortfolios.Count;
		}

		/// <summary>
		/// Returns null when the cache is gone or the number is unknown; IsBrokerWatchlist relies
		/// on that null.
		/// </summary>
		public string GetPortfolioName(string portfolioNumber)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			TalsaTroPortfolioInfo portfolioInfo = rcPortfolios.GetPortfolio(portfolioNumber);
			if (portfolioInfo == null)
			{
				return null;
			}

			return string.Format(AppStrings.PortfolioNumberFormat, portfolioInfo.CustomerNumber, portfolioNumber);
		}

		public TalsaTroPortfolioInfo GetPortfolio(string portfolioNumber)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			return rcPortfolios.GetPortfolio(portfolioNumber);
		}

		/// <summary>
		/// Returns null both after Dispose and while no portfolios are loaded, before asking the
		/// cache.
		/// </summary>
		public TalsaTroPurchasePowerInfo GetPurchasePower(string portfolioNumber)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			if (rcPortfolios.Count < 1)
			{
				return null;
			}

			return rcPortfolios.GetPurchasePower(portfolioNumber);
		}

		public List<TalsaTroPortfolioInfo> GetAllPortfolios()
		{
			if (rcPortfolios == null)
			{
				return new List<TalsaTroPortfolioInfo>();
			}

			return rcPortfolios.GetAllPortfolios();
		}

		/// <summary>
		/// Empty both after Dispose and while the broker connection flag is off, even if the cache
		/// still holds data.
		/// </summary>
		public List<string> GetPortfolioSymbols(string portfolioNumber)
		{
			if (rcPortfolios == null)
			{
				return new List<string>();
			}

			if (!ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker)
			{
				return new List<string>();
			}

			return rcPortfolios.GetPortfolioSymbols(portfolioNumber);
		}

		public string GetFirstPortfolioId()
		{
			if (rcPortfolios == null)
			{
				return null;
			}
			return rcPortfolios.GetFirstPortfolioId();
		}

		public string GetFirstPortfolioIdThatContainSymbol(string symbol)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			return rcPortfolios.GetFirstPortfolioIdThatContainSymbol(symbol);
		}

		/// <summary>
		/// After Dispose the id is returned unchanged; otherwise the result comes from the
		/// portfolio cache.
		/// </summary>
		public string InvalidatePortfolioId(string portfolioId)
		{
			if (rcPortfolios == null)
			{
				return portfolioId;
			}
			return rcPortfolios.InvalidatePortfolioId(portfolioId);
		}

		#endregion

		#region Position Methods

		/// <summary>
		/// Returns null rather than an empty list after Dispose, unlike
		/// GetSortedPositionsForSymbol, so callers must handle both.
		/// </summary>
		public List<TalsaTroPositionInfo> GetPositions(string portfolioNumber)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			return rcPortfolios.GetPositions(portfolioNumber);
		}

		public List<TalsaTroPositionInfo> GetAllPositions()
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			return rcPortfolios.GetAllPositions();
		}

		public TalsaTroPositionInfo GetPositionInfo(string portfolioNumber, string symbol)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			return rcPortfolios.GetPositionInfo(portfolioNumber, symbol);
		}

		public List<TalsaTroPositionInfo> GetSortedPositionsForSymbol(string symbol)
		{
			if (rcPortfolios == null)
			{
				return new List<TalsaTroPositionInfo>();
			}

			return rcPortfolios.GetSortedPositionsForSymbol(symbol);
		}

		#endregion

		#region Orders Methods

		public List<TalsaTroOrderInfo> GetSortedActiveOrders(string symbol)
		{
			if (rcPortfolios == null)
			{
				return new List<TalsaTroOrderInfo>();
			}

			return rcPortfolios.GetSortedActiveOrders(symbol);
		}

		public List<TalsaTroOrderInfo> GetOpenOrders()
		{
			if (rcPortfolios == null)
			{
				return new List<TalsaTroOrderInfo>();
			}

			return rcPortfolios.GetOpenOrders();
		}

		/// <summary>
		/// Looks the order up by its reference number in the cache; returns null after Dispose.
		/// </summary>
		public TalsaTroOrderInfo GetOpenInfo(string orderRefrenceNumber)
		{
			if (rcPortfolios == null)
			{
				return null;
			}

			return rcPortfolios.GetOrderInfo(orderRefrenceNumber);
		}

		#endregion

		/// <summary>
		/// Cancelled, Suspended, Deleted and Expired map to History. Unknown, WaitingForPreTrade,
		/// Pending and PartialExecution map to Active. Every other status, for example
		/// FullExecution, Rejected or WaitingForCancelation, falls through to All.
		/// </summary>
		public TickerChartLive_Properties.TalsaTroMyOrderStatus ConvertOrderStatusToMyOrderStatus(TalsaTroOrderInfo orderInfo)
		{
			if (orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.Cancelled
				|| orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.Suspended
				|| orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.Deleted
				|| orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.Expired)
			{
				return TickerChartLive_Properties.TalsaTroMyOrderStatus.History;
			}
			if (orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.Unknown
				|| orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.WaitingForPreTrade
				|| orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.Pending
				|| orderInfo.Status == TickerChartLive_Properties.TalsaTroOrderStatus.PartialExecution)
			{
				return TickerChartLive_Properties.TalsaTroMyOrderStatus.Active;
			}
			return TickerChartLive_Properties.TalsaTroMyOrderStatus.All;
		}

		/// <summary>
		/// Returns true only when the user picks Yes in the warning box; closing the box counts as
		/// No.
		/// </summary>
		public bool ShowFastOrderWarningMessage(IWin32Window parent)
		{
			if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("تنفيذ سريع"), "", TcTextTranslation.ArabizingFormText(AppStrings.FastTradingWarningMessage, 5), TcTextTranslation.ArabizingFormText(AppStrings.Continue, 6), TcTextTranslation.ArabizingFormText(AppStrings.Cancel, 7), false, false), parent, false) != DialogResult.Yes)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// translate the order status to the current language
		/// </summary>
		/// <param name="orderStatus"></param>
		/// <returns></returns>
		public static string TranslateOrderStatus(TickerChartLive_Properties.TalsaTroOrderStatus orderStatus)
		{
			switch (orderStatus)
			{
				case TickerChartLive_Properties.TalsaTroOrderStatus.Unknown:
					return TcTextTranslation.ArabizingFormText("مصلة", 26);
				case TickerChartLive_Properties.TalsaTroOrderStatus.Pending:
					return TcTextTranslation.ArabizingFormText("معلقة", 27);
				case TickerChartLive_Properties.TalsaTroOrderStatus.WaitingForPreTrade:
					return TcTextTranslation.ArabizingFormText("فى انتظار المستهل", 28);
				case TickerChartLive_Properties.TalsaTroOrderStatus.FullExecution:
					return TcTextTranslation.ArabizingFormText("تنفذ بكامل", 30);
				case TickerChartLive_Properties.TalsaTroOrderStatus.PartialExecution:
					return TcTextTranslation.ArabizingFormText("تنفذ جزئيا", 31);
				case TickerChartLive_Properties.TalsaTroOrderStatus.Rejected:
					return TcTextTranslation.ArabizingFormText("مرفوض", 32);
				case TickerChartLive_Properties.TalsaTroOrderStatus.Cancelled:
					return TcTextTranslation.ArabizingFormText("متوقف", 33);
				case TickerChartLive_Properties.TalsaTroOrderStatus.Deleted:
					return TcTextTranslation.ArabizingFormText("محذوف", 34);
				case TickerChartLive_Properties.TalsaTroOrderStatus.Suspended:
					return TcTextTranslation.ArabizingFormText("موقوفة", 35);
				case TickerChartLive_Properties.TalsaTroOrderStatus.Expired:
					return TcTextTranslation.ArabizingFormText("منتهية", 38);
				case TickerChartLive_Properties.TalsaTroOrderStatus.WaitingForRoutingStatus:
					return TcTextTranslation.ArabizingFormText("حالة التوجيه فى الانتظار", 39);
				case TickerChartLive_Properties.TalsaTroOrderStatus.WaitingForCancelation:
					return TcTextTranslation.ArabizingFormText("فى انتظار الالغاء", 40);
				case TickerChartLive_Properties.TalsaTroOrderStatus.PartialExecutionWaitingForCancelation:
					return TcTextTranslation.ArabizingFormText("تنفذ جزئيا الانتظار الالغاء", 44);
				default:
					return TcTextTranslation.ArabizingFormText("غير محدد", 25);
			}
		}

		/// <summary>
		/// translate the order side to the current language
		/// </summary>
		/// <param name="orderSide"></param>
		/// <returns></returns>
		public static string TranslateOrderSide(TickerChartLive_Properties.TalsaTroOrderSide orderSide)
		{
			if (orderSide == TickerChartLive_Properties.TalsaTroOrderSide.SELL)
			{
				return TcTextTranslation.ArabizingFormText("بيع", 4);
			}
			else if (orderSide == TickerChartLive_Properties.TalsaTroOrderSide.BUY)
			{
				return TcTextTranslation.ArabizingFormText("شراء", 5);
			}

			return TcTextTranslation.ArabizingFormText("غير محدد", 25);
		}

		/// <summary>
		/// translate the order limit price type to the current language
		/// </summary>
		/// <param name="orderLimitPriceType"></param>
		/// <returns></returns>
		public static string TranslateOrderPriceType(TickerChartLive_Properties.TalsaTroOrderPriceType orderLimitPriceType)
		{
			//Price Type
			if (orderLimitPriceType == TickerChartLive_Properties.TalsaTroOrderPriceType.Limited)
			{
				return TcTextTranslation.ArabizingFormText("محدد", 6);
			}
			return TcTextTranslation.ArabizingFormText("سوق", 7);
		}

		/// <summary>
		/// translate the time parameter type to the current language
		/// </summary>
		/// <param name="timeParameterType"></param>
		/// <returns></returns>
		public static string TranslateTimeParameterType(TickerChartLive_Properties.TalsaTroTimeParameterType timeParameterType)
		{
			switch (timeParameterType)
			{
				case TickerChartLive_Properties.TalsaTroTimeParameterType.DAY:
					return TcTextTranslation.ArabizingFormText("سوق", 8);
				case TickerChartLive_Properties.TalsaTroTimeParameterType.Week:
					return TcTextTranslation.ArabizingFormText("إسبوع", 11);
				case TickerChartLive_Properties.TalsaTroTimeParameterType.Month:
					return TcTextTranslation.ArabizingFormText("شهر", 10);
				case TickerChartLive_Properties.TalsaTroTimeParameterType.GTD:
					return TcTextTranslation.ArabizingFormText("تاريخ محدد", 55);
				case TickerChartLive_Properties.TalsaTroTimeParameterType.IOC:
					return TcTextTranslation.ArabizingFormText("فورى او الغاء", 56);
				case TickerChartLive_Properties.TalsaTroTimeParameterType.FOK:
					return TcTextTranslation.ArabizingFormText("تنفذ بكامل او إلغاء", 9);
			}
			// TickerChartLive_Properties.TalsaTroTimeParameterType.GTC
			return TcTextTranslation.ArabizingFormText("قائم حتى الغاء", 8);
		}

		/// <summary>
		/// translate the my order status to the current language
		/// </summary>
		/// <param name="myOrderStatus"></param>
		/// <returns></returns>
		public static string TranslateMyOrderStatus(TickerChartLive_Properties.TalsaTroMyOrderStatus myOrderStatus)
		{
			switch (myOrderStatus)
			{
				case TickerChartLive_Properties.TalsaTroMyOrderStatus.All:
					return TcTextTranslation.ArabizingFormText("الكل", 49);
				case TickerChartLive_Properties.TalsaTroMyOrderStatus.Active:
					return TcTextTranslation.ArabizingFormText("نشط", 50);
				case TickerChartLive_Properties.TalsaTroMyOrderStatus.History:
					return TcTextTranslation.ArabizingFormText("السجل", 51);
				case TickerChartLive_Properties.TalsaTroMyOrderStatus.Unknown:
					return TcTextTranslation.ArabizingFormText("غير محدد", 25);
			}
			return TcTextTranslation.ArabizingFormText("غير محدد", 25);
		}

		/// <summary>
		/// translate the order from date to the current language
		/// </summary>
		/// <param name="frmDate"></param>
		/// <returns></returns>
		public static string TranslateOrderFromDate(TickerChartLive_Properties.TalsaTroOrderFromDate frmDate)
		{
			switch (frmDate)
			{
				case TickerChartLive_Properties.TalsaTroOrderFromDate.All:
					return TcTextTranslation.ArabizingFormText("الكل", 39);
				case TickerChartLive_Properties.TalsaTroOrderFromDate.Today:
					return TcTextTranslation.ArabizingFormText("اليوم", 40);
				case TickerChartLive_Properties.TalsaTroOrderFromDate.ThisWeek:
					return TcTextTranslation.ArabizingFormText("هذا الإسبوع", 41);
				case TickerChartLive_Properties.TalsaTroOrderFromDate.ThisMonth:
					return TcTextTranslation.ArabizingFormText("هذا الشهر", 42);
			}
			return TcTextTranslation.ArabizingFormText("الكل", 39);
		}

		#region Server request
		/// <summary>
		/// This and the other OnThisThread methods make the server call synchronously on the
		/// caller's thread.
		/// </summary>
		public TalsaTroResponse GetEncryptionKeyOnThisThread()
		{
			//request the login encryption key from the server
			TalsaTroResponse serviceResponse = RcLoader.GetLoginEncryptionKey();

			return serviceResponse;
		}

		public TalsaTroResponse LoginOnThisThread(string username, string password)
		{
			//post the login request to the server
			TalsaTroResponse serviceResponse = RcLoader.Login(username, password);

			return serviceResponse;
		}

		/// <summary>
		/// On success the user returned by the server replaces rcUser; ContinueAfterLogin later
		/// reads its customer id for registration.
		/// </summary>
		public TalsaTroResponse VerifyOtpOnThisThread(string verifyCode)
		{
			//post the verification code to the server
			TalsaTroResponse serviceResponse = RcLoader.VerifyOtp(verifyCode);
			if (serviceResponse.IsSuccess)
			{
				SetUser((TalsaTroUserResponse)serviceResponse.Result);
			}

			return serviceResponse;
		}

		public TalsaTroResponse ResendOTPOnThisThread()
		{
			//request a new verification code from the server
			return RcLoader.ResendOTP();
		}

		/// <summary>
		/// Clears the login state after the server call whatever its response.
		/// </summary>
		public void LogoutFromServerOnThisThread()
		{
			RcLoader.Logout();
			SetLoggedIn(false);
		}

		public TalsaTroResponse SearchOrderOnThisThread(TalsaTroSearchOrdersRequestInfo requestInfo)
		{
			return RcLoader.SearchOrders(requestInfo);
		}

		/// <summary>
		/// Portfolio ids are gathered before the cache is reset. Unlike Logout, the watchlists are
		/// notified as updated rather than deleted, and ConnectWithBroker and the singleton stay in
		/// place. Open account screens are told, overlays are disposed without a rebuild, and the
		/// modal login dialog opens.
		/// </summary>
		public void OnSessionExpired()
		{
			//get portfolios & watchlist ids before dispose
			List<string> watchListIds = new List<string>();
			foreach (TalsaTroPortfolioInfo pInfo in GetAllPortfolios())
			{
				watchListIds.Add(pInfo.PortfolioNumber);
			}

			SetLoggedIn(false);
			rcPortfolios.HandleSessionExpired();

			//refresh the portfolio watchlist in all watchlists opensd windows
			foreach (string curPortfolioWatchlist in watchListIds)
			{
				WatchlistsService.Instance.NotifySubscribers_WatchlistUpdated(curPortfolioWatchlist);
			}

			if (TalsaTroMyOrdersScreen._Instance != null)
			{
				TalsaTroMyOrdersScreen._Instance.HandleSessionExpired();
			}
			if (TalsaTroMyPortfolioScreen._Instance != null)
			{
				TalsaTroMyPortfolioScreen._Instance.HandleSessionExpired();
			}
			if (TalsaTroAccountBalanceScreen._Instance != null)
			{
				TalsaTroAccountBalanceScreen._Instance.HandleSessionExpired();
			}

			//reset the order on chart
			DisposeOrdersOnChart();

			Login();
		}

		public TalsaTroResponse GetOrderDetailsOnThisThread(TalsaTroOrderInfo orderInfo)
		{
			return RcLoader.GetOrderDetails(orderInfo.OrderRefrenceNumber);
		}

		/// <summary>
		/// The delayed cache refresh is scheduled only when callAutoRefreshAfter is true and the
		/// server reports success; a null or failed response returns without it.
		/// </summary>
		public TalsaTroResponse CloseAllPositionsOnThisThread(string portfolioNumber, bool callAutoRefreshAfter = true)
		{
			TalsaTroResponse serviceResponse = RcLoader.CloseAllPositions(portfolioNumber);

			if (callAutoRefreshAfter)
			{
				if (serviceResponse != null && serviceResponse.IsSuccess)
				{
					rcPortfolios.CallTheAutoRefreshAfterSpecificInterval(2000);
				}
			}

			return serviceResponse;
		}

		public TalsaTroResponse PlaceOrderOnThisThread(TickerChartLive_Properties.TalsaTroOrderRequestInfo orderInfo, bool callAutoRefreshAfter = true)
		{
			TalsaTroResponse serviceResponse = RcLoader.PlaceOrder(orderInfo);

			if (callAutoRefreshAfter)
			{
				if (serviceResponse != null && serviceResponse.IsSuccess)
				{
					rcPortfolios.CallTheAutoRefreshAfterSpecificInterval(2000);
				}
			}

			return serviceResponse;
		}

		/// <summary>
		/// Unlike place and cancel, edit has no flag: every successful edit schedules the delayed
		/// refresh.
		/// </summary>
		public TalsaTroResponse EditOrderOnThisThread(TickerChartLive_Properties.TalsaTroOrderRequestInfo editOrderEquestInfo)
		{
			TalsaTroResponse serviceResponse = RcLoader.EditOrder(editOrderEquestInfo);

			if (serviceResponse != null && serviceResponse.IsSuccess)
			{
				rcPortfolios.CallTheAutoRefreshAfterSpecificInterval(2000);
			}

			return serviceResponse;
		}

		public TalsaTroResponse CancelOrderOnThisThread(TalsaTroOrderInfo orderInfo, bool callAutoRefreshAfter = true)
		{
			TalsaTroResponse serviceResponse = RcLoader.CancelOrder(orderInfo);

			if (callAutoRefreshAfter)
			{
				if (serviceResponse != null && serviceResponse.IsSuccess)
				{
					rcPortfolios.CallTheAutoRefreshAfterSpecificInterval(2000);
				}
			}

			return serviceResponse;
		}

		/// <summary>
		/// These two pass 1000 to the refresh scheduler instead of the 2000 used after place, edit,
		/// cancel and close-all.
		/// </summary>
		public void AfterDeleteOrderOnThisThread()
		{
			rcPortfolios.CallTheAutoRefreshAfterSpecificInterval(1000);
		}

		public void AfterClosingPositionsOnThisThread()
		{
			rcPortfolios.CallTheAutoRefreshAfterSpecificInterval(1000);
		}

		/// <summary>
		/// Sell uses the bid and buy the ask; any other side keeps "0". A non-numeric or zero value
		/// falls back to the last trade price. For example, a buy whose ask is empty and whose last
		/// trade is "12.5" returns 12.5. Null arguments return 0.
		/// </summary>
		public double GetOrderDefaultPrice(TickerChartLive_Properties.TalsaTroOrderRequestInfo orderInfo, TradingRealTimeData realTime)
		{
			if (orderInfo == null || realTime == null)
			{
				return 0;
			}
			string priceString = "0";
			switch (orderInfo.Side)
			{
				case TickerChartLive_Properties.TalsaTroOrderSide.SELL:
					priceString = realTime.BidPrice;
					break;

				case TickerChartLive_Properties.TalsaTroOrderSide.BUY:
					priceString = realTime.AskPrice;
					break;
			}

			if (!ConversionUtils.IsNumeric(priceString) || ConversionUtils.ToDouble(priceString) == 0)
			{
				priceString = realTime.LastTradePrice;
			}

			return ConversionUtils.ToDouble_WithHandlingSpecificValues(priceString);
		}

		/// <summary>
		/// Both calculators go through the singleton's portfolio cache rather than this instance's
		/// field.
		/// </summary>
		public decimal CalculateOrderTotalValue(int quantity, decimal price)
		{
			return TalsaTroService.Instance.rcPortfolios.CalculateOrderTotalValue(quantity, price);
		}

		public int CalculateQuantityByAmount(decimal amount, decimal price)
		{
			return TalsaTroService.Instance.rcPortfolios.CalculateQuantityByAmount(amount, price);
		}

		#endregion

		public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
		{
			if (TalsaTroFloatingBuySellDialog.Instance != null)
			{
				TalsaTroFloatingBuySellDialog.Instance.SetActiveWindow(curScreen);
			}
		}

		public void OpenCashTransferFromPortfolio()
		{
			throw new NotImplementedException();
		}

		public void OpenCashTransferBetweenPortfolios()
		{
			throw new NotImplementedException();
		}

		public void OpenCashTransferBetweenAccounts()
		{
			throw new NotImplementedException();
		}

		public decimal CalculateCommissionPct(string AccountID)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Changes the caller's request object: its reference number is cleared and its Price is
		/// formatted as the suggested price for the screen.
		/// </summary>
		public void OpenBuySellScreenResubmitMode(Form parent, string portfolioId, TickerChartLive_Properties.TalsaTroOrderRequestInfo newOrderRequestInfo)
		{
			newOrderRequestInfo.OrderRefrenceNumber = null;
			string price = ConversionUtils.ToString(newOrderRequestInfo.Price);
			this.OpenBuySellScreen(parent, portfolioId, newOrderRequestInfo, price);
		}

	}
}
