/*
 * Turns chart period and interval selections into user-facing captions, compact codes and
 * screenshot labels, parses compact interval codes back, and reconciles periods with intervals.
 * Captions are built with TcTextTranslation.ArabizingFormText from a Persian default text and a
 * numeric argument, with string.Format filling in counts where the text has a placeholder. The
 * reconciliation methods compare EnumPeriods and EnumIntervals values with < and >, so they depend
 * on the declaration order of those enums. MapCustomPeriodToDefaultPeriod is the shared step that
 * lets GetAppropriatePeriod and GetServerPeriod treat a custom date range as the nearest fixed
 * period, and its day bounds equal the fixed counts in GetPeriodInDays. The class has no fields,
 * so the methods can be called in any order.
 */
using System;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.ChartIntervals
{
    /// <summary>
    /// نگاشت دوره و بازه و دوره سفارشی به متن مناسب 
    /// </summary>
    public static class IntervalPeriodMapper
    {
        /// <summary>
        /// نگاشت هر دوره به متن نمایشی در رابط کاربری
        /// </summary>
        /// <param name="tmpPeriod">نوع دوره</param>
        /// <returns>متن نمایشی</returns>
        public static string MapPeriodToText(EnumPeriods tmpPeriod)
        {
            switch (tmpPeriod)
            {
                case EnumPeriods.Period_1D:
                    return TcTextTranslation.ArabizingFormText("1 روز", 104);

                case EnumPeriods.Period_2D:
                    return TcTextTranslation.ArabizingFormText("2 روز", 105);

                case EnumPeriods.Period_3D:
                    return TcTextTranslation.ArabizingFormText("3 روز", 106);

                case EnumPeriods.Period_1W:
                    return TcTextTranslation.ArabizingFormText("1 هفته", 107);

                case EnumPeriods.Period_2W:
                    return TcTextTranslation.ArabizingFormText("2 هفته", 108);

                case EnumPeriods.Period_1M:
                    return TcTextTranslation.ArabizingFormText("1 ماه", 109);

                case EnumPeriods.Period_2M:
                    return TcTextTranslation.ArabizingFormText("2 ماه", 110);

                case EnumPeriods.Period_3M:
                    return TcTextTranslation.ArabizingFormText("3 ماه", 111);

                case EnumPeriods.Period_6M:
                    return TcTextTranslation.ArabizingFormText("6 ماه", 112);

                case EnumPeriods.Period_YTD:
                    return TcTextTranslation.ArabizingFormText("از ابتدای سال", 114);

                case EnumPeriods.Period_1Y:
                    return TcTextTranslation.ArabizingFormText("1 سال", 113);

                case EnumPeriods.Period_2Y:
                    return TcTextTranslation.ArabizingFormText("2 سال", 115);

                case EnumPeriods.Period_3Y:
                    return TcTextTranslation.ArabizingFormText("3 سال", 116);

                case EnumPeriods.Period_5Y:
                    return TcTextTranslation.ArabizingFormText("5 سال", 117);

                case EnumPeriods.Period_10Y:
                    return TcTextTranslation.ArabizingFormText("10 سال", 213);

                case EnumPeriods.Period_20Y:
                    return TcTextTranslation.ArabizingFormText("20 سال", 279);

                case EnumPeriods.Period_Max:
                    return TcTextTranslation.ArabizingFormText("حداکثر", 118);

                // The custom date range gets one fixed caption, whatever its StartDate and EndDate
                // are.
                case EnumPeriods.Period_CustomDate:
                    return TcTextTranslation.ArabizingFormText("چند سال", 321);
            }

            // Reached for any EnumPeriods value not listed above, so callers receive null rather
            // than an empty caption and must handle it.
            return null;
        }

        /// <summary>
        /// Returns false only for 3 through 10, so callers pick the "هر {0} ..." caption for those
        /// counts and the other form for counts below 3 or above 10; for example 4 gives false and
        /// 12 gives true, and zero or negative counts also give true.
        /// </summary>
        private static bool IsSingularIntervalCaption(int intervalRepeat)
        {
            return intervalRepeat < 3 || intervalRepeat > 10;
        }

        /// <summary>
        /// نگاشت هر بازه به متن نمایشی در رابط کاربری
        /// </summary>
        /// <param name="tmpInterval">نوع بازه</param>
        /// <param name="intervalRepeat">تعداد بازه</param>
        /// <returns>متن نمایشی</returns>
        public static string MapIntervalToText(EnumIntervals tmpInterval, int intervalRepeat)
        {
            // Minute intervals try exact named counts first and then build a caption from the
            // count; the other counted types special-case 1 and 2 and format the rest; unknown
            // types return null.
            switch (tmpInterval)
            {
                case EnumIntervals.Interval_Min1:
                    // The two range checks only narrow which named counts are tried; a count such
                    // as 3 or 25 matches nothing here and drops through to the general formatting
                    // below.
                    if (intervalRepeat <= 15)
                    {
                        switch (intervalRepeat)
                        {
                            case 1:
                                return TcTextTranslation.ArabizingFormText("هر دقیقه", 95);
                            case 2:
                                return TcTextTranslation.ArabizingFormText("دو دقیقه", 27);
                            case 5:
                                return TcTextTranslation.ArabizingFormText("هر 5 دقیقه", 96);
                            case 10:
                                return TcTextTranslation.ArabizingFormText("هر ده دقیقه", 97);
                            case 15:
                                return TcTextTranslation.ArabizingFormText("هر 15 دقیقه", 98);
                        }
                    }
                    if (intervalRepeat <= 30)
                    {
                        switch (intervalRepeat)
                        {
                            case 20:
                                return TcTextTranslation.ArabizingFormText("هر بیست دقیقه", 212);
                            case 30:
                                return TcTextTranslation.ArabizingFormText("هر 30 دقیقه", 99);
                        }
                    }
                    // 45 and 60 are named; every other count reaches the default branch, which
                    // always returns, so control never falls into the Daily case.
                    switch (intervalRepeat)
                    {
                        case 45:
                            return TcTextTranslation.ArabizingFormText("هر 45 دقیقه", 214);
                        case 60:
                            return TcTextTranslation.ArabizingFormText("هر 60 دقیقه", 100);
                        default:
                            // Whole multiples of 60 are shown in hours: 120 gives the two-hour
                            // caption, 240 gives 4 in the "هر {0} ساعت" form because 4 lies in 3
                            // to 10, and 720 gives 12 in the "{0} ساعته" form; a count of 0 also
                            // passes this test and is shown as 0 hours.
                            if (intervalRepeat % 60 == 0)
                            {
                                // The division is exact because of the modulus test above, for
                                // example 180 gives 3.
                                int hours = intervalRepeat / 60;
                                if (hours == 2)
                                {
                                    return TcTextTranslation.ArabizingFormText("دو ساعته", 26);
                                }
                                if (!IsSingularIntervalCaption(hours))
                                {
                                    return string.Format(TcTextTranslation.ArabizingFormText("هر {0} ساعت", 20), hours);
                                }
                                return string.Format(TcTextTranslation.ArabizingFormText("{0} ساعته", 15), hours);
                            }
                            // Remaining minute counts follow the same split: 3 minutes uses the
                            // "هر {0} دقیقه" form, while 90, which is not a multiple of 60 and is
                            // above 10, uses "{0} دقیقه ای".
                            if (!IsSingularIntervalCaption(intervalRepeat))
                            {
                                return string.Format(TcTextTranslation.ArabizingFormText("هر {0} دقیقه", 19), intervalRepeat);
                            }
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} دقیقه ای", 14), intervalRepeat);
                    }
                case EnumIntervals.Interval_Daily:
                    // Daily, weekly and monthly share one pattern: named captions for 1 and 2, the
                    // "هر {0} ..." form for 3 to 10 and the other form for anything else; for
                    // example 5 days gives "هر 5 روز" and 20 days gives "20 روزه".
                    switch (intervalRepeat)
                    {
                        case 1:
                            return TcTextTranslation.ArabizingFormText("روزانه", 104);
                        case 2:
                            return TcTextTranslation.ArabizingFormText("دو روزه", 105);
                        default:
                            if (!IsSingularIntervalCaption(intervalRepeat))
                            {
                                return string.Format(TcTextTranslation.ArabizingFormText("هر {0} روز", 21), intervalRepeat);
                            }
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} روزه", 16), intervalRepeat);
                    }
                case EnumIntervals.Interval_Weekly:
                    // Same split for weeks: 4 weeks uses "هر 4 هفته" and 12 weeks uses "12 هفته
                    // ای".
                    switch (intervalRepeat)
                    {
                        case 1:
                            return TcTextTranslation.ArabizingFormText("هفتگی", 107);
                        case 2:
                            return TcTextTranslation.ArabizingFormText("دو هفته", 108);
                        default:
                            if (!IsSingularIntervalCaption(intervalRepeat))
                            {
                                return string.Format(TcTextTranslation.ArabizingFormText("هر {0} هفته", 22), intervalRepeat);
                            }
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} هفته ای", 17), intervalRepeat);
                    }
                case EnumIntervals.Interval_Monthly:
                    // Same split for months: 6 months uses "هر 6 ماه" and 24 months uses "24 ماه
                    // ای".
                    switch (intervalRepeat)
                    {
                        case 1:
                            return TcTextTranslation.ArabizingFormText("ماهانه", 109);
                        case 2:
                            return TcTextTranslation.ArabizingFormText("دو ماهه", 110);
                        default:
                            if (!IsSingularIntervalCaption(intervalRepeat))
                            {
                                return string.Format(TcTextTranslation.ArabizingFormText("هر {0} ماه", 23), intervalRepeat);
                            }
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} ماه ای", 18), intervalRepeat);
                    }
                // Seasonal and yearly ignore intervalRepeat and always return one caption each.
                case EnumIntervals.Interval_Seasonal:
                    return TcTextTranslation.ArabizingFormText("هر فصل", 175);
                case EnumIntervals.Interval_Yearly:
                    return TcTextTranslation.ArabizingFormText("سالانه", 215);
                default:
                    return null;
            }
        }
        /// <summary>
        /// تبدیل بازه و تعداد به متن برای نمایش در تصاویر گرفته شده از نمودارها
        /// </summary>
        /// <param name="tmpInterval">نوع بازه</param>
        /// <param name="intervalRepeat">تعداد بازه</param>
        /// <returns>متن نمایشی</returns>
        public static string MapIntervalToScreenShotText(EnumIntervals tmpInterval, int intervalRepeat)
        {
            // Screenshot labels carry a count only for minute intervals; for every other type
            // intervalRepeat is ignored.
            switch (tmpInterval)
            {
                case EnumIntervals.Interval_Min1:
                    // A single minute shows just the caption; other counts are prefixed with the
                    // number and a space, so 5 becomes "5" followed by the minute caption.
                    if (intervalRepeat == 1)
                    {
                        return TcTextTranslation.ArabizingFormText("دقیقه ای", 272);
                    }
                    return Common.ConversionUtils.ToString(intervalRepeat) + " " + TcTextTranslation.ArabizingFormText("دقیقه ای", 272);
                case EnumIntervals.Interval_Daily:
                    return TcTextTranslation.ArabizingFormText("روزانه", 267);
                case EnumIntervals.Interval_Weekly:
                    return TcTextTranslation.ArabizingFormText("هفتگی", 268);
                case EnumIntervals.Interval_Monthly:
                    return TcTextTranslation.ArabizingFormText("ماهانه", 269);
                case EnumIntervals.Interval_Seasonal:
                    return TcTextTranslation.ArabizingFormText("فصلی", 270);
                case EnumIntervals.Interval_Yearly:
                    return TcTextTranslation.ArabizingFormText("سالانه", 271);
                default:
                    return null;
            }
        }

        /// <summary>
        /// نگاشت هر بازه به متن نمایشی در رابط کاربری
        /// </summary>
        /// <param name="tmpInterval">نوع بازه</param>
        /// <param name="intervalRepeat">تعداد بازه</param>
        /// <returns>متن نمایشی</returns>
        public static string MapIntervalToString(EnumIntervals tmpInterval, int intervalRepeat)
        {
            // Builds a short code: minute intervals become the count followed by "T", for example
            // 15 gives "15T", while every other listed type gives a fixed code starting with 1
            // whatever intervalRepeat is.
            switch (tmpInterval)
            {
                case EnumIntervals.Interval_Min1:
                    return Common.ConversionUtils.ToString(intervalRepeat) + "T";

                case EnumIntervals.Interval_Daily:
                    return "1D";

                case EnumIntervals.Interval_Weekly:
                    return "1W";

                case EnumIntervals.Interval_Monthly:
                    return "1M";

                case EnumIntervals.Interval_Seasonal:
                    return "1S";

                case EnumIntervals.Interval_Yearly:
                    return "1Y";
            }

            // Unlisted interval types yield an empty string, not null as the caption methods do.
            return "";
        }

        /// <summary>
        /// تعیین بازه و تعداد بازه مناسب با توجه به بازه‌ها و متن ورودی
        /// </summary>
        /// <param name="interval">نوع بازه</param>
        /// <param name="intervalRepeat">بازه ورودی از نخ</param>
        /// <param name="parsedInterval">بازه خروجی</param>
        /// <param name="parsedIntervalRepeat">تعداد بازه خروجی</param>
        /// <returns>آیا بازه مناسبی پیدا شده یا خیر</returns>
        public static bool TryParseIntervalForAnalysis(string interval, string intervalRepeat, out EnumIntervals parsedInterval, out int parsedIntervalRepeat)
        {
            // The out values are set before any check so that they hold Min1 and 1 on every false
            // return.
            parsedInterval = EnumIntervals.Interval_Min1;
            parsedIntervalRepeat = 1;

            if (string.IsNullOrEmpty(interval) || string.IsNullOrEmpty(intervalRepeat))
            {
                return false;
            }

            // Letters are matched as whole, case-sensitive strings; "W", "D" and "Y" ignore the
            // count and always give 1, while "T" takes its count from intervalRepeat through
            // Common.ConversionUtils.ToInt.
            switch (interval)
            {
                case "T":
                    parsedInterval = EnumIntervals.Interval_Min1;
                    parsedIntervalRepeat = Common.ConversionUtils.ToInt(intervalRepeat);
                    break;

                case "W":
                    parsedInterval = EnumIntervals.Interval_Weekly;
                    parsedIntervalRepeat = 1;
                    break;

                case "D":
                    parsedInterval = EnumIntervals.Interval_Daily;
                    parsedIntervalRepeat = 1;
                    break;

                case "S":
                    // Under "S" the count chooses the type: "12" gives Monthly and "4" gives
                    // Seasonal, each with a count of 1; any other count leaves the preset Min1 and
                    // 1 in place and the method still returns true.
                    switch (intervalRepeat)
                    {
                        case "12":
                            parsedInterval = EnumIntervals.Interval_Monthly;
                            parsedIntervalRepeat = 1;
                            break;

                        case "4":
                            parsedInterval = EnumIntervals.Interval_Seasonal;
                            parsedIntervalRepeat = 1;
                            break;
                    }
                    break;

                case "Y":
                    parsedInterval = EnumIntervals.Interval_Yearly;
                    parsedIntervalRepeat = 1;
                    break;

                // Any letter outside this list, including "M", makes the parse fail.
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// نگاشت دوره‌های برمبنای تاریخ سفارشی به دوره مناسب
        /// </summary>
        /// <param name="periodInfo">دوره</param>
        /// <param name="interval">بازه</param>
        /// <param name="intervalRepeat">تعداد بازه</param>
        /// <returns>دوره مناسب</returns>
        public static PeriodInfo GetAppropriatePeriod(PeriodInfo periodInfo,
                   EnumIntervals interval, int intervalRepeat)
        {
            // Custom date ranges are first reduced to the nearest fixed period so they can be
            // compared with the bounds PeriodRange gives for this interval and count.
            var currentPeriod = MapCustomPeriodToDefaultPeriod(periodInfo);
            PeriodRange tmpAppropriatePeriods = new PeriodRange(interval, intervalRepeat);

            // A period above the range's Max, or below its Default, is replaced by a new
            // PeriodInfo built from Default; a period inside keeps the caller's own PeriodInfo
            // instance, custom dates included.
            if (currentPeriod > tmpAppropriatePeriods.Max)
            {
                return new PeriodInfo(tmpAppropriatePeriods.Default);
            }
            else if (currentPeriod < tmpAppropriatePeriods.Default)
            {
                return new PeriodInfo(tmpAppropriatePeriods.Default);
            }
            else
            {
                return periodInfo;
            }
        }

        /// <summary>
        /// بررسی سازگاری بازه با دوره داده شده
        /// </summary>
        /// <param name="periodInfo">دوره</param>
        /// <param name="interval">بازه</param>
        /// <param name="intervalRepeat">تعداد بازه</param>
        /// <returns>مناسب بودن یا خیر</returns>
        public static bool IsValidPeriodForCurrentInterval(PeriodInfo periodInfo, EnumIntervals interval, int intervalRepeat)
        {
            // Each interval type sets a minimum, and for minutes a maximum, on the period by
            // comparing EnumPeriods values in declaration order.
            var period = periodInfo.Period;

            // Custom date ranges are accepted without any check, unlike GetAppropriatePeriod,
            // which maps them to a fixed period first.
            if (period == EnumPeriods.Period_CustomDate)
                return true;

            switch (interval)
            {
                case EnumIntervals.Interval_Min1:
                    // Counts divisible by 15, such as 15, 30, 45, 60 or 240, are allowed up to two
                    // years; any other count, such as 5 or 10 minutes, is allowed only up to three
                    // months.
                    if (intervalRepeat % 15 == 0)
                    {
                        // 15 دقیقه و بالاتر
                        if (period <= EnumPeriods.Period_2Y)
                            return true;
                    }
                    else if (period <= EnumPeriods.Period_3M)
                    {
                        return true;
                    }

                    return false;

                case EnumIntervals.Interval_Daily:
                    // The daily checks are cumulative: each threshold the count passes adds a
                    // larger minimum period and all must hold; for example 20 days passes 3, 7 and
                    // 14, so 1M is accepted and 2W is rejected, while a count of 1 meets no
                    // condition and accepts any period.
                    if (intervalRepeat == 2)
                    {
                        if (period < EnumPeriods.Period_2D)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat == 3)
                    {
                        if (period < EnumPeriods.Period_3D)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 3)
                    {
                        if (period < EnumPeriods.Period_1W)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 7)
                    {
                        if (period < EnumPeriods.Period_2W)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 14)
                    {
                        if (period < EnumPeriods.Period_1M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 30)
                    {
                        if (period < EnumPeriods.Period_2M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 60)
                    {
                        if (period < EnumPeriods.Period_3M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 90)
                    {
                        if (period < EnumPeriods.Period_6M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 180)
                    {
                        if (period < EnumPeriods.Period_YTD)
                        {
                            return false;
                        }
                    }
                    // default is true
                    return true;

                case EnumIntervals.Interval_Weekly:
                    // Weekly always needs at least one week, then minimums add up: 2 weeks needs
                    // 2W, 3 or more needs 1M, above 8 needs 2M, above 12 needs 3M and 24 or more
                    // needs YTD; for example 10 weeks with a 1M period is rejected.
                    if (period < EnumPeriods.Period_1W)
                    {
                        return false;
                    }

                    if (intervalRepeat == 2)
                    {
                        if (period < EnumPeriods.Period_2W)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat >= 3)
                    {
                        if (period < EnumPeriods.Period_1M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 8)
                    {
                        if (period < EnumPeriods.Period_2M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 12)
                    {
                        if (period < EnumPeriods.Period_3M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat >= 24)
                    {
                        if (period < EnumPeriods.Period_YTD)
                        {
                            return false;
                        }
                    }
                    // default is true
                    return true;

                case EnumIntervals.Interval_Monthly:
                    // Monthly needs at least one month; 2 months needs 2M, 3 needs 3M, 4 and 5
                    // need 6M, and counts above 6 need YTD.
                    if (period < EnumPeriods.Period_1M)
                    {
                        return false;
                    }

                    if (intervalRepeat == 2)
                    {
                        if (period < EnumPeriods.Period_2M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat == 3)
                    {
                        if (period < EnumPeriods.Period_3M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 3 && intervalRepeat < 6)
                    {
                        if (period < EnumPeriods.Period_6M)
                        {
                            return false;
                        }
                    }
                    if (intervalRepeat > 6)
                    {
                        if (period < EnumPeriods.Period_YTD)
                        {
                            return false;
                        }
                    }

                    // default is true
                    return true;

                case EnumIntervals.Interval_Seasonal:
                    // Seasonal and yearly ignore the count and set a single minimum period each.
                    if (period < EnumPeriods.Period_3M)
                    {
                        return false;
                    }
                    return true;

                case EnumIntervals.Interval_Yearly:
                    if (period < EnumPeriods.Period_1Y)
                    {
                        return false;
                    }
                    // default is true
                    return true;

                // Interval types not listed are treated as valid for any period.
                default:
                    return true;
            }
        }

        /// <summary>
        /// یافتن بازه مناسب با توجه به دوره انتخاب شده
        /// </summary>
        /// <param name="periodInfo">دوره</param>
        /// <param name="intervalInfo">بازه</param>
        /// <returns>بازه مناسب</returns>
        public static IntervalInfo GetAppropriateInterval(PeriodInfo periodInfo, IntervalInfo intervalInfo)
        {
            // Only the calendar dates of StartDate and EndDate are used, so the time of day does
            // not change the span.
            DateTime date = DateTime.Now.Date;
            date = periodInfo.EndDate;
            DateTime date2 = date.Date;
            date = periodInfo.StartDate;
            TimeSpan timeSpan = date2 - date.Date;
            double totalDays = timeSpan.TotalDays;
            // Spans up to 93 days keep the requested interval as it is.
            if (totalDays <= 93.0)
            {
                return intervalInfo;
            }
            // Between 93 and 730 days only minute intervals of 60 or more are kept; everything
            // else, weekly and monthly included, is replaced by a single daily interval; for
            // example a 400-day range with 15 minutes becomes Daily 1, while 240 minutes is kept.
            if (totalDays >= 93.0 && totalDays <= 730.0)
            {
                if (intervalInfo.Interval == EnumIntervals.Interval_Min1 && intervalInfo.IntervalRepeat >= 60)
                {
                    return intervalInfo;
                }
                return new IntervalInfo(EnumIntervals.Interval_Daily, 1, false);
            }
            // Past 730 days any interval at or after Daily in the enum order is kept, and minute
            // intervals of any length become Daily 1.
            if (totalDays >= 730.0)
            {
                if (intervalInfo.Interval >= EnumIntervals.Interval_Daily)
                {
                    return intervalInfo;
                }
                return new IntervalInfo(EnumIntervals.Interval_Daily, 1, false);
            }
            return new IntervalInfo(EnumIntervals.Interval_Daily, 1, false);
        }

        /// <summary>
        /// برگرداندن عدد دوره تاریخ سفارشی به دوره‌های تعریف شده
        /// </summary>
        /// <param name="periodInfo">دوره</param>
        /// <returns>دوره</returns>
        public static EnumPeriods MapCustomPeriodToDefaultPeriod(PeriodInfo periodInfo)
        {
            // Fixed periods pass through unchanged; only Period_CustomDate is converted.
            if (periodInfo.Period != EnumPeriods.Period_CustomDate)
            {
                return periodInfo.Period;
            }

            // Unlike GetAppropriateInterval, the full timestamps are subtracted here, so a time of
            // day on either date shifts the day count; a zero or negative span maps to 1D.
            TimeSpan timeSpan = periodInfo.EndDate - periodInfo.StartDate;
            double totalDays = timeSpan.TotalDays;

            // Each bound is inclusive and the first match wins: 45 days gives 2M, 93 gives 3M, 94
            // gives 6M and 400 gives 2Y; YTD is never returned, and spans above 7300 days give
            // Max.
            if (totalDays <= 1)
            {
                return EnumPeriods.Period_1D;
            }
            if (totalDays <= 2)
            {
                return EnumPeriods.Period_2D;
            }
            if (totalDays <= 3)
            {
                return EnumPeriods.Period_3D;
            }
            if (totalDays <= 7)
            {
                return EnumPeriods.Period_1W;
            }
            if (totalDays <= 14)
            {
                return EnumPeriods.Period_2W;
            }
            if (totalDays <= 31)
            {
                return EnumPeriods.Period_1M;
            }
            if (totalDays <= 62)
            {
                return EnumPeriods.Period_2M;
            }
            if (totalDays <= 93)
            {
                return EnumPeriods.Period_3M;
            }
            if (totalDays <= 186)
            {
                return EnumPeriods.Period_6M;
            }
            if (totalDays <= 365)
            {
                return EnumPeriods.Period_1Y;
            }
            if (totalDays <= 730)
            {
                return EnumPeriods.Period_2Y;
            }
            if (totalDays <= 1095)
            {
                return EnumPeriods.Period_3Y;
            }
            if (totalDays <= 1825)
            {
                return EnumPeriods.Period_5Y;
            }
            if (totalDays <= 3650)
            {
                return EnumPeriods.Period_10Y;
            }
            if (totalDays <= 7300)
            {
                return EnumPeriods.Period_20Y;
            }

            return EnumPeriods.Period_Max;
        }

        /// <summary>
        /// محاسبه دوره ارسالی به سرور برمبنای تعداد بازه
        /// </summary>
        /// <param name="periodInfo">دوره</param>
        /// <param name="interval">بازه انتخاب شده</param>
        /// <param name="intervalRepeat">تعداد بازه</param>
        /// <returns>دوره</returns>
        public static EnumPeriods GetServerPeriod(PeriodInfo periodInfo, EnumIntervals interval, int intervalRepeat)
        {
            // Custom dates are reduced to a fixed period before the server period is chosen.
            var currentPeriod = MapCustomPeriodToDefaultPeriod(periodInfo);

            // Daily and weekly requests ask for at least two years, so 1M becomes 2Y and 5Y stays
            // 5Y; monthly, seasonal and yearly always ask for Max; minute and any other types fall
            // through to the rules below.
            switch (interval)
            {
                case EnumIntervals.Interval_Daily:
                case EnumIntervals.Interval_Weekly:
                    return currentPeriod <= EnumPeriods.Period_2Y
                               ? EnumPeriods.Period_2Y
                               : currentPeriod;

                case EnumIntervals.Interval_Monthly:
                case EnumIntervals.Interval_Seasonal:
                case EnumIntervals.Interval_Yearly:
                    return EnumPeriods.Period_Max;
            }

            // YTD is checked before the per-count minimums, so a minute request with YTD always
            // asks for two years whatever its count.
            if (currentPeriod == EnumPeriods.Period_YTD)
            {
                return EnumPeriods.Period_2Y;
            }
            // Each listed minute count raises the period to a minimum but never lowers it; for
            // example 15 minutes with 1W gives 1M, 15 minutes with 6M stays 6M, and unlisted
            // counts such as 1 or 2 keep the current period.
            if (intervalRepeat == 240 && currentPeriod < EnumPeriods.Period_1Y)
            {
                return EnumPeriods.Period_1Y;
            }
            if (intervalRepeat == 60 && currentPeriod < EnumPeriods.Period_3M)
            {
                return EnumPeriods.Period_3M;
            }
            if ((intervalRepeat == 45 || intervalRepeat == 30) && currentPeriod < EnumPeriods.Period_2M)
            {
                return EnumPeriods.Period_2M;
            }
            if ((intervalRepeat == 20 || intervalRepeat == 15) && currentPeriod < EnumPeriods.Period_1M)
            {
                return EnumPeriods.Period_1M;
            }
            if (intervalRepeat == 10 && currentPeriod < EnumPeriods.Period_2W)
            {
                return EnumPeriods.Period_2W;
            }
            if (intervalRepeat == 5 && currentPeriod < EnumPeriods.Period_1W)
            {
                return EnumPeriods.Period_1W;
            }

            return currentPeriod;
        }


        /// <summary>
        /// دوره تناوب به روز را برمیگرداند.
        /// روزهای خارج از بازار محاسبه نمیشوند
        /// </summary>
        /// <param name="periodInfo">دوره</param>
        /// <param name="marketMaxDailyTradingDate">حداکثر تاریخ ثبت شده برای بازار</param>
        /// <returns>تعدادروزهای تناوب</returns>
        public static int GetPeriodInDays(PeriodInfo periodInfo, int marketMaxDailyTradingDate)
        {
            // The fixed counts are the same calendar-day spans that MapCustomPeriodToDefaultPeriod
            // uses as its upper bounds.
            EnumPeriods period = periodInfo.Period;
            switch (period)
            {
                case EnumPeriods.Period_1D:
                    return 1;
                case EnumPeriods.Period_2D:
                    return 2;
                case EnumPeriods.Period_3D:
                    return 3;
                case EnumPeriods.Period_1W:
                    return 7;
                case EnumPeriods.Period_2W:
                    return 14;
                case EnumPeriods.Period_1M:
                    return 31;
                case EnumPeriods.Period_2M:
                    return 62;
                case EnumPeriods.Period_3M:
                    return 93;
                case EnumPeriods.Period_6M:
                    return 186;
                case EnumPeriods.Period_YTD:
                    {
                        // marketMaxDailyTradingDate is read as an OLE Automation date, so the int
                        // counts whole days; the result counts days from 1 January of that date's
                        // year inclusively, so 1 January gives 1 and 1 February gives 32.
                        var maxDailyTradingDate = DateTime.FromOADate(marketMaxDailyTradingDate);
                        var ts2 = maxDailyTradingDate - new DateTime(maxDailyTradingDate.Year, 1, 1);
                        return (int)Math.Floor(ts2.TotalDays) + 1;
                    }
                case EnumPeriods.Period_1Y:
                    return 365;
                case EnumPeriods.Period_2Y:
                    return 730;
                case EnumPeriods.Period_3Y:
                    return 1095;
                case EnumPeriods.Period_5Y:
                    return 1825;
                case EnumPeriods.Period_10Y:
                    return 3650;
                case EnumPeriods.Period_20Y:
                    return 7300;
                // Max has no fixed length and leaves the switch to return -1.
                case EnumPeriods.Period_Max:
                    break;

                case EnumPeriods.Period_CustomDate:
                    {
                        // A custom range is measured from StartDate to the market's latest trading
                        // date rather than to EndDate; the floor drops a partial day, so a start
                        // at noon on the 10th and a latest date of the 20th give 9 plus 1, which
                        // is 10.
                        var maxDailyTradingDate = DateTime.FromOADate(marketMaxDailyTradingDate);
                        var ts2 = maxDailyTradingDate - periodInfo.StartDate;
                        return (int)Math.Floor(ts2.TotalDays) + 1;
                    }
            }

            // -1 is returned for Max and for any period value not listed.
            return -1;
        }
    }
}
