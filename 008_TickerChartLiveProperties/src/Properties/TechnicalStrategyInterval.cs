/*
 * Provides one shared catalogue of the nine chart intervals used by technical strategies. Each
 * entry is a TechnicalStrategyIntervalInfo with an Arabic caption, an English caption and a short
 * code name. The private constructor builds the catalogue once and callers reach it through
 * Instance, so every caller sees the same objects. The two lookup methods turn a displayed caption
 * into its code name and a code name back into its full entry. Both scan the entries in a fixed
 * order and return null when nothing matches.
 */
namespace TickerChartLive_Properties.Properties
{
    public class TechnicalStrategyInterval
    {
        #region Properties
        /// <summary>
        /// All nine properties have private setters and are filled only in the constructor, so they
        /// are never null once Instance has returned.
        /// </summary>
        TechnicalStrategyIntervalInfo _OneMinute;
        public TechnicalStrategyIntervalInfo OneMinute
        {
            get { return _OneMinute; }
            private set { _OneMinute = value; }
        }

        TechnicalStrategyIntervalInfo _FiveMinute;
        public TechnicalStrategyIntervalInfo FiveMinute
        {
            get { return _FiveMinute; }
            private set { _FiveMinute = value; }
        }

        TechnicalStrategyIntervalInfo _FifteenMinutes;
        public TechnicalStrategyIntervalInfo FifteenMinutes
        {
            get { return _FifteenMinutes; }
            private set { _FifteenMinutes = value; }
        }

        TechnicalStrategyIntervalInfo _ThirtyMinutes;
        public TechnicalStrategyIntervalInfo ThirtyMinutes
        {
            get { return _ThirtyMinutes; }
            private set { _ThirtyMinutes = value; }
        }

        TechnicalStrategyIntervalInfo _SixtyMinutes;
        public TechnicalStrategyIntervalInfo SixtyMinutes
        {
            get { return _SixtyMinutes; }
            private set { _SixtyMinutes = value; }
        }

        TechnicalStrategyIntervalInfo _FourHours;
        public TechnicalStrategyIntervalInfo FourHours
        {
            get { return _FourHours; }
            private set { _FourHours = value; }
        }

        TechnicalStrategyIntervalInfo _OneDay;
        public TechnicalStrategyIntervalInfo OneDay
        {
            get { return _OneDay; }
            private set { _OneDay = value; }
        }

        TechnicalStrategyIntervalInfo _OneWeek;
        public TechnicalStrategyIntervalInfo OneWeek
        {
            get { return _OneWeek; }
            private set { _OneWeek = value; }
        }

        TechnicalStrategyIntervalInfo _OneMonth;
        public TechnicalStrategyIntervalInfo OneMonth
        {
            get { return _OneMonth; }
            private set { _OneMonth = value; }
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process; later reads
        /// return the same object.
        /// </summary>
        private static TechnicalStrategyInterval holder;
        public static TechnicalStrategyInterval Instance
        {
            get
            {
                if (holder == null)
                {
                    holder = new TechnicalStrategyInterval();
                }
                return holder;
            }
        }
        #endregion

        #region .ctor
        /// <summary>
        /// Private, so Instance is the only way to get the catalogue. For intraday intervals the
        /// code name is the minute count (4 hours gives "240"), and day, week and month use a
        /// single letter.
        /// </summary>
        private TechnicalStrategyInterval()
        {
            this.OneMinute = new TechnicalStrategyIntervalInfo("1 دقيقة", "1 Minute", "1");
            this.FiveMinute = new TechnicalStrategyIntervalInfo("5 دقائق", "5 Minutes", "5");
            this.FifteenMinutes = new TechnicalStrategyIntervalInfo("15 دقيقة", "15 Minutes", "15");
            this.ThirtyMinutes = new TechnicalStrategyIntervalInfo("30 دقيقة", "30 Minutes", "30");
            this.SixtyMinutes = new TechnicalStrategyIntervalInfo("60 دقيقة", "60 Minutes", "60");
            this.FourHours = new TechnicalStrategyIntervalInfo("4 ساعات", "4 Hours", "240");
            this.OneDay = new TechnicalStrategyIntervalInfo("يومي", "Day", "D");
            this.OneWeek = new TechnicalStrategyIntervalInfo("أسبوعي", "Week", "W");
            this.OneMonth = new TechnicalStrategyIntervalInfo("شهري", "Month", "M");
        }
        #endregion

        #region clsTechnicalStrategyIntervals Members

        /// <summary>
        /// Lists the same nine intervals in the same order as the properties, numbered 0 to 8;
        /// nothing in this class converts between these values and the entries.
        /// </summary>
        public enum Intervals
        {
            OneMinute = 0,
            FiveMinute = 1,
            FifteenMinutes = 2,
            ThirtyMinutes = 3,
            SixtyMinutes = 4,
            FourHours = 5,
            OneDay = 6,
            OneWeek = 7,
            OneMonth = 8
        }

        /// <summary>
        /// Compares the given code name with each entry's Name using an exact, case-sensitive match
        /// and returns the shared entry, not a copy. For example, "240" returns FourHours, while
        /// "4", "240 " and "d" each return null, and so does a null argument.
        /// </summary>
        public TechnicalStrategyIntervalInfo GetIntervalInfoFromIntervalName(string interval)
        {
            if (string.Equals(OneMinute.Name, interval))
            {
                return OneMinute;
            }

            if (string.Equals(FiveMinute.Name, interval))
            {
                return FiveMinute;
            }

            if (string.Equals(FifteenMinutes.Name, interval))
            {
                return FifteenMinutes;
            }

            if (string.Equals(ThirtyMinutes.Name, interval))
            {
                return ThirtyMinutes;
            }

            if (string.Equals(SixtyMinutes.Name, interval))
            {
                return SixtyMinutes;
            }

            if (string.Equals(FourHours.Name, interval))
            {
                return FourHours;
            }

            if (string.Equals(OneDay.Name, interval))
            {
                return OneDay;
            }

            if (string.Equals(OneWeek.Name, interval))
            {
                return OneWeek;
            }

            if (string.Equals(OneMonth.Name, interval))
            {
                return OneMonth;
            }

            // Reached when no entry matches, so callers must check for null before using the
            // result.
            return null;
        }

        /// <summary>
        /// Accepts a caption in either language, whatever the current language flag is, and returns
        /// the code name to pass to GetIntervalInfoFromIntervalName. For example, "4 Hours" returns
        /// "240" and "Day" returns "D"; the match is exact, so "4 hours" returns null.
        /// </summary>
        public string GetIntervalNameFromIntervalCaption(string intervalCaption)
        {
            // ArabicCaption and EnglishCaption are public fields, so if a caller changes one of
            // them on the shared entry, this lookup follows the new text.
            if(this.OneMinute.ArabicCaption == intervalCaption || this.OneMinute.EnglishCaption == intervalCaption)
            {
                return this.OneMinute.Name;
            }

            if(this.FiveMinute.ArabicCaption == intervalCaption || this.FiveMinute.EnglishCaption == intervalCaption)
            {
                return this.FiveMinute.Name;
            }

            if(this.FifteenMinutes.ArabicCaption == intervalCaption || this.FifteenMinutes.EnglishCaption == intervalCaption)
            {
                return this.FifteenMinutes.Name;
            }

            if(this.ThirtyMinutes.ArabicCaption == intervalCaption || this.ThirtyMinutes.EnglishCaption == intervalCaption)
            {
                return this.ThirtyMinutes.Name;
            }

            if(this.SixtyMinutes.ArabicCaption == intervalCaption || this.SixtyMinutes.EnglishCaption == intervalCaption)
            {
                return this.SixtyMinutes.Name;
            }

            if(this.FourHours.ArabicCaption == intervalCaption || this.FourHours.EnglishCaption == intervalCaption)
            {
                return this.FourHours.Name;
            }

            if(this.OneDay.ArabicCaption == intervalCaption || this.OneDay.EnglishCaption == intervalCaption)
            {
                return this.OneDay.Name;
            }

            if(this.OneWeek.ArabicCaption == intervalCaption || this.OneWeek.EnglishCaption == intervalCaption)
            {
                return this.OneWeek.Name;
            }

            if(this.OneMonth.ArabicCaption == intervalCaption || this.OneMonth.EnglishCaption == intervalCaption)
            {
                return this.OneMonth.Name;
            }

            // No caption matched. If this null is passed to GetIntervalInfoFromIntervalName, that
            // method also returns null.
            return null;
        }
        #endregion
    }
}
