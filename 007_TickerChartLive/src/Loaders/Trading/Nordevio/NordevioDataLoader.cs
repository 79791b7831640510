/*
 * Wraps each brokerage call behind one pattern: a public method fills a NordevioHttpDataRequest
 * with named parameters, adds the stored access token when one exists, subscribes
 * Request_SessionExpired, calls Perform, and turns the outcome into a NordevioServiceResponse.
 * Each reply is cast to its own response type. It is then handed to NordevioParser, returned raw,
 * or reduced to an error message, and any exception is logged and folded into an unsuccessful
 * response. Token state lives in the shared application properties rather than in the loader, so a
 * refresh done through RefreshToken is seen by every later call and by other loader instances.
 * LogActiveLogin stands apart: it posts a JSON record to a caller-supplied URL and returns the raw
 * reply.
 */
namespace TickerChartLive.Loaders.Trading.Nordevio
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;
    using TickerChartLive.Loaders.Http;
    using TickerChartLive.Loaders.Trading.Nordevio.Responses;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.Trading.Nordevio;
    using TickerChartLive_Properties;

    using global::Common;
    using global::Common.ServerLogger;

    /// <summary>
    /// Each Nordevio call here returns one of these shapes: null when Perform gave nothing back;
    /// the second constructor flag set when the session expired; the first flag false with an error
    /// payload or null on failure or a caught exception; or the first flag true with a parsed or
    /// raw payload. Every Nordevio call method catches its own exceptions, while LogActiveLogin
    /// does not.
    /// </summary>
    public class NordevioDataLoader
    {
        #region public readonly string ClientId

        /// <summary>
        /// Used together with ClientSecret only in the refresh-token request made from
        /// Request_SessionExpired; the regular calls never carry it.
        /// </summary>
        public readonly string ClientId = "YOUR_CLIENT_ID";
        
        #endregion

        #region X: public readonly string ClientSecret

        /// <summary>
        /// RefreshToken escapes this value into the form body, so characters such as + or &amp; in
        /// it reach the token endpoint intact.
        /// </summary>
        public readonly string ClientSecret = "YOUR_CLIENT_SECRET";
        
        #endregion

        #region public readonly string Scope = "openid";

        public readonly string Scope = "openid";
        
        #endregion

        #region public NordevioTokenInfo NordevioTokenInfo { get; set; }

        /// <summary>
        /// Reads and writes go straight to ApplicationStateService.Instance, so the loader caches
        /// nothing. A token replaced here is the one every later request picks up, and a null value
        /// makes requests go out without a Token parameter.
        /// </summary>
        public NordevioTokenInfo NordevioTokenInfo
        {
            get
            {
                return ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.TokenInfo;
            }

            set
            {
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.TokenInfo = value;
            }
        }    
        
        #endregion

        /// <summary>
        /// Turns the typed replies into payloads and extracts their error messages; one instance
        /// serves every call on this loader.
        /// </summary>
        private NordevioParser Parser;

        /// <summary>
        /// Supplies the method name that each request is built with.
        /// </summary>
        private NordevioHttpRequests NordevioHttpRequests;

        /// <summary>
        /// Only builds the parser and the request-name holder; no network work or token check
        /// happens until a call method runs.
        /// </summary>
        public NordevioDataLoader()
        {
            this.Parser = new NordevioParser();
            this.NordevioHttpRequests = new NordevioHttpRequests();
        }

        #region X: public NordevioServiceResponse CreatePortfolioQueueID(string portfolioNumber)

        /// <summary>
        /// Unlike the other calls, this one does not use the parser. On failure it logs the reply's
        /// message and returns its QueueID as the payload, and on success it returns the whole
        /// NordevioPortfolioQueueResponse object.
        /// </summary>
        public NordevioServiceResponse CreatePortfolioQueueID(string portfolioNumber)
        {
            try
            {
                // A fresh request per call, so parameters and the handler subscription never carry
                // over from one call to the next.
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.CreatePortfolioQueueIDHttpRequest;
                request.Parameters.Add("PortfolioNumber", portfolioNumber);
                // Subscribed before Perform so an expired session during this request reaches the
                // handler, which stores new tokens in the shared properties and hands the access
                // token back through the event arguments.
                request.SessionExpired += Request_SessionExpired;
                // The token is added last and only when token info is stored; with none stored the
                // request goes out without it.
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token); 
                }

                object response = request.Perform();
                // Tested before the null check, so an expired session is reported as (false, true,
                // null) whatever Perform returned.
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                // A null response returns null rather than a NordevioServiceResponse, so every
                // caller of this class has to test for null as well as for IsSuccess.
                if (response == null)
                {
                    return null;
                }

                // The cast is made before IsSuccess is read, so an error reply must also arrive as
                // this type; an object of another type throws InvalidCastException, which the
                // catch turns into (false, false, null).
                NordevioPortfolioQueueResponse errorResponse = (NordevioPortfolioQueueResponse)response;
                if (!request.IsSuccess)
                {
                    ServerLogger.Instance.LogErrorMessage(errorResponse.message);

                    return new NordevioServiceResponse(false, false, errorResponse.QueueID);
                }

                return new NordevioServiceResponse(true, false, errorResponse);

            }
            catch (Exception exc)
            {
                // Any exception, including a failed cast, is logged, and execution falls through
                // to the generic failure result.
                ServerLogger.Instance.LogError(exc);
            }

            // Reached only after a caught exception, because every path inside the try returns.
            return new NordevioServiceResponse(false, false, null);
        }
        
        #endregion

        #region X: public NordevioServiceResponse GetPortfolios()

        /// <summary>
        /// Takes no portfolio argument, so the only parameter sent is the token, if any. Success
        /// carries the result of ParsePortfoliosResponse, and failure carries the message from
        /// ExtractErrorMessage.
        /// </summary>
        public NordevioServiceResponse GetPortfolios()
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.GetPortfoliosHttpRequest;
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderPortfolioListResponse portfolioListResponse = (NordevioLoaderPortfolioListResponse)response;
                if (!request.IsSuccess)
                {
                    // The failure payload is whatever ExtractErrorMessage returns for this reply,
                    // not the reply object itself.
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(portfolioListResponse));
                }

                return new NordevioServiceResponse(true, false, Parser.ParsePortfoliosResponse(portfolioListResponse));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse GetPurchasePower(string portfolioNumber, string exchangeCode, string symbol)

        /// <summary>
        /// The portfolio, exchange and symbol are sent as the given strings, without the integer
        /// conversion that the order methods apply.
        /// </summary>
        public NordevioServiceResponse GetPurchasePower(string portfolioNumber, string exchangeCode, string symbol)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.GetPurchasePowerHttpRequest;
                request.Parameters.Add("PortfolioNumber", portfolioNumber);
                request.Parameters.Add("ExchangeCode", exchangeCode);
                request.Parameters.Add("symbol", symbol);
                request.Parameters.Add("Symbol", symbol);
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderBuyingPowerResponse buyingPowerResponse = (NordevioLoaderBuyingPowerResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(buyingPowerResponse));
                }

                return new NordevioServiceResponse(true, false, Parser.ParsePurchasePowerResponse(buyingPowerResponse));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse GetPositions(cls_NordevioPortfolioInfo portfolioInfo)

        /// <summary>
        /// Reads PortfolioNumber and ExchangeCodes from portfolioInfo, which must not be null: a
        /// null argument throws inside the try and comes back as (false, false, null).
        /// </summary>
        public NordevioServiceResponse GetPositions(cls_NordevioPortfolioInfo portfolioInfo)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.GetPositionsHttpRequest;
                request.Parameters.Add("PortfolioNumber", portfolioInfo.PortfolioNumber);
                request.Parameters.Add("exchangeCodes", portfolioInfo.ExchangeCodes);
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderPositionListResponse buyingPowerResponse = (NordevioLoaderPositionListResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(buyingPowerResponse));
                }

                // The parser receives the requested portfolio number along with the reply, so the
                // number used for the request is also the one handed to parsing.
                return new NordevioServiceResponse(true, false, Parser.ParsePositionsResponse(buyingPowerResponse, portfolioInfo.PortfolioNumber));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse GetOrders(cls_NordevioPortfolioInfo portfolioInfo, string orderStatusGroup)

        /// <summary>
        /// orderStatusGroup is passed through unchanged; this method does not check its value. As
        /// in GetPositions, portfolioInfo must not be null.
        /// </summary>
        public NordevioServiceResponse GetOrders(cls_NordevioPortfolioInfo portfolioInfo, string orderStatusGroup)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.GetOrdersHttpRequest;
                request.Parameters.Add("PortfolioNumber", portfolioInfo.PortfolioNumber);
                request.Parameters.Add("exchangeCodes", portfolioInfo.ExchangeCodes);
                request.Parameters.Add("orderStatusGroup", orderStatusGroup);
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderListResponse ordersResponse = (NordevioLoaderOrderListResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(ordersResponse));
                }

                // As with positions, the requested portfolio number goes to the parser together
                // with the reply.
                return new NordevioServiceResponse(true, false, Parser.ParseOrdersResponse(ordersResponse, portfolioInfo.PortfolioNumber));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse PreConfirmAddOrder(cls_NordevioOrderInfo order)

        /// <summary>
        /// Sends the full order for a check before placement, and the success payload comes from
        /// ParsePreConfirmAddOrderResponse. ConfirmAddOrder builds the same parameters, so changing
        /// one set without the other makes the check and the placement describe different orders.
        /// </summary>
        public NordevioServiceResponse PreConfirmAddOrder(cls_NordevioOrderInfo order)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.PreConfirmAddOrderHttpRequest;
                // Portfolio and exchange identifiers go through ConversionUtils.ToInt and are sent
                // as integers, unlike GetPurchasePower, which sends them as strings.
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.Parameters.Add("Symbol", order.Symbol);
                // Enum fields are sent as their numeric values, so changing the number of a member
                // in any of these enums changes what the server receives.
                request.Parameters.Add("Type", (int)order.Type);
                request.Parameters.Add("ExecutionType", (int)order.ExecutionType);
                request.Parameters.Add("DiscloseQuantity", order.DiscloseQuantity);
                request.Parameters.Add("Quantity", order.Quantity);
                request.Parameters.Add("Price", order.Price);
                request.Parameters.Add("ExpirationType", (int)order.ExpirationType);
                // The till-date is sent only for TillDate expiry, formatted as a four-digit year,
                // two-digit month and two-digit day joined by hyphens; for any other expiry type
                // ExpirationTillDate is left out.
                if (order.ExpirationType == NordevioOrderExpirationType.TillDate)
                {
                    request.Parameters.Add("ExpirationTillDate", ConversionUtils.ToString(order.ExpirationTillDate, "yyyy-MM-dd"));
                }
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderPreconfirmPlaceUpdateResponse preconfirmResponse = (NordevioLoaderOrderPreconfirmPlaceUpdateResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(preconfirmResponse));
                }

                return new NordevioServiceResponse(true, false, Parser.ParsePreConfirmAddOrderResponse(preconfirmResponse));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse PreConfirmUpdateOrder(cls_NordevioOrderInfo order)

        /// <summary>
        /// Takes the same parameters as PreConfirmAddOrder plus the order Id, converted to int,
        /// which names the existing order. The reply is read with the same response type and parser
        /// method as the add check.
        /// </summary>
        public NordevioServiceResponse PreConfirmUpdateOrder(cls_NordevioOrderInfo order)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.PreConfirmUpdateOrderHttpRequest;
                request.Parameters.Add("Id", ConversionUtils.ToInt(order.Id));
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.Parameters.Add("Symbol", order.Symbol);
                request.Parameters.Add("Type", (int)order.Type);
                request.Parameters.Add("ExecutionType", (int)order.ExecutionType);
                request.Parameters.Add("DiscloseQuantity", order.DiscloseQuantity);
                request.Parameters.Add("Quantity", order.Quantity);
                request.Parameters.Add("Price", order.Price);
                request.Parameters.Add("ExpirationType", (int)order.ExpirationType);
                if (order.ExpirationType == NordevioOrderExpirationType.TillDate)
                {
                    request.Parameters.Add("ExpirationTillDate", ConversionUtils.ToString(order.ExpirationTillDate, "yyyy-MM-dd"));
                }
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderPreconfirmPlaceUpdateResponse preconfirmResponse = (NordevioLoaderOrderPreconfirmPlaceUpdateResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(preconfirmResponse));
                }

                return new NordevioServiceResponse(true, false, Parser.ParsePreConfirmAddOrderResponse(preconfirmResponse));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion
        
        #region X: public NordevioServiceResponse ConfirmAddOrder(cls_NordevioOrderInfo order)

        /// <summary>
        /// Places the order. On success the raw response object is returned without parsing, so
        /// callers must cast it to NordevioLoaderOrderPlaceResponse.
        /// </summary>
        public NordevioServiceResponse ConfirmAddOrder(cls_NordevioOrderInfo order)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.ConfirmAddOrderHttpRequest;
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.Parameters.Add("Symbol", order.Symbol);
                request.Parameters.Add("Type", (int)order.Type);
                request.Parameters.Add("ExecutionType", (int)order.ExecutionType);
                request.Parameters.Add("DiscloseQuantity", order.DiscloseQuantity);
                request.Parameters.Add("Quantity", order.Quantity);
                request.Parameters.Add("Price", order.Price);
                request.Parameters.Add("ExpirationType", (int)order.ExpirationType);
                if (order.ExpirationType == NordevioOrderExpirationType.TillDate)
                {
                    request.Parameters.Add("ExpirationTillDate", ConversionUtils.ToString(order.ExpirationTillDate, "yyyy-MM-dd"));
                }
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                // The typed value is used only on the failure path; a successful result carries
                // the uncast response.
                NordevioLoaderOrderPlaceResponse placeResponse = (NordevioLoaderOrderPlaceResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(placeResponse));
                }

                return new NordevioServiceResponse(true, false, response);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse ConfirmUpdateOrder(cls_NordevioOrderInfo order)

        /// <summary>
        /// Sends the changed order identified by Id. As with placing an order, a successful reply
        /// is returned unparsed, here as NordevioLoaderOrderUpdateResponse.
        /// </summary>
        public NordevioServiceResponse ConfirmUpdateOrder(cls_NordevioOrderInfo order)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.ConfirmUpdateOrderHttpRequest;
                // Id selects the order being changed; the remaining parameters carry its new
                // values and use the same conversions and till-date rule as ConfirmAddOrder.
                request.Parameters.Add("Id", ConversionUtils.ToInt(order.Id));
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.Parameters.Add("Symbol", order.Symbol);
                request.Parameters.Add("Type", (int)order.Type);
                request.Parameters.Add("ExecutionType", (int)order.ExecutionType);
                request.Parameters.Add("DiscloseQuantity", order.DiscloseQuantity);
                request.Parameters.Add("Quantity", order.Quantity);
                request.Parameters.Add("Price", order.Price);
                request.Parameters.Add("ExpirationType", (int)order.ExpirationType);
                if (order.ExpirationType == NordevioOrderExpirationType.TillDate)
                {
                    request.Parameters.Add("ExpirationTillDate", ConversionUtils.ToString(order.ExpirationTillDate, "yyyy-MM-dd"));
                }
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderUpdateResponse placeResponse = (NordevioLoaderOrderUpdateResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(placeResponse));
                }

                return new NordevioServiceResponse(true, false, response);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse DeleteOrder(cls_NordevioOrderInfo order)

        /// <summary>
        /// Sends only the order's Id, portfolio and exchange. On success the payload is null, so
        /// callers rely on the first flag alone, while an error reply still goes through
        /// ExtractErrorMessage.
        /// </summary>
        public NordevioServiceResponse DeleteOrder(cls_NordevioOrderInfo order)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.DeleteOrderHttpRequest;
                request.Parameters.Add("Id", ConversionUtils.ToInt(order.Id));
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                // The cancel reply is read only to extract an error message; nothing from it
                // reaches a successful result.
                NordevioLoaderOrderCancelResponse cancelResponse = (NordevioLoaderOrderCancelResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(cancelResponse));
                }

                return new NordevioServiceResponse(true, false, null);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse RevertOrder(cls_NordevioOrderInfo order, string deletedOrModified)

        /// <summary>
        /// Sends the same three identifiers as DeleteOrder under the revert request name, and a
        /// successful result likewise carries a null payload.
        /// </summary>
        public NordevioServiceResponse RevertOrder(cls_NordevioOrderInfo order, string deletedOrModified)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.RevertOrderHttpRequest;
                request.Parameters.Add("Id", ConversionUtils.ToInt(order.Id));
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderRevertResponse revertResponse = (NordevioLoaderOrderRevertResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(revertResponse));
                }

                return new NordevioServiceResponse(true, false, null);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse GetOrderDetails(cls_NordevioOrderInfo order)

        /// <summary>
        /// Identifies the order by Id, portfolio and exchange only. The other order fields are not
        /// sent, so an order object holding just those three values is enough.
        /// </summary>
        public NordevioServiceResponse GetOrderDetails(cls_NordevioOrderInfo order)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.GetOrderDetailsHttpRequest;
                request.Parameters.Add("Id", ConversionUtils.ToInt(order.Id));
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(order.PortfolioNumber));
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(order.ExchangeCode));
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderDetailsResponse getOrderDetailsResponse = (NordevioLoaderOrderDetailsResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(getOrderDetailsResponse));
                }

                return new NordevioServiceResponse(true, false, Parser.ParseGetOrderDetailsResponse(getOrderDetailsResponse));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        #region X: public NordevioServiceResponse GetQuantityCanBuy(cls_NordevioOrderInfo orderInfo, decimal buyingPower)

        /// <summary>
        /// buyingPower is sent as the decimal the caller gives and is not looked up here, so the
        /// computed quantity rests on whatever figure was passed. Quantity itself is not sent.
        /// </summary>
        public NordevioServiceResponse GetQuantityCanBuy(cls_NordevioOrderInfo orderInfo, decimal buyingPower)
        {
            try
            {
                NordevioHttpDataRequest request = new NordevioHttpDataRequest();
                request.MethodName = NordevioHttpRequests.GetQuantityCanBuyHttpRequest;
                request.Parameters.Add("Symbol", orderInfo.Symbol);
                request.Parameters.Add("Type", (int)orderInfo.Type);
                request.Parameters.Add("Price", orderInfo.Price);
                request.Parameters.Add("ExecutionType", (int)orderInfo.ExecutionType);
                request.Parameters.Add("PortfolioNumber", ConversionUtils.ToInt(orderInfo.PortfolioNumber));
                request.Parameters.Add("BuyingPower", buyingPower);
                request.Parameters.Add("ExchangeCode", ConversionUtils.ToInt(orderInfo.ExchangeCode));
                request.SessionExpired += Request_SessionExpired;
                if (NordevioTokenInfo != null)
                {
                    request.Parameters.Add("Token", NordevioTokenInfo.Token);
                }

                object response = request.Perform();
                if (request.IsSessionExpired)
                {
                    return new NordevioServiceResponse(false, true, null);
                }

                if (response == null)
                {
                    return null;
                }

                NordevioLoaderOrderCalculateResponse getQuanitityCanBuyResponse = (NordevioLoaderOrderCalculateResponse)response;
                if (!request.IsSuccess)
                {
                    return new NordevioServiceResponse(false, false, Parser.ExtractErrorMessage(getQuanitityCanBuyResponse));
                }

                return new NordevioServiceResponse(true, false, Parser.ParseGetQuantityCanBuyResponse(getQuanitityCanBuyResponse));
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return new NordevioServiceResponse(false, false, null);
        }

        #endregion

        /// <summary>
        /// Unlike the Nordevio calls, this method has no try/catch, no token and no session-expiry
        /// handling. It posts to logUrl and returns the raw string from Send, so any exception
        /// reaches the caller.
        /// </summary>
        public string LogActiveLogin(string logUrl, int numOfPortfolios)
        {
            // The user name comes from the stored login settings, not from a parameter.
            string userName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = logUrl;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;

            var postData = new Dictionary<string, object>();
            postData.Add("Username", userName);
            postData.Add("NumOfPortfolios", numOfPortfolios);
            // Status is always sent as an empty string.
            postData.Add("Status", "");
            postData.Add("Language", GlobalFlags.ApplicationLanguageString);
            request.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            return request.Send();
        }

        /// <summary>
        /// Runs when a request reports an expired session and reads NordevioTokenInfo.RefreshToken,
        /// so it relies on token info being stored at that point. The refresh counts as successful
        /// only when the reply holds both access_token and refresh_token; otherwise e.IsSuccess is
        /// false and the stored tokens stay as they were.
        /// </summary>
        private void Request_SessionExpired(object sender, NordevioSessionExpiredEventArgs e)
        {
            Dictionary<string, string> dict = RefreshToken(NordevioService.NordevioTokenUrl, ClientId, ClientSecret, NordevioTokenInfo.RefreshToken);
            if (dict == null || !dict.ContainsKey("access_token") || !dict.ContainsKey("refresh_token"))
            {
                e.IsSuccess = false;
                return;
            }

            // Both tokens are replaced together, so the next refresh uses the refresh token from
            // this reply rather than the old one.
            NordevioTokenInfo = new NordevioTokenInfo(dict["access_token"], dict["refresh_token"]);
            e.IsSuccess = true;
            // The new access token is handed back through the event arguments to the request that
            // raised the event.
            e.Token = NordevioTokenInfo.Token;
        }

        /// <summary>
        /// Takes the token URL and credentials as arguments instead of reading the fields;
        /// Request_SessionExpired passes NordevioService.NordevioTokenUrl and this class's client
        /// fields. It returns null on an empty reply or on any exception and does not throw.
        /// </summary>
        public Dictionary<string, string> RefreshToken(string tokenUrl, string clientId, string clientSecret, string refreshToken)
        {
            // Escaping keeps reserved characters from breaking the form. A refresh token
            // containing a+b&c is written as a%2Bb%26c, whereas unescaped the & would start a new
            // field and the + would be read as a space.
            try
            {
                // The client id, client secret and refresh token are escaped before being placed
                // into the body. The body is a single url-form string, not JSON.
                string postData = string.Format("grant_type=refresh_token&client_id={0}&client_secret={1}&refresh_token={2}", Uri.EscapeDataString(clientId), Uri.EscapeDataString(clientSecret), Uri.EscapeDataString(refreshToken));

                var request = new HttpDataRequest();
                request.BaseURL = tokenUrl;
                request.RequestMethod = RequestMethod.POST;
                request.IgnoreExtraFields = true;
                request.PostData = postData;

                // Unlike LogActiveLogin, this request sets no content type; the body is sent as
                // built above.
                var response = request.Send();
                // A null or empty reply returns null, which Request_SessionExpired treats as a
                // failed refresh.
                if (string.IsNullOrEmpty(response))
                {
                    return null;
                }

                // The reply is read as a flat object of string values. A reply with nested objects
                // cannot be read into this dictionary, so it throws, is logged below, and null is
                // returned.
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }

            return null;
        } 
    }
}
