/*
 * Turns deserialized broker responses into the application's portfolio, buying-power, position,
 * order, pre-confirmation, order-detail and buy-quantity models, and pulls error messages from
 * failed responses. Each method reads only its response argument. The exception is order parsing,
 * which also uses NordevioService to map symbols and MarketsInfoService to drop orders whose
 * mapped symbol has no company info. Most methods return an empty model or collection when the
 * response's payload is null. Order details instead requires its payload, result and action list
 * to be present.
 */
using System;
using System.Collections.Generic;
using Common;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Loaders.Trading.Nordevio.Responses;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Trading.Nordevio
{
    public class NordevioParser
    {

        /// <summary>
        /// Gives one entry per listed portfolio, in response order. A null list gives an empty
        /// list, but a null response throws when Portfolios is read.
        /// </summary>
        public List<cls_NordevioPortfolioInfo> ParsePortfoliosResponse(NordevioLoaderPortfolioListResponse response)
        {
            List<cls_NordevioPortfolioInfo> portfolioInfos = new List<cls_NordevioPortfolioInfo>();

            if (response.Portfolios != null)
            {
                for (int i = 0; i < response.Portfolios.Length; i++)
                {
                    portfolioInfos.Add(new cls_NordevioPortfolioInfo
                    {
                        PortfolioNumber = response.Portfolios[i].PortfolioNumber,
                        PortfolioName = response.Portfolios[i].PortfolioName,
                        IsDerivativePortfolio = response.Portfolios[i].IsDerivative,
                    });
                }
            }
            return portfolioInfos;
        }

        public cls_NordevioPurchasePowerInfo ParsePurchasePowerResponse(NordevioLoaderBuyingPowerResponse response)
        {
            cls_NordevioPurchasePowerInfo purchasePowerInfo = new cls_NordevioPurchasePowerInfo();
            if (response.data != null)
            {
                // The cast from double throws OverflowException for NaN or a value outside
                // decimal's range. When data is null, both fields keep whatever a new model starts
                // with.
                purchasePowerInfo.PowerValue = (decimal)response.data.purchasepower;
                purchasePowerInfo.PowerCurrency = global::Common.ConversionUtils.ToString(response.data.ppcurrency);
            }
            return purchasePowerInfo;
        }

        public Dictionary<string, cls_NordevioPositionInfo> ParsePositionsResponse(NordevioLoaderPositionListResponse response, string portfolioNumber)
        {
            Dictionary<string, cls_NordevioPositionInfo> positions = new Dictionary<string, cls_NordevioPositionInfo>();

            if (response.data != null && response.data.tradingAccountPositionInfoList != null)
            {
                for (int i = 0; i < response.data.tradingAccountPositionInfoList.Length; i++)
                {
                    // AverageCost is total cost over quantity: a cost of 1500 for 100 shares gives
                    // 15. A zero quantity yields 0 instead of the infinity or NaN that double
                    // division would give.
                    int tempQty = response.data.tradingAccountPositionInfoList[i].quantity;
                    double tempCost = response.data.tradingAccountPositionInfoList[i].cost;
                    cls_NordevioPositionInfo position = new cls_NordevioPositionInfo
                    {
                        Id = global::Common.ConversionUtils.ToString(Guid.NewGuid()),
                        PortfolioNumber = portfolioNumber,
                        ExchangeCode = global::Common.ConversionUtils.ToString(response.data.tradingAccountPositionInfoList[i].exchangecode),
                        Symbol = response.data.tradingAccountPositionInfoList[i].symbol,
                        Quantity = tempQty,
                        FreeQuantity = response.data.tradingAccountPositionInfoList[i].freeQuantity,
                        Cost = tempCost,
                        AverageCost = tempQty != 0 ? tempCost / tempQty : 0
                    };
                    // The dictionary is keyed by symbol. Dictionary.Add throws ArgumentException
                    // if one response lists the same symbol twice, so each symbol must appear only
                    // once per portfolio response.
                    positions.Add(position.Symbol, position);
                }
            }
            return positions;
        }

        public Dictionary<string, cls_NordevioOrderInfo> ParseOrdersResponse(NordevioLoaderOrderListResponse response, string portfolioNumber)
        {
            Dictionary<string, cls_NordevioOrderInfo> orders = new Dictionary<string, cls_NordevioOrderInfo>();

            if (response.data != null && response.data.orders != null)
            {
                for (int i = 0; i < response.data.orders.Length; i++)
                {
                    // The broker symbol is mapped to the chart symbol. Orders whose chart symbol
                    // has no company info are skipped without notice, so the result can hold fewer
                    // orders than the response.
                    NordevioSymbolInfo nordevioSymbol = NordevioService.Instance.GetNordevioSymbol(response.data.orders[i].Symbol);
                    if (MarketsInfoService.Instance.GetCompanyInfo(nordevioSymbol.TickerchartSymbol) != null)
                    {
                        cls_NordevioOrderInfo order = new cls_NordevioOrderInfo
                        {
                            Id = response.data.orders[i].OrderId,
                            Type = response.data.orders[i].Side,
                            PortfolioNumber = portfolioNumber,
                            Symbol = nordevioSymbol.NordevioSymbol,
                            ExchangeCode = response.data.orders[i].ExchangeCode,
                            Date = response.data.orders[i].OrderDate,
                            ExecutionType = response.data.orders[i].ExecutionType,
                            Quantity = response.data.orders[i].Quantity,
                            ExecutedQuantity = response.data.orders[i].ExecutedQuantity,
                            Price = response.data.orders[i].Price,
                            StatusType = response.data.orders[i].Status,
                            LastActionStatusType = response.data.orders[i].LastActionStatus,
                        };
                        // The dictionary is keyed by order id; a repeated id within one response
                        // makes Add throw.
                        orders.Add(order.Id, order);
                    }
                }
            }
            return orders;
        }

        public NordevioOrderPreConfirmInfo ParsePreConfirmAddOrderResponse(NordevioLoaderOrderPreconfirmPlaceUpdateResponse response)
        {
            NordevioOrderPreConfirmInfo orderPreConfirmInfo = new NordevioOrderPreConfirmInfo();
            if (response.data != null)
            {
                orderPreConfirmInfo.Fees = response.data.fees;
                orderPreConfirmInfo.TotalValue = response.data.total;
                orderPreConfirmInfo.VATAmount = response.data.vatamountequ;

                orderPreConfirmInfo.VATidno = response.data.vatidno;

                string warningMessage = response.data.warningMessage;
                // The literal text "false", in any case, stands for no warning and becomes an
                // empty string. Any other value, null included, is passed through unchanged.
                if (string.Equals(warningMessage, "false", StringComparison.OrdinalIgnoreCase))
                {
                    orderPreConfirmInfo.WarningMessage = "";
                }
                else
                {
                    orderPreConfirmInfo.WarningMessage = warningMessage;
                }
            }
            return orderPreConfirmInfo;
        }

        public NordevioOrderDetailsInfo ParseGetOrderDetailsResponse(NordevioLoaderOrderDetailsResponse response)
        {
            NordevioOrderDetailsInfo orderDetailsInfo = new NordevioOrderDetailsInfo();
            // Nothing is null-checked here: a response missing data, result or actions throws
            // NullReferenceException, and an empty actions array gives an empty Actions array.
            OrderDetailsResultResponseModel orderDetailsResults = response.data.result;
            OrderDetailsActionsResponseModel[] orderDetailsActions = response.data.actions;
            orderDetailsInfo.Actions = new cls_NordevioOrderDetailsActionInfo[orderDetailsActions.Length];

            for (int i = 0; i < orderDetailsActions.Length; i++)
            {
                // Both action dates are parsed against the exact yyyyMMdd pattern, and the result
                // for a string in another shape is whatever ConversionUtils returns.
                DateTime acitonDate = ConversionUtils.ParseExactToDateTime(orderDetailsActions[i].Actiondate, "yyyyMMdd");
                NordevioOrderLastActionStatusType actionStatus = orderDetailsActions[i].Actionstatus;
                NordevioOrderDetailsActionTypeType actionType = orderDetailsActions[i].Actiontype;
                int dealQuantity = orderDetailsActions[i].Dealquantity;
                double fees = orderDetailsActions[i].Fees;
                DateTime lastUpdated = ConversionUtils.ParseExactToDateTime(orderDetailsActions[i].Lastupdated, "yyyyMMdd");
                double netDealAmount = orderDetailsActions[i].Netdealamount;
                NordevioOrderType orderSideType = orderDetailsActions[i].Orderside;
                double price = orderDetailsActions[i].Price;
                string rejectionCode = orderDetailsActions[i].Rejectioncode;
                string sequenceNumber = orderDetailsActions[i].Sequencenumber;
                // An empty Validtill leaves the enum's zero value. Otherwise the text is read as
                // an int and cast, and since enum casts do not validate, an unknown number is kept
                // as an unnamed value.
                NordevioOrderExpirationType validTill = new NordevioOrderExpirationType();
                if (!string.IsNullOrEmpty(orderDetailsActions[i].Validtill))
                    validTill = (NordevioOrderExpirationType)ConversionUtils.ToInt(orderDetailsActions[i].Validtill);
                double vatEqu = orderDetailsActions[i].Vatequ;
                orderDetailsInfo.Actions[i] = new cls_NordevioOrderDetailsActionInfo(acitonDate, actionStatus, actionType,
                    dealQuantity, fees, lastUpdated, netDealAmount, orderSideType, price, rejectionCode, sequenceNumber,
                    validTill, vatEqu);
            }

            orderDetailsInfo.AveragePrice = orderDetailsResults.averagePrice;
            orderDetailsInfo.CollectedFees = orderDetailsResults.feesCollected;
            orderDetailsInfo.Date = ConversionUtils.ParseExactToDateTime(orderDetailsResults.orderDate, "yyyyMMdd");
            orderDetailsInfo.DealAmount = ConversionUtils.ToDouble(orderDetailsResults.estimatedAmount);
            orderDetailsInfo.EstimatedFees = ConversionUtils.ToDouble(orderDetailsResults.estimatedFee);
            orderDetailsInfo.ExchangeCode = ConversionUtils.ToString(orderDetailsResults.exchangeCode);
            orderDetailsInfo.ExecutedAmount = orderDetailsResults.executionAmount;
            // These enum casts likewise do not check for defined members, so an unrecognised code
            // from the server is carried through as a bare number.
            orderDetailsInfo.ExecutionType = (NordevioOrderExecutionType)orderDetailsResults.executionType;
            orderDetailsInfo.FillType = (NordevioOrderFillType)orderDetailsResults.fillType;
            orderDetailsInfo.FilledQuantity = orderDetailsResults.filledQuantity;
            string minQty = ConversionUtils.ToString(orderDetailsResults.minQuantity);
            orderDetailsInfo.MinQuantity =
                !string.IsNullOrEmpty(minQty) ?
                    ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(minQty)) :
                    string.Empty;
            orderDetailsInfo.NetAmount = orderDetailsResults.netAmount;
            orderDetailsInfo.NetAmountAccountCurrency = orderDetailsResults.netAmountInAcctCurrency;
            orderDetailsInfo.OrderSide = (NordevioOrderType)orderDetailsResults.side;
            orderDetailsInfo.OrderStatus = (NordevioOrderStatusType)orderDetailsResults.orderstatus;
            orderDetailsInfo.Portfolio = ConversionUtils.ToString(orderDetailsResults.portfolio);
            orderDetailsInfo.Quantity = orderDetailsResults.quantity;
            orderDetailsInfo.RemainedQuantity = orderDetailsResults.remainingQuantity;
            orderDetailsInfo.Symbol = orderDetailsResults.symbol;
            orderDetailsInfo.UserId = orderDetailsResults.userId;
            orderDetailsInfo.ValidTill = (NordevioOrderExpirationType)orderDetailsResults.validTill;
            orderDetailsInfo.VATAmountEqu = orderDetailsResults.vatAmountEqu;
            orderDetailsInfo.ExecVATequ = orderDetailsResults.execVATEqu;
            orderDetailsInfo.VATidno = orderDetailsResults.vatIdNo;
            // Only the Date expiration type carries a real date. For every other type,
            // ValidTillDate is filled with the current local time instead of being left unset, so
            // read it only when ValidTill is Date.
            if (orderDetailsInfo.ValidTill == NordevioOrderExpirationType.Date)
                orderDetailsInfo.ValidTillDate = ConversionUtils.ParseExactToDateTime(orderDetailsResults.validTillDate, "yyyyMMdd");
            else
                orderDetailsInfo.ValidTillDate = DateTime.Now;
            orderDetailsInfo.RequestedPrice = orderDetailsResults.price;
            orderDetailsInfo.StopPrice = orderDetailsResults.stopPrice;
            orderDetailsInfo.DiscloseQuantity = orderDetailsResults.discloseQuantity;
            orderDetailsInfo.BlockedAmount = orderDetailsResults.blockedAmount;
            orderDetailsInfo.CashAccountName = orderDetailsResults.cashAccountName;

            return orderDetailsInfo;
        }

        public cls_NordevioQuantityCanPurchaseInfo ParseGetQuantityCanBuyResponse(NordevioLoaderOrderCalculateResponse response)
        {
            cls_NordevioQuantityCanPurchaseInfo quantityPurchaseInfo = new cls_NordevioQuantityCanPurchaseInfo();
            if (response.data != null)
            {
                quantityPurchaseInfo = new cls_NordevioQuantityCanPurchaseInfo();
                // When data is null, the caller gets a default model whose EstimatedOrderQty is
                // whatever a new instance starts with.
                quantityPurchaseInfo.EstimatedOrderQty = response.data.estimatedOrderQty;
            }
            return quantityPurchaseInfo;
        }

        public string ExtractErrorMessage(NordevioLoaderBaseResponse response)
        {
            // The server's message is returned only for a non-null response whose isSuccess is
            // false. A successful or null response gives null, so a null return means there is no
            // error to show.
            if (response != null && response.isSuccess == false)
            {
                return response.message;
            }

            return null;
        }
    }
}
