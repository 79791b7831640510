using Common;
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.Database
{
    public class FullDayFullMinuteMessagesParser
    {
        /// <summary>
        /// Parses the full-day layout of eight fields, with each row's timestamp in
        /// FULL_DAY_DATE_TIME. The result keeps input order but may be shorter than the company-id
        /// list, because skipped rows leave no entry, so result positions need not match input
        /// positions.
        /// </summary>
        public List<FullDayFullMinuteStreamerMessageInfo> GetFullDayParsedMessage(Dictionary<string, string> data)
        {
            // A missing key yields null here rather than throwing. Each null is then reported
            // through TcAssert, and if execution continues past that call, the Split of the null
            // string below throws NullReferenceException.
            string strCompanyIds = GetValue(data, FieldKeys.COMPANY_ID);
            string strDateTimes = GetValue(data, FieldKeys.FULL_DAY_DATE_TIME);
            string strOpens     = GetValue(data, FieldKeys.OPEN);
            string strHighs     = GetValue(data, FieldKeys.HIGH);
            string strLows      = GetValue(data, FieldKeys.LOW);
            string strCloses    = GetValue(data, FieldKeys.CLOSE);
            string vals         = GetValue(data, FieldKeys.VALUE);
            string volms        = GetValue(data, FieldKeys.VOLUME);

            ValidatorUtils.TcAssert(strCompanyIds != null, nameof(strCompanyIds));
            ValidatorUtils.TcAssert(strDateTimes  != null, nameof(strDateTimes));
            ValidatorUtils.TcAssert(strOpens      != null, nameof(strOpens));
            ValidatorUtils.TcAssert(strHighs      != null, nameof(strHighs));
            ValidatorUtils.TcAssert(strLows       != null, nameof(strLows));
            ValidatorUtils.TcAssert(strCloses     != null, nameof(strCloses));
            ValidatorUtils.TcAssert(vals          != null, nameof(vals));
            ValidatorUtils.TcAssert(volms         != null, nameof(volms));

            // Each list is split on ';' and every piece is trimmed, so 'A; B;' becomes 'A', 'B'
            // and an empty trailing entry that the loop skips. The other arrays are indexed by the
            // company-id position, so a field with fewer entries than companies throws
            // IndexOutOfRangeException once a kept row reaches past its end. Extra entries are
            // ignored.
            string[] companyIds = Array.ConvertAll(strCompanyIds.Split(';'), p => p.Trim());
            string[] fullDayDateTimes = Array.ConvertAll(strDateTimes.Split(';'), p => p.Trim());
            string[] opens = Array.ConvertAll(strOpens.Split(';'), p => p.Trim());
            string[] highs = Array.ConvertAll(strHighs.Split(';'), p => p.Trim());
            string[] lows = Array.ConvertAll(strLows.Split(';'), p => p.Trim());
            string[] closes = Array.ConvertAll(strCloses.Split(';'), p => p.Trim());
            string[] volumes = Array.ConvertAll(volms.Split(';'), p => p.Trim());
            string[] values = Array.ConvertAll(vals.Split(';'), p => p.Trim());

            List<FullDayFullMinuteStreamerMessageInfo> res = new List<FullDayFullMinuteStreamerMessageInfo>();
            // The bound i <= Length - 1 equals i < Length. Split returns at least one element, so
            // an empty id string gives one empty entry and an empty result.
            for (int i = 0; i <= companyIds.Length - 1; i++)
            {
                if (string.IsNullOrEmpty(companyIds[i]))
                    continue;

                // The lookup goes through the shared MarketsInfoService instance. A null answer
                // drops the row without any error.
                var companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(companyIds[i]);

                if (companyInfo == null)
                    continue;

                FullDayFullMinuteStreamerMessageInfo fullDayFullMinuteStreamerMessageInfo = new FullDayFullMinuteStreamerMessageInfo();
                fullDayFullMinuteStreamerMessageInfo.CompanyInfo = companyInfo;
                // The text is parsed and turned into an OLE Automation date: whole days plus the
                // time of day as a fraction, so 12:00 adds .5. That value is stored as a string in
                // DateTime, and OADate is read back from the stored string rather than taken from
                // the parsed value.
                fullDayFullMinuteStreamerMessageInfo.DateTime = ConversionUtils.ToString(ConversionUtils.ParseDateTime(fullDayDateTimes[i]).ToOADate());
                fullDayFullMinuteStreamerMessageInfo.OADate = ConversionUtils.ToDouble(fullDayFullMinuteStreamerMessageInfo.DateTime);
                fullDayFullMinuteStreamerMessageInfo.Open = ConversionUtils.ToDouble(opens[i]);
                fullDayFullMinuteStreamerMessageInfo.High = ConversionUtils.ToDouble(highs[i]);
                fullDayFullMinuteStreamerMessageInfo.Low = ConversionUtils.ToDouble(lows[i]);
                fullDayFullMinuteStreamerMessageInfo.Close = ConversionUtils.ToDouble(closes[i]);
                fullDayFullMinuteStreamerMessageInfo.Volume = ConversionUtils.ToDouble(volumes[i]);
                fullDayFullMinuteStreamerMessageInfo.Value = ConversionUtils.ToDouble(values[i]);

                // Rows are appended in input order.
                res.Add(fullDayFullMinuteStreamerMessageInfo);
            }

            return res;
        }

        /// <summary>
        /// Parses the full-minute layout of nine fields, with each row's date and time in separate
        /// DATE and TIME lists that must line up by position. It otherwise follows the same skip
        /// and ordering rules as the full-day method.
        /// </summary>
        public List<FullDayFullMinuteStreamerMessageInfo> GetFullMinuteParsedMessage(Dictionary<string, string> data)
        {
            string strCompanyIds = GetValue(data, FieldKeys.COMPANY_ID);
            string strDates      = GetValue(data, FieldKeys.DATE);
            string strTimes      = GetValue(data, FieldKeys.TIME);
            string strOpens      = GetValue(data, FieldKeys.OPEN);
            string strHighs      = GetValue(data, FieldKeys.HIGH);
            string strLows       = GetValue(data, FieldKeys.LOW);
            string strCloses     = GetValue(data, FieldKeys.CLOSE);
            string volms         = GetValue(data, FieldKeys.VOLUME);
            string vals          = GetValue(data, FieldKeys.VALUE);

            ValidatorUtils.TcAssert(strCompanyIds != null, nameof(strCompanyIds));
            ValidatorUtils.TcAssert(strDates      != null, nameof(strDates));
            ValidatorUtils.TcAssert(strTimes      != null, nameof(strTimes));
            ValidatorUtils.TcAssert(strOpens      != null, nameof(strOpens));
            ValidatorUtils.TcAssert(strHighs      != null, nameof(strHighs));
            ValidatorUtils.TcAssert(strLows       != null, nameof(strLows));
            ValidatorUtils.TcAssert(strCloses     != null, nameof(strCloses));
            ValidatorUtils.TcAssert(volms         != null, nameof(volms));
            ValidatorUtils.TcAssert(vals          != null, nameof(vals));

            string[] companyIds = Array.ConvertAll(strCompanyIds.Split(';'), p => p.Trim());
            string[] dates = Array.ConvertAll(strDates.Split(';'), p => p.Trim());
            string[] times = Array.ConvertAll(strTimes.Split(';'), p => p.Trim());
            string[] opens = Array.ConvertAll(strOpens.Split(';'), p => p.Trim());
            string[] highs = Array.ConvertAll(strHighs.Split(';'), p => p.Trim());
            string[] lows = Array.ConvertAll(strLows.Split(';'), p => p.Trim());
            string[] closes = Array.ConvertAll(strCloses.Split(';'), p => p.Trim());
            string[] volumes = Array.ConvertAll(volms.Split(';'), p => p.Trim());
            string[] values = Array.ConvertAll(vals.Split(';'), p => p.Trim());

            List<FullDayFullMinuteStreamerMessageInfo> res = new List<FullDayFullMinuteStreamerMessageInfo>();
            for (int i = 0; i <= companyIds.Length - 1; i++)
            {
                if (string.IsNullOrEmpty(companyIds[i]))
                    continue;

                var companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(companyIds[i]);

                if (companyInfo == null)
                    continue;

                FullDayFullMinuteStreamerMessageInfo fullDayFullMinuteStreamerMessageInfo = new FullDayFullMinuteStreamerMessageInfo();
                fullDayFullMinuteStreamerMessageInfo.CompanyInfo = companyInfo;
                // Date and time are joined with one space before parsing, so each pair must form
                // text that ParseDateTime accepts as a single value.
                fullDayFullMinuteStreamerMessageInfo.DateTime = ConversionUtils.ToString(ConversionUtils.ParseDateTime(dates[i] + " " + times[i]).ToOADate());
                fullDayFullMinuteStreamerMessageInfo.OADate = ConversionUtils.ToDouble_WithHandlingSpecificValues(fullDayFullMinuteStreamerMessageInfo.DateTime);
                fullDayFullMinuteStreamerMessageInfo.Open = ConversionUtils.ToDouble_WithHandlingSpecificValues(opens[i]);
                fullDayFullMinuteStreamerMessageInfo.High = ConversionUtils.ToDouble_WithHandlingSpecificValues(highs[i]);
                fullDayFullMinuteStreamerMessageInfo.Low = ConversionUtils.ToDouble_WithHandlingSpecificValues(lows[i]);
                fullDayFullMinuteStreamerMessageInfo.Close = ConversionUtils.ToDouble_WithHandlingSpecificValues(closes[i]);
                fullDayFullMinuteStreamerMessageInfo.Volume = ConversionUtils.ToDouble_WithHandlingSpecificValues(volumes[i]);
                fullDayFullMinuteStreamerMessageInfo.Value = ConversionUtils.ToDouble_WithHandlingSpecificValues(values[i]);

                res.Add(fullDayFullMinuteStreamerMessageInfo);
            }

            return res;
        }

        /// <summary>
        /// Returns null both when the key is missing and when it maps to null, so callers cannot
        /// tell these cases apart. A null dictionary throws NullReferenceException at ContainsKey.
        /// </summary>
        private string GetValue(Dictionary<string, string> data, string fieldKey)
        {
            if (!data.ContainsKey(fieldKey))
                return null; // it is OK

            return data[fieldKey];
        }
    }
}
