/*
 * Carries the details for writing a trading strategy to a file: the strategy's id and name, an
 * output path, optional email delivery, a user name and a ValidTill number. Only the constructor
 * sets values; everything else is plain storage.
 */
namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// حالة وصف الملف
    /// </summary>
    public class cls_TradingStrategyFileInfo
    {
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
        /// إسم الإستراتيجية
        /// </summary>
        private string strategyName;

        public string StrategyName
        {
            get
            {
                return strategyName;
            }
            set
            {
                strategyName = value;
            }
        }

        /// <summary>
        /// مسار الإخراج
        /// </summary>
        private string outputPath;

        public string OutputPath
        {
            get
            {
                return outputPath;
            }
            set
            {
                outputPath = value;
            }
        }

        /// <summary>
        /// إرسال البريد الإلكتروني
        /// </summary>
        private bool sendEmail;

        /// <summary>
        /// SendEmail and EmailAddress are independent; turning SendEmail on does not require an
        /// address here.
        /// </summary>
        public bool SendEmail
        {
            get
            {
                return sendEmail;
            }
            set
            {
                sendEmail = value;
            }
        }

        /// <summary>
        /// عنوان البريد الإلكتروني
        /// </summary>
        private string emailAddress;

        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
            }
        }

        /// <summary>
        /// إسم المستخدم
        /// </summary>
        private string userName;

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        /// <summary>
        /// Public as well as wrapped by ValidTill, so a write through either one changes the same
        /// value.
        /// </summary>
        public int _ValidTill;

        public int ValidTill
        {
            get
            {
                return _ValidTill;
            }
            set
            {
                _ValidTill = value;
            }
        }

        public cls_TradingStrategyFileInfo()
        {
            // UserName gets a starting value here instead of staying null.
            this.userName = bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035327463);
            // ValidTill starts at -1, not at the int default of 0.
            this._ValidTill = -1;
        }
    }
}
