/*
 * Builds the file system locations and file extensions the application uses: a per-user data
 * folder under the local application data folder, the install folder of the running executable,
 * the user's Documents and Desktop folders, and relative fragments meant to be joined to some base
 * folder. The static constructor runs once, before the first member of FilesPaths is used. It
 * fills the extension fields and picks the user data folder from GlobalFlags.IsTrendPlus and
 * GlobalFlags.IsQuant as they stand at that moment. Most paths are expression-bodied properties
 * recomputed on every read, so they follow later changes to UserLocalAppDataPath or to the
 * extension fields. FlatDatabasePath is the only path that is resolved once and cached.
 */
using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// Static holder with no instances; all state sits in static fields shared by the whole
    /// process.
    /// </summary>
    public static class FilesPaths
    {
        
        #region Required Flags for properties
        /// <summary>
        /// Root of the per-user data folder. It is set to a value ending in a directory separator,
        /// so properties that append a folder name directly (such as PATH_BACKUP) get a well-formed
        /// child path. The public UserLocalAppDataPath setter writes this same field.
        /// </summary>
        public static string _UserLocalAppDataPath;

        /// <summary>
        /// The extension fields are static, not const, and get their values in the static
        /// constructor. Each read returns the current value, so the path properties that append
        /// them pick up any reassignment on their next access. Being non-const, they cannot be used
        /// in switch case labels or attribute arguments.
        /// </summary>
        public static string TRADING_STRATEGY_FILE_EXTENSION;

        public static string SECURED_TRADING_STRATEGY_TRACKING_FILE_EXTENSION;

        public static string LIVE_PAGE_EXTENSION;

        public static string CHART_PAGE_EXTENSION;

        public static string CHART_TEMPLATE_EXTENSION;

        public static string LIVE_SECURED_CONDITION_EXTENSION ;

        public static string LIVE_JSON_SECURED_CONDITION_EXTENSION;

        public static string LIVE_UPLOADED_FILTERS_EXTENSION;

        public static string LIVE_SECURED_CUSTOMINDICATORS_EXTENSION;

        public static string LIVE_SECURED_CUSTOMCOLUMN_EXTENSION;

        public static string LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION;

        public static string LIVE_SECURED_TECHNICALSTRATEGY_EXTENSION;

        public static string LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION;

        public static string LIVE_SECURED_FINANCIALCOLUMNS_EXTENSION;

        public static string LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION;

        public static string LIVE_SECURED_CONDITIONALFORMATTING_EXTENSION;

        public static string LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION;

        public static string LIVE_SECURED_TECHNICAL_STRATEGY_TEMPLATES_EXTENSION;

        public static string LIVE_CONDITION_EXTENSION;

        public static string LIVE_JSON_CONDITION_EXTENSION;

        // The tags of a filter in the XML filters file, the field separator of a filter line in
        // the files of older versions, and the mark that begins a filter's quote field id.
        public const string LIVE_CONDITION_ID_XML_TAG = "ID";
        public const string LIVE_CONDITION_EN_NAME_XML_TAG = "EnglishName";
        public const string LIVE_CONDITION_AR_NAME_XML_TAG = "ArabicName";
        public const string LIVE_CONDITION_FORMULA_XML_TAG = "Condition";
        public const string LIVE_CONDITION_EXCLUDE_INDEX_XML_TAG = "ExcludeIndexes";
        public const string LIVE_CONDITION_EXCLUDE_ETF_XML_TAG = "ExcludeETF";
        public const string LIVE_CONDITION_EXCLUDE_PARALLEL_XML_TAG = "ExcludeParallelMarket";
        public const string LIVE_CONDITION_INFO_SPLITTER = "|";
        public const string MARKETWATCH_FILTER_KEYWORD_MARK = "FILTER_";

        public static string LIVE_CUSTOMCOLUMN_EXTENSION;

        public static string LIVE_JSON_CUSTOMCOLUMN_EXTENSION;

        public static string LIVE_TECHNICALSTRATEGY_EXTENSION;

        public static string LIVE_JSON_TECHNICALSTRATEGY_EXTENSION;

        public static string LIVE_FINANCIALCOLUMNS_EXTENSION;

        public static string LIVE_JSON_FINANCIALCOLUMNS_EXTENSION;

        public static string LIVE_CONDITIONALFORMATTING_EXTENSION;

        public static string LIVE_JSON_CONDITIONALFORMATTING_EXTENSION;

        public static string LIVE_TODAY_NEWS_EXTENSION;

        public static string LIVE_TODAY_ANALYSIS_EXTENSION;

        public static string LIVE_CHART_NEWS_EXTENSION;

        public static string LIVE_TECHNICAL_STRATEGY_TEMPLATES_EXTENSION;

        public static string SINGLE_LIVE_WATCHLIST_EXTENSION;

        public static string LIVE_WATCHLISTS_EXTENSION;

        public static string LIVE_STRATEGIES_WATCHLISTS_EXTENSION;

        public static string LIVE_STRATEGIES_WATCH_EXTENSION;

        public static string LIVE_NOTES_EXTENSION;

        public static string WORKSPACE_EXTENSION;

        public static string ZIPPED_WORKSPACE_EXTENSION;

        public static string ICHR_EXTENSION;

        public static string TAR_EXTENSION;

        public static string INDICATOR_USAGE_EXTENSION;

        public static string LIVE_CUSTOM_INTERVAL_EXTENSION;

        public static string LIVE_SECURED_FREECOLUMNS_EXTENSION ;

        public static string LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION;

        public static string LIVE_FREE_COLUMNS_EXTENSION;

        public static string LIVE_JSON_FREE_COLUMNS_EXTENSION ;

        public static string LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION;

        public static string LIVE_SINGLE_TECHNICAL_STRATEGY_EXTENSION ;

        public static string LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION ;

        public static string LIVE_SINGLE_FINANCIAL_COLUMNS_EXTENSION;

        public static string LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION ;

        public static string LIVE_SINGLE_CUSTOM_COLUMN_EXTENSION ;

        public static string LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION ;

        public static string LIVE_SINGLE_CONDITIONAL_FORMATTING_EXTENSION;

        public static string LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION;

        public static string LIVE_SINGLE_FILTER_EXTENSION ;

        public static string LIVE_JSON_SINGLE_FILTER_EXTENSION ;

        public static string LIVE_SINGLE_CUSTOM_INDICATOR_EXTENSION ;

        public static string LIVE_JSON_SETTING_EXTENSION;

        /// <summary>
        /// Cache for FlatDatabasePath; null or empty means "not resolved yet", and the getter
        /// resolves it again on the next read.
        /// </summary>
        private static string _FlatDatabasePath;

        /// <summary>
        /// Sets the default data folder first and then overwrites it when either flag is on.
        /// IsTrendPlus is tested before IsQuant, so if both are true the IsTrendPlus folder wins.
        /// The flags are read only here, so setting them after FilesPaths has been touched does not
        /// move the data folder.
        /// </summary>
        static FilesPaths()
        {
            _UserLocalAppDataPath = string.Format("{0}{1}" + @"TickerChart.com{1}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.DirectorySeparatorChar);

            TRADING_STRATEGY_FILE_EXTENSION = ".itrdstg";

            SECURED_TRADING_STRATEGY_TRACKING_FILE_EXTENSION = ".scdingtrdstg";

            LIVE_PAGE_EXTENSION = ".ldpage";

            CHART_PAGE_EXTENSION = ".cpage";

            CHART_TEMPLATE_EXTENSION = ".ctemplate";

            LIVE_SECURED_CONDITION_EXTENSION = ".scldcndt";

            LIVE_JSON_SECURED_CONDITION_EXTENSION = ".scljcndt";

            LIVE_UPLOADED_FILTERS_EXTENSION = ".uplflgs";

            LIVE_SECURED_CUSTOMINDICATORS_EXTENSION = ".sclcustind";

            LIVE_SECURED_CUSTOMCOLUMN_EXTENSION = ".sclscustcol";

            LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION = ".scljstcust";

            LIVE_SECURED_TECHNICALSTRATEGY_EXTENSION = ".scldtecstg";

            LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION = ".scljstecstg";

            LIVE_SECURED_FINANCIALCOLUMNS_EXTENSION = ".scldfincsmns";

            LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION = ".scljsnfincsmns";

            LIVE_SECURED_CONDITIONALFORMATTING_EXTENSION = ".scldcfrmt";

            LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION = ".scljscfrmt";

            LIVE_SECURED_TECHNICAL_STRATEGY_TEMPLATES_EXTENSION = ".scldtstemplates";

            LIVE_CONDITION_EXTENSION = ".cldcndt";

            LIVE_JSON_CONDITION_EXTENSION = ".cljcndt";

            LIVE_CUSTOMCOLUMN_EXTENSION = ".cldcustmcol";

            LIVE_JSON_CUSTOMCOLUMN_EXTENSION = ".cljscustmcol";

            LIVE_TECHNICALSTRATEGY_EXTENSION = ".cldcustmtstg";

            LIVE_JSON_TECHNICALSTRATEGY_EXTENSION = ".cljscustmtstg";

            LIVE_FINANCIALCOLUMNS_EXTENSION = ".cldfcustmcols";

            LIVE_JSON_FINANCIALCOLUMNS_EXTENSION = ".cljsfcustmcols";

            LIVE_CONDITIONALFORMATTING_EXTENSION = ".ccfrmt";

            LIVE_JSON_CONDITIONALFORMATTING_EXTENSION = ".cjscfrmt";

            LIVE_TODAY_NEWS_EXTENSION = ".csmtd_ncmnts";

            LIVE_TODAY_ANALYSIS_EXTENSION = ".csmtd_nlyss";

            LIVE_CHART_NEWS_EXTENSION = ".cschrt_ncmnts";

            LIVE_TECHNICAL_STRATEGY_TEMPLATES_EXTENSION = ".cldtstemplates";

            SINGLE_LIVE_WATCHLIST_EXTENSION = ".cldwtchlst";

            LIVE_WATCHLISTS_EXTENSION = ".wldwtchlsts";

            LIVE_STRATEGIES_WATCHLISTS_EXTENSION = ".csdstgwtchlstg";

            LIVE_STRATEGIES_WATCH_EXTENSION = ".cwstrtgs";

            LIVE_NOTES_EXTENSION = ".cnotes";

            WORKSPACE_EXTENSION = ".scldwrkspc";

            ZIPPED_WORKSPACE_EXTENSION = ".tchrz";

            ICHR_EXTENSION = ".ichr";

            TAR_EXTENSION = ".trd";

            INDICATOR_USAGE_EXTENSION = ".tculsg";

            LIVE_CUSTOM_INTERVAL_EXTENSION = ".scstminterval";

            LIVE_SECURED_FREECOLUMNS_EXTENSION = ".scldfrclmns";

            LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION = ".scxjsnfclmns";

            LIVE_FREE_COLUMNS_EXTENSION = ".sclbfrclmn";

            LIVE_JSON_FREE_COLUMNS_EXTENSION = ".sclbjsnclmns";

            LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION = ".mncxcjsnfrclms";

            LIVE_SINGLE_TECHNICAL_STRATEGY_EXTENSION = ".tciscstrtg";

            LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION = ".jscxstrtg";

            LIVE_SINGLE_FINANCIAL_COLUMNS_EXTENSION = ".tlclfcltclms";

            LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION = ".jscltclms";

            LIVE_SINGLE_CUSTOM_COLUMN_EXTENSION = ".tclscostcol";

            LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION = ".csclsncl";

            LIVE_SINGLE_CONDITIONAL_FORMATTING_EXTENSION = ".tsclgcfrt";

            LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION = ".jlclsnfrt";

            LIVE_SINGLE_FILTER_EXTENSION = ".tccflt";

            LIVE_JSON_SINGLE_FILTER_EXTENSION = ".csclsnflt";

            LIVE_SINGLE_CUSTOM_INDICATOR_EXTENSION = ".xcscljbcstncl";

            LIVE_JSON_SETTING_EXTENSION = ".cljsstngs";

            // Leaves the flat database path unresolved so the first read of FlatDatabasePath
            // probes the disk.
            _FlatDatabasePath = null;

            // Both branches use the same "{0}{1}name{1}" layout as the default, so the trailing
            // separator that other properties depend on is kept.
            if (GlobalFlags.IsTrendPlus)
            {
                _UserLocalAppDataPath = string.Format("{0}{1}" + @"Lorvolio.com{1}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.DirectorySeparatorChar);
            }
            else if (GlobalFlags.IsQuant)
            {
                _UserLocalAppDataPath = string.Format("{0}{1}"+@"Lorvolio{1}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.DirectorySeparatorChar);
            }
        }
        #endregion

        /// <summary>
        /// Comes from Windows Forms, so this class needs the System.Windows.Forms assembly even for
        /// code that only wants a user data path.
        /// </summary>
        public static string ApplicationStartUpPath => System.Windows.Forms.Application.StartupPath;

        /// <summary>
        /// Setting this moves every property built on UserLocalAppDataPath, because those are
        /// recomputed on each read. It does not clear an already cached FlatDatabasePath. A new
        /// value should end with a separator, like the constructor's, for the properties that
        /// append folder names without one.
        /// </summary>
        public static string UserLocalAppDataPath
        {
            get { return _UserLocalAppDataPath; }

            set { _UserLocalAppDataPath = value; }
        }

        /// <summary>
        /// SpecialFolder.Personal resolves to the user's Documents folder on Windows.
        /// </summary>
        public static string UserDocumentsPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); } }

        public static string UserDeskTopPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Desktop); } }

        /// <summary>
        /// Read fresh from Environment on each access.
        /// </summary>
        public static string PATH_SYS32 { get { return Environment.SystemDirectory; } }

        /// <summary>
        /// Mid is 1-based, so this returns the first Length - 9 characters of the system directory.
        /// For example, a 19-character system directory yields its first 10 characters. It relies
        /// on the system directory having at least 9 characters; a negative length makes Mid throw.
        /// </summary>
        public static string PATH_WINDOWS { get { return Microsoft.VisualBasic.Strings.Mid(Environment.SystemDirectory, 1, Environment.SystemDirectory.Length - 9); } }


        #region Updaters
        /// <summary>
        /// Updater and helper executables are resolved beside the running executable, so they
        /// follow the install folder and not the user data folder. The hash file, the update folder
        /// and its actions file are those the updater (TickerChartUpdater, frmUpdater) reads.
        /// </summary>
        public static string PATH_HASH_FILE => $"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}HashFiles.txt";

        /// <summary>
        /// The actions file below is nested inside PATH_NEW_UPDATERS_FOLDER, so moving that folder
        /// moves it too.
        /// </summary>
        public static string PATH_CYVIVEL_USE_PUBLIC => $"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}TC-CYVIVEL.exe";

        public static string PATH_NEW_UPDATERS_FOLDER => $"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}newupdates";

        public static string PATH_ACTIONS_FILE => $@"{PATH_NEW_UPDATERS_FOLDER}{Path.DirectorySeparatorChar}actionsFile.txt";

        public static string PATH_TICKERCHART_UPDATER =>
        $@"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}TickerChartUpdater.exe";

        public static string PATH_TICKERCHART_WinRosEXE =>
        $@"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}TickerChart.exe";

        /// <summary>
        /// Unlike the updater paths above, this executable and the bootstrapper below are resolved
        /// under the user data folder, not beside the running executable.
        /// </summary>
        public static string PATH_SUPPORT_PROGRAM => $@"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Support.exe";



        /// <summary>
        /// Built from UserLocalAppDataPath at read time, so a changed data folder changes where the
        /// bootstrapper is looked for.
        /// </summary>
        public static string PATH_WEBVIEW2_BOOTSTRAPPER => $@"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}MicrosoftEdgeWebview2Setup.exe";
        #endregion



        /// <summary>
        /// Resolved beside the running executable, like the updater files.
        /// </summary>
        public static string PATH_CALSANOR_LIVE_DATA_PLUGIN =>
        $@"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}melbeza.dll";

        /// <summary>
        /// The archive name is "Live" followed by TAR_EXTENSION, read at each access, in the
        /// install folder.
        /// </summary>
        public static string PATH_FLAT_FILE_TAR => $@"{ApplicationStartUpPath}{Path.DirectorySeparatorChar}Live" + TAR_EXTENSION;

        /// <summary>
        /// Everything from here down to the icon paths is rooted in UserLocalAppDataPath and
        /// recomputed on each read.
        /// </summary>
        public static string PATH_VideoRecording_Dlls => $@"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}VideoRecordingDlls.zip";

        /// <summary>
        /// The log file names come in pairs per prefix, a current name and an OLD name, all in the
        /// same user data folder.
        /// </summary>
        public static string PATH_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}log.json";

        public static string ALNORA_PATH_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}ALNORA_log.json";

        public static string ALNORA_PATH_OLD_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}SNBlog.json";

        public static string TalsaTro_PATH_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Renvonex_log.json";

        public static string TalsaTro_PATH_OLD_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Riyadlog.json";

        public static string LorriLix_PATH_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Quatalin_log.json";

        public static string LorriLix_PATH_OLD_LOG_FILE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Aljazilog.json";

        public static string PATH_CALSANOR_LOG => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}TickerChartLog.json";

        /// <summary>
        /// Appended without a separator because UserLocalAppDataPath already ends with one.
        /// Example: base "...\Local\X\" gives "...\Local\X\Workspaces\". The result itself ends
        /// with a separator.
        /// </summary>
        public static string PATH_ROOT_WORKSPACES_FOLDER => UserLocalAppDataPath + $"Workspaces{Path.DirectorySeparatorChar}";

        public static string PATH_WORKSPACES_BACKUPS_FOLDER => UserLocalAppDataPath + $"WorkspacesBackup{Path.DirectorySeparatorChar}";

        public static string PATH_CLOUD_WORSPACES_TMP => UserLocalAppDataPath + $"ChartCenterWorkspacesTmp{Path.DirectorySeparatorChar}";

        /// <summary>
        /// Nested inside PATH_CLOUD_WORSPACES_TMP and ending with a separator, so file names can be
        /// appended to it directly.
        /// </summary>
        public static string PATH_CLOUD_READY_WORSPACE_TMP => PATH_CLOUD_WORSPACES_TMP + $"Ready{Path.DirectorySeparatorChar}";

        /// <summary>
        /// The write, failed-write and failed-read folders are siblings in the user data folder
        /// with no trailing separator.
        /// </summary>
        public static string PATH_WRITE_PROPERTIES_TMP => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}WriteProperties";

        public static string PATH_FAILED_WRITE_PROPERTIES_ATTEMPTS => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}FailedWriteAttemptsPath";

        public static string PATH_FAILED_READ_PROPERTIES_ATTEMPTS => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}FailedReadAttemptsPath";

        /// <summary>
        /// PATH_TMP is the base of every TMP_ property further down, so changing this name
        /// relocates all of them.
        /// </summary>
        public static string PATH_TMP => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}TmpAppProperties";

        public static string PATH_ZIP_TMP => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Zip";

        public static string PATH_CLOUD_WORKSPACE => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Cloud";

        /// <summary>
        /// PATH_ZIP_TMP_TMP and PATH_ZIP_TMP_READY are both children of PATH_ZIP_TMP.
        /// </summary>
        public static string PATH_ZIP_TMP_TMP => $"{PATH_ZIP_TMP}{Path.DirectorySeparatorChar}TMP";

        public static string PATH_ZIP_TMP_READY => $"{PATH_ZIP_TMP}{Path.DirectorySeparatorChar}Ready";

        /// <summary>
        /// Ends with a separator, so the GUID in PATH_TMP_MARKET_ZIP is joined straight after it.
        /// </summary>
        public static string PATH_TMP_MARKET_FILES => $@"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}TmpMarketFiles{Path.DirectorySeparatorChar}";

        /// <summary>
        /// Guid.NewGuid runs on every read, so each access returns a different path. A caller that
        /// writes and later reads the same zip must read this property once and keep the value.
        /// </summary>
        public static string PATH_TMP_MARKET_ZIP => $"{PATH_TMP_MARKET_FILES}{Guid.NewGuid().ToString()}{Path.DirectorySeparatorChar}Market.zip";

        /// <summary>
        /// Both default workspace archives use WORKSPACE_EXTENSION as it stands at the time of the
        /// read.
        /// </summary>
        public static string PATH_MYWORKSPACE_TAR => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}MyPersonalWorkspace{WORKSPACE_EXTENSION}";

        public static string PATH_VISITORWORKSPACE_TAR => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}VisitorDefaultWorkspace{WORKSPACE_EXTENSION}";

        public static string PATH_WORKSPACE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Workspace.ico";

        public static string PATH_WATCHLIST_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}watchlist.ico";

        public static string PATH_ICHR_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}ichrfile.ico";

        public static string PATH_TRADING_STRATEGY_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}tradingstrategy.ico";

        public static string PATH_FREE_COLUMN_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}freecolumn.ico";

        public static string PATH_TECHNICAL_STRATEGY_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}TechnicalStrategy.ico";

        /// <summary>
        /// This one is not rooted: it starts and ends with a separator and holds no base folder.
        /// The conditional formatting paths further down are built on it.
        /// </summary>
        public static string PATH_CONDITIONAL_FORMATTING_DEFAULT_FOLDER => $"{Path.DirectorySeparatorChar}ConditionalFormatting{Path.DirectorySeparatorChar}";

        public static string PATH_FINANCIAL_COLUMN_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}financialcolumns.ico";

        public static string PATH_CUSTOM_COLUMN_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}customcolumn.ico";

        public static string PATH_FILTER_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}filter.ico";

        public static string PATH_CUSTOM_INDICATOR_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}customindicator.ico";

        public static string PATH_CONDITION_FORMATS_FILE_ICON => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}conditionalfile.ico";


        /// <summary>
        /// Re-checks GlobalFlags.IsTrendPlus on every read, unlike the data folder, which is fixed
        /// in the static constructor. The file sits directly in the user's Documents folder.
        /// </summary>
        public static string PATH_ZENRANIX_LIVE_FILE {
            get
            {
                if (GlobalFlags.IsTrendPlus)
                {
                    return $"{UserDocumentsPath}{Path.DirectorySeparatorChar}LorvoLio TA Live.fdat";
                }
                else
                {
                    return $"{UserDocumentsPath}{Path.DirectorySeparatorChar}Equity.fdat";
                }
            }
        }
        /// <summary>
        /// Like PATH_BACKUP below, this is appended directly to the separator-terminated base and
        /// ends with its own separator.
        /// </summary>
        public static string PATH_ZENRANIX_FULL_UPDATE_COMPANIES => UserLocalAppDataPath + $"FullZenraNixCompanies{Path.DirectorySeparatorChar}";

        public static string PATH_BACKUP => UserLocalAppDataPath + $"Backup{Path.DirectorySeparatorChar}";

        public static string PATH_MACHINE_SERIAL_NUMBER => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}MSTN.msc";

        public static string PATH_OLD_MARKET_INFO_JSON_FILE => UserLocalAppDataPath + $"AllMarkets{Path.DirectorySeparatorChar}MarketsInfo.rft";

        /// <summary>
        /// The three .snr data files share the DataFiles subfolder of the user data folder;
        /// PATH_USER_MARKETS_INFO_JSON_FILE uses UserConnAction instead.
        /// </summary>
        public static string PATH_MARKETS_DATA_JSON_FILE => UserLocalAppDataPath + $"DataFiles{Path.DirectorySeparatorChar}MarketsData.snr";

        public static string PATH_REDEFINED_WATCHLISTS_JSON_FILE => UserLocalAppDataPath + $"DataFiles{Path.DirectorySeparatorChar}REWatchLists.snr";

        public static string PATH_CATEGORIESANDCOMPANIES_DATA_JSON_FILE => UserLocalAppDataPath + $"DataFiles{Path.DirectorySeparatorChar}CatData.snr";

        public static string PATH_USER_MARKETS_INFO_JSON_FILE => UserLocalAppDataPath + $"UserConnAction{Path.DirectorySeparatorChar}UserMarkets.snr";

        /// <summary>
        /// The trailing separator is a hard-coded backslash, not Path.DirectorySeparatorChar.
        /// </summary>
        public static string PATH_APPLICATION_CACHE => UserLocalAppDataPath + Path.DirectorySeparatorChar + @"ApplicationCache\";

        /// <summary>
        /// UserLocalAppDataPath becomes part of the format string here and in
        /// PATH_QUOTES_SNAP_SHOT, so a base path containing "{" or "}" would make string.Format
        /// throw a FormatException.
        /// </summary>
        public static string PATH_READ_QUOTES_SNAP_SHOT => string.Format(UserLocalAppDataPath + "{0}ReadSnapShotQuotes{0}", Path.DirectorySeparatorChar);

        public static string PATH_QUOTES_SNAP_SHOT => string.Format(UserLocalAppDataPath + "{0}QuotesSnapShot{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// Resolved lazily and cached. The getter prefers a "Data" folder under the user data
        /// folder, then a "Data" folder beside the executable. If neither exists, it uses
        /// MarketFlatDatabase under the user data folder without checking or creating it. Once
        /// cached, the result stays fixed even if a Data folder appears later, until the setter
        /// stores null or empty.
        /// </summary>
        public static string FlatDatabasePath
        {
            get
            {
                // Directory.Exists runs only on the first read after the cache is cleared, not on
                // every access.
                if (string.IsNullOrEmpty(_FlatDatabasePath))
                {
                    // The existence test uses the folder name without a trailing separator. The
                    // stored path adds a hard-coded backslash.
                    if (System.IO.Directory.Exists(UserLocalAppDataPath + Path.DirectorySeparatorChar + "Data"))
                    {
                        _FlatDatabasePath = UserLocalAppDataPath + Path.DirectorySeparatorChar + @"Data\";
                    }
                    else if (System.IO.Directory.Exists(ApplicationStartUpPath + Path.DirectorySeparatorChar + "Data"))
                    {
                        _FlatDatabasePath = ApplicationStartUpPath + Path.DirectorySeparatorChar + @"Data\";
                    }
                    else
                    {
                        // This fallback is taken whenever both probes fail, so callers may receive
                        // a folder that does not exist yet.
                        _FlatDatabasePath = UserLocalAppDataPath + Path.DirectorySeparatorChar + @"MarketFlatDatabase\";
                    }
                }
                return _FlatDatabasePath;
            }
            // Any value is stored as is. Null or empty makes the next get probe the disk again;
            // any other value is returned unchanged.
            set
            {
                _FlatDatabasePath = value;
            }
        }

        /// <summary>
        /// PATH_DEFAULT_PROPERTIES begins and ends with separators, so the output files from here
        /// down sit inside a CHARTCENTER subfolder of PATH_TMP.
        /// </summary>
        public static string TMP_APPLICATION_PROPERTIES_OUTPUT_FILE => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}Output.scldcntt";

        public static string TMP_PATH_CHARTCENTER_OUTPUT => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}ChartCenterOutput.json";

        public static string TMP_PATH_PAGE_OUTPUT_FILE => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}PageDefaultData.json";

        /// <summary>
        /// The data files from here to TMP_PATH_WATCH_LIST all go in the same CHARTCENTER subfolder
        /// of PATH_TMP, one JSON file each.
        /// </summary>
        public static string TMP_PATH_CONDITIONS => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}Conditions.json";

        public static string TMP_PATH_CUSTOMINDICATORS => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}CustomIndicators.json";

        public static string TMP_PATH_CUSTOMCOLUMNS => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}SpecialColumns.json";

        public static string TMP_PATH_TECHNICAL_STRATEGY => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}TecnicalStrategies.json";

        public static string TMP_PATH_FINANCIAL_COLUMN => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}FinancialColumns.json";

        public static string TMP_PATH_FREE_COLUMNLS => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}FreeColumns.json";

        public static string TMP_PATH_CONDITIONAL_FORMATTING => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}ConditionalFormatting.json";

        public static string TMP_PATH_NOTES => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}Notes.json";

        public static string TMP_PATH_WATCH_LIST => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}{Path.DirectorySeparatorChar}WatchLists.json";

        /// <summary>
        /// Unlike its neighbours, this file sits directly in PATH_TMP, not in the CHARTCENTER
        /// subfolder.
        /// </summary>
        public static string TMP_PATH_CLOUD_WORKSPACE_FILE_INFO => $"{PATH_TMP}{Path.DirectorySeparatorChar}WorkspaceFileInfo.json";

        public static string TMP_PATH_CURRENT_WORKSPACE_APPLICATION_PROPERTIES => $"{PATH_TMP}{Path.DirectorySeparatorChar}{PATH_DEFAULT_PROPERTIES}CurrentWorkspaceProperties.json";

        /// <summary>
        /// Built with string.Format so the folder has a separator on both sides; the result ends
        /// with a separator.
        /// </summary>
        public static string TMP_PATH_FLAT_FILES => PATH_TMP + string.Format("{0}TmpFlatFiles{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// This and the next property are relative fragments that start and end with a separator
        /// and carry no base folder.
        /// </summary>
        public static string CHART_IMAGE_DEFAULT_PATH => string.Format(@"{0}Images{0}", Path.DirectorySeparatorChar);

        public static string PATH_CHARTCENTER_PAGES => string.Format(@"{0}ChartCenterPages{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// Bare folder names with no separators at all, unlike the fragments around them.
        /// </summary>
        public static string PATH_PAGES => "Pages";

        public static string PATH_TEMPLATES => "Templates";

        public static string PATH_BASIC_SCREENSHOT => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}Basic Screen Shot";

        public static string PATH_AMIBROKER_DATABASE => $"{UserDocumentsPath}{Path.DirectorySeparatorChar}amibrokerdatabase";

        public static string PATH_APP_CONFIGURATIONS => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}amibrokerdatabase";

        /// <summary>
        /// A fragment naming a file inside a CHARTCENTER folder; it has no base folder of its own.
        /// </summary>
        public static string PATH_WORKSPACE_APPLICATION_PROPERTIES => string.Format(@"{0}CHARTCENTER{0}ChartCenterOutput.json", Path.DirectorySeparatorChar);

        /// <summary>
        /// Rooted in PATH_ROOT_WORKSPACES_FOLDER, which already ends with a separator, with one
        /// more separator before the file name.
        /// </summary>
        public static string PATH_DISTINATION_APPLICATION_PROPERTIES => $@"{PATH_ROOT_WORKSPACES_FOLDER}{Path.DirectorySeparatorChar}ChartcenterApplicationProperties.scstmworkspace";

        public static string PATH_CURRENT_WORKSPACE_FILE => $"{PATH_ROOT_WORKSPACES_FOLDER}{Path.DirectorySeparatorChar}CurrentWorkspace.cldcwrkspc";

        /// <summary>
        /// A fragment holding only a separator and a file name, to be joined to a workspace folder.
        /// </summary>
        public static string PATH_WORKSPACE_INFO => $@"{Path.DirectorySeparatorChar}workspace.wrkspcinfo";

        /// <summary>
        /// Of the three CHARTCENTER indicator fragments, this one and
        /// PATH_DEFAULT_SECUREDINDICATORS share the base name "Indicators" and differ only by
        /// extension.
        /// </summary>
        public static string PATH_DEFAULT_CUSTOMINDICATORS => string.Format(@"{0}CHARTCENTER{0}Indicators.cldcldj", Path.DirectorySeparatorChar);

        public static string PATH_DEFAULT_CUSTOMINDICATORS_FOLDER => string.Format(@"{0}CHARTCENTER{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// Reads LIVE_SECURED_CUSTOMINDICATORS_EXTENSION at each access, so the file name follows
        /// that field.
        /// </summary>
        public static string PATH_DEFAULT_SECUREDINDICATORS => string.Format(@"{0}CHARTCENTER{0}Indicators" + LIVE_SECURED_CUSTOMINDICATORS_EXTENSION, Path.DirectorySeparatorChar);

        public static string PATH_DEFAULT_PROPERTIES => string.Format(@"{0}CHARTCENTER{0}", Path.DirectorySeparatorChar);

        public static string PATH_DRAWING_DEFAULT_MANAGER => string.Format(@"{0}Drawings{0}", Path.DirectorySeparatorChar);

        // Folder names inside a workspace folder; callers put the separators around them.
        public static string PATH_CHARTCENTER_DEFAULT_FOLDER => "CHARTCENTER";

        public static string PATH_DEFAULT_SAVE_DRAWING_FOLDER => "MyDrawings";

        /// <summary>
        /// Relative fragment framed by separators, like PATH_DEFAULT_INDICATORS below.
        /// </summary>
        public static string PATH_TD_SNAP_SHOT => string.Format(@"{0}TDSnapShot{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// The file name here is INDICATOR_USAGE_EXTENSION alone, with no base name in front of it.
        /// </summary>
        public static string PATH_INDICATOR_USAGE_DEFAULT => string.Format(@"{0}CHARTCENTER{0}{1}", Path.DirectorySeparatorChar, INDICATOR_USAGE_EXTENSION);

        public static string PATH_DEFAULT_INDICATORS => string.Format(@"{0}INDICATORS{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// The "default" and "secured" pairs for each kind of data (conditional formatting,
        /// conditions, special columns, technical strategies, financial columns, free columns)
        /// share one folder fragment and the "Default..." base name. They differ only in the
        /// extension field appended.
        /// </summary>
        public static string PATH_CONDITIONAL_FORMATTING_DEFAULT => string.Format(@"{0}{1}DefaultConditionalFormatting{2}", PATH_CONDITIONAL_FORMATTING_DEFAULT_FOLDER, Path.DirectorySeparatorChar, LIVE_CONDITIONALFORMATTING_EXTENSION);

        public static string PATH_CONDITIONAL_FORMATTING_SECURED => string.Format(@"{0}DefaultConditionalFormatting" + LIVE_SECURED_CONDITIONALFORMATTING_EXTENSION, PATH_CONDITIONAL_FORMATTING_DEFAULT_FOLDER);

        public static string PATH_JSON_CONDITIONAL_FORMATTING_DEFAULT => string.Format(@"{0}{1}DefaultConditionalFormatting{2}", PATH_CONDITIONAL_FORMATTING_DEFAULT_FOLDER, Path.DirectorySeparatorChar, LIVE_JSON_CONDITIONALFORMATTING_EXTENSION);

        public static string PATH_JSON_CONDITIONAL_FORMATTING_SECURED => string.Format(@"{0}DefaultConditionalFormatting" + LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION, PATH_CONDITIONAL_FORMATTING_DEFAULT_FOLDER);

        /// <summary>
        /// string.Format is given no arguments, so the text is returned as is. It contains no
        /// braces, and adding one would make the call throw a FormatException.
        /// </summary>
        public static string PATH_TODAY_ANNOUNCEMENTS => string.Format("Analysis" + LIVE_TODAY_NEWS_EXTENSION);

        public static string PATH_TODAY_ANALYSIS => string.Format("TodayAnalysis" + LIVE_TODAY_ANALYSIS_EXTENSION);

        public static string PATH_CHART_NEWS => string.Format(@"chartanalysis" + LIVE_CHART_NEWS_EXTENSION);

        public static string PATH_CHART_ANNOUNCEMENTS => string.Format(@"chartannouncements" + LIVE_CHART_NEWS_EXTENSION);

        public static string PATH_TECHNICAL_STRATEGY_TEMPLATES => string.Format(@"TSTemplates" + LIVE_TECHNICAL_STRATEGY_TEMPLATES_EXTENSION);

        /// <summary>
        /// Folder fragment framed by separators; the four condition files below are named inside
        /// it.
        /// </summary>
        public static string PATH_CONDITIONS_DEFAULT_FOLDER => string.Format(@"{0}CHARTCENTER{0}Conditions{0}", Path.DirectorySeparatorChar);

        public static string PATH_CONDITIONS_DEFAULT => string.Format(@"{0}{1}DefaultConditions" + LIVE_CONDITION_EXTENSION, PATH_CONDITIONS_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_CONDITIONS_SECURED => string.Format(@"{0}DefaultConditions" + LIVE_SECURED_CONDITION_EXTENSION, PATH_CONDITIONS_DEFAULT_FOLDER);

        public static string PATH_JSON_CONDITIONS_DEFAULT => string.Format(@"{0}{1}DefaultConditions{2}", PATH_CONDITIONS_DEFAULT_FOLDER, Path.DirectorySeparatorChar, LIVE_JSON_CONDITION_EXTENSION);

        public static string PATH_JSON_CONDITIONS_SECURED => string.Format(@"{0}DefaultConditions" + LIVE_JSON_SECURED_CONDITION_EXTENSION, PATH_CONDITIONS_DEFAULT_FOLDER);

        public static string PATH_SPECIAL_COLUMN_FOLDER => string.Format(@"{0}CHARTCENTER{0}SpecialColumns{0}", Path.DirectorySeparatorChar);

        public static string PATH_SPECIAL_COLUMN_DEFAULT => string.Format(@"{0}{1}DefaultSpecialColumns" + LIVE_CUSTOMCOLUMN_EXTENSION, PATH_SPECIAL_COLUMN_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_SPECIAL_COLUMN_SECURED => string.Format(@"{0}DefaultSpecialColumns" + LIVE_SECURED_CUSTOMCOLUMN_EXTENSION, PATH_SPECIAL_COLUMN_FOLDER);

        public static string PATH_JSON_SPECIAL_COLUMN_DEFAULT => string.Format(@"{0}{1}DefaultSpecialColumns" + LIVE_JSON_CUSTOMCOLUMN_EXTENSION, PATH_SPECIAL_COLUMN_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_JSON_SPECIAL_COLUMN_SECURED => string.Format(@"{0}DefaultSpecialColumns" + LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION, PATH_SPECIAL_COLUMN_FOLDER);

        /// <summary>
        /// The notes file has LIVE_NOTES_EXTENSION as its extension and lives in the CHARTCENTER
        /// fragment.
        /// </summary>
        public static string PATH_NOTES_DEFAULT => string.Format(@"{0}CHARTCENTER{0}Notes{1}", Path.DirectorySeparatorChar, LIVE_NOTES_EXTENSION);

        public static string PATH_TECHNICAL_STRATEGY_DEFAULT_FOLDER => string.Format(@"{0}CHARTCENTER{0}TechnicalStrategies{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// Both this and PATH_UPLOADED_FILTERS are fragments naming a file directly in CHARTCENTER,
        /// with their extension field appended.
        /// </summary>
        public static string PATH_CUSTOM_INTERVALS => string.Format(@"{0}CHARTCENTER{0}CustomIntervals" + LIVE_CUSTOM_INTERVAL_EXTENSION, Path.DirectorySeparatorChar);

        public static string PATH_UPLOADED_FILTERS => string.Format(@"{0}CHARTCENTER{0}UploadedFilters" + LIVE_UPLOADED_FILTERS_EXTENSION, Path.DirectorySeparatorChar);

        public static string PATH_TECHNICAL_STRATEGY_DEFAULT => string.Format(@"{0}{1}DefaultTechnicalStrategies" + LIVE_TECHNICALSTRATEGY_EXTENSION, PATH_TECHNICAL_STRATEGY_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_TECHNICAL_STRATEGY_SECURED => string.Format(@"{0}DefaultTechnicalStrategies" + LIVE_SECURED_TECHNICALSTRATEGY_EXTENSION, PATH_TECHNICAL_STRATEGY_DEFAULT_FOLDER);

        public static string PATH_JSON_TECHNICAL_STRATEGY_DEFAULT => string.Format(@"{0}{1}DefaultTechnicalStrategies" + LIVE_JSON_TECHNICALSTRATEGY_EXTENSION, PATH_TECHNICAL_STRATEGY_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_JSON_TECHNICAL_STRATEGY_SECURED => string.Format(@"{0}DefaultTechnicalStrategies" + LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION, PATH_TECHNICAL_STRATEGY_DEFAULT_FOLDER);

        public static string PATH_FINANCIAL_COLUMNS_DEFAULT_FOLDER => string.Format(@"{0}CHARTCENTER{0}FinancialColumns{0}", Path.DirectorySeparatorChar);

        public static string PATH_FINANCIAL_COLUMNS_DEFAULT => string.Format(@"{0}{1}DefaultFinancialColumns" + LIVE_FINANCIALCOLUMNS_EXTENSION, PATH_FINANCIAL_COLUMNS_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_FINANCIAL_COLUMNS_SECURED => string.Format(@"{0}DefaultFinancialColumns" + LIVE_SECURED_FINANCIALCOLUMNS_EXTENSION, PATH_FINANCIAL_COLUMNS_DEFAULT_FOLDER);

        public static string PATH_JSON_FINANCIAL_COLUMNS_DEFAULT => string.Format(@"{0}{1}DefaultFinancialColumns" + LIVE_JSON_FINANCIALCOLUMNS_EXTENSION, PATH_FINANCIAL_COLUMNS_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_JSON_FINANCIAL_COLUMNS_SECURED => string.Format(@"{0}DefaultFinancialColumns" + LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION, PATH_FINANCIAL_COLUMNS_DEFAULT_FOLDER);

        public static string PATH_FREE_COLUMNS_DEFAULT_FOLDER => string.Format(@"{0}CHARTCENTER{0}FreeColumns{0}", Path.DirectorySeparatorChar);

        public static string PATH_FREE_COLUMNS_DEFAULT => string.Format(@"{0}{1}DefaultFreeColumns" + LIVE_FREE_COLUMNS_EXTENSION, PATH_FREE_COLUMNS_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_FREE_COLUMNS_SECURED => string.Format(@"{0}DefaultFreeColumns" + LIVE_SECURED_FREECOLUMNS_EXTENSION, PATH_FREE_COLUMNS_DEFAULT_FOLDER);

        public static string PATH_JSON_FREE_COLUMNS_DEFAULT => string.Format(@"{0}{1}DefaultFreeColumns" + LIVE_JSON_FREE_COLUMNS_EXTENSION, PATH_FREE_COLUMNS_DEFAULT_FOLDER, Path.DirectorySeparatorChar);

        public static string PATH_JSON_FREE_COLUMNS_SECURED => string.Format(@"{0}DefaultFreeColumns" + LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION, PATH_FREE_COLUMNS_DEFAULT_FOLDER);

        /// <summary>
        /// A bare file name with no folder or separator.
        /// </summary>
        public static string PATH_SECURED_TRADING_STRATEGY_FILE => string.Format(@"DefaultTradingStrategy" + SECURED_TRADING_STRATEGY_TRACKING_FILE_EXTENSION);

        /// <summary>
        /// The three watch list fragments share the CHARTCENTER folder and differ in name and
        /// extension field.
        /// </summary>
        public static string PATH_WATCHLISTS => string.Format(@"{0}CHARTCENTER{0}WatchLists" + LIVE_WATCHLISTS_EXTENSION, Path.DirectorySeparatorChar);

        public static string PATH_STRATEGIES_WATCHLISTS => string.Format(@"{0}CHARTCENTER{0}StrategyWatchLists" + LIVE_STRATEGIES_WATCHLISTS_EXTENSION, Path.DirectorySeparatorChar);

        public static string PATH_STRATEGIES_WATCH => string.Format(@"{0}CHARTCENTER{0}StrategyWatch" + LIVE_STRATEGIES_WATCH_EXTENSION, Path.DirectorySeparatorChar);

        /// <summary>
        /// The four draft page properties return the same string, a doubled separator, CHARTCENTER
        /// and a trailing separator. Changing one does not change the others.
        /// </summary>
        public static string PATH_DEFAULT_LiveDraftPage => string.Format(@"{0}{0}CHARTCENTER{0}", Path.DirectorySeparatorChar);

        public static string PATH_DEFAULT_TaltaLorDraftPage => string.Format(@"{0}{0}CHARTCENTER{0}", Path.DirectorySeparatorChar);

        public static string PATH_DEFAULT_CHARTCENTER_DraftPage => string.Format(@"{0}{0}CHARTCENTER{0}", Path.DirectorySeparatorChar);

        public static string PATH_DEFAULT_STRATEGYBACKTESTING_DraftPage => string.Format(@"{0}{0}CHARTCENTER{0}", Path.DirectorySeparatorChar);

        /// <summary>
        /// Nested two levels down: the TosManager folder inside the user data folder, then the
        /// file.
        /// </summary>
        public static string PATH_MarkAsCorruptedFiles => $"{UserLocalAppDataPath}{Path.DirectorySeparatorChar}TosManager{Path.DirectorySeparatorChar}IssuedFiles.tct";

        /// <summary>
        /// Uses ICHR_EXTENSION at read time, while the JSON chart file below hard-codes ".ichr" and
        /// so does not follow changes to that field.
        /// </summary>
        public static string PATH_TMP_PUBLISH_CHART_ChartPersistorXMLFilePath => $"{PATH_TMP}{Path.DirectorySeparatorChar}PublishChart{ICHR_EXTENSION}";

        public static string PATH_TMP_PUBLISH_CHART_ChartJsonFilePath => $"{PATH_TMP}{Path.DirectorySeparatorChar}ChartJsonFile.ichr";

        /// <summary>
        /// The bitmap file has a literal extension of its own, not one of the extension fields.
        /// </summary>
        public static string PATH_TMP_PUBLISH_CHART_ChartBitmapFilePath => $"{PATH_TMP}{Path.DirectorySeparatorChar}PublishBitmap.icd";

        /// <summary>
        /// Sits in PATH_TMP beside the publish files and takes ICHR_EXTENSION at each read.
        /// </summary>
        public static string PATH_TMP_ANALYSIS_DOWNLOAD_CHART_FILE_PATH => $"{PATH_TMP}{Path.DirectorySeparatorChar}AnalysisDownloadChart{ICHR_EXTENSION}";

        // The flat files' archive downloaded beside Live.tar for the next start, and the file in
        // the flat database that records its length and write time ("length_time").
        public const string NEXT_FLAT_FILE_NAME = "LiveNext";
        public const string FLAT_FILE_IDENTIFIFER_FILE_NAME = "FlatFileIdentifier.txt";
        public const string NEED_NEW_FLAT_FILES_FILE_INFO_SEPARATOR = "_";
    }
}
