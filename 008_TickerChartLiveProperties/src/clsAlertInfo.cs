/*
 * Plain serializable record of one alert: identity, type, equation description, timestamps, market
 * and symbols, message, delivery methods, interval and four status flags, all as auto-properties
 * with no checks.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsAlertInfo
    {
        public string ID { set; get; }

        public AlertType AlertType { set; get; }

        public clsEquationDescriptionInfo EquationDescriptionInfo { get; set; }

        public DateTime ExpiryTime { get; set; }
        
        public DateTime UpdatedAt { set; get; }

        public DateTime CreatedAt { set; get; }
       
        public string ReactivateOption { set; get; }

        public string Market { set; get; }

        /// <summary>
        /// An array with no initializer, so it is null until a caller assigns it.
        /// </summary>
        public string[] Symbols { set; get; }

        public string Message { set; get; }

        public clsAlertMethods AlertMethods { set; get; }

        public string Interval { set; get; }

        public bool IsDeleted { set; get; }

        public bool IsExpired { set; get; }

        public bool IsPaused { set; get; }

        public bool IsAchived { set; get; }
    }
}
