/*
 * Converts the array returned by the smart-order list request into LoadSmartOrderParsedData. Each
 * item becomes a clsSmartOrderInfo, is checked against the alerts held by AlertsService and the
 * trader currently selected through BrokersController, and has its status adjusted from its
 * alert's state. Orders that are kept are indexed both by alert id and by id, while ids of pending
 * orders belonging to another trader and of expired orders are gathered in separate lists.
 */
using Common;
using Newtonsoft.Json.Linq;
using System;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Trading;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.SmartOrder
{
    public class SmartOrderParser
    {
        #region Methods

        /// <summary>
        /// Parse Load Smart Orders Response
        /// </summary>
        /// <param name="jsonToken"></param>
        /// <returns></returns>
        public LoadSmartOrderParsedData ParseLoadSmartOrdersResponse(JToken jsonToken)
        {
            LoadSmartOrderParsedData parsedData = new LoadSmartOrderParsedData();

            // The token must be a JArray; the loader requests an array response before calling
            // this.
            JArray smartOrders = jsonToken as JArray;
            for (int i = 0; i < smartOrders.Count; i++)
            {
                JObject item = smartOrders[i] as JObject;

                clsSmartOrderInfo loSmartOrderInfo = new clsSmartOrderInfo();
                loSmartOrderInfo.AlertId = ConversionUtils.ToString(item["alertId"]);

                // Check if alert exists
                clsAlertInfo alert = AlertsService.Instance.Alerts.GetAlertInfoById(loSmartOrderInfo.AlertId);
                // An order whose alert is not known locally is dropped before any other field is
                // read, and it is not queued for deletion either.
                if (alert == null)
                {
                    continue;
                }

                loSmartOrderInfo.ID = ConversionUtils.ToString(item["id"]);
                loSmartOrderInfo.OrderStatus = (TickerChartLive_Properties.SmartOrderStatus)Enum.Parse(typeof(TickerChartLive_Properties.SmartOrderStatus), ConversionUtils.ToString(item["orderStatus"]), true);

                // A missing or empty traderType means DEMO; any other text must name a
                // SmartOrderTraderType value, ignoring case, or Enum.Parse throws.
                string strTraderType = item["traderType"] == null ? null : ConversionUtils.ToString(item["traderType"]);
                loSmartOrderInfo.TraderType = string.IsNullOrEmpty(strTraderType) ? TickerChartLive_Properties.SmartOrderTraderType.DEMO : (TickerChartLive_Properties.SmartOrderTraderType)Enum.Parse(typeof(TickerChartLive_Properties.SmartOrderTraderType), strTraderType, true);

                TickerChartLive_Properties.Trader tradertype = TickerChartLive.Services.Trading.BrokersController.GetCurrentTraderType();
                // Each order trader type pairs with one broker: DEMO with TICKER_SIGNAL, IB with
                // IB, NETVISION with NETVISION and TD with TD. A trader type outside these four
                // never counts as a mismatch.
                if (((loSmartOrderInfo.TraderType == TickerChartLive_Properties.SmartOrderTraderType.DEMO) && (tradertype != Trader.TICKER_SIGNAL))
                        || ((loSmartOrderInfo.TraderType == TickerChartLive_Properties.SmartOrderTraderType.IB) && (tradertype != Trader.IB))
                        || ((loSmartOrderInfo.TraderType == TickerChartLive_Properties.SmartOrderTraderType.NETVISION) && (tradertype != Trader.NETVISION))
                        || ((loSmartOrderInfo.TraderType == TickerChartLive_Properties.SmartOrderTraderType.TD) && (tradertype != Trader.TD))
                        )
                {
                    // On a mismatch, orders that are no longer pending are skipped entirely, while
                    // pending ones are queued for deletion and still parsed and indexed below.
                    if (loSmartOrderInfo.OrderStatus != TickerChartLive_Properties.SmartOrderStatus.PENDING)
                    {
                        continue;
                    }
                    parsedData.LstSmartOrdersToDelete.Add(loSmartOrderInfo.ID);
                    // Only one trader type is kept, so when several mismatched pending orders are
                    // found, the last one's type is what remains.
                    parsedData.DeleteSmartOrderTraderType = loSmartOrderInfo.TraderType;
                }

                loSmartOrderInfo.AccountId = ConversionUtils.ToString(item["accountId"]);
                loSmartOrderInfo.OrderSide = (TickerChartLive_Properties.SmartOrderSide)Enum.Parse(typeof(TickerChartLive_Properties.SmartOrderSide), ConversionUtils.ToString(item["orderSide"]), true);
                loSmartOrderInfo.OrderType = (TickerChartLive_Properties.SmartOrderType)Enum.Parse(typeof(TickerChartLive_Properties.SmartOrderType), ConversionUtils.ToString(item["orderType"]), true);
                loSmartOrderInfo.OrderPrice = ConversionUtils.ToDouble(ConversionUtils.ToString(item["orderPrice"]));
                // The order id is read from the field spelled orderid.
                loSmartOrderInfo.OrderID = ConversionUtils.ToString(item["orderid"]);

                string achievedDateText = ConversionUtils.ToString(item["achievedDate"]);
                // This all-zero text marks an unset date, and the property is then left at its
                // default; any other text goes to ParseExactToDateTime with the pattern the loader
                // also uses when sending AchievedDate.
                if (achievedDateText != "0000-00-00 00:00:00.0")
                {
                    loSmartOrderInfo.AchievedDate = ConversionUtils.ParseExactToDateTime(achievedDateText, "yyyy-MM-dd HH:mm:ss.f");
                }

                string updateDateText = ConversionUtils.ToString(item["updateDate"]);
                if (updateDateText != "0000-00-00 00:00:00.0")
                {
                    loSmartOrderInfo.UpdateDate = ConversionUtils.ParseExactToDateTime(updateDateText, "yyyy-MM-dd HH:mm:ss.f");
                }

                string createDateText = ConversionUtils.ToString(item["createDate"]);
                if (createDateText != "0000-00-00 00:00:00.0")
                {
                    loSmartOrderInfo.CreateDate = ConversionUtils.ParseExactToDateTime(createDateText, "yyyy-MM-dd HH:mm:ss.f");
                }

                loSmartOrderInfo.AchievedPrice = ConversionUtils.ToString(item["achievedPrice"]);
                loSmartOrderInfo.Quantity = ConversionUtils.ToInt(ConversionUtils.ToString(item["quantity"]));

                // Failure details are read only for orders the service already reports as FAILED
                // and only when a reason type is present; the custom message is read only together
                // with it.
                if (loSmartOrderInfo.OrderStatus == TickerChartLive_Properties.SmartOrderStatus.FAILED)
                {
                    string strFailedReasonType = ConversionUtils.ToString(item["failedReasonType"]);
                    if (!string.IsNullOrEmpty(strFailedReasonType))
                    {
                        loSmartOrderInfo.FailedReasonType = (TickerChartLive_Properties.SmartOrderFailedReasonType)Enum.Parse(typeof(TickerChartLive_Properties.SmartOrderFailedReasonType), strFailedReasonType, true);
                        loSmartOrderInfo.FailedReasonCustomMessage = ConversionUtils.ToString(item["failedReasonCustomMessage"]);
                    }
                }


                // A pending order is re-evaluated against its alert: an achieved alert makes it
                // FAILED with reason NONE, otherwise an expired alert makes it EXPIRED.
                // Achievement is checked first, so an alert that is both achieved and expired
                // yields FAILED.
                if (loSmartOrderInfo.OrderStatus == TickerChartLive_Properties.SmartOrderStatus.PENDING)
                {
                    if (alert.IsAchived)
                    {
                        loSmartOrderInfo.OrderStatus = TickerChartLive_Properties.SmartOrderStatus.FAILED;
                        loSmartOrderInfo.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.NONE;
                    }
                    else if (alert.IsExpired)
                    {
                        loSmartOrderInfo.OrderStatus = TickerChartLive_Properties.SmartOrderStatus.EXPIRED;
                    }
                }

                // The expired list receives both orders the service reported as expired and those
                // just marked expired above.
                if (loSmartOrderInfo.OrderStatus == SmartOrderStatus.EXPIRED)
                {
                    parsedData.ListExpiredSmartOrders.Add(loSmartOrderInfo.ID);
                }


                // Orders queued for deletion reach these indexes as well, since only the
                // non-pending mismatch case skips them.
                parsedData.DicSmartOrdersByAlertId.Add(loSmartOrderInfo.AlertId, loSmartOrderInfo);
                parsedData.DicSmartOrdersById.Add(loSmartOrderInfo.ID, loSmartOrderInfo);

            } // end for loop

            return parsedData;
        }

        #endregion
    }
}
