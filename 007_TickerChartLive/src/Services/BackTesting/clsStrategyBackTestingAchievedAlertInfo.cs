/*
 * Holds one achieved back-testing alert as a plain property bag with no logic. Identifiers, the
 * achieved time, symbol, price, interval, exit reason and signal type are all kept as strings,
 * alongside a cancellation flag and an integer audio file. Values pass through the setters
 * unchanged, with no parsing or validation.
 */
namespace TickerChartLive.Services.BackTesting
{
    public class clsStrategyBackTestingAchievedAlertInfo
    {
        /// <summary>
        /// بطاقة تعريف
        /// </summary>
        private string id;

        /// <summary>
        /// No constructor sets anything, so every string property stays null, IsCancelled false and
        /// AudioFile 0 until assigned.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// معرف الإستراتيجية
        /// </summary>
        private string strategyId;

        public string StrategyId
        {
            get
            {
                return strategyId;
            }
            set
            {
                strategyId = value;
            }
        }

        /// <summary>
        /// تاريخ الإنجاز
        /// </summary>
        private string achievedDateTime;

        /// <summary>
        /// Kept as text, not DateTime, so callers format and parse it themselves; a value that is
        /// not a valid date is stored exactly as given.
        /// </summary>
        public string AchievedDateTime
        {
            get
            {
                return achievedDateTime;
            }
            set
            {
                achievedDateTime = value;
            }
        }

        /// <summary>
        /// شركة الرمز
        /// </summary>
        private string companySymbol;

        public string CompanySymbol
        {
            get
            {
                return companySymbol;
            }
            set
            {
                companySymbol = value;
            }
        }

        /// <summary>
        /// سعر
        /// </summary>
        private string price;

        /// <summary>
        /// Price is a string as well, so any numeric comparison needs parsing by the caller.
        /// </summary>
        public string Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }

        /// <summary>
        /// فتره
        /// </summary>
        private string interval;

        public string Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        /// <summary>
        /// ملغاء
        /// </summary>
        private bool isCancelled;

        /// <summary>
        /// The only bool here; it defaults to false, so a new instance counts as not cancelled.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return isCancelled;
            }
            set
            {
                isCancelled = value;
            }
        }

        /// <summary>
        /// سبب الخروج
        /// </summary>
        private string exitReason;

        public string ExitReason
        {
            get
            {
                return exitReason;
            }
            set
            {
                exitReason = value;
            }
        }

        /// <summary>
        /// نوع إشارة الإختبار
        /// </summary>
        private string backTestingSignalType;

        /// <summary>
        /// Stored as free text; nothing here limits it to a fixed set of signal types.
        /// </summary>
        public string BackTestingSignalType
        {
            get
            {
                return backTestingSignalType;
            }
            set
            {
                backTestingSignalType = value;
            }
        }

        /// <summary>
        /// ملف صوتي
        /// </summary>
        private int audioFile;

        /// <summary>
        /// Same int type and name as AudioFile on clsStrategyBackTestingAlertInfo; it holds 0 until
        /// set.
        /// </summary>
        public int AudioFile
        {
            get
            {
                return audioFile;
            }
            set
            {
                audioFile = value;
            }
        }
    }
}
