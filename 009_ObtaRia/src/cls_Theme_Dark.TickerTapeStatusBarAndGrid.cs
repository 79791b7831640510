/*
 * Supplies the dark theme's colors and images for the ticker tape, the main menu status bar, the
 * auto-hide toolbar and the data grid, by overriding the matching cls_Theme properties. Code that
 * holds a cls_Theme reference gets these values through virtual dispatch whenever the instance is
 * a cls_Theme_Dark. Every property is a plain pass-through: the getter returns its backing field
 * and the setter overwrites it, with no validation, conversion or change notification. Properties
 * are independent of one another, so calls need no order and writing one never alters another.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// The up and down images live in separate fields, so replacing the up image leaves the
        /// down image as it was; a null value is stored and later returned as null, since the
        /// setter does no check.
        /// </summary>
        public override Image MainMenu_Toolbar_MarketSummary_UpImage 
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

        /// <summary>
        /// Because Image is a reference type, the getter hands every caller the same instance that
        /// was last assigned, and disposing it through one reader affects all others that read it.
        /// </summary>
        public override Image MainMenu_Toolbar_MarketSummary_DownImage 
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
        /// Color is a struct, so the setter stores a copy of the value and later changes to the
        /// caller's variable do not reach the theme.
        /// </summary>
        public override Color MainMenu_Toolbar_MarketSummary_UpColor 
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
        /// The down color is stored apart from the up color; nothing keeps the two distinct, so
        /// assigning the same color to both is accepted.
        /// </summary>
        public override Color MainMenu_Toolbar_MarketSummary_DownColor 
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
        /// The ticker tape settings start here; none of these setters repaints anything, so a new
        /// value is seen only by code that reads the property again.
        /// </summary>
        public override Color TickerTape_BackgroundColor 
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
        /// Hover background and hover border are two separate fields, so a hover look that needs
        /// both has to set both.
        /// </summary>
        public override Color TickerTape_Hover_BackgroundColor 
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

        public override Color TickerTape_Hover_BorderColor 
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

        /// <summary>
        /// The company and price colors are independent values; setting one never falls back to or
        /// copies the other.
        /// </summary>
        public override Color TickerTape_CompanyColor 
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

        public override Color TickerTape_PriceColor 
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
        /// The single-line form behaves the same as the expanded properties above: a direct read
        /// and write of one field.
        /// </summary>
        public override Color TickerTape_Change_UpColor { get { return tickerTapeChangeUpColor; } set { tickerTapeChangeUpColor = value; } }

        public override Color TickerTape_Change_DownColor { get { return tickerTapeChangeDownColor; } set { tickerTapeChangeDownColor = value; } }

        /// <summary>
        /// The up and down change images are kept apart from the up and down change colors, so
        /// switching one pair does not touch the other.
        /// </summary>
        public override Image TickerTape_Change_Up { get { return tickerTapeChangeUp; } set { tickerTapeChangeUp = value; } }

        public override Image TickerTape_Change_Down { get { return tickerTapeChangeDown; } set { tickerTapeChangeDown = value; } }

        /// <summary>
        /// The status bar images start here; each setter only swaps the stored reference and does
        /// not dispose the image it replaces.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_Username 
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

        public override Image MainMenu_Toolbar_Statusbar_UserPoints 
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

        /// <summary>
        /// The subscription image is distinct from the Color property named
        /// Subscription_Nearly_Ends further down; the two share no field.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_Subscription 
        { 
            get { return mainMenuToolbarStatusbarSubscription; }
            set { mainMenuToolbarStatusbarSubscription = value; } 
        }

        public override Image MainMenu_Toolbar_Statusbar_TechnicalSupport 
        { 
            get { return mainMenuToolbarStatusbarTechnicalSupport; }
            set { mainMenuToolbarStatusbarTechnicalSupport = value; } 
        }

        /// <summary>
        /// Connected and disconnected streaming images are held in two fields, so showing a state
        /// change means reading whichever property matches that state.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_StreamingConnected 
        { 
            get { return mainMenuToolbarStatusbarStreamingConnected; }
            set { mainMenuToolbarStatusbarStreamingConnected = value; } 
        }

        public override Image MainMenu_Toolbar_Statusbar_StreamingDisconnected 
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
        /// The no-heartbeat image sits beside two numbered heartbeat images, giving three stored
        /// images with no rule tying them together.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_NoHeartBeat 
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

        /// <summary>
        /// HeartBeat1 and HeartBeat2 are separate fields, and setting the first leaves the second
        /// unchanged, even when it is null.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_HeartBeat1 { get { return mainMenuToolbarStatusbarHeartBeat1; } set { mainMenuToolbarStatusbarHeartBeat1 = value; } }

        public override Image MainMenu_Toolbar_Statusbar_HeartBeat2 { get { return mainMenuToolbarStatusbarHeartBeat2; } set { mainMenuToolbarStatusbarHeartBeat2 = value; } }

        /// <summary>
        /// The downloading-updates image is stored like the others, with no check that it was ever
        /// assigned.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_DownloadingUpdates 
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
        /// The general status bar fore color and the auto-save fore color are separate values, so
        /// changing the first does not recolor auto-save text.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_ForeColor { get { return mainMenuToolbarStatusbarForeColor; } set { mainMenuToolbarStatusbarForeColor = value; } }

        public override Color MainMenu_Toolbar_Statusbar_AutoSaveForeColor { get { return mainMenuToolbarStatusbarAutoSaveForeColor; } set { mainMenuToolbarStatusbarAutoSaveForeColor = value; } }

        /// <summary>
        /// The status bar back color is one field, while each status bar item has its own pair of
        /// back colors below.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_BackColor { get { return mainMenuToolbarStatusbarBackColor; } set { mainMenuToolbarStatusbarBackColor = value; } }

        /// <summary>
        /// BackColor1 and BackColor2 are independent fields; nothing here enforces any relation
        /// between them or derives one from the other.
        /// </summary>
        public override Color MainMenu_Toolbar_StatusbarItem_BackColor1 { get { return mainMenuToolbarStatusbarItemBackColor1; } set { mainMenuToolbarStatusbarItemBackColor1 = value; } }

        public override Color MainMenu_Toolbar_StatusbarItem_BackColor2 { get { return mainMenuToolbarStatusbarItemBackColor2; } set { mainMenuToolbarStatusbarItemBackColor2 = value; } }

        public override Color MainMenu_Toolbar_StatusbarItem_BorderColor { get { return mainMenuToolbarStatusbarItemBorderColor; } set { mainMenuToolbarStatusbarItemBorderColor = value; } }

        /// <summary>
        /// The recording text and back colors form their own pair, apart from the item back colors
        /// above.
        /// </summary>
        public override Color MainMenu_Toolbar_StatusbarItem_RecordingTextColor { get { return mainMenuToolbarStatusbarItemRecordingTextColor; } set { mainMenuToolbarStatusbarItemRecordingTextColor = value; } }

        public override Color MainMenu_Toolbar_StatusbarItem_RecordingBackColor { get { return mainMenuToolbarStatusbarItemRecordingBackColor; } set { mainMenuToolbarStatusbarItemRecordingBackColor = value; } }

        public override Color MainMenu_Toolbar_StatusbarItem_NotificationColor { get { return mainMenuToolbarStatusbarItemNotificationColor; } set { mainMenuToolbarStatusbarItemNotificationColor = value; } }

        /// <summary>
        /// Despite the Subscription wording, this one is a Color rather than an Image, stored in
        /// its own field.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends
        {
            get { return mainMenuToolbarStatusbarSubscriptionNearlyEnds; }
            set { mainMenuToolbarStatusbarSubscriptionNearlyEnds = value; }
        }

        /// <summary>
        /// The delayed-data fore and back colors are two separate values; either can be changed on
        /// its own.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_DelayedDataForeColor
        {
            get { return mainMenuToolbarStatusbarDelayedDataForeColor; }
            set { mainMenuToolbarStatusbarDelayedDataForeColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_DelayedDataBackColor
        {
            get { return mainMenuToolbarStatusbarDelayedDataBackColor; }
            set { mainMenuToolbarStatusbarDelayedDataBackColor = value; }
        }

        /// <summary>
        /// Login and logout images are two fields, so a caller picks the one that matches the
        /// current session state.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_Login
        {
            get { return mainMenuToolbarStatusbarLogin; }
            set { mainMenuToolbarStatusbarLogin = value; }
        }

        public override Image MainMenu_Toolbar_Statusbar_Logout
        {
            get { return mainMenuToolbarStatusbarLogout; }
            set { mainMenuToolbarStatusbarLogout = value; }
        }

        /// <summary>
        /// Each of the login, logout and subscribe buttons has its own idle back color, hover back
        /// color and fore color, nine values in all with no sharing between buttons.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor
        {
            get { return mainMenuToolbarStatusbarLoginButtonIdleBackColor; }
            set { mainMenuToolbarStatusbarLoginButtonIdleBackColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor
        {
            get { return mainMenuToolbarStatusbarLoginButtonHoverBackColor; }
            set { mainMenuToolbarStatusbarLoginButtonHoverBackColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_LoginButton_ForeColor
        {
            get { return mainMenuToolbarStatusbarLoginButtonForeColor; }
            set { mainMenuToolbarStatusbarLoginButtonForeColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_LogoutButton_IdleBackColor
        {
            get { return mainMenuToolbarStatusbarLogoutButtonIdleBackColor; }
            set { mainMenuToolbarStatusbarLogoutButtonIdleBackColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_LogoutButton_HoverBackColor
        {
            get { return mainMenuToolbarStatusbarLogoutButtonHoverBackColor; }
            set { mainMenuToolbarStatusbarLogoutButtonHoverBackColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_LogoutButton_ForeColor
        {
            get { return mainMenuToolbarStatusbarLogoutButtonForeColor; }
            set { mainMenuToolbarStatusbarLogoutButtonForeColor = value; }
        }

        /// <summary>
        /// An override must carry exactly the base property's name, so the Subcribe spelling here
        /// has to stay as it is unless cls_Theme and every caller change with it; the backing field
        /// uses the Subscribe spelling.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_Subcribe_IdleBackColor
        {
            get { return mainMenuToolbarStatusbarSubscribeIdleBackColor; }
            set { mainMenuToolbarStatusbarSubscribeIdleBackColor = value; }
        }

        /// <summary>
        /// The hover and fore properties of this button use the Subscribe spelling while the idle
        /// one above does not, so a search for one spelling misses the other.
        /// </summary>
        public override Color MainMenu_Toolbar_Statusbar_Subscribe_HoverBackColor
        {
            get { return mainMenuToolbarStatusbarSubscribeHoverBackColor; }
            set { mainMenuToolbarStatusbarSubscribeHoverBackColor = value; }
        }

        public override Color MainMenu_Toolbar_Statusbar_Subscribe_ForeColor
        {
            get { return mainMenuToolbarStatusbarSubscribeForeColor; }
            set { mainMenuToolbarStatusbarSubscribeForeColor = value; }
        }

        /// <summary>
        /// The subscribe icon is an Image kept apart from the subscription status image above.
        /// </summary>
        public override Image MainMenu_Toolbar_Statusbar_Subscribe_Icon
        {
            get { return mainMenuToolbarStatusbarSubscribeIcon; }
            set { mainMenuToolbarStatusbarSubscribeIcon = value; }
        }

        /// <summary>
        /// The auto-hide toolbar keeps four back colors: non-active, semi-active, active, and
        /// active for a float window, all set independently.
        /// </summary>
        public override Color AutoHideToolbar_NonActiveBackColor { get { return autoHideToolbarNonActiveBackColor; } set { autoHideToolbarNonActiveBackColor = value; } }

        public override Color AutoHideToolbar_SemiActiveBackColor { get { return autoHideToolbarSemiActiveBackColor; } set { autoHideToolbarSemiActiveBackColor = value; } }

        public override Color AutoHideToolbar_ActiveBackColor { get { return autoHideToolbarActiveBackColor; } set { autoHideToolbarActiveBackColor = value; } }

        public override Color AutoHideToolbar_ActiveBackColorForFloatWindow { get { return autoHideToolbarActiveBackColorForFloatWindow; } set { autoHideToolbarActiveBackColorForFloatWindow = value; } }

        /// <summary>
        /// Market watch, strategy watch, select strategy and indicator each have their own stored
        /// image.
        /// </summary>
        public override Image AutoHideToolbar_MarketWatch_Market_Image { get { return autoHideToolbarMarketWatchMarketImage; } set { autoHideToolbarMarketWatchMarketImage = value; } }

        public override Image AutoHideToolbar_StrategyWatch_Image { get { return autoHideToolbarStrategyWatchImage; } set { autoHideToolbarStrategyWatchImage = value; } }

        public override Image AutoHideToolbar_SelectStrategy_Image { get { return autoHideToolbarSelectStrategyImage; } set { autoHideToolbarSelectStrategyImage = value; } }

        public override Image AutoHideToolbar_Indicator_Image { get { return autoHideToolbarIndicatorImage; } set { autoHideToolbarIndicatorImage = value; } }

        /// <summary>
        /// The market watch filter has three image fields (plain, alert and no-alert), and none is
        /// chosen automatically here; the caller reads the one it needs.
        /// </summary>
        public override Image AutoHideToolbar_MarketWatch_Filter_Image { get { return autoHideToolbarMarketWatchFilterImage; } set { autoHideToolbarMarketWatchFilterImage = value; } }

        public override Image AutoHideToolbar_MarketWatch_Filter_Alert_Image { get { return autoHideToolbarMarketWatchFilterAlertImage; } set { autoHideToolbarMarketWatchFilterAlertImage = value; } }

        public override Image AutoHideToolbar_MarketWatch_Filter_NoAlert_Image { get { return autoHideToolbarMarketWatchFilterNoAlertImage; } set { autoHideToolbarMarketWatchFilterNoAlertImage = value; } }

        /// <summary>
        /// The hover border and hover back colors for market watch items are two fields and must be
        /// set separately.
        /// </summary>
        public override Color AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BorderColor
        {
            get { return autoHideToolbarMarketWatchItemMouseHoverBorderColor; }
            set { autoHideToolbarMarketWatchItemMouseHoverBorderColor = value; }
        }

        public override Color AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BackColor
        {
            get { return autoHideToolbarMarketWatchItemMouseHoverBackColor; }
            set { autoHideToolbarMarketWatchItemMouseHoverBackColor = value; }
        }

        /// <summary>
        /// This name spells ToolBar with a capital B, unlike the other AutoHideToolbar properties;
        /// as an override it must match the base declaration, so it cannot be renamed here alone.
        /// </summary>
        public override Color AutoHideToolBar_Filter_ForeColor
        {
            get { return autoHideToolbarFilterForeColor; }
            set { autoHideToolbarFilterForeColor = value; }
        }

        /// <summary>
        /// The grid flag images come in three stored colors, red, orange and yellow, each with its
        /// own field.
        /// </summary>
        public override Image Grid_FlagImage_Red 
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

        public override Image Grid_FlagImage_Orange 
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

        public override Image Grid_FlagImage_Yellow 
        { 
            get { return gridFlagImageYellow; } 
            set { gridFlagImageYellow = value; } 
        }

        /// <summary>
        /// This alert image is separate from the auto-hide filter alert image above, so setting one
        /// does not update the other.
        /// </summary>
        public override Image MarketWatch_Alert { get { return marketWatchAlert; } set { marketWatchAlert = value; } }

        /// <summary>
        /// The edit and delete images are two independent fields.
        /// </summary>
        public override Image MyAnalysis_Edit { get { return myAnalysisEdit; } set { myAnalysisEdit = value; } }

        public override Image MyAnalysis_Delete { get { return myAnalysisDelete; } set { myAnalysisDelete = value; } }

        /// <summary>
        /// The unsupported-company image has a separate mouse-hover version; the getter never
        /// substitutes one for the other when one is null.
        /// </summary>
        public override Image MarketWatch_UnSupportedCompany
        {
            get { return marketWatchUnSupportedCompany; }
            set { marketWatchUnSupportedCompany = value; }
        }

        public override Image MarketWatch_UnSupportedCompany_MouseHover
        {
            get { return marketWatchUnSupportedCompanyMouseHover; }
            set { marketWatchUnSupportedCompanyMouseHover = value; }
        }

        /// <summary>
        /// Each grid header image (flag, note, alert, news, analysis) is a separate field.
        /// </summary>
        public override Image Grid_Flag_Hdr 
        { 
            get { return gridFlagHdr; }
            set { gridFlagHdr = value; } 
        }

        public override Image Grid_Note_Hdr 
        { 
            get { return gridNoteHdr; }
            set { gridNoteHdr = value; } 
        }

        public override Image Grid_Alert_Hdr 
        { 
            get { return gridAlertHdr; }
            set { gridAlertHdr = value; } 
        }

        public override Image Grid_News_Hdr 
        { 
            get { return gridNewsHdr; }
            set { gridNewsHdr = value; } 
        }

        public override Image Grid_Analysis_Hdr 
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
        /// News and analysis each keep a viewed and a not-viewed image, four fields in total.
        /// </summary>
        public override Image MarketWatch_News_Viewed
        {
            get { return marketWatchNewsViewed;  }
            set { marketWatchNewsViewed = value; }
        }

        public override Image MarketWatch_News_Not_Viewed
        {
            get { return marketWatchNewsNotViewed; }
            set { marketWatchNewsNotViewed = value; }
        }

        public override Image MarketWatch_Analysis_Viewed
        {
            get { return marketWatchAnalysisViewed; }
            set { marketWatchAnalysisViewed = value; }
        }

        public override Image MarketWatch_Analysis_Not_Viewed
        {
            get { return marketWatchAnalysisNotViewed; }
            set { marketWatchAnalysisNotViewed = value; }
        }

        /// <summary>
        /// The instant detailed quote image is stored and returned like the others, with no default
        /// supplied here.
        /// </summary>
        public override Image MarketWatch_InstantDetailedQuote
        {
            get { return marketWatchInstantDetailedQuote; }
            set { marketWatchInstantDetailedQuote = value; }
        }

        /// <summary>
        /// The grid direction arrows use five separate images: up, down, equal, equal-up and
        /// equal-down.
        /// </summary>
        public override Image Grid_DirectionArrowImage_Up 
        { 
            get { return gridDirectionArrowImageUp; }
            set { gridDirectionArrowImageUp = value; } 
        }

        public override Image Grid_DirectionArrowImage_Down 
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

        public override Image Grid_DirectionArrowImage_Equal 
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

        public override Image Grid_DirectionArrowImage_EqualUp 
        { 
            get { return gridDirectionArrowImageEqualUp; }
            set { gridDirectionArrowImageEqualUp = value; } 
        }

        public override Image Grid_DirectionArrowImage_EqualDown 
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
        /// The grid colors start here: header border, grid border, back color and fore color are
        /// all separate values.
        /// </summary>
        public override Color Grid_Header_BorderColor 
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

        public override Color Grid_BorderColor 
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

        public override Color Grid_BackColor 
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

        public override Color Grid_ForeColor 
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
        /// The index rows get their own back and fore colors, apart from the general grid colors
        /// above.
        /// </summary>
        public override Color Grid_Index_BackColor
        {
            get { return gridIndexBackColor; }
            set { gridIndexBackColor = value; }
        }

        public override Color Grid_Index_ForeColor
        {
            get { return gridIndexForeColor; }
            set { gridIndexForeColor = value; }
        }

        /// <summary>
        /// The header has two numbered back colors and its own fore color; none is derived from
        /// another.
        /// </summary>
        public override Color Grid_Header_BackColor1 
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

        public override Color Grid_Header_BackColor2 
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

        public override Color Grid_Header_ForeColor 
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

        /// <summary>
        /// The sorting arrow color is stored apart from the header fore color, so changing header
        /// text color leaves the arrow as it was.
        /// </summary>
        public override Color Grid_Header_SortingArrow_ForeColor 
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

        /// <summary>
        /// Scrollbar back and fore colors are a pair of independent fields.
        /// </summary>
        public override Color Grid_Scrollbar_BackColor 
        { 
            get { return gridScrollbarBackColor; }
            set { gridScrollbarBackColor = value; } 
        }

        /// <summary>
        /// The lowercase s in this name must match the base declaration, because an override has to
        /// carry the exact name it replaces.
        /// </summary>
        public override Color Grid_scrollbar_ForeColor 
        { 
            get { return gridScrollbarForeColor; }
            set { gridScrollbarForeColor = value; } 
        }

        /// <summary>
        /// The liquidity bar keeps one color for up and one for down.
        /// </summary>
        public override Color Grid_LiquidityBar_BackColor_UpColor { get { return gridLiquidityBarBackColorUpColor; } set { gridLiquidityBarBackColorUpColor = value; } }

        public override Color Grid_LiquidityBar_BackColor_DownColor { get { return gridLiquidityBarBackColorDownColor; } set { gridLiquidityBarBackColorDownColor = value; } }

        /// <summary>
        /// The default, up, down and price columns each keep a BackColor1, a BackColor2 and a font
        /// color, twelve independent values in all.
        /// </summary>
        public override Color Grid_DefaultColumnBackColor1 { get { return gridDefaultColumnBackColor1; } set { gridDefaultColumnBackColor1 = value; } }

        public override Color Grid_DefaultColumnBackColor2 { get { return gridDefaultColumnBackColor2; } set { gridDefaultColumnBackColor2 = value; } }

        public override Color Grid_DefaultColumnFontColor { get { return gridDefaultColumnFontColor; } set { gridDefaultColumnFontColor = value; } }

        public override Color Grid_UpColumnBackColor1 { get { return gridUpColumnBackColor1; } set { gridUpColumnBackColor1 = value; } }

        public override Color Grid_UpColumnBackColor2 { get { return gridUpColumnBackColor2; } set { gridUpColumnBackColor2 = value; } }

        public override Color Grid_UpColumnFontColor { get { return gridUpColumnFontColor; } set { gridUpColumnFontColor = value; } }

        public override Color Grid_DownColumnBackColor1 { get { return gridDownColumnBackColor1; } set { gridDownColumnBackColor1 = value; } }

        public override Color Grid_DownColumnBackColor2 { get { return gridDownColumnBackColor2; } set { gridDownColumnBackColor2 = value; } }

        public override Color Grid_DownColumnFontColor { get { return gridDownColumnFontColor; } set { gridDownColumnFontColor = value; } }

        public override Color Grid_PriceColumnBackColor1 { get { return gridPriceColumnBackColor1; } set { gridPriceColumnBackColor1 = value; } }

        public override Color Grid_PriceColumnBackColor2 { get { return gridPriceColumnBackColor2; } set { gridPriceColumnBackColor2 = value; } }

        public override Color Grid_PriceColumnFontColor { get { return gridPriceColumnFontColor; } set { gridPriceColumnFontColor = value; } }

        /// <summary>
        /// The highlight colors come as an up pair and a down pair, each with a back color and a
        /// font color.
        /// </summary>
        public override Color Grid_Highlight_Up_BackColor 
		{ 
            get
            {
                return gridHighlightUpBackColor;
            }
            set 
			{
                gridHighlightUpBackColor = value;
            } 
        }

        public override Color Grid_Highlight_Up_FontColor 
		{ 
            get
            {
                return gridHighlightUpFontColor;
            }
            set 
			{
                gridHighlightUpFontColor = value;
            } 
        }

        public override Color Grid_Highlight_Down_BackColor 
		{ 
            get
            {
                return gridHighlightDownBackColor;
            }
            set 
			{
                gridHighlightDownBackColor = value;
            } 
        }

        /// <summary>
        /// The down highlight font color is the last value; as with every property here, the setter
        /// stores the value exactly as given.
        /// </summary>
        public override Color Grid_Highlight_Down_FontColor 
		{ 
            get
            {
                return gridHighlightDownFontColor;
            }
            set 
			{
                gridHighlightDownFontColor = value;
            } 
        }
    }
}
