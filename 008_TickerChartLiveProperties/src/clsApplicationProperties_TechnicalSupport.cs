/*
 * Holds the support contact details: email, number and name, the working days and hours, and
 * WhatsApp, local and international phone numbers. Apart from the first three, each value is a
 * pair of Arabic and English strings. The class stores them as plain text and does no parsing,
 * formatting or language selection. The constructor fills every field, leaving email, number and
 * name as empty strings rather than null.
 */
using System;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Property to hold Data for TechnicalSupport
    /// </summary>
    [Serializable] //NOTE: Class MUST BE Serializable
    public class clsApplicationProperties_TechnicalSupport
    {
        //--- Support Email
        private string _Email;

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        //-- Support Number
        private string _Number;

        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        //-- Support Name
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        //-- Working Start Day In Arabic
        private string _WorkingDaysStartDayInArabic;

        /// <summary>
        /// Day names are free text with no link to DayOfWeek; the constructor default spans Sunday
        /// to Thursday.
        /// </summary>
        public string WorkingDaysStartDayInArabic
        {
            get { return _WorkingDaysStartDayInArabic; }
            set { _WorkingDaysStartDayInArabic = value; }
        }

        //-- Working Start Day In English
        private string _WorkingDaysStartDayInEnglish;

        public string WorkingDaysStartDayInEnglish
        {
            get { return _WorkingDaysStartDayInEnglish; }
            set { _WorkingDaysStartDayInEnglish = value; }
        }

        //-- Working End Day In Arabic
        private string _WorkingDaysEndDayInArabic;

        public string WorkingDaysEndDayInArabic
        {
            get { return _WorkingDaysEndDayInArabic; }
            set { _WorkingDaysEndDayInArabic = value; }
        }
        //-- Working End Day In English
        private string _WorkingDaysEndDayInEnglish;

        public string WorkingDaysEndDayInEnglish
        {
            get { return _WorkingDaysEndDayInEnglish; }
            set { _WorkingDaysEndDayInEnglish = value; }
        }

        //-- Working Start Time In Arabic
        private string _WorkingDaysStartTimeInArabic;

        /// <summary>
        /// Times are stored as display text, not as TimeSpan or DateTime, so nothing here validates
        /// or converts them.
        /// </summary>
        public string WorkingDaysStartTimeInArabic
        {
            get { return _WorkingDaysStartTimeInArabic; }
            set { _WorkingDaysStartTimeInArabic = value; }
        }
        //-- Working Start Time In English
        private string _WorkingDaysStartTimeInEnglish;

        public string WorkingDaysStartTimeInEnglish
        {
            get { return _WorkingDaysStartTimeInEnglish; }
            set { _WorkingDaysStartTimeInEnglish = value; }
        }

        //-- Working End Time In Arabic
        private string _WorkingDaysEndTimeInArabic;

        public string WorkingDaysEndTimeInArabic
        {
            get { return _WorkingDaysEndTimeInArabic; }
            set { _WorkingDaysEndTimeInArabic = value; }
        }
        //-- Working End Time In English
        private string _WorkingDaysEndTimeInEnglish;

        public string WorkingDaysEndTimeInEnglish
        {
            get { return _WorkingDaysEndTimeInEnglish; }
            set { _WorkingDaysEndTimeInEnglish = value; }
        }


        //-- WhatsApp Phone In Arabic
        private string _WhatsAppPhoneInArabic;

        /// <summary>
        /// Both WhatsApp properties start with the same number, and the two language variants
        /// differ only if a caller sets them separately.
        /// </summary>
        public string WhatsAppPhoneInArabic
        {
            get { return _WhatsAppPhoneInArabic; }
            set { _WhatsAppPhoneInArabic = value; }
        }
        //-- WhatsApp Phone In English
        private string _WhatsAppPhoneInEnglish;

        public string WhatsAppPhoneInEnglish
        {
            get { return _WhatsAppPhoneInEnglish; }
            set { _WhatsAppPhoneInEnglish = value; }
        }


        //-- Saudi Phone In Arabic
        private string _SaudiPhoneInArabic;

        public string SaudiPhoneInArabic
        {
            get { return _SaudiPhoneInArabic; }
            set { _SaudiPhoneInArabic = value; }
        }
        //-- Saudi Phone In English
        private string _SaudiPhoneInEnglish;

        public string SaudiPhoneInEnglish
        {
            get { return _SaudiPhoneInEnglish; }
            set { _SaudiPhoneInEnglish = value; }
        }


        //-- International Phone In Arabic
        private string _InternationalPhoneInArabic;

        /// <summary>
        /// The international defaults put the plus sign at the end of the text rather than at the
        /// front, unlike the WhatsApp default.
        /// </summary>
        public string InternationalPhoneInArabic
        {
            get { return _InternationalPhoneInArabic; }
            set { _InternationalPhoneInArabic = value; }
        }
        //-- International Phone In English
        private string _InternationalPhoneInEnglish;

        public string InternationalPhoneInEnglish
        {
            get { return _InternationalPhoneInEnglish; }
            set { _InternationalPhoneInEnglish = value; }
        }



        

        public clsApplicationProperties_TechnicalSupport()
        {
            // Empty strings rather than null, so string operations on a new instance do not throw.
            Email = string.Empty;
            Number = string.Empty;
            Name = string.Empty;

            WorkingDaysStartDayInArabic = "الأحد";
            WorkingDaysStartDayInEnglish = "Sunday";
            WorkingDaysEndDayInArabic = "الخميس";
            WorkingDaysEndDayInEnglish = "Thursday";
            // The Arabic time defaults use the same Latin text as the English ones; only the day
            // names differ between the two languages.
            WorkingDaysStartTimeInArabic = "9:30AM";
            WorkingDaysStartTimeInEnglish = "9:30AM";
            WorkingDaysEndTimeInArabic = "3:30PM";
            WorkingDaysEndTimeInEnglish = "3:30PM";

            WhatsAppPhoneInArabic = "+966555010100";
            WhatsAppPhoneInEnglish = "+966555010100";

            // The Saudi and international defaults share the same digits, and the international
            // form only adds the plus sign.
            SaudiPhoneInArabic = "920000000";
            SaudiPhoneInEnglish = "920000000";
            InternationalPhoneInArabic = "920000000+";
            InternationalPhoneInEnglish = "920000000+";
        }


    }
}
