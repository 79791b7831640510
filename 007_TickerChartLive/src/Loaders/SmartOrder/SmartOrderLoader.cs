/*
 * Turns smart-order operations into loader responses for the rest of the app. Each public method
 * builds a DataRequest whose MethodName is the matching SmartOrderHttpRequests method, fills its
 * Parameters with the current authorization token and order values under the keys that method
 * reads, calls Perform, and wraps IsSuccess and IsSessionExpired in a LoaderResponse. Listing also
 * runs the returned token through SmartOrderParser. Any exception is logged and replaced by a
 * response whose flags are all false, so callers never receive the exception itself.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.SmartOrder
{
    public class SmartOrderLoader
    {
        #region Fields

        /// <summary>
        /// Both helpers are created once per loader and reused by every call; neither has fields of
        /// its own, so sharing them across calls carries no state.
        /// </summary>
        private SmartOrderParser messmartOrderParser;
        private SmartOrderHttpRequests mHttpRequests;

        #endregion

        #region Constructors

        public SmartOrderLoader()
        {
            messmartOrderParser = new SmartOrderParser();
            mHttpRequests = new SmartOrderHttpRequests();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add Smart Order
        /// </summary>
        /// <param name="smartOrder"></param>
        /// <returns></returns>
        public LoaderResponse<bool> AddSmartOrder(clsSmartOrderInfo smartOrder)
        {
            // The boolean payload simply repeats IsSuccess; the value returned by Perform is
            // discarded in this method.
            try
            {
                // MethodName is assigned the request method itself as a delegate.
                DataRequest loRequest = new DataRequest()
                {
                    MethodName = mHttpRequests.AddSmartOrderHttpRequest,
                };

                // The token is read from the session service at call time rather than stored in
                // the loader.
                loRequest.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, TickerChartLive.Services.AuthorizationSession.AuthorizationSessionService.Instance.AuthorizationToken);
                // AccountId and AlertId are passed as they are, while the enum fields become
                // lowercase text; the parser reads those fields back with case-insensitive
                // Enum.Parse, so the lowercase form round-trips.
                loRequest.Parameters.Add("AccountId", smartOrder.AccountId);
                loRequest.Parameters.Add("TraderType", ConversionUtils.ToString(smartOrder.TraderType).ToLower());
                loRequest.Parameters.Add("Quantity", ConversionUtils.ToString(smartOrder.Quantity));
                loRequest.Parameters.Add("OrderSide", ConversionUtils.ToString(smartOrder.OrderSide).ToLower());
                loRequest.Parameters.Add("OrderType", ConversionUtils.ToString(smartOrder.OrderType).ToLower());
                loRequest.Parameters.Add("OrderPrice", ConversionUtils.ToString(smartOrder.OrderPrice));
                loRequest.Parameters.Add("OrderStatus", ConversionUtils.ToString(smartOrder.OrderStatus).ToLower());
                loRequest.Parameters.Add("AlertId", smartOrder.AlertId);


                // send request
                loRequest.Perform();

                // cooking response
                LoaderResponse<bool> response = new LoaderResponse<bool>(
                    loRequest.IsSuccess, loRequest.IsSessionExpired,
                    loRequest.IsSuccess
                );


                // return response
                return response;

            }
            catch (Exception ex)
            {
                // Errors while building or sending fall through to the all-false response below,
                // so session expiry is not reported when an exception occurs.
                ServerLogger.Instance.LogError(ex);
            }


            // return response
            return new LoaderResponse<bool>(false, false, false);
        }



        /// <summary>
        /// Update Smart Order
        /// </summary>
        /// <param name="smartOrder"></param>
        /// <returns></returns>
        public LoaderResponse<bool> UpdateSmartOrder(clsSmartOrderInfo smartOrder)
        {
            // Adds the same entries as AddSmartOrder plus ID, OrderID, AchievedDate, AchievedPrice
            // and the two failure fields; every key read by UpdateSmartOrderHttpRequests must be
            // added here or its dictionary lookup throws.
            try
            {
                DataRequest loRequest = new DataRequest()
                {
                    MethodName = mHttpRequests.UpdateSmartOrderHttpRequests,
                };

                loRequest.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, TickerChartLive.Services.AuthorizationSession.AuthorizationSessionService.Instance.AuthorizationToken);
                loRequest.Parameters.Add("AccountId", smartOrder.AccountId);
                loRequest.Parameters.Add("TraderType", ConversionUtils.ToString(smartOrder.TraderType).ToLower());
                loRequest.Parameters.Add("Quantity", ConversionUtils.ToString(smartOrder.Quantity));
                loRequest.Parameters.Add("OrderSide", ConversionUtils.ToString(smartOrder.OrderSide).ToLower());
                loRequest.Parameters.Add("OrderType", ConversionUtils.ToString(smartOrder.OrderType).ToLower());
                loRequest.Parameters.Add("OrderPrice", ConversionUtils.ToString(smartOrder.OrderPrice));
                loRequest.Parameters.Add("OrderStatus", ConversionUtils.ToString(smartOrder.OrderStatus).ToLower());
                loRequest.Parameters.Add("AlertId", smartOrder.AlertId);
                loRequest.Parameters.Add("ID", smartOrder.ID);
                // The date uses the same pattern, tenths of a second included, that the parser
                // passes to ParseExactToDateTime, so a date read from the service goes back in the
                // shape it arrived in. A missing date becomes null, which the request method casts
                // directly instead of converting.
                loRequest.Parameters.Add("AchievedDate", smartOrder.AchievedDate.HasValue ? ConversionUtils.ToString(smartOrder.AchievedDate.Value, "yyyy-MM-dd HH:mm:ss.f") : null);
                loRequest.Parameters.Add("OrderID", smartOrder.OrderID);
                // AchievedPrice is passed raw and converted to text by the request method.
                loRequest.Parameters.Add("AchievedPrice", smartOrder.AchievedPrice);
                // The failure reason is sent whatever the status; for an order that never failed
                // it carries whatever value the field holds, lowercased like the other enums.
                loRequest.Parameters.Add("FailedReasonType", ConversionUtils.ToString(smartOrder.FailedReasonType).ToLower());
                loRequest.Parameters.Add("FailedReasonCustomMessage", smartOrder.FailedReasonCustomMessage);

                // send request
                loRequest.Perform();

                // cooking response
                LoaderResponse<bool> response = new LoaderResponse<bool>(
                    loRequest.IsSuccess, loRequest.IsSessionExpired,
                    loRequest.IsSuccess
                );

                // return response
                return response;

            }
            catch (Exception ex)
            {
                // Same logging and all-false fallback as AddSmartOrder.
                ServerLogger.Instance.LogError(ex);
            }


            // return response
            return new LoaderResponse<bool>(false, false, false);
        }


        /// <summary>
        /// Delete Smart Order
        /// </summary>
        /// <param name="smartOrderId"></param>
        /// <returns></returns>
        public LoaderResponse<bool> DeleteSmartOrder(string smartOrderId)
        {
            // Only the token and the smart order's own id are needed; the request method sends the
            // id as the id field.
            try
            {


                DataRequest loRequest = new DataRequest()
                {
                    MethodName = mHttpRequests.DeleteSmartOrderHttpRequests,
                };

                loRequest.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, TickerChartLive.Services.AuthorizationSession.AuthorizationSessionService.Instance.AuthorizationToken);
                loRequest.Parameters.Add("ID", smartOrderId);


                // send request
                loRequest.Perform();

                // cooking response
                LoaderResponse<bool> response = new LoaderResponse<bool>(
                    loRequest.IsSuccess, loRequest.IsSessionExpired,
                    loRequest.IsSuccess
                );

                // return response
                return response;

            }
            catch (Exception ex)
            {
                // Same logging and all-false fallback as AddSmartOrder.
                ServerLogger.Instance.LogError(ex);
            }


            // return response
            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Load SmartOrders
        /// </summary>
        /// <returns></returns>
        public LoaderResponse<LoadSmartOrderParsedData> LoadSmartOrders()
        {
            try
            {
                // Listing is the only call here whose Perform result is kept; it is handed to the
                // parser once the success check passes.
                DataRequest loRequest = new DataRequest();

                // A successful request should return an array of smart orders
                loRequest.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;

                loRequest.MethodName = mHttpRequests.LoadSmartOrdersHttpRequests;
                loRequest.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, TickerChartLive.Services.AuthorizationSession.AuthorizationSessionService.Instance.AuthorizationToken);

                // send request
                JToken loResponseText = loRequest.Perform();

                // On failure the session-expired flag is passed through so callers can tell an
                // expired session from other errors, and no parsing is attempted.
                if (loRequest.IsSuccess == false)
                {
                    // cooking response
                    LoaderResponse<LoadSmartOrderParsedData> loFailedResponse = new LoaderResponse<LoadSmartOrderParsedData>(
                        false, loRequest.IsSessionExpired,
                        null
                    );

                    // return response
                    return loFailedResponse;
                }

                // parse response
                LoadSmartOrderParsedData loParsedResponse = messmartOrderParser.ParseLoadSmartOrdersResponse(loResponseText);

                // cooking response
                LoaderResponse<LoadSmartOrderParsedData> response = new LoaderResponse<LoadSmartOrderParsedData>(
                    true, false,
                    loParsedResponse
                );

                // return response
                return response;
            }
            catch (Exception ex)
            {
                // Parser exceptions land here too, for example an unrecognised status or order
                // side making Enum.Parse throw, so one bad item makes the whole load return
                // failure with null data.
                ServerLogger.Instance.LogError(ex);
            }

            // return response
            return new LoaderResponse<LoadSmartOrderParsedData>(false, false, null);
        }

        #endregion
    }
}
