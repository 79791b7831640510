/*
 * Parses advance/decline response text into three parallel lists: dates, advance counts and
 * decline counts. The text is split into lines, and each line is split on commas. A row is kept
 * only if it has exactly four fields, its date has the expected length and both counts are
 * numeric; other rows are skipped without error.
 */
using Common;
using Common.ServerLogger;
using System;
using TickerChartLive.Services.ADLine;

namespace TickerChartLive.Loaders.ADLineIndicator
{
    public class AdLineParser
    {
        /// <summary>
        /// Returns null for null or empty input and after any exception. Otherwise it returns an
        /// info object, whose lists may be empty if no row passed the checks.
        /// </summary>
        public ADLineIndicatorInfo ParseAdLineDataResponse(string adLineData)
        {
            ADLineIndicatorInfo info;
            string[] lines;
            try
            {
                if (string.IsNullOrEmpty(adLineData))
                {
                    return null;
                }

                info = new ADLineIndicatorInfo();
                lines = adLineData.Split(new string[] { ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955616417) }, StringSplitOptions.None);
                int i = 0;

                while (i < lines.Length)
                {
                    string[] fields = lines[i].Split(',');
                    string dateText;
                    string advanceText;
                    string declineText;
                    // Field 0 is ignored. For a row such as "x,D,12,7", D is the date, Advance
                    // gets 12 and Decline gets 7.
                    if (fields.Length == 4)
                    {
                        dateText = fields[1];
                        advanceText = fields[2];
                        declineText = fields[3];
                        // Checking the date's length against the format's length rejects malformed
                        // dates before ParseExact is tried. ParseExact would throw, the catch
                        // would then fire, and all rows parsed so far would be lost.
                        if (dateText.Length == ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251872263).Length && ConversionUtils.IsNumeric(advanceText) && ConversionUtils.IsNumeric(declineText))
                        {
                            // ToOADate gives days since 30 December 1899, with the time of day as
                            // a fraction. The int cast drops that fraction, so noon (x.5) becomes
                            // day x. All three lists are appended together so that one index
                            // refers to one row.
                            info.Date.Add((int)ConversionUtils.ParseExactToDateTime(dateText, ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848992090)).ToOADate());
                            info.Advance.Add(ConversionUtils.ToInt(advanceText));
                            info.Decline.Add(ConversionUtils.ToInt(declineText));
                        }
                    }

                    i++;
                }

                return info;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        public AdLineParser()
        {
        }
    }
}
