/*
 * Renders one community analysis as a clickable preview card with a title, symbol, period,
 * relative publish date, thumbnail, author, social counters and description. The constructor runs
 * four steps in a fixed order. InitDesign builds the child controls at left-to-right positions.
 * SetControlsDirection switches Arabic to right-to-left. FillAnalysisInfo writes the texts and
 * restacks every row from the measured heights above it. UpdateLayout then mirrors the final X
 * positions for Arabic. Hover events from almost every child feed one IsMouseHover flag that
 * recolours the card border, and clicks either raise events, open portal links or show tooltips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Common.TimeUtilites;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.ToolTips;
using TickerChartLive.Services;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Community.Analysis;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public partial class PreviewAnalysisControl : UserControl
    {
        #region Public Events

        /// <summary>
        /// The point is the spot just below the three-dots control, in the coordinates of the group
        /// box that holds it.
        /// </summary>
        public delegate void ContextMenuIsOpenRequested(object sender, Point location);

        /// <summary>
        /// Raised only from ctrlVerticalThreeDotsClicked, and only when at least one handler is
        /// attached.
        /// </summary>
        public event ContextMenuIsOpenRequested ContextMenuOpenRequested;
        /// <summary>
        /// Raised only by clicks on the group box surface itself, because WinForms does not pass a
        /// child control's click up to its parent.
        /// </summary>
        public event EventHandler AnalysisClicked;

        #endregion

        #region Members
        /// <summary>
        /// Every click and hover handler reads this property when it runs, so after
        /// UpdateAnalysisInfo those handlers use the new info.
        /// </summary>
        public AnalysisInfo AnalysisInfo { get; private set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// analysisInfo must not be null, because FillAnalysisInfo reads its members without
        /// checking.
        /// </summary>
        public PreviewAnalysisControl(AnalysisInfo analysisInfo)
        {
            // Must be set before InitDesign, which sizes the group box as Height minus this
            // padding.
            _panelBottomPadding = 15;

            AnalysisInfo = analysisInfo;

            // InitDesign sizes its children from Width and Height, so it has to run after
            // InitializeComponent.
            InitializeComponent();
            InitDesign();
            SetControlsDirection();
            // Must run after InitDesign so the controls exist, and before UpdateLayout so that the
            // mirroring uses the final positions and AutoSize widths.
            FillAnalysisInfo();
            UpdateLayout();
            // Each repaint recomputes the publish-date text so the relative time keeps up with the
            // clock.
            Paint += PreviewAnalysisControl_Paint;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the control tree: the group box holds the header row and a content panel. The
        /// panel holds the thumbnail, avatar, author, social control and description, and the
        /// thumbnail holds the play and empty overlays. Each position set here is relative to its
        /// parent and is laid out left to right.
        /// </summary>
        private void InitDesign()
        {
            m_grpDrawing = new CustomGroupBox();
            m_ctrlPanelDrawingComments = new CustomPanel();
            m_lnkAnalysisTitle = new CustomLinkLabel();
            m_ctrlVerticalTreeDotsDrawing = new VerticalThreeDotsControl();
            m_lnkAnalysisSymbol = new CustomLinkLabel();
            m_lblCommentInterval = new CustomLabel();
            m_lblPublishedDate = new CustomLabel();
            m_picThumbnail = new PictureBox();
            m_picEmptyThumbnail = new PictureBox();
            m_picPlayButton = new PictureBox();
            m_picAnalysisAuthorAvatar = new PictureBox();
            m_lnkAnalysisAuthor = new CustomLinkLabel();
            // The social control gets the analysis at creation and is kept in the property. The
            // rest of this method configures it through the local variable.
            AnalysisSocialCommunicationWaysControl analysisSocialCommunicationWaysControl = new AnalysisSocialCommunicationWaysControl(AnalysisInfo);
            AnalysisSocialCommunicationWaysControl = analysisSocialCommunicationWaysControl;
            m_lblDescription = new LabelWithLineHeightControl();
            // See more opens the same community page as a click on the title.
            m_lblDescription.SeeMoreClicked += LblDescriptionOnSeeMoreClicked;

            // Layout stays suspended while dozens of properties are set, and is resumed and run
            // once at the end.
            SuspendLayout();

            #region m_grpDrawing

            m_grpDrawing.Location = new Point(0, 0);
            // With Height 400, for example, the group box is 385 tall, which leaves a 15 px strip
            // below the card. It is also one pixel narrower than the control.
            m_grpDrawing.Size = new Size(Width - 1, Height - _panelBottomPadding);
            m_grpDrawing.ShowBorder = true;
            m_grpDrawing.RoundedUpSharpBottomRectangle = true;
            m_grpDrawing.BorderRoundingRadius = 10;
            m_grpDrawing.MouseEnter += _MouseEnter;
            m_grpDrawing.MouseLeave += _MouseLeave;
            m_grpDrawing.MouseClick += _MouseClick;
            m_grpDrawing.BodyBackColor = Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            #endregion
            #region m_lnkAnalysisTitle
            m_lnkAnalysisTitle.BackColor = Color.Transparent;
            m_lnkAnalysisTitle.Location = new Point(10, 12);
            // Width minus 40 leaves room for the three-dots control at Width minus 30.
            // FillAnalysisInfo trims the title to fit this maximum box.
            m_lnkAnalysisTitle.MaximumSize = new Size(Width - 40, _analysisNameMaxHeightPx);
            m_lnkAnalysisTitle.AutoSize = true;
            m_lnkAnalysisTitle.TabStop = false;
            m_lnkAnalysisTitle.FontMapper = Main.CurrentTheme.LargeBoldFont;
            m_lnkAnalysisTitle.NonResizableFont = true;
            m_lnkAnalysisTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_lnkAnalysisTitle.VisitedLinkColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lnkAnalysisTitle.LinkColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lnkAnalysisTitle.ActiveLinkColor = Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            m_lnkAnalysisTitle.MouseEnter += _MouseEnter;
            m_lnkAnalysisTitle.MouseLeave += _MouseLeave;
            m_lnkAnalysisTitle.Click += LnkTitle_Click;

            #endregion
            #region m_ctrlVerticalTreeDotsDrawing
            // Placed near the right edge, two pixels below the title's top.
            m_ctrlVerticalTreeDotsDrawing.Location = new Point(Width - 30, m_lnkAnalysisTitle.Top + 2);
            m_ctrlVerticalTreeDotsDrawing.VerticalThreeDotsToolTipText = TcTextTranslation.ArabizingFormText("Hide Idea From Your List", 18);
            m_ctrlVerticalTreeDotsDrawing.VerticalThreeDotsClicked += ctrlVerticalThreeDotsClicked;
            m_ctrlVerticalTreeDotsDrawing.MouseEnter += _MouseEnter;
            m_ctrlVerticalTreeDotsDrawing.MouseLeave += _MouseLeave;
            #endregion
            #region m_lnkAnalysisSymbol

            m_lnkAnalysisSymbol.BackColor = Color.Transparent;
            // Provisional: FillAnalysisInfo moves this below the title once the AutoSize title has
            // its real height.
            m_lnkAnalysisSymbol.Location = new Point(10, m_lnkAnalysisTitle.Bottom + 10);
            m_lnkAnalysisSymbol.MaximumSize = new Size(240, 22);
            m_lnkAnalysisSymbol.TabStop = false;
            m_lnkAnalysisSymbol.AutoSize = true;
            m_lnkAnalysisSymbol.FontMapper = Main.CurrentTheme.NormalFont;
            m_lnkAnalysisSymbol.NonResizableFont = true;
            m_lnkAnalysisSymbol.TextAlign = ContentAlignment.BottomLeft;
            m_lnkAnalysisSymbol.VisitedLinkColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lnkAnalysisSymbol.LinkColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lnkAnalysisSymbol.ActiveLinkColor = Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            m_lnkAnalysisSymbol.BorderStyle = BorderStyle.None;
            m_lnkAnalysisSymbol.MouseEnter += _MouseEnter;
            m_lnkAnalysisSymbol.MouseLeave += _MouseLeave;
            m_lnkAnalysisSymbol.LinkClicked += LnkSymbol_LinkClicked;

            #endregion
            #region m_lblCommentInterval
            m_lblCommentInterval.BackColor = Color.Transparent;
            m_lblCommentInterval.Size = new Size(110, 16);
            // Provisional, because the symbol text is not yet known. The label stays hidden unless
            // FillAnalysisInfo finds a non-empty interval.
            m_lblCommentInterval.Location = new Point(m_lnkAnalysisSymbol.Right + 5, m_lnkAnalysisSymbol.Top + 8);
            m_lblCommentInterval.TabStop = false;
            m_lblCommentInterval.TextAlign = ContentAlignment.BottomLeft;
            m_lblCommentInterval.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lblCommentInterval.FontMapper = Main.CurrentTheme.SmallFont;
            m_lblCommentInterval.NonResizableFont = true;
            m_lblCommentInterval.BorderStyle = BorderStyle.None;
            m_lblCommentInterval.MouseEnter += _MouseEnter;
            m_lblCommentInterval.MouseLeave += _MouseLeave;
            m_lblCommentInterval.Visible = false;

            #endregion
            #region m_lblPublishedDate
            m_lblPublishedDate.BackColor = Color.Transparent;
            m_lblPublishedDate.Size = new Size(100, 16);
            // Right-aligned with a 10 px margin. For example, a group width of 299 gives X = 299 -
            // 100 - 10 = 189.
            m_lblPublishedDate.Location = new Point(m_grpDrawing.Width - m_lblPublishedDate.Width - 10, m_lnkAnalysisSymbol.Top + 8);
            m_lblPublishedDate.TabStop = false;
            m_lblPublishedDate.TextAlign = ContentAlignment.BottomRight;
            m_lblPublishedDate.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lblPublishedDate.FontMapper = Main.CurrentTheme.SmallFont;
            m_lblPublishedDate.NonResizableFont = true;
            m_lblPublishedDate.BorderStyle = BorderStyle.None;
            m_lblPublishedDate.MouseEnter += _MouseEnter;
            m_lblPublishedDate.MouseLeave += _MouseLeave;

            #endregion
            #region m_ctrlPanelDrawingComments
            m_ctrlPanelDrawingComments.Location = new Point(1, m_lnkAnalysisSymbol.Bottom + 2);
            // The panel fills the group box below the symbol row. FillAnalysisInfo recomputes its
            // top and height.
            m_ctrlPanelDrawingComments.Size = new Size(m_grpDrawing.Width - 2, m_grpDrawing.Height - m_ctrlPanelDrawingComments.Top);
            m_ctrlPanelDrawingComments.BackColor = Color.Transparent;
            m_ctrlPanelDrawingComments.BorderStyle = BorderStyle.None;
            m_ctrlPanelDrawingComments.ContentContainer.MouseEnter += _MouseEnter;
            m_ctrlPanelDrawingComments.ContentContainer.MouseLeave += _MouseLeave;
            #endregion
            #region m_picThumbnail

            m_picThumbnail.Location = new Point(10, 3);
            // Spans the group width minus 10 px on each side. Image stays null until LoadAsync
            // succeeds.
            m_picThumbnail.Size = new Size(m_grpDrawing.Width - 20, m_thumbnailHeightPx);
            m_picThumbnail.BackColor = Color.Transparent;
            m_picThumbnail.CausesValidation = false;
            m_picThumbnail.SizeMode = PictureBoxSizeMode.StretchImage;
            m_picThumbnail.ForeColor = SystemColors.ActiveCaptionText;
            m_picThumbnail.BorderStyle = BorderStyle.FixedSingle;
            m_picThumbnail.TabStop = false;
            m_picThumbnail.Image = null;
            m_picThumbnail.MouseLeave += PicThumbnail_MouseLeave;
            m_picThumbnail.MouseEnter += PicThumbnail_MouseEnter;
            m_picThumbnail.Click += PicThumbnail_Click;

            #endregion

            #region m_picStaticPlayButton

            m_picPlayButton.BackColor = Color.Transparent;
            m_picPlayButton.Image = Main.CurrentTheme.Community_Video_Image;
            // Centres the button in the thumbnail using the button's current size. For example, a
            // 279 px thumbnail and a 100 px button give X = 89.
            m_picPlayButton.Location = new Point((m_picThumbnail.Width - m_picPlayButton.Width) / 2, (m_picThumbnail.Height - m_picPlayButton.Height) / 2);
            m_picPlayButton.SizeMode = PictureBoxSizeMode.Zoom;
            // Shown by FillAnalysisInfo only when the analysis has a video URL.
            m_picPlayButton.Visible = false;
            m_picPlayButton.MouseEnter += PicThumbnail_MouseEnter;
            m_picPlayButton.Click += PicThumbnail_Click;

            #endregion

            #region m_picEmptyThumbnail

            m_picEmptyThumbnail.BackColor = Color.Transparent;
            m_picEmptyThumbnail.CausesValidation = false;
            m_picEmptyThumbnail.ForeColor = SystemColors.ActiveCaptionText;
            m_picEmptyThumbnail.BorderStyle = BorderStyle.None;
            m_picEmptyThumbnail.TabStop = false;
            m_picEmptyThumbnail.Image = Main.CurrentTheme.Community_Empty_Image;
            // Sized exactly to the theme image and then centred in the thumbnail, so CenterImage
            // shows the image unscaled.
            m_picEmptyThumbnail.Size = new Size(m_picEmptyThumbnail.Image.Width, m_picEmptyThumbnail.Image.Height);
            m_picEmptyThumbnail.Location = new Point(m_picThumbnail.Width / 2 - m_picEmptyThumbnail.Width / 2, m_picThumbnail.Height / 2 - m_picEmptyThumbnail.Height / 2);
            m_picEmptyThumbnail.SizeMode = PictureBoxSizeMode.CenterImage;
            m_picEmptyThumbnail.MouseLeave += PicThumbnail_MouseLeave;
            m_picEmptyThumbnail.MouseEnter += PicThumbnail_MouseEnter;

            #endregion
            #region m_picAnalysisAuthorAvatar 

            m_picAnalysisAuthorAvatar.BackColor = Color.Transparent;
            m_picAnalysisAuthorAvatar.CausesValidation = false;
            m_picAnalysisAuthorAvatar.SizeMode = PictureBoxSizeMode.StretchImage;
            m_picAnalysisAuthorAvatar.ForeColor = SystemColors.ActiveCaptionText;
            // Sits 15 px below the thumbnail. The theme placeholder set below stays unless an
            // avatar URL is loaded.
            m_picAnalysisAuthorAvatar.Location = new Point(10, m_picThumbnail.Bottom + 15);
            m_picAnalysisAuthorAvatar.BorderStyle = BorderStyle.None;
            m_picAnalysisAuthorAvatar.Size = new Size(28, 28);
            m_picAnalysisAuthorAvatar.TabStop = false;
            m_picAnalysisAuthorAvatar.Image = Main.CurrentTheme.Chart_Signature_Avatar;
            m_picAnalysisAuthorAvatar.MouseLeave += _MouseLeave;
            m_picAnalysisAuthorAvatar.MouseEnter += _MouseEnter;

            #endregion
            #region m_lnkAnalysisAuthor

            m_lnkAnalysisAuthor.BackColor = Color.Transparent;
            m_lnkAnalysisAuthor.Location = new Point(m_picAnalysisAuthorAvatar.Right + 10, m_picThumbnail.Bottom + 15);
            m_lnkAnalysisAuthor.AutoSize = true;
            m_lnkAnalysisAuthor.MaximumSize = new Size(230, 30);
            m_lnkAnalysisAuthor.NonResizableFont = true;
            m_lnkAnalysisAuthor.FontMapper = Main.CurrentTheme.LargeBoldFont;
            m_lnkAnalysisAuthor.TabStop = false;
            m_lnkAnalysisAuthor.TextAlign = ContentAlignment.MiddleLeft;
            m_lnkAnalysisAuthor.VisitedLinkColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lnkAnalysisAuthor.LinkColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lnkAnalysisAuthor.ActiveLinkColor = Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            m_lnkAnalysisAuthor.BorderStyle = BorderStyle.None;
            // The author link has its own hover handlers, which also show and hide the author
            // tooltip.
            m_lnkAnalysisAuthor.MouseEnter += LnkAuthor_MouseEnter;
            m_lnkAnalysisAuthor.MouseLeave += LnkAuthor_MouseLeave;
            #endregion
            analysisSocialCommunicationWaysControl.BackColor = Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            // The social control reports hover through its own events, which feed the same
            // card-wide hover state.
            analysisSocialCommunicationWaysControl.MouseEnterRequested += _MouseEnter;
            analysisSocialCommunicationWaysControl.MouseLeaveRequested += _MouseLeave;
            analysisSocialCommunicationWaysControl.CommentsClicked += AnalysisSocialCommunicationWaysControl_CommentsClicked;
            #region m_lblAnalysisDescription
            // Arabic text gets a taller line height, 30 px instead of 23.
            m_lblDescription.LineHeight = GlobalFlags.IsArabic ? 30 : 23;
            m_lblDescription.TextFont = Main.CurrentTheme.NormalFont.NonResizableFont;
            m_lblDescription.TextColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            m_lblDescription.SeeMoreText = TcTextTranslation.ArabizingFormText("See more >", 11);
            // Provisional size. FillAnalysisInfo resizes the description to fill the rest of the
            // panel.
            m_lblDescription.Size = new Size(m_grpDrawing.Width - 20, 40);
            m_lblDescription.Location = new Point(10, m_lnkAnalysisAuthor.Bottom + 10);
            // MouseMove is used here in place of MouseEnter. Repeated calls are cheap because the
            // IsMouseHover setter ignores a value that has not changed.
            m_lblDescription.MouseMove += _MouseEnter;
            m_lblDescription.MouseLeave += _MouseLeave;

            #endregion
            // The overlays are children of the thumbnail, so their locations are relative to it
            // and they draw on top of it.
            m_picThumbnail.Controls.Add(m_picPlayButton);
            m_picThumbnail.Controls.Add(m_picEmptyThumbnail);

            m_ctrlPanelDrawingComments.Controls.Add(m_picThumbnail);
            m_ctrlPanelDrawingComments.Controls.Add(m_picAnalysisAuthorAvatar);
            m_ctrlPanelDrawingComments.Controls.Add(m_lnkAnalysisAuthor);
            m_ctrlPanelDrawingComments.Controls.Add(analysisSocialCommunicationWaysControl);
            m_ctrlPanelDrawingComments.Controls.Add(m_lblDescription);

            m_grpDrawing.Controls.Add(m_lnkAnalysisTitle);
            m_grpDrawing.Controls.Add(m_ctrlVerticalTreeDotsDrawing);
            m_grpDrawing.Controls.Add(m_lnkAnalysisSymbol);
            m_grpDrawing.Controls.Add(m_lblCommentInterval);
            m_grpDrawing.Controls.Add(m_lblPublishedDate);
            m_grpDrawing.Controls.Add(m_ctrlPanelDrawingComments);

            Controls.Add(m_grpDrawing);

            ResumeLayout();
            // Runs layout once for everything added above.
            PerformLayout();
        }

        /// <summary>
        /// RightToLeft only affects text direction and alignment. Child positions are mirrored
        /// separately by UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false) return;
            RightToLeft = RightToLeft.Yes;
        }
        /// <summary>
        /// Fills the texts and restacks the card from top to bottom: title, then symbol, then the
        /// period and date row, then the content panel, then the author row and social control,
        /// then the description. Each row is placed from the Bottom of the row above it.
        /// </summary>
        private void FillAnalysisInfo()
        {
            var linkText = "";
            // When the label is already disposed no Graphics can be created, so the title text
            // stays empty.
            if (m_lnkAnalysisTitle.IsDisposed == false)
            {
                // The title is measured with the label's own font and cut to fit its MaximumSize
                // box.
                using (Graphics graphics = m_lnkAnalysisTitle.CreateGraphics())
                    linkText = TextUtils.TrimTextToASpecificSize(graphics, AnalysisInfo.Title, m_lnkAnalysisTitle.Font, m_lnkAnalysisTitle.MaximumSize);
            }

            // The helper receives the Arabic flag so the title reads right to left when Arabic is
            // on.
            m_lnkAnalysisTitle.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, linkText);

            // The AutoSize title now has its real height. For example, a title at top 12 that is
            // 24 px tall puts the symbol at 46.
            m_lnkAnalysisSymbol.Top = m_lnkAnalysisTitle.Bottom + 10;
            m_lnkAnalysisSymbol.Text = AnalysisService.Instance.GetAnalysisSymbolFormatted(AnalysisInfo);

            var interval = AnalysisService.GetAnalysisIntervalAsString(AnalysisInfo);
            // A null or empty interval leaves the period label hidden.
            if (string.IsNullOrEmpty(interval) == false)
            {
                m_lblCommentInterval.Top = m_lnkAnalysisSymbol.Top + 4;
                // Moves the label flush against the symbol's right edge, now that the symbol text
                // and width are known.
                m_lblCommentInterval.Left = m_lnkAnalysisSymbol.Right;
                m_lblCommentInterval.Text = string.Format(TcTextTranslation.ArabizingFormText("Period : {0}", 12), interval);
                m_lblCommentInterval.Visible = true;
            }
            m_lblPublishedDate.Top = m_lnkAnalysisSymbol.Top + 4;
            // The Paint handler later rewrites this text so it stays current.
            m_lblPublishedDate.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisInfo.CreatedAt.ToString());

            m_ctrlPanelDrawingComments.Top = m_lnkAnalysisSymbol.Bottom + 2;
            // The panel runs to one pixel above the group bottom. For example, a group height of
            // 385 and a panel top of 70 give a height of 314.
            m_ctrlPanelDrawingComments.Size = new Size(m_ctrlPanelDrawingComments.Width, m_grpDrawing.Height - m_ctrlPanelDrawingComments.Top - 1);

            // With a video, the play overlay replaces the empty-image placeholder. Without one,
            // the placeholder stays visible.
            if (string.IsNullOrEmpty(AnalysisInfo.VideoURL) == false)
            {
                m_picPlayButton.Visible = true;
                m_picEmptyThumbnail.Visible = false;
            }

            if (string.IsNullOrEmpty(AnalysisInfo.ThumbnailURL) == false)
            {
                // LoadCompleted is posted back to the UI thread, so the handler attached on the
                // next line is in place before it runs. With no URL, the thumbnail image stays
                // null.
                m_picThumbnail.LoadAsync(AnalysisInfo.ThumbnailURL);
                m_picThumbnail.LoadCompleted += m_picThumbnail_LoadCompleted;
            }


            if (string.IsNullOrEmpty(AnalysisInfo.AvatarURL) == false)
            {
                m_picAnalysisAuthorAvatar.LoadAsync(AnalysisInfo.AvatarURL);
                m_picAnalysisAuthorAvatar.LoadCompleted += m_picAnalysisAuthorAvatar_LoadCompleted;
            }

            m_lnkAnalysisAuthor.Text = AnalysisInfo.AuthorName;

            // Right-aligns the social control in the panel with a 5 px margin, on the author's
            // row. For example, a panel width of 297 and a control width of 120 give X = 172.
            var newAnalysisSocialCommunicationWaysControlLocation = new Point(m_ctrlPanelDrawingComments.Width - 5 - AnalysisSocialCommunicationWaysControl.Width, m_lnkAnalysisAuthor.Top);

            // The location is assigned only when it differs, which avoids a needless move and
            // relayout.
            if (newAnalysisSocialCommunicationWaysControlLocation != AnalysisSocialCommunicationWaysControl.Location)
                AnalysisSocialCommunicationWaysControl.Location = newAnalysisSocialCommunicationWaysControlLocation;

            m_lblDescription.Top = AnalysisSocialCommunicationWaysControl.Bottom + 10;
            // Keeps equal side margins. A left of 10 gives a width of panel width minus 20, and
            // the height runs to the panel bottom.
            m_lblDescription.Size = new Size(m_ctrlPanelDrawingComments.Width - m_lblDescription.Left * 2, m_ctrlPanelDrawingComments.Height - m_lblDescription.Top);

            // Any other result type leaves the description text unset.
            switch (AnalysisInfo.ResultType)
            {
                case AnalysisResultType.Idea:
                    // A missing description falls back to a translated prompt to open the
                    // analysis.
                    m_lblDescription.LabelText = string.IsNullOrEmpty(AnalysisInfo.Description) == false ? AnalysisInfo.Description : TcTextTranslation.ArabizingFormText("Click to see this analysis.", 2);
                    break;
                case AnalysisResultType.IdeaUpdates:
                    m_lblDescription.LabelText = string.IsNullOrEmpty(AnalysisInfo.UpdateText) == false ? AnalysisInfo.UpdateText : TcTextTranslation.ArabizingFormText("Click to see this analysis.", 2);
                    break;
            }
        }

        /// <summary>
        /// Runs only for Arabic. It mirrors each X as parentWidth - x - width and keeps Y. For
        /// example, a title at x 10 and 200 wide in a 299 px group moves to 89. The overlays mirror
        /// against the thumbnail width and every other child against the group box width. Running
        /// this a second time would flip everything back.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false) return;
            // The group box mirrors inside this control. For example, a Width of 300 gives 300 - 0
            // - 299 = 1.
            m_grpDrawing.Location = new Point(Width - m_grpDrawing.Location.X - m_grpDrawing.Width, m_grpDrawing.Location.Y);
            m_ctrlPanelDrawingComments.Location = new Point(m_grpDrawing.Width - m_ctrlPanelDrawingComments.Location.X - m_ctrlPanelDrawingComments.Width, m_ctrlPanelDrawingComments.Location.Y);
            m_lnkAnalysisTitle.Location = new Point(m_grpDrawing.Width - m_lnkAnalysisTitle.Location.X - m_lnkAnalysisTitle.Width, m_lnkAnalysisTitle.Location.Y);
            m_ctrlVerticalTreeDotsDrawing.Location = new Point(m_grpDrawing.Width - m_ctrlVerticalTreeDotsDrawing.Location.X - m_ctrlVerticalTreeDotsDrawing.Width, m_ctrlVerticalTreeDotsDrawing.Location.Y);
            m_lnkAnalysisSymbol.Location = new Point(m_grpDrawing.Width - m_lnkAnalysisSymbol.Location.X - m_lnkAnalysisSymbol.Width, m_lnkAnalysisSymbol.Location.Y);
            m_lblCommentInterval.Location = new Point(m_grpDrawing.Width - m_lblCommentInterval.Location.X - m_lblCommentInterval.Width, m_lblCommentInterval.Location.Y);
            m_lblPublishedDate.Location = new Point(m_grpDrawing.Width - m_lblPublishedDate.Location.X - m_lblPublishedDate.Width, m_lblPublishedDate.Location.Y);
            m_picThumbnail.Location = new Point(m_grpDrawing.Width - m_picThumbnail.Location.X - m_picThumbnail.Width, m_picThumbnail.Location.Y);
            m_picEmptyThumbnail.Location = new Point(m_picThumbnail.Width - m_picEmptyThumbnail.Location.X - m_picEmptyThumbnail.Width, m_picEmptyThumbnail.Location.Y);
            m_picPlayButton.Location = new Point(m_picThumbnail.Width - m_picPlayButton.Location.X - m_picPlayButton.Width, m_picPlayButton.Location.Y);
            m_picAnalysisAuthorAvatar.Location = new Point(m_grpDrawing.Width - m_picAnalysisAuthorAvatar.Location.X - m_picAnalysisAuthorAvatar.Width, m_picAnalysisAuthorAvatar.Location.Y);
            m_lnkAnalysisAuthor.Location = new Point(m_grpDrawing.Width - m_lnkAnalysisAuthor.Location.X - m_lnkAnalysisAuthor.Width, m_lnkAnalysisAuthor.Location.Y);
            AnalysisSocialCommunicationWaysControl.Location = new Point(m_grpDrawing.Width - AnalysisSocialCommunicationWaysControl.Location.X - AnalysisSocialCommunicationWaysControl.Width, AnalysisSocialCommunicationWaysControl.Location.Y);
            m_lblDescription.Location = new Point(m_grpDrawing.Width - m_lblDescription.Location.X - m_lblDescription.Width, m_lblDescription.Location.Y);
        }

        /// <summary>
        /// Shared by most children, so hovering any part of the card highlights the same border.
        /// </summary>
        private void _MouseEnter(object sender, EventArgs e)
        {
            IsMouseHover = true;
        }

        private void _MouseLeave(object sender, EventArgs e)
        {
            IsMouseHover = false;
        }

        /// <summary>
        /// Fires for any mouse button.
        /// </summary>
        private void _MouseClick(object sender, MouseEventArgs e)
        {
            AnalysisClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Backing field for IsMouseHover. It starts false, so the border begins in the normal
        /// colour.
        /// </summary>
        private bool m_IsMouseHover;

        /// <summary>
        /// The setter updates the field and repaints the border only when the value actually
        /// changes.
        /// </summary>
        public bool IsMouseHover
        {
            set
            {
                if (m_IsMouseHover != value)
                {
                    m_IsMouseHover = value;
                    UpdateBorderColor();
                }
            }
        }

        /// <summary>
        /// Switches between the selected and normal theme border colours. The Invalidate call makes
        /// the group box repaint with the new colour.
        /// </summary>
        private void UpdateBorderColor()
        {
            m_grpDrawing.BorderColor = m_IsMouseHover ? Main.CurrentTheme.ListBox_SelectedItem_BorderColor : Main.CurrentTheme.GroupBox_BorderColor;
            m_grpDrawing.Invalidate();
        }

        private void ctrlVerticalThreeDotsClicked(object sender, EventArgs e)
        {
            if (ContextMenuOpenRequested != null)
            {
                // The menu opens two pixels below the three-dots control, lined up with its left
                // edge.
                var menuStartLocation = new Point(m_ctrlVerticalTreeDotsDrawing.Left, m_ctrlVerticalTreeDotsDrawing.Bottom + 2);
                ContextMenuOpenRequested(this, menuStartLocation);
            }
        }

        /// <summary>
        /// The title link and See more both go to the same community page.
        /// </summary>
        private void LnkTitle_Click(object sender, EventArgs e)
        {
            OpenIdeaOnCommunity();
        }

        /// <summary>
        /// Logs the click and fills the configured company-page format with the user name and
        /// company ID, then hands the link off to be opened. Any exception, such as a null
        /// CompanyInfo or a FormatException from the format string, is logged and swallowed so the
        /// click cannot break the UI.
        /// </summary>
        private void LnkSymbol_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserClickOnSymbolInWatchList);

                var linkToPortal = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage,
                    UserAppDataStorage.Instance.Username, AnalysisInfo.CompanyInfo.CompanyId);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(linkToPortal);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void LblDescriptionOnSeeMoreClicked(object sender, EventArgs eventArgs)
        {
            OpenIdeaOnCommunity();
        }

        /// <summary>
        /// Needs the control to be on a form, because it reads the owner's size. The tooltip
        /// rectangle starts at the screen mouse position and takes the form's size, and it opens at
        /// the top of the analysis rather than at the comments.
        /// </summary>
        private void PicThumbnail_Click(object sender, EventArgs eventArgs)
        {
            var owner = FindForm();
            var rect = new Rectangle(MousePosition.X, MousePosition.Y, owner.Width, owner.Height);
            AnalysisToolTip.Instance.AnalysisInfo = AnalysisInfo;
            AnalysisToolTip.Instance.ScrollToCommentsContent = false;
            ToolTipService.Instance.Show(AnalysisToolTip.Instance, owner, rect);
        }

        /// <summary>
        /// Fills the configured ideas-page format with the user name and the analysis Name, then
        /// hands the link off to be opened. Failures are logged and not rethrown.
        /// </summary>
        private void OpenIdeaOnCommunity()
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserClickOnPublishedIdeaTicket);

                var urlOfIdea = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas,
                    UserAppDataStorage.Instance.Username, AnalysisInfo.Name);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(urlOfIdea);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Restores the default cursor and clears the hover state.
        /// </summary>
        private void PicThumbnail_MouseLeave(object sender, EventArgs e)
        {
            _MouseLeave(sender, e);
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Shows a hand cursor so the thumbnail reads as clickable.
        /// </summary>
        private void PicThumbnail_MouseEnter(object sender, EventArgs e)
        {
            _MouseEnter(sender, e);
            Cursor = Cursors.Hand;
        }

        private void LnkAuthor_MouseEnter(object sender, EventArgs e)
        {
            _MouseEnter(sender, e);
            PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = AnalysisInfo.AuthorNickName;
            // The author label's bounds are converted to screen coordinates through the panel,
            // which is its parent, so the tooltip anchors on the label.
            ToolTipService.Instance.Show(PublishedIdeaAuthorToolTip.Instance, m_ctrlPanelDrawingComments, m_ctrlPanelDrawingComments.RectangleToScreen(m_lnkAnalysisAuthor.Bounds));
        }

        private void LnkAuthor_MouseLeave(object sender, EventArgs e)
        {
            _MouseLeave(sender, e);
            // Hides the tooltip by its type, not by instance.
            ToolTipService.Instance.Hide(ToolTipType.PublishedIdeaAuthor);
        }

        private void PreviewAnalysisControl_Paint(object sender, PaintEventArgs e)
        {
            m_lblPublishedDate.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisInfo.CreatedAt.ToString());
        }

        /// <summary>
        /// Same as a thumbnail click, except the position comes from the social control and the
        /// tooltip scrolls to the comments.
        /// </summary>
        private void AnalysisSocialCommunicationWaysControl_CommentsClicked(Point mousePosistion)
        {
            var owner = FindForm();
            var rect = new Rectangle(mousePosistion.X, mousePosistion.Y, owner.Width, owner.Height);
            AnalysisToolTip.Instance.AnalysisInfo = AnalysisInfo;
            AnalysisToolTip.Instance.ScrollToCommentsContent = true;
            ToolTipService.Instance.Show(AnalysisToolTip.Instance, owner, rect);
        }

        /// <summary>
        /// Replaces the stored info and forwards it to the social control. The labels filled by
        /// FillAnalysisInfo keep their text.
        /// </summary>
        public void UpdateAnalysisInfo(AnalysisInfo analysisFeedInfo)
        {
            AnalysisInfo = analysisFeedInfo;
            AnalysisSocialCommunicationWaysControl.UpdateAnalysisInfo(AnalysisInfo);
        }
        #endregion
    }
}
