/*
 * Draws one owner-painted card in an analysis feed, showing the author, badge, feed type, time,
 * title, symbol, interval, preview image, social buttons and description. The constructor builds
 * the parts in InitDesign. The first Paint fills them from AnalysisInfo, then PrepareItems lays
 * them out with Graphics measurement. Later paints reuse that layout until CurrentWidth asks for a
 * new one. Avatar and thumbnail downloads run off the UI thread and are marshalled back through
 * Control.BeginInvoke, which then invalidates the card. Mouse handlers track hover over the drawn
 * parts and send clicks to portal links, the analysis tooltip, or FeedClicked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Common.ServerLogger;
using Common.TimeUtilites;
using Newtonsoft.Json;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Community;
using TickerChartLive.Views.ToolTips.Community.Analysis;
using ObtaRia;
using AnalysisUserType = TickerChartLive.Services.Community.Analysis.UserType;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
  public class PreviewAnalysisFeedControl : UserControl
  {
    /// <summary>
    /// Raised with a point just below the three-dots button, in this control's client coordinates.
    /// </summary>
    public delegate void ContextMenuIsOpenRequested(object sender, Point location);
    public event ContextMenuIsOpenRequested ContextMenuOpenRequested = null;

    /// <summary>
    /// Raised only for clicks outside the title, preview, video and ticker-symbol rectangles, so
    /// author-name clicks also end up here.
    /// </summary>
    public event EventHandler FeedClicked = null;

    /// <summary>
    /// Passed unchanged to AnalysisToolTip.IsChartCenter whenever the analysis tooltip is opened.
    /// </summary>
    private bool onChartCenter;
    private AnalysisInfo currentAnalysisInfo;
    /// <summary>
    /// Theme colours are read once, at construction, so a later theme switch does not reach an
    /// existing card.
    /// </summary>
    private Color newIdeaColor = ObtaRia.Main.CurrentTheme.Community_FeedType_NewIdea;
    private Color updateIdeaColor = ObtaRia.Main.CurrentTheme.Community_FeedType_UpdateIdea;
    private Color borderColor;
    private Color ticketBackColor;
    /// <summary>
    /// The Drawn* parts are not child controls: Prepare sets their Rect, Draw paints them in the
    /// Paint handler, and mouse handlers hit-test against Rect.
    /// </summary>
    private DrawnImageControl picAuthorAvatar;
    private DrawnLabelControl lblAuthorName;
    private DrawnLabelControl lblAnalystType;
    private VerticalThreeDotsControl verticalThreeDots;
    private DrawnLabelControl lblFeedType;
    private DrawnLabelControl lblTime;
    private DrawnLabelControl lblTitle;
    private DrawnLabelControl lblTickerSymbol;
    private DrawnLabelControl lblTickerInterval;
    private DrawnImageControl picPreview;
    private DrawnImageControl picEmpty;
    private DrawnImageControl picVideo;
    private AnalysisSocialCommunicationWaysControl socialCommunicationWays;
    private LabelWithLineHeightControl lblDescription;
    /// <summary>
    /// True whenever the layout must be recomputed on the next paint. The constructor, the
    /// CurrentWidth setter and the first fill all set it.
    /// </summary>
    private bool needsPrepare;
    /// <summary>
    /// Makes FillAnalysisFeedInfo run once, on the first paint rather than in the constructor.
    /// </summary>
    private bool isInfoFilled;
    private System.ComponentModel.IContainer components = null;

    #region CurrentWidth (set)

    /// <summary>
    /// Only this setter forces a new layout; changing Width any other way keeps the old positions,
    /// because no resize handler sets needsPrepare.
    /// </summary>
    public int CurrentWidth
    {
      set
      {
        this.Width = value;
        needsPrepare = true;
        this.Invalidate();
      }
    }
    
    #endregion

    #region AnalysisInfo (get, private set)

    /// <summary>
    /// The private setter means outside code replaces the data only through UpdateAnalysisFeedInfo.
    /// </summary>
    public AnalysisInfo AnalysisInfo
    {
      get { return currentAnalysisInfo; }
      private set { currentAnalysisInfo = value; }
    }
    
    #endregion

    public PreviewAnalysisFeedControl(AnalysisInfo analysisInfo, bool isOnChartCenter)
    {
      #region Constructor

      needsPrepare = true;
      // Double buffering plus AllPaintingInWmPaint and UserPaint puts all drawing in the Paint
      // handler, with no separate background erase, which avoids flicker.
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

      //Fields
      AnalysisInfo = analysisInfo;
      onChartCenter = isOnChartCenter;

      //Initialize Controls
      InitializeComponent();

      // Must come after AnalysisInfo is assigned, because InitDesign hands it to the social
      // control. InitializeComponent sets the 400x350 size first, so the early three-dots location
      // is 400-22=378.
      InitDesign();
      
      //Event
      this.Paint += ctrl_PreviewAnalysisFeed_Paint;
      this.MouseMove += _MouseMove;
      this.MouseLeave += _MouseLeave;
      this.MouseClick += _MouseClick;

      #endregion
    }

    private void InitDesign()
    {
      #region InitDesign()

      //Colors
      borderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
      ticketBackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

      // The default avatar is stretched into 28x28 until a downloaded one replaces it.
      picAuthorAvatar = new DrawnImageControl();
      picAuthorAvatar.BorderType = DrawnImageBorderType.Border | DrawnImageBorderType.Left | DrawnImageBorderType.Top | DrawnImageBorderType.Right | DrawnImageBorderType.Bottom;
      picAuthorAvatar.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
      picAuthorAvatar.Rect = new Rectangle(0, 0, 28, 28);
      picAuthorAvatar.SizeMode = DrawnImageSizeMode.StretchImage;
      picAuthorAvatar.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;

      lblAuthorName = new DrawnLabelControl();
      lblAuthorName.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
      lblAuthorName.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
      lblAuthorName.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
      lblAuthorName.Alignment = StringAlignment.Near;
      lblAuthorName.LineAlignment = StringAlignment.Near;

      lblAnalystType = new DrawnLabelControl();
      lblAnalystType.Font = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
      lblAnalystType.Padding = new Padding(5, 2, 5, 2);
      lblAnalystType.IdleBackColor1 = ObtaRia.Main.CurrentTheme.Community_AnalystType_BackColor;
      lblAnalystType.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor;
      lblAnalystType.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_AnalystType_ForeColor;
      lblAnalystType.RoundedRect = true;
      lblAnalystType.Alignment = StringAlignment.Center;
      lblAnalystType.LineAlignment = StringAlignment.Center;
      lblAnalystType.MinimumDrawingSize = 15;

      verticalThreeDots = new VerticalThreeDotsControl();
      // Provisional only; PrepareItems recomputes this from the real width and button size.
      verticalThreeDots.Location = new Point(this.Width - 22, 8);
      verticalThreeDots.VerticalThreeDotsToolTipText = TcTextTranslation.ArabizingFormText("More", 18);
      verticalThreeDots.VerticalThreeDotsClicked += VerticalThreeDotsClicked;

      lblFeedType = new DrawnLabelControl();
      lblFeedType.Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont;
      lblFeedType.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_FeedType_ForeColor;
      lblFeedType.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_FeedType_ForeColor;
      lblFeedType.Padding = new Padding(3, 1, 3, 0);
      lblFeedType.Alignment = StringAlignment.Near;
      lblFeedType.LineAlignment = StringAlignment.Center;

      lblTime = new DrawnLabelControl();
      lblTime.Font = ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont;
      lblTime.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
      lblTime.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

      lblTitle = new DrawnLabelControl();
      lblTitle.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
      lblTitle.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
      lblTitle.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

      lblTickerSymbol = new DrawnLabelControl();
      lblTickerSymbol.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
      lblTickerSymbol.HoverForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus;
      lblTickerSymbol.IdleForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor;

      lblTickerInterval = new DrawnLabelControl();
      lblTickerInterval.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
      lblTickerInterval.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
      lblTickerInterval.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;

      // The 250x140 Rect is already set before layout because the thumbnail callback scales images
      // to it, possibly before the first PrepareItems.
      picPreview = new DrawnImageControl();
      picPreview.BorderType = DrawnImageBorderType.None;
      picPreview.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
      picPreview.Image = null;
      picPreview.Rect = new Rectangle(0, 0, 250, 140);
      picPreview.SizeMode = DrawnImageSizeMode.Normal;

      // This placeholder and picVideo are both set here; FillAnalysisFeedInfo clears one of them
      // according to VideoURL.
      picEmpty = new DrawnImageControl();
      picEmpty.BorderType = DrawnImageBorderType.Border | DrawnImageBorderType.Left | DrawnImageBorderType.Top | DrawnImageBorderType.Right | DrawnImageBorderType.Bottom;
      picEmpty.Image = ObtaRia.Main.CurrentTheme.Community_Empty_Image;
      picEmpty.SizeMode = DrawnImageSizeMode.Normal;

      picVideo = new DrawnImageControl();
      picVideo.BorderType = DrawnImageBorderType.Border | DrawnImageBorderType.Left | DrawnImageBorderType.Top | DrawnImageBorderType.Right | DrawnImageBorderType.Bottom;
      picVideo.Image = ObtaRia.Main.CurrentTheme.Community_Video_Image;
      picVideo.SizeMode = DrawnImageSizeMode.Normal;

      // The social control keeps its own reference to the data; UpdateAnalysisFeedInfo forwards
      // later replacements to it.
      socialCommunicationWays = new AnalysisSocialCommunicationWaysControl(AnalysisInfo);
      socialCommunicationWays.BackColor = ticketBackColor;
      socialCommunicationWays.CommentsClicked += AnalysisSocialCommunicationWaysControl_CommentsClicked;

      lblDescription = new LabelWithLineHeightControl();
      lblDescription.LineHeight = 21;
      lblDescription.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
      lblDescription.TextColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
      lblDescription.SeeMoreText = TcTextTranslation.ArabizingFormText("See more", 11);
      lblDescription.SeeMoreClicked += LblDescriptionOnSeeMoreClicked;
      // Hidden until PrepareItems has sized and positioned it, so it never shows at its default
      // place.
      lblDescription.Visible = false;
      lblDescription.BackColor = Color.Transparent;

      //Controls
      this.Controls.Add(verticalThreeDots);
      this.Controls.Add(socialCommunicationWays);
      this.Controls.Add(lblDescription);

      #endregion
    }

    private void VerticalThreeDotsClicked(object sender, EventArgs e)
    {
      if (ContextMenuOpenRequested != null)
      {
        // Child locations are in parent client coordinates, so this point sits 2px under the
        // button, in this control's space.
        Point loc = new Point(verticalThreeDots.Left, verticalThreeDots.Bottom + 2);

        ContextMenuOpenRequested(this, loc);
      }
    }

    // INTERNAL ROUTINES
    private void FillAnalysisFeedInfo()
    {
      #region FillAnalysisFeedInfo()

      //General Info
      lblAuthorName.Text = AnalysisInfo.AuthorName;
      // The type badge text is always set here, but Paint draws it only for Subscriber users.
      lblAnalystType.Text = AnalysisService.TranslateAnalysisUserType(AnalysisInfo.UserType);
      
      lblFeedType.Text = AnalysisService.TranslateAnalysisResultType(AnalysisInfo.ResultType);

      // Result types other than Idea and IdeaUpdates leave the feed-type badge without a
      // background colour.
      if (AnalysisInfo.ResultType == AnalysisResultType.Idea)
        lblFeedType.IdleBackColor1 = newIdeaColor;
      else if (AnalysisInfo.ResultType == AnalysisResultType.IdeaUpdates)
        lblFeedType.IdleBackColor1 = updateIdeaColor;
      
      // The text is relative to the current time; Paint recomputes it on every repaint.
      lblTime.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisInfo.CreatedAt.ToString());
      lblTitle.Text = AnalysisInfo.Title;
      lblTickerSymbol.Text = AnalysisService.Instance.GetAnalysisSymbolFormatted(AnalysisInfo);
      
      string intervalText = AnalysisService.GetAnalysisIntervalAsString(AnalysisInfo);

      // With no interval text the label stays empty and draws nothing.
      if (!string.IsNullOrEmpty(intervalText))
        lblTickerInterval.Text = string.Format(TcTextTranslation.ArabizingFormText("over last {0}", 12), intervalText);

      // The download is asynchronous; the default avatar stays until the callback runs on the UI
      // thread.
      if (!string.IsNullOrEmpty(AnalysisInfo.AvatarURL))
        DownloadImageRequest(DownloadAuthorAvatarImage_CallBack, AnalysisInfo.AvatarURL);

      // With no video the play overlay is removed and the empty placeholder remains until a
      // thumbnail arrives. With a video the placeholder is removed and the overlay is centred over
      // the preview.
      if (string.IsNullOrEmpty(AnalysisInfo.VideoURL))
        picVideo.Image = null;
      else
        picEmpty.Image = null;

      if (!string.IsNullOrEmpty(AnalysisInfo.ThumbnailURL))
        DownloadImageRequest(DownloadThumbnailImage_CallBack, AnalysisInfo.ThumbnailURL);
      
      // Other result types leave the description label empty.
      switch (AnalysisInfo.ResultType)
      {
        case AnalysisResultType.Idea:
          lblDescription.LabelText = !string.IsNullOrEmpty(AnalysisInfo.Description) ? AnalysisInfo.Description : TcTextTranslation.ArabizingFormText("Ideas description.", 2);
          break;
        case AnalysisResultType.IdeaUpdates:
          lblDescription.LabelText = !string.IsNullOrEmpty(AnalysisInfo.UpdateText) ? AnalysisInfo.UpdateText : TcTextTranslation.ArabizingFormText("Ideas update.", 2);
          break;
      }

      #endregion
    }

    private delegate void DownloadImageCallBack(Image image);
    private delegate void DownloadImageAction(DownloadImageCallBack callBack, string id);

    /// <summary>
    /// Runs DownloadImage through the delegate's asynchronous BeginInvoke; the result comes only
    /// through callBack, never as a return value.
    /// </summary>
    private void DownloadImageRequest(DownloadImageCallBack callBack, string url)
    {
      new DownloadImageAction(DownloadImage).BeginInvoke(callBack, url, null, null);
    }

    private void DownloadImage(DownloadImageCallBack callBack, string id)
    {
      Image image = null;

      // This blocking load runs off the UI thread, so the UI stays responsive while it waits.
      image = TcDataLoader.GetImage(id);

      // Control.BeginInvoke needs a live window handle, so a disposed or not-yet-shown card drops
      // the image here.
      if (IsDisposed || !IsHandleCreated) return;

      // Marshals the callback onto the UI thread, where touching the drawn parts and invalidating
      // is allowed.
      BeginInvoke(callBack, image);
    }

    private void DownloadThumbnailImage_CallBack(Image image)
    {
      // A null image (failed load) leaves the placeholder in place.
      if (!IsDisposed && image != null)
      {
        // The image is scaled to the fixed 250x140 Rect with the card's back colour, so no new
        // layout is needed. Clearing picEmpty hides the placeholder behind it.
        picPreview.Image = DrawingUtils.ScaleImage(image, picPreview.Rect.Size, ticketBackColor);
        picEmpty.Image = null;
        this.Invalidate();
      }
    }

    private void DownloadAuthorAvatarImage_CallBack(Image image)
    {
      if (!IsDisposed && image != null)
      {
        // The image is pre-scaled to 28x28 here, so stretching is switched off.
        picAuthorAvatar.SizeMode = DrawnImageSizeMode.Normal;
        picAuthorAvatar.Image = DrawingUtils.ScaleImage(image, picAuthorAvatar.Rect.Size, ticketBackColor);

        this.Invalidate();
      }
    }

    /// <summary>
    /// Lays the parts out top-down; each position comes from the Rect sizes of parts prepared
    /// before it, so the order of these calls matters.
    /// </summary>
    private void PrepareItems(Graphics g)
    {
      #region PrepareItems(Graphics g)

      //Move VerticalThreeDots to the right
      Point vtpLoc = new Point(this.Width - verticalThreeDots.Width - 5, 8);
      verticalThreeDots.Location = vtpLoc;

      //Correct VerticalThreeDots Location if we are Arabic
      if (GlobalFlags.IsArabic)
      {
        // Mirrors X as Width-X-w. For example, with Width 400 and a 12px button, 383 becomes
        // 400-383-12=5. vtpLoc keeps the unmirrored X, which the label widths below still use.
        verticalThreeDots.Location = new Point(this.Width - verticalThreeDots.Location.X - verticalThreeDots.Width, verticalThreeDots.Location.Y);
      }

      //control info picture
      Point mrgpCtrlPos = new Point(5, 5);
      Size mrgpCtrlSize = new Size(28, 28);
      picAuthorAvatar.Prepare(g, this.ClientRectangle, mrgpCtrlPos, mrgpCtrlSize);

      //author name
      Point mrgLabAuthorNamePos = new Point(mrgpCtrlPos.X + mrgpCtrlSize.Width + 5, 5);
      // The avatar sits at (5,5) and is 28 wide, so the name starts at x=38 and may extend to 5px
      // left of the three-dots button.
      int width = vtpLoc.X - mrgLabAuthorNamePos.X - 5;
      lblAuthorName.Prepare(g, this.ClientRectangle, mrgLabAuthorNamePos, width);

      //analyst type
      Point mrgLabAuthorTypePos = new Point(mrgLabAuthorNamePos.X + lblAuthorName.Rect.Width + 5, 9);
      width = vtpLoc.X - mrgLabAuthorTypePos.X - 5;
      width = Math.Max(width, 0);
      lblAnalystType.Prepare(g, this.ClientRectangle, mrgLabAuthorTypePos, width);

      //feed Type
      Point mrgLabFeedTypePos = new Point(mrgLabAuthorNamePos.X, mrgLabAuthorNamePos.Y + lblAuthorName.Rect.Height + 10);
      // The feed-type row starts 10px below the measured name height, aligned with the name.
      lblFeedType.Prepare(g, this.ClientRectangle, mrgLabFeedTypePos, this.Width);

      //time
      Point mrgLabTimePos = new Point(mrgLabFeedTypePos.X + lblFeedType.Rect.Width + 10, mrgLabFeedTypePos.Y + 2);
      lblTime.Prepare(g, this.ClientRectangle, mrgLabTimePos, this.Width);

      //mrgLab - Analysis title
      Point mrgLabAnalTitlePos = new Point(mrgLabAuthorNamePos.X, mrgLabFeedTypePos.Y + lblTime.Rect.Height + 15);
      lblTitle.Prepare(g, this.ClientRectangle, mrgLabAnalTitlePos, this.Width);

      //mrgLab - Analysis symbol
      Point mrgLabTickerSymbolPos = new Point(mrgLabAuthorNamePos.X, mrgLabAnalTitlePos.Y + lblTitle.Rect.Height + 5);
      lblTickerSymbol.Prepare(g, this.ClientRectangle, mrgLabTickerSymbolPos, this.Width);

      //mrgLab - Analysis interval
      Point mrgLabTickerIntervalPos = new Point(mrgLabTickerSymbolPos.X + lblTickerSymbol.Rect.Width, mrgLabTickerSymbolPos.Y);
      width = this.Width - mrgLabAuthorTypePos.X;
      width = Math.Max(width, 0);
      lblTickerInterval.Prepare(g, this.ClientRectangle, mrgLabTickerIntervalPos, width);

      //mPreviewImage
      Point mrgpLcPrevPos = new Point(mrgLabTickerSymbolPos.X, mrgLabTickerSymbolPos.Y + lblTickerSymbol.Rect.Height + 5);
      Size mrgpLcPrevSize = new Size(250, 140);
      picPreview.Prepare(g, this.ClientRectangle, mrgpLcPrevPos, mrgpLcPrevSize);

      //Video Image
      if (picVideo.Image != null)
      {
        Size vidSize = new Size(picVideo.Image.Width, picVideo.Image.Height);
        // Centres the overlay with integer division. A 40x40 icon over 250x140 gets offset
        // (125-20, 70-20) = (105, 50) from the preview's corner.
        Point vidLoc = new Point(mrgpLcPrevPos.X + (mrgpLcPrevSize.Width / 2 - vidSize.Width / 2), mrgpLcPrevPos.Y + (mrgpLcPrevSize.Height / 2 - vidSize.Height / 2));
        picVideo.Prepare(g, this.ClientRectangle, vidLoc, vidSize);
      }

      //Video to Image
      if (picEmpty.Image != null)
      {
        Size vidSize = new Size(picEmpty.Image.Width, picEmpty.Image.Height);
        Point vidLoc = new Point(mrgpLcPrevPos.X + (mrgpLcPrevSize.Width / 2 - vidSize.Width / 2), mrgpLcPrevPos.Y + (mrgpLcPrevSize.Height / 2 - vidSize.Height / 2));
        picEmpty.Prepare(g, this.ClientRectangle, vidLoc, vidSize);
      }
      // The social control goes 10px below the fixed-height preview.
      Point mwPos = new Point(mrgpLcPrevPos.X, mrgpLcPrevPos.Y + mrgpLcPrevSize.Height + 10);

      //Move sharebutton to the left if we are Arabic
      if (GlobalFlags.IsArabic)
      {
        // Only child controls are mirrored for Arabic; drawn parts keep their left-to-right
        // positions.
        mwPos = new Point(this.Width - mwPos.X - socialCommunicationWays.Width, mwPos.Y);
      }

      // Assigning only on change avoids setting child bounds again on every layout pass.
      if (mwPos != socialCommunicationWays.Location)
        socialCommunicationWays.Location = mwPos;
      
      // Width leaves 38px on the left and 10 on the right. Height is whatever remains below the
      // social control minus 20px, so it depends on the social control's position set just above.
      Size descriptionSize = new Size(this.Width - mrgLabAuthorNamePos.X - 10,this.Height - socialCommunicationWays.Top - socialCommunicationWays.Height - 20);
      if (descriptionSize != lblDescription.Size)
        lblDescription.Size = descriptionSize;

      // Reads socialCommunicationWays.Bottom after its Location was updated above; swapping these
      // steps would use a stale position.
      Point mrgLblDescriptionPos = new Point(mrgLabAuthorNamePos.X, socialCommunicationWays.Bottom + 10);

      if (GlobalFlags.IsArabic)
      {
        mrgLblDescriptionPos = new Point(this.Width - mrgLblDescriptionPos.X - lblDescription.Width, mrgLblDescriptionPos.Y);
      }

      if (mrgLblDescriptionPos != lblDescription.Location)
        lblDescription.Location = mrgLblDescriptionPos;
      
      // Shown only now, after its first real size and position.
      lblDescription.Visible = true;

      #endregion
    }

    private void ctrl_PreviewAnalysisFeed_Paint(object sender, PaintEventArgs e)
    {
      #region ctrl_PreviewAnalysisFeed_Paint(object sender, PaintEventArgs e)

      // Any exception while filling, laying out or drawing is logged, and that paint pass is left
      // incomplete.
      try
      {
        if (!isInfoFilled)
        {
          FillAnalysisFeedInfo();
          isInfoFilled = true;
          // Filling changes label texts, so the layout must be measured again right after.
          needsPrepare = true;
        }

        if (needsPrepare)
        {
          PrepareItems(e.Graphics);
          needsPrepare = false;
        }

        // Draw Background
        using (SolidBrush brush = new SolidBrush(ticketBackColor))
          e.Graphics.FillRectangle(brush, this.ClientRectangle);
                
        // The text changes but the label is not prepared again, so its Rect keeps the width
        // measured at the last layout.
        lblTime.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(AnalysisInfo.CreatedAt.ToString());

        picAuthorAvatar.Draw(e.Graphics);
        lblAuthorName.Draw(e.Graphics);

        // The badge is prepared for all users but only drawn for subscribers.
        if (AnalysisInfo.UserType == AnalysisUserType.Subscriber)
          lblAnalystType.Draw(e.Graphics);

        lblFeedType.Draw(e.Graphics);
        lblTime.Draw(e.Graphics);
        lblTitle.Draw(e.Graphics);
        lblTickerSymbol.Draw(e.Graphics);
        lblTickerInterval.Draw(e.Graphics);
        // Drawing order sets the layering: placeholder, then thumbnail, then the video overlay on
        // top.
        picEmpty.Draw(e.Graphics);
        picPreview.Draw(e.Graphics);
        picVideo.Draw(e.Graphics);

        // One-pixel separator along the bottom edge, across the full client width.
        using (Pen pen = new Pen(borderColor))
          e.Graphics.DrawLine(pen, new Point(this.ClientRectangle.X, this.ClientRectangle.Height - 1), new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
      }
      catch(Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }

      #endregion
    }

    private void _MouseMove(object sender, MouseEventArgs e)
    {
      #region _MouseMove(object sender, MouseEventArgs e)

      // Each clickable part invalidates only when its hover state flips. Entering the author name
      // also shows the author tooltip, anchored to the name's screen rectangle.
      if (!lblAuthorName.IsMouseHover && lblAuthorName.Rect.Contains(e.Location))
      {
        lblAuthorName.IsMouseHover = true;
        this.Invalidate();
        PublishedIdeaAuthorToolTip.Instance.AuthorIdentifier = AnalysisInfo.AuthorNickName;
        ToolTipService.Instance.Show(PublishedIdeaAuthorToolTip.Instance, this, this.RectangleToScreen(lblAuthorName.Rect));
      }
      else if (lblAuthorName.IsMouseHover && !lblAuthorName.Rect.Contains(e.Location))
      {
        lblAuthorName.IsMouseHover = false;
        this.Invalidate();
        ToolTipService.Instance.Hide(ToolTipType.AnalysisAuthorTooltip);
      }

      if (!lblTitle.IsMouseHover && lblTitle.Rect.Contains(e.Location))
      {
        lblTitle.IsMouseHover = true;
        this.Invalidate();
      }
      else if (lblTitle.IsMouseHover && !lblTitle.Rect.Contains(e.Location))
      {
        lblTitle.IsMouseHover = false;
        this.Invalidate();
      }

      if (!lblTickerSymbol.IsMouseHover && lblTickerSymbol.Rect.Contains(e.Location))
      {
        lblTickerSymbol.IsMouseHover = true;
        this.Invalidate();
      }
      else if (lblTickerSymbol.IsMouseHover && !lblTickerSymbol.Rect.Contains(e.Location))
      {
        lblTickerSymbol.IsMouseHover = false;
        this.Invalidate();
      }

      if (!picPreview.IsMouseHover && picPreview.Rect.Contains(e.Location))
      {
        picPreview.IsMouseHover = true;
        this.Invalidate();
      }
      else if (picPreview.IsMouseHover && !picPreview.Rect.Contains(e.Location))
      {
        picPreview.IsMouseHover = false;
        this.Invalidate();
      }

      // picVideo is clickable but not in this set, so only these four parts switch the cursor to a
      // hand.
      bool mouseHoveIsOnClickableLabel = lblAuthorName.IsMouseHover || lblTitle.IsMouseHover || lblTickerSymbol.IsMouseHover || picPreview.IsMouseHover;

      if (this.Cursor != Cursors.Hand && mouseHoveIsOnClickableLabel)
        this.Cursor = Cursors.Hand;
      else if (this.Cursor != Cursors.Default && !mouseHoveIsOnClickableLabel)
        this.Cursor = Cursors.Default;

      #endregion
    }

    private void _MouseLeave(object sender, EventArgs e)
    {
      #region _MouseLeave(object sender, EventArgs e)

      // The author tooltip is hidden only if it was opened by hovering the name.
      if (lblAuthorName.IsMouseHover)
        ToolTipService.Instance.Hide(ToolTipType.AnalysisAuthorTooltip);

      // Flags are reset without invalidating, so hover colours update on the next repaint.
      lblAuthorName.IsMouseHover = false;
      lblTitle.IsMouseHover = false;
      lblTickerSymbol.IsMouseHover = false;
      picPreview.IsMouseHover = false;
      
      if (this.Cursor != Cursors.Default)
        this.Cursor = Cursors.Default;

      #endregion
    }

    private void _MouseClick(object sender, MouseEventArgs e)
    {
      #region _MouseClick(object sender, MouseEventArgs e)
      
      // Checks run in priority order: title, then preview or video, then ticker symbol, and
      // anything else raises FeedClicked.
      if (lblTitle.Rect.Contains(e.Location))
        OpenIdeaOnCommunity();
      else
      {
        if (picPreview.Rect.Contains(e.Location) || picVideo.Rect.Contains(e.Location))
        {
          Form form = this.FindForm();
          // The tooltip bounds start at the click point in client coordinates and take the form's
          // size.
          Rectangle tooltipSize = new Rectangle(e.X, e.Y, form.Width, form.Height);
          AnalysisToolTip.Instance.AnalysisInfo = AnalysisInfo;
          AnalysisToolTip.Instance.IsChartCenter = onChartCenter;
          // The same tooltip opens from comments with ScrollToCommentsContent true; here it opens
          // at the top.
          AnalysisToolTip.Instance.ScrollToCommentsContent = false;
          ToolTipService.Instance.Show(AnalysisToolTip.Instance, form, tooltipSize);
        }
        else if (lblTickerSymbol.Rect.Contains(e.Location))
          OpenCompanyAnalysisOnCommunity();
        else if (FeedClicked != null)
            FeedClicked(this, EventArgs.Empty);
      }
      #endregion
    }

    private void OpenCompanyAnalysisOnCommunity()
    {
      #region OpenCompanyAnalysisOnCommunity()

      try
      {
        ServerLogger.Instance.LogAction(ServerLogMessageType.OpenCommunityPortal_ItemClicked_AnalysisDetails_CompanyOverview);

        // The company page link takes an empty first argument and the company id; any exception
        // while building or opening it is logged and not rethrown.
        string url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage, "", AnalysisInfo.CompanyInfo.CompanyId);
        AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }

      #endregion
    }

    private void LblDescriptionOnSeeMoreClicked(object obj, EventArgs e)
    {
      #region LblDescriptionOnSeeMoreClicked(object obj, EventArgs e)
      // See more takes the same route as clicking the title.
      OpenIdeaOnCommunity();
      #endregion
    }

    private void OpenIdeaOnCommunity()
    {
      #region OpenIdeaOnCommunity()

      try
      {
        ServerLogger.Instance.LogAction(ServerLogMessageType.OpenCommunityPortal_ItemClicked_AnalysisDetails_Details);
        // The idea link is built from AnalysisInfo.Name, with an empty first format argument as
        // for the company link.
        string url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, "", AnalysisInfo.Name);
        AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }

      #endregion
    }

    private void AnalysisSocialCommunicationWaysControl_CommentsClicked(Point mousePosistion)
    {
      #region AnalysisSocialCommunicationWaysControl_CommentsClicked(Point mousePosistion)

      Form form = this.FindForm();
      // mousePosistion is used as given by the social control, with the form's size as the tooltip
      // bounds.
      Rectangle tooltipSize = new Rectangle(mousePosistion.X, mousePosistion.Y, form.Width, form.Height);
      AnalysisToolTip.Instance.AnalysisInfo = AnalysisInfo;
      AnalysisToolTip.Instance.IsChartCenter = onChartCenter;
      AnalysisToolTip.Instance.ScrollToCommentsContent = true;
      ToolTipService.Instance.Show(AnalysisToolTip.Instance, form, tooltipSize);

      #endregion
    }

    // PUBLIC ROUTINES
    public void UpdateAnalysisFeedInfo(AnalysisInfo analysisFeedInfo)
    {
      // Only the stored data and the social control are updated. isInfoFilled stays true and
      // nothing is invalidated, so the drawn labels keep the text from the first fill.
      AnalysisInfo = analysisFeedInfo;
      socialCommunicationWays.UpdateAnalysisInfo(AnalysisInfo);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the 400x350 default size that InitDesign's early positions are based on.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Size = new Size(400, 350);
    }
  }
}
