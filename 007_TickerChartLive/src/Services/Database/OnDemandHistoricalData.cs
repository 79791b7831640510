/*
 * Fetches a symbol's price history from a market-specific HTTP endpoint and turns it into the
 * chart's parallel arrays. GetHistoricalDataFromServer looks up the company, has
 * BuildRealTimeDataURL fill the request parameters and pick the base URL, sends the request, and
 * hands the raw text to ProcessHistoricalData. That method cuts the histPrices and splits sections
 * out of the response by locating their quoted keys. It parses the comma-separated lines in each
 * section, sorts the bars by date and can scale earlier bars by split ratios.
 * IntervalToServerFormat and PeriodToServerFormat turn chart settings into the short codes sent as
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Common.Market;
using Common.SessionTradingHours;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database
{
    public class OnDemandHistoricalData
    {

            /// <summary>
            /// Holds one parsed price line so rows can be sorted by date before being copied into
            /// the separate arrays of ChartHistoricalData; Date is an OLE Automation date.
            /// </summary>
            private class DataValue
            {
                public double Open { get; set; }
                public double High { get; set; }
                public double Low { get; set; }
                public double Close { get; set; }
                public double Volume { get; set; }
                public double Amount { get; set; }
                public double Date { get; set; }
            }

            /// <summary>
            /// An unknown symbol, a market with no endpoint and an empty response each yield an
            /// empty ChartHistoricalData rather than null. The parameter list is created here and
            /// filled by BuildRealTimeDataURL before it is attached to the request.
            /// </summary>
            public static ChartHistoricalData GetHistoricalDataFromServer(string symbol, EnumIntervals interval, int intervalRepeat, PeriodInfo periodInfo, bool adjustData, MarketTradingSessionType tradingSessionType = MarketTradingSessionType.None)
            {
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo == null) return new ChartHistoricalData();

                List<clsHttpRequestParamsInfo> lstOfParameters = new List<clsHttpRequestParamsInfo>();

                string dataUrl = BuildRealTimeDataURL(companyInfo, periodInfo, interval, intervalRepeat, tradingSessionType, lstOfParameters);
                if (string.IsNullOrEmpty(dataUrl)) return new ChartHistoricalData();

                HttpDataRequest request = new HttpDataRequest { BaseURL = dataUrl, Params = lstOfParameters };
                string responseData = request.Send();

                if (string.IsNullOrEmpty(responseData)) return new ChartHistoricalData();

                return ProcessHistoricalData(companyInfo, responseData, interval, adjustData);
            }

            private static ChartHistoricalData ProcessHistoricalData(CompanyRowInfo companyInfo, string data, EnumIntervals interval, bool adjustData)
            {
                // Finds the text after the histPrices key and its opening quote. The length on the
                // next line stops one character short of the following quote, so the last
                // character before that quote is not part of prices.
                int histPricesInd = data.IndexOf("histPrices\":\"") + "histPrices\":\"".Length;
                string prices = data.Substring(histPricesInd, data.IndexOf("\"", histPricesInd, StringComparison.Ordinal) - histPricesInd - 1);

                var historicalDataResponse = new ChartHistoricalData();

                // Intraday lines carry a timestamp down to the second; all other intervals carry
                // only year, month and day. Both formats use two-digit years.
                string dateFormat = interval == EnumIntervals.Intraday ? "yyMMddHHmmss" : "yyMMdd";

                List<DataValue> dataValues = new List<DataValue>();
                SortedList<double, SplitInfo> splitData = new SortedList<double, SplitInfo>();

                // Prices...
                using (StringReader reader = new StringReader(prices))
                {
                    string data_line;
                    while ((data_line = reader.ReadLine()) != null)
                    {
                    var dataParts = data_line.Split(',');

                        // Expected column order is date, open, high, low, close, volume, amount;
                        // lines with fewer than seven fields, including blank ones, are skipped.
                        if (dataParts.Length >= 7)
                        {
                            var value = new DataValue
                            {
                                Open = ConversionUtils.ToDouble(dataParts[1]),
                                High = ConversionUtils.ToDouble(dataParts[2]),
                                Low = ConversionUtils.ToDouble(dataParts[3]),
                                Close = ConversionUtils.ToDouble(dataParts[4]),
                                Volume = ConversionUtils.ToDouble(dataParts[5]),
                                Amount = ConversionUtils.ToDouble(dataParts[6]),
                                Date = ConversionUtils.ParseExactToDateTime(dataParts[0], dateFormat).ToOADate()
                            };

                            dataValues.Add(value);
                        }
                    }
                }

                //Sorting by date
                dataValues.Sort((x, y) => x.Date.CompareTo(y.Date));


                // Rows are now in ascending date order, so index i in every array below refers to
                // the same bar.
                int length = dataValues.Count;

                var opens = new double[length];
                var highs = new double[length];
                var lows = new double[length];
                var closes = new double[length];
                var volumes = new double[length];
                var values = new double[length];
                var dates = new double[length];

                int j = 0;
                foreach (var dataValue in dataValues)
                {
                    opens[j] = dataValue.Open;
                    highs[j] = dataValue.High;
                    lows[j] = dataValue.Low;
                    closes[j] = dataValue.Close;
                    volumes[j] = dataValue.Volume;
                    values[j] = dataValue.Amount;
                    dates[j] = dataValue.Date;
                    j++;
                }

                // The splits section runs from after its key to one character before the last
                // quote in the whole response, so it is read as the final quoted value.
                int splitsInd = data.IndexOf("splits\":\"") + "splits\":\"".Length;
                string splits = data.Substring(splitsInd, data.LastIndexOf("\"", StringComparison.Ordinal) 
                    - splitsInd - 1);


                // Splits...
                using (StringReader reader = new StringReader(splits))
                {
                    string data_line;
                    while ((data_line = reader.ReadLine()) != null)
                    {
                        var dataParts = data_line.Split(',');

                        // Only the date and the ratio (fields 0 and 1) are read even though seven
                        // fields are required; every other SplitInfo field gets a fixed value.
                        if (dataParts.Length >= 7)
                        {
                            var splitValue = new SplitInfo
                            {
                                SplitDate = ConversionUtils.ParseDateTime(dataParts[0]).ToOADate(),
                                CompanyId = 1,
                                Ratio = ConversionUtils.ToFloat(dataParts[1]),
                                BonusShares = 1,
                                RightIssue = 1,
                                CashDividend = 0,
                                StockSplit = 1,
                                StockDividend = 1,
                                ExtraDividend = 1
                            };

                            // SortedList keys splits by date and keeps them in ascending order;
                            // Add throws if two split lines carry the same date.
                            splitData.Add(splitValue.SplitDate, splitValue);

                        }
                    }
                }

                // Each split divides open, high, low and close and multiplies volume for every bar
                // dated strictly before it; amounts are left unchanged. Splits compound: with a
                // ratio 2 split followed by a ratio 3 split, a close of 120 before both becomes 20
                // and a volume of 100 becomes 600. A bar between the two is scaled only by 3.
                if (adjustData)
                {
                    foreach (var value in splitData.Values)
                    {
                        for (int i = 0; i <= dates.Length - 1; i++)
                        {
                            if (dates[i] < value.SplitDate)
                            {
                                opens[i] /= value.Ratio;
                                highs[i] /= value.Ratio;
                                lows[i] /= value.Ratio;
                                closes[i] /= value.Ratio;
                                volumes[i] *= value.Ratio;
                            }
                        }
                    }
                }



                historicalDataResponse.Dates = dates;
                historicalDataResponse.Opens = opens;
                historicalDataResponse.Highs = highs;
                historicalDataResponse.Lows = lows;
                historicalDataResponse.Closes = closes;
                historicalDataResponse.Volumes = volumes;
                historicalDataResponse.Values = values;
                historicalDataResponse.Splits = splitData;

                // IsIndex is a string compared to the literal "true". For indexes with the global
                // setting on, Volumes is pointed at the same array as Values, so any split
                // adjustment made to volumes above is dropped.
                if (companyInfo.IsIndex == "true" && clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume)
                    historicalDataResponse.Volumes = historicalDataResponse.Values;

                return historicalDataResponse;
            }

            #region Helper methods


            /// <summary>
            /// Adds username, language, symbol, interval and period to the caller's list and
            /// returns the base URL. The list is filled even when the result is null, which happens
            /// when the market abbreviation has no entry in the historical prices link table.
            /// </summary>
            private static string BuildRealTimeDataURL(CompanyRowInfo companyInfo, PeriodInfo periodInfo, EnumIntervals interval, int intervalRepeat, MarketTradingSessionType tradingSessionType, List<clsHttpRequestParamsInfo> requestParams)
            {

                requestParams.Add(new clsHttpRequestParamsInfo("username", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName));

                requestParams.Add(new clsHttpRequestParamsInfo("language", GlobalFlags.ApplicationLanguageString));

                requestParams.Add(new clsHttpRequestParamsInfo("symbol", companyInfo.Symbol));

                requestParams.Add(new clsHttpRequestParamsInfo("interval", IntervalToServerFormat(interval, intervalRepeat)));

                requestParams.Add(new clsHttpRequestParamsInfo("period", PeriodToServerFormat(periodInfo, interval, intervalRepeat)));


                // Extended-session intraday requests for the US market use a separate endpoint
                // instead of the per-market table.
                if (tradingSessionType == MarketTradingSessionType.Extended && interval == EnumIntervals.Intraday && companyInfo.Market.Abrv == "US")
                    return AppConfiguration.GetInstance.Links.Link_USAExtendedData;

                return AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices.ContainsKey(companyInfo.Market.Abrv) ? 
                    AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices[companyInfo.Market.Abrv] : null;
            }

            /// <summary>
            /// Intraday repeats map to minute codes. Week, month, quarter and year map to single
            /// letters. Any other interval falls through to "1y".
            /// </summary>
            private static string IntervalToServerFormat(EnumIntervals interval, int intervalRepeat)
            {
                switch (interval)
                {
                    case EnumIntervals.Intraday:
                        switch (intervalRepeat)
                        {
                            case 1: return "1m";
                            case 5: return "5m";
                            case 10: return "10m";
                            case 15: return "15m";
                            case 20: return "20m";
                            case 30: return "30m";
                            case 60: return "60m";
                            default:
                                // Repeats not listed above become "<n>m" when divisible by 15 and
                                // "<n>mm" otherwise: 45 gives "45m", 7 gives "7mm".
                                return intervalRepeat % 15 == 0 ? $"{intervalRepeat}m" : $"{intervalRepeat}mm";
                        }

                    case EnumIntervals.Week: return "w";

                    case EnumIntervals.Month: return "m";

                    case EnumIntervals.Quarter: return "q";

                    case EnumIntervals.Year: return "y";
                }

                return "1y";
            }

            /// <summary>
            /// The mapper picks the server-side period from the chart period, interval and repeat,
            /// and this switch only turns it into a code. Codes are case-sensitive: months use "M",
            /// while weeks and years use lower case. BestFit and any period without a case send an
            /// empty period value.
            /// </summary>
            private static string PeriodToServerFormat(PeriodInfo periodInfo, EnumIntervals interval, int intervalRepeat)
            {
                var ServerPeriod = IntervalPeriodMapper.GetServerPeriod(periodInfo, interval, intervalRepeat);

                switch (ServerPeriod)
                {
                    case EnumPeriods.Intraday_Period_1W: return "1w";

                    case EnumPeriods.Intraday_Period_AllDay: return "1d";

                    case EnumPeriods.Intraday_Period_3h: return "3h";

                    case EnumPeriods.Intraday_Period_5S: return "5S";

                    case EnumPeriods.Intraday_Period_2W: return "2w";

                    case EnumPeriods.Intraday_Period_1D: return "1d";

                    case EnumPeriods.Intraday_Period_4H: return "4h";

                    case EnumPeriods.Daily_Period_1W: return "1w";

                    case EnumPeriods.Daily_Period_1M: return "1M";

                    case EnumPeriods.Daily_Period_3M: return "3M";

                    case EnumPeriods.Daily_Period_6M: return "6M";

                    case EnumPeriods.Daily_Period_1Y: return "1y";

                    case EnumPeriods.Weekly_Period_1M: return "1M";

                    case EnumPeriods.Weekly_Period_3M: return "3M";

                    case EnumPeriods.Weekly_Period_6M: return "6M";

                    case EnumPeriods.Weekly_Period_1Y: return "1y";

                    case EnumPeriods.Weekly_Period_2Y: return "2y";

                    case EnumPeriods.Weekly_Period_5Y: return "5y";

                    case EnumPeriods.Weekly_Period_10Y: return "10y";

                    case EnumPeriods.Weekly_Period_20Y: return "20y";

                    case EnumPeriods.Weekly_Period_Max: return "max";

                    case EnumPeriods.BestFit: return string.Empty;
                }

                return string.Empty;
            }

            #endregion

        
    }
}
