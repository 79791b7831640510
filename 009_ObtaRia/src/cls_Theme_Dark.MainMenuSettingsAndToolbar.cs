/*
 * Holds the dark theme's main menu item images with their hover variants, the tooltip colors, the
 * toolbar colors and images, and the main menu toolbar tool icons, all as overrides of cls_Theme
 * properties. Code that holds a cls_Theme reference to this instance reaches these values through
 * virtual dispatch, so it gets the dark values without knowing the concrete type. Every property
 * here reads and writes one backing field, with no checks, events or side effects. The stored
 * values are therefore the shared state of the theme instance, and a theme stays complete only if
 * each field is assigned before it is read.
 */
using System.Drawing;

namespace ObtaRia
{
    //DarkTheme
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// The getter hands back whatever the setter last stored. If the backing field was never
        /// given a value, reading yields null, because that is the default for a reference-type
        /// field. Code that draws the hover state should therefore expect null when no image was
        /// loaded.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Connection_Connect_MouseEnter
        {
            // Image is a reference type, so the getter returns the same instance to every caller,
            // not a copy. Disposing that instance anywhere leaves every later reader holding a
            // disposed image.
            get
            {
                return mainMenuFlatMenuItemImageConnectionConnectMouseEnter;
            }
            // The setter accepts any value, including null, and does not dispose the Image it
            // replaces. Whoever created the earlier image keeps responsibility for it. Nothing is
            // raised or repainted here, so only code that reads the property again sees the
            // change.
            set
            {
                mainMenuFlatMenuItemImageConnectionConnectMouseEnter = value;
            }
        }

        /// <summary>
        /// The connect and disconnect images, and each of their hover versions, sit in four
        /// separate fields. A caller that switches the menu item between connected and disconnected
        /// must read the matching pair, and a theme loader must set all four, since setting one
        /// never fills another.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Connection_Disconnect
        {
            get
            {
                return mainMenuFlatMenuItemImageConnectionDisconnect;
            }
            set
            {
                mainMenuFlatMenuItemImageConnectionDisconnect = value;
            }
        }

        /// <summary>
        /// This is the hover counterpart of the Disconnect image above. It is stored independently,
        /// so leaving it unset gives null on hover even when the normal Disconnect image is
        /// present.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Connection_Disconnect_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageConnectionDisconnectMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageConnectionDisconnectMouseEnter = value;
            }
        }

        /// <summary>
        /// The Subscription entries come in normal and MouseEnter pairs, each backed by its own
        /// field. Changing the normal image has no effect on what is shown on hover, and the
        /// reverse is also true.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscription;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscription = value;
            }
        }

        /// <summary>
        /// This field is separate from the one behind MainMenu_FlatMenuItem_Image_Subscription.
        /// Both must be assigned for the item to show an image in both the idle and the hover
        /// state.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionMouseEnter = value;
            }
        }

        /// <summary>
        /// CurrentSubscription, RenewSubscription and the activation-code entry are each read under
        /// their exact property names. Renaming one here would stop it overriding the cls_Theme
        /// member and break the build, because an override must match a base member.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionCurrentSubscription;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionCurrentSubscription = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSubscriptionCurrentSubscriptionMouseEnter, or a value set here would not be the one
                // read back.
                return mainMenuFlatMenuItemImageSubscriptionCurrentSubscriptionMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionCurrentSubscriptionMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionRenewSubscription;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionRenewSubscription = value;
            }
        }

        /// <summary>
        /// Only a normal image is declared for this entry in this class. Code expecting a hover
        /// image for it will not find one among these properties.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_EnterActivitionCode
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionEnterActivitionCode;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionEnterActivitionCode = value;
            }
        }

        /// <summary>
        /// The hover image for Renew Subscription is held in mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter. It is declared out of step with
        /// the Enter Activition Code property above it, but only the property name binds callers,
        /// so the order in the file has no effect.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter.
                return mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionRenewSubscriptionMouseEnter = value;
            }
        }

        /// <summary>
        /// The AccountInfo image sits under MyAnalysis by name, but its field is independent of the
        /// MyAnalysis image further down. Setting one leaves the other unchanged.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfo;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfo = value;
            }
        }

        /// <summary>
        /// The hover image for Account Info under My Analysis is held in mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter.
                return mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionMyAnalysisAccountInfoMouseEnter = value;
            }
        }

        /// <summary>
        /// AccountDetails is backed by its own field, distinct from AccountInfo. The two can hold
        /// different images, or the same Image instance if a loader assigns one object to both.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_AccountDetails
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionAccountDetails;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionAccountDetails = value;
            }
        }

        /// <summary>
        /// The hover image for Account Details is held in mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_AccountDetails_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter.
                return mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionAccountDetailsMouseEnter = value;
            }
        }

        /// <summary>
        /// The MyAnalysis parent entry is declared after its child entries. Declaration order among
        /// members has no effect on how callers bind, so this placement is harmless.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionMyAnalysis;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionMyAnalysis = value;
            }
        }

        /// <summary>
        /// The hover image for the MyAnalysis parent is stored apart from the hover images of its
        /// children. A loader must set each of these separately.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSubscriptionMyAnalysisMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSubscriptionMyAnalysisMouseEnter = value;
            }
        }

        /// <summary>
        /// The Settings parent image and its hover variant are the top-level pair. The sub-entries
        /// that follow each keep their own fields, so no image is inherited from the parent when a
        /// child is unset.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings
        {
            get
            {
                return mainMenuFlatMenuItemImageSettings;
            }
            set
            {
                mainMenuFlatMenuItemImageSettings = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsMouseEnter = value;
            }
        }

        /// <summary>
        /// The Toolbars hover image is declared further down, after the AutoHide pair. It still
        /// pairs with this property only by name, not by position in the class.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_Toolbars
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsToolbars;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsToolbars = value;
            }
        }

        /// <summary>
        /// AutoHide has both a normal and a hover field, and neither falls back to the other when
        /// null.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_AutoHide
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsAutoHide;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsAutoHide = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_AutoHide_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsAutoHideMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsAutoHideMouseEnter = value;
            }
        }

        /// <summary>
        /// This property returns the field the Toolbars hover setter writes. It is unrelated to the
        /// AutoHide pair declared just above it.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsToolbarsMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsToolbarsMouseEnter = value;
            }
        }

        /// <summary>
        /// The horizontal and vertical screen-ordering entries are four independent fields, a
        /// normal and a hover image for each direction. Assigning the horizontal images leaves the
        /// vertical ones at whatever they held before.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensHorizontally
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsOrderScreensHorizontally;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsOrderScreensHorizontally = value;
            }
        }

        /// <summary>
        /// The hover image for Order Screens Horizontally is held in mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensHorizontally_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter.
                return mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsOrderScreensHorizontallyMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensVertically
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsOrderScreensVertically;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsOrderScreensVertically = value;
            }
        }

        /// <summary>
        /// The hover image for Order Screens Vertically is held in mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_OrderScreensVertically_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter.
                return mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsOrderScreensVerticallyMouseEnter = value;
            }
        }

        /// <summary>
        /// ChangeLanguage and FontSize follow the same normal and hover pattern. Each getter
        /// returns exactly the reference its setter stored, with no scaling or conversion of the
        /// image.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_ChangeLanguage
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsChangeLanguage;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsChangeLanguage = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_ChangeLanguage_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsChangeLanguageMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsChangeLanguageMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_FontSize
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsFontSize;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsFontSize = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_FontSize_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsFontSizeMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsFontSizeMouseEnter = value;
            }
        }

        /// <summary>
        /// UpgradeTickerChartLive is read under this exact name. Its hover image has its own field
        /// and its own summary further down.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_UpgradeTickerChartLive
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLive;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLive = value;
            }
        }

        /// <summary>
        /// The hover image for Upgrade TickerChart Live is held in mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_UpgradeTickerChartLive_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter.
                return mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsUpgradeTickerChartLiveMouseEnter = value;
            }
        }

        /// <summary>
        /// The InternetConnection normal image is stored independently of its hover image, and both
        /// are plain pass-throughs.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_InternetConnection
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsInternetConnection;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsInternetConnection = value;
            }
        }

        /// <summary>
        /// The hover image for Internet Connection is held in mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_InternetConnection_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter.
                return mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsInternetConnectionMouseEnter = value;
            }
        }

        /// <summary>
        /// ZenraNixData and Application are the remaining Settings pairs. As with the others, a
        /// null here is returned unchanged to the caller.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_ZenraNixData
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsZenraNixData;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsZenraNixData = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_ZenraNixData_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsZenraNixDataMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsZenraNixDataMouseEnter = value;
            }
        }

        /// <summary>
        /// Application has no fallback: a null set here is what every reader of this property
        /// receives.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Settings_Application
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsApplication;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsApplication = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Settings_Application_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSettingsApplicationMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSettingsApplicationMouseEnter = value;
            }
        }

        /// <summary>
        /// The Help parent and its hover image form the top-level pair of the Help entries. The
        /// children below each keep separate fields.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Help
        {
            get
            {
                return mainMenuFlatMenuItemImageHelp;
            }
            set
            {
                mainMenuFlatMenuItemImageHelp = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpMouseEnter = value;
            }
        }

        /// <summary>
        /// The Connect With entries under Help come in normal and hover pairs per target, giving
        /// eight fields across four targets. None of them shares storage with another.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithZenraNix
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithZenraNix;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithZenraNix = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithZenraNix_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithZenraNixMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithZenraNixMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithAmiBroker
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithAmiBroker;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithAmiBroker = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithAmiBroker_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithAmiBrokerMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithAmiBrokerMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithExcel
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithExcel;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithExcel = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithExcel_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithExcelMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithExcelMouseEnter = value;
            }
        }

        /// <summary>
        /// ConnectWithOtherPrograms differs from its neighbours only in carrying a documented hover
        /// property. Its storage follows the same one-field-per-property rule.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithOtherPrograms
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpConnectWithOtherPrograms;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithOtherPrograms = value;
            }
        }

        /// <summary>
        /// The hover image for Connect With Other Programs is held in mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Help_ConnectWithOtherPrograms_MouseEnter
        {
            get
            {
                // The getter and setter must both use mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter.
                return mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpConnectWithOtherProgramsMouseEnter = value;
            }
        }

        /// <summary>
        /// VideoTutorials, RemoteSupport and NewVersionFeatures each pair a normal image with a
        /// hover image under matching names.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Help_VideoTutorials
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpVideoTutorials;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpVideoTutorials = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_VideoTutorials_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpVideoTutorialsMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpVideoTutorialsMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_RemoteSupport
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpRemoteSupport;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpRemoteSupport = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_RemoteSupport_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpRemoteSupportMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpRemoteSupportMouseEnter = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_NewVersionFeatures
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpNewVersionFeatures;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpNewVersionFeatures = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Help_NewVersionFeatures_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageHelpNewVersionFeaturesMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageHelpNewVersionFeaturesMouseEnter = value;
            }
        }

        /// <summary>
        /// Support is a top-level entry with its own pair, separate from the Help group above it.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_Support
        {
            get
            {
                return mainMenuFlatMenuItemImageSupport;
            }
            set
            {
                mainMenuFlatMenuItemImageSupport = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_Support_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageSupportMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageSupportMouseEnter = value;
            }
        }

        /// <summary>
        /// DownloadFlatFiles is the last main menu image pair. Its hover field must be set on its
        /// own for the hover state to show an image.
        /// </summary>
        public override Image MainMenu_FlatMenuItem_Image_DownloadFlatFiles
        {
            get
            {
                return mainMenuFlatMenuItemImageDownloadFlatFiles;
            }
            set
            {
                mainMenuFlatMenuItemImageDownloadFlatFiles = value;
            }
        }

        public override Image MainMenu_FlatMenuItem_Image_DownloadFlatFiles_MouseEnter
        {
            get
            {
                return mainMenuFlatMenuItemImageDownloadFlatFilesMouseEnter;
            }
            set
            {
                mainMenuFlatMenuItemImageDownloadFlatFilesMouseEnter = value;
            }
        }
        #region ToolTips
        /// <summary>
        /// Color is a struct, so this getter returns a copy. Changing a copy obtained from it never
        /// alters the theme, and only assigning through the setter changes the stored color.
        /// </summary>
        public override Color MainMenu_ToolTip_BorderColor
        {
            get
            {
                // If the backing field was never given a value, this returns default(Color), which
                // equals Color.Empty. That is a color with no name and zero alpha, not black, so a
                // caller drawing with it draws nothing visible.
                return mainMenuToolTipBorderColor;
            }
            set
            {
                mainMenuToolTipBorderColor = value;
            }
        }

        /// <summary>
        /// The tooltip back and fore colors are independent fields. Readable tooltip text depends
        /// on a loader setting both to contrasting values, and nothing here checks that.
        /// </summary>
        public override Color MainMenu_ToolTip_BackColor
        {
            get
            {
                return mainMenuToolTipBackColor;
            }
            set
            {
                mainMenuToolTipBackColor = value;
            }
        }

        public override Color MainMenu_ToolTip_ForeColor
        {
            get
            {
                return mainMenuToolTipForeColor;
            }
            set
            {
                mainMenuToolTipForeColor = value;
            }
        }
        #endregion
        #region ToolBars
        /// <summary>
        /// The toolbar colors are separate from the tooltip colors, even though both groups are
        /// prefixed MainMenu. Setting one group leaves the other as it was.
        /// </summary>
        public override Color MainMenu_Toolbar_BackColor
        {
            get
            {
                return mainMenuToolbarBackColor;
            }
            set
            {
                mainMenuToolbarBackColor = value;
            }
        }

        public override Color MainMenu_Toolbar_ForeColor
        {
            get
            {
                return mainMenuToolbarForeColor;
            }
            set
            {
                mainMenuToolbarForeColor = value;
            }
        }

        /// <summary>
        /// Liquidity, Label and Status fore colors each have their own field beside the general
        /// Toolbar ForeColor. A caller choosing among them gets exactly the stored value, with no
        /// fallback to ForeColor when one is empty.
        /// </summary>
        public override Color MainMenu_Toolbar_LiquidityForeColor
        {
            get
            {
                return mainMenuToolbarLiquidityForeColor;
            }
            set
            {
                mainMenuToolbarLiquidityForeColor = value;
            }
        }

        public override Color MainMenu_Toolbar_LabelForeColor
        {
            get
            {
                return mainMenuToolbarLabelForeColor;
            }
            set
            {
                mainMenuToolbarLabelForeColor = value;
            }
        }

        public override Color MainMenu_Toolbar_StatusForeColor
        {
            get
            {
                return mainMenuToolbarStatusForeColor;
            }
            set
            {
                mainMenuToolbarStatusForeColor = value;
            }
        }

        /// <summary>
        /// Mover is an image, unlike the color properties around it. The same rules about reference
        /// sharing and null defaults apply to it as to the menu images.
        /// </summary>
        public override Image MainMenu_Toolbar_Mover
        {
            get
            {
                return mainMenuToolbarMover;
            }
            set
            {
                mainMenuToolbarMover = value;
            }
        }

        /// <summary>
        /// The separator is offered both as a color and as an image, in two unrelated fields.
        /// Setting the color does not produce or change the image, and the reverse is also true.
        /// </summary>
        public override Color MainMenu_Toolbar_SeparatorColor
        {
            get
            {
                return mainMenuToolbarSeparatorColor;
            }
            set
            {
                mainMenuToolbarSeparatorColor = value;
            }
        }

        public override Image MainMenu_Toolbar_Separator
        {
            get
            {
                return mainMenuToolbarSeparator;
            }
            set
            {
                mainMenuToolbarSeparator = value;
            }
        }

        /// <summary>
        /// The hover border and hover back colors for toolbar items are stored apart. A caller can
        /// apply one without the other, and each reads default(Color) if it was never set.
        /// </summary>
        public override Color Toolbar_Item_Mouse_Hover_BorderColor
        {
            get
            {
                return toolbarItemMouseHoverBorderColor;
            }
            set
            {
                toolbarItemMouseHoverBorderColor = value;
            }
        }

        public override Color Toolbar_Item_Mouse_Hover_BackColor
        {
            get
            {
                return toolbarItemMouseHoverBackColor;
            }
            set
            {
                toolbarItemMouseHoverBackColor = value;
            }
        }

        /// <summary>
        /// The arrow colors cover a general, an idle and a hover state, plus hover back and border
        /// colors. That makes five independent fields, none derived from another.
        /// </summary>
        public override Color Toolbar_Item_ArrowColor
        {
            get
            {
                return toolbarItemArrowColor;
            }
            set
            {
                toolbarItemArrowColor = value;
            }
        }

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
        /// ArrowHoverColor is distinct from ArrowHoverBackColor and ArrowHoverBorderColor below.
        /// The three must all be assigned for a complete hover look on the arrow.
        /// </summary>
        public override Color Toolbar_Item_ArrowHoverColor
        {
            get
            {
                return toolbarItemArrowHoverColor;
            }
            set
            {
                toolbarItemArrowHoverColor = value;
            }
        }

        public override Color Toolbar_Item_ArrowHoverBackColor
        {
            get
            {
                return toolbarItemArrowHoverBackColor;
            }
            set
            {
                toolbarItemArrowHoverBackColor = value;
            }
        }

        public override Color Toolbar_Item_ArrowHoverBorderColor
        {
            get
            {
                return toolbarItemArrowHoverBorderColor;
            }
            set
            {
                toolbarItemArrowHoverBorderColor = value;
            }
        }

        /// <summary>
        /// HolderColor and PlaceHolderColor are two separate fields. Setting one never updates the
        /// other.
        /// </summary>
        public override Color Toolbar_HolderColor
        {
            get
            {
                return toolbarHolderColor;
            }
            set
            {
                toolbarHolderColor = value;
            }
        }

        public override Color Toolbar_PlaceHolderColor
        {
            get
            {
                return toolbarPlaceHolderColor;
            }
            set
            {
                toolbarPlaceHolderColor = value;
            }
        }

        /// <summary>
        /// The left and right overflow images are stored separately. A caller drawing overflow on
        /// both sides needs both to be set, since either may read null.
        /// </summary>
        public override Image Toolbar_Overflow_Left_Image
        {
            get
            {
                return toolbarOverflowLeftImage;
            }
            set
            {
                toolbarOverflowLeftImage = value;
            }
        }

        public override Image Toolbar_Overflow_Right_Image
        {
            get
            {
                return toolbarOverflowRightImage;
            }
            set
            {
                toolbarOverflowRightImage = value;
            }
        }

        /// <summary>
        /// Bulb is a single image with no hover variant among these properties.
        /// </summary>
        public override Image Toolbar_Item_Bulb
        {
            get
            {
                return toolbarItemBulb;
            }
            set
            {
                toolbarItemBulb = value;
            }
        }
        #endregion
        #region MainMenu ToolBar
        /// <summary>
        /// The main menu toolbar tool icons have a single image each, with no MouseEnter
        /// counterpart in this region. A caller wanting a hover look for them cannot take it from
        /// these properties.
        /// </summary>
        public override Image MainMenu_Toolbar_Tools_NewsCenter
        {
            get
            {
                return mainMenuToolbarToolsNewsCenter;
            }
            set
            {
                mainMenuToolbarToolsNewsCenter = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_AnalysisCenter
        {
            get
            {
                return mainMenuToolbarToolsAnalysisCenter;
            }
            set
            {
                mainMenuToolbarToolsAnalysisCenter = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_TechnicalSignals
        {
            get
            {
                return mainMenuToolbarToolsTechnicalSignals;
            }
            set
            {
                mainMenuToolbarToolsTechnicalSignals = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_NewsLatest
        {
            get
            {
                return mainMenuToolbarToolsNewsLatest;
            }
            set
            {
                mainMenuToolbarToolsNewsLatest = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_MarketTrades
        {
            get
            {
                return mainMenuToolbarToolsMarketTrades;
            }
            set
            {
                mainMenuToolbarToolsMarketTrades = value;
            }
        }

        /// <summary>
        /// Alerts, Alerts_Log and MarketAlerts are three separate fields. Assigning the Alerts
        /// image does not fill the log or market variants.
        /// </summary>
        public override Image MainMenu_Toolbar_Tools_Alerts
        {
            get
            {
                return mainMenuToolbarToolsAlerts;
            }
            set
            {
                mainMenuToolbarToolsAlerts = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_Alerts_Log
        {
            get
            {
                return mainMenuToolbarToolsAlertsLog;
            }
            set
            {
                mainMenuToolbarToolsAlertsLog = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_MarketAlerts
        {
            get
            {
                return mainMenuToolbarToolsMarketAlerts;
            }
            set
            {
                mainMenuToolbarToolsMarketAlerts = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_BigTrades
        {
            get
            {
                return mainMenuToolbarToolsBigTrades;
            }
            set
            {
                mainMenuToolbarToolsBigTrades = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_ChartCenter
        {
            get
            {
                return mainMenuToolbarToolsChartCenter;
            }
            set
            {
                mainMenuToolbarToolsChartCenter = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_Quant
        {
            get
            {
                return mainMenuToolbarToolsQuant;
            }
            set
            {
                mainMenuToolbarToolsQuant = value;
            }
        }

        /// <summary>
        /// Follow_Community and Community are independent icons even though their names overlap.
        /// </summary>
        public override Image MainMenu_Toolbar_Tools_Follow_Community
        {
            get
            {
                return mainMenuToolbarToolsFollowCommunity;
            }
            set
            {
                mainMenuToolbarToolsFollowCommunity = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_Community
        {
            get
            {
                return mainMenuToolbarToolsCommunity;
            }
            set
            {
                mainMenuToolbarToolsCommunity = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_MarketMovers
        {
            get
            {
                return mainMenuToolbarToolsMarketMovers;
            }
            set
            {
                mainMenuToolbarToolsMarketMovers = value;
            }
        }

        /// <summary>
        /// These toolbar Connect and Disconnect icons do not share storage with the flat menu item
        /// connection images near the top. Each set must be loaded on its own.
        /// </summary>
        public override Image MainMenu_Toolbar_Tools_Connect
        {
            get
            {
                return mainMenuToolbarToolsConnect;
            }
            set
            {
                mainMenuToolbarToolsConnect = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_Disconnect
        {
            get
            {
                return mainMenuToolbarToolsDisconnect;
            }
            set
            {
                mainMenuToolbarToolsDisconnect = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_InternationalMarkets
        {
            get
            {
                return mainMenuToolbarToolsInternationalMarkets;
            }
            set
            {
                mainMenuToolbarToolsInternationalMarkets = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_ShareHolders
        {
            get
            {
                return mainMenuToolbarToolsShareHolders;
            }
            set
            {
                mainMenuToolbarToolsShareHolders = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_TechnicalStrategyReports
        {
            get
            {
                return mainMenuToolbarToolsTechnicalStrategyReports;
            }
            set
            {
                mainMenuToolbarToolsTechnicalStrategyReports = value;
            }
        }

        /// <summary>
        /// The StrategyBackTesting Settings, Strategies and Refresh icons, together with
        /// BackTestingStrategy_Alerts, are four unrelated fields despite their shared naming. None
        /// of them defaults to another.
        /// </summary>
        public override Image MainMenu_Toolbar_Tools_StrategyBackTesting_Settings
        {
            get
            {
                return mainMenuToolbarToolsStrategyBackTestingSettings;
            }
            set
            {
                mainMenuToolbarToolsStrategyBackTestingSettings = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_WatchList
        {
            get
            {
                return mainMenuToolbarToolsWatchList;
            }
            set
            {
                mainMenuToolbarToolsWatchList = value;
            }
        }

        /// <summary>
        /// StrategiesWatchList is stored separately from WatchList above it.
        /// </summary>
        public override Image MainMenu_Toolbar_Tools_StrategiesWatchList
        {
            get
            {
                return mainMenuToolbarToolsStrategiesWatchList;
            }
            set
            {
                mainMenuToolbarToolsStrategiesWatchList = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_BackTestingStrategy_Alerts
        {
            get
            {
                return mainMenuToolbarToolsBackTestingStrategyAlerts;
            }
            set
            {
                mainMenuToolbarToolsBackTestingStrategyAlerts = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_StrategyBackTesting_Strategies
        {
            get
            {
                return mainMenuToolbarToolsStrategyBackTestingStrategies;
            }
            set
            {
                mainMenuToolbarToolsStrategyBackTestingStrategies = value;
            }
        }

        public override Image MainMenu_Toolbar_Tools_StrategyBackTesting_Refresh
        {
            get
            {
                return mainMenuToolbarToolsStrategyBackTestingRefresh;
            }
            set
            {
                mainMenuToolbarToolsStrategyBackTestingRefresh = value;
            }
        }

        /// <summary>
        /// The MarketSummary MarketWatch and Chart icons close the toolbar set and follow the same
        /// pass-through storage as the rest, with no check on what is stored.
        /// </summary>
        public override Image MainMenu_Toolbar_MarketSummary_MarketWatch
        {
            get
            {
                return mainMenuToolbarMarketSummaryMarketWatch;
            }
            set
            {
                mainMenuToolbarMarketSummaryMarketWatch = value;
            }
        }

        public override Image MainMenu_Toolbar_MarketSummary_Chart
        {
            get
            {
                return mainMenuToolbarMarketSummaryChart;
            }
            set
            {
                mainMenuToolbarMarketSummaryChart = value;
            }
        }
        #endregion
    }
}
