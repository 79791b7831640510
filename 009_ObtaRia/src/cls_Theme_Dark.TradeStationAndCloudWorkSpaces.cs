/*
 * Holds the dark theme's colors and images for trade-station order entry, order status text, chart
 * alert and smart-order overlays, chart transaction markers, status bar and main menu icons, the
 * workspace view selector, cloud workspaces, author tooltip icons, volume profile, column
 * summaries and community ideas. Every property overrides a member of cls_Theme, so code holding a
 * cls_Theme reference reaches these values through virtual dispatch when the object is a
 * cls_Theme_Dark. Each getter returns its backing field unchanged, and each setter overwrites that
 * field with no check, no event and no redraw, so a control shows a new value only when it reads
 * the property again. No two properties here share a backing field.
 */
using Common;
using System.Drawing;

namespace ObtaRia
{
    /// <summary>
    /// The theme of Dark
    /// </summary>
    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// The setter takes any Color, Color.Empty or a fully transparent one included, and the
        /// getter hands it back exactly as stored. Because Color is a value type, a caller gets its
        /// own copy and cannot change the theme through it; only assigning this property changes
        /// what later readers see.
        /// </summary>
        public override Color TradeStationBuyAndSell_SendButton_Sell_BorderColor
        {
            get { return sendButtonSellBorderColor; }
            set { sendButtonSellBorderColor = value; }
        }
        /// <summary>
        /// The hover border has its own field, apart from the plain sell border above. Setting one
        /// leaves the other as it was, so changing the button's look in both states takes two
        /// assignments.
        /// </summary>
        public override Color TradeStationBuyAndSell_SendButton_Sell_HoverBorderColor
        {
            get { return sendButtonSellHoverBorderColor; }
            set { sendButtonSellHoverBorderColor = value; }
        }
        /// <summary>
        /// One selected font color serves both the buy and sell sides, unlike the selected back
        /// colors just below, which are split into a Buy field and a Sell field. Changing this
        /// property changes the selected text on both sides at once.
        /// </summary>
        public override Color TradeStationBuyAndSell_PriceVolume_SelectedFontColor
        {
            get { return priceVolumeSelectedFontColor; }
            set { priceVolumeSelectedFontColor = value; }
        }
        /// <summary>
        /// The price-volume back colors form a grid of four independent fields per side: selected,
        /// selected while hovered, not selected, and (for the font) not selected while hovered. For
        /// example, the buy side reads this property, BuySelectedHoverd_BackColor and
        /// BuyNotSelected_BackColor, and each must be set on its own.
        /// </summary>
        public override Color TradeStationBuyAndSell_PriceVolume_BuySelected_BackColor
        {
            get { return priceVolumeBuySelectedBackColor; }
            set { priceVolumeBuySelectedBackColor = value; }
        }
        public override Color TradeStationBuyAndSell_PriceVolume_SellSelected_BackColor
        {
            get { return priceVolumeSellSelectedBackColor; }
            set { priceVolumeSellSelectedBackColor = value; }
        }
        /// <summary>
        /// This value is stored in tradeStationBuyAndSellPriceVolumeNotSelectedFontColor. Any other member of the partial class that uses tradeStationBuyAndSellPriceVolumeNotSelectedFontColor sees
        /// the change too.
        /// </summary>
        public override Color TradeStationBuyAndSell_PriceVolume_NotSelectedFontColor
        {
            get { return tradeStationBuyAndSellPriceVolumeNotSelectedFontColor; }
            set { tradeStationBuyAndSellPriceVolumeNotSelectedFontColor = value; }
        }
        /// <summary>
        /// The spelling "Hoverd" is part of the overridden member's name, so it must match the base
        /// declaration exactly. Renaming it here alone would stop it compiling as an override.
        /// </summary>
        public override Color TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_FontColor
        {
            get { return priceVolumeNotSelectedHoverFontColor; }
            set { priceVolumeNotSelectedHoverFontColor = value; }
        }
        public override Color TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_BackColor
        {
            get { return priceVolumeNotSelectedHoverBackColor; }
            set { priceVolumeNotSelectedHoverBackColor = value; }
        }
        public override Color TradeStationBuyAndSell_PriceVolume_BuySelectedHoverd_BackColor
        {
            get { return priceVolumeBuySelectedHoverBackColor; }
            set { priceVolumeBuySelectedHoverBackColor = value; }
        }
        public override Color TradeStationBuyAndSell_PriceVolume_SellSelectedHoverd_BackColor
        {
            get { return priceVolumeSellSelectedHoverBackColor; }
            set { priceVolumeSellSelectedHoverBackColor = value; }
        }
        public override Color TradeStationBuyAndSell_PriceVolume_BuyNotSelected_BackColor
        {
            get { return priceVolumeBuyNotSelectedBackColor; }
            set { priceVolumeBuyNotSelectedBackColor = value; }
        }
        public override Color TradeStationBuyAndSell_PriceVolume_SellNotSelected_BackColor
        {
            get { return priceVolumeSellNotSelectedBackColor; }
            set { priceVolumeSellNotSelectedBackColor = value; }
        }
        /// <summary>
        /// Image properties hold references. The getter returns the same Image object on every
        /// call, so every caller shares it, and disposing it through one caller leaves the others
        /// holding a disposed image. The setter only swaps the reference: the earlier Image is
        /// neither disposed nor copied, and null is stored and returned as given.
        /// </summary>
        public override Image TradeStationBuyAndSell_ShowAdvancedOptions
        {
            get { return showAdvancedOptionsImage; }
            set { showAdvancedOptionsImage = value; }
        }
        public override Image TradeStationBuyAndSell_ShowAdvancedOptions_MouseHover
        {
            get { return showAdvancedOptionsHoverImage; }
            set { showAdvancedOptionsHoverImage = value; }
        }
        public override Image TradeStationBuyAndSell_HideAdvancedOptions
        {
            get { return hideAdvancedOptionsImage; }
            set { hideAdvancedOptionsImage = value; }
        }
        public override Image TradeStationBuyAndSell_HideAdvancedOptions_MouseHover
        {
            get { return hideAdvancedOptionsHoverImage; }
            set { hideAdvancedOptionsHoverImage = value; }
        }
        /// <summary>
        /// The show and hide states each have a plain and a hover fore color in four separate
        /// fields, matching the four separate images above. Toggling between showing and hiding
        /// advanced options therefore reads different properties, and a theme change must cover all
        /// eight values to stay consistent.
        /// </summary>
        public override Color TradeStationBuyAndSell_ShowAdvancedOptions_ForeColor
        {
            get { return showAdvancedOptionsForeColor; }
            set { showAdvancedOptionsForeColor = value; }
        }
        public override Color TradeStationBuyAndSell_HideAdvancedOptions_ForeColor
        {
            get { return hideAdvancedOptionsForeColor; }
            set { hideAdvancedOptionsForeColor = value; }
        }
        public override Color TradeStationBuyAndSell_ShowAdvancedOptions_ForeColor_MouseHover
        {
            get { return showAdvancedOptionsHoverForeColor; }
            set { showAdvancedOptionsHoverForeColor = value; }
        }
        public override Color TradeStationBuyAndSell_HideAdvancedOptions_ForeColor_MouseHover
        {
            get { return hideAdvancedOptionsHoverForeColor; }
            set { hideAdvancedOptionsHoverForeColor = value; }
        }
        /// <summary>
        /// The cancel buttons keep separate back and hover back colors for the buy and sell sides,
        /// four fields in all. The single buttons fore color below is named for the buy side and is
        /// stored in its own field, independent of these.
        /// </summary>
        public override Color TradeStation_BuyAndSell_Buy_ButtonCancel_BackColor
        {
            get { return buyCancelButtonBackColor; }
            set { buyCancelButtonBackColor = value; }
        }
        public override Color TradeStation_BuyAndSell_Buy_Buttons_ForeColor
        {
            get { return buyButtonsForeColor; }
            set { buyButtonsForeColor = value; }
        }
        public override Color TradeStation_BuyAndSell_Buy_ButtonCancel_HoverBackColor
        {
            get { return buyCancelButtonHoverBackColor; }
            set { buyCancelButtonHoverBackColor = value; }
        }
        public override Color TradeStation_BuyAndSell_Sell_ButtonCancel_BackColor
        {
            get { return sellCancelButtonBackColor; }
            set { sellCancelButtonBackColor = value; }
        }
        public override Color TradeStation_BuyAndSell_Sell_ButtonCancel_HoverBackColor
        {
            get { return sellCancelButtonHoverBackColor; }
            set { sellCancelButtonHoverBackColor = value; }
        }
        /// <summary>
        /// This value is stored in tradeStationMyOrdersStatusExpiredForeColor. Any other member of the partial class that uses tradeStationMyOrdersStatusExpiredForeColor sees
        /// the change too.
        /// </summary>
        public override Color TradeStation_MyOrders_Status_Expired_ForeColor
        {
            get { return tradeStationMyOrdersStatusExpiredForeColor; }
            set { tradeStationMyOrdersStatusExpiredForeColor = value; }
        }
        /// <summary>
        /// Each order status has its own fore color field, so recoloring one status leaves the
        /// others unchanged. As with every Color here, an empty or transparent value is accepted
        /// without a check.
        /// </summary>
        public override Color TradeStation_MyOrders_Status_Cancelled_ForeColor
        {
            get { return cancelledStatusForeColor; }
            set { cancelledStatusForeColor = value; }
        }
        public override Color TradeStation_MyOrders_Status_Filled_ForeColor
        {
            get { return filledStatusForeColor; }
            set { filledStatusForeColor = value; }
        }
        public override Color TradeStation_MyOrders_Status_Rejected_ForeColor
        {
            get { return rejectedStatusForeColor; }
            set { rejectedStatusForeColor = value; }
        }
        public override Color TradeStation_MyOrders_Status_Received_ForeColor
        {
            get { return receivedStatusForeColor; }
            set { receivedStatusForeColor = value; }
        }
        public override Color TradeStation_AccountBalance_Values_ForeColor
        {
            get { return accountBalanceValuesForeColor; }
            set { accountBalanceValuesForeColor = value; }
        }
        /// <summary>
        /// The logo back color is a plain stored value and is not derived from any other color in
        /// this class.
        /// </summary>
        public override Color TradeStation_Logo_BackColor
        {
            get { return logoBackColor; }
            set { logoBackColor = value; }
        }
        /// <summary>
        /// The alert overlay uses four independent colors: the line, plus the tooltip's fore, back
        /// and border colors. Changing the tooltip back color does not adjust its fore color, so
        /// the pair has to be set together if contrast matters.
        /// </summary>
        public override Color AlertOnChart_LineColor
        {
            get { return alertOnChartLineColor; }
            set { alertOnChartLineColor = value; }
        }
        public override Color AlertOnChart_ToolTip_ForeColor
        {
            get { return alertOnChartToolTipForeColor; }
            set { alertOnChartToolTipForeColor = value; }
        }
        public override Color AlertOnChart_ToolTip_BackColor
        {
            get { return alertOnChartToolTipBackColor; }
            set { alertOnChartToolTipBackColor = value; }
        }
        public override Color AlertOnChart_ToolTip_BorderColor
        {
            get { return alertOnChartToolTipBorderColor; }
            set { alertOnChartToolTipBorderColor = value; }
        }
        /// <summary>
        /// The smart-order overlay keeps six colors. The text and the quantity each have their own
        /// fore and back pair, so the two labels can contrast with each other, and the line and
        /// border are stored apart from both pairs.
        /// </summary>
        public override Color SmartOrdersOnChart_LineColor
        {
            get { return smartOrdersOnChartLineColor; }
            set { smartOrdersOnChartLineColor = value; }
        }
        public override Color SmartOrdersOnChart_TextForeColor
        {
            get { return smartOrdersOnChartTextForeColor; }
            set { smartOrdersOnChartTextForeColor = value; }
        }
        public override Color SmartOrdersOnChart_TextBackColor
        {
            get { return smartOrdersOnChartTextBackColor; }
            set { smartOrdersOnChartTextBackColor = value; }
        }
        public override Color SmartOrdersOnChart_QuantityForeColor
        {
            get { return smartOrdersOnChartQuantityForeColor; }
            set { smartOrdersOnChartQuantityForeColor = value; }
        }
        public override Color SmartOrdersOnChart_QuantityBackColor
        {
            get { return smartOrdersOnChartQuantityBackColor; }
            set { smartOrdersOnChartQuantityBackColor = value; }
        }
        public override Color SmartOrdersOnChart_BorderColor
        {
            get { return smartOrdersOnChartBorderColor; }
            set { smartOrdersOnChartBorderColor = value; }
        }
        /// <summary>
        /// The buy and sell markers are shared Image references with the same rules as the other
        /// images: one object is returned to every caller, and replacing it does not dispose the
        /// previous one.
        /// </summary>
        public override Image ChartTransaction_Buy
        {
            get { return chartTransactionBuyImage; }
            set { chartTransactionBuyImage = value; }
        }
        public override Image ChartTransaction_Sell
        {
            get { return chartTransactionSellImage; }
            set { chartTransactionSellImage = value; }
        }
        /// <summary>
        /// The transaction tooltip's back, fore and border colors are stored separately from the
        /// alert tooltip's colors above, so restyling one tooltip leaves the other unchanged.
        /// </summary>
        public override Color ChartTransaction_ToolTip_BackColor
        {
            get { return chartTransactionToolTipBackColor; }
            set { chartTransactionToolTipBackColor = value; }
        }
        public override Color ChartTransaction_ToolTip_ForeColor
        {
            get { return chartTransactionToolTipForeColor; }
            set { chartTransactionToolTipForeColor = value; }
        }
        public override Color ChartTransaction_ToolTip_BorderColor
        {
            get { return chartTransactionToolTipBorderColor; }
            set { chartTransactionToolTipBorderColor = value; }
        }
        /// <summary>
        /// Each status bar icon has its own field. Assigning null stores null, and the getter
        /// returns it as given.
        /// </summary>
        public override Image StatusBar_Workspace
        {
            get { return statusBarWorkspaceImage; }
            set { statusBarWorkspaceImage = value; }
        }
        public override Image StatusBar_Username
        {
            get { return statusBarUsernameImage; }
            set { statusBarUsernameImage = value; }
        }
        public override Image StatusBar_ShoppingCart
        {
            get { return statusBarShoppingCartImage; }
            set { statusBarShoppingCartImage = value; }
        }
        public override Image StatusBar_ProfileDetails
        {
            get { return statusBarProfileDetailsImage; }
            set { statusBarProfileDetailsImage = value; }
        }
        public override Image StatusBar_MyProfile
        {
            get { return statusBarMyProfileImage; }
            set { statusBarMyProfileImage = value; }
        }
        public override Image StatusBar_MyPoints
        {
            get { return statusBarMyPointsImage; }
            set { statusBarMyPointsImage = value; }
        }
        public override Image StatusBar_FontSizes
        {
            get { return statusBarFontSizesImage; }
            set { statusBarFontSizesImage = value; }
        }
        public override Image StatusBar_EnterActivationCode
        {
            get { return statusBarActivationCodeImage; }
            set { statusBarActivationCodeImage = value; }
        }
        /// <summary>
        /// This name is written "Statusbar" with a lowercase b, unlike the StatusBar_ properties
        /// above. C# names are case-sensitive, so callers and the base declaration must use this
        /// exact spelling.
        /// </summary>
        public override Image Statusbar_Cloud
        {
            get { return statusBarCloudImage; }
            set { statusBarCloudImage = value; }
        }
        /// <summary>
        /// The main menu points icon is stored apart from StatusBar_MyPoints, so replacing one
        /// image does not change the other, even though both are named for points.
        /// </summary>
        public override Image MainMenu_MyPoints
        {
            get { return mainMenuMyPointsImage; }
            set { mainMenuMyPointsImage = value; }
        }
        /// <summary>
        /// These two general colors carry no screen prefix. Like the rest, they are plain stored
        /// values that are returned without any fallback when unset.
        /// </summary>
        public override Color LabelsForeColor
        {
            get { return labelsForeColor; }
            set { labelsForeColor = value; }
        }
        public override Color HeadersBackColor
        {
            get { return headersBackColor; }
            set { headersBackColor = value; }
        }
        /// <summary>
        /// The workspace view selector has three states, normal, hover and selected, each with a
        /// back and a fore color, making six independent fields. Changing one state's colors does
        /// not affect the other two states.
        /// </summary>
        public override Color ctrl_WorkSpaceViewSelector_BackColor
        {
            get { return workSpaceViewSelectorBackColor; }
            set { workSpaceViewSelectorBackColor = value; }
        }
        public override Color ctrl_WorkSpaceViewSelector_ForeColor
        {
            get { return workSpaceViewSelectorForeColor; }
            set { workSpaceViewSelectorForeColor = value; }
        }
        public override Color ctrl_WorkSpaceViewSelector_HoverBackColor
        {
            get { return workSpaceViewSelectorHoverBackColor; }
            set { workSpaceViewSelectorHoverBackColor = value; }
        }
        public override Color ctrl_WorkSpaceViewSelector_HoverForeColor
        {
            get { return workSpaceViewSelectorHoverForeColor; }
            set { workSpaceViewSelectorHoverForeColor = value; }
        }
        public override Color ctrl_WorkSpaceViewSelector_SelectedBackColor
        {
            get { return workSpaceViewSelectorSelectedBackColor; }
            set { workSpaceViewSelectorSelectedBackColor = value; }
        }
        public override Color ctrl_WorkSpaceViewSelector_SelectedForeColor
        {
            get { return workSpaceViewSelectorSelectedForeColor; }
            set { workSpaceViewSelectorSelectedForeColor = value; }
        }
        /// <summary>
        /// The preview group back colors are split by sharing category, shared with me, my share
        /// and private, and each is stored in its own field. The details panel back color is a
        /// fourth, separate value.
        /// </summary>
        public override Color ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_SharedWithMe_BackColor
        {
            get { return cloudWorkSpaceGrpAllSharedWithMeBackColor; }
            set { cloudWorkSpaceGrpAllSharedWithMeBackColor = value; }
        }
        public override Color ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_MyShare_BackColor
        {
            get { return cloudWorkSpaceGrpAllMyShareBackColor; }
            set { cloudWorkSpaceGrpAllMyShareBackColor = value; }
        }
        public override Color ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_Private_BackColor
        {
            get { return cloudWorkSpaceGrpAllPrivateBackColor; }
            set { cloudWorkSpaceGrpAllPrivateBackColor = value; }
        }
        public override Color ctrl_CloudWorkSpace_PreviewWorkSpace_PnlDetails_BackColor
        {
            get { return cloudWorkSpacePnlDetailsBackColor; }
            set { cloudWorkSpacePnlDetailsBackColor = value; }
        }
        /// <summary>
        /// The cloud workspace images are shared references, returned as the same object to every
        /// caller. A setter replaces only its own field and leaves the previously stored Image
        /// untouched.
        /// </summary>
        public override Image CloudWorkSpaces_Open
        {
            get { return cloudWorkSpacesOpenImage; }
            set { cloudWorkSpacesOpenImage = value; }
        }
        public override Image CloudWorkSpaces_CloudUpload
        {
            get { return cloudWorkSpacesUploadImage; }
            set { cloudWorkSpacesUploadImage = value; }
        }
        public override Image CloudWorkSpaces_CloudDownload
        {
            get { return cloudWorkSpacesDownloadImage; }
            set { cloudWorkSpacesDownloadImage = value; }
        }
        public override Image CloudWorkSpaces_CloudSmall
        {
            get { return cloudWorkSpacesSmallImage; }
            set { cloudWorkSpacesSmallImage = value; }
        }
        public override Image CloudWorkSpaces_CloudLarge
        {
            get { return cloudWorkSpacesLargeImage; }
            set { cloudWorkSpacesLargeImage = value; }
        }
        public override Image CloudWorkSpaces_Share
        {
            get { return cloudWorkSpacesShareImage; }
            set { cloudWorkSpacesShareImage = value; }
        }
        public override Image CloudWorkSpaces_SharedList
        {
            get { return cloudWorkSpacesSharedListImage; }
            set { cloudWorkSpacesSharedListImage = value; }
        }
        public override Image CloudWorkSpaces_PersonalInfo
        {
            get { return cloudWorkSpacesPersonalInfoImage; }
            set { cloudWorkSpacesPersonalInfoImage = value; }
        }
        public override Image CloudWorkSpaces_Sorting
        {
            get { return cloudWorkSpacesSortingImage; }
            set { cloudWorkSpacesSortingImage = value; }
        }
        public override Image CloudWorkSpaces_PersonalWorkSpaces
        {
            get { return cloudWorkSpacesPersonalImage; }
            set { cloudWorkSpacesPersonalImage = value; }
        }
        public override Image CloudWorkSpaces_SharedWorkSpaces
        {
            get { return cloudWorkSpacesSharedImage; }
            set { cloudWorkSpacesSharedImage = value; }
        }
        public override Image CloudWorkSpaces_EmptyWorkSpacesImage
        {
            get { return cloudWorkSpacesEmptyImage; }
            set { cloudWorkSpacesEmptyImage = value; }
        }
        /// <summary>
        /// The opened and not-opened markers are two separate images, so a caller that picks one by
        /// workspace state needs both of them set.
        /// </summary>
        public override Image CloudWorkSpaces_Opened
        {
            get { return cloudWorkSpacesOpenedImage; }
            set { cloudWorkSpacesOpenedImage = value; }
        }
        public override Image CloudWorkSpaces_NotOpened
        {
            get { return cloudWorkSpacesNotOpenedImage; }
            set { cloudWorkSpacesNotOpenedImage = value; }
        }
        /// <summary>
        /// The default thumbnail is a stored Image like the others. The getter does no
        /// substitution, so if the field holds null, callers receive null.
        /// </summary>
        public override Image CloudWorkSpaces_DefaultThumbnail
        {
            get { return cloudWorkSpacesDefaultThumbnailImage; }
            set { cloudWorkSpacesDefaultThumbnailImage = value; }
        }

         /// <summary>
         /// The seven author tooltip icons each have their own field and follow the same get and
         /// set rules as the other Image properties in this class.
         /// </summary>
         public override Image AuthorToolTip_Mobile_Icon
        {
            get { return authorToolTipMobileIcon; }
            set { authorToolTipMobileIcon = value; }
        }
        public override Image AuthorToolTip_Email_Icon
        {
            get { return authorToolTipEmailIcon; }
            set { authorToolTipEmailIcon = value; }
        }
        public override Image AuthorToolTip_Website_Icon
        {
            get { return authorToolTipWebsiteIcon; }
            set { authorToolTipWebsiteIcon = value; }
        }
        public override Image AuthorToolTip_Twitter_Icon
        {
            get { return authorToolTipTwitterIcon; }
            set { authorToolTipTwitterIcon = value; }
        }
        public override Image AuthorToolTip_Facebook_Icon
        {
            get { return authorToolTipFacebookIcon; }
            set { authorToolTipFacebookIcon = value; }
        }
        public override Image AuthorToolTip_Youtube_Icon
        {
            get { return authorToolTipYoutubeIcon; }
            set { authorToolTipYoutubeIcon = value; }
        }
        public override Image AuthorToolTip_Snapchat_Icon
        {
            get { return authorToolTipSnapchatIcon; }
            set { authorToolTipSnapchatIcon = value; }
        }
        
        /// <summary>
        /// The base volume profile image and its three range variants are four independent
        /// references, and setting the base image does not update the variants.
        /// </summary>
        public override Image VolumeProfile
        {
            get { return volumeProfileImage; }
            set { volumeProfileImage = value; }
        }
        public override Image VolumeProfile_FixedRange
        {
            get { return volumeProfileFixedRangeImage; }
            set { volumeProfileFixedRangeImage = value; }
        }
        public override Image VolumeProfile_VisibleRange
        {
            get { return volumeProfileVisibleRangeImage; }
            set { volumeProfileVisibleRangeImage = value; }
        }
        public override Image VolumeProfile_IntradaySession
        {
            get { return volumeProfileIntradaySessionImage; }
            set { volumeProfileIntradaySessionImage = value; }
        }
        public override Image WorkspaceIcon
        {
            get { return workspaceIconImage; }
            set { workspaceIconImage = value; }
        }
        /// <summary>
        /// The three sizes are separate images, and nothing here scales one from another. Replacing
        /// the 16 image, for example, leaves the 12 and 24 images as they were.
        /// </summary>
        public override Image SmartOrder_12
        {
            get { return smartOrder12Image; }
            set { smartOrder12Image = value; }
        }
        public override Image SmartOrder_16
        {
            get { return smartOrder16Image; }
            set { smartOrder16Image = value; }
        }
        public override Image SmartOrder_24
        {
            get { return smartOrder24Image; }
            set { smartOrder24Image = value; }
        }
        public override Image SmartOrder_Details
        {
            get { return smartOrderDetailsImage; }
            set { smartOrderDetailsImage = value; }
        }
        /// <summary>
        /// The pending status color for smart orders is stored apart from the
        /// TradeStation_MyOrders_Status colors, so restyling order statuses there does not change
        /// it.
        /// </summary>
        public override Color SmartOrder_PendingStatus_ForeColor
        {
            get { return smartOrderPendingStatusForeColor; }
            set { smartOrderPendingStatusForeColor = value; }
        }
        /// <summary>
        /// The selection color is returned exactly as stored, with no alpha or contrast adjustment
        /// applied here.
        /// </summary>
        public override Color TickerChartTextBox_SelectionColor
        {
            get { return tickerChartTextBoxSelectionColor; }
            set { tickerChartTextBoxSelectionColor = value; }
        }
        /// <summary>
        /// The columns summary has one icon and two colors, for the header and the grid. Each is
        /// stored in its own field, so the header and grid backgrounds can differ.
        /// </summary>
        public override Image Columns_Summary_Icon
        {
            get { return columnsSummaryIcon; }
            set { columnsSummaryIcon = value; }
        }
        public override Color ColumnsSummary_Header_BackColor
        {
            get { return columnsSummaryHeaderBackColor; }
            set { columnsSummaryHeaderBackColor = value; }
        }
        public override Color ColumnsSummary_Grid_BackColor
        {
            get { return columnsSummaryGridBackColor; }
            set { columnsSummaryGridBackColor = value; }
        }
        /// <summary>
        /// Liked, Likes and Likes_Hover are three distinct images, and so are Followed, Followers
        /// and Followers_Hover. A caller switching between the normal and hover images gets two
        /// different objects, and both must be set for the switch to show.
        /// </summary>
        public override Image Community_Idea_Liked
        {
            get { return communityIdeaLikedImage; }
            set { communityIdeaLikedImage = value; }
        }
        public override Image Community_Idea_Likes
        {
            get { return communityIdeaLikesImage; }
            set { communityIdeaLikesImage = value; }
        }
        public override Image Community_Idea_Likes_Hover
        {
            get { return communityIdeaLikesHoverImage; }
            set { communityIdeaLikesHoverImage = value; }
        }
        public override Image Community_Idea_Followed
        {
            get { return communityIdeaFollowedImage; }
            set { communityIdeaFollowedImage = value; }
        }
        public override Image Community_Idea_Followers
        {
            get { return communityIdeaFollowersImage; }
            set { communityIdeaFollowersImage = value; }
        }
        public override Image Community_Idea_Followers_Hover
        {
            get { return communityIdeaFollowersHoverImage; }
            set { communityIdeaFollowersHoverImage = value; }
        }
        /// <summary>
        /// The name uses "Idle" as it stands and must match the base declaration exactly. Its field
        /// is separate from Community_Idea_Followed above, so setting one image does not set the
        /// other.
        /// </summary>
        public override Image Community_IdleAuthorFollowed
        {
            get { return communityIdleAuthorFollowedImage; }
            set { communityIdleAuthorFollowedImage = value; }
        }
    }

}
