/*
 * Overrides the cls_Theme appearance properties for the toolbar, ticker tape, status bar,
 * auto-hide toolbar and grid, each backed by one private field. Every getter returns its field
 * unchanged, and every setter stores the incoming value with no check, conversion or side effect,
 * so each property reads back whatever was last assigned. Code holding a cls_Theme reference
 * reaches these accessors through virtual dispatch, so on a cls_Theme_Light instance it gets this
 * class's fields. Image properties hand every reader the same object, while Color properties hand
 * out independent copies because Color is a struct.
 */
#region Using Directives
using Common;
using System.Drawing;
#endregion

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// This accessor pattern repeats for every property below: a get that returns the field and
        /// a set that overwrites it. A change made through one reference is therefore seen by every
        /// later reader of the same theme instance. Because nothing is notified when a value
        /// changes, code that copied an earlier value keeps that copy until it reads the property
        /// again.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Tools_WatchList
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
        /// The getter returns the stored Image reference itself, not a clone. Any reader that
        /// draws, alters or disposes the returned object acts on the one instance all other readers
        /// share.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Tools_StrategiesWatchList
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
        /// <summary>
        /// The setter only replaces the reference. It does not dispose the Image it replaces and
        /// does not copy the new one, so the caller's object becomes the shared instance.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Tools_BackTestingStrategy_Alerts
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
        public
        override Image MainMenu_Toolbar_Tools_StrategyBackTesting_Strategies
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
        /// <summary>
        /// Nothing here rejects null. If null is assigned, later reads return null, and drawing
        /// code must allow for that.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Tools_StrategyBackTesting_Refresh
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
        public
        override Image MainMenu_Toolbar_MarketSummary_MarketWatch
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
        public
        override Image MainMenu_Toolbar_MarketSummary_Chart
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
        /// <summary>
        /// The up and down images are independent fields. Assigning one leaves the other unchanged,
        /// so changing the pair for a new look takes two separate assignments.
        /// </summary>
        public
        override Image MainMenu_Toolbar_MarketSummary_UpImage
        {
            get
            {
                return mainMenuToolbarMarketSummaryUpImage;
            }
            set
            {
                mainMenuToolbarMarketSummaryUpImage = value;
            }
        }
        public
        override Image MainMenu_Toolbar_MarketSummary_DownImage
        {
            get
            {
                return mainMenuToolbarMarketSummaryDownImage;
            }
            set
            {
                mainMenuToolbarMarketSummaryDownImage = value;
            }
        }
        /// <summary>
        /// The first Color override in this group. Because Color is a value type, this getter
        /// returns a copy, and a caller cannot change the theme through the value it receives; only
        /// the setter changes what later reads return.
        /// </summary>
        public
        override Color MainMenu_Toolbar_MarketSummary_UpColor
        {
            get
            {
                return mainMenuToolbarMarketSummaryUpColor;
            }
            set
            {
                mainMenuToolbarMarketSummaryUpColor = value;
            }
        }
        /// <summary>
        /// Paired with the up color above, but the pairing exists only by convention. The code does
        /// not check that the two colors differ, so assigning the same value to both is accepted.
        /// </summary>
        public
        override Color MainMenu_Toolbar_MarketSummary_DownColor
        {
            get
            {
                return mainMenuToolbarMarketSummaryDownColor;
            }
            set
            {
                mainMenuToolbarMarketSummaryDownColor = value;
            }
        }
        /// <summary>
        /// The ticker tape properties start here. Like every property in this class, these colors
        /// are stored as given. Color.FromArgb values with partial alpha keep their alpha, because
        /// the setter never normalises or blends a value.
        /// </summary>
        public
        override Color TickerTape_BackgroundColor
        {
            get
            {
                return tickerTapeBackgroundColor;
            }
            set
            {
                tickerTapeBackgroundColor = value;
            }
        }
        /// <summary>
        /// The hover background and hover border are separate fields. A reader that needs both
        /// makes two property reads, and a setter call in between can leave the pair inconsistent
        /// at that reader.
        /// </summary>
        public
        override Color TickerTape_Hover_BackgroundColor
        {
            get
            {
                return tickerTapeHoverBackgroundColor;
            }
            set
            {
                tickerTapeHoverBackgroundColor = value;
            }
        }
        public
        override Color TickerTape_Hover_BorderColor
        {
            get
            {
                return tickerTapeHoverBorderColor;
            }
            set
            {
                tickerTapeHoverBorderColor = value;
            }
        }
        public
        override Color TickerTape_CompanyColor
        {
            get
            {
                return tickerTapeCompanyColor;
            }
            set
            {
                tickerTapeCompanyColor = value;
            }
        }
        public
        override Color TickerTape_PriceColor
        {
            get
            {
                return tickerTapePriceColor;
            }
            set
            {
                tickerTapePriceColor = value;
            }
        }
        /// <summary>
        /// The change up and change down colors are stored separately from the toolbar's market
        /// summary up and down colors. Assigning one set leaves the other unchanged.
        /// </summary>
        public
        override Color TickerTape_Change_UpColor
        {
            get
            {
                return tickerTapeChangeUpColor;
            }
            set
            {
                tickerTapeChangeUpColor = value;
            }
        }
        public
        override Color TickerTape_Change_DownColor
        {
            get
            {
                return tickerTapeChangeDownColor;
            }
            set
            {
                tickerTapeChangeDownColor = value;
            }
        }
        /// <summary>
        /// The ticker tape change images are their own fields, not aliases of the market summary up
        /// and down images. Both pairs can hold the same Image object only if the same reference is
        /// assigned to each.
        /// </summary>
        public
        override Image TickerTape_Change_Up
        {
            get
            {
                return tickerTapeChangeUp;
            }
            set
            {
                tickerTapeChangeUp = value;
            }
        }
        public
        override Image TickerTape_Change_Down
        {
            get
            {
                return tickerTapeChangeDown;
            }
            set
            {
                tickerTapeChangeDown = value;
            }
        }
        /// <summary>
        /// The status bar image properties start here. Each is a plain field read, so a reader can
        /// look one up every time it paints without extra cost beyond the virtual call.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Statusbar_Username
        {
            get
            {
                return mainMenuToolbarStatusbarUsername;
            }
            set
            {
                mainMenuToolbarStatusbarUsername = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_UserPoints
        {
            get
            {
                return mainMenuToolbarStatusbarUserPoints;
            }
            set
            {
                mainMenuToolbarStatusbarUserPoints = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_Subscription
        {
            get
            {
                return mainMenuToolbarStatusbarSubscription;
            }
            set
            {
                mainMenuToolbarStatusbarSubscription = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_TechnicalSupport
        {
            get
            {
                return mainMenuToolbarStatusbarTechnicalSupport;
            }
            set
            {
                mainMenuToolbarStatusbarTechnicalSupport = value;
            }
        }
        /// <summary>
        /// Connected and disconnected are two independent images. Nothing in this class chooses
        /// between them; whatever code shows streaming state picks which property to read.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Statusbar_StreamingConnected
        {
            get
            {
                return mainMenuToolbarStatusbarStreamingConnected;
            }
            set
            {
                mainMenuToolbarStatusbarStreamingConnected = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_StreamingDisconnected
        {
            get
            {
                return mainMenuToolbarStatusbarStreamingDisconnected;
            }
            set
            {
                mainMenuToolbarStatusbarStreamingDisconnected = value;
            }
        }
        /// <summary>
        /// The no-heartbeat image and the two numbered heartbeat images below are three independent
        /// fields. This class sets no order or alternation between them.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Statusbar_NoHeartBeat
        {
            get
            {
                return mainMenuToolbarStatusbarNoHeartBeat;
            }
            set
            {
                mainMenuToolbarStatusbarNoHeartBeat = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_HeartBeat1
        {
            get
            {
                return mainMenuToolbarStatusbarHeartBeat1;
            }
            set
            {
                mainMenuToolbarStatusbarHeartBeat1 = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_HeartBeat2
        {
            get
            {
                return mainMenuToolbarStatusbarHeartBeat2;
            }
            set
            {
                mainMenuToolbarStatusbarHeartBeat2 = value;
            }
        }
        /// <summary>
        /// Like the other image setters, this one stores exactly the reference given. If the same
        /// Image is assigned to several properties, disposing it through one of them affects them
        /// all.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Statusbar_DownloadingUpdates
        {
            get
            {
                return mainMenuToolbarStatusbarDownloadingUpdates;
            }
            set
            {
                mainMenuToolbarStatusbarDownloadingUpdates = value;
            }
        }
        /// <summary>
        /// The status bar Color properties start here. As with every Color here, the value is
        /// copied in and out, so assigning a color and then changing a local copy does not change
        /// the stored theme value.
        /// </summary>
        public
        override Color MainMenu_Toolbar_Statusbar_ForeColor
        {
            get
            {
                return mainMenuToolbarStatusbarForeColor;
            }
            set
            {
                mainMenuToolbarStatusbarForeColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_AutoSaveForeColor
        {
            get
            {
                return mainMenuToolbarStatusbarAutoSaveForeColor;
            }
            set
            {
                mainMenuToolbarStatusbarAutoSaveForeColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_BackColor
        {
            get
            {
                return mainMenuToolbarStatusbarBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarBackColor = value;
            }
        }
        /// <summary>
        /// BackColor1 and BackColor2 are stored separately, and the code sets no relation between
        /// them. A reader that uses both receives whatever each was last set to, which may be the
        /// same color.
        /// </summary>
        public
        override Color MainMenu_Toolbar_StatusbarItem_BackColor1
        {
            get
            {
                return mainMenuToolbarStatusbarItemBackColor1;
            }
            set
            {
                mainMenuToolbarStatusbarItemBackColor1 = value;
            }
        }
        public
        override Color MainMenu_Toolbar_StatusbarItem_BackColor2
        {
            get
            {
                return mainMenuToolbarStatusbarItemBackColor2;
            }
            set
            {
                mainMenuToolbarStatusbarItemBackColor2 = value;
            }
        }
        public
        override Color MainMenu_Toolbar_StatusbarItem_BorderColor
        {
            get
            {
                return mainMenuToolbarStatusbarItemBorderColor;
            }
            set
            {
                mainMenuToolbarStatusbarItemBorderColor = value;
            }
        }
        /// <summary>
        /// The recording text and recording back colors are separate fields. Contrast between them
        /// is not enforced here.
        /// </summary>
        public
        override Color MainMenu_Toolbar_StatusbarItem_RecordingTextColor
        {
            get
            {
                return mainMenuToolbarStatusbarItemRecordingTextColor;
            }
            set
            {
                mainMenuToolbarStatusbarItemRecordingTextColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_StatusbarItem_RecordingBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarItemRecordingBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarItemRecordingBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_StatusbarItem_NotificationColor
        {
            get
            {
                return mainMenuToolbarStatusbarItemNotificationColor;
            }
            set
            {
                mainMenuToolbarStatusbarItemNotificationColor = value;
            }
        }
        /// <summary>
        /// This is a Color despite having no Color suffix in its name. The getter returns a Color
        /// struct like the neighbouring color properties do.
        /// </summary>
        public
        override Color MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends
        {
            get
            {
                return mainMenuToolbarStatusbarSubscriptionNearlyEnds;
            }
            set
            {
                mainMenuToolbarStatusbarSubscriptionNearlyEnds = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_DelayedDataForeColor
        {
            get
            {
                return mainMenuToolbarStatusbarDelayedDataForeColor;
            }
            set
            {
                mainMenuToolbarStatusbarDelayedDataForeColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_DelayedDataBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarDelayedDataBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarDelayedDataBackColor = value;
            }
        }
        /// <summary>
        /// The login and logout images are independent fields. Choosing which one to show is left
        /// entirely to the reader.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Statusbar_Login
        {
            get
            {
                return mainMenuToolbarStatusbarLogin;
            }
            set
            {
                mainMenuToolbarStatusbarLogin = value;
            }
        }
        public
        override Image MainMenu_Toolbar_Statusbar_Logout
        {
            get
            {
                return mainMenuToolbarStatusbarLogout;
            }
            set
            {
                mainMenuToolbarStatusbarLogout = value;
            }
        }
        /// <summary>
        /// Each login and logout button has separate idle, hover and fore colors, giving three
        /// fields per button. Changing one state's color does not change the other two.
        /// </summary>
        public
        override Color MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarLoginButtonIdleBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarLoginButtonIdleBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarLoginButtonHoverBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarLoginButtonHoverBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_LoginButton_ForeColor
        {
            get
            {
                return mainMenuToolbarStatusbarLoginButtonForeColor;
            }
            set
            {
                mainMenuToolbarStatusbarLoginButtonForeColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_LogoutButton_IdleBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarLogoutButtonIdleBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarLogoutButtonIdleBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_LogoutButton_HoverBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarLogoutButtonHoverBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarLogoutButtonHoverBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_LogoutButton_ForeColor
        {
            get
            {
                return mainMenuToolbarStatusbarLogoutButtonForeColor;
            }
            set
            {
                mainMenuToolbarStatusbarLogoutButtonForeColor = value;
            }
        }
        /// <summary>
        /// The idle back color accessor keeps the name and field spelling "Subcribe", while the
        /// hover and fore accessors below use "Subscribe". Code that looks these up by name must
        /// use each spelling exactly as it stands.
        /// </summary>
        public
        override Color MainMenu_Toolbar_Statusbar_Subcribe_IdleBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarSubcribeIdleBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarSubcribeIdleBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_Subscribe_HoverBackColor
        {
            get
            {
                return mainMenuToolbarStatusbarSubscribeHoverBackColor;
            }
            set
            {
                mainMenuToolbarStatusbarSubscribeHoverBackColor = value;
            }
        }
        public
        override Color MainMenu_Toolbar_Statusbar_Subscribe_ForeColor
        {
            get
            {
                return mainMenuToolbarStatusbarSubscribeForeColor;
            }
            set
            {
                mainMenuToolbarStatusbarSubscribeForeColor = value;
            }
        }
        /// <summary>
        /// The subscribe icon is an Image among the subscribe colors. It follows the same
        /// shared-reference rules as the other image properties.
        /// </summary>
        public
        override Image MainMenu_Toolbar_Statusbar_Subscribe_Icon
        {
            get
            {
                return mainMenuToolbarStatusbarSubscribeIcon;
            }
            set
            {
                mainMenuToolbarStatusbarSubscribeIcon = value;
            }
        }
        /// <summary>
        /// The auto-hide toolbar properties start here. The non-active, semi-active and active back
        /// colors are three independent values. No ordering or brightness relation between them is
        /// checked.
        /// </summary>
        public
        override Color AutoHideToolbar_NonActiveBackColor
        {
            get
            {
                return autoHideToolbarNonActiveBackColor;
            }
            set
            {
                autoHideToolbarNonActiveBackColor = value;
            }
        }
        public
        override Color AutoHideToolbar_SemiActiveBackColor
        {
            get
            {
                return autoHideToolbarSemiActiveBackColor;
            }
            set
            {
                autoHideToolbarSemiActiveBackColor = value;
            }
        }
        public
        override Color AutoHideToolbar_ActiveBackColor
        {
            get
            {
                return autoHideToolbarActiveBackColor;
            }
            set
            {
                autoHideToolbarActiveBackColor = value;
            }
        }
        /// <summary>
        /// The float-window active color is separate from the plain active color above. Setting
        /// either one leaves the other unchanged.
        /// </summary>
        public
        override Color AutoHideToolbar_ActiveBackColorForFloatWindow
        {
            get
            {
                return autoHideToolbarActiveBackColorForFloatWindow;
            }
            set
            {
                autoHideToolbarActiveBackColorForFloatWindow = value;
            }
        }
        /// <summary>
        /// The auto-hide toolbar images start here. Each getter returns the stored reference
        /// directly, so two reads with no set in between return the same object.
        /// </summary>
        public
        override Image AutoHideToolbar_Indicator_Image
        {
            get
            {
                return autoHideToolbarIndicatorImage;
            }
            set
            {
                autoHideToolbarIndicatorImage = value;
            }
        }
        public
        override Image AutoHideToolbar_StrategyWatch_Image
        {
            get
            {
                return autoHideToolbarStrategyWatchImage;
            }
            set
            {
                autoHideToolbarStrategyWatchImage = value;
            }
        }
        public
        override Image AutoHideToolbar_SelectStrategy_Image
        {
            get
            {
                return autoHideToolbarSelectStrategyImage;
            }
            set
            {
                autoHideToolbarSelectStrategyImage = value;
            }
        }
        public
        override Image AutoHideToolbar_MarketWatch_Market_Image
        {
            get
            {
                return autoHideToolbarMarketWatchMarketImage;
            }
            set
            {
                autoHideToolbarMarketWatchMarketImage = value;
            }
        }
        public
        override Image AutoHideToolbar_MarketWatch_Filter_Image
        {
            get
            {
                return autoHideToolbarMarketWatchFilterImage;
            }
            set
            {
                autoHideToolbarMarketWatchFilterImage = value;
            }
        }
        /// <summary>
        /// The filter alert and no-alert images are two independent fields, next to the plain
        /// filter image above. Nothing here keeps them consistent with each other.
        /// </summary>
        public
        override Image AutoHideToolbar_MarketWatch_Filter_Alert_Image
        {
            get
            {
                return autoHideToolbarMarketWatchFilterAlertImage;
            }
            set
            {
                autoHideToolbarMarketWatchFilterAlertImage = value;
            }
        }
        public
        override Image AutoHideToolbar_MarketWatch_Filter_NoAlert_Image
        {
            get
            {
                return autoHideToolbarMarketWatchFilterNoAlertImage;
            }
            set
            {
                autoHideToolbarMarketWatchFilterNoAlertImage = value;
            }
        }
        /// <summary>
        /// The hover border and hover back colors for items are stored separately. Any reader that
        /// paints a hovered item reads both.
        /// </summary>
        public
        override Color AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BorderColor
        {
            get
            {
                return autoHideToolbarMarketWatchItemMouseHoverBorderColor;
            }
            set
            {
                autoHideToolbarMarketWatchItemMouseHoverBorderColor = value;
            }
        }
        public
        override Color AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BackColor
        {
            get
            {
                return autoHideToolbarMarketWatchItemMouseHoverBackColor;
            }
            set
            {
                autoHideToolbarMarketWatchItemMouseHoverBackColor = value;
            }
        }
        /// <summary>
        /// The accessor name uses "ToolBar" with a capital B, while its field and the other
        /// properties in this group use "Toolbar". The mismatch affects only lookups by name.
        /// </summary>
        public
        override Color AutoHideToolBar_Filter_ForeColor
        {
            get
            {
                return autoHideToolbarFilterForeColor;
            }
            set
            {
                autoHideToolbarFilterForeColor = value;
            }
        }
        /// <summary>
        /// The grid flag images for red, orange and yellow start here. They are three independent
        /// Image fields, and this class does not map them to any flag value.
        /// </summary>
        public
        override Image Grid_FlagImage_Red
        {
            get
            {
                return gridFlagImageRed;
            }
            set
            {
                gridFlagImageRed = value;
            }
        }
        public
        override Image Grid_FlagImage_Orange
        {
            get
            {
                return gridFlagImageOrange;
            }
            set
            {
                gridFlagImageOrange = value;
            }
        }
        public
        override Image Grid_FlagImage_Yellow
        {
            get
            {
                return gridFlagImageYellow;
            }
            set
            {
                gridFlagImageYellow = value;
            }
        }
        /// <summary>
        /// The accessors from here to the end work exactly like the toolbar ones above: direct
        /// field reads and unchecked writes, with no lazy creation or caching. A null read here
        /// means the field was never assigned or was set to null.
        /// </summary>
        public
        override Image MarketWatch_Alert
        {
            get
            {
                return marketWatchAlert;
            }
            set
            {
                marketWatchAlert = value;
            }
        }
        public
        override Image MyAnalysis_Edit
        {
            get
            {
                return myAnalysisEdit;
            }
            set
            {
                myAnalysisEdit = value;
            }
        }
        public
        override Image MyAnalysis_Delete
        {
            get
            {
                return myAnalysisDelete;
            }
            set
            {
                myAnalysisDelete = value;
            }
        }
        /// <summary>
        /// The unsupported-company image and its mouse-hover image are two separate fields. Hover
        /// handling picks between them, and this class does not.
        /// </summary>
        public
        override Image MarketWatch_UnSupportedCompany
        {
            get
            {
                return marketWatchUnSupportedCompany;
            }
            set
            {
                marketWatchUnSupportedCompany = value;
            }
        }
        public
        override Image MarketWatch_UnSupportedCompany_MouseHover
        {
            get
            {
                return marketWatchUnSupportedCompanyMouseHover;
            }
            set
            {
                marketWatchUnSupportedCompanyMouseHover = value;
            }
        }
        /// <summary>
        /// The grid header images for flag, note, alert, news and analysis start here. Each is
        /// stored apart from the cell images, such as the flag images above.
        /// </summary>
        public
        override Image Grid_Flag_Hdr
        {
            get
            {
                return gridFlagHdr;
            }
            set
            {
                gridFlagHdr = value;
            }
        }
        public
        override Image Grid_Note_Hdr
        {
            get
            {
                return gridNoteHdr;
            }
            set
            {
                gridNoteHdr = value;
            }
        }
        public
        override Image Grid_Alert_Hdr
        {
            get
            {
                return gridAlertHdr;
            }
            set
            {
                gridAlertHdr = value;
            }
        }
        public
        override Image Grid_News_Hdr
        {
            get
            {
                return gridNewsHdr;
            }
            set
            {
                gridNewsHdr = value;
            }
        }
        public
        override Image Grid_Analysis_Hdr
        {
            get
            {
                return gridAnalysisHdr;
            }
            set
            {
                gridAnalysisHdr = value;
            }
        }
        /// <summary>
        /// The viewed and not-viewed images for news, and then for analysis, are separate pairs.
        /// Which image a reader shows depends only on which property it reads.
        /// </summary>
        public
        override Image MarketWatch_News_Viewed
        {
            get
            {
                return marketWatchNewsViewed;
            }
            set
            {
                marketWatchNewsViewed = value;
            }
        }
        public
        override Image MarketWatch_News_Not_Viewed
        {
            get
            {
                return marketWatchNewsNotViewed;
            }
            set
            {
                marketWatchNewsNotViewed = value;
            }
        }
        public
        override Image MarketWatch_Analysis_Viewed
        {
            get
            {
                return marketWatchAnalysisViewed;
            }
            set
            {
                marketWatchAnalysisViewed = value;
            }
        }
        public
        override Image MarketWatch_Analysis_Not_Viewed
        {
            get
            {
                return marketWatchAnalysisNotViewed;
            }
            set
            {
                marketWatchAnalysisNotViewed = value;
            }
        }
        public
        override Image MarketWatch_InstantDetailedQuote
        {
            get
            {
                return marketWatchInstantDetailedQuote;
            }
            set
            {
                marketWatchInstantDetailedQuote = value;
            }
        }
        /// <summary>
        /// The direction arrow images for up, down, equal, equal-up and equal-down are five
        /// independent fields. This class does not decide which one a given price movement should
        /// use.
        /// </summary>
        public
        override Image Grid_DirectionArrowImage_Up
        {
            get
            {
                return gridDirectionArrowImageUp;
            }
            set
            {
                gridDirectionArrowImageUp = value;
            }
        }
        public
        override Image Grid_DirectionArrowImage_Down
        {
            get
            {
                return gridDirectionArrowImageDown;
            }
            set
            {
                gridDirectionArrowImageDown = value;
            }
        }
        public
        override Image Grid_DirectionArrowImage_Equal
        {
            get
            {
                return gridDirectionArrowImageEqual;
            }
            set
            {
                gridDirectionArrowImageEqual = value;
            }
        }
        public
        override Image Grid_DirectionArrowImage_EqualUp
        {
            get
            {
                return gridDirectionArrowImageEqualUp;
            }
            set
            {
                gridDirectionArrowImageEqualUp = value;
            }
        }
        public
        override Image Grid_DirectionArrowImage_EqualDown
        {
            get
            {
                return gridDirectionArrowImageEqualDown;
            }
            set
            {
                gridDirectionArrowImageEqualDown = value;
            }
        }
        /// <summary>
        /// The grid Color properties start here, beginning with the header border, kept apart from
        /// the general grid border below. Each is copied on read, as Color is a struct.
        /// </summary>
        public
        override Color Grid_Header_BorderColor
        {
            get
            {
                return gridHeaderBorderColor;
            }
            set
            {
                gridHeaderBorderColor = value;
            }
        }
        public
        override Color Grid_BorderColor
        {
            get
            {
                return gridBorderColor;
            }
            set
            {
                gridBorderColor = value;
            }
        }
        public
        override Color Grid_BackColor
        {
            get
            {
                return gridBackColor;
            }
            set
            {
                gridBackColor = value;
            }
        }
        public
        override Color Grid_ForeColor
        {
            get
            {
                return gridForeColor;
            }
            set
            {
                gridForeColor = value;
            }
        }
        /// <summary>
        /// The index back and fore colors are stored apart from the general grid back and fore
        /// colors. Changing Grid_BackColor therefore leaves the index colors unchanged.
        /// </summary>
        public
        override Color Grid_Index_BackColor
        {
            get
            {
                return gridIndexBackColor;
            }
            set
            {
                gridIndexBackColor = value;
            }
        }
        public
        override Color Grid_Index_ForeColor
        {
            get
            {
                return gridIndexForeColor;
            }
            set
            {
                gridIndexForeColor = value;
            }
        }
        /// <summary>
        /// As with the status bar items, header BackColor1 and BackColor2 are two unrelated fields
        /// as far as this code goes. Readers get each exactly as it was last set.
        /// </summary>
        public
        override Color Grid_Header_BackColor1
        {
            get
            {
                return gridHeaderBackColor1;
            }
            set
            {
                gridHeaderBackColor1 = value;
            }
        }
        public
        override Color Grid_Header_BackColor2
        {
            get
            {
                return gridHeaderBackColor2;
            }
            set
            {
                gridHeaderBackColor2 = value;
            }
        }
        public
        override Color Grid_Header_ForeColor
        {
            get
            {
                return gridHeaderForeColor;
            }
            set
            {
                gridHeaderForeColor = value;
            }
        }
        public
        override Color Grid_Header_SortingArrow_ForeColor
        {
            get
            {
                return gridHeaderSortingArrowForeColor;
            }
            set
            {
                gridHeaderSortingArrowForeColor = value;
            }
        }
        public
        override Color Grid_Scrollbar_BackColor
        {
            get
            {
                return gridScrollbarBackColor;
            }
            set
            {
                gridScrollbarBackColor = value;
            }
        }
        /// <summary>
        /// The lowercase "scrollbar" in this accessor's name differs from Grid_Scrollbar_BackColor
        /// above. Its backing field is still gridScrollbarForeColor.
        /// </summary>
        public
        override Color Grid_scrollbar_ForeColor
        {
            get
            {
                return gridScrollbarForeColor;
            }
            set
            {
                gridScrollbarForeColor = value;
            }
        }
        /// <summary>
        /// The liquidity bar up and down colors are stored apart from the up and down column colors
        /// further below, so each set can be changed on its own.
        /// </summary>
        public
        override Color Grid_LiquidityBar_BackColor_UpColor
        {
            get
            {
                return gridLiquidityBarBackColorUpColor;
            }
            set
            {
                gridLiquidityBarBackColorUpColor = value;
            }
        }
        public
        override Color Grid_LiquidityBar_BackColor_DownColor
        {
            get
            {
                return gridLiquidityBarBackColorDownColor;
            }
            set
            {
                gridLiquidityBarBackColorDownColor = value;
            }
        }
        /// <summary>
        /// The default, up and down column groups each hold two back colors and a font color. The
        /// up and down groups are filled in the same field-per-property way as the default group,
        /// and no group derives its values from another.
        /// </summary>
        public
        override Color Grid_DefaultColumnBackColor1
        {
            get
            {
                return gridDefaultColumnBackColor1;
            }
            set
            {
                gridDefaultColumnBackColor1 = value;
            }
        }
        public
        override Color Grid_DefaultColumnBackColor2
        {
            get
            {
                return gridDefaultColumnBackColor2;
            }
            set
            {
                gridDefaultColumnBackColor2 = value;
            }
        }
        public
        override Color Grid_DefaultColumnFontColor
        {
            get
            {
                return gridDefaultColumnFontColor;
            }
            set
            {
                gridDefaultColumnFontColor = value;
            }
        }
        public
        override Color Grid_UpColumnBackColor1
        {
            get
            {
                return gridUpColumnBackColor1;
            }
            set
            {
                gridUpColumnBackColor1 = value;
            }
        }
        public
        override Color Grid_UpColumnBackColor2
        {
            get
            {
                return gridUpColumnBackColor2;
            }
            set
            {
                gridUpColumnBackColor2 = value;
            }
        }
        public
        override Color Grid_UpColumnFontColor
        {
            get
            {
                return gridUpColumnFontColor;
            }
            set
            {
                gridUpColumnFontColor = value;
            }
        }
        /// <summary>
        /// The down column back colors end the file and follow the same plain get and set. No font
        /// color for the down column follows them here.
        /// </summary>
        public
        override Color Grid_DownColumnBackColor1
        {
            get
            {
                return gridDownColumnBackColor1;
            }
            set
            {
                gridDownColumnBackColor1 = value;
            }
        }
        public
        override Color Grid_DownColumnBackColor2
        {
            get
            {
                return gridDownColumnBackColor2;
            }
            set
            {
                gridDownColumnBackColor2 = value;
            }
        }
    }
}
