/*
 * Describes where an alert is delivered: clsAlertMethods holds one optional parameter object per
 * channel, and a channel counts as selected exactly when its object is set. Each parameter class
 * reports a fixed AlertMethodType and, where it has settings, flattens them into a comma-separated
 * string through ToString.
 */
using System;
using Common;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsAlertMethods
    {
        public clsAlertMethodParam_APP Application_Method { get; set; }
        
        public clsAlertMethodParam_EMAIL Email_Method { get; set; }
        
        public clsAlertMethodParam_SMS SMS_Method { get; set; }
        
        public clsAlertMethodParam_MOBILE Mobile_Method { get; set; }

        /// <summary>
        /// Null means the channel is off, so clearing a property is how a channel is deselected.
        /// </summary>
        public bool SendToApplication()
        {
            return Application_Method != null;
        }

        public bool SendToEmail()
        {
            return Email_Method != null;
        }

        public bool SendToSMS()
        {
            return SMS_Method != null;
        }

        public bool SendToMobile()
        {
            return Mobile_Method != null;
        }
    }

    [Serializable]
    public class clsAlertMethodParam_APP
    {
        private int m_Alert;

        public AlertMethodType MethodType
        {
            get { return AlertMethodType.APP; }
        }

        public int Alert { get { return m_Alert; } set { m_Alert = value; } }

        public bool ShowPopUp { get; set; }

        /// <summary>
        /// The pop-up flag comes first and the alert value second; this order is part of the
        /// string's format.
        /// </summary>
        public override string ToString()
        {
            return ConversionUtils.ToString(ShowPopUp) + "," +
            ConversionUtils.ToString(m_Alert);
        }
    }

    [Serializable]
    public class clsAlertMethodParam_SMS
    {
        public AlertMethodType MethodType
        {
            get { return AlertMethodType.SMS; }
        }

        public string CountryCode { get; set; }

        public string MobileNumber { get; set; }

        public override string ToString()
        {
            // Null parts concatenate as empty, so a missing country code gives a string that
            // starts with a comma.
            return CountryCode + "," + MobileNumber;
        }
    }

    [Serializable]
    public class clsAlertMethodParam_EMAIL
    {
        public AlertMethodType MethodType
        {
            get { return AlertMethodType.EMAIL; }
        }

        public string Email { get; set; }

        public override string ToString()
        {
            return Email;
        }
    }

    /// <summary>
    /// Has no settings; only its presence in Mobile_Method matters.
    /// </summary>
    [Serializable]
    public class clsAlertMethodParam_MOBILE
    {
        public AlertMethodType MethodType
        {
            get { return AlertMethodType.MOBILE; }
        }
    }
}
