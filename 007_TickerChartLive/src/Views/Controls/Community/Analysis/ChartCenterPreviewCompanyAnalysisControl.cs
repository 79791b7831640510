/*
 * Draws one community analysis card: an author avatar and name, an analyst badge, the publish
 * time, the title, the symbol and interval, and a thumbnail with placeholder icons, plus child
 * controls for the three-dots menu, the social bar and the description. Most pieces are drawing
 * helpers, not controls, so Paint both positions and draws them, and the mouse handlers hit-test
 * their prepared rectangles. On the first Paint the texts are filled from AnalysisInfo and image
 * downloads start. Layout is redone whenever the dirty flag is set. Downloads run on a background
 * delegate and marshal their results back to the UI thread, which then invalidates the control.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.DrawnControls;
using TickerChartLive.Loaders;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Community.Analysis;
using ObtaRia;
using FenvoVo.ToolTips;
using AnalysisUserType = TickerChartLive.Services.Community.Analysis.UserType;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public class ChartCenterPreviewCompanyAnalysisControl : UserControl
    {
        #region Events

        /// <summary>
        /// Signature for asking the host to open a context menu at a point in this control's client
        /// coordinates.
        /// </summary>
        public delegate void ContextMenuIsOpenRequested(object sender, Point location);

        /// <summary>
        /// Raised only from the three-dots button, with a point just below that button.
        /// </summary>
        public event ContextMenuIsOpenRequested ContextMenuOpenRequested;

        #endregion

        /// <summary>
        /// Theme border colour, used here only for the separator line along the bottom edge.
        /// </summary>
        private Color _headerColor;
        /// <summary>
        /// Backing field for AnalysisInfo; it is read on every paint, hover and click, so it must
        /// not be null once the control is shown.
        /// </summary>
        private TickerChartLive.Services.Community.Analysis.AnalysisInfo _analysisInfo;
        private DrawnImageControl _drawnImageControl;
        private DrawnLabelControl _analysisAuthorNameText;
        private DrawnLabelControl _analystTypeLabel;
        private VerticalThreeDotsControl _verticalThreeDot;
        private DrawnLabelControl _analysisPublishTimeText;
        private DrawnLabelControl _analysisTitleText;
        private DrawnLabelControl _analysisSymboleText;
        private DrawnLabelControl _analysisIntervalText;
        private DrawnImageControl _thumbnailImageControl;
        private DrawnImageControl _thumbnailEmptyImage;
        private DrawnImageControl _thumbnailVideoImage;
        private AnalysisSocialCommunicationWaysControl _analysisSocialWaysControl;
        private LabelWithLineHeightControl _descriptionLblWithLineHeightControl;
        /// <summary>
        /// Layout dirty flag: when true, the next Paint runs PrepareItems and then clears it. The
        /// constructor, CurrentWidth and the first fill set it; an ordinary resize only repaints
        /// with the old layout.
        /// </summary>
        private bool _isPrepared;
        /// <summary>
        /// Guards FillAnalysisFeedInfo so the label texts and image downloads happen once;
        /// UpdateAnalysisInfo does not clear it, so those texts stay as first filled.
        /// </summary>
        private bool _isAnalysisFeedFilled;
        private IContainer components;

        /// <summary>
        /// Write-only width setter for the host: it changes Width, marks the layout dirty and
        /// invalidates, so the next Paint repositions every piece for the new width.
        /// </summary>
        public int CurrentWidth
        {
            set
            {
                this.Width = value;
                _isPrepared = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The setter is private; the host swaps the data through UpdateAnalysisInfo.
        /// </summary>
        public TickerChartLive.Services.Community.Analysis.AnalysisInfo AnalysisInfo
        {
            get { return _analysisInfo; }
            private set { _analysisInfo = value; }
        }

        /// <summary>
        /// AnalysisInfo is assigned before InitDesign because InitDesign passes it to the social
        /// control. InitializeComponent runs first so this.Width is already 600 when InitDesign
        /// reads it.
        /// </summary>
        public ChartCenterPreviewCompanyAnalysisControl(TickerChartLive.Services.Community.Analysis.AnalysisInfo analysisInfo)
        {
            _isPrepared = true;
            this.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            _headerColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;

            // Double buffering with all painting done in WM_PAINT and user paint avoids flicker
            // from the full-surface redraw; ResizeRedraw makes any size change repaint.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            AnalysisInfo = analysisInfo;
            InitializeComponent();
            InitDesign();

            // Handlers are attached after InitDesign, since each of them touches the drawn pieces
            // it creates.
            this.Paint += CenterPreviewCompanyAnalysisControl_Paint;
            this.MouseMove += ChartCenterPreviewCompanyAnalysisControl_MouseMove;
            this.MouseLeave += ChartCenterPreviewCompanyAnalysisControl_MouseLeave;
            this.MouseClick += ChartCenterPreviewCompanyAnalysisControl_MouseClick;
        }

        /// <summary>
        /// Builds the drawing helpers and their theme styling. Only the three-dots, social and
        /// description controls become real child controls; the rest have no window and exist only
        /// as rectangles that Paint draws and the mouse handlers test.
        /// </summary>
        private void InitDesign()
        {
            _drawnImageControl = new DrawnImageControl();
            _drawnImageControl.BorderType = DrawnImageBorderType.Border;
            _drawnImageControl.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            // Placeholder avatar: the theme image tiled into a 28x28 box until the download
            // callback swaps in a scaled image and switches to Normal sizing.
            _drawnImageControl.Rect = new Rectangle(0, 0, 28, 28);
            _drawnImageControl.SizeMode = DrawnImageSizeMode.Tile;
            _drawnImageControl.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;

            _analysisAuthorNameText = new DrawnLabelControl();
            _analysisAuthorNameText.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            _analysisAuthorNameText.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            _analysisAuthorNameText.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _analysisAuthorNameText.Alignment = StringAlignment.Near;
            _analysisAuthorNameText.LineAlignment = StringAlignment.Near;

            // Badge drawn with a rounded background; Paint shows it only for analyst authors.
            _analystTypeLabel = new DrawnLabelControl();
            _analystTypeLabel.Font = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
            _analystTypeLabel.Padding = new Padding(5, 2, 5, 2);
            _analystTypeLabel.IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_AnalystType_BackColor;
            _analystTypeLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor;
            _analystTypeLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor;
            _analystTypeLabel.RoundedRect = true;
            _analystTypeLabel.Alignment = StringAlignment.Center;
            _analystTypeLabel.LineAlignment = StringAlignment.Center;
            _analystTypeLabel.MinimumDrawingSize = 15;

            _verticalThreeDot = new VerticalThreeDotsControl();
            // Provisional position from the initial 600 width; PrepareItems moves it before the
            // first visible frame.
            _verticalThreeDot.Location = new System.Drawing.Point(this.Width - 22, 8);
            _verticalThreeDot.VerticalThreeDotsToolTipText = TcTextTranslation.ArabizingFormText(Texts.YGJKXcMfBcSLtjBytLpbmmiRQYastfNeaZjPgaU, 18);
            _verticalThreeDot.VerticalThreeDotsClicked += VerticalThreeDotsClicked;

            _analysisPublishTimeText = new DrawnLabelControl();
            _analysisPublishTimeText.Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont;
            _analysisPublishTimeText.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _analysisPublishTimeText.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

            _analysisTitleText = new DrawnLabelControl();
            _analysisTitleText.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _analysisTitleText.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            _analysisTitleText.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

            _analysisSymboleText = new DrawnLabelControl();
            _analysisSymboleText.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _analysisSymboleText.HoverForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus;
            _analysisSymboleText.IdleForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor;

            _analysisIntervalText = new DrawnLabelControl();
            _analysisIntervalText.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _analysisIntervalText.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _analysisIntervalText.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

            _thumbnailImageControl = new DrawnImageControl();
            _thumbnailImageControl.BorderType = DrawnImageBorderType.None;
            _thumbnailImageControl.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            _thumbnailImageControl.Image = null;
            // 250x140 matches thumbSize in PrepareItems and is the target size the thumbnail
            // callback scales the downloaded image to.
            _thumbnailImageControl.Rect = new Rectangle(0, 0, 250, 140);
            _thumbnailImageControl.SizeMode = DrawnImageSizeMode.Normal;

            // Placeholder icon centred over the thumbnail area; FillAnalysisFeedInfo or the
            // thumbnail callback clears it when a video icon or a real thumbnail takes its place.
            _thumbnailEmptyImage = new DrawnImageControl();
            _thumbnailEmptyImage.BorderType = DrawnImageBorderType.Border;
            _thumbnailEmptyImage.Image = ObtaRia.Main.CurrentTheme.Community_Empty_Image;
            _thumbnailEmptyImage.SizeMode = DrawnImageSizeMode.Normal;

            // Video icon centred over the thumbnail; it is cleared when the analysis has no
            // VideoURL.
            _thumbnailVideoImage = new DrawnImageControl();
            _thumbnailVideoImage.BorderType = DrawnImageBorderType.Border;
            _thumbnailVideoImage.Image = ObtaRia.Main.CurrentTheme.Community_Video_Image;
            _thumbnailVideoImage.SizeMode = DrawnImageSizeMode.Normal;

            // The social bar gets the same AnalysisInfo; its comments click opens the analysis
            // tooltip scrolled to the comments.
            _analysisSocialWaysControl = new AnalysisSocialCommunicationWaysControl(AnalysisInfo);
            _analysisSocialWaysControl.BackColor = this.BackColor;
            _analysisSocialWaysControl.CommentsClicked += new AnalysisSocialCommunicationWaysControl.CommentsCliclEventHandler(AnalysisSocialCommunicationWaysControl_CommentsClicked);

            _descriptionLblWithLineHeightControl = new LabelWithLineHeightControl();
            _descriptionLblWithLineHeightControl.LineHeight = 21;
            _descriptionLblWithLineHeightControl.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _descriptionLblWithLineHeightControl.TextColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _descriptionLblWithLineHeightControl.SeeMoreText = TcTextTranslation.ArabizingFormText(Texts.SxCzbdCtjYIsqauEbkgiUXHywaquvAusNeLH, 11);
            _descriptionLblWithLineHeightControl.SeeMoreClicked += LblDescriptionOnSeeMoreClicked;
            // Kept hidden until PrepareItems first sizes and positions it, so it never appears at
            // its default spot.
            _descriptionLblWithLineHeightControl.Visible = false;
            _descriptionLblWithLineHeightControl.BackColor = Color.Transparent;

            // These three receive their own mouse input; clicks on them do not reach this
            // control's MouseClick handler.
            this.Controls.Add(_verticalThreeDot);
            this.Controls.Add(_analysisSocialWaysControl);
            this.Controls.Add(_descriptionLblWithLineHeightControl);
        }

        /// <summary>
        /// Fills the texts before layout because label sizes are measured from their text. It then
        /// lays out if dirty, paints the background and draws the pieces in z-order. Any exception
        /// is logged and swallowed, leaving whatever was already drawn.
        /// </summary>
        private void CenterPreviewCompanyAnalysisControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (_isAnalysisFeedFilled == false)
                {
                    FillAnalysisFeedInfo();
                    _isAnalysisFeedFilled = true;
                    _isPrepared = true;
                }
                if (_isPrepared)
                {
                    PrepareItems(e.Graphics);
                    _isPrepared = false;
                }

                using (SolidBrush backBrush = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
                }

                // The relative publish time is recomputed on every paint so it stays current; its
                // rectangle, however, is the one measured at the last layout.
                _analysisPublishTimeText.Text = Common.TimeUtilites.TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisInfo.CreatedAt.ToString());

                _drawnImageControl.Draw(e.Graphics);
                _analysisAuthorNameText.Draw(e.Graphics);
                // The badge is laid out for every author but drawn only for analysts.
                if (AnalysisInfo.UserType == AnalysisUserType.Analyst)
                {
                    _analystTypeLabel.Draw(e.Graphics);
                }
                _analysisPublishTimeText.Draw(e.Graphics);
                _analysisTitleText.Draw(e.Graphics);
                _analysisSymboleText.Draw(e.Graphics);
                _analysisIntervalText.Draw(e.Graphics);
                // Order matters: the empty placeholder goes first, the downloaded thumbnail is
                // drawn over it, and the video icon sits on top of the thumbnail.
                _thumbnailEmptyImage.Draw(e.Graphics);
                _thumbnailImageControl.Draw(e.Graphics);
                _thumbnailVideoImage.Draw(e.Graphics);

                using (Pen bordersPen = new Pen(_headerColor))
                {
                    // One-pixel separator along the bottom row (Height - 1) so stacked cards are
                    // visually divided.
                    e.Graphics.DrawLine(bordersPen, new Point(this.ClientRectangle.X, this.ClientRectangle.Height - 1), new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// For each hoverable piece, tracks only enter and leave transitions against its prepared
        /// Rect, so Invalidate runs once per change rather than on every move.
        /// </summary>
        private void ChartCenterPreviewCompanyAnalysisControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_analysisAuthorNameText.IsMouseHover == false)
            {
                if (_analysisAuthorNameText.Rect.Contains(e.Location))
                {
                    _analysisAuthorNameText.IsMouseHover = true;
                    this.Invalidate();
                    // Entering the author name points the shared author tooltip at this author and
                    // shows it anchored to the name's screen rectangle; leaving hides it again.
                    PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = AnalysisInfo.AuthorNickName;
                    ToolTipService.Instance.Show(PublishedIdeaAuthorToolTip.Instance, this, this.RectangleToScreen(_analysisAuthorNameText.Rect));
                }
            }
            else if (_analysisAuthorNameText.IsMouseHover && !_analysisAuthorNameText.Rect.Contains(e.Location))
            {
                _analysisAuthorNameText.IsMouseHover = false;
                this.Invalidate();
                ToolTipService.Instance.Hide(ToolTipType.PublishedIdea_AuthorNickName);
            }



            if (_analysisTitleText.IsMouseHover == false)
            {
                if (_analysisTitleText.Rect.Contains(e.Location))
                {
                    _analysisTitleText.IsMouseHover = true;
                    this.Invalidate();
                }
            }
            else if (_analysisTitleText.IsMouseHover && !_analysisTitleText.Rect.Contains(e.Location))
            {
                _analysisTitleText.IsMouseHover = false;
                this.Invalidate();
            }


            if (_analysisSymboleText.IsMouseHover == false)
            {
                if (_analysisSymboleText.Rect.Contains(e.Location))
                {
                    _analysisSymboleText.IsMouseHover = true;
                    this.Invalidate();
                }
            }
            else if (_analysisSymboleText.IsMouseHover && !_analysisSymboleText.Rect.Contains(e.Location))
            {
                _analysisSymboleText.IsMouseHover = false;
                this.Invalidate();
            }


            if (_thumbnailImageControl.IsMouseHover == false)
            {
                if (_thumbnailImageControl.Rect.Contains(e.Location))
                {
                    _thumbnailImageControl.IsMouseHover = true;
                    this.Invalidate();
                }
            }
            else if (_thumbnailImageControl.IsMouseHover && !_thumbnailImageControl.Rect.Contains(e.Location))
            {
                _thumbnailImageControl.IsMouseHover = false;
                this.Invalidate();
            }

            // Despite its name, this is true when any of the four hoverable pieces is hovered; the
            // cursor is assigned only when it actually needs to change.
            bool isAuthorHover = (_analysisAuthorNameText.IsMouseHover || _analysisTitleText.IsMouseHover || _analysisSymboleText.IsMouseHover || _thumbnailImageControl.IsMouseHover);
            if (this.Cursor != Cursors.Hand && isAuthorHover)
            {
                this.Cursor = Cursors.Hand;
            }
            else if (this.Cursor != Cursors.Default && !isAuthorHover)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hides the author tooltip if it was showing and clears every hover flag. There is no
        /// Invalidate here, so the idle colours show at the next repaint.
        /// </summary>
        private void ChartCenterPreviewCompanyAnalysisControl_MouseLeave(object sender, EventArgs e)
        {
            if (_analysisAuthorNameText.IsMouseHover)
            {
                ToolTipService.Instance.Hide(ToolTipType.PublishedIdea_AuthorNickName);
            }
            _analysisAuthorNameText.IsMouseHover = false;
            _analysisTitleText.IsMouseHover = false;
            _analysisSymboleText.IsMouseHover = false;
            _thumbnailImageControl.IsMouseHover = false;
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hit-test priority is title, then thumbnail or video icon, then symbol; the first match
        /// wins. Clicks on the author name or avatar are not handled here.
        /// </summary>
        private void ChartCenterPreviewCompanyAnalysisControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (_analysisTitleText.Rect.Contains(e.Location))
            {
                OpenIdeaOnCommunity();
            }
            else if (_thumbnailImageControl.Rect.Contains(e.Location) || _thumbnailVideoImage.Rect.Contains(e.Location))
            {
                // Opens the shared analysis tooltip for this card at the click point, sized to
                // this control, without scrolling to the comments.
                Form containerForm = this.FindForm();
                Rectangle rect = new Rectangle(e.X, e.Y, this.Width, this.Height);
                AnalysisToolTip.Instance.AnalysisInfo = AnalysisInfo;
                AnalysisToolTip.Instance.IsChartCenter = true;
                AnalysisToolTip.Instance.ScrollToCommentsContent = false;
                ToolTipService.Instance.Show(AnalysisToolTip.Instance, containerForm, rect);
            }
            else if (_analysisSymboleText.Rect.Contains(e.Location))
            {
                OpenCompanyAnalysisOnCommunity();
            }
        }

        /// <summary>
        /// The description's see-more link leads to the same idea page as a title click.
        /// </summary>
        private void LblDescriptionOnSeeMoreClicked(object obj, EventArgs e)
        {
            OpenIdeaOnCommunity();
        }

        /// <summary>
        /// Does nothing when no host has subscribed. The point is the button's bottom-left corner
        /// plus 2 pixels, in this control's coordinates.
        /// </summary>
        private void VerticalThreeDotsClicked(object sender, EventArgs e)
        {
            if (ContextMenuOpenRequested != null)
            {
                Point pos = new Point(_verticalThreeDot.Left, _verticalThreeDot.Bottom + 2);
                ContextMenuOpenRequested.Invoke(this, pos);
            }
        }

        /// <summary>
        /// Same tooltip as a thumbnail click, but anchored at the social bar's reported point,
        /// sized to the containing form, and scrolled to the comments.
        /// </summary>
        private void AnalysisSocialCommunicationWaysControl_CommentsClicked(Point mousePosistion)
        {
            Form containerForm = this.FindForm();
            Rectangle rect = new Rectangle(mousePosistion.X, mousePosistion.Y, containerForm.Width, containerForm.Height);
            AnalysisToolTip.Instance.AnalysisInfo = AnalysisInfo;
            AnalysisToolTip.Instance.IsChartCenter = true;
            AnalysisToolTip.Instance.ScrollToCommentsContent = true;

            ToolTipService.Instance.Show(AnalysisToolTip.Instance, containerForm, rect);
        }

        /// <summary>
        /// Copies display data into the drawn labels and starts the avatar and thumbnail downloads.
        /// It runs once, from the first Paint.
        /// </summary>
        private void FillAnalysisFeedInfo()
        {
            _analysisAuthorNameText.Text = AnalysisInfo.AuthorName;
            _analystTypeLabel.Text = AnalysisService.TranslateAnalysisUserType(AnalysisInfo.UserType);
            _analysisPublishTimeText.Text = Common.TimeUtilites.TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisInfo.CreatedAt.ToString());
            _analysisTitleText.Text = AnalysisInfo.Title;
            _analysisSymboleText.Text = AnalysisService.Instance.GetAnalysisSymbolFormatted(AnalysisInfo);
            // The interval label is set only for a non-empty interval; otherwise it keeps no text.
            string analysysIntervalAsString = AnalysisService.GetAnalysisIntervalAsString(AnalysisInfo);
            if (string.IsNullOrEmpty(analysysIntervalAsString) == false)
            {
                _analysisIntervalText.Text = string.Format(TcTextTranslation.ArabizingFormText(Texts.ZenhCIMKaBzn, 12), analysysIntervalAsString);
            }

            if (string.IsNullOrEmpty(AnalysisInfo.AvatarURL) == false)
            {
                DownloadImageRequest(DownloadAuthorAvatarImage_CallBack, AnalysisInfo.AvatarURL);
            }

            // Chooses which overlay survives: no VideoURL keeps the empty placeholder and drops
            // the video icon, while a VideoURL drops the placeholder and keeps the video icon.
            if (string.IsNullOrEmpty(AnalysisInfo.VideoURL))
            {
                _thumbnailVideoImage.Image = null;
            }
            else
            {
                _thumbnailEmptyImage.Image = null;
            }

            // Empty URLs start no download, so the placeholders stay in place.
            if (string.IsNullOrEmpty(AnalysisInfo.ThumbnailURL) == false)
            {
                DownloadImageRequest(DownloadThumbnailImage_CallBack, AnalysisInfo.ThumbnailURL);
            }

            // Only Idea and IdeaUpdates set the description, each falling back to a translated
            // text when its own text is empty; any other result type leaves the description unset.
            switch (AnalysisInfo.ResultType)
            {
                case AnalysisResultType.Idea:
                    _descriptionLblWithLineHeightControl.LabelText = string.IsNullOrEmpty(AnalysisInfo.Description)
                        ? TcTextTranslation.ArabizingFormText(Texts.XrVucOLNzZxdiFPrCszrkajn, 2)
                        : AnalysisInfo.Description;
                    break;

                case AnalysisResultType.IdeaUpdates:
                    _descriptionLblWithLineHeightControl.LabelText = string.IsNullOrEmpty(AnalysisInfo.UpdateText)
                        ? TcTextTranslation.ArabizingFormText(Texts.zhwwCphjmVDS, 2)
                        : AnalysisInfo.UpdateText;
                    break;
            }
        }

        /// <summary>
        /// UI-thread callback that receives a downloaded image, which may be null.
        /// </summary>
        private delegate void DownloadImageClientCallback(Image image);

        /// <summary>
        /// Worker signature used to run DownloadImage asynchronously.
        /// </summary>
        private delegate void DownloadImageAsyncCallback(DownloadImageClientCallback callBack, string id);

        /// <summary>
        /// BeginInvoke on a delegate runs DownloadImage on a thread-pool thread, so the image fetch
        /// never blocks painting; this call returns at once.
        /// </summary>
        private void DownloadImageRequest(DownloadImageClientCallback callBack, string url)
        {
            DownloadImageAsyncCallback reportRequest = new DownloadImageAsyncCallback(DownloadImage);
            reportRequest.BeginInvoke(callBack, url, null, null);
        }

        /// <summary>
        /// Runs off the UI thread. It fetches the image, drops it if the control is disposed or has
        /// no handle (Control.BeginInvoke needs one), and otherwise posts the callback to the UI
        /// thread. The callback wraps one method, so entry 0 of its invocation list is that method.
        /// </summary>
        private void DownloadImage(DownloadImageClientCallback callBack, string id)
        {
            Image image = null;
            image = TcDataLoader.GetImage(id);
            if ((this.IsDisposed) || (!this.IsHandleCreated))
            {
                return;
            }

            DownloadImageClientCallback client = callBack;
            Delegate[] invokableList = client.GetInvocationList();
            this.BeginInvoke(invokableList[0], image);
        }

        /// <summary>
        /// Runs on the UI thread. It scales the image to the 250x140 box, filling with the back
        /// colour, clears the empty placeholder so it is no longer drawn beneath it, and repaints.
        /// A null image leaves the placeholder as it was.
        /// </summary>
        private void DownloadThumbnailImage_CallBack(Image image)
        {
            if (this.IsDisposed == false && image != null)
            {
                _thumbnailImageControl.Image = Common.DrawingUtils.ScaleImage(image, _thumbnailImageControl.Rect.Size, this.BackColor);
                _thumbnailEmptyImage.Image = null;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The scaled image already fits the 28x28 box, so sizing switches from Tile to Normal.
        /// </summary>
        private void DownloadAuthorAvatarImage_CallBack(Image image)
        {
            if (this.IsDisposed == false && image != null)
            {
                _drawnImageControl.SizeMode = DrawnImageSizeMode.Normal;
                _drawnImageControl.Image = Common.DrawingUtils.ScaleImage(image, _drawnImageControl.Rect.Size, this.BackColor);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Lays pieces out top to bottom, each from the rectangle measured just before it, so the
        /// call order matters. With Width 600 and a dots control 16 wide, the dots sit at x = 600 -
        /// 16 - 5 = 579. The name starts at x = 5 + 28 + 5 = 38 and gets a width of 579 - 38 - 5 =
        /// 536.
        /// </summary>
        private void PrepareItems(Graphics g)
        {
            Point verticalDotsLocation = new Point(this.Width - _verticalThreeDot.Width - 5, 8);
            _verticalThreeDot.Location = verticalDotsLocation;
            // Arabic layout mirrors the dots: x' = Width - x - width, so 579 becomes 600 - 579 -
            // 16 = 5. The unmirrored verticalDotsLocation is still used for the width sums below.
            if (GlobalFlags.IsArabic)
            {
                _verticalThreeDot.Location = new Point(this.Width - _verticalThreeDot.Location.X - _verticalThreeDot.Width, _verticalThreeDot.Location.Y);
            }
            Point drawImgLocation = new Point(5, 5);
            Size drawImgSize = new Size(28, 28);
            _drawnImageControl.Prepare(g, this.ClientRectangle, drawImgLocation, drawImgSize);

            Point analystNameLocation = new Point(drawImgLocation.X + drawImgSize.Width + 5, 5);
            int authorNameTextWidth = verticalDotsLocation.X - analystNameLocation.X - 5;
            _analysisAuthorNameText.Prepare(g, this.ClientRectangle, analystNameLocation, authorNameTextWidth);

            // The badge follows the measured name width plus 5 and sits 4 pixels lower than the
            // name. Its available width is clamped at 0 when the name already reaches the dots.
            Point analystTypeLabelLabelLocation = new Point(analystNameLocation.X + _analysisAuthorNameText.Rect.Width + 5, 9);
            int analystTypeLabelLabelWidth = verticalDotsLocation.X - analystTypeLabelLabelLocation.X - 5;
            analystTypeLabelLabelWidth = Math.Max(analystTypeLabelLabelWidth, 0);
            _analystTypeLabel.Prepare(g, this.ClientRectangle, analystTypeLabelLabelLocation, analystTypeLabelLabelWidth);

            // Vertical gaps: the date sits 10 below the name, the title 15 below the date, and the
            // symbol 5 below the title, all aligned with the name's x.
            Point dateLocation = new Point(analystNameLocation.X, analystNameLocation.Y + _analysisAuthorNameText.Rect.Height + 10);
            _analysisPublishTimeText.Prepare(g, this.ClientRectangle, dateLocation, this.Width);

            Point ideaTextLocation = new Point(dateLocation.X, dateLocation.Y + _analysisPublishTimeText.Rect.Height + 15);
            _analysisTitleText.Prepare(g, this.ClientRectangle, ideaTextLocation, this.Width);

            Point symboleLocation = new Point(dateLocation.X, ideaTextLocation.Y + _analysisTitleText.Rect.Height + 5);
            _analysisSymboleText.Prepare(g, this.ClientRectangle, symboleLocation, this.Width);

            // The interval continues on the symbol's line, right after the symbol's measured
            // width; its width is counted from the badge's x and clamped at 0.
            Point intervalLocation = new Point(symboleLocation.X + _analysisSymboleText.Rect.Width, symboleLocation.Y);
            int drawnLabelControl5Width = this.Width - analystTypeLabelLabelLocation.X;
            drawnLabelControl5Width = Math.Max(drawnLabelControl5Width, 0);
            _analysisIntervalText.Prepare(g, this.ClientRectangle, intervalLocation, drawnLabelControl5Width);
            // The thumbnail is a fixed 250x140 box, 5 below the symbol line.
            Point thumbLocation = new Point(dateLocation.X, symboleLocation.Y + _analysisSymboleText.Rect.Height + 5);
            Size thumbSize = new Size(250, 140);
            _thumbnailImageControl.Prepare(g, this.ClientRectangle, thumbLocation, thumbSize);
            // Centres the icon in the box using integer halves: with the box at (38, 200) and a
            // 48x48 icon, x = 38 + 125 - 24 = 139 and y = 200 + 70 - 24 = 246. A cleared icon
            // keeps its previous Rect.
            if (_thumbnailEmptyImage.Image != null)
            {
                Size imageSizeVideo = new Size(_thumbnailEmptyImage.Image.Width, _thumbnailEmptyImage.Image.Height);
                Point locationVideo = new Point((thumbLocation.X + (thumbSize.Width / 2 - (imageSizeVideo.Width / 2))),
                                                (thumbLocation.Y + (thumbSize.Height / 2 - (imageSizeVideo.Height / 2))));
                _thumbnailEmptyImage.Prepare(g, this.ClientRectangle, locationVideo, imageSizeVideo);
            }
            if (_thumbnailVideoImage.Image != null)
            {
                Size imgSizeVideo = new Size(_thumbnailVideoImage.Image.Width, _thumbnailVideoImage.Image.Height);
                Point location = new Point((thumbLocation.X + (thumbSize.Width / 2 - (imgSizeVideo.Width / 2))),
                                                (thumbLocation.Y + (thumbSize.Height / 2 - (imgSizeVideo.Height / 2))));
                _thumbnailVideoImage.Prepare(g, this.ClientRectangle, location, imgSizeVideo);
            }

            // The social bar sits 10 below the thumbnail and is mirrored for Arabic. Location is
            // only assigned when it changes, to avoid needless moves on every re-layout.
            Point commonSocialWaysControlLocation = new Point(thumbLocation.X, thumbLocation.Y + thumbSize.Height + 10);
            if (GlobalFlags.IsArabic)
            {
                commonSocialWaysControlLocation = new Point(this.Width - commonSocialWaysControlLocation.X - _analysisSocialWaysControl.Width, commonSocialWaysControlLocation.Y);
            }
            if (commonSocialWaysControlLocation != _analysisSocialWaysControl.Location)
            {
                _analysisSocialWaysControl.Location = commonSocialWaysControlLocation;
            }

            // The description fills the width after the left margin, minus 10, and the height left
            // below the social bar, minus 20. It reads the social bar's Top just set above, so
            // that move must come first.
            Size descriptionLabelSize = new Size(this.Width - dateLocation.X - 10, this.Height - _analysisSocialWaysControl.Top - _analysisSocialWaysControl.Height - 20);
            if (descriptionLabelSize != _descriptionLblWithLineHeightControl.Size)
            {
                _descriptionLblWithLineHeightControl.Size = descriptionLabelSize;
            }

            // The Arabic mirroring uses the description's Width, which is why its size is set
            // before its location.
            Point descriptionLabelLocation = new Point(dateLocation.X, _analysisSocialWaysControl.Bottom + 10);
            if (GlobalFlags.IsArabic)
            {
                descriptionLabelLocation = new Point(this.Width - descriptionLabelLocation.X - _descriptionLblWithLineHeightControl.Width, descriptionLabelLocation.Y);
            }
            if (descriptionLabelLocation != _descriptionLblWithLineHeightControl.Location)
            {
                _descriptionLblWithLineHeightControl.Location = descriptionLabelLocation;
            }
            _descriptionLblWithLineHeightControl.Visible = true;
        }

        /// <summary>
        /// Logs the action, builds the company page link from the configured portal template and
        /// the company id, and lets the analysis service open it on another thread; any failure is
        /// only logged.
        /// </summary>
        private void OpenCompanyAnalysisOnCommunity()
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyPageOpenFromCompanyAnalysisUICS, "", "");
                string communityPortalUrl = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage, Texts.qJuRvngJOzc, AnalysisInfo.CompanyInfo.CompanyId);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(communityPortalUrl);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same flow as the company link, using the idea page template and AnalysisInfo.Name.
        /// </summary>
        private void OpenIdeaOnCommunity()
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.IdeaPageOpenFromAnalysisUICS, "", "");
                string communityPortalUrl = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, Texts.ZirUQIhpNmJpkANaQZgsvvJe, AnalysisInfo.Name);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(communityPortalUrl);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Swaps the data and refreshes the social bar only. Drawn labels and layout are not
        /// refilled, while the publish time, hover tooltip, click links and tooltips read the new
        /// info from then on.
        /// </summary>
        public void UpdateAnalysisInfo(TickerChartLive.Services.Community.Analysis.AnalysisInfo analysisFeedInfo)
        {
            AnalysisInfo = analysisFeedInfo;
            _analysisSocialWaysControl.UpdateAnalysisInfo(AnalysisInfo);
        }

        /// <summary>
        /// Disposes the designer container along with the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default 600x400 size that InitDesign's initial positions are based on until
        /// CurrentWidth or a re-layout changes it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(600, 400);
        }
    }
}
