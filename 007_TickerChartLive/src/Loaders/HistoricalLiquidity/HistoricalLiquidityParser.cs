/*
 * Parses historical liquidity responses into record lists, either for display or for charting. A
 * response is a JSON array whose first element is a header array of column names, and each later
 * element is a row with values in the same column order. Each parser maps every column index to
 * its name and then fills a fixed set of string fields by name. Each record is built with the
 * symbol and interval of the request. The two methods differ only in the record type they create.
 */
using Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.HistoricalLiquidity;

namespace TickerChartLive.Loaders.HistoricalLiquidity
{
    public class HistoricalLiquidityParser
    {
        /// <summary>
        /// Returns null unless the response is an array with a header and at least one row.
        /// Otherwise it returns one HistoricalLiquidityRecordInfo per row, holding raw string
        /// values and no numeric conversion.
        /// </summary>
        public List<HistoricalLiquidityRecordInfo> ParseHistoricalLiquidityInfo(JToken response, HistoricalLiquidityRequestInfo liquidityRequestInfo)
        {
            JArray jSonLiquidity = response as JArray;
            // An array holding only the header counts as no data and yields null, not an empty
            // list.
            if (jSonLiquidity == null || jSonLiquidity.Count() < 2)
            {
                return null;
            }
            List<HistoricalLiquidityRecordInfo> liquidityHistoricalDataList = new List<HistoricalLiquidityRecordInfo>();
            // The first element must be an array; if it is not, the cast gives null and the loop
            // below throws.
            JArray currentRecordKeys = jSonLiquidity[0] as JArray;
            Dictionary<int, string> recordKeysIndex = new Dictionary<int, string>();
            //index the record keys
            for (int i = 0; i < currentRecordKeys.Count(); i++)
            {
                string key = ConversionUtils.ToString(currentRecordKeys[i]);
                // If the header repeats a name, both indices map to it, and the later column wins
                // in each row.
                recordKeysIndex.Add(i, key);
            }

            //parse each record
            for (int i = 1; i < jSonLiquidity.Count(); i++)
            {
                // Every row must be an array; a non-array element becomes null and the Count
                // access throws.
                JArray jSonCurrentDataRow = jSonLiquidity[i] as JArray;

                //set the unparsed string values
                string time = string.Empty;
                // Columns missing from the header leave their field as an empty string in the
                // record.
                string id = string.Empty;
                string size = string.Empty;
                string price = string.Empty;
                string mic = string.Empty;
                string higher = string.Empty;
                string lower = string.Empty;
                string numShares = string.Empty;

                for (int key = 0; key < jSonCurrentDataRow.Count; key++)
                {
                    // A row with more cells than the header has names throws KeyNotFoundException.
                    // Names not listed below are ignored. The match is case-sensitive, so the name
                    // must be exactly "NumShares" while the other names are lowercase.
                    switch (recordKeysIndex[key])
                    {
                        case "time":
                            time = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "id":
                            id = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "size":
                            size = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "price":
                            price = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "mic":
                            mic = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "higher":
                            higher = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "lower":
                            lower = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "NumShares":
                            numShares = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                    }
                }

                // numShares is passed between higher and lower, so keep this argument order in
                // step with the constructor when changing it. For example, header ["price","size"]
                // with row [5.2, 300] gives price "5.2", size "300", and every other field empty.
                HistoricalLiquidityRecordInfo currentLiquidity = new HistoricalLiquidityRecordInfo(liquidityRequestInfo.CompanyInfo.Symbol, liquidityRequestInfo.Interval, time, id, size, price, mic, higher, numShares, lower);
                liquidityHistoricalDataList.Add(currentLiquidity);
            }

            return liquidityHistoricalDataList;
        }

        /// <summary>
        /// Same header-driven parsing and the same null rules as ParseHistoricalLiquidityInfo, but
        /// it builds ChartHistoricalLiquidityRecordInfo records; a change to the column handling
        /// must be made in both methods.
        /// </summary>
        public List<ChartHistoricalLiquidityRecordInfo> ParseChartHistoricalLiquidityInfo(JToken response, HistoricalLiquidityRequestInfo liquidityRequestInfo)
        {
            JArray jSonLiquidity = response as JArray;
            if (jSonLiquidity == null || jSonLiquidity.Count() < 2)
            {
                return null;
            }

            List<ChartHistoricalLiquidityRecordInfo> liquidityHistoricalDataList = new List<ChartHistoricalLiquidityRecordInfo>();
            JArray currentRecordKeys = jSonLiquidity[0] as JArray;
            Dictionary<int, string> recordKeysIndex = new Dictionary<int, string>();
            //index the record keys
            for (int i = 0; i < currentRecordKeys.Count(); i++)
            {
                string key = ConversionUtils.ToString(currentRecordKeys[i]);
                recordKeysIndex.Add(i, key);
            }

            //parse each record
            for (int i = 1; i < jSonLiquidity.Count(); i++)
            {
                JArray jSonCurrentDataRow = jSonLiquidity[i] as JArray;

                //set the unparsed string values
                string time = string.Empty;
                string id = string.Empty;
                string size = string.Empty;
                string price = string.Empty;
                string mic = string.Empty;
                string higher = string.Empty;
                string lower = string.Empty;
                string numShares = string.Empty;

                for (int key = 0; key < jSonCurrentDataRow.Count; key++)
                {
                    // Same mapping as in ParseHistoricalLiquidityInfo: unknown names are ignored,
                    // and a row longer than the header throws.
                    switch (recordKeysIndex[key])
                    {
                        case "time":
                            time = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "id":
                            id = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "size":
                            size = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "price":
                            price = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "mic":
                            mic = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "higher":
                            higher = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "lower":
                            lower = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                        case "NumShares":
                            numShares = ConversionUtils.ToString(jSonCurrentDataRow[key]);
                            break;
                    }
                }

                // The argument order is identical to the one used for
                // HistoricalLiquidityRecordInfo, with numShares again passed before lower.
                ChartHistoricalLiquidityRecordInfo currentLiquidity = new ChartHistoricalLiquidityRecordInfo(liquidityRequestInfo.CompanyInfo.Symbol, liquidityRequestInfo.Interval, time, id, size, price, mic, higher, numShares, lower);
                liquidityHistoricalDataList.Add(currentLiquidity);
            }

            return liquidityHistoricalDataList;
        }
    }
}
