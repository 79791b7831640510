/*
 * Paints a company header: the name, the company's own annotation icons after it, a row of status
 * icons (loss flag, alerts, news, analysis) managed by the nested Logics helper, and a "category -
 * market" line underneath. When the Arabic flag is set, every rectangle is mirrored for
 * right-to-left. Setting CompanyInfo rebuilds the icon list, passes the symbol to Logics and
 * raises a dirty flag. The next paint lays out all icons only while that flag is set and then
 * clears it. Mouse moves hit-test the delayed-type annotations first and then the Logics icons to
 * drive tooltips, and clicks on Logics icons open related screens.
 */
using Common;
using Common.Market;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.ToolTips.Annotations;
using ObtaRia;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
  public partial class DetailedQuoteCompanyDetailsControl : UserControl
  {
    /// <summary>
    /// Raised when the three-dots button is clicked, with the button rather than this control as
    /// sender, so a handler can place a menu against it.
    /// </summary>
    public event EventHandler ContextMenuRequests;

    private Common.Market.CompanyRowInfo m_CompanyInfo = null;
    /// <summary>
    /// The setter needs a non-null value because it reads the annotations and symbol at once;
    /// before the first assignment the getter returns null, which paint, hover and click all check
    /// for.
    /// </summary>
    public Common.Market.CompanyRowInfo CompanyInfo
    {
      get { return m_CompanyInfo; }
      set
      {
        m_CompanyInfo = value;

        // The list is rebuilt so icons of a previous company do not remain; each new item gets its
        // Bounds on the next paint.
        m_CompanyAnnotations.Clear();
        foreach (Common.Market.AnnotantionInfo annotantionInfo in m_CompanyInfo.CompanyAnnotations)
        {
          m_CompanyAnnotations.Add(new AnnotationDrawableItem(annotantionInfo));
        }

        // Assigning the symbol makes Logics recreate its four icon controls, so they stay unplaced
        // until the flagged paint below runs PrepareItems.
        m_Annotations.CompanySymbol = m_CompanyInfo.Symbol;

        m_CompanyAnnotationsUpdated = true;

        m_pnlMain.Invalidate();
      }
    }

    private Font m_CompanyNameFont = null;
    private Font m_CompanyFullNameFont = null;

    private Color m_CompanyNameColor = Color.Empty;
    private Color m_CompanyFullNameColor = Color.Empty;

    /// <summary>
    /// Dirty flag for icon layout. CompanyInfo, size changes, CompanyAnnotationsUpdated and news or
    /// analysis clicks set it; the paint handler clears it after laying out.
    /// </summary>
    private bool m_CompanyAnnotationsUpdated = false;

    private Logics m_Annotations = null;

    /// <summary>
    /// Fixed at construction; it gates only click handling, while hover tooltips work either way.
    /// </summary>
    private bool m_IsCompanyAnnotationsClickingOptionEnabled;
    /// <summary>
    /// Each item's Bounds is written by the paint layout and read by the delayed-annotation
    /// hit-test.
    /// </summary>
    private List<AnnotationDrawableItem> m_CompanyAnnotations = null;

    private DoubleBufferPanel m_pnlMain;
    private VerticalThreeDotsControl m_ucVerticalThreeDotsControl;

    public DetailedQuoteCompanyDetailsControl(bool enableCompanyAnnotationsClickingOption)
    {
      m_IsCompanyAnnotationsClickingOptionEnabled = enableCompanyAnnotationsClickingOption;

      m_CompanyAnnotations = new List<AnnotationDrawableItem>();

      SetStyle(ControlStyles.DoubleBuffer, true);

      SetStyle(ControlStyles.UserPaint, true);

      SetStyle(ControlStyles.AllPaintingInWmPaint, true);

      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

      SetStyle(ControlStyles.SupportsTransparentBackColor, true);

      // Fonts and colours are read from the current theme only here, so they keep these values for
      // the life of the control; the Arabic UI uses Header2Font for the name.
      m_CompanyNameFont = GlobalFlags.IsArabic ? Main.CurrentTheme.Header2Font.NonResizableFont : Main.CurrentTheme.Header1Font.NonResizableFont;

      m_CompanyFullNameFont = Main.CurrentTheme.NormalFont.NonResizableFont;

      m_CompanyNameColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;

      m_CompanyFullNameColor = Main.CurrentTheme.DetailedQuote_ScreenFontLabelColor;

      InitializeComponent();
      InitDesigner();
      m_Annotations = new Logics();
      // The handler is attached before Height is assigned, so when that assignment changes the
      // size the three-dots button is positioned straight away.
      SizeChanged += DetailedQuoteCompanyDetailsControl_SizeChanged;
      Height = 46;
    }

    /// <summary>
    /// All painting and mouse handling go through a child panel docked to fill the control, so its
    /// coordinates match this control's ClientRectangle used in paint. The button is added first
    /// and stays in front of the panel.
    /// </summary>
    private void InitDesigner()
    {
      m_pnlMain = new DoubleBufferPanel();
      m_ucVerticalThreeDotsControl = new VerticalThreeDotsControl();
      m_pnlMain.SuspendLayout();
      SuspendLayout();
      m_pnlMain.BackColor = Color.Transparent;
      m_pnlMain.Dock = DockStyle.Fill;
      m_pnlMain.Paint += DetailedQuoteCompanyDetailsControl_Paint;
      m_pnlMain.MouseMove += DetailedQuoteCompanyDetailsControl_MouseMove;
      m_pnlMain.MouseClick += PnlMain_MouseClick;
      m_ucVerticalThreeDotsControl.VerticalThreeDotsToolTipText = TcTextTranslation.ArabizingFormText(clsGlobalizedStrings.DisplaySettings, 18);
      m_ucVerticalThreeDotsControl.VerticalThreeDotsClicked += VerticalThreeDotsClicked;
      this.Controls.Add(m_ucVerticalThreeDotsControl);
      Controls.Add(m_pnlMain);
      m_pnlMain.ResumeLayout(true);
      ResumeLayout(true);
    }

    /// <summary>
    /// The whole body is wrapped so that any drawing or layout exception is logged instead of
    /// escaping the paint event.
    /// </summary>
    private void DetailedQuoteCompanyDetailsControl_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        if (CompanyInfo != null)
        {
          // The three-dots button's width is reserved at the right edge, then the area is mirrored
          // for Arabic so the reserve moves to the left.
          Rectangle paintingRect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - this.m_ucVerticalThreeDotsControl.Width, ClientRectangle.Height);
          paintingRect = DrawingUtils.rtl(GlobalFlags.IsArabic, paintingRect, ClientRectangle);

          int x = paintingRect.X - 2;

          SizeF companyNameSize = e.Graphics.MeasureString(CompanyInfo.Name, this.m_CompanyNameFont);
          RectangleF companyNameRect = new RectangleF(x, paintingRect.Y, companyNameSize.Width, companyNameSize.Height);

          int companyAnnotationsWidth = 0;

          // Icon layout is costly, so it runs only when the dirty flag is set; other paints reuse
          // the cached bounds and Logics placement.
          if (m_CompanyAnnotationsUpdated)
          {
            // Icons are laid out left to right from the name's unmirrored right edge, then each is
            // mirrored within paintingRect. Example: name ends at 100 and icons are 16 and 12
            // wide, giving bounds at 100 and 116, x ending at 128 and a width of 28.
            x = (int)companyNameRect.Right;
            foreach (AnnotationDrawableItem annotationItem in m_CompanyAnnotations)
            {
              annotationItem.Bounds = new Rectangle(x, paintingRect.Y, annotationItem.AnnotationInfo.Icon.Width, annotationItem.AnnotationInfo.Icon.Height);

              x += annotationItem.Bounds.Width;
              companyAnnotationsWidth += annotationItem.Bounds.Width;
              annotationItem.Bounds = DrawingUtils.rtl(GlobalFlags.IsArabic, annotationItem.Bounds, paintingRect);
            }

            int centerVerticalThreeDots = 0;
            // A 10 px gap is added only when there is at least one annotation icon, both to the
            // reserved width and to the Logics start.
            if (companyAnnotationsWidth != 0)
            {
              companyAnnotationsWidth += 10;
              centerVerticalThreeDots = 10;
            }

            // In LTR the Logics row starts after the annotation icons plus the gap; in Arabic it
            // starts 2 px right of the mirrored button. Width example: client 400, name 100, icons
            // 28+10, button 20 gives 400-100-38-20 = 242.
            m_Annotations.DrawingRect = new RectangleF(GlobalFlags.IsArabic ? m_ucVerticalThreeDotsControl.Right + 2 : x + centerVerticalThreeDots, companyNameRect.Top,
              ClientRectangle.Width - companyNameRect.Width - companyAnnotationsWidth - m_ucVerticalThreeDotsControl.Width, companyNameRect.Height);
            // PrepareItems recreates the four Logics icons and places only those that apply,
            // starting at DrawingRect.Left.
            m_Annotations.PrepareItems(e.Graphics);

            m_CompanyAnnotationsUpdated = false;
          }

          StringFormat formatCenter = StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.General, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

          using (Brush companyNameBrush = new SolidBrush(m_CompanyNameColor))
          {
            // The name rectangle is mirrored only here, after its unmirrored Right was used for
            // icon layout above.
            companyNameRect = DrawingUtils.rtl(GlobalFlags.IsArabic, companyNameRect, paintingRect);
            TextUtils.DrawString(e.Graphics, CompanyInfo.Name, m_CompanyNameFont, companyNameBrush, companyNameRect, formatCenter, false);
          }

          // The annotation icons are drawn on every paint at their cached bounds, unscaled and
          // clipped to them.
          foreach (AnnotationDrawableItem annotationItem in m_CompanyAnnotations)
          {
            e.Graphics.DrawImageUnscaledAndClipped(annotationItem.AnnotationInfo.Icon, annotationItem.Bounds);
          }

          m_Annotations.Draw(e.Graphics);

          // The second line uses the category and market names in the UI language and is placed
          // under the name's bottom, starting at paintingRect.X rather than the name's x - 2.
          string companyCategory = GlobalFlags.IsArabic ? CompanyInfo.Category.ArabicName : CompanyInfo.Category.EnglishName;
          string companyMarket = GlobalFlags.IsArabic ? CompanyInfo.Market.ArabicName : CompanyInfo.Market.EnglishName;
          string companyFullName = String.Format("{0} - {1}", companyCategory, companyMarket);

          SizeF companyFullNameSize = e.Graphics.MeasureString(companyFullName, m_CompanyFullNameFont);
          RectangleF companyFullNameRect = new RectangleF(paintingRect.X, companyNameRect.Bottom, companyFullNameSize.Width, companyFullNameSize.Height);

          using (Brush companyFullNameBrush = new SolidBrush(m_CompanyFullNameColor))
          {
            companyFullNameRect = DrawingUtils.rtl(GlobalFlags.IsArabic, companyFullNameRect, paintingRect);
            TextUtils.DrawString(e.Graphics, companyFullName, m_CompanyFullNameFont, companyFullNameBrush, companyFullNameRect, formatCenter, false);
          }
        }
      }
      catch (Exception exc)
      {
        ServerLogger.Instance.LogError(exc);
      }
    }

    /// <summary>
    /// Delayed-type annotation icons are checked first and take priority over the Logics icons
    /// under the same point.
    /// </summary>
    private void DetailedQuoteCompanyDetailsControl_MouseMove(object sender, MouseEventArgs e)
    {
      if (CompanyInfo == null)
      {
        return;
      }

      Rectangle hoveredRect = Rectangle.Empty;
      string toolTip = String.Empty;

      if (IsCompanyDelayedAnnotationContainsPoint(e.Location, out hoveredRect))
      {
        if (hoveredRect != Rectangle.Empty)
        {
          DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = m_CompanyInfo.Symbol;
          // The delayed tooltip is given the symbol and anchored to the icon's rectangle in screen
          // coordinates.
          ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, this, RectangleToScreen(hoveredRect));
        }
        else
        {
          ToolTipService.Instance.Hide(ToolTipType.DELAYED_COMPANY_ANNOTAION);
        }        
      }
      else if (m_Annotations.IsContainsPoint(e.Location, out hoveredRect, out toolTip))
      {
        if (hoveredRect != Rectangle.Empty)
        {
          // A null or empty text, such as the alerts tooltip without authorization, shows nothing
          // and leaves any current tooltip as it is.
          if (!string.IsNullOrEmpty(toolTip))
          {
            CustomTextToolTip.Instance.ToolTipText = toolTip; 
            // The tooltip's right edge is placed at the icon's centre, 5 px below it. Example:
            // icon at X 200, width 16, bottom 25, tooltip width 150 gives the point (58, 30)
            // before conversion to screen coordinates.
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, PointToScreen(new Point(hoveredRect.X + hoveredRect.Width / 2 - CustomTextToolTip.Instance.Width, hoveredRect.Bottom + 5)));
          }
        }
        else
        {
          ToolTipService.Instance.Hide(ToolTipType.TEXT_TOOLTIP);
        }
      }
      else
      {
        // Moving off every icon hides only the text tooltip type here.
        ToolTipService.Instance.Hide(ToolTipType.TEXT_TOOLTIP);
      }
      // The panel is redrawn on every move so hover state set during hit-testing is repainted.
      m_pnlMain.Invalidate();
    }

    /// <summary>
    /// Returns true only for the first icon that contains the point and whose type is AnnotDelayed;
    /// icons of other types under the point are passed over.
    /// </summary>
    private bool IsCompanyDelayedAnnotationContainsPoint(Point point, out Rectangle hoveredRect)
    {
      hoveredRect = Rectangle.Empty;

      foreach (AnnotationDrawableItem annotationItem in m_CompanyAnnotations)
      {
        Rectangle bounds = annotationItem.Bounds;
        if (bounds.Contains(point))
        {
          if (annotationItem.AnnotationInfo.Type == AnnotationType.AnnotDelayed)
          {
            hoveredRect = annotationItem.Bounds;
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Names the Logics icon that was hit; the click hit-test returns these in the order loss,
    /// alerts, news, analysis.
    /// </summary>
    public enum CompanyAnnotation
    {
      AccumalatedLoss,
      Alerts,
      News,
      Analysis
    }

    private void PnlMain_MouseClick(object sender, MouseEventArgs e)
    {
      CompanyAnnotation companyAnnotation;
      // A click acts only when the option was enabled at construction, a company is set and the
      // point is on a Logics icon.
      if (m_IsCompanyAnnotationsClickingOptionEnabled && CompanyInfo != null && m_Annotations.IsContainsPoint(e.Location, out companyAnnotation))
      {        
        switch (companyAnnotation)
        {
          case CompanyAnnotation.AccumalatedLoss:
            DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(CompanyInfo.Symbol));
            break;

          case CompanyAnnotation.Alerts:
            this.OpenAlertsCenter();
            break;

          case CompanyAnnotation.News:
            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams(CompanyInfo.Symbol));
            // The dirty flag makes the next paint pick the viewed or not-viewed image again;
            // nothing is invalidated here, so the refresh waits for the next paint, such as the
            // one a mouse move triggers.
            m_CompanyAnnotationsUpdated = true;
            break;

          case CompanyAnnotation.Analysis:
            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnalysisScreenParams(CompanyInfo.Symbol));
            m_CompanyAnnotationsUpdated = true;
            break;
        }
      }
    }

    private void DetailedQuoteCompanyDetailsControl_SizeChanged(object sender, EventArgs e)
    {
      // The button goes to the top-right, 2 px down. In Arabic X becomes Width - (Width - w) - w =
      // 0, the left edge; for example, width 400 and button 20 give 380, then 0.
      this.m_ucVerticalThreeDotsControl.Location = new Point(this.Width - this.m_ucVerticalThreeDotsControl.Width, 2);
      if (GlobalFlags.IsArabic)
      {
        this.m_ucVerticalThreeDotsControl.Location = new Point(this.Width - this.m_ucVerticalThreeDotsControl.Location.X - this.m_ucVerticalThreeDotsControl.Width, this.m_ucVerticalThreeDotsControl.Location.Y);
      }
      // Layout depends on width, so the icons are placed again on the next paint.
      m_CompanyAnnotationsUpdated = true;
      m_pnlMain.Invalidate();
    }

    private void VerticalThreeDotsClicked(object sender, EventArgs e)
    {
      // Nothing is raised when there are no subscribers.
      if (ContextMenuRequests != null)
        ContextMenuRequests(this.m_ucVerticalThreeDotsControl, EventArgs.Empty);
    }

    /// <summary>
    /// Lets callers request a new icon layout when annotation data changes without a new
    /// CompanyInfo being assigned.
    /// </summary>
    public void CompanyAnnotationsUpdated()
    {
      m_CompanyAnnotationsUpdated = true;
      m_pnlMain.Invalidate();
    }

    /// <summary>
    /// Opens the modal alerts dialog for the symbol only with AlertsModuleCenter authorization and
    /// at least one uncompleted alert; the symbol is assigned before showing, and the action is
    /// logged with empty strings.
    /// </summary>
    private void OpenAlertsCenter()
    {
      if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AlertsModuleCenter))
      {
        return;
      }

      if (AlertsService.Instance.Alerts.GetAllUnCompletedAlertsForSymbol(CompanyInfo.Symbol).Count > 0)
      {
        ServerLogger.Instance.LogAction(ServerLogMessageType.OpenAlertsCenter, "", "");
        AlertsCenterDialog alertsCenterDialog = AlertsCenterDialog.Instance;
        alertsCenterDialog.Symbol = CompanyInfo.Symbol;
        alertsCenterDialog.ShowDialog();
      }
    }

    #region Logics

    /// <summary>
    /// Holds four icon controls that are recreated on every symbol change and every PrepareItems
    /// call; both hit-tests check them in the fixed order loss, alert, news, analysis, and the
    /// first match wins.
    /// </summary>
    private class Logics
    {
      /// <summary>
      /// Set by the paint layout before PrepareItems, which starts placing icons at its Left.
      /// </summary>
      public RectangleF DrawingRect;
      private string m_CompanySymbol = null;
      public string CompanySymbol
      {
        get { return m_CompanySymbol; }
        set
        {
          // Assigning the symbol discards any placed icons by recreating all four.
          m_CompanySymbol = value;
          InitCompanyLosserAnnotation();
          InitCompanyAlertAnnotation();
          InitCompanyNewsAnnotation();
          InitCompanyAnalysisAnnotation();
        }
      }

      public Logics()
      {
      }

      #region methods

      /// <summary>
      /// Hover hit-test: on the first match it marks that icon as hovered and returns its rectangle
      /// and tooltip text.
      /// </summary>
      public bool IsContainsPoint(Point curPoint, out Rectangle hoveredRect, out string toolTip)
      {
        hoveredRect = Rectangle.Empty;
        toolTip = string.Empty;

        if (m_CompanyLosserAnnotation.Rect.Contains(curPoint))
        {
          m_CompanyLosserAnnotation.IsMouseHover = true;
          hoveredRect = m_CompanyLosserAnnotation.Rect;
          toolTip = GetCompanyLosserFlagToolTip();
          return true;
        }
        else if (m_CompanyAlertAnnotation.Rect.Contains(curPoint))
        {
          m_CompanyAlertAnnotation.IsMouseHover = true;
          hoveredRect = m_CompanyAlertAnnotation.Rect;
          toolTip = GetCompanyAlertsToolTip();
          return true;
        }
        else if (m_CompanyNewsAnnotation.Rect.Contains(curPoint))
        {
          m_CompanyNewsAnnotation.IsMouseHover = true;
          hoveredRect = m_CompanyNewsAnnotation.Rect;
          toolTip = GetCompanyNewsToolTip();
          return true;
        }
        else if (m_CompanyAnalysisAnnotation.Rect.Contains(curPoint))
        {
          m_CompanyAnalysisAnnotation.IsMouseHover = true;
          hoveredRect = m_CompanyAnalysisAnnotation.Rect;
          toolTip = GetCompanyAnalysisToolTip();
          return true;
        }

        return false;
      }

      public bool IsContainsPoint(Point curPoint, out CompanyAnnotation companyAnnotation)
      {
        // The default is meaningful only when the method returns true.
        companyAnnotation = CompanyAnnotation.AccumalatedLoss;

        if (m_CompanyLosserAnnotation.Rect.Contains(curPoint))
        {
          companyAnnotation = CompanyAnnotation.AccumalatedLoss;
          return true;
        }
        else if (m_CompanyAlertAnnotation.Rect.Contains(curPoint))
        {
          companyAnnotation = CompanyAnnotation.Alerts;
          return true;
        }
        else if (m_CompanyNewsAnnotation.Rect.Contains(curPoint))
        {
          companyAnnotation = CompanyAnnotation.News;
          return true;
        }
        else if (m_CompanyAnalysisAnnotation.Rect.Contains(curPoint))
        {
          companyAnnotation = CompanyAnnotation.Analysis;
          return true;
        }

        return false;
      }

      /// <summary>
      /// Places only the icons that apply, each 7 px after the previous one. The loss flag sits 5
      /// px from the top, alerts 9 px and news/analysis 7 px, which vertically aligns images of
      /// different heights. All four are recreated first, so icons skipped here are left unplaced.
      /// </summary>
      public void PrepareItems(Graphics g)
      {
        InitCompanyLosserAnnotation();
        InitCompanyAlertAnnotation();
        InitCompanyNewsAnnotation();
        InitCompanyAnalysisAnnotation();

        int x = (int)DrawingRect.Left;

        // The loss flag icon is shown only when the symbol is a key in the loser-companies flag
        // map.
        if (ApplicationStateService.Instance.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.ContainsKey(CompanySymbol))
        {
          m_CompanyLosserAnnotation.Image = ApplicationStateService.Instance.GetLoserCompanyFlagIcon(CompanySymbol);
          Point position = new Point(x, 5);
          Size size = m_CompanyLosserAnnotation.Image.Size;
          m_CompanyLosserAnnotation.Prepare(g, Rectangle.Round(DrawingRect), position, size);
          // Each placed icon advances x by its width plus 7. Example: with Left 150 and a flag
          // Rect 16 wide, the next icon starts at 173.
          x += (m_CompanyLosserAnnotation.Rect.Width + 7);
        }

        if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AlertsModuleCreate))
        {
          List<TickerChartLive_Properties.clsAlertInfo> companyAlerts = AlertsService.Instance.Alerts.GetAllUnCompletedAlertsForSymbol(CompanySymbol);
          if (companyAlerts.Count > 0)
          {
            bool hasSmartOrder = false;
            // Any uncompleted alert that is linked to a smart order switches the image to the
            // smart-order icon; the search stops at the first such alert.
            foreach (TickerChartLive_Properties.clsAlertInfo alertInfo in companyAlerts)
            {
              if (SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID) != null)
              {
                hasSmartOrder = true;
                break;
              }
            }
            m_CompanyAlertAnnotation.Image = hasSmartOrder ? Main.CurrentTheme.SmartOrder_12 : Main.CurrentTheme.MarketWatch_Alert;
            Point position = new Point(x, 9);
            Size size = m_CompanyAlertAnnotation.Image.Size;
            m_CompanyAlertAnnotation.Prepare(g, Rectangle.Round(DrawingRect), position, size);
            x += (m_CompanyAlertAnnotation.Rect.Width + 7);
          }
        }

        if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.NewsPortal) &&
        AnnouncementsService.Instance.IsCompanyHaveAnnouncements(CompanySymbol))
        {
          // The news image reflects whether the company's announcements have been viewed.
          m_CompanyNewsAnnotation.Image = AnnouncementsService.Instance.IsCompanyAnnouncementsViewed(CompanySymbol) ? Main.CurrentTheme.MarketWatch_News_Viewed
            : Main.CurrentTheme.MarketWatch_News_Not_Viewed;
          Point position = new Point(x, 7);
          Size size = m_CompanyNewsAnnotation.Image.Size;
          m_CompanyNewsAnnotation.Prepare(g, Rectangle.Round(DrawingRect), position, size);
          x += (m_CompanyNewsAnnotation.Rect.Width + 7);
        }

        if (AuthorizationService.Instance.IsAuthorized(Common.FeatureType.CompanyAnalysis))
        {
          NewsStatus analysisStatus = AnalysisService.Instance.GetCompanyAnalysisStatusForMarketWatch(CompanySymbol);
          // An Empty status means no analysis icon; as the last icon, it does not advance x.
          if (analysisStatus != NewsStatus.Empty)
          {
            m_CompanyAnalysisAnnotation.Image = analysisStatus == NewsStatus.Viewed ? Main.CurrentTheme.MarketWatch_Analysis_Viewed
              : Main.CurrentTheme.MarketWatch_Analysis_Not_Viewed;
            Point position = new Point(x, 7);
            Size size = m_CompanyAnalysisAnnotation.Image.Size;
            m_CompanyAnalysisAnnotation.Prepare(g, Rectangle.Round(DrawingRect), position, size);
          }
        }
      }

      /// <summary>
      /// Draws all four controls in hit-test order; their images and rectangles come from the
      /// latest PrepareItems.
      /// </summary>
      public void Draw(Graphics g)
      {
        m_CompanyLosserAnnotation.Draw(g);
        m_CompanyAlertAnnotation.Draw(g);
        m_CompanyNewsAnnotation.Draw(g);
        m_CompanyAnalysisAnnotation.Draw(g);
      }

      #endregion

      #region CompanyLosserAnnotation

      private DrawnImageControl m_CompanyLosserAnnotation = null;

      private void InitCompanyLosserAnnotation()
      {
        // Each Init method builds a fresh control with the same shadowed border in the theme's
        // group-box colour and no image stretching.
        m_CompanyLosserAnnotation = new DrawnImageControl();
        m_CompanyLosserAnnotation.BorderType = DrawnImageBorderType.WITH_LIGHT_DARK_SHADOW;
        m_CompanyLosserAnnotation.BorderColor = Main.CurrentTheme.GroupBox_BorderColor;
        m_CompanyLosserAnnotation.SizeMode = DrawnImageSizeMode.DO_NOT_STRETCH_IMAGE;
      }

      private string GetCompanyLosserFlagToolTip()
      {
        return ApplicationStateService.Instance.GetLoserCompanyFlagMessage(CompanySymbol);
      }

      #endregion

      #region CompanyAlertAnnotation

      private DrawnImageControl m_CompanyAlertAnnotation = null;

      private void InitCompanyAlertAnnotation()
      {
        m_CompanyAlertAnnotation = new DrawnImageControl();
        m_CompanyAlertAnnotation.BorderType = DrawnImageBorderType.WITH_LIGHT_DARK_SHADOW;
        m_CompanyAlertAnnotation.BorderColor = Main.CurrentTheme.GroupBox_BorderColor;
        m_CompanyAlertAnnotation.SizeMode = DrawnImageSizeMode.DO_NOT_STRETCH_IMAGE;
      }

      private string GetCompanyAlertsToolTip()
      {
        // Returns null without alert-create authorization, which the hover handler treats as no
        // tooltip.
        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsModuleCreate))
        {
          return null;
        }
        return AlertsService.Instance.GetCompanyAlertsMessages(CompanySymbol);
      }

      #endregion

      #region CompanyNewsAnnotation

      private DrawnImageControl m_CompanyNewsAnnotation = null;

      private void InitCompanyNewsAnnotation()
      {
        m_CompanyNewsAnnotation = new DrawnImageControl();
        m_CompanyNewsAnnotation.BorderType = DrawnImageBorderType.WITH_LIGHT_DARK_SHADOW;
        m_CompanyNewsAnnotation.BorderColor = Main.CurrentTheme.GroupBox_BorderColor;
        m_CompanyNewsAnnotation.SizeMode = DrawnImageSizeMode.DO_NOT_STRETCH_IMAGE;
      }

      private string GetCompanyNewsToolTip()
      {
        // The news tooltip is the title of the company's latest announcement.
        return AnnouncementsService.Instance.GetCompanyLastAnnouncementTitle(CompanySymbol);
      }

      #endregion

      #region CompanyAnalysisAnnotation

      private DrawnImageControl m_CompanyAnalysisAnnotation = null;

      private void InitCompanyAnalysisAnnotation()
      {
        m_CompanyAnalysisAnnotation = new DrawnImageControl();
        m_CompanyAnalysisAnnotation.BorderType = DrawnImageBorderType.WITH_LIGHT_DARK_SHADOW;
        m_CompanyAnalysisAnnotation.BorderColor = Main.CurrentTheme.GroupBox_BorderColor;
        m_CompanyAnalysisAnnotation.SizeMode = DrawnImageSizeMode.DO_NOT_STRETCH_IMAGE;
      }

      private string GetCompanyAnalysisToolTip()
      {
        // The analysis tooltip is the title of the company's latest analysis.
        return AnalysisService.Instance.GetCompanyLastAnalysisTitle(CompanySymbol);
      }

      #endregion
    }

    #endregion
  }
}
