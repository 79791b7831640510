/*
 * Renders a fixed-width preview of one community analysis almost entirely by hand-drawing. It
 * shows the author, the relative creation time, the title with symbol and interval, an optional
 * chart-file button, a large thumbnail area with a placeholder or video overlay, and a
 * description, with one real child control for social actions. The constructor builds the drawn
 * parts. The first Paint fills their texts from the AnalysisInfo, starts background image
 * downloads and computes the layout, and every Paint then draws them. Downloads run on a pool
 * thread and return to the UI thread through BeginInvoke, where the scaled image is stored and a
 * repaint is requested, while mouse handlers hit-test the drawn rectangles for hover, tooltip,
 * cursor and click actions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// The Community Analysis (Ideas, Setups, Topics) full details control, 
    /// used to preview them in a control.
    /// </summary>
    public class PreviewAnalysisFullDetailsControl : UserControl
    {
        #region Members

        /// <summary>
        /// If the chart center
        /// </summary>
        private bool isShownOnChartCenter;

        /// <summary>
        /// The analysis info.
        /// </summary>
        private TickerChartLive.Services.Community.Analysis.AnalysisInfo analysisInfo;

        /// <summary>
        /// The author avatar image.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnImageControl drawnImageAvatar;

        /// <summary>
        /// The author user name label.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelAuthorName;

        /// <summary>
        /// The creation date time label.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelCreationDateTime;

        /// <summary>
        /// The analysis title text label.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelMultilineAnalysisTitle;

        /// <summary>
        /// The symbols text label.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelSymbol;

        /// <summary>
        /// The interval text label.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelInterval;

        /// <summary>
        /// The download chart file button.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelDownloadChartFile;

        /// <summary>
        /// The thumbnail image.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnImageControl drawnImageThumbnail;

        /// <summary>
        /// The empty thumbnail image.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnImageControl drawnImageEmptyThumbnail;

        /// <summary>
        /// The video image thumbnail image.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnImageControl drawnImageOnVideoThumbnail;

        /// <summary>
        /// The social communication ways control.
        /// </summary>
        private AnalysisSocialCommunicationWaysControl socialCommunicationWaysControl;

        /// <summary>
        /// The analysis description.
        /// </summary>
        private FenvoVo.CustomControls.DrawnControls.DrawnLabelControl drawnLabelMultilineIdeaDescription;

        /// <summary>
        /// if add new analysis info sent
        /// </summary>
        private bool isAnalysisInfoAdded;

        /// <summary>
        /// The components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="curAnalysisInfo">Current analysis info.</param>
        /// <param name="isChartCenter">If the chart center.</param>
        public PreviewAnalysisFullDetailsControl(TickerChartLive.Services.Community.Analysis.AnalysisInfo curAnalysisInfo, bool isChartCenter)
        {
            // Set the analysis info.
            this.analysisInfo = curAnalysisInfo;

            // Set the design type.
            this.isShownOnChartCenter = isChartCenter;

            // Init design.
            this.BackColor = Color.Transparent;
            // Double buffering, with all painting done in WM_PAINT by user code, avoids flicker,
            // since every part except the social control is drawn by this control's Paint handler;
            // transparent back color support lets the parent show through.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);

            // Runs before InitDesign so the 650 px width forced by MinimumSize and MaximumSize is
            // already in effect when InitDesign reads Width for the thumbnail's starting rect;
            // AutoScaleMode None keeps the fixed pixel offsets unscaled.
            InitializeComponent();

            // The drawn parts are created before any handler is attached below, so no handler can
            // run while those fields are still unset.
            InitDesign();

            // Paint does both the one-time fill and layout and the drawing of every frame; the
            // mouse handlers hit-test the Rect values that this first paint computes.
            Paint += PreviewAnalysisCommentIdeaControl_Paint;
            MouseClick += PreviewAnalysisCommentIdeaControl_MouseClick;
            MouseMove += PreviewAnalysisCommentIdeaControl_MouseMove;
            MouseLeave += PreviewAnalysisCommentIdeaControl_MouseLeave;
        }

        #region Private Methods

        /// <summary>
        /// Initializes the design of the control.
        /// </summary>
        private void InitDesign()
        {
            // None of the Drawn* parts created here are child controls; they hold only style and
            // bounds and are drawn and hit-tested by this control. The avatar starts with the
            // theme's default signature image in AutoFit mode until the avatar callback swaps in
            // the downloaded one.
            drawnImageAvatar = new FenvoVo.CustomControls.DrawnControls.DrawnImageControl();
            drawnImageAvatar.BorderType = FenvoVo.CustomControls.DrawnControls.DrawnImageBorderType.Normal;
            drawnImageAvatar.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            drawnImageAvatar.Rect = new Rectangle(0, 0, 28, 28);
            drawnImageAvatar.SizeMode = FenvoVo.CustomControls.DrawnControls.DrawnImageSizeMode.AutoFit;
            drawnImageAvatar.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;

            drawnLabelAuthorName = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelAuthorName.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            drawnLabelAuthorName.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            drawnLabelAuthorName.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            drawnLabelAuthorName.Alignment = StringAlignment.Near;
            drawnLabelAuthorName.LineAlignment = StringAlignment.Near;

            drawnLabelCreationDateTime = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelCreationDateTime.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            // Hover and idle colors are the same, so the creation time never changes color on
            // hover; the interval label below is set up the same way.
            drawnLabelCreationDateTime.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            drawnLabelCreationDateTime.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

            drawnLabelMultilineAnalysisTitle = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelMultilineAnalysisTitle.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            drawnLabelMultilineAnalysisTitle.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            drawnLabelMultilineAnalysisTitle.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            drawnLabelMultilineAnalysisTitle.IsMultiLineLabel = true;

            drawnLabelSymbol = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelSymbol.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            drawnLabelSymbol.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            drawnLabelSymbol.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

            drawnLabelInterval = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelInterval.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            drawnLabelInterval.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            drawnLabelInterval.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

            // Styled as a rounded, filled button whose back color MouseMove swaps between the idle
            // and hover theme colors; it is drawn and clickable only when the analysis has a chart
            // file URL.
            drawnLabelDownloadChartFile = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelDownloadChartFile.Alignment = StringAlignment.Center;
            drawnLabelDownloadChartFile.LineAlignment = StringAlignment.Center;
            drawnLabelDownloadChartFile.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            drawnLabelDownloadChartFile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_DownloadChartFile_IdleBackColor;
            drawnLabelDownloadChartFile.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_DownloadChartFile_IdleForeColor;
            drawnLabelDownloadChartFile.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_DownloadChartFile_HoverForeColor;
            drawnLabelDownloadChartFile.RoundedRect = true;
            drawnLabelDownloadChartFile.Padding = new Padding(5, 0, 5, 0);

            // Holds the downloaded thumbnail and stays without an image until
            // DownloadThumbnailImage_CallBack sets one.
            drawnImageThumbnail = new FenvoVo.CustomControls.DrawnControls.DrawnImageControl();
            drawnImageThumbnail.BorderType = FenvoVo.CustomControls.DrawnControls.DrawnImageBorderType.None;
            drawnImageThumbnail.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            drawnImageThumbnail.Image = null; ;
            // This is only a starting rect. PrepareItems later sets the real bounds.
            drawnImageThumbnail.Rect = new Rectangle(0, 0, this.Width - 90, 137);
            drawnImageThumbnail.SizeMode = FenvoVo.CustomControls.DrawnControls.DrawnImageSizeMode.Stretch;

            // Both the placeholder and the video overlay get theme images here;
            // FillAnalysisDetails then clears one of them depending on the video URL, and
            // PrepareItems lays out only the one whose image is still set.
            drawnImageEmptyThumbnail = new FenvoVo.CustomControls.DrawnControls.DrawnImageControl();
            drawnImageEmptyThumbnail.BorderType = FenvoVo.CustomControls.DrawnControls.DrawnImageBorderType.Normal;
            drawnImageEmptyThumbnail.Image = ObtaRia.Main.CurrentTheme.Community_Empty_Image;
            drawnImageEmptyThumbnail.SizeMode = FenvoVo.CustomControls.DrawnControls.DrawnImageSizeMode.Stretch;

            drawnImageOnVideoThumbnail = new FenvoVo.CustomControls.DrawnControls.DrawnImageControl();
            drawnImageOnVideoThumbnail.BorderType = FenvoVo.CustomControls.DrawnControls.DrawnImageBorderType.Normal;
            drawnImageOnVideoThumbnail.Image = ObtaRia.Main.CurrentTheme.Community_Video_Image;
            drawnImageOnVideoThumbnail.SizeMode = FenvoVo.CustomControls.DrawnControls.DrawnImageSizeMode.Stretch;

            // The only real child control, added to Controls at the end of this method; it shares
            // the same AnalysisInfo, which UpdateAnalysisInfo keeps in step later, and comments
            // are turned off in this preview.
            socialCommunicationWaysControl = new AnalysisSocialCommunicationWaysControl(analysisInfo);
            socialCommunicationWaysControl.AllowShowComments = false;
            socialCommunicationWaysControl.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            drawnLabelMultilineIdeaDescription = new FenvoVo.CustomControls.DrawnControls.DrawnLabelControl();
            drawnLabelMultilineIdeaDescription.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            drawnLabelMultilineIdeaDescription.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            drawnLabelMultilineIdeaDescription.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            drawnLabelMultilineIdeaDescription.Alignment = StringAlignment.Near;
            drawnLabelMultilineIdeaDescription.LineAlignment = StringAlignment.Near;
            drawnLabelMultilineIdeaDescription.IsMultiLineLabel = true;

            this.Controls.Add(socialCommunicationWaysControl);
        }

        /// <summary>
        /// Prepares items depending on all texts.
        /// </summary>
        /// <param name="g">Graphics.</param>
        private void PrepareItems(Graphics g)
        {
            // Lays the parts out top to bottom from fixed offsets and the measured sizes of
            // earlier parts, so each Prepare must follow the one its position depends on; it must
            // also follow FillAnalysisDetails because label sizes come from their texts.
            var avatarLocation = new Point(2, 7);
            var avatarSize = new Size(28, 28);
            drawnImageAvatar.Prepare(g, ClientRectangle, avatarLocation, avatarSize);

            // The author name starts 10 px right of the avatar, at X = 2 + 28 + 10 = 40, level
            // with the avatar's top.
            var authorNamelocation = new Point(avatarLocation.X + avatarSize.Width + 10, 7);
            drawnLabelAuthorName.Prepare(g, ClientRectangle, authorNamelocation, Width);

            // The creation time returns to the left margin and sits below the author name by that
            // label's measured height plus the theme's vertical step.
            var createdDateTimelocation = new Point(avatarLocation.X, authorNamelocation.Y + drawnLabelAuthorName.Rect.Height + ObtaRia.Main.CurrentTheme.Community_ControlsHeightStep);
            // Shared width for the creation time, the thumbnail area and the download button's
            // right edge: 650 - 2 - 17 = 631 px.
            var multiLineMaxWidth = Width - avatarLocation.X - 17;
            drawnLabelCreationDateTime.Prepare(g, ClientRectangle, createdDateTimelocation, multiLineMaxWidth);

            var maultilineTitleLocation = new Point(avatarLocation.X, createdDateTimelocation.Y + drawnLabelCreationDateTime.Rect.Height + ObtaRia.Main.CurrentTheme.Community_ControlsHeightStep);
            drawnLabelMultilineAnalysisTitle.Prepare(g, ClientRectangle, maultilineTitleLocation, (Width));

            // The symbol follows the title on the same line, 5 px after the title's measured right
            // edge, and the interval then follows the symbol directly, 1 px higher.
            var symbolLocation = new Point(drawnLabelMultilineAnalysisTitle.Rect.X + drawnLabelMultilineAnalysisTitle.Rect.Width + 5, maultilineTitleLocation.Y);
            drawnLabelSymbol.Prepare(g, ClientRectangle, symbolLocation, Width);

            var intervalLocation = new Point(symbolLocation.X + drawnLabelSymbol.Rect.Width, maultilineTitleLocation.Y - 1);
            drawnLabelInterval.Prepare(g, ClientRectangle, intervalLocation, Width);

            // This first Prepare at the origin only measures the button, so its width is known for
            // the right-aligned placement below.
            drawnLabelDownloadChartFile.Prepare(g, ClientRectangle, new Point(0, 0), Width);
            // Right-aligns the button so its right edge sits at avatarLocation.X + multiLineMaxWidth = 633, the
            // right edge of the thumbnail. For a button 120 wide, X = 2 + 631 - 120 = 513.
            var downloadButtonLocation = new Point(avatarLocation.X + multiLineMaxWidth - drawnLabelDownloadChartFile.Rect.Width, maultilineTitleLocation.Y - 1);
            drawnLabelDownloadChartFile.Prepare(g, ClientRectangle, downloadButtonLocation, Width);

            // The thumbnail area sits 10 px below the title and is 631 x 280 px whatever the
            // image's own size; the downloaded image is scaled to this size in its callback.
            var thumbnailLocation = new Point(avatarLocation.X, maultilineTitleLocation.Y + drawnLabelMultilineAnalysisTitle.Rect.Height + 10);
            var thumbnailSize = new Size(multiLineMaxWidth, 280);
            drawnImageThumbnail.Prepare(g, ClientRectangle, thumbnailLocation, thumbnailSize);

            // Skipped when FillAnalysisDetails cleared the placeholder because the analysis has a
            // video.
            if (drawnImageEmptyThumbnail.Image != null)
            {
                var emptyThumbnailOriginalSize = new Size(drawnImageEmptyThumbnail.Image.Width, drawnImageEmptyThumbnail.Image.Height);
                // Centers the placeholder at its own pixel size inside the thumbnail area.
                // For a 64x64 image and a 631 px thumbnail, X = 2 + (315 - 32) = 285 and Y =
                // thumbnailLocation.Y + (140 - 32).
                var thumbnailPlaysoldierLocation = new Point(thumbnailLocation.X + (thumbnailSize.Width / 2 - emptyThumbnailOriginalSize.Width / 2), thumbnailLocation.Y + (thumbnailSize.Height / 2 - emptyThumbnailOriginalSize.Height / 2));
                drawnImageEmptyThumbnail.Prepare(g, ClientRectangle, thumbnailPlaysoldierLocation, emptyThumbnailOriginalSize);
            }

            // Centers the video overlay at its own pixel size in the thumbnail area, the same way
            // as the placeholder; it is laid out only while its image is set, that is when the
            // analysis has a video URL.
            if (drawnImageOnVideoThumbnail.Image != null)
            {
                var onVideoThumbnailOriginalSize = new Size(drawnImageOnVideoThumbnail.Image.Width, drawnImageOnVideoThumbnail.Image.Height);
                var thumbnailPlaysoldierLocation = new Point(thumbnailLocation.X + (thumbnailSize.Width / 2 - onVideoThumbnailOriginalSize.Width / 2), thumbnailLocation.Y + (thumbnailSize.Height / 2 - onVideoThumbnailOriginalSize.Height / 2));
                drawnImageOnVideoThumbnail.Prepare(g, ClientRectangle, thumbnailPlaysoldierLocation, onVideoThumbnailOriginalSize);
            }

            // Social actions sit 2 px below the bottom of the 280 px thumbnail area.
            var socialCommunicationWaysLocation = new Point(thumbnailLocation.X, thumbnailLocation.Y + thumbnailSize.Height + 2);

            // In the Arabic layout the social control is mirrored to the right side: for a control
            // 200 px wide, X = 650 - 2 - 200 = 448.
            if (Common.GlobalFlags.IsArabic)
            {
                socialCommunicationWaysLocation = new Point(Width - socialCommunicationWaysLocation.X - socialCommunicationWaysControl.Width, socialCommunicationWaysLocation.Y);
            }

            if (socialCommunicationWaysLocation != socialCommunicationWaysControl.Location)
            {
                socialCommunicationWaysControl.Location = socialCommunicationWaysLocation;
            }

            // The description goes under the social control's actual bottom, so it follows that
            // control's height, and wraps within 650 - 27 = 623 px.
            var ideaDescriptionLocation = new Point(avatarLocation.X, socialCommunicationWaysControl.Bottom + 2);

            drawnLabelMultilineIdeaDescription.Prepare(g, ClientRectangle, ideaDescriptionLocation, Width - 27);
            // The control's height is set to end at the description's bottom, so it fits its
            // content; the height limits in InitializeComponent are 0, leaving only the width
            // fixed. This runs during the first paint.
            this.Height = drawnLabelMultilineIdeaDescription.Rect.Bottom;
        }

        /// <summary>
        /// Fills the analysis details.
        /// </summary>
        private void FillAnalysisDetails()
        {
            // Every text is set before PrepareItems measures the labels; the download button text
            // and the interval format come from translation lookups.
            drawnLabelAuthorName.Text = analysisInfo.AuthorName;
            // The creation time is shown relative to the current time; Paint recomputes this text
            // on every repaint.
            drawnLabelCreationDateTime.Text = Common.TimeUtilites.TimeUtils.GetTimeTextDependingOnCurrentTime(analysisInfo.CreatedAt.ToString());
            drawnLabelMultilineAnalysisTitle.Text = analysisInfo.Title;
            drawnLabelSymbol.Text = Services.Community.Analysis.AnalysisService.Instance.GetAnalysisSymbolFormatted(analysisInfo);
            drawnLabelDownloadChartFile.Text = Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251611277), 16);

            // When the analysis has no interval string, the interval label keeps no text, leaving
            // only the symbol after the title.
            var analysisInterval = Services.Community.Analysis.AnalysisService.GetAnalysisIntervalAsString(analysisInfo);
            if (!string.IsNullOrEmpty(analysisInterval))
            {
                drawnLabelInterval.Text = string.Format(Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102818566), 12), analysisInterval);
            }

            // The avatar and thumbnail downloads start only for non-empty URLs; without one, the
            // theme's default avatar or the placeholder is what remains.
            if (!string.IsNullOrEmpty(analysisInfo.AvatarURL))
            {
                DownloadImageRequest(DownloadAuthorAvatarImage_CallBack, analysisInfo.AvatarURL);
            }

            // Only one of the two overlay images is kept: with no video URL the video overlay is
            // cleared and the placeholder stays; with a video URL the placeholder is cleared and
            // the video overlay is drawn over the thumbnail area.
            if (string.IsNullOrEmpty(analysisInfo.VideoURL))
            {
                drawnImageOnVideoThumbnail.Image = null;
            }
            else
            {
                drawnImageEmptyThumbnail.Image = null;
            }

            if (!string.IsNullOrEmpty(analysisInfo.FullSizeThumbnailURL))
            {
                DownloadImageRequest(DownloadThumbnailImage_CallBack, analysisInfo.FullSizeThumbnailURL);
            }

            // Only Idea and IdeaUpdates set a description, each falling back to a translated text
            // when its field is empty; any other result type leaves the description label without
            // text.
            var analysisReqsultType = analysisInfo.ResultType;
            switch (analysisReqsultType)
            {
                case TickerChartLive.Services.Community.Analysis.AnalysisResultType.Idea:
                    drawnLabelMultilineIdeaDescription.Text = !string.IsNullOrEmpty(analysisInfo.Description) ? analysisInfo.Description : Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(886195031 ^ 886207937), 2);
                    break;
                case TickerChartLive.Services.Community.Analysis.AnalysisResultType.IdeaUpdates:
                    drawnLabelMultilineIdeaDescription.Text = !string.IsNullOrEmpty(analysisInfo.UpdateText) ? analysisInfo.UpdateText : Services.TextTranslation.TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(834744009 ^ 834738271), 2);
                    break;
            }
        }

        ///<summary>
        /// Sends the request.
        ///</summary>
        private void DownloadImageRequest(Action<System.Drawing.Image> callBack, string url)
        {
            // Runs DownloadImage on a thread pool thread through the delegate's asynchronous
            // BeginInvoke, so the download does not block painting; no EndInvoke is called, and
            // the result comes back through callBack instead.
            new Action<Action<System.Drawing.Image>, string>(DownloadImage).BeginInvoke(callBack, url, null, null);
        }

        ///<summary>
        /// Downloads the image.
        ///</summary>
        private void DownloadImage(Action<Image> callBack, string id)
        {
            // Runs off the UI thread; id receives the image URL given to DownloadImageRequest.
            Image image = null;
            image = TickerChartLive.Loaders.TcDataLoader.GetImage(id);

            // Control.BeginInvoke needs a window handle, so the image is dropped when the control
            // has been disposed, or has no handle, by the time the download finishes.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            // Marshals the image back to the UI thread, where the callback may change the drawn
            // parts and call Invalidate.
            BeginInvoke(callBack, new object[] { image });
        }

        /// <summary>
        /// Called after download thumbnail.
        /// </summary>
        /// <param name="image">The image.</param>
        private void DownloadThumbnailImage_CallBack(Image image)
        {
            // A null image changes nothing, so the placeholder or the video overlay stays as it
            // was.
            if (!IsDisposed && image != null)
            {
                // This runs on the UI thread through BeginInvoke, queued after the paint that
                // started the download. By then PrepareItems has set the thumbnail Rect to
                // its final bounds, so the image is scaled to the final size.
                drawnImageThumbnail.Image = Common.DrawingUtils.ScaleImage(image, drawnImageThumbnail.Rect.Size, BackColor);
                // The placeholder is cleared once the real thumbnail exists; the video overlay is
                // kept and is still drawn on top of it.
                drawnImageEmptyThumbnail.Image = null;

                Invalidate();
            }
        }

        /// <summary>
        /// Called after download author avatar.
        /// </summary>
        /// <param name="image">The image.</param>
        private void DownloadAuthorAvatarImage_CallBack(Image image)
        {
            // Same guard as the thumbnail callback; a null image keeps the default avatar.
            if (!IsDisposed && image != null)
            {
                // Switches from AutoFit, used for the default image, to Stretch because the image
                // is already scaled to the 28 x 28 avatar rect prepared in PrepareItems.
                this.drawnImageAvatar.SizeMode = FenvoVo.CustomControls.DrawnControls.DrawnImageSizeMode.Stretch;
                drawnImageAvatar.Image = Common.DrawingUtils.ScaleImage(image, drawnImageAvatar.Rect.Size, BackColor);

                Invalidate();
            }
        }

        /// <summary>
        /// Sets the mouse state.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void PreviewAnalysisCommentIdeaControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover flag flips only when the mouse enters or leaves the author name's rect, so
            // Invalidate and the tooltip show or hide run once per transition rather than on every
            // move.
            if (!drawnLabelAuthorName.IsMouseHover && drawnLabelAuthorName.Rect.Contains(e.Location))
            {
                drawnLabelAuthorName.IsMouseHover = true;
                Invalidate();

                // The tooltip is a shared instance, so it is given this analysis's author nickname
                // before being shown against the label's screen rectangle.
                TickerChartLive.Views.ToolTips.Community.Analysis.PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = analysisInfo.AuthorNickName;
                FenvoVo.ToolTips.ToolTipService.Instance.Show(TickerChartLive.Views.ToolTips.Community.Analysis.PublishedIdeaAuthorToolTip.Instance, this, RectangleToScreen(drawnLabelAuthorName.Rect));
            }
            else if (drawnLabelAuthorName.IsMouseHover && !drawnLabelAuthorName.Rect.Contains(e.Location))
            {
                drawnLabelAuthorName.IsMouseHover = false;
                Invalidate();
                FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.Analysis_Full_Details_Ticket);
            }

            // Button hover is tracked only when the button is drawn, that is when a chart file URL
            // exists; hovering swaps its back color.
            if (!string.IsNullOrEmpty(analysisInfo.ChartFileUrl))
            {
                if (!drawnLabelDownloadChartFile.IsMouseHover && drawnLabelDownloadChartFile.Rect.Contains(e.Location))
                {
                    drawnLabelDownloadChartFile.IsMouseHover = true;
                    drawnLabelDownloadChartFile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_DownloadChartFile_HoverBackColor;
                    Invalidate();
                }
                else if (drawnLabelDownloadChartFile.IsMouseHover && !drawnLabelDownloadChartFile.Rect.Contains(e.Location))
                {
                    drawnLabelDownloadChartFile.IsMouseHover = false;
                    drawnLabelDownloadChartFile.IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_DownloadChartFile_IdleBackColor;
                    Invalidate();
                }
            }

            // The hand cursor shows over the author name, the download button or the thumbnail
            // area; the thumbnail area counts even before its image has arrived, since only its
            // Rect is tested.
            var animationHitTest = drawnLabelAuthorName.IsMouseHover || drawnLabelDownloadChartFile.IsMouseHover || drawnImageThumbnail.Rect.Contains(e.Location);

            // The cursor is assigned only when it needs to change.
            if (Cursor != Cursors.Hand && animationHitTest)
            {
                Cursor = Cursors.Hand;
            }
            else if (Cursor != Cursors.Default && !animationHitTest)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Executes an action.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void PreviewAnalysisCommentIdeaControl_MouseClick(object sender, MouseEventArgs e)
        {
            // The click needs the same URL check as drawing because the button's Rect is prepared
            // even when the button is not drawn.
            if (!string.IsNullOrEmpty(analysisInfo.ChartFileUrl) && drawnLabelDownloadChartFile.Rect.Contains(e.Location))
            {
                // The constructor's isChartCenter flag is forwarded unchanged.
                Services.Community.Analysis.AnalysisService.Instance.OpenAnalysisChartFromLink(this, analysisInfo, isShownOnChartCenter);
            }

            // Checked independently of the chart file click above; a click anywhere in the
            // thumbnail area opens the idea in the community portal.
            if (drawnImageThumbnail.Rect.Contains(e.Location))
            {
                OpenIdeaOnCommunity();
            }
        }

        /// <summary>
        /// Opens the idea on the community portal.
        /// </summary>
        private void OpenIdeaOnCommunity()
        {
            try
            {
                // Logs the action, then builds the portal link by formatting the configured ideas
                // link with a looked-up value and the analysis Name, and hands the link to the
                // service to open.
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ActionOpenInCommunity, string.Empty, string.Empty);

                var linkForOpenSignature = string.Format(Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19721112), analysisInfo.Name);

                Services.Community.Analysis.AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(linkForOpenSignature);
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so a click never throws out of the mouse
                // handler.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the idle state.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">event arguments.</param>
        private void PreviewAnalysisCommentIdeaControl_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is hidden only if it was showing for the author name.
            if (drawnLabelAuthorName.IsMouseHover)
            {
                FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.Analysis_Full_Details_Ticket);
            }

            // Hover flags are cleared so the next MouseMove over a part counts as a fresh entry
            // and shows its hover state again.
            drawnLabelAuthorName.IsMouseHover = false;
            drawnImageThumbnail.IsMouseHover = false;

            if (Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Paints the idea info.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void PreviewAnalysisCommentIdeaControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // First paint only: the texts are filled, downloads start and the layout is
                // computed with this paint's Graphics for text measuring; the flag stops later
                // paints from repeating this, so the layout is not computed again afterwards.
                if (!isAnalysisInfoAdded)
                {
                    FillAnalysisDetails();
                    PrepareItems(e.Graphics);
                    isAnalysisInfoAdded = true;
                }

                // Refreshed on every paint so the relative time stays current, while the label's
                // Rect from the first layout is kept.
                drawnLabelCreationDateTime.Text = Common.TimeUtilites.TimeUtils.GetTimeTextDependingOnCurrentTime(analysisInfo.CreatedAt.ToString());

                drawnImageAvatar.Draw(e.Graphics);
                drawnLabelAuthorName.Draw(e.Graphics);
                drawnLabelCreationDateTime.Draw(e.Graphics);
                drawnLabelMultilineAnalysisTitle.Draw(e.Graphics);
                drawnLabelSymbol.Draw(e.Graphics);
                drawnLabelInterval.Draw(e.Graphics);

                // The button is drawn only with a chart file URL, matching the checks in the hover
                // and click handlers.
                if (!string.IsNullOrEmpty(analysisInfo.ChartFileUrl))
                {
                    drawnLabelDownloadChartFile.Draw(e.Graphics);
                }

                // The draw order sets the layering: the placeholder first, then the downloaded
                // thumbnail over it, then the video overlay on top.
                drawnImageEmptyThumbnail.Draw(e.Graphics);
                drawnImageThumbnail.Draw(e.Graphics);
                drawnImageOnVideoThumbnail.Draw(e.Graphics);

                drawnLabelMultilineIdeaDescription.Draw(e.Graphics);
            }
            catch (Exception ex)
            {
                // Errors while painting are logged and swallowed, so the paint handler does not
                // throw.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Updates analysis info.
        /// </summary>
        /// <param name="analysisFeedInfo">The new analaysis info.</param>
        public void UpdateAnalysisInfo(TickerChartLive.Services.Community.Analysis.AnalysisInfo analysisFeedInfo)
        {
            // The new info is used from here on by Paint's per-frame reads (creation time, chart
            // file check), the mouse handlers and the social control; labels filled on the first
            // paint keep their texts because the fill flag is not reset.
            this.analysisInfo = analysisFeedInfo;
            this.socialCommunicationWaysControl.UpdateAnalysisInfo(this.analysisInfo);
        }

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        /// <param name="disposing">If managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose then disposes child
            // controls such as the social control.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MaximumSize = new System.Drawing.Size(650, 0);
            this.MinimumSize = new System.Drawing.Size(650, 0);
        }
    }
}
