/*
 * Holds the light theme's images and colours for community feeds and ideas, smart orders, column
 * summaries, pagination, contact icons, chart annotations and watermark, keyboard shortcut
 * viewers, numeric and left/right selectors, order screens and arrows. Each member overrides a
 * property of cls_Theme, so code that holds a cls_Theme reference reads these values when this
 * theme is the instance in use. Every property is a plain read and write of one backing field,
 * with no checks, events or side effects. A value written is returned by the next read, and
 * nothing else is told of the change. No call order is required beyond assigning a value before it
 * is meant to be read.
 */
using System.Drawing;

namespace ObtaRia
{
	public partial class cls_Theme_Light : cls_Theme
	{
		/// <summary>
		/// The getter returns the very Image object last assigned, because Image is a reference
		/// type. A caller that draws on, resizes or disposes the returned object therefore changes
		/// what every other reader of this property gets.
		/// </summary>
		public override Image SmartOrder_Details
		{
			get
			{
				return this.smartOrderDetails;
			}
			set
			{
				// Assignment swaps the reference only. The image held before is not disposed here,
				// so whoever created it keeps responsibility for its lifetime, and a null value is
				// stored as it is.
				this.smartOrderDetails = value;
			}
		}
		/// <summary>
		/// Color is a value type, so the getter hands back a copy. Altering that copy at the call
		/// site cannot change the stored colour; only this setter can.
		/// </summary>
		public override Color SmartOrder_PendingStatus_ForeColor
		{
			get
			{
				return this.smartOrderPendingStatusForeColor;
			}
			set
			{
				this.smartOrderPendingStatusForeColor = value;
			}
		}
		/// <summary>
		/// Any Color is accepted, including Color.Empty or one with zero alpha. Nothing here checks
		/// that the selection colour stays readable against other colours of the theme.
		/// </summary>
		public override Color TickerChartTextBox_SelectionColor
		{
			get
			{
				return this.tickerChartTextBoxSelectionColor;
			}
			set
			{
				this.tickerChartTextBoxSelectionColor = value;
			}
		}
		public override Image Columns_Summary_Icon
		{
			get
			{
				return this.columnsSummaryIcon;
			}
			set
			{
				this.columnsSummaryIcon = value;
			}
		}
		/// <summary>
		/// The header and grid back colours of the columns summary sit in two separate fields.
		/// Setting one leaves the other unchanged, so a consistent look needs both assigned.
		/// </summary>
		public override Color ColumnsSummary_Header_BackColor
		{
			get
			{
				return this.columnsSummaryHeaderBackColor;
			}
			set
			{
				this.columnsSummaryHeaderBackColor = value;
			}
		}
		public override Color ColumnsSummary_Grid_BackColor
		{
			get
			{
				return this.columnsSummaryGridBackColor;
			}
			set
			{
				this.columnsSummaryGridBackColor = value;
			}
		}
		/// <summary>
		/// Liked, Likes and Likes_Hover are three independent fields. The theme keeps no state
		/// about which of them applies at a given moment; it only stores each image.
		/// </summary>
		public override Image Community_Idea_Liked
		{
			get
			{
				return this.communityIdeaLiked;
			}
			set
			{
				this.communityIdeaLiked = value;
			}
		}
		public override Image Community_Idea_Likes
		{
			get
			{
				return this.communityIdeaLikes;
			}
			set
			{
				this.communityIdeaLikes = value;
			}
		}
		public override Image Community_Idea_Likes_Hover
		{
			get
			{
				return this.communityIdeaLikesHover;
			}
			set
			{
				this.communityIdeaLikesHover = value;
			}
		}
		/// <summary>
		/// The followed and followers images, with the followers hover image below, follow the same
		/// pattern as the like images. Each of the three has its own field, so replacing one leaves
		/// the other two as they were.
		/// </summary>
		public override Image Community_Idea_Followed
		{
			get
			{
				return this.communityIdeaFollowed;
			}
			set
			{
				this.communityIdeaFollowed = value;
			}
		}
		public override Image Community_Idea_Followers
		{
			get
			{
				return this.communityIdeaFollowers;
			}
			set
			{
				this.communityIdeaFollowers = value;
			}
		}
		public override Image Community_Idea_Followers_Hover
		{
			get
			{
				return this.communityIdeaFollowersHover;
			}
			set
			{
				this.communityIdeaFollowersHover = value;
			}
		}
		/// <summary>
		/// The word order differs across the four author-follow images: IdleAuthorFollowed and
		/// HoverAuthorFollowed against IdleFollowAuthor and HoverFollowAuthor. Each property maps
		/// only to the field of the same name, for example Community_IdleFollowAuthor reads
		/// communityIdleFollowAuthor, so match names exactly when assigning.
		/// </summary>
		public override Image Community_IdleAuthorFollowed
		{
			get
			{
				return this.communityIdleAuthorFollowed;
			}
			set
			{
				this.communityIdleAuthorFollowed = value;
			}
		}
		public override Image Community_HoverAuthorFollowed
		{
			get
			{
				return this.communityHoverAuthorFollowed;
			}
			set
			{
				this.communityHoverAuthorFollowed = value;
			}
		}
		public override Image Community_IdleFollowAuthor
		{
			get
			{
				return this.communityIdleFollowAuthor;
			}
			set
			{
				this.communityIdleFollowAuthor = value;
			}
		}
		public override Image Community_HoverFollowAuthor
		{
			get
			{
				return this.communityHoverFollowAuthor;
			}
			set
			{
				this.communityHoverFollowAuthor = value;
			}
		}
		/// <summary>
		/// The comments image and its hover variant are independent. Setting Community_Comments
		/// does not update Community_Comments_Hover.
		/// </summary>
		public override Image Community_Comments
		{
			get
			{
				return this.communityComments;
			}
			set
			{
				this.communityComments = value;
			}
		}
		public override Image Community_Comments_Hover
		{
			get
			{
				return this.communityCommentsHover;
			}
			set
			{
				this.communityCommentsHover = value;
			}
		}
		public override Image Community_Views
		{
			get
			{
				return this.communityViews;
			}
			set
			{
				this.communityViews = value;
			}
		}
		public override Image Community_Followers
		{
			get
			{
				return this.communityFollowers;
			}
			set
			{
				this.communityFollowers = value;
			}
		}
		public override Image Community_Idea
		{
			get
			{
				return this.communityIdea;
			}
			set
			{
				this.communityIdea = value;
			}
		}
		public override Image Community_ReputationPoints
		{
			get
			{
				return this.communityReputationPoints;
			}
			set
			{
				this.communityReputationPoints = value;
			}
		}
		/// <summary>
		/// The idle and hover up-vote images are stored separately, with no fallback between them.
		/// If the hover image is never assigned, its getter returns whatever its field holds, not
		/// the idle image.
		/// </summary>
		public override Image Community_Comment_UpVote_Idle
		{
			get
			{
				return this.communityCommentUpVoteIdle;
			}
			set
			{
				this.communityCommentUpVoteIdle = value;
			}
		}
		public override Image Community_Comment_UpVote_Hover
		{
			get
			{
				return this.communityCommentUpVoteHover;
			}
			set
			{
				this.communityCommentUpVoteHover = value;
			}
		}
		/// <summary>
		/// This colour is separate from the author-follow images above. Changing those images does
		/// not touch it.
		/// </summary>
		public override Color Community_AuthorFollowState_TextHovered
		{
			get
			{
				return this.communityAuthorFollowStateTextHovered;
			}
			set
			{
				this.communityAuthorFollowStateTextHovered = value;
			}
		}
		/// <summary>
		/// A back colour used for the analysis ticket, stored on its own like every other colour in
		/// this class.
		/// </summary>
		public override Color Community_AnalysisTicket_BackColor
		{
			get
			{
				return this.communityAnalysisTicketBackColor;
			}
			set
			{
				this.communityAnalysisTicketBackColor = value;
			}
		}
		/// <summary>
		/// Date and popularity each have three images: selected, not selected and hovered. That
		/// makes six fields in all, none derived from another, so a full set needs all six
		/// assigned.
		/// </summary>
		public override Image Community_Date_Selected
		{
			get
			{
				return this.communityDateSelected;
			}
			set
			{
				this.communityDateSelected = value;
			}
		}
		public override Image Community_Date_Not_Selected
		{
			get
			{
				return this.communityDateNotSelected;
			}
			set
			{
				this.communityDateNotSelected = value;
			}
		}
		public override Image Community_Date_Hovered
		{
			get
			{
				return this.communityDateHovered;
			}
			set
			{
				this.communityDateHovered = value;
			}
		}
		public override Image Community_Popularity_Selected
		{
			get
			{
				return this.communityPopularitySelected;
			}
			set
			{
				this.communityPopularitySelected = value;
			}
		}
		public override Image Community_Popularity_Not_Selected
		{
			get
			{
				return this.communityPopularityNotSelected;
			}
			set
			{
				this.communityPopularityNotSelected = value;
			}
		}
		public override Image Community_Popularity_Hovered
		{
			get
			{
				return this.communityPopularityHovered;
			}
			set
			{
				this.communityPopularityHovered = value;
			}
		}
		/// <summary>
		/// A Color rather than an Image, kept apart from the six sort images above. Changing it
		/// leaves those images as they are.
		/// </summary>
		public override Color Community_SortBy_Image_HoverColor
		{
			get
			{
				return this.communitySortByImageHoverColor;
			}
			set
			{
				this.communitySortByImageHoverColor = value;
			}
		}
		public override Image Community_Video_Image
		{
			get
			{
				return this.communityVideoImage;
			}
			set
			{
				this.communityVideoImage = value;
			}
		}
		/// <summary>
		/// Stores whatever image is given, null included. The getter does no substitution, so a
		/// reader gets null back if null was set.
		/// </summary>
		public override Image Community_Empty_Image
		{
			get
			{
				return this.communityEmptyImage;
			}
			set
			{
				this.communityEmptyImage = value;
			}
		}
		/// <summary>
		/// Feed, access, analyst and notification kinds each get their own colour field. The
		/// matching fore colours further down are further separate fields, so a background and its
		/// text colour are always set independently.
		/// </summary>
		public override Color Community_FeedType_NewIdea
		{
			get
			{
				return this.communityFeedTypeNewIdea;
			}
			set
			{
				this.communityFeedTypeNewIdea = value;
			}
		}
		public override Color Community_FeedType_UpdateIdea
		{
			get
			{
				return this.communityFeedTypeUpdateIdea;
			}
			set
			{
				this.communityFeedTypeUpdateIdea = value;
			}
		}
		public override Color Community_AccessType_Public
		{
			get
			{
				return this.communityAccessTypePublic;
			}
			set
			{
				this.communityAccessTypePublic = value;
			}
		}
		public override Color Community_AccessType_Private
		{
			get
			{
				return this.communityAccessTypePrivate;
			}
			set
			{
				this.communityAccessTypePrivate = value;
			}
		}
		/// <summary>
		/// The analyst type has both a back colour and a fore colour here, next to each other. The
		/// feed, access and notification kinds keep their fore colours in single shared fields
		/// further down.
		/// </summary>
		public override Color Community_AnalystType_BackColor
		{
			get
			{
				return this.communityAnalystTypeBackColor;
			}
			set
			{
				this.communityAnalystTypeBackColor = value;
			}
		}
		public override Color Community_AnalystType_ForeColor
		{
			get
			{
				return this.communityAnalystTypeForeColor;
			}
			set
			{
				this.communityAnalystTypeForeColor = value;
			}
		}
		/// <summary>
		/// The four notification kinds each have a distinct colour: user follow, idea like, idea
		/// comment and idea follow. Community_NotificationColor below is yet another field and does
		/// not feed these.
		/// </summary>
		public override Color Community_NotificationType_UserFollow
		{
			get
			{
				return this.communityNotificationTypeUserFollow;
			}
			set
			{
				this.communityNotificationTypeUserFollow = value;
			}
		}
		public override Color Community_NotificationType_IdeaLike
		{
			get
			{
				return this.communityNotificationTypeIdeaLike;
			}
			set
			{
				this.communityNotificationTypeIdeaLike = value;
			}
		}
		public override Color Community_NotificationType_IdeaComment
		{
			get
			{
				return this.communityNotificationTypeIdeaComment;
			}
			set
			{
				this.communityNotificationTypeIdeaComment = value;
			}
		}
		public override Color Community_NotificationType_IdeaFollow
		{
			get
			{
				return this.communityNotificationTypeIdeaFollow;
			}
			set
			{
				this.communityNotificationTypeIdeaFollow = value;
			}
		}
		public override Color Community_NotificationColor
		{
			get
			{
				return this.communityNotificationColor;
			}
			set
			{
				this.communityNotificationColor = value;
			}
		}
		/// <summary>
		/// The idle and hover fore colours of the clickable label are two fields. The getter
		/// returns the stored idle colour, not one blended or computed from the hover colour.
		/// </summary>
		public override Color Community_ClickableLabel_ForeColor
		{
			get
			{
				return this.communityClickableLabelForeColor;
			}
			set
			{
				this.communityClickableLabelForeColor = value;
			}
		}
		public override Color Community_ClickableLabel_HoverForeColor
		{
			get
			{
				return this.communityClickableLabelHoverForeColor;
			}
			set
			{
				this.communityClickableLabelHoverForeColor = value;
			}
		}
		/// <summary>
		/// One fore colour per kind family: notification here, then feed and access. Every
		/// notification kind, for example, shares Community_NotificationType_ForeColor while having
		/// its own back colour above.
		/// </summary>
		public override Color Community_NotificationType_ForeColor
		{
			get
			{
				return this.communityNotificationTypeForeColor;
			}
			set
			{
				this.communityNotificationTypeForeColor = value;
			}
		}
		public override Color Community_FeedType_ForeColor
		{
			get
			{
				return this.communityFeedTypeForeColor;
			}
			set
			{
				this.communityFeedTypeForeColor = value;
			}
		}
		public override Color Community_AccessType_ForeColor
		{
			get
			{
				return this.communityAccessTypeForeColor;
			}
			set
			{
				this.communityAccessTypeForeColor = value;
			}
		}
		/// <summary>
		/// The download-chart-file control has four colours, idle and hover crossed with fore and
		/// back. Each is its own field, so a hover state that looks right needs both hover colours
		/// set.
		/// </summary>
		public override Color Community_DownloadChartFile_IdleForeColor
		{
			get
			{
				return this.communityDownloadChartFileIdleForeColor;
			}
			set
			{
				this.communityDownloadChartFileIdleForeColor = value;
			}
		}
		public override Color Community_DownloadChartFile_HoverForeColor
		{
			get
			{
				return this.communityDownloadChartFileHoverForeColor;
			}
			set
			{
				this.communityDownloadChartFileHoverForeColor = value;
			}
		}
		public override Color Community_DownloadChartFile_IdleBackColor
		{
			get
			{
				return this.communityDownloadChartFileIdleBackColor;
			}
			set
			{
				this.communityDownloadChartFileIdleBackColor = value;
			}
		}
		public override Color Community_DownloadChartFile_HoverBackColor
		{
			get
			{
				return this.communityDownloadChartFileHoverBackColor;
			}
			set
			{
				this.communityDownloadChartFileHoverBackColor = value;
			}
		}
		/// <summary>
		/// Five context-menu images, for author, idea, company, edit and delete. Each getter
		/// returns only its own field, so a missing one reads as whatever that field holds rather
		/// than a shared default.
		/// </summary>
		public override Image Community_ContextMenu_Author
		{
			get
			{
				return this.communityContextMenuAuthor;
			}
			set
			{
				this.communityContextMenuAuthor = value;
			}
		}
		public override Image Community_ContextMenu_Idea
		{
			get
			{
				return this.communityContextMenuIdea;
			}
			set
			{
				this.communityContextMenuIdea = value;
			}
		}
		public override Image Community_ContextMenu_Company
		{
			get
			{
				return this.communityContextMenuCompany;
			}
			set
			{
				this.communityContextMenuCompany = value;
			}
		}
		public override Image Community_ContextMenu_Edit
		{
			get
			{
				return this.communityContextMenuEdit;
			}
			set
			{
				this.communityContextMenuEdit = value;
			}
		}
		public override Image Community_ContextMenu_Delete
		{
			get
			{
				return this.communityContextMenuDelete;
			}
			set
			{
				this.communityContextMenuDelete = value;
			}
		}
		/// <summary>
		/// The selected, hovered and idle page-number colours are stored apart. Nothing here stops
		/// two of them from being equal.
		/// </summary>
		public override Color PaginationBar_SelectedPageNumberColor
		{
			get
			{
				return this.paginationBarSelectedPageNumberColor;
			}
			set
			{
				this.paginationBarSelectedPageNumberColor = value;
			}
		}
		public override Color PaginationBar_HoveredPageNumberColor
		{
			get
			{
				return this.paginationBarHoveredPageNumberColor;
			}
			set
			{
				this.paginationBarHoveredPageNumberColor = value;
			}
		}
		public override Color PaginationBar_IdlePageNumberColor
		{
			get
			{
				return this.paginationBarIdlePageNumberColor;
			}
			set
			{
				this.paginationBarIdlePageNumberColor = value;
			}
		}
		/// <summary>
		/// The three contact icons are independent Image fields, each returned by reference as set.
		/// </summary>
		public override Image WhatsApp_Icon
		{
			get
			{
				return this.whatsAppIcon;
			}
			set
			{
				this.whatsAppIcon = value;
			}
		}
		public override Image Phone_Icon
		{
			get
			{
				return this.phoneIcon;
			}
			set
			{
				this.phoneIcon = value;
			}
		}
		public override Image Email_Icon
		{
			get
			{
				return this.emailIcon;
			}
			set
			{
				this.emailIcon = value;
			}
		}
		/// <summary>
		/// The news and split annotations have their own colours. The hovered fore colour below is
		/// a single field shared by neither of those two, so changing it alters only the hovered
		/// text colour.
		/// </summary>
		public override Color NewsAnnotationOnChartColor
		{
			get
			{
				return this.newsAnnotationOnChartColor;
			}
			set
			{
				this.newsAnnotationOnChartColor = value;
			}
		}
		public override Color SplitAnnotationOnChartColor
		{
			get
			{
				return this.splitAnnotationOnChartColor;
			}
			set
			{
				this.splitAnnotationOnChartColor = value;
			}
		}
		public override Color AnnotationOnChartHoveredForeColor
		{
			get
			{
				return this.annotationOnChartHoveredForeColor;
			}
			set
			{
				this.annotationOnChartHoveredForeColor = value;
			}
		}
		/// <summary>
		/// The invert-scale icon is a plain image slot; reads return the stored reference
		/// unchanged.
		/// </summary>
		public override Image InvertScaleIcon
		{
			get
			{
				return this.invertScaleIcon;
			}
			set
			{
				this.invertScaleIcon = value;
			}
		}
		/// <summary>
		/// The watermark icon and the watermark back colour are separate members. Replacing the
		/// icon does not reset the colour, and the colour does not follow the icon.
		/// </summary>
		public override Image ChartWaterMarkIcon
		{
			get
			{
				return this.chartWaterMarkIcon;
			}
			set
			{
				this.chartWaterMarkIcon = value;
			}
		}
		public override Color ChartWaterMarkBackColor
		{
			get
			{
				return this.chartWaterMarkBackColor;
			}
			set
			{
				this.chartWaterMarkBackColor = value;
			}
		}
		/// <summary>
		/// The shortcut button has back, fore and border colours, plus a separate separator fore
		/// colour. That gives four independent fields for the button area.
		/// </summary>
		public override Color ShortcutButton_BackColor
		{
			get
			{
				return this.shortcutButtonBackColor;
			}
			set
			{
				this.shortcutButtonBackColor = value;
			}
		}
		public override Color ShortcutButton_ForeColor
		{
			get
			{
				return this.shortcutButtonForeColor;
			}
			set
			{
				this.shortcutButtonForeColor = value;
			}
		}
		public override Color ShortcutButton_BorderColor
		{
			get
			{
				return this.shortcutButtonBorderColor;
			}
			set
			{
				this.shortcutButtonBorderColor = value;
			}
		}
		public override Color ShortcutButtonSeparator_ForeColor
		{
			get
			{
				return this.shortcutButtonSeparatorForeColor;
			}
			set
			{
				this.shortcutButtonSeparatorForeColor = value;
			}
		}
		/// <summary>
		/// The shortcut viewer keeps an idle fore colour and hover fore and back colours. It has no
		/// idle back colour among these members.
		/// </summary>
		public override Color ShortcutViewer_IdleForeColor
		{
			get
			{
				return this.shortcutViewerIdleForeColor;
			}
			set
			{
				this.shortcutViewerIdleForeColor = value;
			}
		}
		public override Color ShortcutViewer_HoverForeColor
		{
			get
			{
				return this.shortcutViewerHoverForeColor;
			}
			set
			{
				this.shortcutViewerHoverForeColor = value;
			}
		}
		public override Color ShortcutViewer_HoverBackColor
		{
			get
			{
				return this.shortcutViewerHoverBackColor;
			}
			set
			{
				this.shortcutViewerHoverBackColor = value;
			}
		}
		/// <summary>
		/// The category viewer has its own hover back colour, apart from
		/// ShortcutViewer_HoverBackColor, so the two can differ. Its description idle and hover
		/// fore colours follow.
		/// </summary>
		public override Color ShortcutCategoryViewer_HoverBackColor
		{
			get
			{
				return this.shortcutCategoryViewerHoverBackColor;
			}
			set
			{
				this.shortcutCategoryViewerHoverBackColor = value;
			}
		}
		public override Color ShortcutCategoryViewerDescription_IdleForeColor
		{
			get
			{
				return this.shortcutCategoryViewerDescriptionIdleForeColor;
			}
			set
			{
				this.shortcutCategoryViewerDescriptionIdleForeColor = value;
			}
		}
		public override Color ShortcutCategoryViewerDescription_HoverForeColor
		{
			get
			{
				return this.shortcutCategoryViewerDescriptionHoverForeColor;
			}
			set
			{
				this.shortcutCategoryViewerDescriptionHoverForeColor = value;
			}
		}
		/// <summary>
		/// The property name and its field name share the same spelling, so a search for one finds
		/// the other.
		/// </summary>
		public override Color ShortcutCategoryViewerContainer_SeperatorColor
		{
			get
			{
				return this.shortcutCategoryViewerContainerSeperatorColor;
			}
			set
			{
				this.shortcutCategoryViewerContainerSeperatorColor = value;
			}
		}
		/// <summary>
		/// MoveACandle and MoveCandles are distinct in both directions, which makes four icon
		/// fields. Replacing the single-candle left icon leaves the multi-candle left icon as it
		/// was.
		/// </summary>
		public override Image ShortcutViewer_MoveACandleLeftIcon
		{
			get
			{
				return this.shortcutViewerMoveACandleLeftIcon;
			}
			set
			{
				this.shortcutViewerMoveACandleLeftIcon = value;
			}
		}
		public override Image ShortcutViewer_MoveACandleRightIcon
		{
			get
			{
				return this.shortcutViewerMoveACandleRightIcon;
			}
			set
			{
				this.shortcutViewerMoveACandleRightIcon = value;
			}
		}
		public override Image ShortcutViewer_MoveCandlesLeftIcon
		{
			get
			{
				return this.shortcutViewerMoveCandlesLeftIcon;
			}
			set
			{
				this.shortcutViewerMoveCandlesLeftIcon = value;
			}
		}
		public override Image ShortcutViewer_MoveCandlesRightIcon
		{
			get
			{
				return this.shortcutViewerMoveCandlesRightIcon;
			}
			set
			{
				this.shortcutViewerMoveCandlesRightIcon = value;
			}
		}
		/// <summary>
		/// The open and save chart-template icons come first. The save and save-as
		/// chart-center-page icons after them are two more separate fields, not one image reused.
		/// </summary>
		public override Image ShortcutViewer_OpenChartTemplateIcon
		{
			get
			{
				return this.shortcutViewerOpenChartTemplateIcon;
			}
			set
			{
				this.shortcutViewerOpenChartTemplateIcon = value;
			}
		}
		public override Image ShortcutViewer_SaveChartTemplateIcon
		{
			get
			{
				return this.shortcutViewerSaveChartTemplateIcon;
			}
			set
			{
				this.shortcutViewerSaveChartTemplateIcon = value;
			}
		}
		public override Image ShortcutViewer_SaveChartCenterPageIcon
		{
			get
			{
				return this.shortcutViewerSaveChartCenterPageIcon;
			}
			set
			{
				this.shortcutViewerSaveChartCenterPageIcon = value;
			}
		}
		public override Image ShortcutViewer_SaveAsChartCenterPageIcon
		{
			get
			{
				return this.shortcutViewerSaveAsChartCenterPageIcon;
			}
			set
			{
				this.shortcutViewerSaveAsChartCenterPageIcon = value;
			}
		}
		/// <summary>
		/// The paste and cross-line icons are single images with no hover or disabled variants
		/// among these members.
		/// </summary>
		public override Image ShortcutViewer_PasteIcon
		{
			get
			{
				return this.shortcutViewerPasteIcon;
			}
			set
			{
				this.shortcutViewerPasteIcon = value;
			}
		}
		public override Image ShortcutViewer_CrossLineIcon
		{
			get
			{
				return this.shortcutViewerCrossLineIcon;
			}
			set
			{
				this.shortcutViewerCrossLineIcon = value;
			}
		}
		/// <summary>
		/// The indicator and technical-drawing category icons have their own fields, apart from the
		/// per-shortcut icons above.
		/// </summary>
		public override Image ShortcutViewer_IndicatorsCategoryIcon
		{
			get
			{
				return this.shortcutViewerIndicatorsCategoryIcon;
			}
			set
			{
				this.shortcutViewerIndicatorsCategoryIcon = value;
			}
		}
		public override Image ShortcutViewer_TechnicalDrawingsCategoryIcon
		{
			get
			{
				return this.shortcutViewerTechnicalDrawingsCategoryIcon;
			}
			set
			{
				this.shortcutViewerTechnicalDrawingsCategoryIcon = value;
			}
		}
		/// <summary>
		/// The plus/minus control has enabled and disabled images for each sign, four fields in
		/// all. The disabled image is not derived from the enabled one, so both must be assigned
		/// for a complete set.
		/// </summary>
		public override Image CustomNumericPlusMinus_PlusImage
		{
			get
			{
				return this.customNumericPlusMinusPlusImage;
			}
			set
			{
				this.customNumericPlusMinusPlusImage = value;
			}
		}
		public override Image CustomNumericPlusMinus_MinusImage
		{
			get
			{
				return this.customNumericPlusMinusMinusImage;
			}
			set
			{
				this.customNumericPlusMinusMinusImage = value;
			}
		}
		public override Image CustomNumericPlusMinus_DisabledPlusImage
		{
			get
			{
				return this.customNumericPlusMinusDisabledPlusImage;
			}
			set
			{
				this.customNumericPlusMinusDisabledPlusImage = value;
			}
		}
		public override Image CustomNumericPlusMinus_DisabledMinusImage
		{
			get
			{
				return this.customNumericPlusMinusDisabledMinusImage;
			}
			set
			{
				this.customNumericPlusMinusDisabledMinusImage = value;
			}
		}
		/// <summary>
		/// The left/right selector uses the same four-field layout as the plus/minus images: two
		/// arrows, each with an enabled and a disabled image, stored independently.
		/// </summary>
		public override Image RightLeftSelector_LeftArrowImage
		{
			get
			{
				return this.rightLeftSelectorLeftArrowImage;
			}
			set
			{
				this.rightLeftSelectorLeftArrowImage = value;
			}
		}
		public override Image RightLeftSelector_RightArrowImage
		{
			get
			{
				return this.rightLeftSelectorRightArrowImage;
			}
			set
			{
				this.rightLeftSelectorRightArrowImage = value;
			}
		}
		public override Image RightLeftSelector_DisabledLeftArrowImage
		{
			get
			{
				return this.rightLeftSelectorDisabledLeftArrowImage;
			}
			set
			{
				this.rightLeftSelectorDisabledLeftArrowImage = value;
			}
		}
		public override Image RightLeftSelector_DisabledRightArrowImage
		{
			get
			{
				return this.rightLeftSelectorDisabledRightArrowImage;
			}
			set
			{
				this.rightLeftSelectorDisabledRightArrowImage = value;
			}
		}
		/// <summary>
		/// The trading label fore colour and the order-details back colour are unrelated fields.
		/// Setting one never adjusts the other for contrast.
		/// </summary>
		public override Color TradingLabelForeColor
		{
			get
			{
				return this.tradingLabelForeColor;
			}
			set
			{
				this.tradingLabelForeColor = value;
			}
		}
		public override Color OrderDetailsControls_BackColor
		{
			get
			{
				return this.orderDetailsControlsBackColor;
			}
			set
			{
				this.orderDetailsControlsBackColor = value;
			}
		}
		/// <summary>
		/// The price selector's downward arrow and its hover variant are two fields. No upward
		/// arrow is kept among these members.
		/// </summary>
		public override Image PriceSelectorControl_Downward_Arrow
		{
			get
			{
				return this.priceSelectorControlDownwardArrow;
			}
			set
			{
				this.priceSelectorControlDownwardArrow = value;
			}
		}
		public override Image PriceSelectorControl_Hover_Downward_Arrow
		{
			get
			{
				return this.priceSelectorControlHoverDownwardArrow;
			}
			set
			{
				this.priceSelectorControlHoverDownwardArrow = value;
			}
		}
		/// <summary>
		/// A single back colour for the buy and sell screen, stored and returned as given.
		/// </summary>
		public override Color BuyAndSellScreenBackColor
		{
			get
			{
				return this.buyAndSellScreenBackColor;
			}
			set
			{
				this.buyAndSellScreenBackColor = value;
			}
		}
		/// <summary>
		/// The property names drop the word Image that the field names carry. For example,
		/// ArrowRight reads arrowRightImage, which matters when tracing a property to its field.
		/// </summary>
		public override Image ArrowRight
		{
			get
			{
				return this.arrowRightImage;
			}
			set
			{
				this.arrowRightImage = value;
			}
		}
		public override Image ArrowLeft
		{
			get
			{
				return this.arrowLeftImage;
			}
			set
			{
				this.arrowLeftImage = value;
			}
		}
		public override Image ArrowDown
		{
			get
			{
				return this.arrowDownImage;
			}
			set
			{
				this.arrowDownImage = value;
			}
		}
		/// <summary>
		/// The hover and idle arrows are four fields separate from ArrowRight and ArrowLeft above.
		/// Assigning ArrowRight does not change IdleRightArrow or HoverRightArrow.
		/// </summary>
		public override Image HoverRightArrow
		{
			get
			{
				return this.hoverRightArrowImage;
			}
			set
			{
				this.hoverRightArrowImage = value;
			}
		}
		public override Image IdleRightArrow
		{
			get
			{
				return this.idleRightArrowImage;
			}
			set
			{
				this.idleRightArrowImage = value;
			}
		}
		public override Image HoverLeftArrow
		{
			get
			{
				return this.hoverLeftArrowImage;
			}
			set
			{
				this.hoverLeftArrowImage = value;
			}
		}
		public override Image IdleLeftArrow
		{
			get
			{
				return this.idleLeftArrowImage;
			}
			set
			{
				this.idleLeftArrowImage = value;
			}
		}
		/// <summary>
		/// This getter and setter use the field financialReportsToolBarIcon. Any other member that touches financialReportsToolBarIcon shares the
		/// same image.
		/// </summary>
		public override Image FinancialReportsToolBarIcon
		{
			get
			{
				return this.financialReportsToolBarIcon;
			}
			set
			{
				this.financialReportsToolBarIcon = value;
			}
		}
		/// <summary>
		/// The context-menu icon has its own field, distinct from financialReportsToolBarIcon.
		/// Replacing the toolbar icon leaves this one showing the image it already held.
		/// </summary>
		public override Image FinancialReportsContextMenuIcon
		{
			get
			{
				return this.financialReportsContextMenuIcon;
			}
			set
			{
				this.financialReportsContextMenuIcon = value;
			}
		}
		/// <summary>
		/// A single fore colour for the semi-enabled state, kept apart from any other fore colour
		/// in this class. Like the rest, it has no validation, so any Color value is stored.
		/// </summary>
		public override Color OverviewSemiEnabledForeColor
		{
			get
			{
				return this.overviewSemiEnabledForeColor;
			}
			set
			{
				this.overviewSemiEnabledForeColor = value;
			}
		}
	}
}
