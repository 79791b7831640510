/*
 * Holds only text constants, grouped in nested static classes by topic, so code names a field by
 * its path, such as JsonKeys.Login.Proxy.CachedUrls. The nesting also keeps equal texts apart,
 * such as the two "Name" keys. Every member is a const except LoginDataError.EOL, which is static
 * readonly because Environment.NewLine is a property read at run time and cannot be a compile-time
 * constant.
 */
using System;

namespace TickerChartLive.Loaders
{
    /// <summary>
    /// Names of the fields of the login server's JSON answer that LoadEssetionalDataService reads.
    /// Each key is the name of its member.
    /// </summary>
    public static class JsonKeys
    {
        /// <summary>
        /// Every group sits under Login, so a new key of the login answer belongs in the group of
        /// its topic or in a new nested class here.
        /// </summary>
        public static class Login
        {
            /// <summary>
            /// Holds a value to compare a field's text with, not a field name.
            /// </summary>
            public static class General
            {
                /// <summary>
                /// The value a switched-on flag holds.
                /// </summary>
                public const string True = "true";
            }

            public static class Proxy
            {
                /// <summary>
                /// In Proxy, CompaniesNamesFlag and TechnicalSupport, Data holds the group's own
                /// name, while the group's other constants hold plain field names.
                /// </summary>
                public const string Data = "Proxy";
                public const string Key = "Key";
                public const string Value = "Value";
                public const string CachedUrls = "CachedUrls";
            }

            public static class UserProperties
            {
                public const string UserID = "UserID";
                public const string LeastEndDateMessage = "LeastEndDateMessage";
                public const string AlertForSubscriptionEnds = "AlertForSubscriptionEnds";
                public const string SuperUser = "SuperUser";
            }

            public static class CompaniesNamesFlag
            {
                public const string Data = "CompaniesNamesFlag";
                public const string Stock = "Stock";
                public const string Name = "Name";
                public const string Flag = "Flag";
            }

            public static class DataServer
            {
                public const string SendFiltersToDataServer = "SendFiltersToDataServer";
                /// <summary>
                /// Same text as InitialsKeys.DataServer.Initials.FlatFilesIsEnabled, which the
                /// visitor login reads from the initial data; renaming one without the other makes
                /// the two readers look for different fields.
                /// </summary>
                public const string FlatFilesIsEnabled = "FlatFilesIsEnabled";
                public const string MaximumAllowedSubscribedTopicsPerMarket = "MaximumAllowedSubscribedTopicsPerMarket";
            }

            public static class WorkSpace
            {
                public const string WorkSpace_NeedToNotifyUserWhenUsingSharedWorkspaceIsEnabled = "WorkSpace_NeedToNotifyUserWhenUsingSharedWorkspaceIsEnabled";
            }

            public static class ServerLogger
            {
                public const string UsageLogging = "UsageLogging";
                public const string ExceptionsLogging = "ExceptionsLogging";
            }

            public static class Http
            {
                public const string TimerInterval = "TimerInterval";
            }

            public static class TechnicalSupport
            {
                public const string Data = "TechnicalSupport";
                /// <summary>
                /// Same text as CompaniesNamesFlag.Name; only the enclosing class tells the two
                /// apart.
                /// </summary>
                public const string Name = "Name";
                public const string Email = "Email";
                public const string Number = "Number";
            }

            public static class Documentation
            {
                public const string ContactInfo = "ContactInfo";
                public const string WorkingDaysStartDayInArabic = "WorkingDaysStartDayInArabic";
                public const string WorkingDaysEndDayInArabic = "WorkingDaysEndDayInArabic";
                public const string WorkingDaysStartTimeInArabic = "WorkingDaysStartTimeInArabic";
                public const string WorkingDaysEndTimeInArabic = "WorkingDaysEndTimeInArabic";
                public const string SaudiPhoneInArabic = "SaudiPhoneInArabic";
                public const string InternationalPhoneInArabic = "InternationalPhoneInArabic";
                public const string WhatsAppPhoneInArabic = "WhatsAppPhoneInArabic";
            }

            public static class LoginDataError
            {
                /// <summary>
                /// Two keys of message lists come first, followed by the keys of one message's
                /// parts.
                /// </summary>
                public const string Messages = "Messages";
                public const string AdvertisementsMessages = "AdvertisementsMessages";
                public const string MessageTitle = "MessageTitle";
                public const string MessageDescription = "MessageDescription";
                public const string MessageDescriptionSecondTier = "MessageDescriptionSecondTier";
                public const string MessageFooter = "MessageFooter";

                /// <summary>
                /// Text put before each message's title; the title stands alone.
                /// </summary>
                public const string Title = "";

                /// <summary>
                /// Line break between the parts of a message.
                /// </summary>
                public static readonly string EOL = Environment.NewLine;
            }
        }
    }
}
