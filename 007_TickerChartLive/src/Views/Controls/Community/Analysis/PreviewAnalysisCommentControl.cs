/*
 * Renders one analysis comment as a fixed-width, custom-painted panel. It shows an avatar, the
 * author name, a relative date, the text, an upvote icon or count and Reply/Delete links, or only
 * a note when the comment is deleted. These pieces are drawn objects, not child controls.
 * PrepareItems lays them out on the first paint and again whenever _needDraw is set, the Paint
 * handler draws them, and the mouse handlers hit-test their Rect values for hover, tooltips and
 * clicks. The avatar is fetched through an asynchronous delegate and handed back to the UI thread
 * with BeginInvoke. Opening Reply adds a real text box and button, resizes the control and raises
 * ControlsUpdatedRequested; posting and deleting are left to event subscribers, while upvoting
 * calls AnalysisService directly.
 */
using Common;
using Common.ServerLogger;
using Common.TimeUtilites;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Community.PublishChart;
using TickerChartLive.Views.ToolTips.Community.Analysis;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Built from an AnalysisCommentInfo that it keeps and changes after a successful upvote;
    /// Height follows the layout, while Width stays at the 755 set in the constructor.
    /// </summary>
    public class PreviewAnalysisCommentControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// True when the signed-in user has a publisher profile whose nickname equals the comment's
        /// author nickname. It shows Delete instead of the upvote icon or count and moves Reply to
        /// the text's left edge. It is computed once, in the constructor.
        /// </summary>
        private bool _isInMode;

        private AnalysisCommentInfo _analysisCommentInfo;

        /// <summary>
        /// Drawn elements are plain objects painted by this control, not child controls; each is
        /// used through Rect, IsMouseHover, Prepare and Draw.
        /// </summary>
        private DrawnImageControl _drawnAuthorAvatar;
        private DrawnLabelControl _drawnAuthorName;
        private DrawnLabelControl _drawnDate;
        private DrawnLabelControl _drawnText;
        private DrawnLabelControl _drawnUpvotes;
        private DrawnImageControl _drawnUpvotesImage;
        private DrawnLabelControl _drawnReplyButton;
        private DrawnLabelControl _drawnDeleteButton;

        /// <summary>
        /// Note painted in place of every other element when the comment IsDeleted.
        /// </summary>
        private DrawnLabelControl _drawnDeletedText;


        /// <summary>
        /// Reply box and Post button are real child controls, created anew each time Reply is
        /// opened and removed by Controls.Clear when it is closed.
        /// </summary>
        private CustomTextBox _innerControlsTextBox;
        private CustomButton _btnAddComment;

        /// <summary>
        /// Layout dirty flag: when true, the next paint reruns PrepareItems, which also recomputes
        /// Height. It is set in the constructor and after a successful upvote.
        /// </summary>
        private bool _needDraw;
        /// <summary>
        /// Only records that the first paint has already rerun FillCommentInfo.
        /// </summary>
        private bool _isDisabled;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised after the reply box is shown or hidden and Height has changed, so the container
        /// can reposition what lies below this comment.
        /// </summary>
        public event ControlsUpdatedRequestedEventHandler ControlsUpdatedRequested;
        /// <summary>
        /// Raised by the Post button with this comment's Identifier as the parent and the raw box
        /// text; the control neither checks nor clears that text.
        /// </summary>
        public event CommentAddedEventHandler ChildCommentAdded;
        /// <summary>
        /// Raised by clicking Delete with the comment's Identifier and Level; removing the comment
        /// and redrawing are left to the subscriber.
        /// </summary>
        public event CommentDeletedEventHandler CommentDeleted;

        #endregion

        #region Public Delegates

        public delegate void ControlsUpdatedRequestedEventHandler();
        public delegate void CommentAddedEventHandler(string parentIdentifier, string commentText);
        public delegate void CommentDeletedEventHandler(string identifier, int level);

        #endregion

        #region Constructor And Initializers

        /// <summary>
        /// Layout is not computed here; it waits for the first paint, when Width is already set and
        /// a Graphics is available to measure text.
        /// </summary>
        public PreviewAnalysisCommentControl(AnalysisCommentInfo analysisCommentInfo)
        {
            _needDraw = true;

            _analysisCommentInfo = analysisCommentInfo;
            // The && stops Equals from being called when there is no profile, but the profile
            // nickname must be non-null whenever IsUserHavePublisherProfile is true.
            _isInMode = PublishChartService.IsUserHavePublisherProfile && PublishChartService.PublisherProfileNickName.Equals(_analysisCommentInfo.AuthorNickName);
            // Double-buffered user painting keeps the hand-drawn content from flickering under the
            // many Invalidate calls made by the hover logic.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            // InitDesinger must run before FillCommentInfo, because FillCommentInfo writes into
            // the drawn labels that InitDesinger creates.
            this.InitializeComponent();
            InitDesinger();
            FillCommentInfo();
            // PrepareItems and the Arabic mirroring of the reply controls both read Width, so this
            // value sets every right-hand margin.
            Width = 755;
            _needDraw = true;
            Paint += PreviewAnalysisCommentControl_Paint;
            MouseMove += PreviewAnalysisCommentControl_MouseMove;
            MouseLeave += PreviewAnalysisCommentControl_MouseLeave;
            MouseClick += PreviewAnalysisCommentControl_MouseClick;
        }
        /// <summary>
        /// Sets only fonts, colours, alignment and fixed texts; positions come later from
        /// PrepareItems, so the two image Rects start at the origin with their final sizes.
        /// </summary>
        private void InitDesinger()
        {
            // Starts with the theme's default avatar, stretched;
            // DownloadAuthorAvatarImage_CallBack replaces it with a pre-scaled image and switches
            // to NoScale.
            _drawnAuthorAvatar = new DrawnImageControl
            {
                BorderType = DrawnImageBorderType.Both,
                BorderColor = Main.CurrentTheme.GroupBox_BorderColor,
                Rect = new Rectangle(0, 0, 28, 28),
                SizeMode = DrawnImageSizeMode.StretchImage,
                Image = Main.CurrentTheme.Chart_Signature_Avatar
            };
            _drawnAuthorName = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.LargeBoldFont.NonResizableFont,
                HoverForeColor = Main.CurrentTheme.Community_ClickableLabel_HoverForeColor,
                IdleForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                Padding = new Padding(5, 0, 5, 0)
            };
            _drawnDate = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.XSmallFont.NonResizableFont,
                HoverForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                IdleForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                Padding = new Padding(5, 0, 5, 0)
            };
            _drawnText = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.NormalFont.NonResizableFont,
                HoverForeColor = Main.CurrentTheme.Community_ClickableLabel_HoverForeColor,
                IdleForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                IsMultiLineLabel = true,
                Padding = new Padding(5, 0, 5, 0)
            };
            // Count label, painted only once the comment is upvoted; idle and hover use the same
            // up-change colour.
            _drawnUpvotes = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.XLargeNumberFont.NonResizableFont,
                HoverForeColor = Main.CurrentTheme.TickerTape_Change_UpColor,
                IdleForeColor = Main.CurrentTheme.TickerTape_Change_UpColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near
            };
            // Clickable upvote icon; MouseMove swaps its Image between the theme's idle and hover
            // bitmaps.
            _drawnUpvotesImage = new DrawnImageControl
            {
                BorderType = DrawnImageBorderType.Both,
                BorderColor = Main.CurrentTheme.GroupBox_BorderColor,
                Rect = new Rectangle(0, 0, 16, 16),
                SizeMode = DrawnImageSizeMode.StretchImage,
                Image = Main.CurrentTheme.Community_Comment_UpVote_Idle
            };
            // Its Text also holds the toggle state: MouseClick compares it with the translated
            // "Reply" to decide whether to open or close the reply box.
            _drawnReplyButton = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.NormalFont.NonResizableFont,
                HoverForeColor = Main.CurrentTheme.LinkLabelForeColorFocus,
                IdleForeColor = Main.CurrentTheme.LinkLabelForeColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                Text = TcTextTranslation.ArabizingFormText("Reply", 4)
            };
            _drawnDeleteButton = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.NormalFont.NonResizableFont,
                IdleForeColor = Main.CurrentTheme.CurrentRangeBar_DownColor,
                HoverForeColor = Main.CurrentTheme.TickerTape_Change_DownColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                Text = TcTextTranslation.ArabizingFormText("Delete", 5)
            };
            // Rounded note with its own padding; the Paint handler also fills a rounded path
            // behind it in the same note colour.
            _drawnDeletedText = new DrawnLabelControl
            {
                Font = Main.CurrentTheme.NormalFont.NonResizableFont,
                IdleBackColor1 = Main.CurrentTheme.TechnicalSupport_NoteBackColor,
                HoverForeColor = Main.CurrentTheme.TechnicalSupport_NoteForeColor,
                IdleForeColor = Main.CurrentTheme.TechnicalSupport_NoteForeColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                RoundedRect = true,
                Padding = new System.Windows.Forms.Padding(5),
                Text = TcTextTranslation.ArabizingFormText("PublishedIdea_Comment_DeletedCommentText", 7)
            };
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Copies the comment data into the drawn labels; it runs from the constructor and once
        /// more on the first paint.
        /// </summary>
        private void FillCommentInfo()
        {
            // The download starts only for a non-empty URL; otherwise the theme's default avatar
            // stays.
            if (!string.IsNullOrEmpty(_analysisCommentInfo.AvatarURL))
                DownloadImageRequest(DownloadAuthorAvatarImage_CallBack, _analysisCommentInfo.AvatarURL);

            _drawnAuthorName.Text = _analysisCommentInfo.AuthorName;
            _drawnDate.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(
                _analysisCommentInfo.CreatedAt.ToString());
            // Right-to-left direction is enforced on the text only when the control's RightToLeft
            // is Yes.
            _drawnText.Text = TextUtils.
                InforceRightToLeftDirectionForArarbicString(RightToLeft == RightToLeft.Yes, _analysisCommentInfo.Text);
            // Text is the "Upvotes_Label" prefix followed directly by the count, so a count of 3
            // gives "Upvotes_Label3"; UpVoteComment_CallBack rewrites it with the "Upvoted_Label"
            // prefix.
            _drawnUpvotes.Text = string.Format("{0}{1}", "Upvotes_Label", _analysisCommentInfo.UpVotes);
        }

        /// <summary>
        /// Lays out the elements in a chain, each position derived from the previous element's
        /// measured Rect, then sets Height. For a top-level comment the avatar sits at (10,10) at
        /// 28×28 and the name at (48,12). The date sits at 48 plus the name width plus 10, at y 18,
        /// and the text at x 48 below the name.
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            int childCommentXLocation;
            // Only replies are indented by level; a comment without a ParentIdentifier always
            // starts at x 10.
            if (!string.IsNullOrEmpty(_analysisCommentInfo.ParentIdentifier))
                childCommentXLocation = GetChildCommentXLocation(_analysisCommentInfo.Level);
            else
                childCommentXLocation = 10;

            //Author image.
            Point location = new Point(childCommentXLocation, 10);
            Size size = new Size(28, 28);
            _drawnAuthorAvatar.Prepare(g, this.ClientRectangle, location, size);

            //Author name.
            location = new Point(location.X + size.Width + 10, 12);
            // Name may use the rest of the width, less a 5-pixel right margin.
            int maxwWidth = this.Width - location.X - 5;
            _drawnAuthorName.Prepare(g, this.ClientRectangle, location, maxwWidth);

            //Date.
            location = new Point(location.X + _drawnAuthorName.Rect.Width + 10, location.Y + 6);
            // Date gets the whole control width as its limit, not the width remaining after the
            // name.
            _drawnDate.Prepare(g, this.ClientRectangle, location, this.Width);

            //Text.
            location = new Point(location.X - _drawnAuthorName.Rect.Width - 10, _drawnAuthorName.Rect.Bottom + 5);
            // The location step above subtracts the date's offset again, so the text starts under
            // the author name, 5 pixels below it, and wraps within the width less a 20-pixel
            // margin.
            maxwWidth = this.Width - location.X - 20;
            _drawnText.Prepare(g, this.ClientRectangle, location, maxwWidth);

            //Up voted image.
            location = new Point(location.X, _drawnText.Rect.Bottom + 5);
            // Icon and count share one position because only one of them is painted, chosen by
            // UpVoted.
            size = new Size(16, 16);
            _drawnUpvotesImage.Prepare(g, this.ClientRectangle, location, size);

            //Up voted.
            location = new Point(location.X, _drawnText.Rect.Bottom + 5);
            _drawnUpvotes.Prepare(g, this.ClientRectangle, location, this.Width);

            // For author, up voted numbers only
            int upVotesWidth = !_analysisCommentInfo.UpVoted ? size.Width : _drawnUpvotes.Rect.Width;                                                   
            var replyButtonPin = _isInMode ? location.X : location.X + 6 + upVotesWidth;
            
            //Reply button.
            location = new Point(replyButtonPin, _drawnUpvotesImage.Rect.Top);
            _drawnReplyButton.Prepare(g, this.ClientRectangle, location, this.Width);

            // Delete button comes after reply button.
            Point _drawnDeleteButtonLocation = _analysisCommentInfo.Level >= AnalysisService.Instance.AnalysisCommentsMaximumLevel ? location : new Point((location.X + _drawnReplyButton.Rect.Width + 6), _drawnReplyButton.Rect.Top);
            _drawnDeleteButton.Prepare(g, this.ClientRectangle, _drawnDeleteButtonLocation, this.Width);

            // Deleted note reuses the indent and top of the avatar; it is laid out for every
            // comment, and painting chooses between it and the other elements.
            location = new Point(childCommentXLocation, 10);
            //Deleted.
            _drawnDeletedText.Prepare(g, this.ClientRectangle, location, this.Width);

            // A deleted comment collapses to a fixed 45 pixels, the same as the MinimumSize
            // height; otherwise Height is the bottom of the upvote row plus 2.
            Height = !_analysisCommentInfo.IsDeleted ? _drawnUpvotes.Rect.Bottom + 2 : 45;
        }

        /// <summary>
        /// Reply indent: 45 for level 2 or lower (including 0 and negative levels), plus 25 for
        /// each level above 2. Level 3 gives 70 and level 5 gives 120; recursion depth grows with
        /// the level.
        /// </summary>
        private int GetChildCommentXLocation(int level)
        {
            int initialX = 45;
            int extraAdjustment = 25;
            if (level <= 2)
                return initialX;
            return GetChildCommentXLocation(level - 1) + extraAdjustment;
        }

        /// <summary>
        /// Starts DownloadImage through the delegate's BeginInvoke so the caller does not wait; the
        /// image reaches the control only through callBack.
        /// </summary>
        private void DownloadImageRequest(DelegatebuildImageLoader_CallBack callBack, string url)
        {
            DelegateDownloadImage func = DownloadImage;
            func.BeginInvoke(callBack, url, null, null);
        }

        /// <summary>
        /// Runs off the UI thread: the loader call blocks here, then Control.BeginInvoke hands the
        /// callback to the UI thread. If the control was disposed or has no handle by then, the
        /// image is dropped, since BeginInvoke needs a handle.
        /// </summary>
        private void DownloadImage(DelegatebuildImageLoader_CallBack callBack, string id)
        {
            Image image = null;

            image = TickerChartLive.Loaders.TcDataLoader.GetImage(id);

            if (IsDisposed || !this.IsHandleCreated)
                return;

            DelegatebuildImageLoader_CallBack callbackDelegate = callBack;
            this.BeginInvoke(callbackDelegate, new object[] { image });
        }

        delegate void DelegatebuildImageLoader_CallBack(Image image);

        delegate void DelegateDownloadImage(DelegatebuildImageLoader_CallBack callBack, string id);

        /// <summary>
        /// Runs on the UI thread, and a null image leaves the default avatar. The image is scaled
        /// once to the avatar's Rect size over BackColor and then drawn unscaled.
        /// </summary>
        private void DownloadAuthorAvatarImage_CallBack(Image image)
        {
            if (!IsDisposed && image != null)
            {
                _drawnAuthorAvatar.SizeMode = DrawnImageSizeMode.NoScale;
                _drawnAuthorAvatar.Image = Common.DrawingUtils.ScaleImage(image, _drawnAuthorAvatar.Rect.Size, BackColor);
                Invalidate();
            }
        }

        /// <summary>
        /// Opens the reply box. It places a 500×80 multiline text box under Reply and a Post button
        /// 10 pixels below it, grows Height to fit, relabels the link and asks the container to
        /// relayout.
        /// </summary>
        private void HandleShownAddReplyControls()
        {
            // Start X adds Location.X to the level indent, plus 35 for a reply; a level-3 reply at
            // Location.X 0 gets 0 + 70 + 35 = 105.
            var commentXLocation = Location.X + GetChildCommentXLocation(_analysisCommentInfo.Level);
            if (!string.IsNullOrEmpty(_analysisCommentInfo.ParentIdentifier))
                commentXLocation += 35;
            _innerControlsTextBox = new CustomTextBox { Location = new Point(commentXLocation, _drawnReplyButton.Rect.Bottom + 5) };
            _innerControlsTextBox.InnerTextBox.Multiline = true;
            _innerControlsTextBox.Size = new Size(500, 80);
            _innerControlsTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Comment", 2);
            _btnAddComment = new CustomButton()
            {
                Size = new Size(GlobalFlags.IsArabic ? 80 : 120, 23),
                Location = new Point(commentXLocation, _innerControlsTextBox.Bottom + 10),
                TabStop = false,
                NonResizableFont = true,
                Text = TcTextTranslation.ArabizingFormText("ChartShare_Post", 1)
            };
            _btnAddComment.Click += BtnAddComment_Click;
            this.Controls.Add(_innerControlsTextBox);
            this.Controls.Add(_btnAddComment);
            // In Arabic each child control is mirrored: X becomes Width − X − control width, so
            // the 500-wide box at X 105 in a 755-wide control moves to 150.
            if (GlobalFlags.IsArabic)
            {
                foreach (Control item in this.Controls)
                            item.Location = new Point(this.Width - item.Location.X - item.Width, item.Location.Y);
            }
            // Height now follows the Post button instead of the value from PrepareItems.
            Height = _btnAddComment.Bottom + 5;
            _drawnReplyButton.Text = TcTextTranslation.ArabizingFormText("HideReply", 6);
            if (ControlsUpdatedRequested != null)
                ControlsUpdatedRequested();
        }

        /// <summary>
        /// Closes the reply box. Controls.Clear removes the box and the Post button, the only child
        /// controls this code adds, and Height becomes Reply's bottom plus 5, not the +2 used by
        /// PrepareItems.
        /// </summary>
        private void HandleHiddenAddReplyControls()
        {
            Controls.Clear();
            Height = _drawnReplyButton.Rect.Bottom + 5;
            _drawnReplyButton.Text = TcTextTranslation.ArabizingFormText("Reply", 4);
            if (ControlsUpdatedRequested != null)
                ControlsUpdatedRequested();
        }

        /// <summary>
        /// Posting leaves the reply box open and filled; what follows is up to the subscriber.
        /// </summary>
        private void BtnAddComment_Click(object sender, EventArgs e)
        {
            if (ChildCommentAdded != null)
                ChildCommentAdded(_analysisCommentInfo.Identifier, _innerControlsTextBox.Text);
        }

        /// <summary>
        /// Handles the upvote response. On an expired session it only hides the community tooltips.
        /// On success it marks the comment upvoted, takes the new count from response.Data and sets
        /// _needDraw, so PrepareItems reruns and moves Reply after the count label.
        /// </summary>
        private void UpVoteComment_CallBack(LoaderResponse<string> response)
        {
            if (response.IsSessionExpired)
            {
                ToolTipService.Instance.Hide(ToolTipType.CommunityToolTips);
                return;
            }
            if (response != null && response.IsSuccess)
            {
                _analysisCommentInfo.UpVoted = true;
                _analysisCommentInfo.UpVotes = ConversionUtils.ToInt(response.Data);
                _drawnUpvotes.Text = string.Format("{0}{1}", "Upvoted_Label", _analysisCommentInfo.UpVotes);
                _needDraw = true;
                // Refresh repaints at once, so the new layout and count appear without waiting for
                // a queued paint.
                Refresh();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Steps run in order: the one-time data refill, layout if dirty, the rounded background,
        /// then the elements on top. Any exception is logged and swallowed, which can leave a
        /// partly drawn comment instead of an unhandled error.
        /// </summary>
        private void PreviewAnalysisCommentControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!this._isDisabled)
                {
                    FillCommentInfo();
                    this._isDisabled = true;
                }

                // Later paints reuse the measured Rects, and the mouse handlers read them too, so
                // they keep their last-prepared values until _needDraw is set again.
                if (_needDraw)
                {
                    PrepareItems(e.Graphics);
                    _needDraw = false;
                }
                // Antialiasing is used only for the rounded background and is restored before the
                // elements are drawn.
                SmoothingMode previousSmoothingMode = e.Graphics.SmoothingMode;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (_analysisCommentInfo.IsDeleted)
                {
                    using (GraphicsPath path = DrawingUtils.RoundedRectangle(_drawnDeletedText.Rect, 9, 0))
                        using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.TechnicalSupport_NoteBackColor))
                            e.Graphics.FillPath(brush, path);
                }
                else
                {
                    // Bubble covers the union of the name, date and text Rects with a 9-pixel
                    // corner radius; the avatar and the upvote/Reply row lie outside it.
                    using (GraphicsPath path = DrawingUtils.RoundedRectangle(Rectangle.Union(Rectangle.Union(_drawnAuthorName.Rect, _drawnDate.Rect), _drawnText.Rect), 9, 0))
                        using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.Menu_SeparatorColor))
                            e.Graphics.FillPath(brush, path);
                }

                e.Graphics.SmoothingMode = previousSmoothingMode;

                if (!_analysisCommentInfo.IsDeleted)
                {
                    _drawnAuthorAvatar.Draw(e.Graphics);
                    _drawnAuthorName.Draw(e.Graphics);
                    _drawnText.Draw(e.Graphics);
                    // Date text is rebuilt on every paint so the relative time can change, but its
                    // Rect is not measured again.
                    _drawnDate.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(_analysisCommentInfo.CreatedAt.ToString());
                    _drawnDate.Draw(e.Graphics);

                    // The author sees neither upvote icon nor count; others see the icon until
                    // they upvote and the count afterwards.
                    if (!_isInMode)
                    {
                        if (!_analysisCommentInfo.UpVoted)
                            _drawnUpvotesImage.Draw(e.Graphics);
                        if (_analysisCommentInfo.UpVoted)
                            _drawnUpvotes.Draw(e.Graphics);
                    }

                    // Reply is painted only below the maximum comment level, the same limit
                    // MouseClick checks.
                    if (_analysisCommentInfo.Level < AnalysisService.Instance.AnalysisCommentsMaximumLevel)
                    {
                        _drawnReplyButton.Draw(e.Graphics);
                    }

                    if (_isInMode)
                    {
                        _drawnDeleteButton.Draw(e.Graphics);
                    }                   
                }
                else
                {
                    _drawnDeletedText.Draw(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Tracks hover for each clickable element with enter/leave checks, so Invalidate and
        /// tooltip Show/Hide fire only on crossing an element's edge, not on every move. The hand
        /// cursor follows whether any element is hovered.
        /// </summary>
        private void PreviewAnalysisCommentControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Entering the author name shows the author tooltip, anchored to the name's screen
            // rectangle.
            if (!_analysisCommentInfo.IsDeleted && !_drawnAuthorName.IsMouseHover && _drawnAuthorName.Rect.Contains(e.Location))
            {
                _drawnAuthorName.IsMouseHover = true;
                Invalidate();
                PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = _analysisCommentInfo.AuthorNickName;
                ToolTipService.Instance.Show(PublishedIdeaAuthorToolTip.Instance, this, this.RectangleToScreen(_drawnAuthorName.Rect));
            }
            else if (!_analysisCommentInfo.IsDeleted && _drawnAuthorName.IsMouseHover && !_drawnAuthorName.Rect.Contains(e.Location))
            {
                _drawnAuthorName.IsMouseHover = false;
                Invalidate();
                ToolTipService.Instance.Hide(ToolTipType.PublishedIdeaAuthorToolTip);
            }
            // Icon hover applies only when the icon is painted: the viewer is not the author and
            // has not upvoted.
            bool isMouseHovered;
            if (!_isInMode && !_analysisCommentInfo.UpVoted) 
                isMouseHovered = true;
            else 
                isMouseHovered = false;

            if ((isMouseHovered) && !_drawnUpvotesImage.IsMouseHover && _drawnUpvotesImage.Rect.Contains(e.Location))
            {
                _drawnUpvotesImage.IsMouseHover = true;
                _drawnUpvotesImage.Image = Main.CurrentTheme.Community_Comment_UpVote_Hover;
                Invalidate();
                CustomTextToolTip.Instance.ToolTipText = TcTextTranslation.ArabizingFormText("PublishedIdea_Comment_UpVote_Tooltip", 3);
                // Tooltip's right edge sits at the icon's left edge, and its top 5 pixels below
                // the icon.
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.PointToScreen(new Point(_drawnUpvotesImage.Rect.Left - CustomTextToolTip.Instance.Width, _drawnUpvotesImage.Rect.Bottom + 5)));
            }
            else if ((isMouseHovered) && _drawnUpvotesImage.IsMouseHover && !_drawnUpvotesImage.Rect.Contains(e.Location))
            {
                _drawnUpvotesImage.IsMouseHover = false;
                _drawnUpvotesImage.Image = Main.CurrentTheme.Community_Comment_UpVote_Idle;
                Invalidate();
                ToolTipService.Instance.Hide(ToolTipType.PublishedIdeaCommentUpVoteToolTip);
            }
            // Once upvoted, hovering the count shows a different tooltip at the same position.
            if (_analysisCommentInfo.UpVoted && !_drawnUpvotes.IsMouseHover && _drawnUpvotes.Rect.Contains(e.Location))
            {
                _drawnUpvotes.IsMouseHover = true;
                Invalidate();
                CustomTextToolTip.Instance.ToolTipText = TcTextTranslation.ArabizingFormText("PublishedIdea_Comment_UpVoted_Tooltip", 15);
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.PointToScreen(new Point(_drawnUpvotesImage.Rect.Left - CustomTextToolTip.Instance.Width, _drawnUpvotesImage.Rect.Bottom + 5)));
            }
            else if (_analysisCommentInfo.UpVoted && _drawnUpvotes.IsMouseHover && !_drawnUpvotes.Rect.Contains(e.Location))
            {
                _drawnUpvotes.IsMouseHover = false;
                Invalidate();
                ToolTipService.Instance.Hide(ToolTipType.PublishedIdeaCommentUpVoteToolTip);
            }
            // Reply and Delete only change their hover colour; they have no tooltip.
            if (!_drawnReplyButton.IsMouseHover && _drawnReplyButton.Rect.Contains(e.Location))
            {
                _drawnReplyButton.IsMouseHover = true;
                Invalidate();
            }
            else if (_drawnReplyButton.IsMouseHover)
            {
                if (!_drawnReplyButton.Rect.Contains(e.Location))
                {
                    _drawnReplyButton.IsMouseHover = false;
                    Invalidate();
                }
            }

            if (!_drawnDeleteButton.IsMouseHover && _drawnDeleteButton.Rect.Contains(e.Location))
            {
                _drawnDeleteButton.IsMouseHover = true;
                Invalidate();
            }
            else if (_drawnDeleteButton.IsMouseHover)
            {
                if (!_drawnDeleteButton.Rect.Contains(e.Location))
                {
                    _drawnDeleteButton.IsMouseHover = false;
                    Invalidate();
                }
            }
            // Cursor is assigned only when it has to change.
            bool cursorHandNeeded = _drawnAuthorName.IsMouseHover || _drawnUpvotesImage.IsMouseHover || _drawnReplyButton.IsMouseHover || _drawnDeleteButton.IsMouseHover || _drawnUpvotes.IsMouseHover;

            if (Cursor != Cursors.Hand && cursorHandNeeded)
            {
                Cursor = Cursors.Hand;
            }
            else if (Cursor != Cursors.Default && !cursorHandNeeded)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears every hover flag and resets the cursor; only the author tooltip is hidden here.
        /// </summary>
        private void PreviewAnalysisCommentControl_MouseLeave(object sender, EventArgs e)
        {
            if (_drawnAuthorName.IsMouseHover)
            {
                ToolTipService.Instance.Hide(ToolTipType.PublishedIdeaAuthorToolTip);
            }
            _drawnAuthorName.IsMouseHover = false;
            _drawnReplyButton.IsMouseHover = false;
            _drawnDeleteButton.IsMouseHover = false;
            _drawnUpvotesImage.IsMouseHover = false;
            _drawnReplyButton.IsMouseHover = false;
            _drawnDeleteButton.IsMouseHover = false;
            _drawnUpvotes.IsMouseHover = false;

            if (Cursor != Cursors.Default)
                Cursor = Cursors.Default;

            Invalidate();
        }

        /// <summary>
        /// Any click first needs a publisher profile: without one a modal profile dialog opens, and
        /// the click is dropped unless a profile exists when it closes. After that the first
        /// matching target wins, in the order upvote, delete, reply.
        /// </summary>
        private void PreviewAnalysisCommentControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (!PublishChartService.IsUserHavePublisherProfile)
            {
                var publisherIDDialog = new PublishChartPublisherProfileDialog();
                publisherIDDialog.ShowDialog(this);
                if (!PublishChartService.IsUserHavePublisherProfile)
                    return;
            }

            if (!_isInMode && !_analysisCommentInfo.UpVoted && _drawnUpvotesImage.Rect.Contains(e.Location))
            {
                // Nothing changes locally until the service answers through
                // UpVoteComment_CallBack.
                AnalysisService.Instance.UpVoteComment(_analysisCommentInfo.Identifier, UpVoteComment_CallBack);
                return;
            }

            if (_isInMode && !_analysisCommentInfo.IsDeleted && _drawnDeleteButton.Rect.Contains(e.Location))
            {
                if (CommentDeleted != null)
                    CommentDeleted.Invoke(_analysisCommentInfo.Identifier, _analysisCommentInfo.Level);
                return;
            }

            if (!_analysisCommentInfo.IsDeleted && _analysisCommentInfo.Level < AnalysisService.Instance.AnalysisCommentsMaximumLevel && _drawnReplyButton.Rect.Contains(e.Location))
            {
                // Link text is the open/closed state: the translated "Reply" means closed, so the
                // box opens; any other text, such as the "HideReply" label, closes it.
                if (_drawnReplyButton.Text == TcTextTranslation.ArabizingFormText("Reply", 4))
                {
                    HandleShownAddReplyControls();
                }
                else
                {
                    HandleHiddenAddReplyControls();
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            MaximumSize = new Size(0, 0);
            MinimumSize = new Size(0, 45);
            AutoSize = true;
        }

        #endregion Component Designer generated code
    }
}
