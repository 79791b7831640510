/*
 * Stores the light theme's main-menu, tooltip and toolbar appearance values as plain overrides of
 * cls_Theme properties: flat menu item images, many paired with a MouseEnter variant for the hover
 * state, colors for the tooltip and toolbar, and images for toolbar buttons, separators and
 * overflow arrows. Each getter returns its private backing field and each setter overwrites it,
 * with no validation, caching or change notification, so the last assignment wins and readers see
 * it on their next get. Because the members are overrides, code holding a cls_Theme reference
 * reaches these fields through virtual dispatch, so another theme class can supply different
 * values behind the same names. Until something assigns them, Image fields read as null and Color
 * fields as default(Color), which is Color.Empty.
 */
using System.Net.NetworkInformation;
using System.Drawing;



namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {

        #region Menu Items

        /// <summary>
        /// Backing store for the hover image of the Tools alerts-log menu entry. Like every Image
        /// field in this class, it starts as null and stays null until the setter runs. Anything
        /// that draws it must therefore cope with a null result.
        /// </summary>
        private Image mainMenuFlatMenuItemImageToolsAlertsLogMouseEnter;
        /// <summary>
        /// The getter returns the very Image instance that was last assigned, not a copy. The
        /// setter drops the previous reference without disposing it, so disposing images stays with
        /// whoever created them.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Tools_AlertsLog_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageToolsAlertsLogMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageToolsAlertsLogMouseEnter = value;
            }
        }

        /// <summary>
        /// Idle image of the watchlist-filter entry, forming a pair with the next field. Assigning
        /// one of the pair never touches the other, so whatever loads the theme has to set both to
        /// keep the idle and hover states matching.
        /// </summary>
        private Image mainMenuFlatMenuItemImageToolsWatchlistFilter;
        public override Image MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageToolsWatchlistFilter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageToolsWatchlistFilter = value;
            }
        }

        /// <summary>
        /// Hover counterpart of the watchlist-filter image. The setter accepts null because it
        /// checks nothing, so this property can read null while the idle image is set.
        /// </summary>
        private Image mainMenuFlatMenuItemImageToolsWatchlistFilterMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageToolsWatchlistFilterMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageToolsWatchlistFilterMouseEnter = value;
            }
        }


        /// <summary>
        /// Top-level Connection menu image. The five fields that follow hold its hover image and
        /// the Connect and Disconnect sub-entries, each with its own hover image, for six fields in
        /// this group.
        /// </summary>
        private Image mainMenuFlatMenuItemImageConnection;
        public override Image MainMenu_FlatMenuItem_Image_Connection
        {
            get
            {
                return this.mainMenuFlatMenuItemImageConnection;
            }
            set
            {
                this.mainMenuFlatMenuItemImageConnection = value;
            }
        }

        /// <summary>
        /// Hover image for the Connection entry. It is independent of the sub-entry images below,
        /// so replacing it leaves Connect and Disconnect as they were.
        /// </summary>
        private Image mainMenuFlatMenuItemImageConnectionMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Connection_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageConnectionMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageConnectionMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the Connect sub-entry. Connect and Disconnect are kept in separate fields, so
        /// either can be read at any time without reassigning the other.
        /// </summary>
        private Image mainMenuFlatMenuItemImageConnectionConnect;
        public override Image MainMenu_FlatMenuItem_Image_Connection_Connect
        {
            get
            {
                // Reads the field without the this qualifier. It still resolves to the instance
                // field because no local or parameter shares the name, so it behaves the same as
                // the this-qualified reads elsewhere.
                return mainMenuFlatMenuItemImageConnectionConnect;
            }
            set
            {
                this.mainMenuFlatMenuItemImageConnectionConnect = value;
            }
        }

        /// <summary>
        /// Hover image for the Connect sub-entry. It is stored apart from the idle Connect image,
        /// so the two can differ or one can stay null.
        /// </summary>
        private Image mainMenuFlatMenuItemImageConnectionConnectMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Connection_Connect_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageConnectionConnectMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageConnectionConnectMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the Disconnect sub-entry, stored and returned exactly as assigned. A null here
        /// is passed back unchanged to any reader.
        /// </summary>
        private Image mainMenuFlatMenuItemImageConnectionDisconnect;
        public override Image MainMenu_FlatMenuItem_Image_Connection_Disconnect
        {
            get
            {
                return mainMenuFlatMenuItemImageConnectionDisconnect;
            }
            set
            {
                this.mainMenuFlatMenuItemImageConnectionDisconnect = value;
            }
        }

        /// <summary>
        /// Hover image for the Disconnect sub-entry. Like the other getters in the Connection
        /// group, this one reads the field without this, which has no effect on the result.
        /// </summary>
        private Image mainMenuFlatMenuItemImageConnectionDisconnectMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Connection_Disconnect_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageConnectionDisconnectMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageConnectionDisconnectMouseEnter = value;
            }
        }


        /// <summary>
        /// Top-level Subscription menu image. In the subscription group that follows, every entry
        /// except EnterActivitionCode is followed by a MouseEnter field holding its hover image.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscription;
        public override Image MainMenu_FlatMenuItem_Image_Subscription
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscription;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscription = value;
            }
        }

        /// <summary>
        /// Hover image for the Subscription entry. Reading it before any assignment yields null,
        /// not the idle image, because no fallback between the pair exists in these accessors.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the CurrentSubscription sub-entry. Its hover partner comes next, and the two
        /// are set independently.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionCurrentSubscription;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionCurrentSubscription;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionCurrentSubscription = value;
            }
        }

        /// <summary>
        /// Hover image for CurrentSubscription. The getter omits this but returns the same instance
        /// field.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionCurrentSubscriptionMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionCurrentSubscriptionMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionCurrentSubscriptionMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the RenewSubscription sub-entry. The setter stores the reference as given, so
        /// an Image shared with other properties stays shared.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionRenewSubscription;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionRenewSubscription;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionRenewSubscription = value;
            }
        }

        /// <summary>
        /// Hover image for RenewSubscription. Assigning it has no side effect beyond replacing this
        /// one reference.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours, this entry has no MouseEnter field declared beside it, so only a
        /// single image is kept for it. The spelling EnterActivitionCode is part of the overridden
        /// member's name and must match the base declaration exactly.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionEnterActivitionCode;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_EnterActivitionCode
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionEnterActivitionCode;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionEnterActivitionCode = value;
            }
        }

        /// <summary>
        /// The MyAnalysis account-info image is declared ahead of the MyAnalysis image itself.
        /// Declaration order inside a class does not affect lookup, so only the property names tie
        /// sub-entry images to their parent.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfo;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfo;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfo = value;
            }
        }

        /// <summary>
        /// Hover image for the MyAnalysis account-info entry. The getter reads the field without
        /// this, which is equivalent here.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the AccountDetails sub-entry, kept separate from the MyAnalysis account-info
        /// images above. Setting one therefore leaves the other unchanged.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionAccountDetails;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_AccountDetails
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionAccountDetails;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionAccountDetails = value;
            }
        }

        /// <summary>
        /// Hover image for AccountDetails. Null is accepted and returned as-is.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_AccountDetails_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter = value;
            }
        }


        /// <summary>
        /// Image for the MyAnalysis entry, which the account-info images above hang under by name.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionMyAnalysis;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionMyAnalysis;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionMyAnalysis = value;
            }
        }

        /// <summary>
        /// Hover image for MyAnalysis. It is a distinct field from the account-info hover image, so
        /// the two entries can show different hover pictures.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSubscriptionMyAnalysisMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSubscriptionMyAnalysisMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSubscriptionMyAnalysisMouseEnter = value;
            }
        }


        /// <summary>
        /// Settings images: Toolbars, AutoHide, screen ordering, ChangeLanguage, FontSize,
        /// UpgradeTickerChartLive, InternetConnection, ZenraNixData and Application, each with a
        /// hover variant.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettings;
        /// <summary>
        /// Top-level Settings image. The override only relays the field, so any default or fallback
        /// has to come from whoever assigns it.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettings;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettings = value;
            }
        }

        /// <summary>
        /// Hover image for the Settings entry. Until assigned it reads null, even if the idle
        /// Settings image is set.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the Toolbars settings entry. Its name shares the Toolbar wording with the
        /// toolbar section further down, but it is a separate field used for a menu item.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsToolbars;
        public override Image MainMenu_FlatMenuItem_Image_Settings_Toolbars
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsToolbars;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsToolbars = value;
            }
        }

        /// <summary>
        /// Hover image for the Toolbars settings entry. The setter replaces the reference without
        /// touching the idle image above.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsToolbarsMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsToolbarsMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsToolbarsMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the AutoHide settings entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsAutoHide;
        public override Image MainMenu_FlatMenuItem_Image_Settings_AutoHide
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsAutoHide;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsAutoHide = value;
            }
        }

        /// <summary>
        /// Hover image for AutoHide. Stored and returned by reference, with no copy.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsAutoHideMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_AutoHide_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsAutoHideMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsAutoHideMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the horizontal screen-ordering entry. Horizontal and vertical ordering each
        /// get their own idle/hover pair, four fields in all.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsOrderScreensHorizontally;
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensHorizontally
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsOrderScreensHorizontally;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsOrderScreensHorizontally = value;
            }
        }

        /// <summary>
        /// Hover image for horizontal ordering.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensHorizontally_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the vertical screen-ordering entry, independent of the horizontal pair above.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsOrderScreensVertically;
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensVertically
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsOrderScreensVertically;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsOrderScreensVertically = value;
            }
        }

        /// <summary>
        /// Hover image for vertical ordering. A null assignment is stored as null.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensVertically_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the ChangeLanguage settings entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsChangeLanguage;
        public override Image MainMenu_FlatMenuItem_Image_Settings_ChangeLanguage
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsChangeLanguage;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsChangeLanguage = value;
            }
        }

        /// <summary>
        /// Hover image for ChangeLanguage.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsChangeLanguageMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_ChangeLanguage_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsChangeLanguageMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsChangeLanguageMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the FontSize settings entry. It holds only an Image, so no font or size value
        /// is stored in this class under this name.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsFontSize;
        public override Image MainMenu_FlatMenuItem_Image_Settings_FontSize
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsFontSize;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsFontSize = value;
            }
        }

        /// <summary>
        /// Hover image for FontSize.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsFontSizeMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_FontSize_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsFontSizeMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsFontSizeMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the UpgradeTickerChartLive settings entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLive;
        public override Image MainMenu_FlatMenuItem_Image_Settings_UpgradeTickerChartLive
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLive;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLive = value;
            }
        }

        /// <summary>
        /// Hover image for UpgradeTickerChartLive. Replacing it does not dispose the old image.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_UpgradeTickerChartLive_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the InternetConnection settings entry. It is a plain Image field; nothing in
        /// these accessors queries network state.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsInternetConnection;
        public override Image MainMenu_FlatMenuItem_Image_Settings_InternetConnection
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsInternetConnection;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsInternetConnection = value;
            }
        }

        /// <summary>
        /// Hover image for InternetConnection.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_InternetConnection_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the data-source settings entry named by this property.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsZenraNixData;
        public override Image MainMenu_FlatMenuItem_Image_Settings_ZenraNixData
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsZenraNixData;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsZenraNixData = value;
            }
        }

        /// <summary>
        /// Hover image for that data-source entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsZenraNixDataMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_ZenraNixData_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsZenraNixDataMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsZenraNixDataMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the Application settings entry, the last idle/hover pair of the Settings
        /// group.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsApplication;
        public override Image MainMenu_FlatMenuItem_Image_Settings_Application
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsApplication;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsApplication = value;
            }
        }

        /// <summary>
        /// Hover image for the Application entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSettingsApplicationMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Settings_Application_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSettingsApplicationMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSettingsApplicationMouseEnter = value;
            }
        }

        /// <summary>
        /// Top-level Help image. In the Help group that follows, each entry is followed by a
        /// MouseEnter field: the connect-with entries, video tutorials, remote support and
        /// new-version features.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelp;
        public override Image MainMenu_FlatMenuItem_Image_Help
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelp;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelp = value;
            }
        }

        /// <summary>
        /// Hover image for the Help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the first connect-with help entry. The four connect-with entries are stored in
        /// separate fields, so each can carry its own picture.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithZenraNix;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithZenraNix
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithZenraNix;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithZenraNix = value;
            }
        }

        /// <summary>
        /// Hover image for the first connect-with entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithZenraNixMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithZenraNix_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithZenraNixMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithZenraNixMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the second connect-with help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithAmiBroker;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithAmiBroker
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithAmiBroker;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithAmiBroker = value;
            }
        }

        /// <summary>
        /// Hover image for the second connect-with entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithAmiBrokerMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithAmiBroker_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithAmiBrokerMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithAmiBrokerMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the third connect-with help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithExcel;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithExcel
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithExcel;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithExcel = value;
            }
        }

        /// <summary>
        /// Hover image for the third connect-with entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithExcelMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithExcel_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithExcelMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithExcelMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the connect-with-other-programs help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithOtherPrograms;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithOtherPrograms
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithOtherPrograms;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithOtherPrograms = value;
            }
        }

        /// <summary>
        /// Hover image for the other-programs entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithOtherPrograms_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the VideoTutorials help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpVideoTutorials;
        public override Image MainMenu_FlatMenuItem_Image_Help_VideoTutorials
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpVideoTutorials;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpVideoTutorials = value;
            }
        }

        /// <summary>
        /// Hover image for VideoTutorials.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpVideoTutorialsMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_VideoTutorials_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpVideoTutorialsMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpVideoTutorialsMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the RemoteSupport help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpRemoteSupport;
        public override Image MainMenu_FlatMenuItem_Image_Help_RemoteSupport
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpRemoteSupport;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpRemoteSupport = value;
            }
        }

        /// <summary>
        /// Hover image for RemoteSupport.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpRemoteSupportMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_RemoteSupport_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpRemoteSupportMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpRemoteSupportMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the NewVersionFeatures help entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpNewVersionFeatures;
        public override Image MainMenu_FlatMenuItem_Image_Help_NewVersionFeatures
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpNewVersionFeatures;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpNewVersionFeatures = value;
            }
        }

        /// <summary>
        /// Hover image for NewVersionFeatures, the last pair in the Help group.
        /// </summary>
        private Image mainMenuFlatMenuItemImageHelpNewVersionFeaturesMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Help_NewVersionFeatures_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageHelpNewVersionFeaturesMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageHelpNewVersionFeaturesMouseEnter = value;
            }
        }

        /// <summary>
        /// Top-level Support menu image. It sits outside the Help group by name, so it does not
        /// share any field with the RemoteSupport images above.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSupport;
        public override Image MainMenu_FlatMenuItem_Image_Support
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSupport;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSupport = value;
            }
        }

        /// <summary>
        /// Hover image for Support.
        /// </summary>
        private Image mainMenuFlatMenuItemImageSupportMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_Support_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageSupportMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageSupportMouseEnter = value;
            }
        }

        /// <summary>
        /// Image for the DownloadFlatFiles menu entry.
        /// </summary>
        private Image mainMenuFlatMenuItemImageDownloadFlatFiles;
        public override Image MainMenu_FlatMenuItem_Image_DownloadFlatFiles
        {
            get
            {
                return this.mainMenuFlatMenuItemImageDownloadFlatFiles;
            }
            set
            {
                this.mainMenuFlatMenuItemImageDownloadFlatFiles = value;
            }
        }

        /// <summary>
        /// Hover image for DownloadFlatFiles, the last menu-item pair before the tooltip colors.
        /// </summary>
        private Image mainMenuFlatMenuItemImageDownloadFlatFilesMouseEnter;
        public override Image MainMenu_FlatMenuItem_Image_DownloadFlatFiles_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuItemImageDownloadFlatFilesMouseEnter;
            }
            set
            {
                this.mainMenuFlatMenuItemImageDownloadFlatFilesMouseEnter = value;
            }
        }

        #endregion //Menu Items

        #region ToolTip
        /// <summary>
        /// Tooltip border color. Color is an immutable struct, so the getter hands back a copy and
        /// only the setter can change what later reads return. On a fresh instance this reads
        /// Color.Empty, whose IsEmpty is true and whose ToArgb() is 0.
        /// </summary>
        private Color mainMenuToolTipBorderColor;
        public override Color MainMenu_ToolTip_BorderColor
        {
            get
            {
                return this.mainMenuToolTipBorderColor;
            }
            set
            {
                this.mainMenuToolTipBorderColor = value;
            }
        }

        /// <summary>
        /// Tooltip background color. It is set independently of the foreground, so any contrast
        /// between the two depends on assigning both.
        /// </summary>
        private Color mainMenuToolTipBackColor;
        public override Color MainMenu_ToolTip_BackColor
        {
            get
            {
                return this.mainMenuToolTipBackColor;
            }
            set
            {
                this.mainMenuToolTipBackColor = value;
            }
        }

        /// <summary>
        /// Tooltip text color. It defaults to Color.Empty like the other color fields.
        /// </summary>
        private Color mainMenuToolTipForeColor;
        public override Color MainMenu_ToolTip_ForeColor
        {
            get
            {
                return this.mainMenuToolTipForeColor;
            }
            set
            {
                this.mainMenuToolTipForeColor = value;
            }
        }
        #endregion //ToolTip

        #region Toolbar
        /// <summary>
        /// Toolbar background color. It is stored apart from Toolbar_HolderColor and
        /// Toolbar_PlaceHolderColor further down, so each can be set without affecting the others.
        /// </summary>
        private Color mainMenuToolbarBackColor;
        public override Color MainMenu_Toolbar_BackColor
        {
            get
            {
                return this.mainMenuToolbarBackColor;
            }
            set
            {
                this.mainMenuToolbarBackColor = value;
            }
        }

        /// <summary>
        /// Toolbar foreground color, kept separate from the label, status and liquidity text colors
        /// that follow. Changing it alone leaves those three as they were.
        /// </summary>
        private Color mainMenuToolbarForeColor;
        public override Color MainMenu_Toolbar_ForeColor
        {
            get
            {
                return this.mainMenuToolbarForeColor;
            }
            set
            {
                this.mainMenuToolbarForeColor = value;
            }
        }

        /// <summary>
        /// Text color for the toolbar's liquidity display.
        /// </summary>
        private Color mainMenuToolbarLiquidityForeColor;
        public override Color MainMenu_Toolbar_LiquidityForeColor
        {
            get
            {
                return this.mainMenuToolbarLiquidityForeColor;
            }
            set
            {
                this.mainMenuToolbarLiquidityForeColor = value;
            }
        }
        /// <summary>
        /// Text color for toolbar labels.
        /// </summary>
        private Color mainMenuToolbarLabelForeColor;
        public override Color MainMenu_Toolbar_LabelForeColor
        {
            get
            {
                return this.mainMenuToolbarLabelForeColor;
            }
            set
            {
                this.mainMenuToolbarLabelForeColor = value;
            }
        }

        /// <summary>
        /// Text color for toolbar status text.
        /// </summary>
        private Color mainMenuToolbarStatusForeColor;
        public override Color MainMenu_Toolbar_StatusForeColor
        {
            get
            {
                return this.mainMenuToolbarStatusForeColor;
            }
            set
            {
                this.mainMenuToolbarStatusForeColor = value;
            }
        }

        /// <summary>
        /// Mover image for the toolbar, returned without the this qualifier, which reads the same
        /// field.
        /// </summary>
        private Image mainMenuToolbarMover;
        public override Image MainMenu_Toolbar_Mover
        {
            get
            {
                return mainMenuToolbarMover;
            }
            set
            {
                this.mainMenuToolbarMover = value;
            }
        }

        /// <summary>
        /// Separator color. The separator also has an Image property below, and the two are stored
        /// independently.
        /// </summary>
        private Color mainMenuToolbarSeparatorColor;
        public override Color MainMenu_Toolbar_SeparatorColor
        {
            get
            {
                return this.mainMenuToolbarSeparatorColor;
            }
            set
            {
                this.mainMenuToolbarSeparatorColor = value;
            }
        }

        /// <summary>
        /// Separator image. Reading it before assignment gives null even when SeparatorColor is
        /// set, since neither accessor falls back to the other.
        /// </summary>
        private Image mainMenuToolbarSeparator;
        public override Image MainMenu_Toolbar_Separator
        {
            get
            {
                return mainMenuToolbarSeparator;
            }
            set
            {
                this.mainMenuToolbarSeparator = value;
            }
        }

        /// <summary>
        /// Border color for a toolbar item under the mouse, paired with the hover back color below.
        /// </summary>
        private Color toolbarItemMouseHoverBorderColor;
        public override Color Toolbar_Item_Mouse_Hover_BorderColor
        {
            get
            {
                return this.toolbarItemMouseHoverBorderColor;
            }
            set
            {
                this.toolbarItemMouseHoverBorderColor = value;
            }
        }

        /// <summary>
        /// Background color for a hovered toolbar item.
        /// </summary>
        private Color toolbarItemMouseHoverBackColor;
        public override Color Toolbar_Item_Mouse_Hover_BackColor
        {
            get
            {
                return this.toolbarItemMouseHoverBackColor;
            }
            set
            {
                this.toolbarItemMouseHoverBackColor = value;
            }
        }

        /// <summary>
        /// General toolbar item arrow color, separate from the idle and hover arrow colors that
        /// follow. Callers choose which of the three to read, since the accessors never pick
        /// between them.
        /// </summary>
        private Color toolbarItemArrowColor;
        public override Color Toolbar_Item_ArrowColor
        {
            get
            {
                return toolbarItemArrowColor;
            }
            set
            {
                this.toolbarItemArrowColor = value;
            }
        }

        /// <summary>
        /// Idle arrow color. The setter assigns without this, which still writes the instance field
        /// because no parameter or local shares its name.
        /// </summary>
        private Color toolbarItemArrowIdleColor;
        public override Color Toolbar_Item_ArrowIdleColor
        {
            get
            {
                return toolbarItemArrowIdleColor;
            }
            set
            {
                toolbarItemArrowIdleColor = value;
            }
        }

        /// <summary>
        /// Arrow color while hovered.
        /// </summary>
        private Color toolbarItemArrowHoverColor;
        public override Color Toolbar_Item_ArrowHoverColor
        {
            get
            {
                return this.toolbarItemArrowHoverColor;
            }
            set
            {
                this.toolbarItemArrowHoverColor = value;
            }
        }

        /// <summary>
        /// Background color behind a hovered arrow.
        /// </summary>
        private Color toolbarItemArrowHoverBackColor;
        public override Color Toolbar_Item_ArrowHoverBackColor
        {
            get
            {
                return this.toolbarItemArrowHoverBackColor;
            }
            set
            {
                this.toolbarItemArrowHoverBackColor = value;
            }
        }

        /// <summary>
        /// Border color around a hovered arrow.
        /// </summary>
        private Color toolbarItemArrowHoverBorderColor;
        public override Color Toolbar_Item_ArrowHoverBorderColor
        {
            get
            {
                return this.toolbarItemArrowHoverBorderColor;
            }
            set
            {
                this.toolbarItemArrowHoverBorderColor = value;
            }
        }

        /// <summary>
        /// Toolbar holder color, kept distinct from the placeholder color below.
        /// </summary>
        private Color toolbarHolderColor;
        public override Color Toolbar_HolderColor
        {
            get
            {
                return this.toolbarHolderColor;
            }
            set
            {
                this.toolbarHolderColor = value;
            }
        }

        /// <summary>
        /// Toolbar placeholder color. Like the other color fields, it reads Color.Empty until set.
        /// </summary>
        private Color toolbarPlaceHolderColor;
        public override Color Toolbar_PlaceHolderColor
        {
            get
            {
                return this.toolbarPlaceHolderColor;
            }
            set
            {
                this.toolbarPlaceHolderColor = value;
            }
        }


        /// <summary>
        /// Left overflow image for the toolbar. The left and right overflow images are separate
        /// fields, so each direction can use its own picture.
        /// </summary>
        private Image toolbarOverflowLeftImage;
        public override Image Toolbar_Overflow_Left_Image
        {
            get
            {
                return toolbarOverflowLeftImage;
            }
            set
            {
                this.toolbarOverflowLeftImage = value;
            }
        }

        /// <summary>
        /// Right overflow image.
        /// </summary>
        private Image toolbarOverflowRightImage;
        public override Image Toolbar_Overflow_Right_Image
        {
            get
            {
                return toolbarOverflowRightImage;
            }
            set
            {
                this.toolbarOverflowRightImage = value;
            }
        }
        
        /// <summary>
        /// Bulb image for a toolbar item. It is stored and returned by reference like the other
        /// images.
        /// </summary>
        private Image toolbarItemBulb;
        public override Image Toolbar_Item_Bulb
        {
            get
            {
                return this.toolbarItemBulb;
            }
            set
            {
                this.toolbarItemBulb = value;
            }
        }



        /// <summary>
        /// Toolbar button images from here to the end of the class come without MouseEnter
        /// variants, so each button has a single stored image. News center image.
        /// </summary>
        private Image mainMenuToolbarToolsNewsCenter;
        public override Image MainMenu_Toolbar_Tools_NewsCenter
        {
            get
            {
                return this.mainMenuToolbarToolsNewsCenter;
            }
            set
            {
                this.mainMenuToolbarToolsNewsCenter = value;
            }
        }

        /// <summary>
        /// Analysis center toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsAnalysisCenter;
        public override Image MainMenu_Toolbar_Tools_AnalysisCenter
        {
            get
            {
                return this.mainMenuToolbarToolsAnalysisCenter;
            }
            set
            {
                this.mainMenuToolbarToolsAnalysisCenter = value;
            }
        }

        /// <summary>
        /// Technical signals toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsTechnicalSignals;
        public override Image MainMenu_Toolbar_Tools_TechnicalSignals
        {
            get
            {
                return this.mainMenuToolbarToolsTechnicalSignals;
            }
            set
            {
                this.mainMenuToolbarToolsTechnicalSignals = value;
            }
        }

        /// <summary>
        /// Latest-news toolbar image, distinct from the news center image above.
        /// </summary>
        private Image mainMenuToolbarToolsNewsLatest;
        public override Image MainMenu_Toolbar_Tools_NewsLatest
        {
            get
            {
                return this.mainMenuToolbarToolsNewsLatest;
            }
            set
            {
                this.mainMenuToolbarToolsNewsLatest = value;
            }
        }

        /// <summary>
        /// Market trades toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsMarketTrades;
        public override Image MainMenu_Toolbar_Tools_MarketTrades
        {
            get
            {
                return this.mainMenuToolbarToolsMarketTrades;
            }
            set
            {
                this.mainMenuToolbarToolsMarketTrades = value;
            }
        }

        /// <summary>
        /// Alerts toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsAlerts;
        public override Image MainMenu_Toolbar_Tools_Alerts
        {
            get
            {
                return this.mainMenuToolbarToolsAlerts;
            }
            set
            {
                this.mainMenuToolbarToolsAlerts = value;
            }
        }

        /// <summary>
        /// Alerts-log toolbar image. It is a different field from the alerts-log menu hover image
        /// at the top of the class, so assigning one leaves the other unchanged.
        /// </summary>
        private Image mainMenuToolbarToolsAlertsLog;
        public override Image MainMenu_Toolbar_Tools_Alerts_Log
        {
            get
            {
                return this.mainMenuToolbarToolsAlertsLog;
            }
            set
            {
                this.mainMenuToolbarToolsAlertsLog = value;
            }
        }

        /// <summary>
        /// Market alerts toolbar image, separate from the plain Alerts image.
        /// </summary>
        private Image mainMenuToolbarToolsMarketAlerts;
        public override Image MainMenu_Toolbar_Tools_MarketAlerts
        {
            get
            {
                return this.mainMenuToolbarToolsMarketAlerts;
            }
            set
            {
                this.mainMenuToolbarToolsMarketAlerts = value;
            }
        }

        /// <summary>
        /// Big trades toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsBigTrades;
        public override Image MainMenu_Toolbar_Tools_BigTrades
        {
            get
            {
                return this.mainMenuToolbarToolsBigTrades;
            }
            set
            {
                this.mainMenuToolbarToolsBigTrades = value;
            }
        }

        /// <summary>
        /// Chart center toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsChartCenter;
        public override Image MainMenu_Toolbar_Tools_ChartCenter
        {
            get
            {
                return this.mainMenuToolbarToolsChartCenter;
            }
            set
            {
                this.mainMenuToolbarToolsChartCenter = value;
            }
        }

        /// <summary>
        /// Quant toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsQuant;
        public override Image MainMenu_Toolbar_Tools_Quant
        {
            get
            {
                return this.mainMenuToolbarToolsQuant;
            }
            set
            {
                this.mainMenuToolbarToolsQuant = value;
            }
        }

        /// <summary>
        /// Community toolbar image, separate from the follow-community image below.
        /// </summary>
        private Image mainMenuToolbarToolsCommunity;
        public override Image MainMenu_Toolbar_Tools_Community
        {
            get
            {
                return this.mainMenuToolbarToolsCommunity;
            }
            set
            {
                this.mainMenuToolbarToolsCommunity = value;
            }
        }

        /// <summary>
        /// Follow-community toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsFollowCommunity;
        public override Image MainMenu_Toolbar_Tools_Follow_Community
        {
            get
            {
                return this.mainMenuToolbarToolsFollowCommunity;
            }
            set
            {
                this.mainMenuToolbarToolsFollowCommunity = value;
            }
        }

        /// <summary>
        /// Market movers toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsMarketMovers;
        public override Image MainMenu_Toolbar_Tools_MarketMovers
        {
            get
            {
                return this.mainMenuToolbarToolsMarketMovers;
            }
            set
            {
                this.mainMenuToolbarToolsMarketMovers = value;
            }
        }

        /// <summary>
        /// Toolbar Connect image. It is independent of the Connection menu's Connect images, so
        /// toolbar and menu can show different pictures.
        /// </summary>
        private Image mainMenuToolbarToolsConnect;
        public override Image MainMenu_Toolbar_Tools_Connect
        {
            get
            {
                return this.mainMenuToolbarToolsConnect;
            }
            set
            {
                this.mainMenuToolbarToolsConnect = value;
            }
        }

        /// <summary>
        /// Toolbar Disconnect image, likewise independent of the menu's Disconnect images.
        /// </summary>
        private Image mainMenuToolbarToolsDisconnect;
        public override Image MainMenu_Toolbar_Tools_Disconnect
        {
            get
            {
                return this.mainMenuToolbarToolsDisconnect;
            }
            set
            {
                this.mainMenuToolbarToolsDisconnect = value;
            }
        }

        /// <summary>
        /// International markets toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsInternationalMarkets;
        public override Image MainMenu_Toolbar_Tools_InternationalMarkets
        {
            get
            {
                return this.mainMenuToolbarToolsInternationalMarkets;
            }
            set
            {
                this.mainMenuToolbarToolsInternationalMarkets = value;
            }
        }

        /// <summary>
        /// Shareholders toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsShareHolders;
        public override Image MainMenu_Toolbar_Tools_ShareHolders
        {
            get
            {
                return this.mainMenuToolbarToolsShareHolders;
            }
            set
            {
                this.mainMenuToolbarToolsShareHolders = value;
            }
        }

        /// <summary>
        /// Technical strategy reports toolbar image.
        /// </summary>
        private Image mainMenuToolbarToolsTechnicalStrategyReports;
        public override Image MainMenu_Toolbar_Tools_TechnicalStrategyReports
        {
            get
            {
                return this.mainMenuToolbarToolsTechnicalStrategyReports;
            }
            set
            {
                this.mainMenuToolbarToolsTechnicalStrategyReports = value;
            }
        }

        /// <summary>
        /// Backing field for the strategy back-testing settings toolbar image. Its name drops the
        /// underscore the property carries, which has no effect because the property refers to the
        /// field directly.
        /// </summary>
        private Image mainMenuToolbarToolsStrategyBackTestingSettings;
        public override Image MainMenu_Toolbar_Tools_StrategyBackTesting_Settings
        {
            get
            {
                return this.mainMenuToolbarToolsStrategyBackTestingSettings;
            }
            set
            {
                this.mainMenuToolbarToolsStrategyBackTestingSettings = value;
            }
        }


        #endregion //Toolbar 
    }
}
