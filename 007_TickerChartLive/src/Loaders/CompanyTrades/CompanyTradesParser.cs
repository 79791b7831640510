/*
 * Turns the comma-separated trade reply into one record per line for the company given by the
 * caller. Lines with fewer than eleven columns are skipped, so headers and blank trailing lines
 * yield no record.
 */
using System.Collections.Generic;
using TickerChartLive.Services.CompanyTrades;
using TickerChartLive.Services.DataStreaming;
using Common.ServerLogger;
using Common.Market;

namespace TickerChartLive.Loaders.CompanyTrades
{
    public class CompanyTradesParser
    {
        #region Init

        #endregion

        #region Parse Historical Data

        public List<CompanyTradeRecordInfo> ParseCompanyTradesRecords(string response, CompanyRowInfo companyInfo)
        {
            var companyTradesRecords = new List<CompanyTradeRecordInfo>();

            // A null or empty reply returns null, while a reply with no usable lines returns an
            // empty list.
            if (string.IsNullOrEmpty(response))
                return null;

            string[] rows = response.Split('\n');

            for (int index = 0; index < rows.Length; index++)
            {
                var colSplitArr = rows[index].Split(',');

                // Columns read: 0 date and time, 4 price, 5 volume, 6 value, 7 state, 8 id, 9
                // direction and 10 split. Columns 1 to 3 and 11 are not read.
                if (colSplitArr.Length >= 11)
                {
                    // Column 0 must contain a space. The part after the first space becomes Time,
                    // so "A B" gives "B"; with no space, the index throws.
                    var dateSplitArr = colSplitArr[0].Split(' ');

                    CompanyTradeRecordInfo companyTradesInfo = new CompanyTradeRecordInfo();
                    companyTradesInfo.Company = companyInfo;
                    companyTradesInfo.Id = new FieldInfo(FieldType.String, "Id", colSplitArr[8]);
                    companyTradesInfo.Time = new FieldInfo(FieldType.String, "Time", dateSplitArr[1]);
                    companyTradesInfo.TradeState = new FieldInfo(FieldType.String, "TradeState", colSplitArr[7]);
                    companyTradesInfo.Direction = new FieldInfo(FieldType.String, "Direction", colSplitArr[9]);
                    companyTradesInfo.Last = new FieldInfo(FieldType.Double, "Last", colSplitArr[4], companyInfo.Symbol);
                    companyTradesInfo.LastVolume = new FieldInfo(FieldType.Double, "LastVolume", colSplitArr[5], companyInfo.Symbol);
                    companyTradesInfo.LastValue = new FieldInfo(FieldType.Double, "LastValue", colSplitArr[6], companyInfo.Symbol);

                    // The HTML entity text is removed so that the rest of the split column can be
                    // read as a Double.
                    string strSplit = colSplitArr[10].Replace("&#8734;", "");
                    companyTradesInfo.Split = new FieldInfo(FieldType.Double, "Split", strSplit);

                    // This is true only when a row has exactly 13 columns and column 12 contains
                    // "index"; rows of 11 or 12 columns are never special.
                    bool specialDeal = colSplitArr.Length == 13 && colSplitArr[12].Contains("index");
                    companyTradesInfo.SpecialTrade = new FieldInfo(FieldType.Boolean, "SpecialTrade", Common.ConversionUtils.ToString(specialDeal));

                    companyTradesRecords.Add(companyTradesInfo);
                }
            }

            return companyTradesRecords;
        }

        #endregion
    }
}
