/*
 * Turns one streamed big-trades update, a dictionary from field keys to values, into a list of
 * trade messages. Each field carries several trades as one semicolon-separated string. The method
 * splits every field and reads the i-th item of each to build the i-th trade, so the lists must
 * line up position by position. A trade is kept only when its market item resolves to a company
 * through MarketsInfoService and its id item is numeric. Any exception is logged and the trades
 * built so far are returned, so the caller always gets a list, which may be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.BigTrades
{
    public class BigTradesMessagesParser
    {
        public List<BigTradeStreamerMessageInfo> GetBigTradesParsedMessage(Dictionary<string, string> data)
        {
            List<BigTradeStreamerMessageInfo> items = new List<BigTradeStreamerMessageInfo>();

            try
            {
                // A missing key comes back from GetValue as null. The value field alone may be
                // missing, since below it is defaulted to an empty string rather than checked.
                var dt = GetValue("2890", data);
                var mrk = GetValue("1", data);
                var tim = GetValue("2868", data);
                var seqNdx = GetValue("8339", data);
                var pri = GetValue("6", data);
                var val = GetValue("VALUE_FIELD_KEY", data);
                var vol = GetValue("2569", data);
                var splt = GetValue("99364", data);
                var sSym = GetValue("8206", data);
                var tSta = GetValue("6524", data);

                ValidatorUtils.TcAssert(dt != null, "Failed to Parse Big Trades UpDates (SDT)");
                ValidatorUtils.TcAssert(mrk != null, "Failed to Parse Big Trades UpDates (Market)");
                ValidatorUtils.TcAssert(tim != null, "Failed to Parse Big Trades UpDates (Time)");
                ValidatorUtils.TcAssert(seqNdx != null, "Failed to Parse Big Trades UpDates (SeqNum)");
                ValidatorUtils.TcAssert(pri != null, "Failed to Parse Big Trades UpDates (Price)");
                ValidatorUtils.TcAssert(vol != null, "Failed to Parse Big Trades UpDates (Volume)");
                ValidatorUtils.TcAssert(splt != null, "Failed to Parse Big Trades UpDates (Split)");
                ValidatorUtils.TcAssert(sSym != null, "Failed to Parse Big Trades UpDates (SSym)");
                ValidatorUtils.TcAssert(tSta != null, "Failed to Parse Big Trades UpDates (TradeState)");


                // Each item is trimmed so that spaces around the separators do not reach the
                // company lookup, IsNumeric or the date parsing.
                string[] sDTs = dt.Split(';').Select(p => p.Trim()).ToArray();
                string[] sSyms = mrk.Split(';').Select(p => p.Trim()).ToArray();
                string[] sSeqs = seqNdx.Split(';').Select(p => p.Trim()).ToArray();
                string[] sTims = tim.Split(';').Select(p => p.Trim()).ToArray();
                string[] sVols = vol.Split(';').Select(p => p.Trim()).ToArray();
                string[] sPris = pri.Split(';').Select(p => p.Trim()).ToArray();
                string[] sVals = (val ?? string.Empty).Split(';').Select(p => p.Trim()).ToArray();
                string[] dirct = sSym.Split(';').Select(p => p.Trim()).ToArray();
                string[] splts = splt.Split(';').Select(p => p.Trim()).ToArray();
                string[] tSta1 = tSta.Split(';').Select(p => p.Trim()).ToArray();


                // The id list sets the trade count. If any other list is shorter, indexing runs
                // past its end and throws into the catch below, which ends the loop early with the
                // trades added so far.
                for (int i = 0; i < sDTs.Length; i++)
                {
                    CompanyRowInfo compRow = MarketsInfoService.Instance.GetCompanyInfo(sSyms[i]);
                    // Items whose market is unknown or whose id is not numeric are skipped
                    // silently, so the result can hold fewer trades than the id list.
                    if (compRow != null && ConversionUtils.IsNumeric(sDTs[i]))
                    {
                        BigTradeStreamerMessageInfo pMessage = new BigTradeStreamerMessageInfo();
                        pMessage.Company = compRow;
                        pMessage.Id = new FieldInfo(FieldType.String, "2890", sDTs[i]);
                        // The sequence item supplies the ddMMyyyy part and the time item the
                        // HHmmssfff part, so the two are joined in that order before exact
                        // parsing.
                        pMessage.DateTime = ConversionUtils.ParseExactToDateTime(string.Format("{0}{1}", sSeqs[i], sTims[i]), "ddMMyyyyHHmmssfff");
                        pMessage.Last = new FieldInfo(FieldType.Double, "6", sPris[i], compRow.Symbol);
                        pMessage.LastVolume = new FieldInfo(FieldType.Double, "2569", sVols[i], compRow.Symbol);
                        // The value is price times volume rather than the streamed value field;
                        // for example, a price of 2.5 and a volume of 400 give 1000.
                        var totlVlue= ConversionUtils.ToDouble_WithHandlingSpecificValues(sPris[i]) * ConversionUtils.ToDouble_WithHandlingSpecificValues(sVols[i]);
                        pMessage.LastValue = new FieldInfo(FieldType.Double, "8158", ConversionUtils.ToString(totlVlue), compRow.Symbol);
                        pMessage.Direction = new FieldInfo(FieldType.String, "1015", dirct[i]);
                        pMessage.Split = new FieldInfo(FieldType.String, "371", splts[i]);
                        pMessage.TradeState = new FieldInfo(FieldType.String, "6524", tSta1[i]);
                        items.Add(pMessage);
                    }
                }
            }
            catch (Exception e)
            {
				ServerLogger.Instance.LogError(e);
            }

            return items;
        }

        /// <summary>
        /// Returns null instead of throwing for a missing key, which is what the null checks on the
        /// fields above test for.
        /// </summary>
        private string GetValue(string fieldKey, Dictionary<string, string> fields)
        {
            if (!fields.ContainsKey(fieldKey))
                return null;

            return fields[fieldKey];
        }
    }
}
