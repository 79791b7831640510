/*
 * Draws one community analysis notification as a custom-painted card. Every notification shows the
 * author avatar, name, analyst badge, type pill and relative time. Other than user-follow
 * notifications, it also shows the idea title, symbol, interval, thumbnail and description. The
 * data is filled in on the first Paint, which also starts background image downloads whose
 * callbacks return to the UI thread and repaint. Layout is recomputed in PrepareItems only while
 * _isRefreshReq is set, and mouse handlers hit-test the drawn elements' Rects to drive hover,
 * cursor, tooltips and clicks. Through IAnimatedControl, an animation can flash CurrentBackColor
 * for unread notifications.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.ServerLogger;
using Common.TimeUtilites;
using sr = TickerChartLive.Resources.StaticResources;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Community.Analysis;
using AnalysisUserType = TickerChartLive.Services.Community.Analysis.UserType;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Most visible parts are lightweight drawn objects rather than child controls; they are
    /// positioned in PrepareItems and painted in the Paint handler. Only the three-dots button and
    /// the description label are real child controls.
    /// </summary>
    public class PreviewAnalysisNotificationControl : UserControl, IAnimatedControl
    {
        /// <summary>
        /// When the Control is loaded Fill all these info
        /// 1- Author Name
        /// 2- Analyst Type
        /// 3- Notification Type
        /// 4- Created At
        /// 5- Title
        /// 6- Company Name / Abbreviation
        /// 7- Blog Time Representation
        /// 8- Thumbnail Image
        /// </summary>

        #region Events

        public delegate void ContextMenuIsOpenRequested(object sender, Point location);
        /// <summary>
        /// Raised with a point in this control's client coordinates, just under the three-dots
        /// button, so the subscriber can place its menu there.
        /// </summary>
        public event ContextMenuIsOpenRequested ContextMenuOpenRequested;
        /// <summary>
        /// Raised only for clicks that miss the title, thumbnail and symbol hit areas; see
        /// _MouseClick for the priority order.
        /// </summary>
        public event EventHandler NotificationClicked;

        /// <summary>
        /// Receives the downloaded image, or null when loading failed; it is invoked on the UI
        /// thread through Control.BeginInvoke.
        /// </summary>
        private delegate void DelegateDownloadImageFinishedLoading(Image image);
        /// <summary>
        /// Run asynchronously via delegate BeginInvoke so the HTTP image fetch happens off the UI
        /// thread.
        /// </summary>
        private delegate void DelegateDownLoadImage(DelegateDownloadImageFinishedLoading callBack, string id);

        #endregion

        #region Properties

        /// <summary>
        /// Write-only width setter that also flags a relayout, because PrepareItems places every
        /// element from Width and would otherwise keep stale positions.
        /// </summary>
        public int CurrentWidth
        {
            set
            {
                this.Width = value;
                _isRefreshReq = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Set once in the constructor; the paint, mouse and read-state logic all read from this
        /// instance, and MarkAsRead mutates it.
        /// </summary>
        public AnalysisNotificationInfo AnalysisNotificationInfo { get; private set; }
        /// <summary>
        /// The color used to fill the card background. It is also the value the flashing animation
        /// reads and writes, and the fill color passed to ScaleImage for thumbnails and avatars.
        /// </summary>
        public Color CurrentBackColor { get; set; }

        #endregion

        #region UI Properties

        private DrawnImageControl _imgAuthorAvatar;
        private DrawnLabelControl _lblAuthorName;
        private DrawnLabelControl _lblAnalystType;
        private VerticalThreeDotsControl _verticalThreeDotsControl;
        private DrawnLabelControl _lblNotificationType;
        private DrawnLabelControl _lblCreatedAt;
        private DrawnLabelControl _lblAnalysisTitle;
        private DrawnLabelControl _lblCompanyAbbreviation;
        private DrawnLabelControl _lblAnalysisInterval;
        private DrawnImageControl _imgAnalysisThumbnailBlog;
        private DrawnImageControl _imgAnalysisThumbnailEmpty;
        private DrawnImageControl _imgAnalysisThumbnailVideo;
        internal LabelWithLineHeightControl _lblDescription;

        private Color _themeGroupBoxBorderColor;
        private Color _themeLikeBackColor;
        private Color _themeFollowBackColor;
        private Color _themeCommentBackColor;
        private Color _themeIdeaFollowBackColor;
        /// <summary>
        /// True when positions must be recomputed on the next paint. It is set by the constructor,
        /// by CurrentWidth and by the first data fill, and cleared after PrepareItems runs.
        /// </summary>
        private bool _isRefreshReq;
        /// <summary>
        /// Guards the one-time FillAnalysisNotificationInfo call, so labels are filled and
        /// downloads started only on the first paint.
        /// </summary>
        private bool _isDataFilled;
        /// <summary>
        /// Passed through to AnalysisToolTip when the thumbnail is clicked.
        /// </summary>
        private bool _isChartCenter;

        /// <summary>
        /// Kept so it can be disposed with the control; it stays null for notifications that were
        /// already read.
        /// </summary>
        private FlashingColorAnimationObject _flashingColorAnimationObject;

        #endregion

        /// <summary>
        /// Theme colors are captured once here, so a theme switch after construction does not
        /// recolor the type pill of an existing card.
        /// </summary>
        public PreviewAnalysisNotificationControl(AnalysisNotificationInfo analysisNotificationInfo, bool isChartCenter)
        {
            _isRefreshReq = true;

            _themeLikeBackColor = ObtaRia.Main.CurrentTheme.Community_NotificationType_IdeaLike;
            _themeCommentBackColor = ObtaRia.Main.CurrentTheme.Community_NotificationType_IdeaComment;
            _themeFollowBackColor = ObtaRia.Main.CurrentTheme.Community_NotificationType_UserFollow;
            _themeIdeaFollowBackColor = ObtaRia.Main.CurrentTheme.Community_NotificationType_IdeaFollow;

            // Double buffering with user paint avoids flicker, because the whole card is redrawn
            // on every Invalidate from hover changes and animation frames.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            AnalysisNotificationInfo = analysisNotificationInfo;
            _isChartCenter = isChartCenter;

            // InitializeComponent must run before InitDesign, since it sets ClientSize to 338x350
            // and InitDesign reads Width to place the three-dots button.
            InitializeComponent();
            InitDesign();

            // Follow notifications have only the header rows, so they get a 75-pixel card; all
            // other types need 350 to fit the title, thumbnail and description.
            Height = AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow ? 75 : 350;

            Paint += ctrl_PreviewAnalysisNotification_Paint;
            MouseMove += _MouseMove;
            MouseLeave += _MouseLeave;
            MouseClick += _MouseClick;

            // Disposes the flashing animation when the control goes away, so the animation service
            // stops driving a disposed control.
            Disposed += OnDisposed;
        }

        /// <summary>
        /// Builds the drawn elements with theme fonts and colors but leaves their positions to
        /// PrepareItems; the Rects given here only set the target sizes used for image scaling.
        /// </summary>
        private void InitDesign()
        {
            _themeGroupBoxBorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            CurrentBackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            _imgAuthorAvatar = new DrawnImageControl
            {
                BorderType = DrawnImageBorderType.ControlBorder,
                BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor,
                Rect = new Rectangle(0, 0, 28, 28),
                SizeMode = DrawnImageSizeMode.Adjust,
                Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar
            };

            _lblAuthorName = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor
            };

            _lblAnalystType = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont,
                Padding = new Padding(5, 2, 5, 2),
                IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_AnalystType_BackColor,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor,
                RoundedRect = true,
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
                MinimumDrawingSize = 15
            };

            // This initial location is only provisional; PrepareItems moves the button on every
            // relayout, mirroring it for Arabic.
            _verticalThreeDotsControl = new VerticalThreeDotsControl
            {
                Location = new Point(Width - 22, 8),
                VerticalThreeDotsToolTipText = TcTextTranslation.ArabizingFormText(sr.Notification_Actions, 18)
            };
            // Clicking the dots raises ContextMenuOpenRequested rather than NotificationClicked.
            _verticalThreeDotsControl.VerticalThreeDotsClicked += VerticalThreeDotsClicked;
            _verticalThreeDotsControl.BackColor = Color.Transparent;

            _lblNotificationType = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_NotificationType_ForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_NotificationType_ForeColor,
                Padding = new Padding(3, 1, 3, 0),
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };

            _lblCreatedAt = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.XSmallNumberFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor
            };

            _lblAnalysisTitle = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor
            };

            _lblCompanyAbbreviation = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus,
                IdleForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor
            };

            _lblAnalysisInterval = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor
            };

            // The 250x140 Rect is the size ScaleImage fits the downloaded thumbnail to, and it
            // matches the thumbnail area reserved in PrepareItems.
            _imgAnalysisThumbnailBlog = new DrawnImageControl
            {
                BorderType = DrawnImageBorderType.None,
                BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor,
                Image = null,
                Rect = new Rectangle(0, 0, 250, 140),
                SizeMode = DrawnImageSizeMode.Actual
            };

            // The placeholder shown until a thumbnail arrives; FillAnalysisNotificationInfo or the
            // thumbnail callback clears its Image to hide it.
            _imgAnalysisThumbnailEmpty = new DrawnImageControl
            {
                BorderType = DrawnImageBorderType.ControlBorder,
                Image = ObtaRia.Main.CurrentTheme.Community_Empty_Image,
                SizeMode = DrawnImageSizeMode.Actual
            };

            // The video marker; FillAnalysisNotificationInfo clears its Image when the analysis
            // has no VideoURL, which leaves it undrawn.
            _imgAnalysisThumbnailVideo = new DrawnImageControl
            {
                BorderType = DrawnImageBorderType.ControlBorder,
                Image = ObtaRia.Main.CurrentTheme.Community_Video_Image,
                SizeMode = DrawnImageSizeMode.Actual
            };

            // Starts hidden and is shown by the first PrepareItems, after it has a size and
            // location, so it never appears at a default position.
            _lblDescription = new LabelWithLineHeightControl
            {
                LineHeight = 21,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                TextColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                SeeMoreText = TcTextTranslation.ArabizingFormText(sr.Community_Analysis_SeeMore, 11),
                Visible = false,
            };

            // Clicking "see more" opens the idea page, the same as clicking the title.
            _lblDescription.SeeMoreClicked += LblDescriptionOnSeeMoreClicked;
            _lblDescription.BackColor = Color.Transparent;

            // Only these two are real child controls; everything else is painted in the Paint
            // handler.
            Controls.Add(_verticalThreeDotsControl);
            Controls.Add(_lblDescription);
        }

        /// <summary>
        /// When nobody subscribes, the click does nothing.
        /// </summary>
        private void VerticalThreeDotsClicked(object sender, EventArgs e)
        {
            if (ContextMenuOpenRequested != null)
            {
                var location = new Point(_verticalThreeDotsControl.Left, _verticalThreeDotsControl.Bottom + 2);
                ContextMenuOpenRequested(this, location);
            }
        }

        /// <summary>
        /// Copies notification data into the drawn labels and starts the image downloads; it is
        /// called once from the first Paint.
        /// </summary>
        private void FillAnalysisNotificationInfo()
        {
            // The default theme avatar set in InitDesign stays until the download callback
            // replaces it, or permanently when there is no URL.
            if (!string.IsNullOrEmpty(AnalysisNotificationInfo.AvatarURL))
            {
                DownloadImageRequest(DownloadAuthorAvatarImage_CallBack, AnalysisNotificationInfo.AvatarURL);
            }

            _lblAuthorName.Text = AnalysisNotificationInfo.AuthorName;
            _lblAnalystType.Text = AnalysisService.TranslateAnalysisUserType(AnalysisNotificationInfo.UserType);
            _lblNotificationType.Text = AnalysisService.TranslateAnalysisNotificationType(AnalysisNotificationInfo.AnalysisNotificationType);

            // Picks the pill color by notification type; any other type keeps the label's default
            // background.
            if (AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow)
                _lblNotificationType.IdleBackColor1 = _themeFollowBackColor;
            else if (AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.IdeaLike)
                _lblNotificationType.IdleBackColor1 = _themeLikeBackColor;
            else if (AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.IdeaComment)
                _lblNotificationType.IdleBackColor1 = _themeCommentBackColor;
            else if (AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.IdeaFollow)
                _lblNotificationType.IdleBackColor1 = _themeIdeaFollowBackColor;

            // Gives an initial relative time; the Paint handler recomputes it on every repaint.
            _lblCreatedAt.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisNotificationInfo.CreatedAt.ToString());

            // Follow notifications stop here, so AnalysisInfo is never read for them; the later
            // mouse and paint code also skips the analysis parts for this type.
            if (AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow)
                return;

            _lblAnalysisTitle.Text = AnalysisNotificationInfo.AnalysisInfo.Title;
            _lblCompanyAbbreviation.Text = AnalysisService.Instance.GetAnalysisSymbolFormatted(AnalysisNotificationInfo.AnalysisInfo);
            var intervalAsText = AnalysisService.GetAnalysisIntervalAsString(AnalysisNotificationInfo.AnalysisInfo);
            // When no interval text is available, the interval label stays empty.
            if (!string.IsNullOrEmpty(intervalAsText))
            {
                _lblAnalysisInterval.Text = string.Format(TcTextTranslation.ArabizingFormText(sr.Community_Interval, 12), intervalAsText);
            }

            // Exactly one placeholder stays: with no video URL the empty-image placeholder remains
            // and the video marker is cleared; with a video URL the empty placeholder is cleared
            // and the video marker shows.
            if (string.IsNullOrEmpty(AnalysisNotificationInfo.AnalysisInfo.VideoURL))
                _imgAnalysisThumbnailVideo.Image = null;
            else
                _imgAnalysisThumbnailEmpty.Image = null;

            // The thumbnail download starts only when there is a URL; otherwise the placeholder
            // chosen above stays.
            if (!string.IsNullOrEmpty(AnalysisNotificationInfo.AnalysisInfo.ThumbnailURL))
            {
                DownloadImageRequest(DownloadThumbnailImage_CallBack, AnalysisNotificationInfo.AnalysisInfo.ThumbnailURL);
            }

            // An empty description falls back to a translated "empty" text, so the description
            // label never shows blank.
            _lblDescription.LabelText = !string.IsNullOrEmpty(AnalysisNotificationInfo.AnalysisInfo.Description) ? AnalysisNotificationInfo.AnalysisInfo.Description : TcTextTranslation.ArabizingFormText(sr.Community_Empty, 2);
        }

        #region Download Image From HTTP Request

        /// <summary>
        /// Fire-and-forget: the async result is not kept, so completion is observed only through
        /// the callback.
        /// </summary>
        private void DownloadImageRequest(DelegateDownloadImageFinishedLoading callBack, string url)
        {
            new DelegateDownLoadImage(DownloadImage).BeginInvoke(callBack, url, null, null);
        }

        /// <summary>
        /// Runs on a worker thread. The id parameter is the URL passed in by DownloadImageRequest.
        /// </summary>
        private void DownloadImage(DelegateDownloadImageFinishedLoading callBack, string id)
        {
            Image img = null;
            img = TcDataLoader.GetImage(id);

            // If the control was disposed during the download, no UI call is attempted, because
            // BeginInvoke on a disposed control would throw.
            if (IsDisposed)
                return;

            // Control.BeginInvoke queues the callback on the UI thread, which is required because
            // the callback changes drawn elements and calls Invalidate.
            BeginInvoke((MethodInvoker)delegate { if (callBack != null) callBack(img); });
        }

        #endregion

        #region CallBack Methods

        /// <summary>
        /// Scales the image into the 250x140 thumbnail Rect, filling with the current back color,
        /// and hides the empty placeholder. A null image leaves the placeholder in place.
        /// </summary>
        private void DownloadThumbnailImage_CallBack(Image image)
        {
            if (!IsDisposed && image != null)
            {
                _imgAnalysisThumbnailBlog.Image = DrawingUtils.ScaleImage(image, _imgAnalysisThumbnailBlog.Rect.Size, CurrentBackColor);
                _imgAnalysisThumbnailEmpty.Image = null;

                Invalidate();
            }
        }

        /// <summary>
        /// The image is pre-scaled to the 28x28 avatar Rect, so the size mode switches to Actual to
        /// draw it as is instead of adjusting it again.
        /// </summary>
        private void DownloadAuthorAvatarImage_CallBack(Image image)
        {
            if (!IsDisposed && image != null)
            {
                _imgAuthorAvatar.SizeMode = DrawnImageSizeMode.Actual;
                _imgAuthorAvatar.Image = DrawingUtils.ScaleImage(image, _imgAuthorAvatar.Rect.Size, CurrentBackColor);

                Invalidate();
            }
        }

        #endregion

        private void LblDescriptionOnSeeMoreClicked(object obj, EventArgs e)
        {
            OpenIdeaOnCommunity();
        }

        #region Paint

        /// <summary>
        /// Lays out the card top to bottom. Each row's Y comes from the Rect height that Prepare
        /// gave the element above it, so the calls must stay in this order.
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            // Right-aligns the button 5 pixels from the edge. For example, if Width is 338 and the
            // button is 16 wide, X is 317; the Arabic branch mirrors this to 338 - 317 - 16 = 5.
            _verticalThreeDotsControl.Location = new Point(Width - _verticalThreeDotsControl.Width - 5, 8);
            if (GlobalFlags.IsArabic)
            {
                _verticalThreeDotsControl.Location = new Point(Width - _verticalThreeDotsControl.Location.X - _verticalThreeDotsControl.Width,
                    _verticalThreeDotsControl.Location.Y);
            }
            var imgLocation = new Point(5, 5);
            var imgSize = new Size(28, 28);
            _imgAuthorAvatar.Prepare(g, ClientRectangle, imgLocation, imgSize);

            // With a 5-pixel left margin and a 28-pixel avatar, the name starts at X = 5 + 28 + 5
            // = 38.
            var lblAuthorStartLocation = new Point(imgLocation.X + imgSize.Width + 5, 5);
            // The space left for the name runs up to the three-dots button, or in Arabic between
            // the button and the avatar; it is clamped at 0 so a narrow card never gets a negative
            // width.
            var v = !GlobalFlags.IsArabic ? _verticalThreeDotsControl.Left - lblAuthorStartLocation.X : _imgAuthorAvatar.Rect.Left - _verticalThreeDotsControl.Right;
            var autoWidth = new Size(Math.Max(v, 0), 30);

            var bounds = new Rectangle(lblAuthorStartLocation, autoWidth);

            var lblAuthorLocation = new Point(imgLocation.X + _imgAuthorAvatar.Rect.Width + 5, 5);
            _lblAuthorName.Prepare(g, ClientRectangle, lblAuthorLocation, bounds.Width);

            // The analyst badge sits 5 pixels after the name's measured width, 4 pixels lower so
            // it lines up with the larger name font. It is limited to what is left of the name
            // bounds.
            var _lblAnalystTypeLocation = new Point(lblAuthorLocation.X + _lblAuthorName.Rect.Width + 5, 9);
            _lblAnalystType.Prepare(g, ClientRectangle, _lblAnalystTypeLocation, Math.Max(bounds.X + bounds.Width - _lblAnalystTypeLocation.X, 0));

            // The type pill goes 10 pixels below the name row, using the name's measured height.
            var notificationTypeLocation = new Point(lblAuthorLocation.X, lblAuthorLocation.Y + _lblAuthorName.Rect.Height + 10);
            _lblNotificationType.Prepare(g, ClientRectangle, notificationTypeLocation, Width);

            // The created-at text follows the pill 10 pixels to the right and 2 pixels lower.
            var createdAtLocation = new Point(notificationTypeLocation.X + _lblNotificationType.Rect.Width + 10, notificationTypeLocation.Y + 2);
            _lblCreatedAt.Prepare(g, ClientRectangle, createdAtLocation, Width);

            // The title row is placed 15 pixels below the type row, measured from the created-at
            // label's height.
            var _lblAnalysisTitleLocation = new Point(lblAuthorLocation.X, notificationTypeLocation.Y + _lblCreatedAt.Rect.Height + 15);
            _lblAnalysisTitle.Prepare(g, ClientRectangle, _lblAnalysisTitleLocation, Width);

            var _lblCompanyAbbreviationLocation = new Point(lblAuthorLocation.X, _lblAnalysisTitleLocation.Y + _lblAnalysisTitle.Rect.Height + 5);
            _lblCompanyAbbreviation.Prepare(g, ClientRectangle, _lblCompanyAbbreviationLocation, Width);

            // The interval text starts immediately after the symbol text on the same row.
            var _lblAnalysisIntervalLocation = new Point(_lblCompanyAbbreviationLocation.X + _lblCompanyAbbreviation.Rect.Width, _lblCompanyAbbreviationLocation.Y);
            var remainingWidth = Width - _lblAnalystTypeLocation.X;
            remainingWidth = Math.Max(remainingWidth, 0);
            _lblAnalysisInterval.Prepare(g, ClientRectangle, _lblAnalysisIntervalLocation, remainingWidth);

            // The thumbnail area is 5 pixels below the symbol row and always reserves 250x140,
            // whether or not an image has arrived.
            var _lblThumbnailLocation = new Point(lblAuthorLocation.X, _lblCompanyAbbreviationLocation.Y + _lblCompanyAbbreviation.Rect.Height + 5);
            var _lblThumbnailrectHeight = new Size(250, 140);
            _imgAnalysisThumbnailBlog.Prepare(g, ClientRectangle, _lblThumbnailLocation, _lblThumbnailrectHeight);

            // Centers the placeholder in the thumbnail area. For example, a 64x64 image gets
            // offsets 125 - 32 = 93 and 70 - 32 = 38.
            if (_imgAnalysisThumbnailEmpty.Image != null)
            {
                var size = new Size(_imgAnalysisThumbnailEmpty.Image.Width, _imgAnalysisThumbnailEmpty.Image.Height);
                var location = new Point(_lblThumbnailLocation.X + (_lblThumbnailrectHeight.Width / 2 - size.Width / 2),
                    _lblThumbnailLocation.Y + (_lblThumbnailrectHeight.Height / 2 - size.Height / 2));
                _imgAnalysisThumbnailEmpty.Prepare(g, ClientRectangle, location, size);
            }

            // The video marker is centered the same way, so it overlays the middle of the
            // thumbnail.
            if (_imgAnalysisThumbnailVideo.Image != null)
            {
                var size = new Size(_imgAnalysisThumbnailVideo.Image.Width, _imgAnalysisThumbnailVideo.Image.Height);
                var location = new Point(_lblThumbnailLocation.X + (_lblThumbnailrectHeight.Width / 2 - size.Width / 2),
                    _lblThumbnailLocation.Y + (_lblThumbnailrectHeight.Height / 2 - size.Height / 2));
                _imgAnalysisThumbnailVideo.Prepare(g, ClientRectangle, location, size);
            }

            // The description spans from the text column to 10 pixels before the right edge, and
            // its 63-pixel height is three lines at the 21-pixel line height.
            var lblDescriptionSize = new Size(Width - lblAuthorLocation.X - 10, 63);
            // The child control's Size and Location are set only when they change, which avoids
            // triggering its own relayout and repaint on every refresh.
            if (lblDescriptionSize != _lblDescription.Size)
            {
                _lblDescription.Size = lblDescriptionSize;
            }

            var _lblDescriptionLocation = new Point(lblAuthorLocation.X, _lblThumbnailLocation.Y + _lblThumbnailrectHeight.Height + 10);
            // In Arabic, the description is mirrored horizontally, keeping the same margin from
            // the right edge.
            if (GlobalFlags.IsArabic)
            {
                _lblDescriptionLocation = new Point(Width - _lblDescriptionLocation.X - _lblDescription.Width, _lblDescriptionLocation.Y);
            }

            if (_lblDescriptionLocation != _lblDescription.Location)
            {
                _lblDescription.Location = _lblDescriptionLocation;
            }
            _lblDescription.Visible = true;
        }

        /// <summary>
        /// Any exception is logged rather than rethrown, so a failure in one card does not break
        /// painting of the form.
        /// </summary>
        private void ctrl_PreviewAnalysisNotification_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Filling on first paint defers the data work and image requests until the card is
                // actually shown. It also forces a layout, because label texts, and so their
                // widths, have just changed.
                if (!_isDataFilled)
                {
                    FillAnalysisNotificationInfo();
                    _isDataFilled = true;
                    _isRefreshReq = true;
                }

                if (_isRefreshReq)
                {
                    PrepareItems(e.Graphics);
                    _isRefreshReq = false;
                }
                // Background first, so everything after it draws on top; this fill also makes the
                // flashing color visible.
                using (var brushBack = new SolidBrush(CurrentBackColor))
                {
                    e.Graphics.FillRectangle(brushBack, ClientRectangle);
                }
                // The relative time is recomputed on every repaint so it stays current as hovers
                // and animations repaint the card.
                _lblCreatedAt.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisNotificationInfo.CreatedAt.ToString());

                _imgAuthorAvatar.Draw(e.Graphics);
                _lblAuthorName.Draw(e.Graphics);

                // The badge is drawn only for analysts, although it is always laid out.
                if (AnalysisNotificationInfo.UserType == AnalysisUserType.Analyst)
                {
                    _lblAnalystType.Draw(e.Graphics);
                }

                _lblNotificationType.Draw(e.Graphics);
                _lblCreatedAt.Draw(e.Graphics);

                // Analysis content is skipped for follow notifications, matching the early return
                // in FillAnalysisNotificationInfo.
                if (AnalysisNotificationInfo.AnalysisNotificationType != AnalysisNotificationType.UserFollow)
                {
                    _lblAnalysisTitle.Draw(e.Graphics);
                    _lblCompanyAbbreviation.Draw(e.Graphics);
                    _lblAnalysisInterval.Draw(e.Graphics);

                    // The drawing order puts the placeholder first, the thumbnail over it, and the
                    // video marker on top of the thumbnail.
                    _imgAnalysisThumbnailEmpty.Draw(e.Graphics);
                    _imgAnalysisThumbnailBlog.Draw(e.Graphics);
                    _imgAnalysisThumbnailVideo.Draw(e.Graphics);
                }

                // A one-pixel separator along the bottom edge divides stacked cards.
                using (var pen = new Pen(_themeGroupBoxBorderColor))
                {
                    e.Graphics.DrawLine(pen, new Point(ClientRectangle.X, ClientRectangle.Height - 1),
                        new Point(ClientRectangle.X + ClientRectangle.Width - 1, ClientRectangle.Height - 1));
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Mouse events

        /// <summary>
        /// Tracks hover per drawn element, changing state and invalidating only when the pointer
        /// crosses an element's Rect. This avoids repainting on every mouse move.
        /// </summary>
        private void _MouseMove(object sender, MouseEventArgs e)
        {
            #region AuthorName

            if (!_lblAuthorName.IsMouseHover)
            {
                if (_lblAuthorName.Rect.Contains(e.Location))
                {
                    _lblAuthorName.IsMouseHover = true;
                    Invalidate();
                    // The author tooltip is shown when hover starts and is positioned from the
                    // name Rect in screen coordinates; it is hidden when hover ends.
                    PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = AnalysisNotificationInfo.AuthorNickName;
                    ToolTipService.Instance.Show(PublishedIdeaAuthorToolTip.Instance, this, RectangleToScreen(_lblAuthorName.Rect));
                }
            }
            else if (_lblAuthorName.IsMouseHover)
            {
                if (!_lblAuthorName.Rect.Contains(e.Location))
                {
                    _lblAuthorName.IsMouseHover = false;
                    Invalidate();
                    ToolTipService.Instance.Hide(ToolTipType.Custom);
                }
            }

            #endregion

            #region CompanyName

            // Follow notifications have no title, symbol or thumbnail, so their hover tracking is
            // skipped.
            if (AnalysisNotificationInfo.AnalysisNotificationType != AnalysisNotificationType.UserFollow)
            {
                if (!_lblAnalysisTitle.IsMouseHover)
                {
                    if (_lblAnalysisTitle.Rect.Contains(e.Location))
                    {
                        _lblAnalysisTitle.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (_lblAnalysisTitle != null && _lblAnalysisTitle.IsMouseHover)
                {
                    if (!_lblAnalysisTitle.Rect.Contains(e.Location))
                    {
                        _lblAnalysisTitle.IsMouseHover = false;
                        Invalidate();
                    }
                }

                if (!_lblCompanyAbbreviation.IsMouseHover)
                {
                    if (_lblCompanyAbbreviation.Rect.Contains(e.Location))
                    {
                        _lblCompanyAbbreviation.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (_lblCompanyAbbreviation.IsMouseHover)
                {
                    if (!_lblCompanyAbbreviation.Rect.Contains(e.Location))
                    {
                        _lblCompanyAbbreviation.IsMouseHover = false;
                        Invalidate();
                    }
                }

                if (!_imgAnalysisThumbnailBlog.IsMouseHover)
                {
                    if (_imgAnalysisThumbnailBlog.Rect.Contains(e.Location))
                    {
                        _imgAnalysisThumbnailBlog.IsMouseHover = true;
                        Invalidate();
                    }
                }
                else if (_imgAnalysisThumbnailBlog.IsMouseHover)
                {
                    if (!_imgAnalysisThumbnailBlog.Rect.Contains(e.Location))
                    {
                        _imgAnalysisThumbnailBlog.IsMouseHover = false;
                        Invalidate();
                    }
                }
            }


            #endregion

            // The hand cursor shows while any clickable element is hovered. The cursor is assigned
            // only when it actually changes.
            bool doInvalidateCursor = _lblAuthorName.IsMouseHover;

            if (AnalysisNotificationInfo.AnalysisNotificationType != AnalysisNotificationType.UserFollow)
                doInvalidateCursor = doInvalidateCursor || _lblAnalysisTitle.IsMouseHover || _lblCompanyAbbreviation.IsMouseHover || _imgAnalysisThumbnailBlog.IsMouseHover;

            if ((Cursor != Cursors.Hand) && doInvalidateCursor)
            {
                Cursor = Cursors.Hand;
            }
            else if ((Cursor != Cursors.Default) && !doInvalidateCursor)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears every hover flag so the next MouseMove starts fresh. The author tooltip is hidden
        /// only if it was showing.
        /// </summary>
        private void _MouseLeave(object sender, EventArgs e)
        {
            if (_lblAuthorName.IsMouseHover)
            {
                ToolTipService.Instance.Hide(ToolTipType.Custom);
            }
            _lblAuthorName.IsMouseHover = false;
            _lblAnalysisTitle.IsMouseHover = false;
            _lblCompanyAbbreviation.IsMouseHover = false;
            _imgAnalysisThumbnailBlog.IsMouseHover = false;

            if (Cursor != Cursors.Default)
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checks hit areas in order: title, then thumbnail or video marker, then symbol. Clicks
        /// anywhere else raise NotificationClicked.
        /// </summary>
        private void _MouseClick(object sender, MouseEventArgs e)
        {
            var isFollowTypeNotification = AnalysisNotificationInfo.AnalysisNotificationType == AnalysisNotificationType.UserFollow;

            if (_lblAnalysisTitle.Rect.Contains(e.Location))
            {
                // For follow notifications, a click on the title area does nothing and does not
                // fall through to NotificationClicked.
                if (!isFollowTypeNotification)
                    OpenIdeaOnCommunity();
            }
            else if (_imgAnalysisThumbnailBlog.Rect.Contains(e.Location) || _imgAnalysisThumbnailVideo.Rect.Contains(e.Location))
            {
                // The tooltip is shown relative to the hosting form; the click point is used with
                // the form's size as the placement rectangle.
                var form = FindForm();
                var mouseLocationToCalcBoundaries = new Rectangle(e.X, e.Y, form.Width, form.Height);

                AnalysisToolTip.Instance.AnalysisInfo = AnalysisNotificationInfo.AnalysisInfo;
                AnalysisToolTip.Instance.IsChartCenter = _isChartCenter;
                AnalysisToolTip.Instance.ScrollToCommentsContent = false;
                ToolTipService.Instance.Show(AnalysisToolTip.Instance, form, mouseLocationToCalcBoundaries);
            }
            else if (_lblCompanyAbbreviation.Rect.Contains(e.Location))
            {
                if (!isFollowTypeNotification)
                    OpenCompanyAnalysisOnCommunity();
            }
            else
            {
                if (NotificationClicked != null)
                    NotificationClicked(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Logs the click, then builds the company page URL from the configured format with the
        /// current language and company id. The link is opened through AnalysisService; errors are
        /// logged rather than thrown.
        /// </summary>
        private void OpenCompanyAnalysisOnCommunity()
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ClickAnalysisQuickNotificationCompanyName, string.Empty, string.Empty);

                var fullUrl = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage,
                    ObtaRia.Main.CurrentLanguageShortName, AnalysisNotificationInfo.AnalysisInfo.CompanyInfo.CompanyId);

                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(fullUrl);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same as the company link, but uses the ideas URL format with the analysis Name. It is
        /// reached from both the title click and "see more".
        /// </summary>
        private void OpenIdeaOnCommunity()
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ClickAnalysisQuickNotificationIdeaTitle, string.Empty, string.Empty);

                var fullUrl = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas,
                    ObtaRia.Main.CurrentLanguageShortName, AnalysisNotificationInfo.AnalysisInfo.Name);

                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(fullUrl);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only unread notifications flash. The animation drives CurrentBackColor through
        /// SetAnimatedPropertyValue toward the theme notification color.
        /// </summary>
        public void StartFlashingIfNotRead()
        {
            if (AnalysisNotificationInfo.Read)
                return;

            _flashingColorAnimationObject = new FlashingColorAnimationObject
            (this, AnimationProperty.Animation_BackColor,
            250, ObtaRia.Main.CurrentTheme.Community_NotificationColor.ToArgb(), null, 2);

            AnimationService.Instance.StartAnimation(_flashingColorAnimationObject);
        }

        /// <summary>
        /// Only sets the flag; a flash that is already running is not stopped.
        /// </summary>
        public void MarkAsRead()
        {
            AnalysisNotificationInfo.Read = true;
        }

        #region IAnimatedControl events implementation

        /// <summary>
        /// Exposes the control's handle state through the interface, so the animation service can
        /// check it before applying values.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get { return IsHandleCreated; }
        }

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        /// <summary>
        /// propertyName is ignored because back color is the only animated property; the int is an
        /// ARGB value, and each frame triggers a repaint.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            CurrentBackColor = Color.FromArgb(value);
            Invalidate();
        }

        /// <summary>
        /// Returns the current back color as ARGB, the same encoding SetAnimatedPropertyValue
        /// expects.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            return CurrentBackColor.ToArgb();
        }

        /// <summary>
        /// Runs from the Disposed event. Disposal is skipped when no animation was created.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            if (_flashingColorAnimationObject != null)
                _flashingColorAnimationObject.Dispose();
        }

        #endregion

        #region Control initial code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container when disposing, then defers to the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default 338x350 client size, which InitDesign relies on before the constructor
        /// adjusts Height by notification type.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ClientSize = new System.Drawing.Size(338, 350);
        }

        #endregion
    }
}
