/*
 * Builds and lays out a shareholder report view: a title and subtitle label, a grid of holdings
 * for the selected company or shareholder, and a grid of ownership changes, with a loading overlay
 * and a help button. The owning ShareHoldersScreen pushes data in through LoadReport and the label
 * and button-text methods, and the control passes the user's choice back to the screen's
 * UpdateDataFromLeftContent when a name is double-clicked or a row button is pressed. Layout is
 * computed by hand: grid heights come from row counts, UpdateControlsLocations stacks the controls
 * top to bottom, and the grid resize handlers split column widths by percentage. The market-report
 * flag, kept in _isMarketReport, decides whether the holdings section is shown at all. Most
 * methods catch and log exceptions to ServerLogger instead of throwing them to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.ShareHolders;
using TickerChartLive_Properties;
using ObtaRia;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.ScrollBar;

namespace TickerChartLive.Views.Controls.ShareHolders
{
  public class ShareHoldersLeftContentControl : UserControl
  {
    /// <summary>
    /// One drawable button per holdings-grid row, keyed by the row's index at load time. The
    /// custom-draw and hover handlers look buttons up here, so a row with no entry draws no button.
    /// Entries are rebuilt only when LoadNormalReport receives a non-null list.
    /// </summary>
    public Dictionary<int, CustomGridButton> DicOfButtons = new Dictionary<int, CustomGridButton>();
    /// <summary>
    /// Owning screen. It supplies ShareHolderType, which decides column visibility and row keys,
    /// and receives navigation requests from the grids.
    /// </summary>
    private ShareHoldersScreen _mdiChild;
    private CustomPanel _ReportPanel;
    private CustomLabel _lbl;
    private CustomLabel _lbl2;
    private CustomLabel _lblForCompany;
    private CustomGrid _gridForCompany;
    private CustomLabel _lblForChange;
    private CustomGrid _gridForChange;
    private CustomLoadingPanel _loadingPanel;
    private CustomHelpButton _btnHelp;
    /// <summary>
    /// Last layout mode passed in. The panel resize handler and UpdateGridHeight reuse it, so they
    /// lay out the same sections that LoadReport last chose.
    /// </summary>
    private bool _isMarketReport;
    /// <summary>
    /// Caption painted on every row button. It is read at draw time, so changing it takes effect on
    /// the next repaint of the holdings grid.
    /// </summary>
    private string _buttonText = string.Empty;

    /// <summary>
    /// Theme fonts are read from the current theme on each access, so a label gets whatever theme
    /// is active when its FontMapper is assigned.
    /// </summary>
    private FontMapper ControlHeader2Font
    {
      get { return ObtaRia.Main.CurrentTheme.Header2Font; }
    }

    private FontMapper ControlHeader1Font
    {
      get { return ObtaRia.Main.CurrentTheme.Header1Font; }
    }

    private FontMapper ControlLargeFont
    {
      get { return ObtaRia.Main.CurrentTheme.LargeFont; }
    }

    #region init

    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="mdiChildShareHolders"></param>
    public ShareHoldersLeftContentControl(ShareHoldersScreen mdiChildShareHolders)
    {
      try
      {
        // Double buffering with all painting done in WM_PAINT reduces flicker while the grids and
        // labels are repainted.
        SetStyle(ControlStyles.DoubleBuffer, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        // The screen must be stored before InitDesigner and LoadReport run, because LoadReport
        // reads _mdiChild.ShareHolderType.
        _mdiChild = mdiChildShareHolders;
        InitDesigner();
        SetControlsProperties();

        // An initial load with null lists leaves both grids empty but sizes and positions every
        // control. GetGridHeight still gives each grid room for a header and one row.
        LoadReport(null, null, false);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Init Designer
    /// </summary>
    private void InitDesigner()
    {
      try
      {
        #region Init Objects and Properties

        // The positions and sizes set here are provisional. UpdateControlsLocations and
        // _ReportPanel_Resize recompute them once real panel sizes and data are known.
        _ReportPanel = new CustomPanel();
        _ReportPanel.Dock = DockStyle.Fill;
        _ReportPanel.AutoScroll = false;

        _lbl = new CustomLabel();
        _lbl.BackColor = Color.Transparent;
        _lbl.Location = new Point(25, 10);
        _lbl.Size = new Size(_ReportPanel.Width - 20, 30);
        _lbl.Name = "_lbl";
        _lbl.Text = string.Empty;
        _lbl.NonResizableFont = true;
        _lbl.TabStop = false;

        _lbl2 = new CustomLabel();
        _lbl2.BackColor = Color.Transparent;
        _lbl2.Location = new Point(25, _lbl.Location.Y + _lbl.Height + 10);
        _lbl2.Size = new Size(_ReportPanel.Width - 20, 40);
        _lbl2.Name = "_lbl2";
        _lbl2.Text = string.Empty;
        _lbl2.NonResizableFont = true;
        _lbl2.TabStop = false;

        _lblForCompany = new CustomLabel();
        _lblForCompany.BackColor = Color.Transparent;
        // This position is provisional: UpdateControlsLocations later places the company label
        // below _lbl2 instead.
        _lblForCompany.Location = new Point(25, _lbl.Location.Y + _lbl.Height + 40);
        _lblForCompany.Size = new Size(_ReportPanel.Width - 20, 30);
        _lblForCompany.Name = "_lblForCompany";
        _lblForCompany.Text = string.Empty;
        _lblForCompany.NonResizableFont = true;
        _lblForCompany.TabStop = false;

        _gridForCompany = new CustomGrid();
        _gridForCompany.LayoutObject.Flags = iGLayoutFlags.TrailingGhostCols | iGLayoutFlags.TrailingGhostRows;
        _gridForCompany.BorderStyle = iGBorderStyle.Thick;
        _gridForCompany.RowHeader.Visible = false;
        _gridForCompany.HotTracking = false;
        _gridForCompany.Name = "_gridForCompany";
        _gridForCompany.PageCapacity = 300;
        _gridForCompany.SelCellsForeColor = Color.Empty;
        _gridForCompany.SelCellsForeColorNoFocus = Color.Empty;
        _gridForCompany.SelectionMode = iGSelectionMode.One;
        _gridForCompany.Location = new Point(25, _lblForCompany.Location.Y + _lblForCompany.Height + 10);
        _gridForCompany.Size = new Size(_ReportPanel.Width - 20, 40);

        InitNormalGrid(_gridForCompany);

        _lblForChange = new CustomLabel();
        _lblForChange.BackColor = Color.Transparent;
        _lblForChange.Location = new Point(25, _gridForCompany.Location.Y + _gridForCompany.Height + 30);
        _lblForChange.Size = new Size(_ReportPanel.Width - 20, 30);
        _lblForChange.Name = "_lblForChange";
        _lblForChange.Text = string.Empty;
        _lblForChange.NonResizableFont = true;
        _lblForChange.TabStop = false;

        _gridForChange = new CustomGrid();
        _gridForChange.LayoutObject.Flags = iGLayoutFlags.TrailingGhostCols | iGLayoutFlags.TrailingGhostRows;
        _gridForChange.BorderStyle = iGBorderStyle.Thick;
        _gridForChange.HotTracking = false;
        _gridForChange.RowHeader.Visible = false;
        _gridForChange.Name = "_gridForChange";
        _gridForChange.PageCapacity = 300;
        _gridForChange.SelCellsForeColor = Color.Empty;
        _gridForChange.SelCellsForeColorNoFocus = Color.Empty;
        _gridForChange.SelectionMode = iGSelectionMode.One;
        _gridForChange.Location = new Point(25, _lblForChange.Location.Y + _lblForChange.Height + 10);
        _gridForChange.Size = new Size(_ReportPanel.Width - 20, 40);

        InitChangeGrid(_gridForChange);

        // The help button is placed at a fixed x here and moved to the panel's right edge, or
        // mirrored for Arabic, by UpdateControlsLocations.
        _btnHelp = new CustomHelpButton(VideoTutorialID.ShareHoldersScreen);
        _btnHelp.BackColor = Color.Transparent;
        _btnHelp.AutoSize = true;
        _btnHelp.TabIndex = 6;
        _btnHelp.Location = new Point(430, 5);
        _btnHelp.Name = "btnHelp";

        _ReportPanel.Controls.Add(_btnHelp);
        _ReportPanel.Controls.Add(_lbl);
        _ReportPanel.Controls.Add(_lbl2);
        _ReportPanel.Controls.Add(_lblForCompany);
        _ReportPanel.Controls.Add(_gridForCompany);
        _ReportPanel.Controls.Add(_lblForChange);
        _ReportPanel.Controls.Add(_gridForChange);

        _ReportPanel.Resize += _ReportPanel_Resize;

        // The loading overlay is added to Controls before the report panel, which puts it in front
        // in the WinForms z-order. Both fill the control, so the overlay covers the report
        // whenever it is shown.
        _loadingPanel = new CustomLoadingPanel();
        _loadingPanel.Location = new Point(0, 0);
        _loadingPanel.Size = new Size(_ReportPanel.Width, _ReportPanel.Height);
        _loadingPanel.Dock = DockStyle.Fill;


        Controls.Add(_loadingPanel);
        Controls.Add(_ReportPanel);

        #endregion
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Init controls properties
    /// </summary>
    private void SetControlsProperties()
    {
      try
      {
        // Section headings are left-aligned, while the two title labels below are centred.
        _lblForCompany.TextAlign = ContentAlignment.MiddleLeft;
        _lblForChange.TextAlign = ContentAlignment.MiddleLeft;

        _lbl.TextAlign = ContentAlignment.MiddleCenter;
        _lbl2.TextAlign = ContentAlignment.MiddleCenter;

        _lblForCompany.FontMapper = ControlHeader2Font;
        _lblForChange.FontMapper = ControlHeader2Font;

        _lbl.FontMapper = ControlLargeFont;
        _lbl2.FontMapper = ControlHeader1Font;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Init normal grid
    /// </summary>
    /// <param name="grid"></param>
    private void InitNormalGrid(CustomGrid grid)
    {
      try
      {
        // Holdings grid columns. Date and percentage are numeric, so they are centred. The button
        // column is custom-drawn; its 100-pixel width is never changed by the resize handler and
        // is subtracted from the space left for the name column.
        AddGridColumn(grid, "Company_ShareholderDate", TcTextTranslation.ArabizingFormText("Date", 6), 110, true);
        AddGridColumn(grid, "Company_ShareholderName", TcTextTranslation.ArabizingFormText("Share holder name", 24), 208, false);
        AddGridColumn(grid, "Company_ShareholderPercent", TcTextTranslation.ArabizingFormText("percentage", 7), 150, true);
        AddGridColumn(grid, "Company_ShareholderButton", "", 100, false, false, true);

        // The handlers are attached to _gridForCompany directly rather than to the grid parameter,
        // so this method only takes effect when called with that grid, as InitDesigner does.
        _gridForCompany.Resize += NormalGridOnResize;
        _gridForCompany.CellDynamicFormatting += NormalGridOnCellDynamicFormatting;
        _gridForCompany.CustomDrawCellForeground += NormalGridOnCustomDrawCellForeground;
        _gridForCompany.CellMouseEnter += NormalGridOnCellMouseEnter;
        _gridForCompany.CellMouseLeave += NormalGridOnCellMouseLeave;
        _gridForCompany.CellMouseDown += NormalGridOnCellMouseDown;
        _gridForCompany.MouseDoubleClick += NormalGridOnDoubleClick;

        _gridForCompany.VScrollBar.Visibility = iGScrollBarVisibility.Auto;
        _gridForCompany.HScrollBar.Visibility = iGScrollBarVisibility.Auto;


        #region Grid Colors

        // Gridline and selection colours are copied once from the application settings at creation
        // time; later changes to those settings are not re-read here.
        _gridForCompany.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
        _gridForCompany.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
        _gridForCompany.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
        _gridForCompany.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
        _gridForCompany.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
        _gridForCompany.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
        _gridForCompany.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
        _gridForCompany.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

        #endregion

        // Border settings are applied after the colours, replacing the Thick style set in
        // InitDesigner.
        _gridForCompany.BorderStyle = iGBorderStyle.Standard;
        _gridForCompany.BorderWidth = 1;
        _gridForCompany.BorderColor = ObtaRia.Main.CurrentTheme.Grid_ShareHolder_BorderColor;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Init Change Grid
    /// </summary>
    /// <param name="grid"></param>
    private void InitChangeGrid(CustomGrid grid)
    {
      try
      {
        // Change grid columns. The three percentage and change columns sort by AuxValue because
        // their displayed Value can be text such as "Less than 5%" or "N/A".
        AddGridColumn(grid, "Changes_ShareholderDate", TcTextTranslation.ArabizingFormText("Date", 6), 110, true);
        AddGridColumn(grid, "Changes_ShareholderName", TcTextTranslation.ArabizingFormText("Share holder Name", 24), 160, false);
        AddGridColumn(grid, "Changes_CompanyName", TcTextTranslation.ArabizingFormText("Company Name", 25), 160, false);
        AddGridColumn(grid, "Changes_ShareholderPercent", TcTextTranslation.ArabizingFormText("Percentage", 8), 100, true, true);
        AddGridColumn(grid, "Changes_CompanyOwnedPercent", TcTextTranslation.ArabizingFormText("Percentage owned for company", 9), 100, true, true);
        AddGridColumn(grid, "Changes_Change", TcTextTranslation.ArabizingFormText("Change Ratio", 23), 100, true, true);



        // Only resize, formatting and double-click handlers are attached; the change grid has no
        // row buttons and no custom drawing.
        _gridForChange.Resize += ChangeGridOnResize;
        _gridForChange.CellDynamicFormatting += ChangeGridOnCellDynamicFormatting;

        _gridForChange.MouseDoubleClick += ChangeGridOnDoubleClick;


        _gridForChange.VScrollBar.Visibility = iGScrollBarVisibility.Auto;
        _gridForChange.HScrollBar.Visibility = iGScrollBarVisibility.Auto;

        #region Grid Colors

        _gridForChange.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
        _gridForChange.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
        _gridForChange.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
        _gridForChange.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
        _gridForChange.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
        _gridForChange.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
        _gridForChange.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
        _gridForChange.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

        #endregion

        _gridForChange.BorderStyle = iGBorderStyle.Standard;
        _gridForChange.BorderWidth = 1;
        _gridForChange.BorderColor = ObtaRia.Main.CurrentTheme.Grid_ShareHolder_BorderColor;

      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Add grid column
    /// </summary>
    /// <param name="grid"></param>
    /// <param name="key"></param>
    /// <param name="caption"></param>
    /// <param name="colWidth"></param>
    /// <param name="isNumeric"></param>
    /// <param name="sortByAuxValue"></param>
    /// <param name="customDrawing"></param>
    private void AddGridColumn(CustomGrid grid, string key, string caption, int colWidth, bool isNumeric, bool sortByAuxValue = false, bool customDrawing = false)
    {
      try
      {
        // After creating the column, its defaults are overridden. Cells are made non-selectable,
        // and users cannot move or resize columns, so the widths set by the resize handlers stay
        // as computed.
        var column = grid.AddDefaultColumn(key, caption, colWidth, isNumeric, true, false);
        column.CellStyle.Type = iGCellType.Text;
        // ByAuxValue sorts by the numeric AuxValue that the loaders store next to a formatted
        // Value; ByValue sorts on the displayed value itself.
        column.SortType = sortByAuxValue ? iGSortType.ByAuxValue : iGSortType.ByValue;

        column.CellStyle.Selectable = iGBool.False;

        column.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
        column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
        column.CellStyle.TextTrimming = iGStringTrimming.None;
        column.AllowMoving = false;
        column.AllowSizing = false;

        // Numeric columns replace the left alignment set just above with centred alignment for
        // both cells and header.
        if (isNumeric)
        {
          column.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
          column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
        }

        // The Foreground custom-draw flag makes the grid raise CustomDrawCellForeground for this
        // column's cells. That is how the holdings row buttons get painted.
        if (customDrawing)
        {
          column.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
        }

      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Update the shared left data
    /// </summary>
    public void UpdateReport(EnumShareHolderOrCompany shareHolderOrCompany, string itemId, bool isMarketReport)
    {
      try
      {
        // This only forwards the request to the screen's operations object. Results are expected
        // to come back through LoadReport and the label-update methods.
        _mdiChild.ShareHoldersOperations.UpdateShareHolderAndCompanyDetailes(shareHolderOrCompany, itemId, isMarketReport);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    ///  Load Reports
    /// </summary>
    /// <param name="lstNormalInfo"></param>
    /// <param name="lstChangeInfo"></param>
    /// <param name="isMarketReport"></param>
    public void LoadReport(ArrayList lstNormalInfo, ArrayList lstChangeInfo, bool isMarketReport)
    {
      try
      {
        // Layout is suspended while both grids are rebuilt and resized. The finally block resumes
        // it and repositions the controls even if loading throws.
        _ReportPanel.SuspendLayout();
        // Scrolling back to the top first keeps the computed control positions relative to the
        // panel's origin.
        if (_ReportPanel.VerticalScroll.Visible)
        {
          _ReportPanel.VerticalScroll.Value = 0;
        }


        // The grids are refilled only while neither has been disposed, so a load that arrives
        // after the control is torn down does nothing.
        if (!_gridForCompany.IsDisposed && !_gridForChange.IsDisposed)
        {
          _gridForCompany.Rows.Clear();
          // Clearing the sort object as well as the rows means new data appears in the loaders'
          // insertion order rather than under a previous sort.
          _gridForCompany.SortObject.Clear();
          _gridForChange.Rows.Clear();
          _gridForChange.SortObject.Clear();

          LoadNormalReport(_gridForCompany, lstNormalInfo);
          // Each grid's height is set right after its rows are loaded, because
          // UpdateControlsLocations stacks the sections using these heights.
          _gridForCompany.Height = GetGridHeight(_gridForCompany);

          LoadChangeReport(_gridForChange, lstChangeInfo);
          _gridForChange.Height = GetGridHeight(_gridForChange);

          // The company-name column shows for market reports or when the screen is showing a
          // shareholder. The shareholder-name column shows for market reports or when it is
          // showing a company. So a single-entity report hides the column that would repeat the
          // entity itself.
          _gridForChange.Cols["Changes_CompanyName"].Visible = isMarketReport || _mdiChild.ShareHolderType == EnumShareHolderOrCompany.ShareHolder;
          _gridForChange.Cols["Changes_ShareholderName"].Visible = isMarketReport || _mdiChild.ShareHolderType == EnumShareHolderOrCompany.Company;

          _isMarketReport = isMarketReport;
          // The resize handlers are called directly because changing column visibility or row
          // count does not resize the grids. They recompute column widths for the new visibility.
          ChangeGridOnResize(_gridForChange, null);
          NormalGridOnResize(_gridForCompany, null);

          // When the change grid runs past the panel's bottom edge, 10 pixels of bottom padding
          // are added to the control.
          if (_gridForChange.Height + _gridForChange.Location.Y > _ReportPanel.Height)
          {
            Padding = new Padding(0, 0, 0, 10);
          }
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
      finally
      {
        _ReportPanel.ResumeLayout();
        UpdateControlsLocations(isMarketReport);
      }
    }

    /// <summary>
    ///  load normal report
    /// </summary>
    /// <param name="gridNormal"></param>
    /// <param name="lstNormalInfo"></param>
    private void LoadNormalReport(CustomGrid gridNormal, ArrayList lstNormalInfo)
    {
      try
      {
        // A null list leaves the grid empty (it was cleared by LoadReport) and keeps the old
        // button dictionary.
        if (lstNormalInfo != null)
        {
          DicOfButtons.Clear();
          // The list is walked from its last item to its first, so the first grid row shows the
          // last list item. Button indexes follow grid row order, not list order.
          for (int i = lstNormalInfo.Count - 1; i >= 0; i--)
          {
            var data = lstNormalInfo[i];
            iGRow rw = null;
            if (data is ShareHolderInfo)
            {
              // The name column's header changes with each item's type. After the loop, the
              // caption reflects the item processed last, which is the first item in the list.
              gridNormal.Cols["Company_ShareholderName"].Text = TcTextTranslation.ArabizingFormText("Share holder name", 24);
              var info = data as ShareHolderInfo;
              rw = gridNormal.Rows.Add();
              rw.Key = info.ShareHolderId;
              rw.Cells["Company_ShareholderDate"].Value = ConversionUtils.ToString(info.Date, "dd/MM/yyyy");
              rw.Cells["Company_ShareholderName"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, info.ShareHolderName);
              // AuxValue holds the id and AuxValue2 holds the entity type. The mouse-down and
              // double-click handlers read these to tell the screen what to open.
              rw.Cells["Company_ShareholderName"].AuxValue = info.ShareHolderId;
              rw.Cells["Company_ShareholderName"].AuxValue2 = EnumShareHolderOrCompany.ShareHolder;
              rw.Cells["Company_ShareholderPercent"].Value = info.ShareHolderPercent;
            }
            else if (data is CompanyInfo)
            {
              gridNormal.Cols["Company_ShareholderName"].Text = TcTextTranslation.ArabizingFormText("Company Name", 25);
              var info = data as CompanyInfo;
              rw = gridNormal.Rows.Add();
              rw.Key = info.CompanyId;
              rw.Cells["Company_ShareholderDate"].Value = ConversionUtils.ToString(info.Date, "dd/MM/yyyy");
              rw.Cells["Company_ShareholderName"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, info.CompanyName);
              rw.Cells["Company_ShareholderName"].AuxValue = info.CompanyId;
              rw.Cells["Company_ShareholderName"].AuxValue2 = EnumShareHolderOrCompany.Company;
              rw.Cells["Company_ShareholderPercent"].Value = info.ShareHolderPercent;
            }

            // Items that are neither ShareHolderInfo nor CompanyInfo add no row and get no button.
            if (rw != null)
            {
              // The button is keyed by the row's key (the entity id) so the hover handler can
              // match it, and it is stored by row index for the draw handler. Indexes are unique
              // because each row is appended.
              var btn = new CustomGridButton(rw.Key);
              DicOfButtons.Add(rw.Index, btn);
              btn.DrawBorder = true;
            }
          }


        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    ///  load change Report
    /// </summary>
    /// <param name="gridChange"></param>
    /// <param name="lstChangeInfo"></param>
    private void LoadChangeReport(CustomGrid gridChange, ArrayList lstChangeInfo)
    {
      try
      {
        if (lstChangeInfo != null)
        {
          // An empty but non-null list produces a single centred "No Changes Found" group row and
          // nothing else. A null list adds no rows at all.
          if (lstChangeInfo.Count <= 0)
          {
            var rw = gridChange.Rows.Add();
            rw.Type = iGRowType.ManualGroupRow;
            rw.Selectable = false;
            rw.RowTextCell.Style = new iGCellStyle();
            rw.RowTextCell.Style.TextAlign = iGContentAlignment.MiddleCenter;
            rw.RowTextCell.Value = TcTextTranslation.ArabizingFormText("No Changes Found", 12);
            return;
          }

          // Rows are keyed by the counterpart of the entity being viewed. A company view keys rows
          // by shareholder id; any other view keys them by company id.
          var isAsCompany = _mdiChild.ShareHolderType == EnumShareHolderOrCompany.Company;
          // As in LoadNormalReport, the list is walked in reverse, so the first grid row shows the
          // last list item.
          for (int i = lstChangeInfo.Count - 1; i >= 0; i--)
          {
            var data = lstChangeInfo[i] as ChangesReportInfo;
            if (data != null)
            {
              var rw = gridChange.Rows.Add();

              rw.Key = isAsCompany ? data.ShareHolderId : data.company_id;
              rw.Cells["Changes_ShareholderDate"].Value = data.date;
              // "Changes_ShareholderName" holds the holder name and id, and "Changes_CompanyName"
              // holds the company name and id. LoadReport's visibility rules and the double-click
              // handler rely on this pairing, so change them together.
              rw.Cells["Changes_ShareholderName"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, data.holder_name);
              rw.Cells["Changes_ShareholderName"].AuxValue = data.ShareHolderId;
              rw.Cells["Changes_ShareholderName"].AuxValue2 = EnumShareHolderOrCompany.ShareHolder;
              rw.Cells["Changes_CompanyName"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, data.CompanyName);
              rw.Cells["Changes_CompanyName"].AuxValue = data.company_id;
              rw.Cells["Changes_CompanyName"].AuxValue2 = EnumShareHolderOrCompany.Company;
              // Values at or above 5 are shown as given and lower numeric values as the translated
              // "Less than 5%". The numeric AuxValue keeps sorting correct either way.
              rw.Cells["Changes_CompanyOwnedPercent"].Value = GetCurrentPercentText(data.to);
              rw.Cells["Changes_CompanyOwnedPercent"].AuxValue = ConversionUtils.ToDouble(data.to);
              rw.Cells["Changes_ShareholderPercent"].Value = GetCurrentPercentText(data.from);
              rw.Cells["Changes_ShareholderPercent"].AuxValue = ConversionUtils.ToDouble(data.from);


              // A "to" of "N/A" or a "from" of "New" has no numeric difference. The change shows
              // "N/A", and the owned-percent sort value is forced to -100 so these rows sort to
              // one end of that column. The change cell's AuxValue stays unset in this case.
              if (data.to == "N/A" || data.from == "New")
              {
                rw.Cells["Changes_Change"].Value = "N/A";
                rw.Cells["Changes_CompanyOwnedPercent"].AuxValue = -100d;
              }
              else
              {

                // For example, from "10.25" and to "12.50" give a displayed change of "2.25" and a
                // sort value of 2.25. ChangeGridOnCellDynamicFormatting later colours positive
                // values with the up colour.
                rw.Cells["Changes_Change"].Value = string.Format("{0:0.00}", ConversionUtils.ToDouble(data.to) - ConversionUtils.ToDouble(data.from));
                rw.Cells["Changes_Change"].AuxValue = ConversionUtils.ToDouble(data.to) - ConversionUtils.ToDouble(data.from);
              }

            }
          }
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    ///  update current value with text
    /// </summary>
    /// <param name="currentPercentValue"></param>
    /// <returns></returns>
    private string GetCurrentPercentText(string currentPercentValue)
    {
      try
      {
        // Non-numeric text such as "N/A" or "New" is returned unchanged. Numeric text below 5
        // becomes "Less than 5%", and anything else is returned as given, so "3.2" shows as "Less
        // than 5%" and "12.5" as "12.5".
        if (!ConversionUtils.IsNumeric(currentPercentValue))
        {
          return currentPercentValue;
        }
        else
        {
          if (ConversionUtils.ToDouble(currentPercentValue) < 5)
          {
            return TcTextTranslation.ArabizingFormText("Less than 5%", 13);
          }
          else
          {
            return currentPercentValue;
          }
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
      // This is reached only when an exception was logged; the cell then shows an empty string.
      return string.Empty;
    }

    /// <summary>
    /// get grid height
    /// </summary>
    /// <param name="grid"></param>
    /// <returns></returns>
    private int GetGridHeight(CustomGrid grid)
    {
      try
      {
        // Every row is assumed to have the default row height. With a 25-pixel header and 20-pixel
        // rows, 3 rows give 25 + 60 + 2 = 87 pixels and 0 rows give 25 + 20 = 45, which leaves
        // space for one empty row.
        var headerHeight = grid.Header.Height;
        var rowsHeight = grid.DefaultRow.Height;
        return grid.Rows.Count == 0 ? headerHeight + rowsHeight : headerHeight + grid.Rows.Count * rowsHeight + 2;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }

      // Fixed fallback height, used only if reading the grid's header or rows threw.
      return 40;
    }

    /// <summary>
    /// Update Control Locations
    /// </summary>
    private void UpdateControlsLocations(bool isMarketReport)
    {
      try
      {
        // With the panel's vertical scrollbar showing, the left margin shrinks from 25 to 15 and
        // the help button shifts left by the scrollbar's width.
        var rightPadding = 25;
        var vScrollWidth = 0;
        if (_ReportPanel.VerticalScroll.Visible)
        {
          rightPadding = 15;
          vScrollWidth = _ReportPanel.VerticalScroll.Width;
        }
        // The help button sits 27 pixels from the panel's right edge. In Arabic it is mirrored.
        // For example, with a 500-pixel panel, a 20-pixel button and no scrollbar, x is first 473
        // and then (500 - 20) - 473 = 7, near the left edge.
        _btnHelp.Location = new Point(_ReportPanel.Width - 27 - vScrollWidth, _btnHelp.Location.Y);
        if (GlobalFlags.IsArabic)
        {
          _btnHelp.Location = new Point((_ReportPanel.Width - _btnHelp.Width) - _btnHelp.Location.X - vScrollWidth, _btnHelp.Location.Y);
        }

        // A market report hides the holdings heading, the holdings grid and the change heading,
        // and places the change grid directly under the two title labels.
        if (isMarketReport)
        {
          _lblForCompany.Visible = false;
          _gridForCompany.Visible = false;
          _lblForChange.Visible = false;

          _lbl.Location = new Point(rightPadding, 15);
          _lbl2.Location = new Point(rightPadding, _lbl.Location.Y + _lbl.Height + 10);
          _gridForChange.Location = new Point(rightPadding, _lbl2.Location.Y + _lbl2.Height + 30);
        }
        else
        {
          _lblForCompany.Visible = true;
          _gridForCompany.Visible = true;
          _lblForChange.Visible = true;

          // Each control's y is chained from the one above, with gaps of 10, 30, 10, 40 and 10
          // pixels. Grid heights and the _lbl2 height must therefore already be set, or the
          // sections will overlap or leave gaps.
          _lbl.Location = new Point(rightPadding, 15);
          _lbl2.Location = new Point(rightPadding, _lbl.Location.Y + _lbl.Height + 10);
          _lblForCompany.Location = new Point(rightPadding, _lbl2.Location.Y + _lbl2.Height + 30);
          _gridForCompany.Location = new Point(rightPadding, _lblForCompany.Location.Y + _lblForCompany.Height + 10);
          _lblForChange.Location = new Point(rightPadding, _gridForCompany.Location.Y + _gridForCompany.Height + 40);
          _gridForChange.Location = new Point(rightPadding, _lblForChange.Location.Y + _lblForChange.Height + 10);
        }

        // The mode is stored so later panel resizes and UpdateGridHeight calls reuse the same
        // layout.
        _isMarketReport = isMarketReport;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Update grid height
    /// </summary>
    /// <param name="grid"></param>
    public void UpdateGridHeight(CustomGrid grid)
    {

      // Recomputes one grid's height from its current row count, then restacks every control,
      // since the sections below that grid move with it.
      grid.Height = GetGridHeight(grid);
      UpdateControlsLocations(_isMarketReport);
    }

    #endregion

    #region Events

    /// <summary>
    /// Normal Grid Cell Dynamic Formatting
    /// </summary>
    private void NormalGridOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
    {
      try
      {
        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
        // Odd and even rows get the two alternating background colours from the application's grid
        // settings.
        e.BackColor = e.RowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Change Grid Cell Dynamic Formatting
    /// </summary>
    private void ChangeGridOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
    {
      try
      {
        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
        e.BackColor = e.RowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

        var cell = _gridForChange.Cells[e.RowIndex, e.ColIndex];

        // Only the change column is coloured by sign: positive uses the price-up colour and
        // negative the price-down colour. Zero and the non-numeric "N/A" keep the default font
        // colour.
        if (cell.ColKey == "Changes_Change")
        {
          var value = ConversionUtils.ToString(cell.Value);
          if (ConversionUtils.IsNumeric(value))
          {
            var validCheck = ConversionUtils.ToDouble(value);

            if (validCheck > 0)
            {
              e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
            }
            else if (validCheck < 0)
            {
              e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
            }
          }
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Normal Grid on custom draw cell foreground
    /// </summary>
    private void NormalGridOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
    {
      try
      {
        // Only the button column is custom-drawn. The button for the row gets the cell's bounds
        // and the current _buttonText before it paints itself. Rows without a dictionary entry,
        // such as rows loaded before the dictionary was rebuilt, draw nothing.
        if (_gridForCompany.Cells[e.RowIndex, e.ColIndex].ColKey == "Company_ShareholderButton")
        {
          if (!DicOfButtons.ContainsKey(e.RowIndex))
            return;
          var btn = DicOfButtons[e.RowIndex];
          btn.ClientRectangle = e.Bounds;
          btn.Text = _buttonText;
          btn.DrawMe(e.Graphics);
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Normal Grid on cell mouse down event
    /// </summary>
    private void NormalGridOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
    {
      try
      {
        var cell = _gridForCompany.Cells[e.RowIndex, e.ColIndex];
        // A single press on a row's button cell navigates. Presses elsewhere fall through, and
        // name cells navigate on double-click instead.
        if (cell.ColKey != "Company_ShareholderButton")
          return;

        var currentSelectedCodePerShareHolder = cell.RowKey;
        if (string.IsNullOrEmpty(currentSelectedCodePerShareHolder))
          return;

        // The entity type is read from the name cell's AuxValue2 in the same row, because the
        // button cell itself stores no type.
        var shareHolderOrCompany = (EnumShareHolderOrCompany)_gridForCompany.Cells[cell.RowKey, "Company_ShareholderName"].AuxValue2;
        _mdiChild.UpdateDataFromLeftContent(currentSelectedCodePerShareHolder, shareHolderOrCompany);

      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Normal Grid on cell mouse leave event
    /// </summary>
    private void NormalGridOnCellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs eventArgs)
    {
      // Leaving a button cell clears hover on every button and repaints the whole grid, so no
      // button stays highlighted.
      if (_gridForCompany.Cells[eventArgs.RowIndex, eventArgs.ColIndex].ColKey != "Company_ShareholderButton")
        return;
      foreach (var item in DicOfButtons.Values)
      {
        item.IsMouseHover = false;
      }
      _gridForCompany.Refresh();
    }

    /// <summary>
    /// Normal Grid on cell mouse enter event
    /// </summary>
    private void NormalGridOnCellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs eventArgs)
    {
      var cell = _gridForCompany.Cells[eventArgs.RowIndex, eventArgs.ColIndex];
      if (cell.ColKey != "Company_ShareholderButton")
        return;

      // The hovered row's key is passed to every button, and the grid is then repainted so the new
      // hover state shows.
      foreach (var item in DicOfButtons.Values)
      {
        item.SetMouseHover(cell.RowKey);
      }

      _gridForCompany.Refresh();

    }

    /// <summary>
    /// Normal Grid on double click
    /// </summary>
    private void NormalGridOnDoubleClick(object sender, MouseEventArgs eventArgs)
    {
      // Double-clicks on the header are ignored, so clicking a column header never triggers
      // navigation.
      var header = _gridForCompany.Header.Rows.FromY(eventArgs.Y);
      if (header != null)
      {
        return;
      }
      var cell = _gridForCompany.Cells.FromPoint(eventArgs.X, eventArgs.Y);
      if (cell == null)
        return;
      // Only the name column navigates. Its AuxValue supplies the id and its AuxValue2 the entity
      // type, both set by LoadNormalReport.
      if (cell.ColKey != "Company_ShareholderName")
        return;

      var id = ConversionUtils.ToString(cell.AuxValue);
      var shareHolderOrCompany = (EnumShareHolderOrCompany)cell.AuxValue2;

      if (string.IsNullOrEmpty(id))
        return;
      _mdiChild.UpdateDataFromLeftContent(id, shareHolderOrCompany);
    }

    /// <summary>
    /// Change grid on double click
    /// </summary>
    private void ChangeGridOnDoubleClick(object sender, MouseEventArgs eventArgs)
    {
      var header = _gridForChange.Header.Rows.FromY(eventArgs.Y);
      if (header != null)
      {
        return;
      }
      var cell = _gridForChange.Cells.FromPoint(eventArgs.X, eventArgs.Y);
      if (cell == null)
        return;
      // Either name column can be double-clicked. The shareholder column opens the shareholder and
      // the company column opens the company, according to the type stored with each cell.
      if (cell.ColKey != "Changes_ShareholderName" && cell.ColKey != "Changes_CompanyName")
        return;

      var id = ConversionUtils.ToString(cell.AuxValue);
      var shareHolderOrCompany = (EnumShareHolderOrCompany)cell.AuxValue2;


      if (string.IsNullOrEmpty(id))
        return;

      _mdiChild.UpdateDataFromLeftContent(id, shareHolderOrCompany);
    }

    /// <summary>
    /// Re Size grid
    /// </summary>
    private void NormalGridOnResize(object sender, EventArgs eventArgs)
    {
      // Nothing is resized until the columns exist, so a Resize raised during construction before
      // InitNormalGrid has added them is skipped.
      var grid = (CustomGrid)sender;
      if (grid.Cols.Count <= 0) return;
      try
      {
        var width = grid.Width;

        if (grid.VScrollBar.Visible)
        {
          width = width - grid.VScrollBar.Width;
        }

        var widthWithoutNonReSizableCols = width;

        // Date takes 50% and percent 17%, and the name column takes whatever is left after date,
        // percent and the fixed button width. For example, a 600-pixel grid without a scrollbar
        // gives date 300, percent 102 and name 600 - 300 - 102 - 100 - 2 = 96.
        grid.Cols["Company_ShareholderDate"].Width = (width * 50) / 100;
        grid.Cols["Company_ShareholderName"].Width = (width * 17) / 100; ;
        grid.Cols["Company_ShareholderPercent"].Width = (width * 17) / 100;



        widthWithoutNonReSizableCols = widthWithoutNonReSizableCols - grid.Cols["Company_ShareholderDate"].Width -
                                       grid.Cols["Company_ShareholderPercent"].Width -

                                       grid.Cols["Company_ShareholderButton"].Width;

        // The 2-pixel margin keeps the total column width just under the grid width so the
        // horizontal scrollbar is not shown.
        grid.Cols["Company_ShareholderName"].Width = widthWithoutNonReSizableCols - 2;// remove scrollbar width to make the grid bar not appear
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Re Size grid
    /// </summary>
    private void ChangeGridOnResize(object sender, EventArgs eventArgs)
    {
      var grid = (CustomGrid)sender;
      if (grid.Cols.Count <= 0) return;
      try
      {
        var width = grid.Width;

        if (grid.VScrollBar.Visible)
        {
          width = width - grid.VScrollBar.Width;
        }

        var widthWithoutNonReSizableCols = width;

        // The date column is never hidden in the shown code, so it normally gets 30% of the width.
        var visibleWidth = false;
        if (grid.Cols["Changes_ShareholderDate"].Visible)
        {
          grid.Cols["Changes_ShareholderDate"].Width = (width * 30) / 100;
          visibleWidth = true;
        }
        else
        {
          grid.Cols["Changes_ShareholderDate"].Width = 0;
        }

        var visibleName = false;
        if (grid.Cols["Changes_ShareholderName"].Visible)
        {
          grid.Cols["Changes_ShareholderName"].Width = (width * 40) / 100; ;
          visibleName = true;
        }
        else
        {
          grid.Cols["Changes_ShareholderName"].Width = 0;
        }

        // Company-name and change widths are recomputed only when the date and shareholder-name
        // columns are both visible. Otherwise they keep the widths they had before, which then
        // enter the remainder calculation below.
        if (visibleName && visibleWidth)
        {
          grid.Cols["Changes_CompanyName"].Width = (width * 25) / 100;
          grid.Cols["Changes_Change"].Width = (width * 20) / 100;
        }

        grid.Cols["Changes_CompanyOwnedPercent"].Width = (width * 15) / 100;
        grid.Cols["Changes_ShareholderPercent"].Width = (width * 15) / 100;



        // The remaining width is split between the two name columns. For example, an 800-pixel
        // grid with everything visible gives date 240, both percentages 120 and change 160,
        // leaving 160: shareholder name 80 and company name 160 - 80 - 2 = 78.
        widthWithoutNonReSizableCols = widthWithoutNonReSizableCols - grid.Cols["Changes_ShareholderDate"].Width -
                                       grid.Cols["Changes_CompanyOwnedPercent"].Width -
                                       grid.Cols["Changes_ShareholderPercent"].Width -
                                       grid.Cols["Changes_Change"].Width;


        grid.Cols["Changes_ShareholderName"].Width = widthWithoutNonReSizableCols / 2;
        grid.Cols["Changes_CompanyName"].Width = widthWithoutNonReSizableCols - grid.Cols["Changes_ShareholderName"].Width - 2;// remove scrollbar width to make the grid bar not appear
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Report Panel Resize
    /// </summary>
    private void _ReportPanel_Resize(object sender, EventArgs e)
    {
      // The scroll position is reset before resizing so that the y positions set by
      // UpdateControlsLocations are measured from the top of the content.
      _ReportPanel.VerticalScroll.Value = 0;

      // All controls are 50 pixels narrower than the panel. Label heights are fixed again, except
      // _lbl2, which keeps the height chosen by UpdateCompanyOrShareHolderLabel. Grids keep the
      // heights set from their row counts.
      _lbl.Size = new Size(_ReportPanel.Width - 50, 25);
      _lbl2.Size = new Size(_ReportPanel.Width - 50, _lbl2.Height);
      _lblForCompany.Size = new Size(_ReportPanel.Width - 50, 30);
      _gridForCompany.Size = new Size(_ReportPanel.Width - 50, _gridForCompany.Height);
      _lblForChange.Size = new Size(_ReportPanel.Width - 50, 25);
      _gridForChange.Size = new Size(_ReportPanel.Width - 50, _gridForChange.Height);

      // Restacks the controls for the new size, using the layout mode of the most recent load.
      UpdateControlsLocations(_isMarketReport);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Show Loading Image
    /// </summary>
    public void ShowLoadingImage()
    {
      _loadingPanel.ShowLoadingImage();
    }

    /// <summary>
    /// Hide Loading Image
    /// </summary>
    public void HideLoadingImage()
    {
      _loadingPanel.HideLoadingImage();
    }

    /// <summary>
    /// Update The Gird Button text
    /// </summary>
    public void UpdateNavigationButtonText(EnumShareHolderOrCompany shareHolderOrCompany)
    {
      try
      {
        // The caption only takes effect when the holdings grid next repaints, because the draw
        // handler reads _buttonText at that time.
        if (shareHolderOrCompany == EnumShareHolderOrCompany.Company)
        {
          _buttonText = TcTextTranslation.ArabizingFormText("Company Detail", 15);

        }
        else
        {
          _buttonText = TcTextTranslation.ArabizingFormText("Show Detail", 16);
        }

      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Update Labels Texts
    /// </summary>
    public void UpdateLabelsTexts(EnumShareHolderOrCompany shareHolderOrCompany)
    {
      try
      {
        // The two section headings are worded for the entity being viewed: a company view
        // describes its shareholders, and any other type describes the companies the shareholder
        // owns.
        if (shareHolderOrCompany == EnumShareHolderOrCompany.Company)
        {
          _lblForCompany.Text = TcTextTranslation.ArabizingFormText("List of each shareholder with percentage for the company ", 18);
          _lblForChange.Text = TcTextTranslation.ArabizingFormText("Change Ratio of percentage owned for company and shareholder", 20);
        }
        else
        {
          _lblForCompany.Text = TcTextTranslation.ArabizingFormText("List of each Company with percentage for the shareholder ", 17);
          _lblForChange.Text = TcTextTranslation.ArabizingFormText("Change Ratio of percentage owned for shareholder and company", 19);
        }

      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// update Company Or ShareHolder title
    /// </summary>
    public void UpdateCompanyOrShareHolderLabel(EnumShareHolderOrCompany shareHolderOrCompany, string name, bool isMarketReport)
    {
      try
      {
        // A market report uses a smaller header font for the title and a 20-pixel subtitle with an
        // instruction text. Other reports use the large title font and a 40-pixel subtitle that
        // holds the entity name. UpdateControlsLocations reads this height, so the layout only
        // reflects it after the next LoadReport, UpdateGridHeight or panel resize.
        if (isMarketReport)
        {
          _lbl.Text = TcTextTranslation.ArabizingFormText("Market Share holder changes", 22);
          _lbl.FontMapper = ControlHeader2Font;
          _lbl2.FontMapper = ControlLargeFont;
          _lbl2.Size = new Size(_lbl2.Width, 20);
          _lbl2.Text = TcTextTranslation.ArabizingFormText("The rows below are the biggest shareholders changes, Double click any changed shareholder", 21);

        }
        else
        {
          _lbl.FontMapper = ControlLargeFont;
          _lbl2.FontMapper = ControlHeader1Font;
          _lbl2.Size = new Size(_lbl2.Width, 40);
          if (shareHolderOrCompany == EnumShareHolderOrCompany.Company)
          {
            _lbl.Text = TcTextTranslation.ArabizingFormText("Company details", 11);
            // The caller's name is shown as given; unlike grid cells, it is not passed through the
            // right-to-left helper here.
            _lbl2.Text = name;
          }
          else
          {
            _lbl.Text = TcTextTranslation.ArabizingFormText("Shareholder details", 10);
            _lbl2.Text = name;
          }
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    #endregion
  }
}
