/*
 * Builds and sends the paper-trading server's HTTP calls, does order value and commission
 * arithmetic, maps error codes to translated text, shows real-time fill notifications and handles
 * orders drawn on charts. Each *HttpRequest function reads its arguments from a dictionary and
 * returns null when offline. Otherwise it sends an authorized JSON request under
 * PaperTradingBaseUrl and parses the reply. The nested DataRequest runs such a function and judges
 * the reply by its Status field. On a session-expired reply it lets its SessionExpired handler
 * sign in again before one retry. Chart order controls are kept per chart window GUID and rebuilt
 * together by RefreshOrdersOnAllCharts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Concurrent;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Forms.MessageBox;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using StreamHub;
using Common;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using Common.Market;
using TickerChartLive.Services.Markets;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.Trading;
using ObtaRia;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.AuthorizedFeatures;

namespace TickerChartLive.Services.Trading.PaperTrading
{
    public partial class PaperTradingService : IBroker
    {
        #region Api functions
        /// <summary>
        /// Posts to {base}/signout with no body, and the token from args["AuthToken"] is its only
        /// input. A missing key makes the Dictionary indexer throw KeyNotFoundException, which
        /// DataRequest.Perform catches and logs.
        /// </summary>
        private JToken SignOutHttpRequest(Dictionary<string, object> args)
        {
            // Every request function starts with this offline check. Returning null before any URL
            // is built makes CheckIsSuccess and CheckIsSessionExpired both false, so there is no
            // retry and the caller returns its own INVALID_* code.
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/signout";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            // Send returns the reply body as text. ToJson turns an empty body into null and
            // anything else into a JToken, and it throws on text that is not JSON.
            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Reads the account list from {base}/account. RequestMethod is left at HttpDataRequest's
        /// default, while AddTradingAccountHttpRequest sets POST on the same URL and adds a body.
        /// </summary>
        private JToken GetAccountsHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/account";

            HttpDataRequest req = new HttpDataRequest();
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Creates an account by posting Name, Capital, Commission, Currency and Language to
        /// {base}/account. All five keys plus AuthToken must be in args, and AddTradingAccount has
        /// already turned Capital and Commission into strings.
        /// </summary>
        private JToken AddTradingAccountHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/account";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("Name", args["Name"]);
            postDataParameters.Add("Capital", args["Capital"]);
            postDataParameters.Add("Commission", args["Commission"]);
            postDataParameters.Add("Currency", args["Currency"]);
            postDataParameters.Add("Language", args["Language"]);
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = ConversionUtils.ToString(args["AuthToken"]);
            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// The path puts the account ID before the resource: for AccountID 17 the URL is
        /// {base}/17/position. The reply is handed back whole, and UpdatePositionsFromServer reads
        /// its Positions member.
        /// </summary>
        private JToken GetPositionsHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/position";

            HttpDataRequest req = new HttpDataRequest();
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Has the same shape as the positions call, against {base}/{AccountID}/order.
        /// UpdateOrdersFromServer reads the Orders member of the reply.
        /// </summary>
        private JToken GetOrdersHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/order";

            HttpDataRequest req = new HttpDataRequest();
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// OrderID is interpolated with its own ToString rather than ConversionUtils, so account 17
        /// and order 5 give {base}/17/order/5/details. GetOrderDetails parses the OrderDetails
        /// member.
        /// </summary>
        private JToken GetOrderDetailsHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/order/{args["OrderID"]}/details";

            HttpDataRequest req = new HttpDataRequest();
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Fetches {base}/{AccountID}/transaction, and GetAccountTransactions loads the
        /// Transactions member into the cache.
        /// </summary>
        private JToken GetAccountTransactionsHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/transaction";

            HttpDataRequest req = new HttpDataRequest();
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Places an order at {base}/{AccountID}/order. MarketAbrv, Symbol, Type, Side and Price
        /// are always posted. The other fields go out only when AddOrder put them into args, so
        /// AddOrder's per-type rules decide the rest of the body.
        /// </summary>
        private JToken AddOrderHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/order";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("MarketAbrv", args["MarketAbrv"]);
            postDataParameters.Add("Symbol", args["Symbol"]);
            postDataParameters.Add("Type", args["Type"]);
            postDataParameters.Add("Side", args["Side"]);
            postDataParameters.Add("Price", args["Price"]);
            // The ContainsKey gates keep absent options out of the JSON entirely instead of
            // sending them as null. For a market-price buy with no stop or take-profit, the body
            // carries only the five base fields and Quantity.
            if (args.ContainsKey("ExecutionDate"))
            {
                postDataParameters.Add("ExecutionDate", args["ExecutionDate"]);
            }
            if (args.ContainsKey("Quantity"))
            {
                postDataParameters.Add("Quantity", args["Quantity"]);
            }
            if (args.ContainsKey("ExpirationDate"))
            {
                postDataParameters.Add("ExpirationDate", args["ExpirationDate"]);
            }
            if (args.ContainsKey("StopPrice"))
            {
                postDataParameters.Add("StopPrice", args["StopPrice"]);
            }
            if (args.ContainsKey("TakeProfitPrice"))
            {
                postDataParameters.Add("TakeProfitPrice", args["TakeProfitPrice"]);
            }
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = ConversionUtils.ToString(args["AuthToken"]);
            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Deletes an order by posting with no body to {base}/{AccountID}/order/{OrderID}/delete.
        /// The reply's Id is what DeleteOrder returns.
        /// </summary>
        private JToken DeleteOrderHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/order/{args["OrderID"]}/delete";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Price is the one required body field. The optional keys are those of AddOrderHttpRequest
        /// except ExecutionDate, and MarketAbrv, Symbol, Type and Side are not sent on update.
        /// </summary>
        private JToken UpdateOrderHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/order/{args["OrderID"]}/update";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("Price", args["Price"]);
            if (args.ContainsKey("ExpirationDate"))
            {
                postDataParameters.Add("ExpirationDate", args["ExpirationDate"]);
            }
            if (args.ContainsKey("Quantity"))
            {
                postDataParameters.Add("Quantity", args["Quantity"]);
            }
            // When a stop-loss leg is cleared on a chart, StopPrice is 0 and UpdateOrder leaves
            // the key out, so this body then has no StopPrice at all.
            if (args.ContainsKey("StopPrice"))
            {
                postDataParameters.Add("StopPrice", args["StopPrice"]);
            }
            if (args.ContainsKey("TakeProfitPrice"))
            {
                postDataParameters.Add("TakeProfitPrice", args["TakeProfitPrice"]);
            }
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = ConversionUtils.ToString(args["AuthToken"]);
            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Removes the account by posting to {base}/{AccountID}/delete with no body.
        /// </summary>
        private JToken DeleteAccountHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/delete";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Renames the account, and the body holds only Name.
        /// </summary>
        private JToken UpdateAccountNameHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/name";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("Name", args["Name"]);
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Changes capital with Action, Amount and Date taken from args as given.
        /// UpdateAccountCapital has already formatted Amount, and Date as dd/MM/yyyy HH:mm:ss, as
        /// strings.
        /// </summary>
        private JToken UpdateAccountCapitalHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/capital";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("Action", args["Action"]);
            postDataParameters.Add("Amount", args["Amount"]);
            postDataParameters.Add("Date", args["Date"]);
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Sends the new commission, which UpdateAccountCommission has already converted to a
        /// string.
        /// </summary>
        private JToken UpdateAccountCommissionHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/commission";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("Commission", args["Commission"]);
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }
        /// <summary>
        /// Methods arrives as the list of dictionaries built by AlertMethodsToString and serializes
        /// as a JSON array of objects. With only the application channel on, that is one object
        /// holding Alert and Type.
        /// </summary>
        private JToken UpdateAccountNotificationsHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            string url = $"{PaperTradingBaseUrl}/{ConversionUtils.ToString(args["AccountID"])}/notifications";

            HttpDataRequest req = new HttpDataRequest();
            req.RequestMethod = RequestMethod.POST;
            req.ContentType = RequestContentType.JSON;
            req.BaseURL = url;
            Dictionary<string, object> postDataParameters = new Dictionary<string, object>();
            postDataParameters.Add("Methods", args["Methods"]);
            req.PostData = JsonConvert.SerializeObject(postDataParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeHtml });
            req.Authorization = Common.ConversionUtils.ToString(args["AuthToken"]);

            string resp = req.Send();
            return ToJson(resp);
        }

        /// <summary>
        /// Null or empty text gives null, which DataRequest counts as failure. Anything else goes
        /// to JToken.Parse, and its exception on malformed text is caught and logged by Perform.
        /// </summary>
        JToken ToJson(string data)
        {
            JToken jsonResult = null;
            if (!string.IsNullOrEmpty(data))
            {
                jsonResult = JToken.Parse(data);
            }
            return jsonResult;
        }
        #endregion

        #region General
        /// <summary>
        /// Returns the gross value before commission: price 25.5 and quantity 100 give 2550.
        /// </summary>
        public decimal GetOrderValue(decimal price, decimal quantity)
        {
            return price * quantity;
        }
        /// <summary>
        /// The rate is applied as a plain multiplier, so 2550 with commissionPct 0.0015 gives
        /// 3.825.
        /// </summary>
        public decimal GetOrderCommissionValue(decimal orderValue, decimal commissionPct)
        {
            return orderValue * commissionPct;
        }
        /// <summary>
        /// BUY adds commission to the cost, and every other side subtracts it from the proceeds.
        /// With 2550 and 3.825, a buy totals 2553.825 and a sell 2546.175. ApplySmartOrder compares
        /// the buy total with the account's purchase power.
        /// </summary>
        public decimal GetOrderTotalValue(PaperTradingOrderSide side, decimal orderValue, decimal commissionValue)
        {
            if (side == PaperTradingOrderSide.BUY)
            {
                return orderValue + commissionValue;
            }
            return orderValue - commissionValue;
        }
        #endregion
        #region Buy and Sell Screens
        /// <summary>
        /// Screens registered here get the purchase-power, positions, orders and transactions
        /// refreshes, and CloseScreen at logout. The Contains check keeps a screen from being
        /// listed, and so notified, twice.
        /// </summary>
        public void RegisterBuyAndSellScreen(IPaperTradingBuyAndSellScreen subscriber)
        {
            if (!_BuyAndSellScreens.Contains(subscriber))
            {
                _BuyAndSellScreens.Add(subscriber);
            }
        }
        /// <summary>
        /// Unregistering a screen that was never registered does nothing.
        /// </summary>
        public void UnRegisterBuyAndSellScreen(IPaperTradingBuyAndSellScreen subscriber)
        {
            if (_BuyAndSellScreens.Contains(subscriber))
            {
                _BuyAndSellScreens.Remove(subscriber);
            }
        }
        #endregion

        #region Orders
        /// <summary>
        /// ErrorCode.NONE means there is nothing to report. This is how a login cancelled at the
        /// create-account prompt ends without a message.
        /// </summary>
        public void ShowErrorMessage(Form form, PaperTradingResponse response)
        {
            if (response.ErrorCode == ErrorCode.NONE)
            {
                return;
            }
            string message = GetErrorMessageAccordingToErrorCode(response);
            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", message), form, false);
        }
        /// <summary>
        /// Static, so callers without the instance can use it, including ApplySmartOrder when it
        /// fills FailedReasonCustomMessage. The two state checks come before the switch, so being
        /// offline or disconnected overrides whatever code the response carries.
        /// </summary>
        public static string GetErrorMessageAccordingToErrorCode(PaperTradingResponse response)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("No internet connection, cannot connect to the paper trading server.", 0);
            }

            // ConnectWithBroker is set true by AfterLoginOnThisThread after a good sign-in and
            // false by Logout. While it is false, every code yields the not-connected text.
            if (ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker == false)
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("The paper trading server is not connected.", 1);
            }
            switch (response.ErrorCode)
			{
                case ErrorCode.INVALID_POSIOTNS_INFO_FROM_SERVER:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("No internet connection, cannot connect to the paper trading server.", 2);
                case ErrorCode.INVALID_POSITIONS_RECEIVED:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Failed to load positions.", 2);
                case ErrorCode.INVALID_EMPTY_TOKEN:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Authorization token is not exist.", 6);
                case ErrorCode.INVALID_MISSING_PARAMETER:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Missing required parameter.", 14);
                case ErrorCode.INVALID_ADD_TRADING_ACCOUNT:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Failed to add the trading account.", 7);
                case ErrorCode.INVALID_AUTHORIZATION_TOKEN:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Invalid authorization token.", 4);
                case ErrorCode.INVALID_ACCOUNT_ID:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Account don't exist.", 12);
                case ErrorCode.INVALID_ORDER_DETAILS:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("The order order details don't exist.", 9);
                case ErrorCode.INVALID_ADD_ORDER:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Failed to add the order.", 8);
                case ErrorCode.INVALID_ORDERS_DETAILS_RECEIVED:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Failed to load order details.", 13);
                case ErrorCode.INVALID_DELETE_ORDER:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Failed to delete the order.", 11);
                // These four update and delete codes all share one text.
                case ErrorCode.INVALID_UPDATE_ORDER:
				case ErrorCode.INVALID_UPDATE_ORDER_ORDER_DETAILS_ARE_DIFFERENT:
				case ErrorCode.INVALID_DELETE_ORDER_ORDER_DETAILS_ARE_DIFFERENT:
                case ErrorCode.INVALID_UPDATE_ORDER_WRONG_ORDER_STATUS:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Failed to update the order.", 5);
                case ErrorCode.INVALID_DELETE_ORDER_WRONG_ORDER_STATUS:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Order already matched.", 15);
                case ErrorCode.INVALID_ADD_ORDER_CURRENCIES_ARE_DIFFERENT:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Different currencies.", 16);
                // NONE and any code not listed, such as INVALID_ACCOUNTS_RECEIVED, yield null.
                default:
                    return null;
			}
        }

        #endregion

        #region Real-Time Notifications
        /// <summary>
        /// Handles a pushed order-fill message. It copies Id, Symbol, Price and Time from the
        /// payload, reloads everything from the server, then shows a popup if the order's account
        /// asks for one. Time must match yyyy-MM-dd HH:mm:ss exactly.
        /// </summary>
        public void PushRealTimeNotifications(string topic, JSONPayload data)
        {
            clsPaperTradingRealTimeNotificationInfo notificationInfo = new clsPaperTradingRealTimeNotificationInfo();
            notificationInfo.Id = data.GetField("Id");
            // The order is looked up before RefreshAccounts, so it is read from the cache as it
            // stood before this fill's reload. A null here means the ID is not cached, and no
            // popup follows.
            notificationInfo.AchievedOrder = Accounts.GetOrder(notificationInfo.Id);
            notificationInfo.Symbol = data.GetField("Symbol");
            notificationInfo.Price = Common.ConversionUtils.ToDouble(data.GetField("Price"));
            notificationInfo.AchievedTime = Common.ConversionUtils.ParseExactToDateTime(data.GetField("Time"), "yyyy-MM-dd HH:mm:ss");
            // Reloads all accounts before the popup decision. Through Invoke on the main form it
            // also refreshes screens and rebuilds chart orders.
            RefreshAccounts(true);
            if (notificationInfo.AchievedOrder != null)
            {
                cls_PaperTradingAccountInfo accountInfo = Accounts.GetAccountInfo(notificationInfo.AchievedOrder.AccountID);
                // The popup shows only when the account's application alert method has ShowPopUp
                // set. Its Alert value is passed on as the dialog's playFile argument.
                if (accountInfo.AlertMethods.Application_Method.ShowPopUp)
                {
                    ShowNotificationAlert(notificationInfo, accountInfo.AlertMethods.Application_Method.Alert);
                }
            }
        }
        delegate void OnShowMessageHandler(clsPaperTradingRealTimeNotificationInfo notificationInfo, int playFile);
        /// <summary>
        /// Control.Invoke waits for the delegate, and the delegate shows a modal dialog. The
        /// calling thread therefore stays blocked until the user closes the notification.
        /// </summary>
        private void ShowNotificationAlert(clsPaperTradingRealTimeNotificationInfo notificationInfo, int playFile)
        {
            OnShowMessageHandler OnShowMessageHandler = new OnShowMessageHandler(onShowMessage);
            TcAppSharedMethods.MainForm.Invoke(OnShowMessageHandler, new object[] { notificationInfo, playFile });
        }
        /// <summary>
        /// Creates a new dialog for each notification and shows it modally, owned by the main form.
        /// It must run on the UI thread, which ShowNotificationAlert ensures.
        /// </summary>
        private void onShowMessage(clsPaperTradingRealTimeNotificationInfo notificationInfo, int playFile)
        {
            PaperTradingViewRealTimeNotificationDialog dialog = new PaperTradingViewRealTimeNotificationDialog();
            dialog.AddNotification(notificationInfo, playFile);
            dialog.ShowDialog(TcAppSharedMethods.MainForm);
        }
        #endregion

        #region Orders on chart
        /// <summary>
        /// Throws away every chart order control and builds new ones from the current cache, one
        /// per open chart, wiring the four chart events to this service. It runs after account
        /// refreshes, cancelled edits and new charts.
        /// </summary>
        public void RefreshOrdersOnAllCharts()
        {
            // The chart list is taken before disposal. DisposeOrdersOnChart replaces the
            // dictionary itself, so the Add calls below start from empty.
            List<ChartScreen> openedCharts = BrokersController.GetAllOpenedChart();
            DisposeOrdersOnChart();
            foreach (ChartScreen chart in openedCharts)
            {
                // With no accounts, or with Accounts cleared by Dispose, no control is attached.
                // The chart is then only redrawn, without paper-trading orders.
                if (Accounts != null && Accounts.Count > 0)
                {
                    PositionsAndOrdersOnChartControl pAndO = new PositionsAndOrdersOnChartControl(chart);
                    pAndO.OrderChanged += OrderOnChartOnOrderChanged;
                    pAndO.OrderClosed += OrderOnChartOnOrderClosed;
                    pAndO.SellPosition += OrderOnChartOnSellPosition;
                    pAndO.OrderDoubleClick += OrderOnChartOnOrderDoubleClick;
                    // Display options come from the chart's own DrawingsInfo, and
                    // RefreshOrdersOnChart reapplies them later without a rebuild.
                    pAndO.OrderOnChartSettings = chart.ChartControlProperties.DrawingsInfo;
                  
                    // WindowGUID is the key that RefreshOrdersOnChart, ChartRemoved and
                    // UpdateOrderTakeProfitOrStopLossValues use to find this control.
                    _PositionsAndOrdersOnChartControl.Add(chart.WindowGUID, pAndO);
                }
                // A redraw is requested for every chart, including those that got no control, so
                // each repaints with its new set of controls or none.
                chart.tickerChartControl.ChartWinControl1.NeedRedraw();
            }
        }
        /// <summary>
        /// Pushes changed drawing settings to an existing control, and a chart without a control is
        /// ignored.
        /// </summary>
        public void RefreshOrdersOnChart(ChartScreen chartScreen)
        {
            if (!_PositionsAndOrdersOnChartControl.ContainsKey(chartScreen.WindowGUID))
            {
                return;
            }
            _PositionsAndOrdersOnChartControl[chartScreen.WindowGUID].OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
        }
        /// <summary>
        /// BeginInvoke queues a full rebuild on the UI thread and returns at once. The rebuild
        /// covers every open chart, the new one included.
        /// </summary>
        public void NewChartOpened(ChartScreen chartScreen)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(RefreshOrdersOnAllCharts));
        }
        /// <summary>
        /// Disposes and drops the chart's control so that later lookups and rebuilds no longer
        /// reach a closed window.
        /// </summary>
        public void ChartRemoved(ChartScreen chartScreen)
        {
            if (_PositionsAndOrdersOnChartControl.ContainsKey(chartScreen.WindowGUID))
            {
                _PositionsAndOrdersOnChartControl[chartScreen.WindowGUID].Dispose();
                _PositionsAndOrdersOnChartControl[chartScreen.WindowGUID] = null;
                _PositionsAndOrdersOnChartControl.Remove(chartScreen.WindowGUID);
            }
        }
        public void OnClosingApplication()
        {
        }
        /// <summary>
        /// Handles a double-click on a chart line, after the Trading authorization check. An order
        /// tag opens the modal edit dialog, and any other tag is read as a position and opens a
        /// sell screen for it.
        /// </summary>
        private void OrderOnChartOnOrderDoubleClick(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag)
        {
            UnAuthorizedFeatureReason message = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading, AuthorizedMarketAbrv, out message))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Trading, chartScreen, message, AuthorizedMarketAbrv);
                return;
            }
            if (tag == null)
            {
                return;
            }
            // GetType equality, unlike is, sends only an exact cls_PaperTradingOrderInfo down this
            // branch.
            if (tag.GetType() == typeof(cls_PaperTradingOrderInfo))
            {
                cls_PaperTradingOrderInfo orderInfo = (cls_PaperTradingOrderInfo)tag;
                // The dialog edits a clone, so the cached order drawn on the charts stays
                // unchanged until the server accepts an update.
                cls_PaperTradingOrderInfo orderToShowOnBuyAndSellScreen = (cls_PaperTradingOrderInfo)Common.ObjectUtils.CloneObject(orderInfo);
                // Any result other than OK rebuilds all chart orders from the cache, redrawing the
                // order at its stored values.
                if (Instance.OpenBuySellScreenEditMode(orderInfo.AccountID, orderToShowOnBuyAndSellScreen, chartOrderType) != DialogResult.OK)
                {
                    RefreshOrdersOnAllCharts();
                }
            }
            else
            {
                // Builds a limit sell at price 0 for the full position and opens it in the docked
                // buy and sell screen under the position's account.
                cls_PaperTradingPositionInfo positionInfo = (cls_PaperTradingPositionInfo)tag;
                cls_PaperTradingOrderInfo orderInfo = CreateNewOrderFromPosition(positionInfo);
                if (orderInfo == null)
                {
                    return;
                }
                OpenBuySellScreen(chartScreen, positionInfo.AccountID, orderInfo, null);
            }
        }
        /// <summary>
        /// Handles the close button on a chart line, after authorization and a Yes answer. A
        /// stop-loss or take-profit line is cleared by updating its parent order, and any other
        /// line deletes the order through the delete dialog.
        /// </summary>
        private void OrderOnChartOnOrderClosed(ChartScreen chartScreen, ChartOrderControl chartOrder, object tag)
        {
            UnAuthorizedFeatureReason message = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingAddSmartOrders, AuthorizedMarketAbrv, out message))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingAddSmartOrders, chartScreen, message, AuthorizedMarketAbrv);
                return;
            }
            if (tag == null)
            {
                return;
            }
            cls_PaperTradingOrderInfo orderInfo = (cls_PaperTradingOrderInfo)tag;

            // Any answer other than Yes, including closing the box, leaves the order untouched.
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("Are you sure you want to delete this order?", 33)), chartScreen, false) != DialogResult.Yes)
            {
                return;
            }

            if (chartOrder.SelectedOrderType == ChartOrderType.StopLoss || chartOrder.SelectedOrderType == ChartOrderType.TakeProfit)
            {
                // Works on a clone, so the cached order keeps its values until the background
                // update and refresh replace the cache.
                cls_PaperTradingOrderInfo updateOrder = (cls_PaperTradingOrderInfo)Common.ObjectUtils.CloneObject(orderInfo);
                UpdateOrderTakeProfitOrStopLossValues(chartScreen, updateOrder, chartOrder);
            }
            else
            {
                string accountID = orderInfo.AccountID;

                List<cls_PaperTradingOrderInfo> ordersToDelete = new List<cls_PaperTradingOrderInfo>();
                ordersToDelete.Add(orderInfo);
                // The delete dialog takes a list, so a one-item list lets it delete a single
                // order. It is shown modally.
                new PaperTradingDeleteSeveralOrdersDialog(accountID, ordersToDelete).ShowDialog();
            }
        }
        /// <summary>
        /// Handles the sell button on a position line with the same flow as the position branch of
        /// the double-click handler: it builds a full-quantity sell and opens the buy and sell
        /// screen.
        /// </summary>
        private void OrderOnChartOnSellPosition(ChartScreen chartScreen, object tag)
        {
            UnAuthorizedFeatureReason message = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading, AuthorizedMarketAbrv, out message))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Trading, chartScreen, message, AuthorizedMarketAbrv);
                return;
            }
            if (tag == null)
            {
                return;
            }
            cls_PaperTradingPositionInfo positionInfo = (cls_PaperTradingPositionInfo)tag;
            cls_PaperTradingOrderInfo orderInfo = Instance.CreateNewOrderFromPosition(positionInfo);
            if (orderInfo == null)
            {
                return;
            }
            Instance.OpenBuySellScreen(chartScreen, positionInfo.AccountID, orderInfo, null);
        }
        /// <summary>
        /// Clears one leg of an order by setting its price to 0, marks the line as deleting on
        /// charts showing the symbol, then updates and reloads on a background thread. AddOrder and
        /// UpdateOrder send StopPrice or TakeProfitPrice only when above 0, so a take profit of 30
        /// set to 0 is simply left out of the update body.
        /// </summary>
        private void UpdateOrderTakeProfitOrStopLossValues(ChartScreen chartScreen, cls_PaperTradingOrderInfo orderInfo, ChartOrderControl order)
        {
            switch (order.SelectedOrderType)
            {
                case ChartOrderType.TakeProfit:
                    orderInfo.TakeProfitPrice = 0;
                    break;
                case ChartOrderType.StopLoss:
                    orderInfo.StopPrice = 0;
                    break;
                default: break;
            }
            // Every open chart with the same symbol marks the line as deleting before the server
            // call. The rebuild after the refresh replaces these controls.
            foreach (ChartScreen cs in BrokersController.GetAllOpenedChart())
            {
                if (cs.CompanySymbol == chartScreen.CompanySymbol)
                {
                    _PositionsAndOrdersOnChartControl[cs.WindowGUID].SetChartOrderInDeletingState(orderInfo.ID, order.ChartOrderType);
                }
            }

            // Delegate BeginInvoke runs this on a thread-pool thread, so the chart stays
            // responsive during the update and refresh.
            MethodInvoker m1 = delegate
            {
                PaperTradingResponse response = Instance.UpdateOrder(orderInfo.AccountID, orderInfo);
                if (response.IsSuccess)
                {
                    // The refresh result replaces the update result, so an error shown below may
                    // come from the reload rather than the update.
                    response = Instance.RefreshAccounts(true);
                }

                // Errors are shown only if the chart window still exists with a handle. They are
                // marshalled to its UI thread with BeginInvoke.
                if ((response.IsSuccess == false) && !chartScreen.IsDisposed && chartScreen.IsHandleCreated)
                {
                    chartScreen.BeginInvoke(new MethodInvoker(delegate { Instance.ShowErrorMessage(chartScreen, response); }));
                }
            };
            m1.BeginInvoke(null, null);
        }
        /// <summary>
        /// Handles a line dragged to newPrice, after the edit authorization check. A clone takes
        /// the new price for the dragged leg and the edit dialog opens. Cancelling rebuilds the
        /// charts, so the line returns to its cached price.
        /// </summary>
        private void OrderOnChartOnOrderChanged(object tag, ChartOrderType chartOrderType, double newPrice)
        {
            // Only order tags can be moved to a new price. A position tag, or no tag, ends here
            // before any authorization message.
            if (tag == null || tag.GetType() != typeof(cls_PaperTradingOrderInfo))
            {
                return;
            }
            UnAuthorizedFeatureReason message = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingEditSmartOrders, AuthorizedMarketAbrv, out message))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingEditSmartOrders, TcAppSharedMethods.MainForm, message, AuthorizedMarketAbrv);
                return;
            }
            cls_PaperTradingOrderInfo orderInfo = (cls_PaperTradingOrderInfo)tag;
            cls_PaperTradingOrderInfo orderToShow = (cls_PaperTradingOrderInfo)Common.ObjectUtils.CloneObject(orderInfo);
            // A stop-loss line dragged to 48.2 sets StopPrice 48.2 on the clone only. A buy or
            // sell smart-order line moves the clone's Price instead.
            switch (chartOrderType)
            {
                case ChartOrderType.SmartOrder_Buy:
                case ChartOrderType.SmartOrder_Sell:
                    orderToShow.Price = newPrice;
                    break;
                case ChartOrderType.TakeProfit:
                    orderToShow.TakeProfitPrice = newPrice;
                    break;
                case ChartOrderType.StopLoss:
                    orderToShow.StopPrice = newPrice;
                    break;
                default: break;
            }

            if (Instance.OpenBuySellScreenEditMode(orderInfo.AccountID, orderToShow, chartOrderType) != DialogResult.OK)
            {
                RefreshOrdersOnAllCharts();
            }
        }

        #endregion

        #region Settings
        /// <summary>
        /// Fixed capability answers: paper trading always reports positions, transactions,
        /// market-watch buy and sell, and smart orders as available.
        /// </summary>
        public bool ShowPositionsAndOrdersOnChart()
        {
            return true;
        }
        public bool ShowTransactionsOnChart()
        {
            return true;
        }

        public bool ShowBuyAndSellOnMarketWatchDetailedQuote()
        {
            return true;
        }
        public bool ShowSmartOrdersOnChart()
        {
            return true;
        }
        #endregion

        #region Other
        public string GetAccountBalanceMainMenuTitle()
        {
            return TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading\\Account Balance", 149);
        }
        public bool IsAccountBalanceScreenSupported()
        {
            return true;
        }

        /// <summary>
        /// Cash transfers are reported as unsupported, matching the OpenCashTransfer* methods that
        /// throw NotSupportedException.
        /// </summary>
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

        /// <summary>
        /// False means chart edits go through the buy and sell dialog, as
        /// OrderOnChartOnOrderChanged does.
        /// </summary>
        public bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
        {
            return false;
        }

        /// <summary>
        /// Shows the smart order's details modally over parent.
        /// </summary>
        public void OpenSmartOrderDetailsScreen(Form parent, clsSmartOrderInfo smartOrderInfo)
        {
            PaperTradingSmartOrderDetailsDialog dialog = new PaperTradingSmartOrderDetailsDialog(smartOrderInfo);
            dialog.ShowDialog(parent);
        }

        /// <summary>
        /// calculate commission of the account 
        /// </summary>
        /// <param name="AccountID"></param>
        /// <returns>commission pct </returns>
        public decimal CalculateCommissionPct(string AccountID)
        {
           // Goes through Instance, so once Dispose has cleared the singleton, this builds and
           // reads a fresh service rather than this object.
           return (decimal)Instance.Accounts.GetCommissionPct(AccountID);
        }

        public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
        {
        }
        #endregion

        #region Data Request
        /// <summary>
        /// Wraps one request function and its arguments. Perform runs the function and records
        /// IsSuccess and IsSessionExpired. When a SessionExpired handler is attached, Perform also
        /// re-authenticates and retries once.
        /// </summary>
        private class DataRequest
        {
            /// <summary>
            /// The signature shared by all the *HttpRequest functions: arguments in, and the parsed
            /// reply or null out.
            /// </summary>
            public delegate JToken RequestDataFunc(Dictionary<string, object> args);

            /// <summary>
            /// The SessionExpired handler fills this: IsSuccess says whether sign-in worked, and
            /// AuthToken carries the new token to use.
            /// </summary>
            public class RequestEventArgs : EventArgs
            {
                public bool IsSuccess { get; set; }
                public string AuthToken { get; set; }
            }

            /// <summary>
            /// The handler is optional. Without one, a missing token is not checked before the
            /// call, and a session-expired reply is final.
            /// </summary>
            public event EventHandler<RequestEventArgs> SessionExpired;

            public bool IsSuccess { get; private set; }
            public bool IsSessionExpired { get; private set; }
            public RequestDataFunc RequestData { get; set; }
            public Dictionary<string, object> Parameters { get; set; }

            public DataRequest()
            {
                Parameters = new Dictionary<string, object>();
            }

            public JToken Perform()
            {
                JToken response = null;
                // Whether a handler is attached is read once, before anything runs.
                bool hasSessionExpiredHandler = SessionExpired != null;
                try
                {
                    if (RequestData != null)
                    {
                        if (hasSessionExpiredHandler)
                        {
                            // With a handler, a missing or empty AuthToken triggers sign-in before
                            // the first call. If that fails, the early return still passes through
                            // finally, leaving IsSuccess false.
                            if (!Parameters.ContainsKey("AuthToken") || string.IsNullOrEmpty((string)Parameters["AuthToken"]))
                            {
                                if (!OnSeesionExpired())
                                {
                                    return null;
                                }
                            }
                        }
                        // This is the first attempt, and Parameters may already hold a token
                        // refreshed just above.
                        response = RequestData(Parameters);
                        // The retry happens at most once. It needs a failed reply whose ErrorCode
                        // is SessionExpired and a successful sign-in by the handler. The second
                        // reply is final even if it is expired too.
                        if (!CheckIsSuccess(response) && CheckIsSessionExpired(response) && OnSeesionExpired())
                        {
                            response = RequestData(Parameters);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the request function, JSON parsing or the handler is
                    // logged and turned into a null reply, so callers see a plain failure.
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    response = null;
                }
                finally
                {
                    // The flags are derived from the final reply on every path. On the early
                    // return and the exception path the reply is null, which makes both flags
                    // false.
                    IsSuccess = CheckIsSuccess(response);
                    IsSessionExpired = !IsSuccess && CheckIsSessionExpired(response);
                }
                return response;
            }

            /// <summary>
            /// Status must equal Success ignoring case, so "success" passes and a missing Status
            /// fails.
            /// </summary>
            private bool CheckIsSuccess(JToken data)
            {
                if (data != null)
                {
                    return string.Equals(Common.ConversionUtils.ToString(data["Status"]), "Success", StringComparison.InvariantCultureIgnoreCase);
                }
                return false;
            }

            private bool CheckIsSessionExpired(JToken data)
            {
                // The reply is treated as an object. The key test avoids reading an absent
                // ErrorCode, and the value SessionExpired is matched ignoring case.
                if (data != null && ((IDictionary<string, JToken>)data).Keys.Contains("ErrorCode"))
                {
                    return string.Equals(Common.ConversionUtils.ToString(data["ErrorCode"]), "SessionExpired", StringComparison.InvariantCultureIgnoreCase);
                }
                return false;
            }

            /// <summary>
            /// Raises the event and writes the handler's token into Parameters when an AuthToken
            /// key exists. It returns the handler's verdict, which is false when no handler ran or
            /// the handler left IsSuccess unset.
            /// </summary>
            private bool OnSeesionExpired()
            {
                RequestEventArgs args = new RequestEventArgs();
                if (SessionExpired != null)
                {
                    SessionExpired(this, args);
                }
                if (Parameters.ContainsKey("AuthToken"))
                {
                    Parameters["AuthToken"] = args.AuthToken;
                }
                return args.IsSuccess;
            }
        }
        #endregion
    }
}
