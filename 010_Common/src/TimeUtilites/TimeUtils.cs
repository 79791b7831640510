/*
 * Converts times, treated as UTC, into the local time of the market a symbol belongs to. It also
 * renders a past date as relative English or Arabic text, such as "an hour ago". GetGMTTime and
 * GetCurrentSaudiTime both go through CorrectDateAccordingToTheTimeZone, which picks a time-zone
 * id by market abbreviation. GetTimeTextDependingOnCurrentTime measures a date's age against the
 * current QSE-zone time and passes the count and unit to GetTranslatedTime.
 */
using System;

namespace Common.TimeUtilites
{
    public static class TimeUtils
    {
        /// <summary>
        /// Returns the market-local time as an OLE Automation date, a double counting days and
        /// fractions of a day.
        /// </summary>
        public static double GetGMTTime(DateTime time, string companySymbol)
        {
            return CorrectDateAccordingToTheTimeZone(StringSearchUtil.GetMarketAbrvFromSymbol(companySymbol), time).ToOADate();
        }

        /// <summary>The IANA names of the Windows time zones that the markets below use.</summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> IanaNames = new System.Collections.Generic.Dictionary<string, string>
        {
            { "Arabian Standard Time", "Asia/Dubai" }, { "Arab Standard Time", "Asia/Riyadh" }, { "Egypt Standard Time", "Africa/Cairo" }
        };

        private static DateTime CorrectDateAccordingToTheTimeZone(String marketAbrv, DateTime time)
        {
            String timeZoneName;
            // Abbreviations not listed here return the time unchanged, with no conversion.
            switch (marketAbrv)
            {
                case "TAD":
                case "ULA":
                case "DFM":
                    timeZoneName = "Arabian Standard Time";
                    break;
                case "QSE":
                    timeZoneName = "Arab Standard Time";
                    break;
                case "EGX":
                    timeZoneName = "Egypt Standard Time";
                    break;
                case "BHB":
                    timeZoneName = "Arab Standard Time";
                    break;
                case "KSE":
                case "TSX":
                    timeZoneName = "Arab Standard Time";
                    break;
                default:
                    return time;
            }
            // FindSystemTimeZoneById throws if the id is absent from the machine's registry. Off
            // Windows the machine knows the zones by their IANA names.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                timeZoneName = IanaNames[timeZoneName];
            // Every id the switch can pick has an IANA entry, so the mapping lookup off Windows
            // always finds a name.
            var timezone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneName);
            // ConvertTimeFromUtc throws ArgumentException when time has DateTimeKind.Local; an
            // Unspecified kind is taken as UTC.
            return TimeZoneInfo.ConvertTimeFromUtc(time, timezone);

        }

        public static DateTime GetCurrentSaudiTime()
        {
            // QSE maps to Arab Standard Time, the same zone used for KSE, BHB and TSX.
            return CorrectDateAccordingToTheTimeZone("QSE", DateTime.UtcNow);
        }

        public static string GetTimeTextDependingOnCurrentTime(string date)
        {
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot parse.
            var diff = GetCurrentSaudiTime() - Convert.ToDateTime(date);
            Tuple<int, TimeInterval> time;

            // A date later than the current time gets only its day, abbreviated month and
            // two-digit year.
            if (diff.Ticks < 0)
                return Convert.ToDateTime(date).Date.ToString("dd-MMM-yy");

            // The unit is the largest whole part of the difference: 3 days 4 hours gives (3, Days)
            // and 2 hours 50 minutes gives (2, Hours); beyond six days the date itself is shown
            // instead.
            if (diff.Days > 6)
                time = new Tuple<int, TimeInterval>(diff.Days, TimeInterval.Other);
            else if (diff.Days >= 1)
                time = new Tuple<int, TimeInterval>(diff.Days, TimeInterval.Days);
            else if (diff.Hours >= 1)
                time = new Tuple<int, TimeInterval>(diff.Hours, TimeInterval.Hours);
            else
                time = new Tuple<int, TimeInterval>(diff.Minutes, TimeInterval.Minutes);

            // Counts of 0–2 keep their own digit, 3–10 become 3 and larger counts become 4, which
            // picks the phrase form; 25 minutes gives 4 and the text "25 minutes ago".
            var translationDigit = time.Item1 <= 2 ? time.Item1 : time.Item1 <= 10 ? 3 : 4;
            if (time.Item2 == 0 && translationDigit == 0)
                translationDigit = 1;
            // Other prints the date with the full month name instead of relative text.
            return time.Item2 == TimeInterval.Other ? Convert.ToDateTime(date).Date.ToString("dd-MMMM-yy") : GetTranslatedTime(time.Item2, translationDigit, time.Item1);
        }

        /// <summary>
        /// Digits 1 and 2 have fixed phrases; digits 3 and 4 give the same English text, but the
        /// Arabic uses one noun form for 3–10 and another for 11 and above.
        /// </summary>
        private static string GetTranslatedTime(TimeInterval curTimeInterval, int translationDigit, int value)
        {
            switch (curTimeInterval)
            {
                case TimeInterval.Minutes:
                    switch (translationDigit)
                    {
                        case 1:
                            return GlobalFlags.IsArabic ? "منذ دقيقة" : "a minute ago";
                        case 2:
                            return GlobalFlags.IsArabic ? "منذ دقيقتين" : "2 minutes ago";
                        case 3:
                            return string.Format(GlobalFlags.IsArabic ? "منذ {0} دقائق" : "{0} minutes ago", value);
                        default:
                            return string.Format(GlobalFlags.IsArabic ? "منذ {0} دقيقة" : "{0} minutes ago", value);
                    }
                case TimeInterval.Hours:
                    switch (translationDigit)
                    {
                        case 1:
                            return GlobalFlags.IsArabic ? "منذ ساعة" : "an hour ago";
                        case 2:
                            return GlobalFlags.IsArabic ? "منذ ساعتين" : "2 hours ago";
                        case 3:
                            return string.Format(GlobalFlags.IsArabic ? "منذ {0} ساعات" : "{0} hours ago", value);
                        default:
                            return string.Format(GlobalFlags.IsArabic ? "منذ {0} ساعة" : "{0} hours ago", value);
                    }
                case TimeInterval.Days:
                    switch (translationDigit)
                    {
                        case 0:
                            return GlobalFlags.IsArabic ? "اليوم" : "today";
                        case 1:
                            return GlobalFlags.IsArabic ? "منذ يوم" : "a day ago";
                        case 2:
                            return GlobalFlags.IsArabic ? "منذ يومين" : "2 days ago";
                        case 3:
                            return string.Format(GlobalFlags.IsArabic ? "منذ {0} أيام" : "{0} days ago", value);
                        default:
                            return string.Format(GlobalFlags.IsArabic ? "منذ {0} يوم" : "{0} days ago", value);
                    }
                default:
                    // Only Minutes, Hours and Days have phrases; any other unit yields null.
                    return null;
            }
        }
    }
}
