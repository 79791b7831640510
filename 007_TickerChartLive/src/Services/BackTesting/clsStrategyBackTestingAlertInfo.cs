/*
 * Holds the settings for one back-testing alert: its ids, an email, the symbols it covers, an
 * audio file number and two delivery flags. The constructor fixes the starting state, and after
 * that the properties store whatever they are given.
 */
namespace TickerChartLive.Services.BackTesting
{
    public class clsStrategyBackTestingAlertInfo
    {
        #region [Constructor]

        public clsStrategyBackTestingAlertInfo()
        {
            // Starts as an empty array, not null, so a new instance can be enumerated at once. The
            // setter still accepts null, so this holds only until a caller assigns a value.
            this.SelectedSymbols = new string[] { };
            // By default, delivery to the application is on and mobile notifications are off.
            this.Send_Application = true;
            this.Send_MobileNotification = false;
        }

        #endregion [Constructor]

        /// <summary>
        /// بطاقة تعريف
        /// </summary>
        private string id;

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
        /// بريد إلكتروني
        /// </summary>
        private string email;

        /// <summary>
        /// Email is not checked for form and stays null until set; nothing ties it to either send
        /// flag.
        /// </summary>
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
            }
        }

        /// <summary>
        /// الرموز المختارة
        /// </summary>
        private string[] selectedSymbols;

        public string[] SelectedSymbols
        {
            get
            {
                return selectedSymbols;
            }
            set
            {
                selectedSymbols = value;
            }
        }

        /// <summary>
        /// إرسال التطبيق
        /// </summary>
        private bool sendApplication;

        public bool Send_Application
        {
            get
            {
                return sendApplication;
            }
            set
            {
                sendApplication = value;
            }
        }

        /// <summary>
        /// ملف صوتي
        /// </summary>
        private int audioFile;

        /// <summary>
        /// Not set by the constructor, so it stays 0 until assigned.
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

        /// <summary>
        /// إرسال الهاتف النقال
        /// </summary>
        private bool sendMobileNotification;

        public bool Send_MobileNotification
        {
            get
            {
                return sendMobileNotification;
            }
            set
            {
                sendMobileNotification = value;
            }
        }
    }

}
