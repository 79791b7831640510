/*
 * Shows the full details of one trading order in a fixed-size dialog made of three grids, three
 * painted note labels and an OK button. The constructor builds every control in code, stacks each
 * header label and grid below the previous one, and fills the caption cells. When the dialog is
 * first shown, a loading panel is displayed and the order is requested on a thread-pool thread.
 * The reply is then marshalled back through the main form's BeginInvoke to PublishOrderDetails.
 * That method either closes the dialog with Cancel or calls FillData, which writes the value
 * cells, adds one trade row per action and resizes the layout. Paint handlers overlay red markers
 * and note text on the finished grids and labels, reading the cells by fixed row and column
 * positions.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive_Properties;
using ObtaRia;
using Common.ServerLogger;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
  /// <summary>
  /// A dialog derived from CustomDialogBox. It closes with DialogResult.OK through the button, or
  /// with DialogResult.Cancel when the service reply fails validation.
  /// </summary>
  public class NordevioOrderDetailsDialog : CustomDialogBox
  {
    #region Declaration

    /// <summary>
    /// The order passed to the constructor. OnShown later sends it unchanged to the service, and
    /// its Id is appended to the top header label.
    /// </summary>
    cls_NordevioOrderInfo _OrderInfo;
    internal CustomPanel pnlParent;
    internal CustomLabel lblOrderDetails;
    internal CustomGrid gridOrderDetails;
    internal CustomLabel lblExecutedOrderSummary;
    internal CustomGrid gridExecutedOrderSummary;
    internal CustomLabel lblTradeDetails;
    internal CustomGrid gridTradeDetails;
    internal CustomLabel lblNote1;
    internal CustomLabel lblNote2;
    internal CustomLabel lblNote3;
    internal CustomButton btnOK;
    /// <summary>
    /// Docked to fill pnlParent so it covers the content while the request is in flight. It is
    /// shown in OnShown and hidden in FillData's finally block.
    /// </summary>
    internal CustomLoadingPanel cusLoadingPanel;
    /// <summary>
    /// Stays empty until FillData copies the reply's VAT id, with null turned into empty.
    /// lblNote3_Paint draws nothing while this is empty, so the third note only appears after a
    /// reply that carries an id.
    /// </summary>
    private string _strVatId = "";
    /// <summary>
    /// An underlined copy of the trade grid's font, built in InitGridTradeDetails. The trade grid's
    /// formatting handler applies it to remark cells that are tagged as rejected.
    /// </summary>
    private Font _RejectedFont;
    /// <summary>
    /// Created in InitializeComponent and disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    #region Constructor

    /// <summary>
    /// The call order matters. InitializeComponent sets the 900x575 client size that InitDesigner
    /// reads through Width and Height. SetControlsText and UpdateLayout need btnOK, which
    /// InitDesigner creates. The grid initialisers need the grids. Any exception is logged and
    /// swallowed, so the caller still receives a possibly half-built dialog.
    /// </summary>
    public NordevioOrderDetailsDialog(cls_NordevioOrderInfo orderInfo) : base()
    {
      try
      {
        // Stored first so that the Shown handler can pass it to the service later.
        _OrderInfo = orderInfo;
        this.AutoScaleMode = AutoScaleMode.None;

        InitializeComponent();
        InitDesigner();

        // Together with the missing maximise and minimise buttons, this keeps the hand-computed
        // pixel layout below valid.
        IsResizable = false;
        ShowMaxButton = false;
        ShowMinButton = false;

        SetControlsDirection();
        SetControlsText();
        // Must run after InitDesigner, because it mirrors the position InitDesigner gave btnOK.
        UpdateLayout();

        InitGridOrderDetails();
        InitGriExecutedOrderSummary();
        InitGridTradeDetails();

        // Replaces the text InitDesigner set. The order Id is concatenated directly after
        // localized text 37, so any separator has to come from that text.
        lblOrderDetails.Text = TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(37)
          + _OrderInfo.Id;

        // Loading waits for Shown so the dialog and its loading panel are on screen before the
        // blocking request starts.
        this.Shown += OnShown;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    #endregion

    #region Initializations

    /// <summary>
    /// Builds the controls in code rather than in designer output. Each label and grid takes its Y
    /// from the Bottom of the control above it, so the blocks must stay in this order. Widths are
    /// derived from the form width that InitializeComponent set.
    /// </summary>
    private void InitDesigner()
    {
      try
      {
        this.pnlParent = new CustomPanel();
        this.lblOrderDetails = new CustomLabel();
        this.gridOrderDetails = new CustomGrid();
        // The order-details and summary grids share a column-striped formatter. The trade grid
        // gets its own row-striped formatter, which also styles rejected remarks, plus a tooltip
        // handler.
        this.gridOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
        this.gridOrderDetails.Paint += GridOrderDetailsOnPaint;
        this.lblExecutedOrderSummary = new CustomLabel();
        this.gridExecutedOrderSummary = new CustomGrid();
        this.gridExecutedOrderSummary.Paint += GridExecutedOrderSummaryOnPaint;
        this.gridExecutedOrderSummary.CellDynamicFormatting += Grids_CellDynamicFormatting;
        this.lblTradeDetails = new CustomLabel();
        this.gridTradeDetails = new CustomGrid();
        this.gridTradeDetails.CellDynamicFormatting += gridTradeDetails_CellDynamicFormatting;
        this.gridTradeDetails.RequestCellToolTipText += gridTradeDetails_RequestCellToolTipText;
        this.lblNote1 = new CustomLabel();
        this.lblNote2 = new CustomLabel();
        this.lblNote3 = new CustomLabel();
        this.btnOK = new CustomButton();

        this.cusLoadingPanel = new CustomLoadingPanel();

        // The location is irrelevant once Dock is Fill; the panel then takes all of pnlParent's
        // client area.
        this.cusLoadingPanel.Location = new Point(0, 0);
        this.cusLoadingPanel.Dock = DockStyle.Fill;

        // Paired with ResumeLayout(false) and PerformLayout at the end, so all the positions below
        // are applied in one layout pass.
        this.SuspendLayout();

        //lblOrderDetails
        this.lblOrderDetails.AutoSize = false;
        this.lblOrderDetails.Location = new System.Drawing.Point(14 * 1, 14 * 1);
        this.lblOrderDetails.Name = "lblOrderDetails";
        // With a 900-pixel form this is 855 pixels wide, the same width as every grid below.
        this.lblOrderDetails.Size = new System.Drawing.Size(this.Width - 45, 35);
        this.lblOrderDetails.TabIndex = 26;
        this.lblOrderDetails.Text = TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(37) ;
        this.lblOrderDetails.NonResizableFont = true;
        this.lblOrderDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblOrderDetails.TextAlign = ContentAlignment.MiddleCenter;
        this.lblOrderDetails.LabelForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
        this.lblOrderDetails.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;

        //gridOrderDetails
        this.gridOrderDetails.Location = new Point(15, lblOrderDetails.Bottom + 2);
        this.gridOrderDetails.Name = "gridOrderDetails";
        // A height of 212 fits six rows of 35 pixels (210) plus 2. Both scroll bars are switched
        // off below, so every row must fit in this height.
        this.gridOrderDetails.Size = new Size(this.Width - 45, 212);
        this.gridOrderDetails.TabIndex = 1;
        this.gridOrderDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
        this.gridOrderDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
        this.gridOrderDetails.BorderColor = this.gridOrderDetails.HorizontalGridlinesColor;
        this.gridOrderDetails.NonResizableFont = true;

        //lblExecutedOrderSummary
        this.lblExecutedOrderSummary.AutoSize = false;
        // The grid ends at 51 + 212 = 263, so this label sits at Y 283.
        this.lblExecutedOrderSummary.Location = new System.Drawing.Point(14 * 1, gridOrderDetails.Bottom + 20);
        this.lblExecutedOrderSummary.Name = "lblExecutedOrderSummary";
        this.lblExecutedOrderSummary.Size = new System.Drawing.Size(this.Width - 45, 35);
        this.lblExecutedOrderSummary.TabIndex = 26;
        this.lblExecutedOrderSummary.Text = TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(38);
        this.lblExecutedOrderSummary.NonResizableFont = true;
        this.lblExecutedOrderSummary.TextAlign = ContentAlignment.MiddleCenter;
        this.lblExecutedOrderSummary.LabelForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
        this.lblExecutedOrderSummary.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;

        //gridExecutedOrderSummary
        this.gridExecutedOrderSummary.Location = new Point(15, this.lblExecutedOrderSummary.Bottom + 2);
        this.gridExecutedOrderSummary.Name = "gridExecutedOrderSummary";
        // A height of 107 fits three rows of 35 pixels (105) plus 2.
        this.gridExecutedOrderSummary.Size = new Size(this.Width - 45, 107);
        this.gridExecutedOrderSummary.TabIndex = 1;
        this.gridExecutedOrderSummary.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
        this.gridExecutedOrderSummary.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
        this.gridExecutedOrderSummary.BorderColor = this.gridExecutedOrderSummary.HorizontalGridlinesColor;
        this.gridExecutedOrderSummary.NonResizableFont = true;

        //lblTradeDetails
        this.lblTradeDetails.AutoSize = false;
        // The summary label ends at 318 and its grid spans 320 to 427, which puts this label at Y
        // 447.
        this.lblTradeDetails.Location = new System.Drawing.Point(14 * 1, this.gridExecutedOrderSummary.Bottom + 20);
        this.lblTradeDetails.Name = "lblTradeDetails";
        this.lblTradeDetails.Size = new System.Drawing.Size(this.Width - 45, 35);
        this.lblTradeDetails.TabIndex = 26;
        this.lblTradeDetails.Text = TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(39);
        this.lblTradeDetails.NonResizableFont = true;
        this.lblTradeDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblTradeDetails.TextAlign = ContentAlignment.MiddleCenter;
        this.lblTradeDetails.LabelForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
        this.lblTradeDetails.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;

        //gridTradeDetails
        this.gridTradeDetails.Location = new Point(15, lblTradeDetails.Bottom + 2);
        this.gridTradeDetails.Name = "gridTradeDetails";
        // A height of 72 fits the 35-pixel header row and one 35-pixel data row plus 2.
        // UpdateScreenAccordingToActions adds 35 pixels for every further action.
        this.gridTradeDetails.Size = new Size(this.Width - 45, 72);
        this.gridTradeDetails.TabIndex = 1;
        this.gridTradeDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
        this.gridTradeDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
        this.gridTradeDetails.BorderStyle = iGBorderStyle.Single;
        this.gridTradeDetails.BorderColor = this.gridTradeDetails.HorizontalGridlinesColor;
        this.gridTradeDetails.NonResizableFont = true;

        //lblNote1
        this.lblNote1.AutoSize = false;
        this.lblNote1.BackColor = System.Drawing.Color.Transparent;
        // The trade grid spans 484 to 556 at this point, so the notes start at Y 576.
        // UpdateScreenAccordingToActions moves them again after the grid grows.
        this.lblNote1.Location = new System.Drawing.Point(14 * 1, this.gridTradeDetails.Bottom + 20);
        this.lblNote1.Name = "lblNote1";
        this.lblNote1.Size = new System.Drawing.Size(225, 21);
        this.lblNote1.TabIndex = 26;
        // Left empty because the note content is drawn entirely by lblNote1_Paint.
        this.lblNote1.Text = "";
        this.lblNote1.NonResizableFont = true;
        this.lblNote1.Paint += new PaintEventHandler(this.lblNote1_Paint);

        //lblNote2
        this.lblNote2.AutoSize = false;
        this.lblNote2.BackColor = System.Drawing.Color.Transparent;
        // X is 14 * 17 = 238; the third note uses 14 * 30 = 420.
        this.lblNote2.Location = new System.Drawing.Point(14 * 17, this.gridTradeDetails.Bottom + 20);
        this.lblNote2.Name = "lblNote2";
        this.lblNote2.Size = new System.Drawing.Size(250, 21);
        this.lblNote2.TabIndex = 26;
        this.lblNote2.Text = "";
        this.lblNote2.NonResizableFont = true;
        this.lblNote2.Paint += new PaintEventHandler(this.lblNote2_Paint);

        //lblNote3
        this.lblNote3.AutoSize = false;
        this.lblNote3.BackColor = System.Drawing.Color.Transparent;
        this.lblNote3.Location = new System.Drawing.Point(14 * 30, this.gridTradeDetails.Bottom + 20);
        this.lblNote3.Name = "lblNote3";
        this.lblNote3.Size = new System.Drawing.Size(350, 21);
        this.lblNote3.TabIndex = 26;
        this.lblNote3.Text = "";
        this.lblNote3.NonResizableFont = true;
        this.lblNote3.Paint += new PaintEventHandler(this.lblNote3_Paint);

        //pnlParent
        this.pnlParent.Location = new System.Drawing.Point(1, 31);
        this.pnlParent.BackColor = System.Drawing.Color.Transparent;
        this.pnlParent.Size = new Size(this.Width - 2, this.Height - 78);
        this.pnlParent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlParent.Controls.Add(this.lblOrderDetails);
        this.pnlParent.Controls.Add(this.gridOrderDetails);
        this.pnlParent.Controls.Add(this.lblExecutedOrderSummary);
        this.pnlParent.Controls.Add(this.gridExecutedOrderSummary);
        this.pnlParent.Controls.Add(this.lblTradeDetails);
        this.pnlParent.Controls.Add(this.gridTradeDetails);
        this.pnlParent.Controls.Add(this.lblNote1);
        this.pnlParent.Controls.Add(this.lblNote2);
        this.pnlParent.Controls.Add(this.lblNote3);
        // The loading panel is added to the same parent as the grids so that its Fill dock covers
        // them.
        this.pnlParent.Controls.Add(this.cusLoadingPanel);

        //btnOK
        this.btnOK.Location = new System.Drawing.Point(this.Width - this.btnOK.Width - 15, this.pnlParent.Bottom + 15);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 22);
        this.btnOK.TabIndex = 25;
        this.btnOK.NonResizableFont = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

        //NordevioOrderDetailsDialog
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.pnlParent);
        this.ResumeLayout(false);
        this.PerformLayout();
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Switches the form to right-to-left only when GlobalFlags.IsArabic is set. It never switches
    /// it back.
    /// </summary>
    private void SetControlsDirection()
    {
      try
      {
        if (GlobalFlags.IsArabic)
        {
          this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Both strings come from the same localized table used throughout the dialog, at indexes 0 and
    /// 1.
    /// </summary>
    private void SetControlsText()
    {
      try
      {
        this.TitleText = TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(0);
        this.btnOK.Text = TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(1);
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// For Arabic, mirrors the button horizontally with newX = Width − buttonWidth − oldX. For
    /// example, a 75-pixel button at X 810 on a 900-pixel form moves to 900 − 75 − 810 = 15.
    /// </summary>
    private void UpdateLayout()
    {
      try
      {
        if (GlobalFlags.IsArabic)
        {
          this.btnOK.Location = new System.Drawing.Point(this.Width - this.btnOK.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Lays the grid out as six rows of caption/value pairs. col1, col3 and col5 hold captions;
    /// col2, col4 and col6 start empty and are filled by FillData. The header row is hidden.
    /// </summary>
    private void InitGridOrderDetails()
    {
      this.gridOrderDetails.Header.Visible =false;
      this.gridOrderDetails.RowHeader.Visible = false;
      this.gridOrderDetails.BorderStyle = iGBorderStyle.Single;
      this.gridOrderDetails.FollowGlobalSettings = false;

      // The 120-pixel widths are provisional. DoResize_gridOrderDetails replaces them once the
      // final grid width is known.
      AddColumnToGrid(this.gridOrderDetails, "col1", "", 120, false, false);
      AddColumnToGrid(this.gridOrderDetails, "col2", "", 120, false, false);
      AddColumnToGrid(this.gridOrderDetails, "col3", "", 120, false, false);
      AddColumnToGrid(this.gridOrderDetails, "col4", "", 120, false, false);
      AddColumnToGrid(this.gridOrderDetails, "col5", "", 120, false, false);
      AddColumnToGrid(this.gridOrderDetails, "col6", "", 120, false, false);

      this.gridOrderDetails.DefaultRow.Height = 35;
      this.gridOrderDetails.GridLines.Vertical.Width = 1;
      this.gridOrderDetails.GridLines.Horizontal.Width = 1;
      this.gridOrderDetails.GridLines.HorizontalLastRow.Width = 1;
      this.gridOrderDetails.GridLines.VerticalLastCol.Width = 1;
      this.gridOrderDetails.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.UI20;
      this.gridOrderDetails.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
      this.gridOrderDetails.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
      this.gridOrderDetails.ScrollBarSettings.UseXPStyles = false;
      this.gridOrderDetails.SelectionMode = iGSelectionMode.None;
      this.gridOrderDetails.FocusRect = false;

      // Rows and columns are addressed by fixed index in FillData and in GridOrderDetailsOnPaint.
      // Moving a caption means updating both.
      this.gridOrderDetails.Rows.Count = 6;

      this.gridOrderDetails.Rows[0].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(2);
      this.gridOrderDetails.Rows[0].Cells["col2"].Value = "";
      this.gridOrderDetails.Rows[0].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(3);
      this.gridOrderDetails.Rows[0].Cells["col4"].Value = "";
      this.gridOrderDetails.Rows[0].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(4);
      this.gridOrderDetails.Rows[0].Cells["col6"].Value = "";

      this.gridOrderDetails.Rows[1].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(5);
      this.gridOrderDetails.Rows[1].Cells["col2"].Value = "";
      this.gridOrderDetails.Rows[1].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(6);
      this.gridOrderDetails.Rows[1].Cells["col4"].Value = "";
      this.gridOrderDetails.Rows[1].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(7);
      this.gridOrderDetails.Rows[1].Cells["col6"].Value = "";

      this.gridOrderDetails.Rows[2].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(8);
      this.gridOrderDetails.Rows[2].Cells["col2"].Value = "";
      this.gridOrderDetails.Rows[2].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(9);
      this.gridOrderDetails.Rows[2].Cells["col4"].Value = "";
      this.gridOrderDetails.Rows[2].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(10);
      this.gridOrderDetails.Rows[2].Cells["col6"].Value = "";

      this.gridOrderDetails.Rows[3].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(11);
      this.gridOrderDetails.Rows[3].Cells["col2"].Value = "";
      this.gridOrderDetails.Rows[3].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(12);
      this.gridOrderDetails.Rows[3].Cells["col4"].Value = "";
      this.gridOrderDetails.Rows[3].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(13);
      this.gridOrderDetails.Rows[3].Cells["col6"].Value = "";

      this.gridOrderDetails.Rows[4].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(14);
      this.gridOrderDetails.Rows[4].Cells["col2"].Value = "";
      this.gridOrderDetails.Rows[4].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(15);
      this.gridOrderDetails.Rows[4].Cells["col4"].Value = "";
      // Caption 58 also titles the first cell of the summary grid's last row and the trade grid's
      // colVat column.
      this.gridOrderDetails.Rows[4].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(58);
      this.gridOrderDetails.Rows[4].Cells["col6"].Value = "";

      this.gridOrderDetails.Rows[5].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(16);
      this.gridOrderDetails.Rows[5].Cells["col2"].Value = "";
      this.gridOrderDetails.Rows[5].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(17);
      this.gridOrderDetails.Rows[5].Cells["col4"].Value = "";
      // FillData never writes row 5 col6, so that cell stays empty. GridOrderDetailsOnPaint still
      // measures it when placing a marker.
      this.gridOrderDetails.Rows[5].Cells["col5"].Value = "";
      this.gridOrderDetails.Rows[5].Cells["col6"].Value = "";

      // Gridline and selection colours come from the application-wide grid colours rather than the
      // theme used for the scroll bars.
      gridOrderDetails.ShowVerticalGridlines = true;
      gridOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
      gridOrderDetails.ShowHorizontalGridlines = true;
      gridOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
      gridOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
      gridOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
      gridOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
      gridOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
    }

    /// <summary>
    /// Same caption/value pattern as the order-details grid, in three rows. FillData and
    /// GridExecutedOrderSummaryOnPaint address its cells by fixed row and column.
    /// </summary>
    private void InitGriExecutedOrderSummary()
    {
      this.gridExecutedOrderSummary.Header.Visible = false;
      this.gridExecutedOrderSummary.RowHeader.Visible = false;
      this.gridExecutedOrderSummary.BorderStyle = iGBorderStyle.Single;
      this.gridExecutedOrderSummary.FollowGlobalSettings = false;

      AddColumnToGrid(this.gridExecutedOrderSummary, "col1", "", 120, false, false);
      AddColumnToGrid(this.gridExecutedOrderSummary, "col2", "", 120, false, false);
      AddColumnToGrid(this.gridExecutedOrderSummary, "col3", "", 120, false, false);
      AddColumnToGrid(this.gridExecutedOrderSummary, "col4", "", 120, false, false);
      AddColumnToGrid(this.gridExecutedOrderSummary, "col5", "", 120, false, false);
      AddColumnToGrid(this.gridExecutedOrderSummary, "col6", "", 120, false, false);

      this.gridExecutedOrderSummary.DefaultRow.Height = 35;
      this.gridExecutedOrderSummary.GridLines.Vertical.Width = 1;
      this.gridExecutedOrderSummary.GridLines.Horizontal.Width = 1;
      this.gridExecutedOrderSummary.GridLines.HorizontalLastRow.Width = 1;
      this.gridExecutedOrderSummary.GridLines.VerticalLastCol.Width = 1;
      this.gridExecutedOrderSummary.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.UI20;
      this.gridExecutedOrderSummary.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
      this.gridExecutedOrderSummary.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
      this.gridExecutedOrderSummary.ScrollBarSettings.UseXPStyles = false;
      this.gridExecutedOrderSummary.SelectionMode = iGSelectionMode.None;
      this.gridExecutedOrderSummary.FocusRect = false;

      // Three rows of 35 pixels match the 107-pixel grid height set in InitDesigner.
      this.gridExecutedOrderSummary.Rows.Count = 3;

      this.gridExecutedOrderSummary.Rows[0].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(18);
      this.gridExecutedOrderSummary.Rows[0].Cells["col2"].Value = "";
      this.gridExecutedOrderSummary.Rows[0].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(19);
      this.gridExecutedOrderSummary.Rows[0].Cells["col4"].Value = "";
      this.gridExecutedOrderSummary.Rows[0].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(20);
      this.gridExecutedOrderSummary.Rows[0].Cells["col6"].Value = "";

      this.gridExecutedOrderSummary.Rows[1].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(21);
      this.gridExecutedOrderSummary.Rows[1].Cells["col2"].Value = "";
      this.gridExecutedOrderSummary.Rows[1].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(22);
      this.gridExecutedOrderSummary.Rows[1].Cells["col4"].Value = "";
      this.gridExecutedOrderSummary.Rows[1].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(23);
      this.gridExecutedOrderSummary.Rows[1].Cells["col6"].Value = "";

      this.gridExecutedOrderSummary.Rows[2].Cells["col1"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(58);
      this.gridExecutedOrderSummary.Rows[2].Cells["col2"].Value = "";
      this.gridExecutedOrderSummary.Rows[2].Cells["col3"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(24);
      this.gridExecutedOrderSummary.Rows[2].Cells["col4"].Value = "";
      this.gridExecutedOrderSummary.Rows[2].Cells["col5"].Value = GeneratedLanguages.s_TLTL().ArabizingFormText(25);
      this.gridExecutedOrderSummary.Rows[2].Cells["col6"].Value = "";

      gridExecutedOrderSummary.ShowVerticalGridlines = true;
      gridExecutedOrderSummary.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
      gridExecutedOrderSummary.ShowHorizontalGridlines = true;
      gridExecutedOrderSummary.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
      gridExecutedOrderSummary.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
      gridExecutedOrderSummary.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
      gridExecutedOrderSummary.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
      gridExecutedOrderSummary.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
    }

    /// <summary>
    /// Unlike the other two grids, this one keeps its header visible so the column captions show.
    /// It has no rows until FillData adds one per action.
    /// </summary>
    private void InitGridTradeDetails()
    {
      this.gridTradeDetails.RowHeader.Visible = false;
      this.gridTradeDetails.FollowGlobalSettings = false;
      this.gridTradeDetails.SelectionMode = iGSelectionMode.None;
      this.gridTradeDetails.FocusRect = false;
      // Pressing a header does nothing, which matches the unsortable columns that AddColumnToGrid
      // creates.
      this.gridTradeDetails.Header.AllowPress = false;

      // The narrow, uncaptioned first column holds each action's sequence number.
      AddColumnToGrid(this.gridTradeDetails, "colNo", "", 25, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colActionType", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(27), 80, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colValidTill", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(28), 90, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colQty", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(29), 80, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colPrice", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(30), 85, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colFees", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(31), 85, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colVat", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(58), 85, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colNet", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(32), 90, false, false);
      AddColumnToGrid(this.gridTradeDetails, "colEffectiveDate", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(33), 90, false, false);
      // AddColumnToGrid returns the column, which lets this call also set a 100-pixel minimum
      // width on the remark column.
      AddColumnToGrid(this.gridTradeDetails, "colRemark", TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(34), 143, false, false).MinWidth = 100;

      gridTradeDetails.ShowVerticalGridlines = true;
      gridTradeDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
      gridTradeDetails.ShowHorizontalGridlines = true;
      gridTradeDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
      gridTradeDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
      gridTradeDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
      gridTradeDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
      gridTradeDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
      // A 35-pixel header plus one 35-pixel data row is what the 72-pixel initial height in
      // InitDesigner allows for.
      gridTradeDetails.Header.Rows[0].Height = 35;
      gridTradeDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
      gridTradeDetails.DefaultRow.Height = 35;
      // Created after the grid font is final. Any cell whose AuxValue2 is "Reject" is drawn with
      // this font.
      _RejectedFont = new Font(gridTradeDetails.Font, FontStyle.Underline);
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// Runs on the UI thread through PublishOrderDetails. A null argument writes nothing but still
    /// hides the loading panel. Trade rows are appended without clearing, so a second call would
    /// duplicate them.
    /// </summary>
    private void FillData(NordevioOrderDetailsInfo orderDetailsInfo)
    {
      try
      {
        if (orderDetailsInfo != null)
        {
          // A null VAT id becomes empty, which keeps lblNote3 blank.
          _strVatId = orderDetailsInfo.VATidno ?? "";

          gridOrderDetails.Rows[0].Cells["col2"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.Date, "dd/MM/yyyy");
          gridOrderDetails.Rows[0].Cells["col4"].Value = orderDetailsInfo.Portfolio;
          gridOrderDetails.Rows[0].Cells["col6"].Value = orderDetailsInfo.CashAccountName;
          gridOrderDetails.Rows[1].Cells["col2"].Value = orderDetailsInfo.UserId;
          // Compares against the exchange code literal here, exactly and case-sensitively. Any
          // other value, including null, shows text 56.
          gridOrderDetails.Rows[1].Cells["col4"].Value = orderDetailsInfo.ExchangeCode == "TADAWUL" ? GeneratedLanguages.s_TLTL().ArabizingFormText(41) : GeneratedLanguages.s_TLTL().ArabizingFormText(56);
          gridOrderDetails.Rows[1].Cells["col6"].Value = orderDetailsInfo.Symbol;
          // The translated order side and execution type are joined with a single space in either
          // language.
          gridOrderDetails.Rows[2].Cells["col2"].Value = (NordevioService.TranslateNordevioOrderType(orderDetailsInfo.OrderSide)
            + (GlobalFlags.IsArabic ? " " : " ")
            + NordevioService.TranslateNordevioOrderExecutionType(orderDetailsInfo.ExecutionType));
          // Only the Date expiration type shows the actual date, formatted dd/MM/yyyy; every other
          // type shows its translated name.
          gridOrderDetails.Rows[2].Cells["col4"].Value =
            orderDetailsInfo.ValidTill != NordevioOrderExpirationType.Date
            ? NordevioService.TranslateNordevioOrderExpirationType(orderDetailsInfo.ValidTill)
            : Common.ConversionUtils.ToString(orderDetailsInfo.ValidTillDate, "dd/MM/yyyy");
          // Market orders show caption text 24 instead of a formatted requested price.
          gridOrderDetails.Rows[2].Cells["col6"].Value =
            orderDetailsInfo.ExecutionType != NordevioOrderExecutionType.Market
            ? MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.RequestedPrice)
            : GeneratedLanguages.s_TLTL().ArabizingFormText(24);
          gridOrderDetails.Rows[3].Cells["col2"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.StopPrice);
          gridOrderDetails.Rows[3].Cells["col4"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.Quantity);
          // The only numeric value here stored without conversion or market formatting.
          gridOrderDetails.Rows[3].Cells["col6"].Value = orderDetailsInfo.MinQuantity;
          gridOrderDetails.Rows[4].Cells["col2"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.DiscloseQuantity);
          gridOrderDetails.Rows[4].Cells["col4"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.EstimatedFees);
          gridOrderDetails.Rows[4].Cells["col6"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.VATAmountEqu);
          gridOrderDetails.Rows[5].Cells["col2"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.DealAmount);
          // The sum of estimated fees and VAT. The next cell adds it for Buy orders and subtracts
          // it for every other side. For example, a deal amount of 1000 with fees 2 and VAT 0.3
          // shows 1002.3 for a buy and 997.7 for a sell.
          var tradeAmount = orderDetailsInfo.EstimatedFees + orderDetailsInfo.VATAmountEqu;
          gridOrderDetails.Rows[5].Cells["col4"].Value = orderDetailsInfo.OrderSide != NordevioOrderType.Buy
            ? MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.DealAmount - tradeAmount)
            : MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.DealAmount + tradeAmount);

          // The status, remaining and filled quantities go into the first summary row; amounts
          // formatted for the symbol's market fill the other two rows.
          gridExecutedOrderSummary.Rows[0].Cells["col2"].Value = NordevioService.TranslateNordevioOrderStatus(orderDetailsInfo.OrderStatus);
          gridExecutedOrderSummary.Rows[0].Cells["col4"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.RemainedQuantity);
          gridExecutedOrderSummary.Rows[0].Cells["col6"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.FilledQuantity);
          gridExecutedOrderSummary.Rows[1].Cells["col2"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.AveragePrice);
          gridExecutedOrderSummary.Rows[1].Cells["col4"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.ExecutedAmount);
          gridExecutedOrderSummary.Rows[1].Cells["col6"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.CollectedFees);
          gridExecutedOrderSummary.Rows[2].Cells["col2"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.ExecVATequ);
          gridExecutedOrderSummary.Rows[2].Cells["col4"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.NetAmount);
          gridExecutedOrderSummary.Rows[2].Cells["col6"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.NetAmountAccountCurrency);

          // A null Actions array throws here. The catch logs it, UpdateScreenAccordingToActions is
          // skipped, and the finally block still hides the loading panel.
          foreach (var d in orderDetailsInfo.Actions)
          {
            // Despite its name, this holds the newly added row; each action becomes one row.
            var grid = gridTradeDetails.Rows.Add();

            grid.Cells["colNo"].Value = d.SequenceNumber;
            grid.Cells["colActionType"].Value = NordevioService.TranslateNordevioOrderDetailsActionTypeType(d.ActionType);
            grid.Cells["colValidTill"].Value = NordevioService.TranslateNordevioOrderExpirationType(d.ValidTill);
            grid.Cells["colQty"].Value = Common.ConversionUtils.ToString(d.DealQuantity);
            // A market action shows text 24, except when the action type is Reject, which falls
            // through to the formatted price.
            grid.Cells["colPrice"].Value = d.OrderExecutionType == NordevioOrderExecutionType.Market && d.ActionType != NordevioOrderDetailsActionTypeType.Reject
              ? TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(24)
              : MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, d.Price);
            grid.Cells["colFees"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, d.Fees);
            grid.Cells["colVat"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, d.VatEqu);
            grid.Cells["colNet"].Value = MarketConfiguration.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, d.NetDealAmount);
            // Reject actions show "-" with no tooltip or special styling. Other actions show the
            // translated status. A Rejected status additionally gets text 57 in parentheses, a
            // tooltip made of the status and rejection code in AuxValue, and the "Reject" tag in
            // AuxValue2 that the formatting handler turns into red underlined text.
            if (d.ActionType == NordevioOrderDetailsActionTypeType.Reject)
              grid.Cells["colRemark"].Value = "-";
            else
            {
              var remark = NordevioService.TranslateNordevioOrderLastActionStatusType(d.ActionStatus);
              grid.Cells["colRemark"].Value = remark;
              if (d.ActionStatus == NordevioOrderLastActionStatusType.Rejected)
              {
                grid.Cells["colRemark"].Value = string.Format("{0}({1})", remark, TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(57));
                // Only the tooltip text gains the newline and RejectionCode; the visible cell
                // keeps the one-line form set just above.
                remark += "\r\n" + d.RejectionCode;
                grid.Cells["colRemark"].AuxValue = remark;
                grid.Cells["colRemark"].AuxValue2 = "Reject";
              }
            }
            grid.Cells["colEffectiveDate"].Value = Common.ConversionUtils.ToString(d.LastUpdate, "dd/MM/yyyy");
          }
          // Must follow the row loop, because the trade grid's new height depends on the number of
          // actions.
          UpdateScreenAccordingToActions(orderDetailsInfo.Actions);
          // lblNote3_Paint returned early while _strVatId was empty, so it must repaint now that
          // the id may be set.
          lblNote3.Invalidate();
        }
      }
      catch (Exception e)
      {
        ServerLogger.Instance.LogError(e);
      }
      finally
      {
        // Runs on success, on null input and after exceptions, so the loading panel never stays
        // over filled data once FillData is reached.
        cusLoadingPanel.HideLoadingImage();
      }
    }

    /// <summary>
    /// Batches all resizing between beginUpdate and endUpdate, and endUpdate runs even on failure.
    /// There is no catch, so exceptions reach FillData's handler.
    /// </summary>
    private void UpdateScreenAccordingToActions(cls_NordevioOrderDetailsActionInfo[] actions)
    {
      try
      {
        DrawingUtils.beginUpdate(this);
        // With more than one action, the trade grid grows 35 pixels per extra row; four actions
        // give 72 + 3 × 35 = 177. All three grids narrow by the panel's vertical scroll bar width.
        // With zero or one action, the sizes are unchanged.
        if (actions.Length > 1)
        {
          gridTradeDetails.Size = new Size(gridTradeDetails.Width - this.pnlParent.VerticalScroll.Width, gridTradeDetails.Height + ((actions.Length - 1) * 35));
          gridOrderDetails.Size = new Size(gridOrderDetails.Width - this.pnlParent.VerticalScroll.Width, gridOrderDetails.Height);
          gridExecutedOrderSummary.Size = new Size(gridExecutedOrderSummary.Width - this.pnlParent.VerticalScroll.Width, gridExecutedOrderSummary.Height);
        }
        // The notes follow the trade grid's possibly new bottom edge, keeping the 20-pixel gap.
        this.lblNote1.Location = new Point(this.lblNote1.Location.X, this.gridTradeDetails.Bottom + 20);
        this.lblNote2.Location = new Point(this.lblNote2.Location.X, this.gridTradeDetails.Bottom + 20);
        this.lblNote3.Location = new Point(this.lblNote3.Location.X, this.gridTradeDetails.Bottom + 20);

        // Header labels take the grids' possibly reduced widths so their centred text stays over
        // the grids.
        this.lblOrderDetails.Size = new Size(this.gridOrderDetails.Width, this.lblOrderDetails.Height);
        this.lblTradeDetails.Size = new Size(this.gridTradeDetails.Width, this.lblTradeDetails.Height);
        this.lblExecutedOrderSummary.Size = new Size(this.gridExecutedOrderSummary.Width, this.lblExecutedOrderSummary.Height);
        // For Arabic, when the scroll bar shows, the notes get taller, the first loses 30 pixels
        // of width and the other two move 30 pixels left, and the button moves right by the scroll
        // bar width. All three notes are then mirrored with x' = panelWidth − labelWidth − x −
        // scrollWidth. Without a scroll bar on an 898-pixel panel, note 1 goes to 898 − 225 − 14 =
        // 659.
        if (Common.GlobalFlags.IsArabic)
        {
          if (this.pnlParent.VerticalScroll.Visible)
          {
            lblNote1.Size = new Size(lblNote1.Width - 30, lblNote1.Height + 20);
            lblNote2.Size = new Size(lblNote2.Width, lblNote2.Height + 20);
            lblNote3.Size = new Size(lblNote3.Width, lblNote3.Height + 20);

            this.lblNote2.Location = new Point(this.lblNote2.Location.X - 30, this.lblNote2.Location.Y);
            this.lblNote3.Location = new Point(this.lblNote3.Location.X - 30, this.lblNote3.Location.Y);

            btnOK.Location = new Point(btnOK.Location.X + pnlParent.VerticalScroll.Width, pnlParent.Bottom + 15);
          }
          this.lblNote1.Location = new Point(this.pnlParent.Width - this.lblNote1.Size.Width - lblNote1.Location.X - (this.pnlParent.VerticalScroll.Visible ? this.pnlParent.VerticalScroll.Width : 0), this.lblNote1.Location.Y);
          this.lblNote2.Location = new Point(this.pnlParent.Width - this.lblNote2.Size.Width - lblNote2.Location.X - (this.pnlParent.VerticalScroll.Visible ? this.pnlParent.VerticalScroll.Width : 0), this.lblNote2.Location.Y);
          this.lblNote3.Location = new Point(this.pnlParent.Width - this.lblNote3.Size.Width - lblNote3.Location.X - (this.pnlParent.VerticalScroll.Visible ? this.pnlParent.VerticalScroll.Width : 0), this.lblNote3.Location.Y);
        }
        else
        {
          // Left-to-right layouts only pull the button left by the scroll bar width, and only when
          // the scroll bar is visible.
          if (this.pnlParent.VerticalScroll.Visible)
            btnOK.Location = new Point(btnOK.Location.X - pnlParent.VerticalScroll.Width, pnlParent.Bottom + 15);
        }
        // Column widths are recomputed last, because the grid widths may have just changed.
        this.DoResize_gridOrderDetails();
        this.DoResize_gridExecutedOrderSummary();
        this.DoResize_gridTradeDetails();

      }
      finally
      {
        DrawingUtils.endUpdate(this);
      }
    }

    private void DoResize_gridTradeDetails()
    {
    }

    /// <summary>
    /// Splits the grid width minus 2 evenly across the columns using integer division, then gives
    /// the remainder to the last column. For example, an 855-pixel grid gives 853 / 6 = 142 per
    /// column, leaving 1, so the last column is 143.
    /// </summary>
    private void DoResize_gridOrderDetails()
    {
      // The 2 pixels left out of the split match the extra 2 pixels in the grid sizes chosen in
      // InitDesigner.
      int grid_width = this.gridOrderDetails.Width - 2;
      double eachOneColWidth = grid_width / this.gridOrderDetails.Cols.Count;
      int remainingW = grid_width;

      for (int col_idx = 0; col_idx < this.gridOrderDetails.Cols.Count; col_idx++)
      {
        this.gridOrderDetails.Cols[col_idx].Width = (int)eachOneColWidth;
        remainingW -= this.gridOrderDetails.Cols[col_idx].Width;
      }

      // Adding the leftover pixels makes the column widths sum exactly to the width minus 2,
      // whatever remainder the division left.
      this.gridOrderDetails.Cols[this.gridOrderDetails.Cols.Count - 1].Width += remainingW;
    }

    /// <summary>
    /// Applies the same even split, with the remainder going to the last column, to the summary
    /// grid's six columns.
    /// </summary>
    private void DoResize_gridExecutedOrderSummary()
    {
      int grid_width = this.gridExecutedOrderSummary.Width - 2;
      double eachOneColWidth = grid_width / this.gridExecutedOrderSummary.Cols.Count;
      int remainingW = grid_width;

      for (int col_idx = 0; col_idx < this.gridExecutedOrderSummary.Cols.Count; col_idx++)
      {
        this.gridExecutedOrderSummary.Cols[col_idx].Width = (int)eachOneColWidth;
        remainingW -= this.gridExecutedOrderSummary.Cols[col_idx].Width;
      }

      this.gridExecutedOrderSummary.Cols[this.gridExecutedOrderSummary.Cols.Count - 1].Width += remainingW;
    }

    /// <summary>
    /// Wraps AddDefaultColumn and then overrides it. Every column becomes a centred, untrimmed,
    /// non-selectable text column that cannot be resized or moved. SortType is forced to None
    /// whatever isSortable was.
    /// </summary>
    private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
    {
      iGCol colInfo = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
      colInfo.CellStyle.Type = iGCellType.Text;
      colInfo.SortType = iGSortType.None;
      colInfo.CellStyle.ReadOnly = iGBool.False;
      colInfo.CellStyle.Selectable = iGBool.False;
      colInfo.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
      colInfo.CellStyle.TextTrimming = iGStringTrimming.None;
      colInfo.CellStyle.Enabled = iGBool.True;
      colInfo.AllowSizing = false;
      colInfo.AllowMoving = false;
      colInfo.SortType =  iGSortType.None;

      return colInfo;
    }

    /// <summary>
    /// Stripes by column. Indexes 0, 2 and 4, the caption columns, take Odd_BackColor and
    /// Even_ForeColor; indexes 1, 3 and 5, the value columns, take the other pair. The colour
    /// object is rebuilt on every call, so current application colours apply at each repaint.
    /// </summary>
    private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
    {
      try
      {
        var themeColors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
        e.BackColor = e.ColIndex % 2 != 1 ? themeColors.Odd_BackColor : themeColors.Even_BackColor;
        e.ForeColor = e.ColIndex % 2 != 1 ? themeColors.Even_ForeColor : themeColors.Odd_ForeColor;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Uses the same rule as the shared handler, but by row index, so trade rows alternate. It then
    /// overrides the font and fore colour of cells that FillData tagged "Reject".
    /// </summary>
    private void gridTradeDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
    {
      try
      {
        var themeColors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                       ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
        e.BackColor = e.RowIndex % 2 != 1 ? themeColors.Odd_BackColor : themeColors.Even_BackColor;
        e.ForeColor = e.RowIndex % 2 != 1 ? themeColors.Even_ForeColor : themeColors.Odd_ForeColor;

        var cell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
        // Matches only the exact "Reject" tag; untagged cells keep their striped colours.
        if (!string.IsNullOrEmpty(Common.ConversionUtils.ToString(cell.AuxValue2)) && Common.ConversionUtils.ToString(cell.AuxValue2) == "Reject")
        {
          e.Font = this._RejectedFont;
          e.ForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Rejected_ForeColor;
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Supplies a tooltip only for cells with an AuxValue, which FillData sets only on rejected
    /// remarks. Other cells keep the grid's default tooltip text.
    /// </summary>
    private void gridTradeDetails_RequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
    {
      var cell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
      if (!string.IsNullOrEmpty(Common.ConversionUtils.ToString(cell.AuxValue)))
      {
        e.Text = Common.ConversionUtils.ToString(cell.AuxValue);
      }
    }

    /// <summary>
    /// After the grid paints, draws two red "(*)" markers inside the caption cells col1 and col5 of
    /// the last row. Each marker's X is offset by the measured width of another cell's text: row 2
    /// col3 for the first and row 2 col6 for the second.
    /// </summary>
    private void GridExecutedOrderSummaryOnPaint(object sender, PaintEventArgs e)
    {
      try
      {
        System.Drawing.Font l_MyDirhamFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;

        var rectExectedOrderRejectedQty = gridExecutedOrderSummary.Rows[2].Cells["col1"].GetBounds(false);
        string strExectedOrderRejectedQty = Common.ConversionUtils.ToString(gridExecutedOrderSummary.Rows[2].Cells["col3"].Value);

        var strExecutedOrderRejectedQtyLen = Common.TextUtils.MeasureString(e.Graphics, strExectedOrderRejectedQty, l_MyDirhamFont);

        var rectExectedOrdeRejectedNetAmount = gridExecutedOrderSummary.Rows[2].Cells["col5"].GetBounds(false);
        string strExectedOrdeRejectedNetAmount = Common.ConversionUtils.ToString(gridExecutedOrderSummary.Rows[2].Cells["col6"].Value);

        var strExecutedOrderRejectedNetAmountLen = Common.TextUtils.MeasureString(e.Graphics, strExectedOrdeRejectedNetAmount, l_MyDirhamFont);

        // For Arabic, X = right edge − text width − 13 (or 21 for the second marker). For example,
        // a cell at X 0 that is 142 wide with 40-pixel text gives 89. Y is always 7 pixels below
        // the cell top.
        var position1 = new PointF(rectExectedOrderRejectedQty.X + rectExectedOrderRejectedQty.Width - strExecutedOrderRejectedQtyLen.Width - 13, rectExectedOrderRejectedQty.Y + 7);
        var position2 = new PointF(rectExectedOrdeRejectedNetAmount.X + rectExectedOrdeRejectedNetAmount.Width - strExecutedOrderRejectedNetAmountLen.Width - 21, rectExectedOrdeRejectedNetAmount.Y + 7);

        // Left-to-right layouts instead place the marker at left edge + text width − 3, which
        // gives 37 for the example above.
        if (!GlobalFlags.IsArabic)
        {
          position1 = new PointF(rectExectedOrderRejectedQty.X + strExecutedOrderRejectedQtyLen.Width - 3, rectExectedOrderRejectedQty.Y + 7);
          position2 = new PointF(rectExectedOrdeRejectedNetAmount.X + strExecutedOrderRejectedNetAmountLen.Width - 3, rectExectedOrdeRejectedNetAmount.Y + 7);
        }
        StringFormat stringFormatForDrawString = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.BASIC_LEADING, StringAlignment.Near, StringAlignment.Near);

        // A new brush is created and disposed on every paint so that no GDI object outlives the
        // call.
        SolidBrush brush = new SolidBrush(Color.Red);
        try
        {
          Common.TextUtils.DrawString(e.Graphics, "(*)", l_MyDirhamFont, brush, position1, stringFormatForDrawString, false);
          Common.TextUtils.DrawString(e.Graphics, "(*)", l_MyDirhamFont, brush, position2, stringFormatForDrawString, false);
        }
        finally
        {
          if (brush != null) ((IDisposable)brush).Dispose();
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Draws four red "(*)" markers into caption cells. Each is offset by the measured width of the
    /// text in the value cell to its right: fees and VAT in row 4, and trade and estimated amounts
    /// in row 5. Positions are recomputed on every paint because the cell text and widths can
    /// change.
    /// </summary>
    private void GridOrderDetailsOnPaint(object sender, PaintEventArgs e)
    {
      try
      {
        System.Drawing.Font l_MyDirhamFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;

        var rectTotalFees = gridOrderDetails.Rows[4].Cells["col1"].GetBounds(false);
        string strTotalFees = Common.ConversionUtils.ToString(gridOrderDetails.Rows[4].Cells["col2"].Value);
        var strTotalFeesLen = Common.TextUtils.MeasureString(e.Graphics, strTotalFees, l_MyDirhamFont);

        var rectTradeAmount = gridOrderDetails.Rows[5].Cells["col3"].GetBounds(false);
        string strTradeAmount = Common.ConversionUtils.ToString(gridOrderDetails.Rows[5].Cells["col4"].Value);
        var strTradeAmountLen = Common.TextUtils.MeasureString(e.Graphics, strTradeAmount, l_MyDirhamFont);

        var rectEstimatedAmount = gridOrderDetails.Rows[5].Cells["col5"].GetBounds(false);
        string strEstimatedAmount = Common.ConversionUtils.ToString(gridOrderDetails.Rows[5].Cells["col6"].Value);
        var strEstimatedAmountLen = Common.TextUtils.MeasureString(e.Graphics, strEstimatedAmount, l_MyDirhamFont);

        var rectTotalVat = gridOrderDetails.Rows[4].Cells["col3"].GetBounds(false);
        string strTotalVat = Common.ConversionUtils.ToString(gridOrderDetails.Rows[4].Cells["col4"].Value);
        var strTotalVatLen = Common.TextUtils.MeasureString(e.Graphics, strTotalVat, l_MyDirhamFont);

        // The Arabic offsets differ per cell (9, 7, 6 and 21 pixels). Left-to-right layouts below
        // use a uniform −3 from the left edge.
        var position1 = new PointF(rectTotalFees.X + rectTotalFees.Width - strTotalFeesLen.Width - 9, rectTotalFees.Y + 7);
        var position2 = new PointF(rectTradeAmount.X + rectTradeAmount.Width - strTradeAmountLen.Width - 7, rectTradeAmount.Y + 7);
        var position3 = new PointF(rectEstimatedAmount.X + rectEstimatedAmount.Width - strEstimatedAmountLen.Width - 6, rectEstimatedAmount.Y + 7);
        var position4 = new PointF(rectTotalVat.X + rectTotalVat.Width - strTotalVatLen.Width - 21, rectTotalVat.Y + 7);

        if (!GlobalFlags.IsArabic)
        {
          position1 = new PointF(rectTotalFees.X + strTotalFeesLen.Width - 3, rectTotalFees.Y + 7);
          position2 = new PointF(rectTradeAmount.X + strTradeAmountLen.Width - 3, rectTradeAmount.Y + 7);
          position3 = new PointF(rectEstimatedAmount.X + strEstimatedAmountLen.Width - 3, rectEstimatedAmount.Y + 7);
          position4 = new PointF(rectTotalVat.X + strTotalVatLen.Width - 3, rectTotalVat.Y + 7);
        }

        StringFormat stringFormatForDrawString = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.BASIC_LEADING, StringAlignment.Near, StringAlignment.Near);

        SolidBrush brush = new SolidBrush(Color.Red);
        try
        {
          Common.TextUtils.DrawString(e.Graphics, "(*)", l_MyDirhamFont, brush, position1, stringFormatForDrawString, false);
          Common.TextUtils.DrawString(e.Graphics, "(*)", l_MyDirhamFont, brush, position2, stringFormatForDrawString, false);
          Common.TextUtils.DrawString(e.Graphics, "(*)", l_MyDirhamFont, brush, position3, stringFormatForDrawString, false);
          Common.TextUtils.DrawString(e.Graphics, "(*)", l_MyDirhamFont, brush, position4, stringFormatForDrawString, false);
        }
        finally
        {
          if (brush != null) ((IDisposable)brush).Dispose();
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }

    /// <summary>
    /// Draws a red "*" in a 20-pixel-wide box at the label's leading edge, then note text 35
    /// starting 10 pixels in. When GlobalFlags.IsArabic is set, both boxes are mirrored within the
    /// client area by DrawingUtils.rtl.
    /// </summary>
    private void lblNote1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Rectangle objClient = this.lblNote1.ClientRectangle;
      int width = 0, heightSpacing = objClient.Height / 2;
      Rectangle rectangleSymbol = new Rectangle(width, (3 *1), ((int)(2 * 10)), objClient.Height);
      rectangleSymbol = DrawingUtils.rtl(GlobalFlags.IsArabic, rectangleSymbol, objClient);
      // The direction flag depends on the language: DirectionVertical when Arabic,
      // DirectionRightToLeft otherwise. The same format is used for both the symbol and the text.
      StringFormat stringFormattingSymbol = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.BASIC_LEADING,
                                                                              StringAlignment.Near,
                                                                              StringAlignment.Center,
                                                                              (StringFormatFlags)((GlobalFlags.IsArabic) ? (int)StringFormatFlags.DirectionVertical : (int)StringFormatFlags.DirectionRightToLeft));

      SolidBrush brush = new SolidBrush(Color.Red);
      try
      {
        TextUtils.DrawString(e.Graphics, "*", ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont, brush, rectangleSymbol, stringFormattingSymbol, false);
      }
      finally
      {
        if (brush != null) ((IDisposable)brush).Dispose();
      }
      // The text box starts 10 pixels in and spans the remaining width, 225 − 10 = 215 pixels at
      // the initial size.
      width += (2 * 5);
      Rectangle rectanglePriceInfo = new Rectangle(width, 0, (objClient.Width - width), objClient.Height);
      rectanglePriceInfo = DrawingUtils.rtl(GlobalFlags.IsArabic, rectanglePriceInfo, objClient);


      SolidBrush brush2 = new SolidBrush(lblNote1.ForeColor);
      try
      {
        TextUtils.DrawString(e.Graphics, TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(35), this.lblNote1.Font,
                              brush2, rectanglePriceInfo, stringFormattingSymbol, false);
      }
      finally
      {
        if (brush2 != null) ((IDisposable)brush2).Dispose();
      }

    }

    /// <summary>
    /// Same drawing scheme as lblNote1_Paint, but the text starts 15 pixels in and uses note text
    /// 36.
    /// </summary>
    private void lblNote2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Rectangle objClient = this.lblNote2.ClientRectangle;
      int width = 0, heightSpacing = objClient.Height / 2;
      Rectangle rectangleSymbol = new Rectangle(width, (3 * 1), ((int)(2 * 10)), objClient.Height);
      rectangleSymbol = DrawingUtils.rtl(GlobalFlags.IsArabic, rectangleSymbol, objClient);
      StringFormat stringFormattingSymbol = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.BASIC_LEADING,
                                                                              StringAlignment.Near,
                                                                              StringAlignment.Center,
                                                                              (StringFormatFlags)((GlobalFlags.IsArabic) ? (int)StringFormatFlags.DirectionVertical : (int)StringFormatFlags.DirectionRightToLeft));

      SolidBrush brush = new SolidBrush(Color.Red);
      try
      {
        TextUtils.DrawString(e.Graphics, "*", ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont, brush, rectangleSymbol, stringFormattingSymbol, false);
      }
      finally
      {
        if (brush != null) ((IDisposable)brush).Dispose();
      }
      width += 15;
      Rectangle rectanglePriceInfo = new Rectangle(width, 0, (objClient.Width - width), objClient.Height);
      rectanglePriceInfo = DrawingUtils.rtl(GlobalFlags.IsArabic, rectanglePriceInfo, objClient);

      SolidBrush brush2 = new SolidBrush(lblNote2.ForeColor);
      try
      {
        TextUtils.DrawString(e.Graphics, TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(36), this.lblNote2.Font,
                brush2, rectanglePriceInfo, stringFormattingSymbol, false);
      }
      finally
      {
        if (brush2 != null) ((IDisposable)brush2).Dispose();
      }

    }
    /// <summary>
    /// Draws nothing until FillData stores a non-empty VAT id and invalidates the label. It then
    /// draws a red "^" in a 25-pixel box (2.5 × 10), followed by note text 59 starting 22 pixels in
    /// (2.2 × 10).
    /// </summary>
    private void lblNote3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (string.IsNullOrEmpty(this._strVatId))
        return;

      Rectangle objClient = this.lblNote3.ClientRectangle;
      int width = 0, heightSpacing = objClient.Height / 2;
      Rectangle rectangleSymbol = new Rectangle(width, (3 * 1), ((int)(2.5 * 10)), objClient.Height);
      rectangleSymbol = DrawingUtils.rtl(GlobalFlags.IsArabic, rectangleSymbol, objClient);
      StringFormat stringFormattingSymbol = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.BASIC_LEADING,
                                                                              StringAlignment.Near,
                                                                              StringAlignment.Center,
                                                                              (StringFormatFlags)((GlobalFlags.IsArabic) ? (int)StringFormatFlags.DirectionVertical : (int)StringFormatFlags.DirectionRightToLeft));

      SolidBrush brush = new SolidBrush(Color.Red);
      try
      {
        TextUtils.DrawString(e.Graphics, "^", ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont, brush, rectangleSymbol, stringFormattingSymbol, false);
      }
      finally
      {
        if (brush != null) ((IDisposable)brush).Dispose();
      }
      width += ((int)(2.2 * 10));
      Rectangle rectanglePriceInfo = new Rectangle(width, 0, (objClient.Width - width), objClient.Height);
      rectanglePriceInfo = DrawingUtils.rtl(GlobalFlags.IsArabic, rectanglePriceInfo, objClient);
      // Text 59 is used as a format string, with the VAT id as {0}. A placeholder index above 0
      // would make string.Format throw, and this handler has no catch.
      string strText = string.Format(TickerChartLive.GeneratedLanguages.s_TLTL().ArabizingFormText(59), this._strVatId);

      SolidBrush brush2 = new SolidBrush(lblNote3.ForeColor);
      try
      {
        TextUtils.DrawString(e.Graphics, strText, this.lblNote3.Font,
                              brush2, rectanglePriceInfo, stringFormattingSymbol, false);
      }
      finally
      {
        if (brush2 != null) ((IDisposable)brush2).Dispose();
      }
    }

    /// <summary>
    /// Reports OK to the caller and closes the dialog.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    #endregion

    #region Shown event

    /// <summary>
    /// Shows the loading panel, then runs GetOrderDetails on a thread-pool thread through the
    /// delegate's BeginInvoke, so the UI thread is not blocked by the request.
    /// </summary>
    void OnShown(object sender, EventArgs eventArgs)
    {
      try
      {
        //filling data depending on specified orderInfo
        cusLoadingPanel.ShowLoadingImage();
        new MethodInvoker(() => GetOrderDetails(_OrderInfo)).BeginInvoke(null, null);
      }
      catch (Exception e)
      {
        ServerLogger.Instance.LogError(e);
      }
    }

    /// <summary>
    /// Runs off the UI thread and blocks on the service call. The reply is posted to the main
    /// form's message loop, not this dialog's, so PublishOrderDetails and FillData run on the UI
    /// thread where they may touch the controls.
    /// </summary>
    private void GetOrderDetails(cls_NordevioOrderInfo orderInfo)
    {
      var serviceResponse = NordevioService.Instance.Portfolios.GetOrderDetails(orderInfo);

      TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
        { this.PublishOrderDetails(serviceResponse); }));
    }

    /// <summary>
    /// Runs on the UI thread. An invalid reply closes the dialog with Cancel; a valid reply's
    /// Result is expected to be a NordevioOrderDetailsInfo and fills the grids.
    /// </summary>
    private void PublishOrderDetails(TickerChartLive.Services.Trading.Nordevio.NordevioServiceResponse serviceResponse)
    {
      try
      {
        if (!TickerChartLive.Services.Trading.Nordevio.NordevioService.Instance.ValidateResponse(serviceResponse, true))
        {
          // Cancel lets the caller tell a failed load apart from the OK button.
          this.DialogResult = DialogResult.Cancel;
          this.Close();
        }
        else
        {
          // A null Result casts to null, and FillData then only hides the loading panel. A Result
          // of another type throws here, and the exception is logged below.
          NordevioOrderDetailsInfo orderDetailsInfo = (NordevioOrderDetailsInfo)serviceResponse.Result;
          this.FillData(orderDetailsInfo);
        }
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    #endregion

    #region Designer

    /// <summary>
    /// Disposes the components container before handing off to the base class.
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
    /// The 900x575 client size set here is what InitDesigner's Width- and Height-based sizes are
    /// computed from.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "";
      this.ClientSize = new System.Drawing.Size(900, 575);
    }

    #endregion
  }
}
