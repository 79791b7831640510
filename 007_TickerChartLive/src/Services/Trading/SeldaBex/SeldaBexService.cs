using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.Market;
using Newtonsoft.Json.Linq;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Trading.SeldaBex;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Trading.SeldaBex;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.Trading.SeldaBex;
using ObtaRia;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Services.Trading.SeldaBex
{
	/// <summary>
	/// Broker service
	/// </summary>
	public class SeldaBexService : IBroker, IDisposable
	{
		#region Members

		public const decimal MINIMUM_COMMISSION = 75;
		public const decimal MINIMUM_VAT = (decimal)3.5;
		public const decimal EXCHANGE_RATE = (decimal)3.6530002;

		private string _DefaultSymbol;

	    public bool _IsLoggedIn = false;

	    public SeldaBexPortfolios Portfolios;

		public static readonly List<string> AvailableMarkets = new List<string>  { "1", "7" };

        /// <summary>
        /// Singleton member.
        /// </summary>
        private static SeldaBexService _Instance = null;

		#endregion

		#region IBroker members

		public TickerChartLive_Properties.Trader Type
		{
            get { return TickerChartLive_Properties.Trader.SeldaBex; }
		}

		public string AuthorizedMarketAbrv
		{
			get { return Configuration.SeldaBexMarketAbrv; }
		}

		public string TradingContextMenuBuyItemText
		{
			get { return TcTextTranslation.ArabizingFormText("مشترى", 293); }
		}

		public string TradingContextMenuSellItemText
		{
			get { return TcTextTranslation.ArabizingFormText("بيع", 292); }
		}

		public string TradingContextMenuStopItemText
		{
			get { return TcTextTranslation.ArabizingFormText("ستوب", 294); }
		}

		public string GetDefaultSymbol()
        {
            if (string.IsNullOrEmpty(_DefaultSymbol))
            {
                _DefaultSymbol = Configuration.SeldaBexDefaultSymbol + Configuration.SeldaBexMarketAbrv;
            }
            return _DefaultSymbol;
        }

        public void SetDefaultSymbol(string symbol)
        {
            _DefaultSymbol = symbol;
        }
		
		#endregion

		#region Initialization and Destruction

        /// <summary>
        /// Lazy singleton without locking. Dispose clears _Instance, so the next access after
        /// Logout builds a fresh service with new portfolios.
        /// </summary>
        public static SeldaBexService Instance
        {
            get
            {
                if (_Instance == null) _Instance = new SeldaBexService();
                return _Instance;
            }
        }

        private List<IBuyAndSellScreen> _IBuySubscribers;

		/// <summary>
		/// Constructor.
		/// </summary>
		private SeldaBexService()
		{
            _DefaultSymbol = Configuration.SeldaBexDefaultSymbol + Configuration.SeldaBexMarketAbrv;

		    _IBuySubscribers = new List<IBuyAndSellScreen>();

            Portfolios = new SeldaBexPortfolios();
        }

	    /// <summary>
		/// Determinate if watchlist related to Broker
		/// </summary>
		/// <param name="watchListId"></param>
		/// <returns></returns>
		public bool IsBrokerWatchlist(string watchListId)
		{
            // Empty ids are normalised to null before the name lookup.
            String pfID = String.IsNullOrEmpty(watchListId)? null: watchListId;

            if (GetPortfolioName(pfID) != null) return true;

			return false;
		}

		/// <summary>
		/// Received notification from the chart screen that a new chart screen was opened.
		/// </summary>
		/// <param name="chartScreen">The ChartScreen object</param>
        public void NewChartOpened(ChartScreen chartScreen)
		{
			
		}

		/// <summary>
		/// Received notification from the chart screen that a chart screen was removed.
		/// </summary>
		/// <param name="chartScreen">The ChartScreen object</param>
        public void ChartRemoved(ChartScreen chartScreen)
		{
		}

		public void OnClosingApplication()
		{
		}

        #endregion

        #region Login

        /// <summary>
        /// Login
        /// </summary>
        /// <param name="seldaBexPassword"></param>
        /// <param name="seldaBexUserName"></param>
        /// <returns></returns>
        public SeldaBexResponse Login(string seldaBexPassword, string seldaBexUserName)
        {
            try
            {
                _IsLoggedIn = false;
                // The loader returns a single string that is either a user id or a status word
                // such as "SecurityQuestion", "ServerError" or the session-expire text. The checks
                // below tell them apart.
                string userID = SeldaBexDataLoader.Login(seldaBexPassword, seldaBexUserName);
                if (string.IsNullOrEmpty(userID))
                    return null;

                // This is set before the status checks, so the flag is true even when the reply is
                // "ServerError" or session expiry.
                _IsLoggedIn = true;

                var questionStatus = true;
                var isSessionExpire = string.Equals(userID, Strings.Session_Expire,
                    StringComparison.CurrentCultureIgnoreCase);
                var isServerError = string.Equals(userID, "ServerError",
                    StringComparison.CurrentCultureIgnoreCase);
                if (isSessionExpire || isServerError)
                {
                    questionStatus = false;
                }
                var isMustAnswerSecurityQuestions = string.Equals(userID, "SecurityQuestion",
                    StringComparison.CurrentCultureIgnoreCase);
                // Credentials are saved for every reply except session expiry and server error.
                // The user id is stored only once no security question is pending, since the
                // verify step supplies it then.
                if (questionStatus)
                {
                    ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName = seldaBexUserName;
                    ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.Password = seldaBexPassword;
                    if (!isMustAnswerSecurityQuestions)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserID = userID;
                        SeldaBexDataLoader.SetLanguage();
                    }
                }
                // A pending security question returns IsSessionExpired=true with no result. The
                // caller uses this to show the question dialog.
                if (isMustAnswerSecurityQuestions)
                {
                    return new SeldaBexResponse(false, true, null);
                }

                var resultStr = userID;
                // Removes the success prefix so the caller receives only the text after it.
                if (!string.IsNullOrEmpty(userID) && userID.StartsWith("Login Successful,"))
                {
                    resultStr = userID.Replace("Login Successful,", "");
                }

                return new SeldaBexResponse(questionStatus, false, resultStr);
            }
            catch (Exception ex)
            {
                // A 401/403 response whose body is "Connection is failed." is reported as a
                // session expiry, not logged as an error.
                if (IsSessionExpiredInsideTheException(ex, "Connection is failed."))
                    return new SeldaBexResponse(false, true, null);
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        public string GetRandomSecurityQuestion()
        {
            try
            {
                string randomQuestion = SeldaBexDataLoader.GetRandomSecurityQuestion();
                if (string.IsNullOrEmpty(randomQuestion))
                    return null;

                // The reply is expected to be "id,question..."; without a comma it is rejected.
                // Only the id before the first comma is returned.
                if (!randomQuestion.Contains(","))
                    return null;

                string[] randomQuestionArr = randomQuestion.Split(',');
                string questionId = randomQuestionArr[0];

                return questionId;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        public SeldaBexResponse VerifyRandomSecurityQuestionAnswer(string questionId, string verifyCode)
        {
            try
            {
                var result = SeldaBexDataLoader.Verify(questionId, verifyCode);

                if (string.IsNullOrEmpty(result))
                    return null;

                // Any non-empty reply other than "ServerError" is stored as the user id, including
                // "UserStatus".
                if (!string.IsNullOrEmpty(result) && result != "ServerError")
                {
                    ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserID = result;
                    SeldaBexDataLoader.SetLanguage();
                }

                // The second flag is true only when the reply is exactly "UserStatus".
                var userStatusValid = !string.IsNullOrEmpty(result) && result == "UserStatus";
                var userStatusError = GetCustomErrorMessage(CybenixCustomErrorMessageType.VerifyRandomSecurityQuestionAnswer);
                // The error message is always attached, even on success, so callers read it only
                // when IsSuccess is false.
                return new SeldaBexResponse(
                    !string.IsNullOrEmpty(result) && result != "ServerError",
                    userStatusValid,
                    userStatusError);
            }
            catch (Exception ex)
            {
                if (IsSessionExpiredInsideTheException(ex, "Connection is failed."))
                    return new SeldaBexResponse(false, true, null);
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

	    /// <summary>
	    /// Runs off the UI thread, since ValidateResponse starts it through BeginInvoke. All
	    /// dialogs are marshalled to the main form.
	    /// </summary>
	    public void LoginInternally()
	    {
            // When credentials are not remembered, the stored ones are wiped and the login dialog
            // is shown, with no automatic attempt.
            if (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.RemmberConnectInfo == false)
            {
                ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName = "";
                ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.Password = "";
                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker) this.Login);
                return;

            }

            SeldaBexResponse response = null;
	        // The broker URLs must be loaded for this user before Login can reach the server. If
	        // that fails, response stays null and the connection-problem message is shown.
	        if (Instance.GetCybenixUrls(ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName))
	        {
	            response = Login(ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.Password,
	                ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName);
	        }
	        TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
	        {
	            if (response != null)
	            {
	                // A session-expired response here means a security question is pending, so the
	                // verify dialog decides whether login completes.
	                if (response.IsSessionExpired)
	                {
	                    var loginDialog = new VerifySeldaBexLoginDialog();
	                    DialogResult dgRes = loginDialog.ShowDialog(TcAppSharedMethods.MainForm);
	                    if (dgRes != DialogResult.OK)
	                    {
	                        this._IsLoggedIn = false;
	                    }
	                    else
	                    {
	                        AfterLogin();
	                    }
	                }
	                else if (!response.IsSuccess)
	                {
	                    string errorResult = ConversionUtils.ToString(response.Result);
	                    MessageBoxService.ShowMessageBox(
	                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مؤشر", 0), "", errorResult),
	                        TcAppSharedMethods.MainForm);
	                    _IsLoggedIn = false;
	                    // After showing the error, the login dialog is reopened so the user can
	                    // try again.
	                    this.Login();
                    }
                    else
                    {
                        AfterLogin();
                    }
                }
                else
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مؤشر", 0), "",
                            TcTextTranslation.ArabizingFormText("مشكلة فى الاتصال  بزاج تريدنج", 12)),
                        TcAppSharedMethods.MainForm);
                    _IsLoggedIn = false;
                    this.Login();
                }
            });
        }

        public void SetAsLoggedOut()
		{
			_IsLoggedIn = false;
		}

		/// <summary>
		/// Order matters here: ConnectWithBroker must be true before screens are refreshed and the
		/// portfolios start.
		/// </summary>
		public void AfterLogin()
		{
		    // Logging the active login is fire-and-forget on a thread-pool thread, and its result
		    // is ignored.
		    new Func<string>(SeldaBexDataLoader.LogActiveLogin).BeginInvoke(null, null);

            ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker = true;
			BrokersController.RefreshChartScreenDockedWindows();
            Start();
            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
			{
				AlertsService.Instance.RefreshAlerts(true);
			}
            GetUsersPortfoliosOnNewThread();

			if (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ShowBuySellFloatingToolbar)
			{
				// Shown only when no floating toolbar instance exists, so a second login does not
				// open a duplicate.
				if (SeldaBexFloatingBuySellDialog.Instance == null)
				{
					SeldaBexFloatingBuySellDialog.GetInstance.Show();
				}
			}
		}

        #endregion

        #region Portfolios

        /// <summary>
        /// Uses the static field directly, so it must run after Instance has created the singleton
        /// and before Dispose clears it.
        /// </summary>
        public static void Start()
        {
            SeldaBexService._Instance.Portfolios.Start();
        }

        private void GetUsersPortfoliosOnNewThread()
		{
			// Loading portfolios makes network calls, so it runs on a thread-pool thread to keep
			// the UI responsive.
			new MethodInvoker(GetUsersPortfolios).BeginInvoke(null, null);
		}

		public void GetUsersPortfolios()
		{
			var response = Portfolios.GetUsersPortfolios();
			// A null or failed portfolio load stops here, and the portfolios are not refreshed.
			if (response == null ||
				response.IsSuccess == false)
				return;

			RefreshSeldaBexPortfolios(true, null);
		}

        public delegate void DelegateCallBack(SeldaBexResponse response);

        private delegate void RefreshSeldaBexPortfoliosDelegate(bool needRefreshSeldaBexScreens, DelegateCallBack callBack);

        public void RefreshSeldaBexPortfoliosOnNewThread(bool needRefreshSeldaBexScreens, DelegateCallBack callBack)
		{
			new RefreshSeldaBexPortfoliosDelegate(RefreshSeldaBexPortfolios).BeginInvoke(needRefreshSeldaBexScreens, callBack,
				null, null);
		}

		/// <summary>
		/// Runs on a worker thread. The callback is marshalled to the main form so it can touch UI
		/// controls.
		/// </summary>
		private void RefreshSeldaBexPortfolios(bool needRefreshSeldaBexScreens, DelegateCallBack callBack)
		{
			var response = Portfolios.UpdatePortfolios(needRefreshSeldaBexScreens);
			if (callBack != null)
				TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
		}

		#endregion

		#region Orders

		/// <summary>
		/// Creates a new Order Info object
		/// </summary>
		/// <param name="type"></param>
		/// <param name="symbol"></param>
		/// <param name="quantity"></param>
		/// <returns></returns>
        public TickerChartLive_Properties.cls_SeldaBexOrderInfo CreateNewOrder(TickerChartLive_Properties.SeldaBexOrderType type, string symbol, int quantity)
		{
			var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if (companyInfo == null)
				return null;

            TickerChartLive_Properties.cls_SeldaBexOrderInfo info = new TickerChartLive_Properties.cls_SeldaBexOrderInfo();

			info.Type = type;
			info.Symbol = companyInfo.SymbolWithoutAbrv;
			info.MarketAbrv = companyInfo.Market.Abrv;
            info.FullSymbol = symbol;
			info.OverallQuantity = quantity;
			info.RemainingQuantity = 0;
			info.Price = 0;
            info.ExpirationType = TickerChartLive_Properties.SeldaBexOrderExpirationType.Day;
			info.ExpirationDays = 2;
			info.VisibleQuantity = 0;
			info.MinQuantity = 0;
            info.ExecutionType = TickerChartLive_Properties.SeldaBexOrderExecutionType.Limit;
            info.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Open;

			return info;
		}

        /// <summary>
        /// Positions can only be sold from here. The overall quantity is the full position and the
        /// remaining quantity is the part available to sell.
        /// </summary>
        public TickerChartLive_Properties.cls_SeldaBexOrderInfo CreateNewOrderFromPosition(TickerChartLive_Properties.cls_SeldaBexPositionInfo position)
        {
            TickerChartLive_Properties.cls_SeldaBexOrderInfo info = new TickerChartLive_Properties.cls_SeldaBexOrderInfo();

            info.Type = TickerChartLive_Properties.SeldaBexOrderType.Sell;
            info.Symbol = position.Symbol;
            info.MarketAbrv = position.MarketAbrv;
            info.FullSymbol = String.Format("{0}{1}", position.Symbol, position.MarketAbrv);
            info.OverallQuantity = position.Quantity;
            info.RemainingQuantity = position.AvailableQuantity;
            info.Price = 0;
            info.ExpirationType = TickerChartLive_Properties.SeldaBexOrderExpirationType.Day;
            info.ExpirationDays = 2;
            info.VisibleQuantity = 0;
            info.MinQuantity = 0;
            info.ExecutionType = TickerChartLive_Properties.SeldaBexOrderExecutionType.Limit;
            info.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Open;

            return info;
        }

        public SeldaBexResponse AddOrder(string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo order)
		{
			try
			{
				var result = SeldaBexDataLoader.ConfirmAddOrder(portfolioId, order);
				if (result == null)
				{
					return null;
				}

				// "LoginAgain" is the add-order session-expired marker. UpdateOrder and
				// DeleteOrder use "Session Error" instead.
				if (string.Equals(result, "LoginAgain", StringComparison.InvariantCultureIgnoreCase))
				{
					return new SeldaBexResponse(false, true, null);
				}
				var cybenixTraginSocketNgAddOrderFirstLevelNode = JToken.Parse(result); // phase 1

				var marketOrderId = ConversionUtils.ToString(cybenixTraginSocketNgAddOrderFirstLevelNode["MarketOrderID"]);
				var errorMessage = ConversionUtils.ToString(cybenixTraginSocketNgAddOrderFirstLevelNode["ErrorDescription"]);

				// The server sends the literal text "NULL" when there is no error. Any other
				// value, including an empty one, is treated as an error description.
				if (errorMessage != "NULL")
				{
					return new SeldaBexResponse(false, false, errorMessage);
				}

				return new SeldaBexResponse(true, false, marketOrderId);
			}
			catch (Exception ex)
			{
				if (IsSessionExpiredInsideTheException(ex, "Session Error"))
					return new SeldaBexResponse(false, true, null);
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return null;
		}

		public SeldaBexResponse UpdateOrder(string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo order)
		{
			try
			{
				var result = SeldaBexDataLoader.ConfirmUpdateOrder(portfolioId, order);
				if (result == null)
				{
					return null;
				}

				if (string.Equals(result, "Session Error", StringComparison.InvariantCultureIgnoreCase))
				{
					return new SeldaBexResponse(false, true, null);
				}


				// Success is detected by prefix, so any text after "Success Request" is ignored.
				if (result.StartsWith("Success Request", StringComparison.InvariantCultureIgnoreCase))
				{
					return new SeldaBexResponse(true, false, null);
				}

				// Any other reply is a failure, and its text, with the "ErrorMessage:" label
				// removed, becomes the message shown.
				string errorMessage = result.Replace("ErrorMessage:", "");
				return new SeldaBexResponse(false, false, errorMessage);
            }
			catch (Exception ex)
			{
				if (IsSessionExpiredInsideTheException(ex, "Connection is failed."))
					return new SeldaBexResponse(false, true, null);
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return null;
		}

		/// <summary>
		/// An order with no OrderID has not been sent to the server yet. Resubmit clears the id to
		/// reuse this path.
		/// </summary>
		public static bool IsNewOrder(TickerChartLive_Properties.cls_SeldaBexOrderInfo order)
		{
			return string.IsNullOrEmpty(order.OrderID);
		}

		public SeldaBexResponse GetOrders(string portfolioId,
            TickerChartLive_Properties.SeldaBexOrderFromDate fromDate,
            TickerChartLive_Properties.SeldaBexOrderStatusType statusType,
			bool showAllPending)
		{
			try
			{
				string result = SeldaBexDataLoader.GetOrders(portfolioId, fromDate, statusType, showAllPending);
				if (string.IsNullOrEmpty(result))
					return null;

				// The marker is compared with its typographic quotes included, so a reply with
				// plain quotes does not match here and falls through to the XML check.
				if (result == "“NoSessionID”")
				{
					return new SeldaBexResponse(false, true, result);
				}

				// A reply that is not XML becomes a failed response carrying a translated generic
				// message, not the raw server text.
				if (!ValidatorUtils.IsValidXml(result))
				{
					result = GetCustomErrorMessage(CybenixCustomErrorMessageType.GetOrdersFromServer);
					return new SeldaBexResponse(false, false, result);
				}

				var XML = ConversionUtils.ToString(result);
				var list = new List<TickerChartLive_Properties.cls_SeldaBexOrderInfo>();
				using (XmlTextReader xmlReader = new XmlTextReader(new StringReader(XML)))
				{
					// Clearing the resolver keeps the reader from fetching external DTDs or
					// entities named in the server response.
					xmlReader.XmlResolver = null;
					while (xmlReader.Read())
					{
						// One order is built per "orders-list" start element, and all other
						// elements are skipped. A response with no such elements gives a
						// successful empty list.
						if (xmlReader.IsStartElement() &&
							xmlReader.Name == "orders-list")
						{
							var order = new TickerChartLive_Properties.cls_SeldaBexOrderInfo();
							order.OrderID = xmlReader.GetAttribute("oLcl_cOrderIdEncrypt");
							order.Date = xmlReader.GetAttribute("oLcl_dtOrder");
							// A side id of "1" maps to Buy here, while GetOrderDetails maps the
							// same value to Sell.
							if (string.Equals(xmlReader.GetAttribute("oMkt_lSideId"), "1",
								StringComparison.CurrentCultureIgnoreCase))
							{
                                order.Type = TickerChartLive_Properties.SeldaBexOrderType.Buy;
							}
							else
							{
                                order.Type = TickerChartLive_Properties.SeldaBexOrderType.Sell;
							}
							order.MarketAbrv = xmlReader.GetAttribute("oLcl_nMktId");
							order.Symbol = xmlReader.GetAttribute("oMkt_cSecSymbol");
							order.FullSymbol = string.Format("{0}{1}", order.Symbol, order.MarketAbrv);
							order.OverallQuantity = ConversionUtils.ToInt(xmlReader.GetAttribute("oMkt_nQty"));
							order.RemainingQuantity = ConversionUtils.ToInt(xmlReader.GetAttribute("oMkt_nUnexecQty"));
							order.MarketOrderId = xmlReader.GetAttribute("oMkt_cOrderId");
							order.MarketTicketId = xmlReader.GetAttribute("oMkt_nTicketId");
							var execType = xmlReader.GetAttribute("oMkt_cOrderType");
							// An order type code of "L" maps to Limit and every other code maps
							// to Market. Only Limit orders read a price, so Market orders keep the
							// default price.
							order.ExecutionType = string.Equals(execType, "L", StringComparison.CurrentCultureIgnoreCase) ? TickerChartLive_Properties.SeldaBexOrderExecutionType.Limit : TickerChartLive_Properties.SeldaBexOrderExecutionType.Market;
							if (order.ExecutionType == TickerChartLive_Properties.SeldaBexOrderExecutionType.Limit)
							{
								order.Price = ConversionUtils.ToDouble(xmlReader.GetAttribute("oMkt_dPrice"));
							}
							order.ExpirationType = (TickerChartLive_Properties.SeldaBexOrderExpirationType)ConversionUtils.ToInt(xmlReader.GetAttribute("oMkt_lExpId"));
							order.ExpirationDays = ConversionUtils.ToInt(xmlReader.GetAttribute("oMkt_lExpDate"));
							var orderStatus = xmlReader.GetAttribute("oLcl_cStatusId");
							var orderStatusDesc = xmlReader.GetAttribute("oLcl_cStatusDesc");
							var orderRejectedReasonDesc = xmlReader.GetAttribute("oMkt_cRejectedReasonDesc");
							var orderLclFilledQty = xmlReader.GetAttribute("oLcl_nFilledQty");
							var orderMktFilledQty = xmlReader.GetAttribute("oMkt_nFilledTotQty");
							var orderMktDateDone = xmlReader.GetAttribute("oMkt_dtDone");
							xmlReader.GetAttribute("oMkt_bTDMRestricted");
							// The status checks run in this order and the first match wins. An
							// order with status "8" is Executed even if the other attributes would
							// match a later branch.
							if (orderStatus == "8")
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Executed;
							}
							else if (orderStatusDesc == "Partially Fulfilled")
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.PartiallyExecuted;
							}
							else if (orderRejectedReasonDesc == "5")
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Cancelled;
							}
							else if (orderLclFilledQty == "Blank")
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Rejected;
							}
							else if (orderMktFilledQty == "9")
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Expired;
							}
							else if (!string.IsNullOrEmpty(orderMktDateDone))
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Completed;
							}
							else
							{
                                order.StatusType = TickerChartLive_Properties.SeldaBexOrderStatusType.Open;
							}
							list.Add(order);
						}
					}
				}
				return new SeldaBexResponse(true, false, list);
			}
			catch (Exception ex)
			{
				if (IsSessionExpiredInsideTheException(ex, "NoSessionID"))
					return new SeldaBexResponse(false, true, null);
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return null;
		}

		/// <summary>
		/// Returns true only for a RestException whose response is 401 or 403 and whose body
		/// exactly equals the given marker. Every other exception is left for the caller to log.
		/// </summary>
		public static bool IsSessionExpiredInsideTheException(Exception ex, string sessionExpiredMessage)
		{
			try
			{
				if (!(ex is RestException))
					return false;
				var restResponse = ((RestException)ex).Response;
				if (restResponse != null)
				{
					// Other status codes are never treated as session expiry, even when the body
					// matches the marker.
					if (restResponse.StatusCode != System.Net.HttpStatusCode.Unauthorized && restResponse.StatusCode != System.Net.HttpStatusCode.Forbidden)
						return false;
					if (restResponse.Content == sessionExpiredMessage)
						return true;
				}
			}
			catch (Exception)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		/// <summary>
		/// Gets Order Details of an order
		/// </summary>
		/// <param name="portfolioId"></param>
		/// <param name="order"></param>
		/// <returns></returns>
        public SeldaBexResponse GetOrderDetails(string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo order)
		{
			try
			{
				var result = SeldaBexDataLoader.GetOrderDetails(portfolioId, order);
				if (string.Equals(result, "Session Error", StringComparison.InvariantCultureIgnoreCase))
				{
					return new SeldaBexResponse(false, true, null);
				}
                // A null result from the loader makes JToken.Parse throw, and the catch block then
                // handles it.
                JToken cybenixTraginSocketNgOrderDetailsFirstLevelNode = JToken.Parse(result);  // phase 1
				if (cybenixTraginSocketNgOrderDetailsFirstLevelNode == null)
					return null;
				IDictionary<string, JToken> cybenixTraginSocketNgOrderDetailsFirstLevelNodeDictionary = (IDictionary<string, JToken>)cybenixTraginSocketNgOrderDetailsFirstLevelNode;

				var errorKeyNotExist = cybenixTraginSocketNgOrderDetailsFirstLevelNodeDictionary.Keys.Contains("errorDescription");
				// The call fails unless "errorDescription" is present and equals "NULL" ignoring
				// case. A missing key counts as an error. The message comes from "em" when
				// present, otherwise null.
				if (!errorKeyNotExist || !string.Equals(ConversionUtils.ToString(cybenixTraginSocketNgOrderDetailsFirstLevelNode["errorDescription"]), "NULL", StringComparison.InvariantCultureIgnoreCase))
				{
					string message = null;
					if (cybenixTraginSocketNgOrderDetailsFirstLevelNodeDictionary.Keys.Contains("em"))
					{
						message = ConversionUtils.ToString(cybenixTraginSocketNgOrderDetailsFirstLevelNode["em"]);
					}
					return new SeldaBexResponse(false, false, message);
				}
                
                TickerChartLive_Properties.cls_SeldaBexOrderDetailsInfo seldaBexOrderDetailsInfo = new TickerChartLive_Properties.cls_SeldaBexOrderDetailsInfo();

				// The server payload nests order, fill details and order trail under "data". A
				// missing node makes the indexing below throw, which the catch turns into a null
				// or a session-expired response.
				var orderAndHistoryNode = cybenixTraginSocketNgOrderDetailsFirstLevelNode["data"]; // phase 2

				var orderNode = orderAndHistoryNode["order"]; // phase a

                seldaBexOrderDetailsInfo.OrderID = ConversionUtils.ToString(orderNode["oLcl_cOrderIdEncrypt"]);
				if (string.Equals(ConversionUtils.ToString(orderNode["oMkt_lSideId"]), "1", StringComparison.InvariantCultureIgnoreCase))
				{
                    seldaBexOrderDetailsInfo.OrderType = TickerChartLive_Properties.SeldaBexOrderType.Sell;
				}
				else
				{
                    seldaBexOrderDetailsInfo.OrderType = TickerChartLive_Properties.SeldaBexOrderType.Buy;
				}
				seldaBexOrderDetailsInfo.MarketOrderID = ConversionUtils.ToString(orderNode["oMkt_cOrderId"]);
                seldaBexOrderDetailsInfo.UserName = ConversionUtils.ToString(orderNode["oLcl_cUserName"]);
                seldaBexOrderDetailsInfo.Symbol = ConversionUtils.ToString(orderNode["oMkt_cSecSymbol"]);
                seldaBexOrderDetailsInfo.Market = ConversionUtils.ToString(orderNode["oMkt_cMktName"]);
                seldaBexOrderDetailsInfo.OriginalQuantity = ConversionUtils.ToString(orderNode["oMkt_nQty"]);
                seldaBexOrderDetailsInfo.PlacedOrLastModifiedLimit = ConversionUtils.ToString(orderNode["oMkt_dPrice"]);

                var orderExpiryNode = orderNode["orderExpiry"]; // phase b
                seldaBexOrderDetailsInfo.OrderExpiry = new TickerChartLive_Properties.cls_SeldaBexOrderDetailsExpiryInfo();
                seldaBexOrderDetailsInfo.OrderExpiry.Description = ConversionUtils.ToString(orderExpiryNode["eDesc"]);
                seldaBexOrderDetailsInfo.OrderExpiry.ExpiryDays = ConversionUtils.ToString(orderExpiryNode["oMkt_lExpDate"]);
                seldaBexOrderDetailsInfo.OrderExpiry.ExpiryGTT = ConversionUtils.ToString(orderExpiryNode["oMkt_dtExpDate"]);

                seldaBexOrderDetailsInfo.SpecialInstruction = ConversionUtils.ToString(orderNode["oMkt_cSpclInst"]);
                seldaBexOrderDetailsInfo.PlacedDate = ConversionUtils.ToString(orderNode["oLcl_dtOrder"]);
                seldaBexOrderDetailsInfo.SubmitDate = ConversionUtils.ToString(orderNode["oMkt_dtReceived"]);
                seldaBexOrderDetailsInfo.OrderStatus = ConversionUtils.ToString(orderNode["oMkt_cCondType"]);
                seldaBexOrderDetailsInfo.TotalCommission = ConversionUtils.ToString(orderNode["oMkt_dCommission"]);

                var fillDetailsNode = orderAndHistoryNode["fillDetails"]; // phase a
                seldaBexOrderDetailsInfo.FillDetails = new TickerChartLive_Properties.cls_SeldaBexOrderDetailsFillDetailsInfo();
                seldaBexOrderDetailsInfo.FillDetails.TotalQuantity = ConversionUtils.ToString(fillDetailsNode["TotalQty"]);
                seldaBexOrderDetailsInfo.FillDetails.AveragePrice = ConversionUtils.ToString(fillDetailsNode["AvgPrice"]);
                seldaBexOrderDetailsInfo.FillDetails.Items = new List<TickerChartLive_Properties.cls_SeldaBexOrderDetailsFillDetailsItemsInfo>();

                var itemsNode = fillDetailsNode["items"]; // phase b

				// Count() on the JToken walks its children, so an empty items array adds no fill
				// rows.
				for (int i = 0; i < itemsNode.Count(); i++)
				{
                    TickerChartLive_Properties.cls_SeldaBexOrderDetailsFillDetailsItemsInfo itemInfo = new TickerChartLive_Properties.cls_SeldaBexOrderDetailsFillDetailsItemsInfo();
					itemInfo.MarketTicketID = ConversionUtils.ToString(itemsNode[i]["oMkt_nTicketId"]);
					itemInfo.OrderExtension = ConversionUtils.ToString(itemsNode[i]["TicketExtension"]);
					itemInfo.Price = ConversionUtils.ToString(itemsNode[i]["oMkt_dPrice"]);
					itemInfo.Quantity = ConversionUtils.ToString(itemsNode[i]["oMkt_nQty"]);
                    seldaBexOrderDetailsInfo.FillDetails.Items.Add(itemInfo);
                }

                var orderTrailNode = orderAndHistoryNode["orderTrail"]; // phase A

                seldaBexOrderDetailsInfo.OrderTrail = new List<TickerChartLive_Properties.cls_SeldaBexOrderDetailsTrailInfo>();
                for (int i = 0; i < orderTrailNode.Count(); i++)
                {
                    TickerChartLive_Properties.cls_SeldaBexOrderDetailsTrailInfo trail = new TickerChartLive_Properties.cls_SeldaBexOrderDetailsTrailInfo();
                    trail.Date = ConversionUtils.ToString(orderTrailNode[i]["ConfiguredTransactTime"]);
                    trail.Description = ConversionUtils.ToString(orderTrailNode[i]["descriptionEN"]);

                    seldaBexOrderDetailsInfo.OrderTrail.Add(trail);
                }
                
				return new SeldaBexResponse(true, false, seldaBexOrderDetailsInfo);
			}
			catch (Exception ex)
			{
				if (IsSessionExpiredInsideTheException(ex, "NoSessionID"))
					return new SeldaBexResponse(false, true, null);
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return null;
		}

		/// <summary>
		/// Deletes an order.
		/// </summary>
		/// <param name="portfolioId"></param>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public SeldaBexResponse DeleteOrder(string portfolioId, string orderId)
		{
			try
			{
				var result = SeldaBexDataLoader.DeleteOrder(portfolioId, orderId);
				if (result == null)
					return null;

				// Any reply containing "success", in any case, counts as a deleted order, so only
				// non-matching replies reach the session and error handling below.
				bool deleteSuccessful = result.ToLower().Contains("success");
				// Session expiry is reported only when the whole reply is "Session Error".
				bool isSessionKeyExpired = string.Equals(ConversionUtils.ToString(result), "Session Error", StringComparison.InvariantCultureIgnoreCase);
				if (deleteSuccessful == true)
				{
					return new SeldaBexResponse(true, false, null);
				}

				return new SeldaBexResponse(deleteSuccessful, isSessionKeyExpired, result);
			}
			catch (Exception ex)
			{
				if (IsSessionExpiredInsideTheException(ex, "Connection is failed."))
					return new SeldaBexResponse(false, true, null);
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return null;
		}

		#endregion

		#region Login and Authentication
		
		public bool GetCybenixUrls(string cybenixUserName)
		{
			try
			{
				var result = SeldaBexDataLoader.GetCybenixUrls(cybenixUserName);
				if (result == null)
					return false;

				// The URLs are static on the loader, so every later request uses the endpoints
				// returned for this user.
				var cybenixUrlsJobject = JToken.Parse(result);

				SeldaBexDataLoader.SeldaBexBaseUrl = ConversionUtils.ToString(cybenixUrlsJobject["BaseUrl"]);
                SeldaBexDataLoader.SeldaBexCalsaNorUserRequestUrl = ConversionUtils.ToString(cybenixUrlsJobject["TickerChartUserRequestUrl"]);
                SeldaBexDataLoader.SeldaBexConnectionLoggingUrl = ConversionUtils.ToString(cybenixUrlsJobject["ConnectionLoggingUrl"]);
				AuthorizationSessionService.Instance.CurrentServerDate = new CurrentServerDateInfo();
				AuthorizationSessionService.Instance.CurrentServerDate.StringDate = ConversionUtils.ToString(cybenixUrlsJobject["TickerChartServerTime"]);

				return true;
			}
			catch (Exception ex)
			{
                ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}

		public bool GetTickerChartLoginInfoUsingCybenixAccount()
		{
			try
			{
				var result = SeldaBexDataLoader.GetCalsaNorLoginInfoUsingCybenixAccount();
				if (result == null)
					return false;

				var cybenixTickertChartInfoJobject = JToken.Parse(result);

				// Credentials are copied only when the status is "OK", ignoring case.
				if (!string.Equals(ConversionUtils.ToString(cybenixTickertChartInfoJobject["status"]), "OK", StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}

				ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName = ConversionUtils.ToString(cybenixTickertChartInfoJobject["username"]);
				ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = ConversionUtils.ToString(cybenixTickertChartInfoJobject["password"]);

				return true;
			}
			catch (Exception ex)
			{
				ServerLogger.ServerLogger.Instance.LogError(ex);
			}

			return false;
		}
      
		#endregion

		#region Validation
		
		/// <summary>
		/// The checks run in this order: internet, broker connection, null response, session
		/// expiry, failure. showFeedBackMessage=false only suppresses the messages and the
		/// re-login; the result is the same.
		/// </summary>
		public bool ValidateResponse(SeldaBexResponse response, bool showFeedBackMessage = true)
		{
			if (ApplicationStateService.Instance.IsConnectedToInternet == false)
			{
				if (showFeedBackMessage == true)
				{
					MessageBoxService.ShowMessageBox(
						new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مؤشر", 0), "",
							TcTextTranslation.ArabizingFormText("لا يوجد اتصال بالأنترنت", 16)), TcAppSharedMethods.MainForm);
				}

				return false;
			}

			if (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker == false)
			{
				if (showFeedBackMessage == true)
				{
					MessageBoxService.ShowMessageBox(
						new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("مؤشر", 0), "",
							TcTextTranslation.ArabizingFormText("المستخدم غير مسجل دخول.", 10)), TcAppSharedMethods.MainForm);
				}

				return false;
			}

			if (response == null)
			{
				if (showFeedBackMessage == true)
				{
					// A null response with missing credentials or no login is treated as a lost
					// session and triggers a background re-login. Otherwise a generic error is
					// shown.
					if (string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName) ||
						string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.Password) ||
						IsLoggedIn() == false)
					{
                        new MethodInvoker(this.LoginInternally).BeginInvoke(null, null);
                    }
					else
					{
						MessageBoxService.ShowMessageBox(
							new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("حدثت مشكلة غير معروفة", 0), "",
								TcTextTranslation.ArabizingFormText("حدثت مشكلة", 11)), TcAppSharedMethods.MainForm);
					}
				}

				return false;
			}

			if (response.IsSessionExpired == true)
			{
				if (showFeedBackMessage == true)
				{
                    new MethodInvoker(this.LoginInternally).BeginInvoke(null, null);
                }

				return false;
			}

			if (response.IsSuccess == false)
			{
				if (showFeedBackMessage == true)
				{
					string errorMsg = ConversionUtils.ToString(response.Result);
					MessageBoxService.ShowMessageBox(
						new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("حدثت مشكلة غير معروفة", 0), "", errorMsg), TcAppSharedMethods.MainForm);
				}

				return false;
			}

			return true;
		}

        public static string GetCustomErrorMessage(CybenixCustomErrorMessageType customErrorMessageType)
        {
            switch (customErrorMessageType)
            {
                case CybenixCustomErrorMessageType.VerifyRandomSecurityQuestionAnswer:
                    return TcTextTranslation.ArabizingFormText("حدث خطأ أثناء الاستعلام من زاج تريدنج", 4);
                
                case CybenixCustomErrorMessageType.GetPortfolioInfoFromServer:
                    return TcTextTranslation.ArabizingFormText("حدثت مشكلة", 11);

                case CybenixCustomErrorMessageType.GetUsersPortfoliosFromServer:
                    return TcTextTranslation.ArabizingFormText("حدثت مشكلة", 11);

                case CybenixCustomErrorMessageType.GetOrdersFromServer:
                    return TcTextTranslation.ArabizingFormText("حدثت مشكلة", 11);

                default:
                    return null;
            }
        }
        #endregion

        #region Translation

        public static string TranslateSeldaBexOrderType(TickerChartLive_Properties.SeldaBexOrderType SeldaBexOrderType)
        {
            switch (SeldaBexOrderType)
            {
                case TickerChartLive_Properties.SeldaBexOrderType.Buy:
                    return TcTextTranslation.ArabizingFormText("مشترى", 14);
                case TickerChartLive_Properties.SeldaBexOrderType.Sell:
                    return TcTextTranslation.ArabizingFormText("بيع", 13);
            }

            return null;
        }

        public static string TranslateSeldaBexFromDate(TickerChartLive_Properties.SeldaBexOrderFromDate fromDate)
        {
            switch (fromDate)
            {
                case TickerChartLive_Properties.SeldaBexOrderFromDate.Today:
                    return TcTextTranslation.ArabizingFormText("الأحد", 59);
                case TickerChartLive_Properties.SeldaBexOrderFromDate.LastWeek:
                    return TcTextTranslation.ArabizingFormText("الإثنين", 60);
                case TickerChartLive_Properties.SeldaBexOrderFromDate.LastMonth:
                    return TcTextTranslation.ArabizingFormText("آخر أسبوع", 61);
                case TickerChartLive_Properties.SeldaBexOrderFromDate.Last3Months:
                    return TcTextTranslation.ArabizingFormText("آخر شهر", 62);
                case TickerChartLive_Properties.SeldaBexOrderFromDate.CurrentYear:
                    return TcTextTranslation.ArabizingFormText("الإثنين", 63);
            }

            return null;
        }

        public static string TranslateSeldaBexOrderStatus(TickerChartLive_Properties.SeldaBexOrderStatusType orderStatusType)
        {
            switch (orderStatusType)
            {
                case TickerChartLive_Properties.SeldaBexOrderStatusType.All:
                    return TcTextTranslation.ArabizingFormText("الكل", 9);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.Completed:
                    return TcTextTranslation.ArabizingFormText("ملغي", 39);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.Executed:
                    return TcTextTranslation.ArabizingFormText("تم التنفيذ", 40);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.PartiallyExecuted:
                    return TcTextTranslation.ArabizingFormText("قيد التنفيذ", 41);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.Cancelled:
                    return TcTextTranslation.ArabizingFormText("جزء ملغي", 42);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.Rejected:
                    return TcTextTranslation.ArabizingFormText("رفض", 43);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.Expired:
                    return TcTextTranslation.ArabizingFormText("منتهي الصلاحية", 44);
                case TickerChartLive_Properties.SeldaBexOrderStatusType.Open:
                    return TcTextTranslation.ArabizingFormText("مكتمل", 45);
            }

            return null;
        }

        public static string TranslateSeldaBexOrderExecutionType(TickerChartLive_Properties.SeldaBexOrderExecutionType SeldaBexOrderExecutionType)
        {
            switch (SeldaBexOrderExecutionType)
            {
                case TickerChartLive_Properties.SeldaBexOrderExecutionType.Limit:
                    return TcTextTranslation.ArabizingFormText("حدود", 23);
                case TickerChartLive_Properties.SeldaBexOrderExecutionType.Market:
                    return TcTextTranslation.ArabizingFormText("سوق", 24);
            }

            return null;
        }

        public static string TranslateSeldaBexOrderExpirationType(TickerChartLive_Properties.SeldaBexOrderExpirationType SeldaBexOrderExpirationType)
        {
            switch (SeldaBexOrderExpirationType)
            {
                case TickerChartLive_Properties.SeldaBexOrderExpirationType.Day:
                    return TcTextTranslation.ArabizingFormText("نهاية اليوم", 25);
                case TickerChartLive_Properties.SeldaBexOrderExpirationType.EndOfMonth:
                    return TcTextTranslation.ArabizingFormText("آخر الشهر", 70);
                case TickerChartLive_Properties.SeldaBexOrderExpirationType.EndOfQuarter:
                    return TcTextTranslation.ArabizingFormText("آخر ربع سنة", 71);
                case TickerChartLive_Properties.SeldaBexOrderExpirationType.EndOfHalfYear:
                    return TcTextTranslation.ArabizingFormText("آخر نصف سنة", 72);
                case TickerChartLive_Properties.SeldaBexOrderExpirationType.EndOfYear:
                    return TcTextTranslation.ArabizingFormText("آخر سنة", 73);
                case TickerChartLive_Properties.SeldaBexOrderExpirationType.SpecificDate:
                    return TcTextTranslation.ArabizingFormText("بتاريخ محدد", 74);
            }

            return null;
        }
		#endregion

		#region IBroker members


		/// <summary>
		/// Check to see if the current user is connected to a broker across the platform.
		/// </summary>
		/// <returns></returns>
		public bool IsConnectedWithBroker()
		{
			return ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker;
		}

		/// <summary>
		/// Check to see if the current user is login to Broker.
		/// </summary>
		/// <returns></returns>
		public bool IsLoggedIn()
		{
			return _IsLoggedIn;
		}

		public string GetBrokerBaseUrl()
		{
			return SeldaBexDataLoader.SeldaBexBaseUrl;
		}

		/// <summary>
		/// Checks to see if The Platform needs to maintain broker rest cookies after disconnecting.
		/// </summary>
		/// <returns></returns>
		public bool NeedMaintainRestCookiesOnDisconnect()
		{
			return true;
		}

		/// <summary>
		/// Login to the broker.
		/// </summary>
		public void Login()
		{
			SeldaBexLoginDialog.ShowLogin();
		}

		/// <summary>
		/// Logout of the broker.
		/// </summary>
		public void Logout()
		{
			// Portfolio ids are captured before Dispose nulls Portfolios, so watchlist subscribers
			// can still be told which lists were removed.
			var pfIDs = new List<String>();

			foreach (TickerChartLive_Properties.cls_SeldaBexPortfolioInfo item in Portfolios.ListPortfolios)
			{
				pfIDs.Add(item.PortfolioID);
			}
            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);

			_IsLoggedIn = false;
			ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserID = null;
            ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker = false;

			CloseSeldaBexOpenedScreen();
				
			// Dispose nulls Portfolios and the singleton, so no member of this instance that uses
			// Portfolios may run after this line.
			Dispose();

            foreach (var pfid in pfIDs)
            {
                // Each portfolio is exposed as a watchlist, so every one must be reported as
                // deleted.
                WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(pfid);
            }
                
            // Refresh the WatchlistToolBar control
            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }

        public void CloseSeldaBexOpenedScreen()
        {
            CloseAllBuyAndSellScreens();

            if (SeldaBexFloatingBuySellDialog.Instance != null)
            {
                SeldaBexFloatingBuySellDialog.Instance.Close();
            }

            if (SeldaBexMyPortfolioScreen._Instance != null)
            {
                ((Form)SeldaBexMyPortfolioScreen._Instance).Close();
            }

            if (SeldaBexMyOrdersScreen._Instance != null)
            {
                ((Form)SeldaBexMyOrdersScreen._Instance).Close();
            }
        }
		/// <summary>
		/// Opens my portfolio screen.
		/// </summary>
		public void OpenMyPortfolio()
		{
			DockableScreensService.Instance.OpenDockableWindow(new SeldaBexMyPortfolioScreenParams());
		}

		/// <summary>
		/// Opens my orders screen.
		/// </summary>
		public void OpenMyOrders()
		{
			DockableScreensService.Instance.OpenDockableWindow(new SeldaBexMyOrdersScreenParams());
		}

		/// <summary>
		/// Shows the floating buy and sell tape.
		/// </summary>
		public void ShowBuySellTape()
		{
			ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ShowBuySellFloatingToolbar = true;
			MDI.Instance.MainMenu.IBrokerMenuItem.ItemImage = ObtaRia.Main.CurrentTheme.SeldaBex_MainMenu_Checked;
			MDI.Instance.MainMenu.IBrokerMenuItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.SeldaBex_MainMenu_Checked_MouseEnter;
            if (SeldaBexFloatingBuySellDialog.Instance == null)
            {
                SeldaBexFloatingBuySellDialog.GetInstance.Show();
            }
        }

		/// <summary>
		/// Hides the floating buy and sell tape.
		/// </summary>
		public void HideBuySellTape()
		{
			ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ShowBuySellFloatingToolbar = false;
			MDI.Instance.MainMenu.IBrokerMenuItem.ItemImage = null;
            MDI.Instance.MainMenu.IBrokerMenuItem.ItemHoverImage = null;
			if (SeldaBexFloatingBuySellDialog.Instance != null)
			{
				SeldaBexFloatingBuySellDialog.Instance.Close();
			}
		}

		/// <summary>
		/// Checks to see if the buy and sell tape is visible or not.
		/// </summary>
		/// <returns></returns>
		public bool IsBuySellTapeIsVisible()
		{
			return ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ShowBuySellFloatingToolbar;
		}

		/// <summary>
		/// Gets portfolios as watchlists.
		/// </summary>
		/// <returns></returns>
		public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
		{
			var watchlist = new List<UserWatchlistInfo>();

            // Returns an empty list while disconnected, so broker portfolios vanish from the
            // watchlist UI.
            if (!ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker)
                return watchlist;

			foreach (TickerChartLive_Properties.cls_SeldaBexPortfolioInfo pfinfo in Instance.Portfolios.ListPortfolios)
			{
				var info = new UserWatchlistInfo();
				info.ID = pfinfo.PortfolioID;
				info.Name = GetPortfolioName(pfinfo.PortfolioID);

				var symbols = Instance.Portfolios.GetPortfolioSymbols(pfinfo.PortfolioID);
				// Symbols are assigned only when the portfolio has some; otherwise the watchlist
				// keeps its own default.
				if (symbols != null && symbols.Count > 0)
				{
					info.Symbols = symbols;
				}

				watchlist.Add(info);
			}

			return watchlist;
		}

        public int GetPortfoliosCount()
        {
            if (this.Portfolios == null)
                return 0;

            return this.Portfolios.ListPortfolios.Count;
        }

        public List<string> GetPortfolioSymbols(string portfolioID)
		{
			if (this.Portfolios == null)
				return new List<string>();

			return this.Portfolios.GetPortfolioSymbols(portfolioID);
		}

		public string GetPortfolioName(string portfolioID)
		{
			if (this.Portfolios == null)
				return null;

			return this.Portfolios.GetProtfiolioName(portfolioID);
		}

		/// <summary>
		/// Gets the broker name
		/// </summary>
		/// <returns></returns>
		public string GetBrokerName()
		{
			return TcTextTranslation.ArabizingFormText("زاج تريدنج", 0);
		}

		/// <summary>
		/// Opens the buy buy screen given a symbol and a price.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="symbol"></param>
		/// <param name="price"></param>
		public void OpenBuyScreen(Form parent, string symbol, string price, int quantity)
		{
			DockPanel dockPanel = GetActiveDockPanel(parent);
			if (dockPanel == null)
			{
				return;
			}

			// When a buy/sell screen is already active it is switched to Buy and reused, and no
			// new screen opens. Unlike the sell path, a disposed screen is skipped here.
			if (dockPanel.ActiveContent is SeldaBexBuyAndSellScreen && (dockPanel.ActiveContent as SeldaBexBuyAndSellScreen).IsDisposed == false)
			{
                (dockPanel.ActiveContent as SeldaBexBuyAndSellScreen).ChangeOrderType(TickerChartLive_Properties.SeldaBexOrderType.Buy, quantity);
				return;
			}

            TickerChartLive_Properties.cls_SeldaBexOrderInfo order = Instance.CreateNewOrder(TickerChartLive_Properties.SeldaBexOrderType.Buy, symbol, quantity);
			this.OpenBuySellScreen(parent, null, order, price);
		}

		/// <summary>
		/// Opens the sell screen given a symbol and a price.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="symbol"></param>
		/// <param name="price"></param>
		public void OpenSellScreen(Form parent, string symbol, string price, int quantity)
		{
			DockPanel dockPanel = GetActiveDockPanel(parent);
			if (dockPanel == null)
				return;

			if (dockPanel.ActiveContent is SeldaBexBuyAndSellScreen)
			{
                (dockPanel.ActiveContent as SeldaBexBuyAndSellScreen).ChangeOrderType(TickerChartLive_Properties.SeldaBexOrderType.Sell, quantity);
				return;
			}

            TickerChartLive_Properties.cls_SeldaBexOrderInfo order = Instance.CreateNewOrder(TickerChartLive_Properties.SeldaBexOrderType.Sell, symbol, quantity);
			this.OpenBuySellScreen(parent, null, order, price);
		}

		/// <summary>
		/// Checks to see if smart orders is supported or not.
		/// </summary>
		/// <returns></returns>
		public bool IsSmartOrderSupported()
		{
			return false;
		}

		/// <summary>
		/// Checks to see if we need to open the add smart orders dialog.
		/// </summary>
		/// <returns></returns>
		public bool NeedShowAddSmartOrderDialog()
		{
			return false;
		}
		public void SetNeedShowAddSmartOrderDialog(bool value)
		{
			throw new NotSupportedException();
		}
		public bool ApplySmartOrder(TickerChartLive_Properties.clsAlertInfo alertInfo, ref TickerChartLive_Properties.clsSmartOrderInfo smartOrder, out string orderID)
		{
			throw new NotSupportedException();
		}
		public DialogResult OpenSmartOrderScreen(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
		{
			throw new NotSupportedException();
		}
		public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
		{
			throw new NotSupportedException();
		}
		public DialogResult EditSmartOrderWithAlert(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
		{
			throw new NotSupportedException();
		}
		public bool IsAddStopSupported()
		{
			return false;
		}

		public void OpenAddStopScreen(Form parent, string symbol, string price)
		{
			throw new NotSupportedException();
		}

		public void OpenBuySellScreen(Form parent, string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo orderInfo, string price)
		{
			// With no portfolio given, the last used one is picked. If it no longer exists, the
			// first portfolio is used.
			if (string.IsNullOrEmpty(portfolioId))
			{
				string lastUsedPortfoliwID = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.LastUsedPortfolio;
				lastUsedPortfoliwID = InValidatePortfolioId(lastUsedPortfoliwID);
				portfolioId = lastUsedPortfoliwID;
			}

			var buyAndSellParams = new SeldaBexBuyAndSellScreenParams();
			buyAndSellParams.PortfolioId = portfolioId;
			buyAndSellParams.OrderInfo = orderInfo;
			buyAndSellParams.Price = price;
			buyAndSellParams.AutoLink = AutoLinkColor.None;
			buyAndSellParams.DockPanel = GetActiveDockPanel(parent);
			buyAndSellParams.ParentForm = LastParent(parent);

			// Inside the chart center the screen may only float.
			if (buyAndSellParams.ParentForm is ChartCenterScreen)
			{
				buyAndSellParams.DockAreas = DockAreas.Float;
			}

			DockableScreensService.Instance.OpenDockableWindow(buyAndSellParams);
		}

        public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
        {
            return new ChartCenterSeldaBexBuyAndSellScreen();
        }
        
		public DockPanel GetActiveDockPanel(Form parent)
		{
			if (LastParent(parent) is ChartCenterScreen)
			{
				return ChartCenterScreen.Instance.ChartCenterDockPanel;
			}
			return TcAppSharedMethods.MainForm_DockPanel;
		}

		/// <summary>
		/// Climbs the Owner chain to the top-level form. parent must not be null.
		/// </summary>
		public Form LastParent(Form parent)
		{
			Form currForm = parent;
			while (currForm.Owner != null)
			{
				currForm = currForm.Owner;
			}
			return currForm;
		}

		public void OpenBuySellScreenEditMode(string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo orderInfo)
		{
			var buyAndSellForm = new SeldaBexBuyAndSellDialog(portfolioId, orderInfo);
			buyAndSellForm.ShowDialog();
		}

		public void OpenBuySellScreenResubmitMode(Form parent, string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo orderInfo)
		{
			// Clearing the id makes the order count as new, so it is placed again rather than
			// updated.
			orderInfo.OrderID = null;
			string priceStr = ConversionUtils.ToString(orderInfo.Price);
			OpenBuySellScreen(parent, portfolioId, orderInfo, priceStr);
		}

		public bool IsCompanyIsAllowedToTrade(string symbol)
		{
			var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if (companyInfo == null)
				return false;

			if (companyInfo.IsIndex == "T")
				return false;
			// Only non-index companies on the two configured market abbreviations can be traded.
			// The comparison ignores case.
			if (string.Equals(companyInfo.Market.Abrv, Configuration.SeldaBexTasiMarketAbrv, StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (string.Equals(companyInfo.Market.Abrv, Configuration.SeldaBexEgxMarketAbrv, StringComparison.InvariantCultureIgnoreCase))
				return true;
			return false;
		}

		/// <summary>
		/// Releases the resources used by the Control.
		/// </summary>
		public void Dispose()
		{
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
			{
				AlertsService.Instance.RefreshAlerts(true);
			}

                if (Portfolios != null)
            {
                Portfolios.Dispose();
				Portfolios = null;
            }
			_Instance = null;
		}

		/// <summary>
		/// checks to see if you can sell a certain stock given its company symbol.
		/// </summary>
		/// <param name="companySymbol"></param>
		/// <returns></returns>
		public bool CanSellStock(string companySymbol)
		{
			return true;
		}

		/// <summary>
		/// Registers a buy and sell screen to be subscribed from UnRegister.
		/// </summary>
		/// <param name="subscriber"></param>
		public void RegisterBuyAndSellScreen(IBuyAndSellScreen subscriber)
		{
			if (this._IBuySubscribers.Contains(subscriber) == false)
			{
				this._IBuySubscribers.Add(subscriber);
			}
		}

		/// <summary>
		/// UnRegisters a buy and sell screen.
		/// </summary>
		/// <param name="subscriber"></param>
		public void UnRegisterBuyAndSellScreen(IBuyAndSellScreen subscriber)
		{
			if (this._IBuySubscribers.Contains(subscriber) == true)
			{
				this._IBuySubscribers.Remove(subscriber);
			}
		}

		private void CloseAllBuyAndSellScreens()
		{
			// A copy is iterated because closing a screen can unregister it from the list being
			// walked.
			foreach (IBuyAndSellScreen subs in new List<IBuyAndSellScreen>(Instance._IBuySubscribers))
			{
				subs.CloseScreen();
			}
		}

		/// <summary>
		/// Returns the id unchanged when it exists, or when there is no first portfolio to fall
		/// back to.
		/// </summary>
		public string InValidatePortfolioId(string portfolioId)
		{
			bool isSelectedPortfolioIdExist = false;
			foreach (TickerChartLive_Properties.cls_SeldaBexPortfolioInfo item in this.Portfolios.ListPortfolios)
			{
				if (item.PortfolioID == portfolioId)
				{
					isSelectedPortfolioIdExist = true;
					break;
				}
			}
			if (isSelectedPortfolioIdExist == false)
			{
				var currentPortfolioID = this.Portfolios.GetFirstPortfolioID();
				if (string.IsNullOrEmpty(currentPortfolioID) == false)
				{
					portfolioId = currentPortfolioID;
				}
			}
			return portfolioId;
		}

		public void RefreshPurchasePowerAndPortfolio(string portfolioId)
		{
			// A copy is iterated so subscribers can register or unregister while being refreshed.
			foreach (IBuyAndSellScreen subs in new List<IBuyAndSellScreen>(Instance._IBuySubscribers))
			{
				subs.RefreshPurchasePowerAndPortfolio(portfolioId);
			}
		}

		#endregion

		#region Calculate Commission and VAT and Total Value

		public static decimal GetValue(decimal price, decimal quantity)
		{
			return price * quantity;
		}

		public static decimal GetCommission(decimal price, decimal quantity)
		{
			// A zero quantity skips the minimum floor, so an empty order shows no commission
			// instead of 75.
			if (quantity == 0)
				return 0;

			// Commission is 2.75 per thousand of the order value plus a flat 10, floored at
			// MINIMUM_COMMISSION. Example: price 20, quantity 1000 gives 20000 * 0.00275 + 10 =
			// 65, so 75 is charged; price 50, quantity 1000 gives 137.5 + 10 = 147.5.
			return Math.Max(price * quantity * ((decimal)2.75 / 1000) + 10, MINIMUM_COMMISSION);
		}

		public static decimal GetVAT(decimal price, decimal quantity)
		{
			// A zero quantity skips the minimum floor, so an empty order shows no VAT instead of
			// 3.5.
			if (quantity == 0)
				return 0;

			// VAT is 5% of (2.25 per thousand of the value plus 10), floored at MINIMUM_VAT. The
			// rate here is 2.25 per thousand, not the 2.75 used for commission. Example: value
			// 20000 gives (45 + 10) * 0.05 = 2.75, so 3.5 is charged; value 100000 gives (225 +
			// 10) * 0.05 = 11.75.
			return Math.Max((price * quantity * ((decimal)2.25 / 1000) + 10) * ((decimal)5/100), MINIMUM_VAT);
		}

		/// <summary>
		/// Any type other than Buy is treated as a sell.
		/// </summary>
		public static decimal GetTotalValue(TickerChartLive_Properties.SeldaBexOrderType type, decimal dValue, decimal dCommission, decimal dVAT)
		{
			if (type == TickerChartLive_Properties.SeldaBexOrderType.Buy)
			{
				return dValue + dCommission + dVAT;
			}

			// A sell pays its fees out of the proceeds. Example: value 20000, commission 75, VAT
			// 3.5 gives 19921.5 for a sell and 20078.5 for a buy.
			return dValue - (dCommission + dVAT);
		}

		/// <summary>
		/// Combines value, commission and VAT for one order. Example: a Buy at price 20, quantity
		/// 1000 gives 20000 + 75 + 3.5 = 20078.5.
		/// </summary>
		public static decimal GetTotalValue(TickerChartLive_Properties.SeldaBexOrderType type, decimal price, decimal quantity)
		{
			decimal dValue = GetValue(price, quantity);
			decimal dCommission = GetCommission(price, quantity);
			decimal dVAT = GetVAT(price, quantity);
			return GetTotalValue(type, dValue, dCommission, dVAT);
		}

		#endregion

        #region All Implementation

		public void OpenAccountBalance()
		{
			throw new NotSupportedException();
		}

		public void OpenCashTransferFromPortfolio()
		{
			throw new NotSupportedException();
		}

		public void OpenCashTransferBetweenPortfolios()
		{
			throw new NotSupportedException();
		}

		public void OpenCashTransferBetweenAccounts()
		{
			throw new NotSupportedException();
		}

		public bool IsSettingsSupported()
		{
			return false;
		}

		public void OpenSettings(Form parentForm, string currentTab = null)
		{
		}

		public bool IsAllowToAddStop(string symbol)
		{
			return true;
		}

		public bool ShowPositionsAndOrdersOnChart()
		{
			return false;
		}

		public bool ShowBuyAndSellOnMarketWatchDetailedQuote()
		{
			return false;
		}

		public bool ShowTransactionsOnChart()
		{
			return false;
		}

		public bool ShowSmartOrdersOnChart()
		{
			return false;
		}

		public string GetAccountBalanceMainMenuTitle()
		{
			return null;
		}

		public bool IsAccountBalanceScreenSupported()
		{
			return false;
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

		public decimal CalculateCommissionPct(string AccountID)
		{
			throw new NotSupportedException();
		}

		public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
		{

		}

		#endregion
	}
}
