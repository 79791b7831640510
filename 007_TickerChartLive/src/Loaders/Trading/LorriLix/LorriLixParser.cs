/*
 * Converts response objects from the trading API into the client's typed info objects for login,
 * OTP verification, customer data, portfolios, positions, purchase power, orders, executions,
 * cancel results, commissions, transfer accounts and session refresh. Each public parse method
 * builds its result field by field. Numeric and boolean fields go through ConversionUtils, and
 * coded fields go through private mappers for side, price type, time in force, order status and
 * transfer direction. Most public methods wrap their work in a try block that logs any exception
 * through ServerLogger and returns null, so callers must read null as a failed parse, not as an
 * empty result. Order parsing also consults MarketsInfoService to resolve symbols, while
 * OrderStatusToServerFormat and AccountInfoToDictionary turn parsed values back into codes or
 * key/value form.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Trading.LorriLix.Responses;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive_Properties;
using System.Collections.Generic;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Loaders.Trading.LorriLix
{
    /// <summary>
    /// Has no instance fields, so every method's result depends only on its arguments and on the
    /// shared services it calls.
    /// </summary>
    public class LorriLixParser
    {
        /// <summary>
        /// Bit values for the direction in which an account may take part in a transfer.
        /// GetAccountTransferedType produces them, and ParseTransferAccountsListResponse tests them
        /// with HasFlag to choose the list or lists an account joins.
        /// </summary>
        private enum LorriLixAccountTransferedType
        {
            From = 2,
            To = 4,
            /// <summary>
            /// Combines both bits, 2 | 4 = 6, so HasFlag succeeds for From and for To and the
            /// account is added to both lists.
            /// </summary>
            Both = From | To,
            /// <summary>
            /// Uses bit 8, which From (2) and To (4) do not contain, so both HasFlag checks fail (8
            /// &amp; 2 = 0, 8 &amp; 4 = 0) and the account is added to neither list.
            /// </summary>
            None = 8
        }

        /// <summary>
        /// Prase the initial 'Login' response
        /// </summary>
        public LorriLixLoginInfo ParseLoginInfo(LorriLixLoginResponse response)
        {
            try
            {
                LorriLixLoginInfo logiInfo = new LorriLixLoginInfo();
                // The OTP flag decides below whether the session data can be read from this
                // response at all.
                logiInfo.IsOTPRequired = ConversionUtils.ToBoolean(response.RequireOTP);
                logiInfo.MobileNumberLastFourDigits = response.Mobile;

                // When an OTP step is pending, SessionID and RefreshRate stay unset and Config is
                // never read, so a response without Config is accepted in that case.
                // ParseVerifyOTPInfo fills the same two fields from the VerifyOTP response.
                if (!logiInfo.IsOTPRequired)
                {
                    logiInfo.SessionID = response.SessionID;
                    logiInfo.RefreshRate = ConversionUtils.ToInt(response.Config.RefreshRate);
                }

                return logiInfo;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after a logged exception, for example a null response or a missing
            // Config when no OTP is required; the caller gets null rather than a half-filled
            // object.
            return null;
        }

        /// <summary>
        /// Prase the 'VerifyOTP' response
        /// </summary>
        public QuataLinVerfiyOTPInfo ParseVerifyOTPInfo(LorriLixVaildateOTPResponse response)
        {
            try
            {
                QuataLinVerfiyOTPInfo verifyOTPInfo = new QuataLinVerfiyOTPInfo();
                verifyOTPInfo.SessionID = response.SessionID;
                // Config is dereferenced unconditionally here, unlike in ParseLoginInfo, so a
                // response without it ends in the catch block and the method returns null.
                verifyOTPInfo.RefreshRate = ConversionUtils.ToInt(response.Config.RefreshRate);

                return verifyOTPInfo;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Prase the user info ('CustomerData') response
        /// </summary>
        public LorriLixUserInfo ParseUserInfo(LorriLixCustomerDataResponse response)
        {
            try
            {
                LorriLixUserInfo userInfo = new LorriLixUserInfo();
                // Every field comes from the nested User object, and the two names from its Name
                // child; if either level is missing the access throws and the method returns null.
                userInfo.UserID = response.User.UserId;
                userInfo.CustomerNumber = response.User.CustomerNo;
                userInfo.CustomerID = response.User.CustomerId;
                userInfo.CustomerIdType = response.User.CustomerIdType;
                userInfo.ArabicName = response.User.Name.ArabicName;
                userInfo.EnglishName = response.User.Name.EnglishName;
                userInfo.Email = response.User.Email;
                userInfo.Mobile = response.User.Mobile;

                return userInfo;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Prase the user portfolios list ('Portfolios') response
        /// </summary>
        public List<LorriLixPortfolioInfo> ParsePortfolios(LorriLixPortfolioInfoResponse[] portfoliosResponse)
        {
            try
            {
                List<LorriLixPortfolioInfo> portfoliosInfoList = new List<LorriLixPortfolioInfo>();

                // A null array throws in foreach and the method returns null, while an empty array
                // yields an empty list.
                foreach (var response in portfoliosResponse)
                {
                    LorriLixPortfolioInfo ptfInfo = new LorriLixPortfolioInfo();
                    ptfInfo.Id = response.Id;
                    ptfInfo.Type = response.Type;
                    ptfInfo.PortfolioNumber = response.PortfolioNumber;
                    // The server's Nickname becomes PortfolioName and Currency becomes
                    // AccountCurrency; the other three fields keep their names.
                    ptfInfo.PortfolioName = response.Nickname;
                    ptfInfo.AccountCurrency = response.Currency;

                    portfoliosInfoList.Add(ptfInfo);
                }

                return portfoliosInfoList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Prase the portfolio's positions ('CustomerPositions') response
        /// </summary>
        public List<LorriLixPositionInfo> ParsePositions(string protfolioNumber, LorriLixPositionInfoResponse[] positionsResponse)
        {
            try
            {
                List<LorriLixPositionInfo> positionsInfoList = new List<LorriLixPositionInfo>();

                foreach (var response in positionsResponse)
                {
                    LorriLixPositionInfo position = new LorriLixPositionInfo();
                    // Each position is stamped with the portfolio number the caller passes in, so
                    // every item in the list carries the same number.
                    position.PortfolioNumber = protfolioNumber;
                    // The raw symbol is extended with LorriLixConstants.MarketSuffix, the same
                    // formatting ParseOrderResponse uses before its market lookup, so positions
                    // and orders share one symbol form.
                    position.Symbol = string.Format("{0}{1}", response.Symbol, LorriLixConstants.MarketSuffix);
                    // Quantities are converted as integers and the total cost as a double;
                    // BlockedQuantity is kept separate from Quantity rather than subtracted from
                    // it.
                    position.Quantity = ConversionUtils.ToInt(response.TotalQuantity);
                    position.CostValue = ConversionUtils.ToDouble(response.TotalCost);
                    position.BlockedQuantity = ConversionUtils.ToInt(response.BlockedQuantity);

                    positionsInfoList.Add(position);
                }

                return positionsInfoList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Prase the portfolio's purchase power ('PurchasePower') response
        /// </summary>
        public LorriLixPurchasePowerInfo ParsePurchasePower(string protfolioNumber, LorriLixPurchasePowerResponse response)
        {
            try
            {
                LorriLixPurchasePowerInfo purchasePowerInfo = new LorriLixPurchasePowerInfo();
                // The result is tagged with the caller's portfolio number; only the monetary
                // fields are taken from the response.
                purchasePowerInfo.PortfolioNumber = protfolioNumber;
                purchasePowerInfo.CashBalance = ConversionUtils.ToDouble(response.CashBalance);
                purchasePowerInfo.TransferBalance = ConversionUtils.ToDouble(response.TransferBalance);
                purchasePowerInfo.PurchasingPower = ConversionUtils.ToDouble(response.PurchasingPower);
                purchasePowerInfo.MarketValue = ConversionUtils.ToDouble(response.MarketValue);
                purchasePowerInfo.NetAsset = ConversionUtils.ToDouble(response.NetAsset);
                purchasePowerInfo.TotalCost = ConversionUtils.ToDouble(response.TotalCost);
                purchasePowerInfo.AgreedCoverage = ConversionUtils.ToDouble(response.AgreedCoverage);
                // CurrentCoverage is first cleared to null so that an absent or empty value stays
                // distinguishable from a real zero; only a non-empty string is converted.
                purchasePowerInfo.CurrentCoverage = null;

                if (!string.IsNullOrEmpty(response.CurrentCoverage))
                {
                    purchasePowerInfo.CurrentCoverage = ConversionUtils.ToDouble(response.CurrentCoverage);
                }
                // GradedEquities, like the fields above it, is converted without an emptiness
                // check.
                purchasePowerInfo.GradedEquities = ConversionUtils.ToDouble(response.GradedEquities);

                return purchasePowerInfo;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Prase the user's portfolios orders ('Orders') response
        /// </summary>
        public List<LorriLixOrderInfo> ParseOrders(LorriLixOrderInfoResponse[] ordersResponse)
        {
            try
            {
                List<LorriLixOrderInfo> orderInfosList = new List<LorriLixOrderInfo>();

                foreach (var response in ordersResponse)
                {
                    // ParseOrderResponse returns null for a symbol that MarketsInfoService does
                    // not know, and such orders are skipped, so the list can be shorter than the
                    // input. It has no try block of its own, so an exception on any single order
                    // reaches this catch and the whole list is lost.
                    LorriLixOrderInfo ordInfo = ParseOrderResponse(response);
                    if (ordInfo != null)
                    {
                        orderInfosList.Add(ordInfo);
                    }
                }
                return orderInfosList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds one order from its response, or returns null when the suffixed symbol has no
        /// company entry. Exceptions are left to the calling method's catch block.
        /// </summary>
        private LorriLixOrderInfo ParseOrderResponse(LorriLixOrderInfoResponse response)
        {
            string symbol = string.Format("{0}{1}", response.Symbol, LorriLixConstants.MarketSuffix);

            //Make sure that company info returned is valid
            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (company == null)
            {
                return null;
            }

            LorriLixOrderInfo ordInfo = new LorriLixOrderInfo();
            ordInfo.Account = response.Account;
            ordInfo.PortfolioNumber = response.PortfolioNumber;
            ordInfo.OrderId = response.OrderId;
            ordInfo.OrderClordId = response.ClordId;
            // The stored symbol is the company's own Symbol as returned by the lookup, not the
            // string formatted above.
            ordInfo.Symbol = company.Symbol;
            ordInfo.Side = ParseOrderSide(response.Side);
            ordInfo.Quantity = ConversionUtils.ToInt(response.Orderqty);
            // Optional quantities and amounts are converted only when the string is present;
            // otherwise the property keeps the value the new object started with.
            if (!string.IsNullOrEmpty(response.Cumqty))
            {
                ordInfo.FillQuantity = ConversionUtils.ToInt(response.Cumqty);
            }
            if (!string.IsNullOrEmpty(response.Leavesqty))
            {
                ordInfo.RemainingQuantity = ConversionUtils.ToInt(response.Leavesqty);
            }
            // The transaction time goes through the general date parser, while the expiry must
            // match the fixed eight-digit yyyyMMdd layout.
            ordInfo.OrderDate = ConversionUtils.ParseDateTime(response.Transacttime);
            ordInfo.ExpiredDate = ConversionUtils.ParseExactToDateTime(response.Expiretime, "yyyyMMdd");
            // Status codes the mapper does not list come back as New.
            ordInfo.Status = ParseOrderStatus(response.OrderStatus);
            ordInfo.PriceType = ParseOrderPriceType(response.Ordertype);
            ordInfo.ExecutionInst = response.Execinst;
            // Price is read only for limit orders; for a market order the response's price is
            // never copied, even when the server sends one.
            if (ordInfo.PriceType == LorriLixOrderPriceType.LIMIT)
            {
                ordInfo.Price = ConversionUtils.ToDouble(response.Price);
            }
            
            if (!string.IsNullOrEmpty(response.Minqty))
            {
                ordInfo.MinimumQuantity = ConversionUtils.ToInt(response.Minqty);
            }
            if (!string.IsNullOrEmpty(response.Maxfloor))
            {
                ordInfo.MaxFloor = ConversionUtils.ToInt(response.Maxfloor);
            }
            // Time-in-force codes the mapper does not list come back as DAY.
            ordInfo.TimeParameterType = ParseOrderTimeParameterType(response.Timeinforce);
            ordInfo.RejectedReason = response.OrderRejReason;
            // Commission and both order amounts are optional and converted only when non-empty.
            if (!string.IsNullOrEmpty(response.cusT_COMM))
            {
                ordInfo.Commission = ConversionUtils.ToDouble(response.cusT_COMM);
            }
            if (!string.IsNullOrEmpty(response.OrderAmount))
            {
                ordInfo.TotalValue = ConversionUtils.ToDouble(response.OrderAmount);
            }
            if (!string.IsNullOrEmpty(response.OrderNetAmount))
            {
                ordInfo.NetOrderValue = ConversionUtils.ToDouble(response.OrderNetAmount);
            }
            // The modify and cancel permissions are converted without an emptiness check, unlike
            // the quantities above.
            ordInfo.IsChangeAllowed = ConversionUtils.ToBoolean(response.CanModify);
            ordInfo.IsCancelAllowed = ConversionUtils.ToBoolean(response.CanCancel);
            // Text and OrderRejReason are copied as raw strings without mapping.
            ordInfo.Text = response.Text;

            return ordInfo;
        }

        /// <summary>
        /// Prase the order commission calculation response
        /// </summary>
        public LorriLixOrderCommissionDetails PraseOrderCommissionResponse(LorriLixOrderCommissionResponse response)
        {
            try
            {
                LorriLixOrderCommissionDetails commissiomDetails = new LorriLixOrderCommissionDetails();
                // The response's NetCommissiom becomes NetCommission, NetVat becomes Tax and
                // DisccountValue becomes DiscountValue; every field is converted without an
                // emptiness check.
                commissiomDetails.GrossCommission = ConversionUtils.ToDouble(response.GrossCommission);
                commissiomDetails.NetCommission = ConversionUtils.ToDouble(response.NetCommissiom);
                commissiomDetails.Tax = ConversionUtils.ToDouble(response.NetVat);
                commissiomDetails.DiscountValue = ConversionUtils.ToDouble(response.DisccountValue);
                commissiomDetails.Interest = ConversionUtils.ToDouble(response.Interest);

                return commissiomDetails;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Prase the order execution (OrderDetails) response
        /// </summary>
        public List<LorriLixOrderExecutionInfo> ParseOrderDetailsResponse(LorriLixOrderExecutionResponse[] response)
        {
            try
            {
                List<LorriLixOrderExecutionInfo> executionInfoList = new List<LorriLixOrderExecutionInfo>();

                // Unlike the other list parsers, a null array means no executions and returns an
                // empty list instead of null.
                if (response == null)
                {
                    return executionInfoList;
                }

                // Walks the array from its last element to its first, so the output is reversed:
                // input [a, b, c] produces [c, b, a]; an empty array skips the loop.
                for (int i = response.Length - 1; i > -1; i--)
                {
                    var item = response[i];

                    LorriLixOrderExecutionInfo executionInfo = new LorriLixOrderExecutionInfo();
                    executionInfo.Account = item.Account;
                    executionInfo.ClOrderId = item.ClordId;
                    executionInfo.OrderId = item.Orderid;
                    // The timestamp must match yyyy-MM-dd HH:mm:ss exactly, unlike the order's
                    // transaction time, which uses the general parser.
                    executionInfo.Date = ConversionUtils.ParseExactToDateTime(item.msG_TIMESTAMP, "yyyy-MM-dd HH:mm:ss");
                    executionInfo.Status = ParseOrderStatus(item.OrderStatus);
                    executionInfo.Side = ParseOrderSide(item.Side);
                    // Every price and quantity here is optional and is converted only when the
                    // string is non-empty.
                    if (!string.IsNullOrEmpty(item.Price))
                    {
                        executionInfo.Price = ConversionUtils.ToDouble(item.Price);
                    }
                    if (!string.IsNullOrEmpty(item.Orderqty))
                    {
                        executionInfo.Quantity = ConversionUtils.ToInt(item.Orderqty);
                    }
                    if (!string.IsNullOrEmpty(item.Leavesqty))
                    {
                        executionInfo.RemainingQuantity = ConversionUtils.ToInt(item.Leavesqty);
                    }
                    if (!string.IsNullOrEmpty(item.Minqty))
                    {
                        executionInfo.MinQuantity = ConversionUtils.ToInt(item.Minqty);
                    }
                    if (!string.IsNullOrEmpty(item.Maxfloor))
                    {
                        executionInfo.MaxFloor = ConversionUtils.ToInt(item.Maxfloor);
                    }
                    if (!string.IsNullOrEmpty(item.Lastshares))
                    {
                        executionInfo.LastQuantity = ConversionUtils.ToInt(item.Lastshares);
                    }
                    if (!string.IsNullOrEmpty(item.Lastpx))
                    {
                        executionInfo.LastPrice = ConversionUtils.ToDouble(item.Lastpx);
                    }
                    // The execution's free text is kept as its Reason.
                    executionInfo.Reason = item.Text;

                    executionInfoList.Add(executionInfo);
                }

                return executionInfoList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Prase the cancel order response
        /// </summary>
        public List<LorriLixCancelOrderResultData> PraseCancelOrderResponse(LorriLixCancelOrderResponse[] response)
        {
            try
            {
                List<LorriLixCancelOrderResultData> cancelOrderResultDataList = new List<LorriLixCancelOrderResultData>();

                foreach (var item in response)
                {
                    LorriLixCancelOrderResultData cancelResultData = new LorriLixCancelOrderResultData();
                    cancelResultData.ClordId = item.ClordId;
                    // Success rests only on an exact string match of ErrorCode with 50000; any
                    // other code, including null, marks the cancel as failed. A null Status throws
                    // and the whole list is returned as null.
                    cancelResultData.IsSuccess = item.Status.ErrorCode == "50000";
                    // Error info is filled for failed and successful items alike, so callers must
                    // check IsSuccess rather than the presence of ErrorInfo.
                    cancelResultData.ErrorInfo = ParseErrorResponse(item.Status);

                    cancelOrderResultDataList.Add(cancelResultData);
                }
                return cancelOrderResultDataList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Only the exact code 1 maps to BUY; every other value, including null or an empty string,
        /// maps to SELL.
        /// </summary>
        private LorriLixOrderSide ParseOrderSide(string orderSide)
        {
            if (orderSide == "1")
            {
                return LorriLixOrderSide.BUY;
            }
            else
            {
                return LorriLixOrderSide.SELL;
            }
        }

        /// <summary>
        /// Only the exact code 1 maps to LIMIT; any other value, including null, maps to MARKET,
        /// which also decides whether ParseOrderResponse reads a price.
        /// </summary>
        private LorriLixOrderPriceType ParseOrderPriceType(string priceType)
        {
            if (priceType == "1")
            {
                return LorriLixOrderPriceType.LIMIT; //Limit
            }
            else
            {
                return LorriLixOrderPriceType.MARKET; //Market
            }
        }

        /// <summary>
        /// Codes without a case, such as 5, and null fall back to DAY, the same result as code 0.
        /// </summary>
        private LorriLixTimeParameterType ParseOrderTimeParameterType(string timeParameterType)
        {
            switch (timeParameterType)
            {
                case "0":
                    return LorriLixTimeParameterType.DAY;
                case "1":
                    return LorriLixTimeParameterType.GoodTillCancel;
                case "2":
                    return LorriLixTimeParameterType.ImmediateOrCancel;
                case "3":
                    return LorriLixTimeParameterType.FillOrKill;
                case "4":
                    return LorriLixTimeParameterType.GoodTillCrossing;
                case "6":
                    return LorriLixTimeParameterType.GoodTillDate;
                default:
                    return LorriLixTimeParameterType.DAY;
            }
        }

        /// <summary>
        /// Codes without a case, such as 3 or 7, and null fall back to New, so New is returned both
        /// for code 0 and for anything unrecognised. Matching is case-sensitive, so q and Q give
        /// different statuses.
        /// </summary>
        private LorriLixOrderStatus ParseOrderStatus(string status)
        {
            if (status != null)
            {
                switch (status)
                {
                    case "0": //New
                        return LorriLixOrderStatus.New;
                    case "1": //Partially filled
                        return LorriLixOrderStatus.PartiallyFilled;
                    case "2": //Filled
                        return LorriLixOrderStatus.Filled;
                    case "4": //Cancelled
                        return LorriLixOrderStatus.Cancelled;
                    case "5": //Replaced
                        return LorriLixOrderStatus.Replaced;
                    case "6": //Pending Cancel
                        return LorriLixOrderStatus.PendingCancel;
                    case "8": //Rejected
                        return LorriLixOrderStatus.Rejected;
                    case "9": //Suspended
                        return LorriLixOrderStatus.Suspended;
                    case "P": //PendingReplacee
                        return LorriLixOrderStatus.PendingReplace;
                    case "q": //mmq received
                        return LorriLixOrderStatus.MMQReceived;
                    case "Q": //Quote
                        return LorriLixOrderStatus.Quote;
                }
            }

            return LorriLixOrderStatus.New;
        }

        /// <summary>
        /// Inverse of ParseOrderStatus for the eleven statuses it returns: each maps back to its
        /// code, so parsing the output gives the original status. An enum value without a case is
        /// sent as 0.
        /// </summary>
        public string OrderStatusToServerFormat(LorriLixOrderStatus status)
        {
            switch (status)
            {
                case LorriLixOrderStatus.New:
                    return "0";
                case LorriLixOrderStatus.PartiallyFilled:
                    return "1";
                case LorriLixOrderStatus.Filled:
                    return "2";
                case LorriLixOrderStatus.Cancelled:
                    return "4";
                case LorriLixOrderStatus.Replaced:
                    return "5";
                case LorriLixOrderStatus.PendingCancel:
                    return "6";
                case LorriLixOrderStatus.Rejected:
                    return "8";
                case LorriLixOrderStatus.Suspended:
                    return "9";
                case LorriLixOrderStatus.PendingReplace:
                    return "P";
                case LorriLixOrderStatus.MMQReceived:
                    return "q";
                case LorriLixOrderStatus.Quote:
                    return "Q";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Prase the transfer accounts list response
        /// </summary>
        public LorriLixAccountsData ParseTransferAccountsListResponse(LorriLixAccountResponse[] response)
        {
            try
            {
                // The result groups the accounts by transfer direction rather than returning one
                // flat list.
                LorriLixAccountsData data = new LorriLixAccountsData();
                foreach (var item in response)
                {
                    LorriLixAccountInfo accountInfo = new LorriLixAccountInfo();
                    accountInfo.AccountNumber = item.AccountNumber;
                    accountInfo.Currency = item.Currency;
                    accountInfo.AccountType = item.AccountType;
                    accountInfo.CustName = item.CustName;
                    // Balance, TransferBalance and T0, T1 and T2 are optional and converted only
                    // when non-empty; the other fields are copied as strings.
                    if (!string.IsNullOrEmpty(item.Balance))
                    {
                        accountInfo.Balance = ConversionUtils.ToDouble(item.Balance);
                    }
                    accountInfo.Status = item.Status;
                    accountInfo.IBAN = item.IBAN;
                    accountInfo.Branch = item.Branch;
                    accountInfo.Suffix = item.Suffix;
                    accountInfo.CustomerNumber = item.CustomerNumber;
                    accountInfo.RawAccountNumber = item.RawAccountNumber;
                    accountInfo.OMNIAccountNumber = item.OMNIAccountNumber;
                    if (!string.IsNullOrEmpty(item.TransferBalance))
                    {
                        accountInfo.TransferBalance = ConversionUtils.ToDouble(item.TransferBalance);
                    }
                    // ParseAccountGroup reads the group's fields directly, so a null Group throws
                    // and the whole call returns null.
                    accountInfo.Group = ParseAccountGroup(item.Group);
                    accountInfo.PortNumber = item.PortNumber;
                    if (!string.IsNullOrEmpty(item.T0))
                    {
                        accountInfo.T0 = ConversionUtils.ToDouble(item.T0);
                    }
                    if (!string.IsNullOrEmpty(item.T1))
                    {
                        accountInfo.T1 = ConversionUtils.ToDouble(item.T1);
                    }
                    if (!string.IsNullOrEmpty(item.T2))
                    {
                        accountInfo.T2 = ConversionUtils.ToDouble(item.T2);
                    }
                    accountInfo.NickName = item.NickName;



                    // The direction comes from the raw AccountType code. The same account object
                    // can be added to both lists, and an account of an unlisted type is parsed but
                    // added to neither.
                    LorriLixAccountTransferedType transferedType = GetAccountTransferedType(accountInfo.AccountType);

                    if (transferedType.HasFlag(LorriLixAccountTransferedType.From))
                    {
                        data.TransferedFromAccounts.Add(accountInfo);
                    }
                    if (transferedType.HasFlag(LorriLixAccountTransferedType.To))
                    {
                        data.TransferedToAccounts.Add(accountInfo);
                    }
                }
                return data;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Matches exact strings only, so a code written differently, such as with a leading zero
        /// or surrounding spaces, falls to None.
        /// </summary>
        private LorriLixAccountTransferedType GetAccountTransferedType(string accountType)
        {
            switch (accountType)
            {
                case "32":
                case "31":
                case "44":
                case "46":
                case "41":
                case "56":
                case "48":
                case "64":
                case "67":
                case "68":
                    return LorriLixAccountTransferedType.From;
                case "45":
                case "33":
                case "47":
                case "49":
                case "42":
                case "55":
                case "58":
                case "51":
                case "65":
                case "66":
                    return LorriLixAccountTransferedType.To;
                case "92":
                case "93":
                case "94":
                case "95":
                    return LorriLixAccountTransferedType.Both;
                default:
                    return LorriLixAccountTransferedType.None;
            }
        }

        /// <summary>
        /// Copies the group's ID and both language names into a new object; it has no null check
        /// and no try block.
        /// </summary>
        private LorriLixAccountGroupInfo ParseAccountGroup(LorriLixAccountGroupResponse response)
        {
            LorriLixAccountGroupInfo groupInfo = new LorriLixAccountGroupInfo();
            groupInfo.ID = response.ID;
            groupInfo.English = response.English;
            groupInfo.Arabic = response.Arabic;
            return groupInfo;
        }

        /// <summary>
        /// Convert the account info object to dictionary object
        /// </summary>
        public Dictionary<string, object> AccountInfoToDictionary(LorriLixAccountInfo accountInfo)
        {
            // AccountNumber is written under both the Source and AccountNumber keys; every key is
            // distinct, so Dictionary.Add never throws for a duplicate here.
            Dictionary<string, object> items = new Dictionary<string, object>();
            items.Add("Source", accountInfo.AccountNumber);
            items.Add("Currency", accountInfo.Currency);
            // The account type code is stored under the key FinacialTypeId.
            items.Add("FinacialTypeId", accountInfo.AccountType);
            items.Add("AccountHolderName", accountInfo.CustName);
            // Balance is stored as it stands on the object, so an account whose balance was absent
            // in the response carries whatever initial value that property had.
            items.Add("AvailableBalance", accountInfo.Balance);
            items.Add("AccountNumber", accountInfo.AccountNumber);
            items.Add("IBAN", accountInfo.IBAN);
            items.Add("Branch", accountInfo.Branch);
            items.Add("Suffix", accountInfo.Suffix);
            items.Add("CustomerNumber", accountInfo.CustomerNumber);
            items.Add("RawAccountNumber", accountInfo.RawAccountNumber);

            // The group becomes a nested string dictionary under the Group key; with no try block,
            // a null Group throws to the caller.
            Dictionary<string, string> group = new Dictionary<string, string>();
            group.Add("ID", accountInfo.Group.ID);
            group.Add("English", accountInfo.Group.English);
            group.Add("Arabic", accountInfo.Group.Arabic);
            items.Add("Group", group);

            // T0, T1, T2, Status, NickName and OMNIAccountNumber are not included in the
            // dictionary.
            items.Add("TransferBalance", accountInfo.TransferBalance);
            items.Add("PortNumber", accountInfo.PortNumber);
            return items;
        }

        /// <summary>
        /// Static and without a try block: a Status that lacks ErrorMessage throws to the caller,
        /// which in PraseCancelOrderResponse is caught there and turns the whole result into null.
        /// </summary>
        public static LorriLixErrorInfo ParseErrorResponse(LorriLixStatusInfoResponse status)
        {
            LorriLixErrorInfo errorInfo = new LorriLixErrorInfo();
            errorInfo.ArabicErrorMessage = status.ErrorMessage.ArabicMessage;
            errorInfo.EnglishErrorMessage = status.ErrorMessage.EnglishMessage;
            errorInfo.ErrorCode = status.ErrorCode;

            return errorInfo;
        }

        /// <summary>
        /// Prase the 'RefreshSession' response
        /// </summary>
        public RefreshSessionInfo ParseRefreshSession(string data)
        {
            try
            {
                RefreshSessionInfo refreshSessionInfo = new RefreshSessionInfo();
                // The converted boolean is negated, so data that converts to false yields a valid
                // session and data that converts to true yields an invalid one.
                refreshSessionInfo.IsVaildSession = !ConversionUtils.ToBoolean(data);//revered based on the api response
                return refreshSessionInfo;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }
    }
}
