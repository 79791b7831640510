/*
 * Holds the fixed English texts and numbers that the main menu reads: captions of the Add and Help
 * menus, numbered entries of the My Account menu, the Tools menu's text numbers, the restart
 * message and class numbers. Nothing here holds changing state or runs logic, so callers may read
 * any member at any time and in any order. Strings, the Help captions, Locale and ClassName are
 * const, so their values are copied into each caller when it compiles. TextList builds its
 * TextInfo objects once, when the class is first touched, and FormNameType gets its numbers from
 * declaration order.
 */
namespace TickerChartLive.Views.Controls.MainMenu
{
    /// <summary>
    /// Captions of the Add menu, handed to TcTextTranslation.ArabizingFormText with their text numbers.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Some names end in an underscore and some do not, for example MenuItem__Chart_ and
        /// MenuItem__Time_Sales. These are different identifiers, so a caller must spell each name
        /// exactly as written here.
        /// </summary>
        internal const string Group__Add_Items_ = "Add Items";
        internal const string MenuItem__MarketWatch_ = "MarketWatch";
        internal const string MenuItem__Chart_ = "Chart";
        internal const string MenuItem__New_ = "New";
        internal const string MenuItem__From_XML_File_ = "From XML File";
        internal const string MenuItem__My_Screen_ = "My Screen";
        /// <summary>
        /// The ampersand is a plain character of the string. WinForms menu items treat a single
        /// &amp; as a mnemonic marker, so how this caption appears depends on the control that
        /// receives it.
        /// </summary>
        internal const string MenuItem__Time_Sales = "Time & Sales";
        internal const string MenuItem__Market_Depth_by_Order = "Market Depth by Order";
        internal const string MenuItem__Market_Depth_by_Price = "Market Depth by Price";
        internal const string MenuItem__Company_Strategy_Report = "Company Strategy Report";
        internal const string MenuItem__Company_Quote = "Company Quote";
        internal const string MenuItem__Trades_Summary = "Trades Summary";
        internal const string MenuItem__By_Trades = "By Trades";
        internal const string MenuItem__By_Volume = "By Volume";
        internal const string MenuItem__By_Value = "By Value";
        internal const string MenuItem__Trade_Analysis = "Trade Analysis";
        internal const string MenuItem__By_Time = "By Time";
        internal const string MenuItem__By_Price = "By Price";
        internal const string MenuItem__Historical_Liquidity = "Historical Liquidity";
        internal const string MenuItem__Financial_Reports = "Financial Reports";
        internal const string MenuItem__Company_Announcements = "Company Announcements";
        internal const string MenuItem__Company_Analysis = "Company Analysis";
        internal const string MenuItem__My_Watchlist_ = "My Watchlist";
        internal const string MenuItem__Strategy_BackTesting = "Strategy BackTesting";
        internal const string MenuItem__Strategy_Alarms = "Strategy Alarms";
    }

    /// <summary>
    /// Captions of the Help menu.
    /// </summary>
    internal static class TickerChartEasyLanguage
    {
        internal static class MainMenu
        {
            /// <summary>
            /// Help is the top caption. The names below it add a suffix to the MainMenuHelpItem_
            /// prefix, and the four entries of the How To Connect To submenu share a second
            /// HowToConnectTo_ part.
            /// </summary>
            internal const string MainMenuHelpItem = "Help";
            internal const string MainMenuHelpItem_TechnicalSupport = "Technical Support";
            internal const string MainMenuHelpItem_RemoteSupport = "Remote Support";
            internal const string MainMenuHelpItem_HowToConnectTo = "How To Connect To";
            internal const string MainMenuHelpItem_HowToConnectTo_ZenraNix = "ZenraNix";
            internal const string MainMenuHelpItem_HowToConnectTo_AmiBroker = "AmiBroker";
            internal const string MainMenuHelpItem_HowToConnectTo_Excel = "Excel";
            internal const string MainMenuHelpItem_HowToConnectTo_Others = "Others";
            internal const string MainMenuHelpItem_VideoTutorials = "Video Tutorials";
            internal const string MainMenuHelpItem_Shortcuts = "Shortcuts";
            internal const string MainMenuHelpItem_SecuringWorkSpace = "Securing WorkSpace";
            internal const string MainMenuHelpItem_SecuringTradingStrategy = "Securing Trading Strategy";
            internal const string MainMenuHelpItem_UploadFilterEquation = "Upload Filter Equation";
            internal const string MainMenuHelpItem_TechnicalStrategyTemaples = "Technical Strategy Templates";
            internal const string MainMenuHelpItem_DownloadMissingMarketsFlatFiles = "Download Missing Markets Flat Files";
            internal const string MainMenuHelpItem_Upgrade = "Upgrade";
            internal const string MainMenuHelpItem_AboutTickerChartLive = "About TickerChart Live";
        }
    }

    /// <summary>
    /// Numbered texts of the My Account menu. Their texts are not in the first commit: each entry
    /// gives back its own name.
    /// </summary>
    internal static class TextList
    {
        /// <summary>
        /// Wraps one text so that a numbered entry can be passed around as an object. Text is set
        /// only in the constructor, and its private setter stops code outside the class from
        /// changing it.
        /// </summary>
        internal sealed class TextInfo
        {
            internal TextInfo(string text)
            {
                Text = text;
            }

            internal string Text { get; private set; }
        }

        /// <summary>
        /// Each field is readonly and TextInfo's Text cannot be set from outside. A caller
        /// therefore gets the same object and the same text on every read, for as long as the
        /// program runs.
        /// </summary>
        internal static readonly TextInfo ApplicationTextInfo_109 = new TextInfo("ApplicationTextInfo_109");
        internal static readonly TextInfo CommunityTextInfo_76 = new TextInfo("CommunityTextInfo_76");
        internal static readonly TextInfo CommunityTextInfo_77 = new TextInfo("CommunityTextInfo_77");
        internal static readonly TextInfo SettingsTextInfo_50 = new TextInfo("SettingsTextInfo_50");
        internal static readonly TextInfo SettingsTextInfo_51 = new TextInfo("SettingsTextInfo_51");
        internal static readonly TextInfo SettingsTextInfo_52 = new TextInfo("SettingsTextInfo_52");
        internal static readonly TextInfo SettingsTextInfo_53 = new TextInfo("SettingsTextInfo_53");
        internal static readonly TextInfo SettingsTextInfo_54 = new TextInfo("SettingsTextInfo_54");
        internal static readonly TextInfo SettingsTextInfo_55 = new TextInfo("SettingsTextInfo_55");
        /// <summary>
        /// The Settings numbers jump from 55 to 91. The gap has no effect in code, because callers
        /// reach each entry by its field name, not by counting.
        /// </summary>
        internal static readonly TextInfo SettingsTextInfo_91 = new TextInfo("SettingsTextInfo_91");
        internal static readonly TextInfo SettingsTextInfo_92 = new TextInfo("SettingsTextInfo_92");
        internal static readonly TextInfo SettingsTextInfo_93 = new TextInfo("SettingsTextInfo_93");
        internal static readonly TextInfo SettingsTextInfo_94 = new TextInfo("SettingsTextInfo_94");
    }

    /// <summary>
    /// Text numbers of the Tools menu's captions, in the order the menu builds them.
    /// </summary>
    internal enum FormNameType
    {
        /// <summary>
        /// Values count from 0 in declaration order, so Tools is 0 and MarketWatchFilter is 10.
        /// Inserting, removing or moving a member shifts every later number, and then the menu asks
        /// for a different text.
        /// </summary>
        Tools,
        WatchList,
        StrategyWatchList,
        Alerts,
        SpecialColumn,
        TechnicalStrategy,
        FinancialStrategy,
        FreeColumn,
        AddEdit_StrategyBackTestingStrategies,
        ConditionalFormatting,
        MarketWatchFilter
    }
    /// <summary>
    /// Texts of the messages that the main menu shows.
    /// </summary>
    internal static class Locale
    {
        /// <summary>
        /// Callers reach this class as Locale.TickerChartLive. Inside Locale, the bare name
        /// TickerChartLive means this nested class, so code placed there must write
        /// global::TickerChartLive to reach the namespace.
        /// </summary>
        internal static class TickerChartLive
        {
            internal const string ApplicationHasToBeRestarted = "The application has to be restarted for the change to take effect.";
            internal const string Restart = "Restart";
        }
    }

    /// <summary>
    /// Text numbers of the classes whose texts the main menu shows.
    /// </summary>
    internal static class ClassName
    {
        /// <summary>
        /// These are plain ints, not an enum, so the compiler will not stop two classes from
        /// sharing a number. MainMenu and PreLoader must keep different values to stay apart.
        /// </summary>
        internal const int MainMenu = 0;
        internal const int PreLoader = 1;
    }
}
