/*
 * Turns the backend's streamer configuration JSON into one flat list of StreamerResponseBaseInfo
 * objects, each told apart by its subclass's Type. ParseStreamersData takes the object under
 * KEY_DATA and calls one private reader per service section. It appends their results in a fixed
 * order: all market streamers, then indicator streamers when present, the general-purpose
 * streamer, the numerical report streamer when present, and last the financial streamer. The
 * readers share no state; each reads Host, Port, Domain and, where its section has one, Abrv from
 * its own section.
 */
using Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.DataStreaming.Responses;

namespace TickerChartLive.Loaders.DataStreaming
{
    #region Class MarketsStreamersParser

    /// <summary>
    ///     Define the operations of the class that responsible to parse the markets <br />
    ///     streamers data.
    /// </summary>
    public class MarketsStreamersParser
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Parse the markets streamers data.
        /// </summary>
        /// <param name="jsonStreamersData">
        ///     The data needed for parsing the request.
        /// </param>
        /// <returns>
        ///     List{StreamerResponseBaseInfo}
        /// </returns>
        public List<StreamerResponseBaseInfo> ParseStreamersData(JToken jsonStreamersData)
        {
            // Every section below is read from this object, so a response without the KEY_DATA
            // member leaves data null and the first reader throws.
            var data = jsonStreamersData[GlobalConstants.KEY_DATA];

            var responseList = new List<StreamerResponseBaseInfo>();
            // Markets always come first and are required. For example, two entries under
            // MarketsStreamingService and neither optional section give four items: market,
            // market, general-purpose, financial.
            responseList.AddRange(this.GetMarketsStreamingServersInfo(data));

            // Indicators and numerical reports are skipped when their key is absent, whereas the
            // general-purpose and financial sections are read with no presence check.
            if (data["IndicatorsStreamingService"] != null)
            {
                responseList.AddRange(this.GetMarkestIndicatorsStreamingServersInfo(data));
            }

            responseList.Add(this.GetGeneralPurposeStreamerInfo(data));

            if (data["NumericalReportStreamingService"] != null)
            {
                responseList.Add(this.GetNumericalReportStreamerInfo(data));
            }

            responseList.Add(this.GetFinancialStreamerInfo(data));

            return responseList;
        }

        #endregion

        #region Methods

        private List<MarketStreamerResponseInfo> GetMarketsStreamingServersInfo(JToken data)
        {
            List<MarketStreamerResponseInfo> rtnVal = new List<MarketStreamerResponseInfo>();

            // The section is an object with one member per market; the member names are only used
            // to index it, and each entry's abbreviation comes from its own Abrv field.
            var streamers = data["MarketsStreamingService"] as JObject;

            // If the section is missing, streamers is null and reading Keys throws;
            // MarketsStreamersLoader catches that, logs it and returns null.
            foreach (var key in ((IDictionary<string, JToken>)streamers).Keys)
            {
                var marketInfo = streamers[key] as JObject;

                var abrv = ConversionUtils.ToString(marketInfo["Abrv"]);
                var host = ConversionUtils.ToString(marketInfo["Host"]);
                var port = ConversionUtils.ToString(marketInfo["Port"]);
                var domain = ConversionUtils.ToString(marketInfo["Domain"]);
                // Only market entries carry a historical prices URL, which is why markets use the
                // five-argument MarketStreamerResponseInfo constructor.
                var historicalPricesUrl = ConversionUtils.ToString(marketInfo["HistoricalPricesUrl"]);

                var res = new MarketStreamerResponseInfo(abrv, host, port, domain, historicalPricesUrl);
                rtnVal.Add(res);
            }

            return rtnVal;
        }

        private List<IndicatorStreamerResponseInfo> GetMarkestIndicatorsStreamingServersInfo(JToken data)
        {
            List<IndicatorStreamerResponseInfo> rtnVal = new List<IndicatorStreamerResponseInfo>();

            // Reached only after ParseStreamersData has found this key in data.
            var streamers = data["IndicatorsStreamingService"] as JObject;

            foreach (var key in ((IDictionary<string, JToken>)streamers).Keys)
            {
                var indicatorInfo = streamers[key] as JObject;

                var abrv = ConversionUtils.ToString(indicatorInfo["Abrv"]);
                var host = ConversionUtils.ToString(indicatorInfo["Host"]);
                var port = ConversionUtils.ToString(indicatorInfo["Port"]);
                var domain = ConversionUtils.ToString(indicatorInfo["Domain"]);

                var res = new IndicatorStreamerResponseInfo(abrv, host, port, domain);
                rtnVal.Add(res);
            }

            return rtnVal;
        }

        /// <summary>
        /// The general-purpose, numerical report and financial sections each describe a single
        /// streamer, so these readers return one object with an empty abbreviation.
        /// </summary>
        private GeneralPurposeStreamerReponseInfo GetGeneralPurposeStreamerInfo(JToken data)
        {
            var info = data["GeneralPurposeStreamingService"] as JObject;

            var host = ConversionUtils.ToString(info["Host"]);
            var port = ConversionUtils.ToString(info["Port"]);
            var domain = ConversionUtils.ToString(info["Domain"]);

            return new GeneralPurposeStreamerReponseInfo(string.Empty, host, port, domain);
        }

        private NumericalReportStreamerResponseInfo GetNumericalReportStreamerInfo(JToken data)
        {
            var info = data["NumericalReportStreamingService"] as JObject;

            var host = ConversionUtils.ToString(info["Host"]);
            var port = ConversionUtils.ToString(info["Port"]);
            var domain = ConversionUtils.ToString(info["Domain"]);

            return new NumericalReportStreamerResponseInfo(string.Empty, host, port, domain);
        }

        private FinancialStreamerResponseInfo GetFinancialStreamerInfo(JToken data)
        {
            // Read without a presence check, so the financial section must be in every response or
            // this reader throws.
            var info = data["FinancialStreamingService"] as JObject;

            var host = ConversionUtils.ToString(info["Host"]);
            var port = ConversionUtils.ToString(info["Port"]);
            var domain = ConversionUtils.ToString(info["Domain"]);

            return new FinancialStreamerResponseInfo(string.Empty, host, port, domain);
        }

        #endregion
    }

    #endregion
}
