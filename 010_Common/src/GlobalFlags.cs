#region Imports

using System.Diagnostics;

#endregion

namespace Common
{
    public class GlobalFlags
    {
        /// <summary>The kinds of message by their number, as the form texts' numbers take them.</summary>
        public static class LogEnums
        {
            public const int Info = 0;
        }

        private static AppLoginType _LoginType;
        private static ApplicationLanguage _ApplicationLanguage;
        public static bool? _IsMac;

        public static AppLoginType LoginType
        {
            get { return _LoginType; }
            set { _LoginType = value; }
        }

        public static string ApplicationLanguageString
        {
            get { return ApplicationLanguage.ToString(); }
        }

        public static ApplicationLanguage ApplicationLanguage
        {
            // The getter is private, so callers read the language through IsArabic or
            // ApplicationLanguageString.
            private get { return _ApplicationLanguage; }
            set { _ApplicationLanguage = value; }
        }

        /// <summary>
        /// The format a date alone is shown in.
        /// </summary>
        public const string DateFormat = "yyyy/MM/dd";

        public static bool IsArabic
        {
            get { return ApplicationLanguage == ApplicationLanguage.ARABIC; }
        }

        /// <summary>
        /// The format of a ratio or other decimal figure: thousands separated, two decimals.
        /// </summary>
        public static string DecimalFigureFormat
        {
            get { return "#,##0.00"; }
        }

        /// <summary>
        /// The mark shown beside a value while its market waits for its session; readers strip it
        /// before reading the value as a number.
        /// </summary>
        public static string MarketWaitingSymbol
        {
            get { return "*"; }
        }

        public static int StandardFunctionExecutionLimit
        {
            get
            {
                return 4;
            }
        }
        public static int StandardScrollingLimit
        {
            get
            {
                return 2;
            }
        }

        public static bool IsMac
        {
            [DebuggerHidden]
            get
            {
                // The check runs once and its result is cached in _IsMac. _IsMac is public, so
                // code elsewhere can set it and skip the check.
                if (!_IsMac.HasValue)
                {
                    // The value is set to false before the call, so any exception, for example
                    // when the export is missing outside Wine, leaves the answer as false.
                    _IsMac = false;

                    try
                    {
                        // A non-empty version string from wine_get_version means the process is
                        // running under Wine.
                        if (!string.IsNullOrEmpty(Win32Functions.wine_get_version()))
                            _IsMac = true;
                    }
                    catch
                    { }
                }
                return _IsMac.Value;
            }
        }

        /// <summary>
        /// Works out the flags that are found rather than set (the Wine check behind IsMac); the
        /// language and the login type are set by the program's start and its login.
        /// </summary>
        public static void Init()
        {
            bool isMac = IsMac;
        }

        public static bool SlowDownUserInteraction
        {
            get
            {
                // Slowing down user interaction follows the Wine detection exactly.
                return IsMac;
            }
        }
        

        /// <summary>
        /// The app type defaults to Live until SetAppType is called.
        /// </summary>
        private static AppType _AppType = AppType.Live;
        public static bool inVisualStudio()
        {
            return Debugger.IsAttached;
        }
        public static bool SecureMW()
        {

            // The result of this call is discarded, so SecureMW always returns true.
            inVisualStudio();

            return true;
        }


        public static AppType AppType
        {
            get { return _AppType; }
        }

        public static void SetAppType(AppType appType)
        {
            _AppType = appType;
        }

        public static bool IsTrendPlus
        {
            get
            {
                // Both the real-time and the delayed Trend editions count as Trend Plus.
                return _AppType == AppType.TrendRealTime || _AppType == AppType.TrendDelayed;
            }
        }

        public static bool IsQuant
        {
            get
            {
                return _AppType == AppType.Quant;
            }
        }

        public static bool IsLive
        {
            get
            {
                return _AppType == AppType.Live;
            }
        }

        public static bool IsTrendPlusRealTime
        {
            get
            {
                return _AppType == AppType.TrendRealTime;
            }
        }

        public static bool UseTestingResponses
        {
            get
            {
                return false;
            }
        }

        public static bool UseRealTestingResponses
        {
            get
            {
                return false;
            }
        }
    }
}
