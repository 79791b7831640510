/*
 * Each property here overrides a cls_Theme member and simply passes a value through: the getter
 * returns one backing field and the setter overwrites that same field, with no checks, no derived
 * values and no change notification. Code that holds a cls_Theme reference reaches these values by
 * virtual dispatch, so it gets this class's fields whenever the theme object it reads is a
 * cls_Theme_Dark. Every value stands alone, so writing one never changes another, and the only
 * order needed is that a value be assigned before anything reads it. Image properties keep the
 * caller's object reference, while Color properties keep a copy of the struct.
 */
using System.Drawing;


namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {
        #region Community
        /// <summary>
        /// The getter returns whatever reference the setter last stored, so reading twice gives
        /// back the same Image instance rather than a fresh one. A null written here is stored as
        /// is and handed back to readers, so controls that draw this image must cope with null
        /// themselves.
        /// </summary>
        public override Image Community_HoverAuthorFollowed
        {
            get
            {
                return communityHoverAuthorFollowed;
            }

            // The Image is stored by reference and not cloned, so the theme and the caller share
            // one object. Disposing it elsewhere while the theme can still hand it out would leave
            // readers drawing with a disposed image, so whoever assigns it should keep it alive
            // for as long as the theme is in use.
            set
            {
                communityHoverAuthorFollowed = value;
            }
        }

        /// <summary>
        /// The idle, hover and followed images of the follow control sit in separate fields.
        /// Assigning Community_IdleFollowAuthor leaves Community_HoverFollowAuthor and
        /// Community_HoverAuthorFollowed unchanged, so each state image has to be set on its own.
        /// </summary>
        public override Image Community_IdleFollowAuthor
        {
            get
            {
                return communityIdleFollowAuthor;
            }

            // The setter raises no event, so a control that has already copied the old image keeps
            // showing it until it reads this property again.
            set
            {
                communityIdleFollowAuthor = value;
            }
        }

        public override Image Community_HoverFollowAuthor
        {
            get
            {
                return communityHoverFollowAuthor;
            }

            set
            {
                communityHoverFollowAuthor = value;
            }
        }

        /// <summary>
        /// Community_Comments and Community_Comments_Hover are stored separately, and neither
        /// getter falls back to the other. If only the idle image is assigned, the hover getter
        /// still returns whatever its own field holds.
        /// </summary>
        public override Image Community_Comments
        {
            get
            {
                return communityComments;
            }

            set
            {
                communityComments = value;
            }
        }

        public override Image Community_Comments_Hover
        {
            get
            {
                return communityCommentsHover;
            }

            set
            {
                communityCommentsHover = value;
            }
        }

        /// <summary>
        /// This getter does nothing but read the field. It does no lazy loading and keeps no cache,
        /// so it is cheap enough to call on every repaint.
        /// </summary>
        public override Image Community_Views
        {
            get
            {
                return communityViews;
            }

            set
            {
                communityViews = value;
            }
        }

        public override Image Community_Followers
        {
            get
            {
                return communityFollowers;
            }

            set
            {
                communityFollowers = value;
            }
        }

        public override Image Community_Idea
        {
            get
            {
                return communityIdea;
            }

            set
            {
                communityIdea = value;
            }
        }

        public override Image Community_ReputationPoints
        {
            get
            {
                return communityReputationPoints;
            }

            set
            {
                communityReputationPoints = value;
            }
        }

        /// <summary>
        /// The idle and hover up-vote images are two independent references. The setter does not
        /// check that they differ, so the same Image may be assigned to both.
        /// </summary>
        public override Image Community_Comment_UpVote_Idle
        {
            get
            {
                return communityCommentUpVoteIdle;
            }

            set
            {
                communityCommentUpVoteIdle = value;
            }
        }

        public override Image Community_Comment_UpVote_Hover
        {
            get
            {
                return communityCommentUpVoteHover;
            }

            set
            {
                communityCommentUpVoteHover = value;
            }
        }

        /// <summary>
        /// Color is a value type, so the getter returns a copy. Changing the returned struct in
        /// calling code cannot alter the stored theme color; only the setter can.
        /// </summary>
        public override Color Community_AuthorFollowState_TextHovered
        {
            get
            {
                return communityAuthorFollowStateTextHovered;
            }

            // The assigned Color is copied into the field. For example, after storing
            // Color.FromArgb(255, 200, 200, 200), a later change to the caller's own variable has
            // no effect here, because the field holds its own copy.
            set
            {
                communityAuthorFollowStateTextHovered = value;
            }
        }

        /// <summary>
        /// Like every Color property in this class, no alpha or contrast check is made. A fully
        /// transparent value such as Color.FromArgb(0, 0, 0, 0) is stored and returned as is.
        /// </summary>
        public override Color Community_AnalysisTicket_BackColor
        {
            get
            {
                return communityAnalysisTicketBackColor;
            }

            set
            {
                communityAnalysisTicketBackColor = value;
            }
        }

        /// <summary>
        /// The Selected, Not_Selected and Hovered date images are three separate fields, and the
        /// Popularity images below follow the same pattern. No logic here picks among them, so the
        /// caller must choose the state and read the matching property.
        /// </summary>
        public override Image Community_Date_Selected
        {
            get
            {
                return communityDateSelected;
            }

            set
            {
                communityDateSelected = value;
            }
        }

        public override Image Community_Date_Not_Selected
        {
            get
            {
                return communityDateNotSelected;
            }

            set
            {
                communityDateNotSelected = value;
            }
        }

        public override Image Community_Date_Hovered
        {
            get
            {
                return communityDateHovered;
            }

            set
            {
                communityDateHovered = value;
            }
        }

        /// <summary>
        /// Popularity_Selected has no link to Date_Selected. Setting one sort image never sets the
        /// other.
        /// </summary>
        public override Image Community_Popularity_Selected
        {
            get
            {
                return communityPopularitySelected;
            }

            set
            {
                communityPopularitySelected = value;
            }
        }

        public override Image Community_Popularity_Not_Selected
        {
            get
            {
                return communityPopularityNotSelected;
            }

            set
            {
                communityPopularityNotSelected = value;
            }
        }

        public override Image Community_Popularity_Hovered
        {
            get
            {
                return communityPopularityHovered;
            }

            set
            {
                communityPopularityHovered = value;
            }
        }

        /// <summary>
        /// This hover color is stored apart from the sort images. Nothing here tints or recolors
        /// those images with it; the value is only stored and returned.
        /// </summary>
        public override Color Community_SortBy_Image_HoverColor
        {
            get
            {
                return communitySortByImageHoverColor;
            }

            set
            {
                communitySortByImageHoverColor = value;
            }
        }

        public override Image Community_Video_Image
        {
            get
            {
                return communityVideoImage;
            }

            set
            {
                communityVideoImage = value;
            }
        }

        /// <summary>
        /// Like the other images, this one is returned exactly as assigned, with no placeholder
        /// substituted when the field is null.
        /// </summary>
        public override Image Community_Empty_Image
        {
            get
            {
                return communityEmptyImage;
            }

            set
            {
                communityEmptyImage = value;
            }
        }

        /// <summary>
        /// The feed type colors NewIdea and UpdateIdea, and the foreground
        /// Community_FeedType_ForeColor further down, are three separate fields. Changing a back
        /// color does not update the fore color, so readable contrast depends on setting both.
        /// </summary>
        public override Color Community_FeedType_NewIdea
        {
            get
            {
                return communityFeedTypeNewIdea;
            }

            set
            {
                communityFeedTypeNewIdea = value;
            }
        }

        public override Color Community_FeedType_UpdateIdea
        {
            get
            {
                return communityFeedTypeUpdateIdea;
            }

            set
            {
                communityFeedTypeUpdateIdea = value;
            }
        }

        /// <summary>
        /// The Public and Private access colors are independent values with a shared foreground
        /// stored in Community_AccessType_ForeColor. Each getter returns only its own field,
        /// whatever the others hold.
        /// </summary>
        public override Color Community_AccessType_Public
        {
            get
            {
                return communityAccessTypePublic;
            }

            set
            {
                communityAccessTypePublic = value;
            }
        }

        public override Color Community_AccessType_Private
        {
            get
            {
                return communityAccessTypePrivate;
            }

            set
            {
                communityAccessTypePrivate = value;
            }
        }

        /// <summary>
        /// The analyst type back and fore colors are a pair that is stored separately. Assigning
        /// one leaves the other at its previous value.
        /// </summary>
        public override Color Community_AnalystType_BackColor
        {
            get
            {
                return communityAnalystTypeBackColor;
            }

            set
            {
                communityAnalystTypeBackColor = value;
            }
        }

        public override Color Community_AnalystType_ForeColor
        {
            get
            {
                return communityAnalystTypeForeColor;
            }

            set
            {
                communityAnalystTypeForeColor = value;
            }
        }

        /// <summary>
        /// Each notification type has its own color field, and they share
        /// Community_NotificationType_ForeColor for text. None of these getters falls back to
        /// Community_NotificationColor when its own value is unset.
        /// </summary>
        public override Color Community_NotificationType_UserFollow
        {
            get
            {
                return communityNotificationTypeUserFollow;
            }

            set
            {
                communityNotificationTypeUserFollow = value;
            }
        }

        public override Color Community_NotificationType_IdeaLike
        {
            get
            {
                return communityNotificationTypeIdeaLike;
            }

            set
            {
                communityNotificationTypeIdeaLike = value;
            }
        }

        public override Color Community_NotificationType_IdeaComment
        {
            get
            {
                return communityNotificationTypeIdeaComment;
            }

            set
            {
                communityNotificationTypeIdeaComment = value;
            }
        }

        public override Color Community_NotificationType_IdeaFollow
        {
            get
            {
                return communityNotificationTypeIdeaFollow;
            }

            set
            {
                communityNotificationTypeIdeaFollow = value;
            }
        }

        /// <summary>
        /// This single color sits apart from the per-type notification colors above, and writing it
        /// changes none of them.
        /// </summary>
        public override Color Community_NotificationColor
        {
            get
            {
                return communityNotificationColor;
            }

            set
            {
                communityNotificationColor = value;
            }
        }

        /// <summary>
        /// The idle and hover label fore colors are swapped by callers, not here. This getter
        /// always returns the idle field, whatever the pointer state.
        /// </summary>
        public override Color Community_ClickableLabel_ForeColor
        {
            get
            {
                return communityClickableLabelForeColor;
            }

            set
            {
                communityClickableLabelForeColor = value;
            }
        }

        /// <summary>
        /// This accessor has no blank line between get and set, but it works exactly like the
        /// others: it returns the field and the setter overwrites it.
        /// </summary>
        public override Color Community_ClickableLabel_HoverForeColor
        {
            get
            {
                return communityClickableLabelHoverForeColor;
            }
            set
            {
                communityClickableLabelHoverForeColor = value;
            }
        }

        public override Color Community_NotificationType_ForeColor
        {
            get
            {
                return communityNotificationTypeForeColor;
            }

            set
            {
                communityNotificationTypeForeColor = value;
            }
        }

        public override Color Community_FeedType_ForeColor
        {
            get
            {
                return communityFeedTypeForeColor;
            }

            set
            {
                communityFeedTypeForeColor = value;
            }
        }

        public override Color Community_AccessType_ForeColor
        {
            get
            {
                return communityAccessTypeForeColor;
            }

            set
            {
                communityAccessTypeForeColor = value;
            }
        }

        /// <summary>
        /// The download button has four colors, idle and hover for both fore and back, and each has
        /// its own field. A hover look needs both hover values assigned, because neither is derived
        /// from the idle ones.
        /// </summary>
        public override Color Community_DownloadChartFile_IdleForeColor
        {
            get
            {
                return communityDownloadChartFileIdleForeColor;
            }

            set
            {
                communityDownloadChartFileIdleForeColor = value;
            }
        }

        public override Color Community_DownloadChartFile_HoverForeColor
        {
            get
            {
                return communityDownloadChartFileHoverForeColor;
            }

            set
            {
                communityDownloadChartFileHoverForeColor = value;
            }
        }

        public override Color Community_DownloadChartFile_IdleBackColor
        {
            get
            {
                return communityDownloadChartFileIdleBackColor;
            }

            set
            {
                communityDownloadChartFileIdleBackColor = value;
            }
        }

        public override Color Community_DownloadChartFile_HoverBackColor
        {
            get
            {
                return communityDownloadChartFileHoverBackColor;
            }

            set
            {
                communityDownloadChartFileHoverBackColor = value;
            }
        }

        /// <summary>
        /// The context menu images are each stored apart, so one menu can show a mix of images
        /// assigned at different times if only some are replaced.
        /// </summary>
        public override Image Community_ContextMenu_Author
        {
            get
            {
                return communityContextMenuAuthor;
            }

            set
            {
                communityContextMenuAuthor = value;
            }
        }

        public override Image Community_ContextMenu_Idea
        {
            get
            {
                return communityContextMenuIdea;
            }

            set
            {
                communityContextMenuIdea = value;
            }
        }

        public override Image Community_ContextMenu_Company
        {
            get
            {
                return communityContextMenuCompany;
            }

            set
            {
                communityContextMenuCompany = value;
            }
        }

        public override Image Community_ContextMenu_Edit
        {
            get
            {
                return communityContextMenuEdit;
            }

            set
            {
                communityContextMenuEdit = value;
            }
        }

        /// <summary>
        /// Reading any of these context menu images returns the stored reference without any copy.
        /// A menu that disposes the images it receives would also destroy the theme's copy for
        /// every later reader.
        /// </summary>
        public override Image Community_ContextMenu_Delete
        {
            get
            {
                return communityContextMenuDelete;
            }

            set
            {
                communityContextMenuDelete = value;
            }
        }

        /// <summary>
        /// The three page number colors, selected, hovered and idle, are kept in separate fields.
        /// Nothing here makes sure they differ, so equal values would make the states look the
        /// same.
        /// </summary>
        public override Color PaginationBar_SelectedPageNumberColor
        {
            get
            {
                return paginationBarSelectedPageNumberColor;
            }

            set
            {
                paginationBarSelectedPageNumberColor = value;
            }
        }
        public override Color PaginationBar_HoveredPageNumberColor
        {
            get
            {
                return paginationBarHoveredPageNumberColor;
            }

            set
            {
                paginationBarHoveredPageNumberColor = value;
            }
        }

        public override Color PaginationBar_IdlePageNumberColor
        {
            get
            {
                return paginationBarIdlePageNumberColor;
            }
            set
            {
                paginationBarIdlePageNumberColor = value;
            }
        }

        /// <summary>
        /// The contact icons, WhatsApp, phone and email, are plain stored images with no sizing or
        /// scaling applied on read or write.
        /// </summary>
        public override Image WhatsApp_Icon
        {
            get
            {
                return whatsAppIcon;
            }

            set
            {
                whatsAppIcon = value;
            }
        }

        public override Image Phone_Icon
        {
            get
            {
                return phoneIcon;
            }

            set
            {
                phoneIcon = value;
            }
        }

        public override Image Email_Icon
        {
            get
            {
                return emailIcon;
            }

            set
            {
                emailIcon = value;
            }
        }
        #endregion


        #region ChartingService
        /// <summary>
        /// The parentheses around the returned field only group an expression and do not change the
        /// value. The getter returns the stored color unchanged.
        /// </summary>
        public override Color NewsAnnotationOnChartColor
        {
            get
            {
                return (newsAnnotationOnChartColor);
            }

            set
            {
                newsAnnotationOnChartColor = value;
            }
        }

        /// <summary>
        /// Split and news annotation colors are independent, so changing one annotation kind's
        /// color leaves the other kind as it was.
        /// </summary>
        public override Color SplitAnnotationOnChartColor
        {
            get
            {
                return (splitAnnotationOnChartColor);
            }

            set
            {
                splitAnnotationOnChartColor = value;
            }

        }

        /// <summary>
        /// This hovered fore color is one value shared by both annotation kinds. It is not derived
        /// from either annotation's base color.
        /// </summary>
        public override Color AnnotationOnChartHoveredForeColor
        {
            get
            {
                return (annotationOnChartHoveredForeColor);
            }

            set
            {
                annotationOnChartHoveredForeColor = value;
            }
        }

        /// <summary>
        /// The image is stored and returned as assigned. Nothing here flips or redraws it when the
        /// scale is inverted.
        /// </summary>
        public override Image InvertScaleIcon
        {
            get
            {
                return invertScaleIcon;
            }

            set
            {
                invertScaleIcon = value;
            }
        }

        /// <summary>
        /// The watermark image and ChartWaterMarkBackColor are set separately. Nothing here
        /// combines them or applies the color to the image.
        /// </summary>
        public override Image ChartWaterMarkIcon
        {
            get
            {
                return chartWaterMarkIcon;
            }

            set
            {
                chartWaterMarkIcon = value;
            }
        }

        public override Color ChartWaterMarkBackColor
        {
            get
            {
                return chartWaterMarkBackColor;
            }

            set
            {
                chartWaterMarkBackColor = value;
            }
        }

        /// <summary>
        /// The shortcut button's back, fore and border colors are three independent fields, so a
        /// full restyle means assigning each of them.
        /// </summary>
        public override Color ShortcutButton_BackColor
        {
            get
            {
                return shortcutButtonBackColor;
            }

            set
            {
                shortcutButtonBackColor = value;
            }
        }

        public override Color ShortcutButton_ForeColor
        {
            get
            {
                return shortcutButtonForeColor;
            }

            set
            {
                shortcutButtonForeColor = value;
            }
        }

        public override Color ShortcutButton_BorderColor
        {
            get
            {
                return shortcutButtonBorderColor;
            }

            set
            {
                shortcutButtonBorderColor = value;
            }
        }

        /// <summary>
        /// The separator color is stored apart from the button colors, and setting the button fore
        /// color does not change it.
        /// </summary>
        public override Color ShortcutButtonSeparator_ForeColor
        {
            get
            {
                return shortcutButtonSeparatorForeColor;
            }

            set
            {
                shortcutButtonSeparatorForeColor = value;
            }
        }

        /// <summary>
        /// The viewer's idle fore, hover fore and hover back colors each have their own field.
        /// There is no idle back color here, so the idle background comes from outside these
        /// properties.
        /// </summary>
        public override Color ShortcutViewer_IdleForeColor
        {
            get
            {
                return shortcutViewerIdleForeColor;
            }

            set
            {
                shortcutViewerIdleForeColor = value;
            }
        }

        public override Color ShortcutViewer_HoverForeColor
        {
            get
            {
                return shortcutViewerHoverForeColor;
            }

            set
            {
                shortcutViewerHoverForeColor = value;
            }
        }

        public override Color ShortcutViewer_HoverBackColor
        {
            get
            {
                return shortcutViewerHoverBackColor;
            }

            set
            {
                shortcutViewerHoverBackColor = value;
            }
        }

        /// <summary>
        /// The category viewer keeps its own hover back color instead of reusing
        /// ShortcutViewer_HoverBackColor. The two can differ, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public override Color ShortcutCategoryViewer_HoverBackColor
        {
            get
            {
                return shortcutCategoryViewerHoverBackColor;
            }

            set
            {
                shortcutCategoryViewerHoverBackColor = value;
            }
        }

        /// <summary>
        /// The description's idle and hover fore colors are a separate pair from the viewer's own
        /// fore colors above.
        /// </summary>
        public override Color ShortcutCategoryViewerDescription_IdleForeColor
        {
            get
            {
                return shortcutCategoryViewerDescriptionIdleForeColor;
            }

            set
            {
                shortcutCategoryViewerDescriptionIdleForeColor = value;
            }
        }

        public override Color ShortcutCategoryViewerDescription_HoverForeColor
        {
            get
            {
                return shortcutCategoryViewerDescriptionHoverForeColor;
            }

            set
            {
                shortcutCategoryViewerDescriptionHoverForeColor = value;
            }
        }

        /// <summary>
        /// The property name keeps the spelling Seperator, and callers must use it exactly as
        /// written. The getter returns its own field like every other property.
        /// </summary>
        public override Color ShortcutCategoryViewerContainer_SeperatorColor
        {
            get
            {
                return shortcutCategoryViewerContainerSeperatorColor;
            }

            set
            {
                shortcutCategoryViewerContainerSeperatorColor = value;
            }
        }

        /// <summary>
        /// The single candle left and right icons are separate from the multi candle icons below.
        /// Assigning one direction or count leaves the other three as they were.
        /// </summary>
        public override Image ShortcutViewer_MoveACandleLeftIcon
        {
            get
            {
                return shortcutViewerMoveACandleLeftIcon;
            }

            set
            {
                shortcutViewerMoveACandleLeftIcon = value;
            }
        }

        /// <summary>
        /// This accessor has no blank line before set, but it stores and returns its field exactly
        /// like its neighbours.
        /// </summary>
        public override Image ShortcutViewer_MoveACandleRightIcon
        {
            get
            {
                return shortcutViewerMoveACandleRightIcon;
            }
            set
            {
                shortcutViewerMoveACandleRightIcon = value;
            }
        }

        public override Image ShortcutViewer_MoveCandlesLeftIcon
        {
            get
            {
                return shortcutViewerMoveCandlesLeftIcon;
            }

            set
            {
                shortcutViewerMoveCandlesLeftIcon = value;
            }
        }

        public override Image ShortcutViewer_MoveCandlesRightIcon
        {
            get
            {
                return shortcutViewerMoveCandlesRightIcon;
            }

            set
            {
                shortcutViewerMoveCandlesRightIcon = value;
            }
        }

        /// <summary>
        /// The open and save chart template icons are stored independently, and so are the save and
        /// save as page icons that follow. The same Image may be assigned to more than one of them.
        /// </summary>
        public override Image ShortcutViewer_OpenChartTemplateIcon
        {
            get
            {
                return shortcutViewerOpenChartTemplateIcon;
            }

            set
            {
                shortcutViewerOpenChartTemplateIcon = value;
            }
        }

        public override Image ShortcutViewer_SaveChartTemplateIcon
        {
            get
            {
                return shortcutViewerSaveChartTemplateIcon;
            }

            set
            {
                shortcutViewerSaveChartTemplateIcon = value;
            }
        }

        public override Image ShortcutViewer_SaveChartCenterPageIcon
        {
            get
            {
                return shortcutViewerSaveChartCenterPageIcon;
            }

            set
            {
                shortcutViewerSaveChartCenterPageIcon = value;
            }
        }

        public override Image ShortcutViewer_SaveAsChartCenterPageIcon
        {
            get
            {
                return shortcutViewerSaveAsChartCenterPageIcon;
            }

            set
            {
                shortcutViewerSaveAsChartCenterPageIcon = value;
            }
        }

        public override Image ShortcutViewer_PasteIcon
        {
            get
            {
                return shortcutViewerPasteIcon;
            }

            set
            {
                shortcutViewerPasteIcon = value;
            }
        }

        /// <summary>
        /// Each shortcut icon is returned as the exact reference assigned. Readers that change the
        /// image, for example by drawing on it, change it for every other reader too.
        /// </summary>
        public override Image ShortcutViewer_CrossLineIcon
        {
            get
            {
                return shortcutViewerCrossLineIcon;
            }

            set
            {
                shortcutViewerCrossLineIcon = value;
            }
        }

        /// <summary>
        /// The indicators and technical drawings category icons are two fields that this class
        /// never fills in on its own. Whatever the setters last received is what the getters
        /// return.
        /// </summary>
        public override Image ShortcutViewer_IndicatorsCategoryIcon
        {
            get
            {
                return shortcutViewerIndicatorsCategoryIcon;
            }

            set
            {
                shortcutViewerIndicatorsCategoryIcon = value;
            }
        }

        public override Image ShortcutViewer_TechnicalDrawingsCategoryIcon
        {
            get
            {
                return shortcutViewerTechnicalDrawingsCategoryIcon;
            }

            set
            {
                shortcutViewerTechnicalDrawingsCategoryIcon = value;
            }
        }

        /// <summary>
        /// The enabled and disabled plus and minus images are four separate fields. No disabled
        /// image is made from an enabled one, so all four need assigning for both states to draw.
        /// </summary>
        public override Image CustomNumericPlusMinus_PlusImage
        {
            get
            {
                return customNumericPlusMinusPlusImage;
            }
            set
            {
                customNumericPlusMinusPlusImage = value;
            }
        }

        public override Image CustomNumericPlusMinus_MinusImage
        {
            get
            {
                return customNumericPlusMinusMinusImage;
            }
            set
            {
                customNumericPlusMinusMinusImage = value;
            }
        }

        /// <summary>
        /// When this field is unset, the getter gives back whatever the field holds rather than the
        /// enabled plus image. There is no fallback between enabled and disabled images.
        /// </summary>
        public override Image CustomNumericPlusMinus_DisabledPlusImage
        {
            get
            {
                return customNumericPlusMinusDisabledPlusImage;
            }
            set
            {
                customNumericPlusMinusDisabledPlusImage = value;
            }
        }

        public override Image CustomNumericPlusMinus_DisabledMinusImage
        {
            get
            {
                return customNumericPlusMinusDisabledMinusImage;
            }
            set
            {
                customNumericPlusMinusDisabledMinusImage = value;
            }
        }

        /// <summary>
        /// The selector's left and right arrow images, enabled and disabled, follow the same
        /// four-field pattern as the plus and minus images, with each value stored separately.
        /// </summary>
        public override Image RightLeftSelector_LeftArrowImage
        {
            get
            {
                return rightLeftSelectorLeftArrowImage;
            }
            set
            {
                rightLeftSelectorLeftArrowImage = value;
            }
        }

        public override Image RightLeftSelector_RightArrowImage
        {
            get
            {
                return rightLeftSelectorRightArrowImage;
            }
            set
            {
                rightLeftSelectorRightArrowImage = value;
            }
        }

        /// <summary>
        /// A disabled arrow is only a stored image. Nothing here greys or changes the enabled arrow
        /// to produce it.
        /// </summary>
        public override Image RightLeftSelector_DisabledLeftArrowImage
        {
            get
            {
                return rightLeftSelectorDisabledLeftArrowImage;
            }
            set
            {
                rightLeftSelectorDisabledLeftArrowImage = value;
            }
        }

        public override Image RightLeftSelector_DisabledRightArrowImage
        {
            get
            {
                return rightLeftSelectorDisabledRightArrowImage;
            }
            set
            {
                rightLeftSelectorDisabledRightArrowImage = value;
            }
        }
        #endregion



        #region AutoTrader
        /// <summary>
        /// Trading label fore color is a single stored value. The getter returns it unchanged
        /// however the label is used.
        /// </summary>
        public override Color TradingLabelForeColor
        {
            get
            {
                return tradingLabelForeColor;
            }
            set
            {
                tradingLabelForeColor = value;
            }

        }

        /// <summary>
        /// This back color is stored on its own and is not tied to BuyAndSellScreenBackColor, so
        /// the two can be given different values.
        /// </summary>
        public override Color OrderDetailsControls_BackColor
        {
            get
            {
                return orderDetailsControlsBackColor;
            }
            set
            {
                orderDetailsControlsBackColor = value;
            }
        }

        /// <summary>
        /// The idle and hover downward arrows of the price selector are two independent references,
        /// and only the caller decides which state to show.
        /// </summary>
        public override Image PriceSelectorControl_Downward_Arrow
        {
            get
            {
                return priceSelectorControlDownwardArrow;
            }
            set
            {
                priceSelectorControlDownwardArrow = value;
            }
        }

        public override Image PriceSelectorControl_Hover_Downward_Arrow
        {
            get
            {
                return priceSelectorControlHoverDownwardArrow;
            }
            set
            {
                priceSelectorControlHoverDownwardArrow = value;
            }
        }



        /// <summary>
        /// The screen back color is a plain stored value. Setting it does not repaint any control,
        /// because the setter only writes the field.
        /// </summary>
        public override Color BuyAndSellScreenBackColor
        {
            get
            {
                return buyAndSellScreenBackColor;
            }
            set
            {
                buyAndSellScreenBackColor = value;
            }
        }

        /// <summary>
        /// ArrowRight and ArrowLeft are separate from the HoverRightArrow, IdleRightArrow,
        /// HoverLeftArrow and IdleLeftArrow images below. Assigning any one of these six arrow
        /// images leaves the other five unchanged.
        /// </summary>
        public override Image ArrowRight
        {
            get
            {
                return arrowRight;
            }
            set
            {
                arrowRight = value;
            }
        }

        public override Image ArrowLeft
        {
            get
            {
                return arrowLeft;
            }
            set
            {
                arrowLeft = value;
            }
        }

        /// <summary>
        /// The getter and setter of ArrowDown work on the field arrowDown2, so anything reading or
        /// writing that field directly sees the same value as this property.
        /// </summary>
        public override Image ArrowDown
        {
            get
            {
                return arrowDown2;
            }
            set
            {
                arrowDown2 = value;
            }
        }

        /// <summary>
        /// The hover and idle right arrows are stored apart. No getter here returns one in place of
        /// the other, whatever the pointer state.
        /// </summary>
        public override Image HoverRightArrow
        {
            get
            {
                return hoverRightArrow;
            }
            set
            {
                hoverRightArrow = value;
            }
        }

        public override Image IdleRightArrow
        {
            get
            {
                return idleRightArrow;
            }
            set
            {
                idleRightArrow = value;
            }
        }

        /// <summary>
        /// The left arrow pair matches the right arrow pair in layout but uses its own fields, so
        /// mirrored images have to be assigned explicitly.
        /// </summary>
        public override Image HoverLeftArrow
        {
            get
            {
                return hoverLeftArrow;
            }
            set
            {
                hoverLeftArrow = value;
            }
        }

        public override Image IdleLeftArrow
        {
            get
            {
                return idleLeftArrow;
            }
            set
            {
                idleLeftArrow = value;
            }
        }
        #endregion

        #region Fundamentals

        /// <summary>
        /// The toolbar and context menu financial report icons are separate references. The same
        /// Image may be assigned to both, and then both getters return that one object.
        /// </summary>
        public override Image FinancialReportsToolBarIcon
        {
            get
            {
                return financialReportsToolBarIcon;
            }
            set
            {
                financialReportsToolBarIcon = value;
            }
        }

        public override Image FinancialReportsContextMenuIcon
        {
            get
            {
                return financialReportsContextMenuIcon;
            }
            set
            {
                financialReportsContextMenuIcon = value;
            }
        }
        #endregion

        #region Overview
        /// <summary>
        /// The semi-enabled and semi-active fore colors are two distinct fields with no relation
        /// enforced between them.
        /// </summary>
        public override Color OverviewSemiEnabledForeColor
        {
            get
            {
                return overviewSemiEnabledForeColor;
            }
            set
            {
                overviewSemiEnabledForeColor = value;
            }
        }

        public override Color OverviewSemiActiveForeColor
        {
            get
            {
                return overviewSemiActiveForeColor;
            }
            set
            {
                overviewSemiActiveForeColor = value;
            }
        }

        /// <summary>
        /// The four series colors are numbered but kept in independent fields. Nothing here cycles
        /// or derives a fourth color from the first three, so each series color must be assigned on
        /// its own.
        /// </summary>
        public override Color FinancialReportFirstSeriesColor
        {
            get
            {
                return financialReportFirstSeriesColor;
            }
            set
            {
                financialReportFirstSeriesColor = value;
            }
        }

        public override Color FinancialReportSecondSeriesColor
        {
            get
            {
                return financialReportSecondSeriesColor;
            }
            set
            {
                financialReportSecondSeriesColor = value;
            }
        }

        public override Color FinancialReportThirdSeriesColor
        {
            get
            {
                return financialReportThirdSeriesColor;
            }
            set
            {
                financialReportThirdSeriesColor = value;
            }
        }

        public override Color FinancialReportFourthSeriesColor
        {
            get
            {
                return financialReportFourthSeriesColor;
            }
            set
            {
                financialReportFourthSeriesColor = value;
            }
        }

        /// <summary>
        /// Dividend and split colors for corporate actions are stored apart from
        /// SplitAnnotationOnChartColor, so the chart annotation and the corporate action split can
        /// have different colors.
        /// </summary>
        public override Color CorporateActions_DividendColor
        {
            get
            {
                return corporateActionsDividendColor;
            }
            set
            {
                corporateActionsDividendColor = value;
            }
        }

        public override Color CorporateActions_SplitColor
        {
            get
            {
                return corporateActionsSplitColor;
            }
            set
            {
                corporateActionsSplitColor = value;
            }
        }

        #endregion

        #region TechnicalAnalysis

        /// <summary>
        /// The close image is a single stored reference that is returned as assigned, with no hover
        /// or disabled variant here.
        /// </summary>
        public override Image ChartIndicators_Close_Image
        {
            get
            {
                return chartIndicatorsCloseImage;
            }
            set
            {
                chartIndicatorsCloseImage = value;
            }
        }

        /// <summary>
        /// The selected, hover and idle category back colors are three fields. The caller must
        /// choose which to use based on the category's state, since no getter here looks at any
        /// state.
        /// </summary>
        public override Color ChartIndicators_Category_Selected_BackColor
        {
            get
            {
                return chartIndicatorsCategorySelectedBackColor;
            }
            set
            {
                chartIndicatorsCategorySelectedBackColor = value;
            }
        }

        public override Color ChartIndicators_Category_Hover_BackColor
        {
            get
            {
                return chartIndicatorsCategoryHoverBackColor;
            }
            set
            {
                chartIndicatorsCategoryHoverBackColor = value;
            }
        }

        public override Color ChartIndicators_Category_Idle_BackColor
        {
            get
            {
                return chartIndicatorsCategoryIdleBackColor;
            }
            set
            {
                chartIndicatorsCategoryIdleBackColor = value;
            }
        }

        /// <summary>
        /// One fore color serves all category states, so it has to stay readable against each of
        /// the three back colors above.
        /// </summary>
        public override Color ChartIndicators_Category_ForeColor
        {
            get
            {
                return chartIndicatorsCategoryForeColor;
            }
            set
            {
                chartIndicatorsCategoryForeColor = value;
            }
        }

        /// <summary>
        /// The favourite category image is stored and returned unchanged, and it does not depend on
        /// any of the category colors.
        /// </summary>
        public override Image ChartIndicators_Favourite_Category
        {
            get
            {
                return chartIndicatorsFavouriteCategory;
            }
            set
            {
                chartIndicatorsFavouriteCategory = value;
            }
        }


        #endregion
    }
}
