/*
 * Holds the application-wide settings as a tree of serializable objects: a root class with one
 * child object per settings area, plus the general-format and general-settings classes that sit
 * under it. The root constructor creates each child object, and each child constructor sets its
 * own defaults, so a new instance is fully populated before any saved values are applied. When
 * read back with XmlSerializer, that same parameterless constructor runs first, so any element
 * missing from a saved file keeps its default. Every member is a plain get/set over a private
 * field with no validation or change notification. SetThemeColors is the one method that passes
 * work down, and it reaches only the grid colors.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Application properties, Class holds all properties related to the entire Applicaiton
    /// </summary>
    [Serializable]
    public class clsApplicationProperties : clsProperties, IThemeProperties
    {
        #region Variables
        /// <summary>
        /// Each of the twenty-five fields from here to TradeStationInfo's holds one settings area.
        /// The constructor fills every one of them, and their public properties are the only way to
        /// read or replace them.
        /// </summary>
        clsApplicationProperties_GeneralFormat m_clsApplicationProperties_GeneralFormat;
        clsApplicationProperties_GeneralSettings m_clsApplicationProperties_GeneralSettings;
        clsApplicationProperties_MarketWatch_InstantDetailedQuote m_clsApplicationProperties_MarketWatch_InstantDetailedQuote;
        clsApplicationProperties_GridColors m_clsApplicationProperties_GridColors;
        clsApplicationProperties_InternetSettings m_clsApplicationProperties_InternetSettings;
        clsApplicationProperties_LoginInfo m_clsApplicationProperties_LoginInfo;
        clsApplicationProperties_TechnicalSupport m_clsApplicationProperties_TechnicalSupport;
        clsApplicationProperties_MainForm m_clsApplicationProperties_MainForm;
        clsApplicationProperties_MarketWatch_LoserCompaniesFlag m_clsApplicationProperties_MarketWatch_LoserCompaniesFlag;
        clsApplicationProperties_ZenraNixSettings m_clsApplicationProperties_ZenraNixSettings;
        clsApplicationProperties_TickerTape m_clsApplicationProperties_TickerTape;
        ApplicationMarketSummariesProperties m_ApplicationProperties_MarketsSummaries;
        ApplicationPropertiesAnnouncementsTapeSettings m_ApplicationPropertiesAnnouncementsTapeSettings;
        clsApplicationProperties_MarketSummary m_ApplicationProperties_MarketSummary;
        clsApplicationProperties_ChartGlobaleSettings m_ApplicationProperties_ChartGlobaleSettings;
        clsApplicationProperties_PreservedFormsValues m_ApplicationPropetries_PreservedFormsValues;
        clsApplicationProperties_RecorderSettings m_ApplicationProperties_Recorder;
        clsApplicationProperties_StrategyBackTesting m_ApplicationPropertices_StrategyBackTesting;
        clsApplicationProperties_NordevioInfo m_NordevioInfo;
        clsApplicationProperties_CYVIVELInfo m_CYVIVELInfo;
        clsApplicationProperties_TalsaTroInfo m_TalsaTroInfo;
        clsApplicationProperties_LorriLixInfo m_LorriLixInfo;
        clsApplicationProperties_SeldaBexInfo m_SeldaBexInfo;
        clsApplicationProperties_PaperTradingInfo m_PaperTradingInfo;
        clsApplicationProperties_TradeStationInfo m_TradeStationInfo;
        /// <summary>
        /// Backs ScreenTheme from the interface. It is a separate field from
        /// GeneralFormat.CurrentTheme, and nothing in this class keeps the two in step. The
        /// constructor never sets it, so it starts at the enum's default value.
        /// </summary>
        ObtaRia.ApplicationTheme m_Theme;
        /// <summary>
        /// The constructor sets neither workspace name, so both start as null until a caller or a
        /// load assigns them.
        /// </summary>
        string m_CurrentWorkSpaceName;
        string m_LastSubcribedWorkSpaceName;
        #endregion

        #region Public Attributes
        /// <summary>
        /// Each property in this region stores whatever it is given, including null, with no
        /// checks. Under XmlSerializer the property name becomes the element name, so renaming a
        /// property leaves that area at its constructor defaults when older saved files are loaded.
        /// </summary>
        public clsApplicationProperties_GeneralFormat GeneralFormat
        {
            get
            {
                return m_clsApplicationProperties_GeneralFormat;
            }
            set
            {
                m_clsApplicationProperties_GeneralFormat = value;
            }
        }
        public clsApplicationProperties_GeneralSettings GeneralSettings
        {
            get
            {
                return m_clsApplicationProperties_GeneralSettings;
            }
            set
            {
                m_clsApplicationProperties_GeneralSettings = value;
            }
        }
        public clsApplicationProperties_MarketWatch_InstantDetailedQuote MarketWatchInstantDetailedQuote
        {
            get
            {
                return m_clsApplicationProperties_MarketWatch_InstantDetailedQuote;
            }
            set
            {
                m_clsApplicationProperties_MarketWatch_InstantDetailedQuote = value;
            }
        }
        public clsApplicationProperties_GridColors GridColors
        {
            get
            {
                return m_clsApplicationProperties_GridColors;
            }
            set
            {
                m_clsApplicationProperties_GridColors = value;
            }
        }
        public clsApplicationProperties_InternetSettings InternetSettings
        {
            get
            {
                return m_clsApplicationProperties_InternetSettings;
            }
            set
            {
                m_clsApplicationProperties_InternetSettings = value;
            }
        }
        public clsApplicationProperties_LoginInfo LoginInfoSettings
        {
            get
            {
                return m_clsApplicationProperties_LoginInfo;
            }
            set
            {
                m_clsApplicationProperties_LoginInfo = value;
            }
        }
        public clsApplicationProperties_TechnicalSupport TechnicalSupport
        {
            get
            {
                return m_clsApplicationProperties_TechnicalSupport;
            }
            set
            {
                m_clsApplicationProperties_TechnicalSupport = value;
            }
        }
        public clsApplicationProperties_MainForm MainFormSettings
        {
            get
            {
                return m_clsApplicationProperties_MainForm;
            }
            set
            {
                m_clsApplicationProperties_MainForm = value;
            }
        }
        public clsApplicationProperties_MarketWatch_LoserCompaniesFlag LoserCompaniesFlag
        {
            get
            {
                return m_clsApplicationProperties_MarketWatch_LoserCompaniesFlag;
            }
            set
            {
                m_clsApplicationProperties_MarketWatch_LoserCompaniesFlag = value;
            }
        }
        public clsApplicationProperties_ZenraNixSettings ZenraNixSettings
        {
            get
            {
                return m_clsApplicationProperties_ZenraNixSettings;
            }
            set
            {
                m_clsApplicationProperties_ZenraNixSettings = value;
            }
        }
        public clsApplicationProperties_TickerTape TickerTapeProperties
        {
            get
            {
                return m_clsApplicationProperties_TickerTape;
            }
            set
            {
                m_clsApplicationProperties_TickerTape = value;
            }
        }
        /// <summary>
        /// This type and the one behind AnnouncementsTapeProperties lack the cls prefix used by the
        /// others, but they are handled the same way: created in the constructor and exposed
        /// through a plain get/set.
        /// </summary>
        public ApplicationMarketSummariesProperties MarketsSummariesSettings
        {
            get
            {
                return m_ApplicationProperties_MarketsSummaries;
            }
            set
            {
                m_ApplicationProperties_MarketsSummaries = value;
            }
        }
        public ApplicationPropertiesAnnouncementsTapeSettings AnnouncementsTapeProperties
        {
            get
            {
                return m_ApplicationPropertiesAnnouncementsTapeSettings;
            }
            set
            {
                m_ApplicationPropertiesAnnouncementsTapeSettings = value;
            }
        }
        public clsApplicationProperties_MarketSummary MarketSummaryProperties
        {
            get
            {
                return m_ApplicationProperties_MarketSummary;
            }
            set
            {
                m_ApplicationProperties_MarketSummary = value;
            }
        }
        public clsApplicationProperties_ChartGlobaleSettings ChartGlobaleProperties
        {
            get
            {
                return m_ApplicationProperties_ChartGlobaleSettings;
            }
            set
            {
                m_ApplicationProperties_ChartGlobaleSettings = value;
            }
        }
        public clsApplicationProperties_PreservedFormsValues PreservedFormsValues
        {
            get
            {
                return m_ApplicationPropetries_PreservedFormsValues;
            }
            set
            {
                m_ApplicationPropetries_PreservedFormsValues = value;
            }
        }
        public clsApplicationProperties_RecorderSettings RecorderProperties
        {
            get
            {
                return m_ApplicationProperties_Recorder;
            }
            set
            {
                m_ApplicationProperties_Recorder = value;
            }
        }
        public clsApplicationProperties_StrategyBackTesting StrategyBackTesting
        {
            get
            {
                return m_ApplicationPropertices_StrategyBackTesting;
            }
            set
            {
                m_ApplicationPropertices_StrategyBackTesting = value;
            }
        }
        /// <summary>
        /// Setting any of these properties swaps the whole settings object for that area. Code that
        /// kept a reference to the old object keeps reading its old values, because the setter only
        /// replaces this class's reference.
        /// </summary>
        public clsApplicationProperties_NordevioInfo NordevioInfo
        {
            get
            {
                return m_NordevioInfo;
            }
            set
            {
                m_NordevioInfo = value;
            }
        }
        public clsApplicationProperties_CYVIVELInfo CYVIVELInfo
        {
            get
            {
                return m_CYVIVELInfo;
            }
            set
            {
                m_CYVIVELInfo = value;
            }
        }
        public clsApplicationProperties_TalsaTroInfo TalsaTroInfo
        {
            get
            {
                return m_TalsaTroInfo;
            }
            set
            {
                m_TalsaTroInfo = value;
            }
        }
        public clsApplicationProperties_LorriLixInfo LorriLixInfo
        {
            get
            {
                return m_LorriLixInfo;
            }
            set
            {
                m_LorriLixInfo = value;
            }
        }
        public clsApplicationProperties_SeldaBexInfo SeldaBexInfo
        {
            get
            {
                return m_SeldaBexInfo;
            }
            set
            {
                m_SeldaBexInfo = value;
            }
        }
        public clsApplicationProperties_PaperTradingInfo PaperTradingInfo
        {
            get
            {
                return m_PaperTradingInfo;
            }
            set
            {
                m_PaperTradingInfo = value;
            }
        }
        public clsApplicationProperties_TradeStationInfo TradeStationInfo
        {
            get
            {
                return m_TradeStationInfo;
            }
            set
            {
                m_TradeStationInfo = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// base() runs the clsProperties constructor before any child object exists. After that,
        /// none of the assignments below reads another property, so their order carries no
        /// dependency.
        /// </summary>
        public clsApplicationProperties()
            : base()
        {
            // Assignments go through the setters rather than the fields. Because each setter only
            // copies the reference into its field, the result is the same as writing the field
            // directly.
            GeneralFormat = new clsApplicationProperties_GeneralFormat();
            GeneralSettings = new clsApplicationProperties_GeneralSettings();
            MarketWatchInstantDetailedQuote = new clsApplicationProperties_MarketWatch_InstantDetailedQuote();
            GridColors = new clsApplicationProperties_GridColors();
            InternetSettings = new clsApplicationProperties_InternetSettings();
            LoginInfoSettings = new clsApplicationProperties_LoginInfo();
            TechnicalSupport = new clsApplicationProperties_TechnicalSupport();
            MainFormSettings = new clsApplicationProperties_MainForm();
            LoserCompaniesFlag = new clsApplicationProperties_MarketWatch_LoserCompaniesFlag();
            ZenraNixSettings = new clsApplicationProperties_ZenraNixSettings();
            TickerTapeProperties = new clsApplicationProperties_TickerTape();
            MarketsSummariesSettings = new ApplicationMarketSummariesProperties();
            AnnouncementsTapeProperties = new ApplicationPropertiesAnnouncementsTapeSettings();
            MarketSummaryProperties = new clsApplicationProperties_MarketSummary();
            ChartGlobaleProperties = new clsApplicationProperties_ChartGlobaleSettings();
            PreservedFormsValues = new clsApplicationProperties_PreservedFormsValues();
            RecorderProperties = new clsApplicationProperties_RecorderSettings();
            StrategyBackTesting = new clsApplicationProperties_StrategyBackTesting();
            NordevioInfo = new clsApplicationProperties_NordevioInfo();
            CYVIVELInfo = new clsApplicationProperties_CYVIVELInfo();
            TalsaTroInfo = new clsApplicationProperties_TalsaTroInfo();
            LorriLixInfo = new clsApplicationProperties_LorriLixInfo();
            SeldaBexInfo = new clsApplicationProperties_SeldaBexInfo();
            PaperTradingInfo = new clsApplicationProperties_PaperTradingInfo();
            TradeStationInfo = new clsApplicationProperties_TradeStationInfo();
        }
        #endregion

        /// <summary>
        /// when the application theme has been changed, we should call this method to assign all props.
        /// color theme related to the new theme.
        /// </summary>
        public void SetThemeColors()
        {
            // Only the grid colors are refreshed here. The other child objects, including the
            // chart and ticker-tape settings, are not touched by this method, so any
            // theme-dependent values they hold stay as they were.
            GridColors.SetThemeColors();
        }

        #region IThemeProperties Members

        /// <summary>
        /// Changing this value does not call SetThemeColors. After a change, callers must call
        /// SetThemeColors themselves for GridColors to follow the new theme.
        /// </summary>
        public ObtaRia.ApplicationTheme ScreenTheme
        {
            get
            {
                return m_Theme;
            }
            set
            {
                m_Theme = value;
            }
        }

        /// <summary>
        /// Plain storage for the interface. Nothing here checks that the name matches an existing
        /// workspace.
        /// </summary>
        public string CurrentWorkSpaceName
        {
            get
            {
                return m_CurrentWorkSpaceName;
            }
            set
            {
                m_CurrentWorkSpaceName = value;
            }
        }

        /// <summary>
        /// Independent of CurrentWorkSpaceName; setting one never updates the other.
        /// </summary>
        public string LastSubcribedWorkSpaceName
        {
            get
            {
                return m_LastSubcribedWorkSpaceName;
            }
            set
            {
                m_LastSubcribedWorkSpaceName = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// Holds the theme and font choices in serializable form. The constructor gives an empty font
    /// family and NORMAL size, and every other field keeps its zero value. Each property is a
    /// direct get/set with no range or consistency check between size, family, style, adjustment
    /// and type, so any combination a caller stores is kept as is.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_GeneralFormat
    {
        #region Variables
        /// <summary>
        /// Separate from the root class's ScreenTheme; which of the two drives the screen is
        /// decided by callers, not here.
        /// </summary>
        ObtaRia.ApplicationTheme __Theme;
        Common.clsFontController.FontSizeType __FontSize;
        string __FontFamily;
        /// <summary>
        /// Left unset by the constructor, so it starts at the zero value of
        /// System.Drawing.FontStyle, which is Regular.
        /// </summary>
        System.Drawing.FontStyle __FontSytle;
        /// <summary>
        /// Both integers accept any value, including negatives; no bounds are enforced on set.
        /// </summary>
        int __CurrentFontAdjustment;
        int __CurrentFontType;
        #endregion

        #region Public Attributes
        public ObtaRia.ApplicationTheme CurrentTheme
        {
            get
            {
                return __Theme;
            }
            set
            {
                __Theme = value;
            }
        }
        public Common.clsFontController.FontSizeType CurrentFontSize
        {
            get
            {
                return __FontSize;
            }
            set
            {
                __FontSize = value;
            }
        }
        public string CurrentFontFamily
        {
            get
            {
                return __FontFamily;
            }
            set
            {
                __FontFamily = value;
            }
        }
        public System.Drawing.FontStyle CurrentFontStyle
        {
            get
            {
                return __FontSytle;
            }
            set
            {
                __FontSytle = value;
            }
        }
        public int CurrentFontAdjustment
        {
            get
            {
                return __CurrentFontAdjustment;
            }
            set
            {
                __CurrentFontAdjustment = value;
            }
        }
        public int CurrentFontType
        {
            get
            {
                return __CurrentFontType;
            }
            set
            {
                __CurrentFontType = value;
            }
        }
        #endregion

        #region Constructors

        public clsApplicationProperties_GeneralFormat()
            : base()
        {
            // Written to the field directly, not through the property. Starting as an empty string
            // rather than null lets callers compare or concatenate it without a null check.
            this.__FontFamily = String.Empty;
            // NORMAL is the starting size when no saved size exists. The style, adjustment and type
            // fields keep their zero values.
            CurrentFontSize = Common.clsFontController.FontSizeType.NORMAL;
        }
        #endregion
    }

    /// <summary>
    /// Holds general user preferences as serializable flags, a count, a timestamp, a broker choice
    /// and a market list. The constructor fills every field except the market list, which stays
    /// null until assigned. ActivateSuperUser carries XmlIgnore, so it is never written to XML and
    /// always comes back false after a load.
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_GeneralSettings
    {
        #region Variables
        bool __UseCompanySymbolInsteadOfName;
        bool __ShowAlwaysScreenIcon;
        bool __ShowAnalysisOnMarketWatch;
        /// <summary>
        /// Runtime-only flag. The XmlIgnore on its property keeps it out of saved XML.
        /// </summary>
        bool __ActivateSuperUser;
        bool __ExperMode;
        /// <summary>
        /// No bounds are checked on set, so zero or negative values are stored as given; the
        /// constructor default is 10.
        /// </summary>
        int __NumberOFRecentPages;
        bool __ShowDisclaimerMsgToAnalysis;
        /// <summary>
        /// Starts at DateTime.MinValue, so any real viewing time compares as later than the
        /// default.
        /// </summary>
        DateTime __LastTimeViewDisclaimerMsg;
        /// <summary>
        /// Exposed under the property name FavouriteBroker, which is also its XML element name.
        /// </summary>
        Trader __Broker;
        List<string> __SelectedMarkets_SearchToolTip;   //... List of markets selected by the user to be displayed in search by company tooltip.
        bool __ShowAddCompanyToCurrentWatchListConfirmationMsg;
        #endregion

        #region Public Attributes
        public bool UseCompanySymbolInsteadOfName
        {
            get
            {
                return __UseCompanySymbolInsteadOfName;
            }
            set
            {
                __UseCompanySymbolInsteadOfName = value;
            }
        }
        public bool ShowAlwaysScreenIcon
        {
            get
            {
                return __ShowAlwaysScreenIcon;
            }
            set
            {
                __ShowAlwaysScreenIcon = value;
            }
        }
        public bool ShowAnalysisOnMarketWatch
        {
            get
            {
                return __ShowAnalysisOnMarketWatch;
            }
            set
            {
                __ShowAnalysisOnMarketWatch = value;
            }
        }
        /// <summary>
        /// don't save this key, so set it as XmlIgnore
        /// </summary>
        [XmlIgnore]
        public bool ActivateSuperUser
        {
            // Because XmlSerializer skips this property, a loaded instance keeps the false value
            // set by the constructor, whatever it held when saved.
            get
            {
                return __ActivateSuperUser;
            }
            set
            {
                __ActivateSuperUser = value;
            }
        }
        public bool ExperMode
        {
            get
            {
                return __ExperMode;
            }
            set
            {
                __ExperMode = value;
            }
        }
        public int NumberOFRecentPages
        {
            get
            {
                return __NumberOFRecentPages;
            }
            set
            {
                __NumberOFRecentPages = value;
            }
        }
        public bool ShowDisclaimerMsgToAnalysis
        {
            get
            {
                return __ShowDisclaimerMsgToAnalysis;
            }
            set
            {
                __ShowDisclaimerMsgToAnalysis = value;
            }
        }
        public DateTime LastTimeViewDisclaimerMsg
        {
            get
            {
                return __LastTimeViewDisclaimerMsg;
            }
            set
            {
                __LastTimeViewDisclaimerMsg = value;
            }
        }
        public Trader FavouriteBroker
        {
            get
            {
                return __Broker;
            }
            set
            {
                __Broker = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so Add or Remove calls by a caller change
        /// the saved settings directly. The constructor does not create the list, so a fresh
        /// instance returns null here until a list is assigned or loaded.
        /// </summary>
        public List<string> SelectedMarketsInSearchByCompanyInfoToolTip
        {
            get
            {
                return __SelectedMarkets_SearchToolTip;
            }
            set
            {
                __SelectedMarkets_SearchToolTip = value;
            }
        }
        public bool ShowAddCompanyToCurrentWatchListConfirmationMsg
        {
            get
            {
                return __ShowAddCompanyToCurrentWatchListConfirmationMsg;
            }
            set
            {
                __ShowAddCompanyToCurrentWatchListConfirmationMsg = value;
            }
        }
        #endregion

        #region Constructors
        public clsApplicationProperties_GeneralSettings()
            : base()
        {
            // These defaults apply to every new instance and to any element missing from a saved
            // file that is read back through the parameterless constructor.
            UseCompanySymbolInsteadOfName = false;
            ShowAlwaysScreenIcon = true;
            ShowAnalysisOnMarketWatch = true;
            ActivateSuperUser = false;
            ExperMode = false;
            // Written through this.NumberOFRecentPages, which is the same property setter used by
            // the other lines.
            this.NumberOFRecentPages = 10;
            ShowDisclaimerMsgToAnalysis = true;
            // new DateTime() is DateTime.MinValue, the marker used here for a disclaimer that has
            // never been viewed.
            LastTimeViewDisclaimerMsg = new DateTime();
            // Trader.None is the starting broker choice; a saved value replaces it on load.
            FavouriteBroker = Trader.None;
            ShowAddCompanyToCurrentWatchListConfirmationMsg = true;
        }
        #endregion
    }

}
