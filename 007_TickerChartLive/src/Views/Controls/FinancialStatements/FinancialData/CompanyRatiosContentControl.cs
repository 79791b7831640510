/*
 * Shows a company's financial ratios as a grid of fields against report columns, with a line chart
 * above it that plots the rows the user marks. LoadData rebuilds everything in order: it remembers
 * which fields were plotted and clears the grid. It then adds a frozen caption column and one
 * column per report, turns fields without a Parent into group rows, and fills child rows from each
 * report's Fields dictionary. Finally it expands every group, restores or defaults the plotted
 * set, drops rows without data and groups left without children, and refits the column widths. The
 * mouse handlers toggle a group's children through an arrow button whose hit rectangle is stored
 * only when the caption is painted, and a click elsewhere on a child row toggles whether it is
 * plotted. Live quotes set a price shared by every RatioContentHandler, which turns the value
 * column of six price-based ratios into price divided by a per-share figure and briefly highlights
 * those cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive_Properties;
using ObtaRia;
using static Common.ConversionUtils;
using Common;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using static TickerChartLive.Services.ApplicationProperties.ApplicationStateService;
using TickerChartLive.Services.ApplicationProperties;
using CustomLabel = FenvoVo.CustomControls.CustomLabel;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// Implements IContextMenuInfo so the symbol context menu built in BuildContextMenu can ask
    /// this control for its symbol and its grid.
    /// </summary>
    public class CompanyRatiosContentControl : UserControl, IContextMenuInfo
    {
        #region Properties ... 
        /// <summary>
        /// Cell value for the Value_Col column. An instance holds only a field ID, and its text is
        /// worked out each time ToString is called. The raw values sit in the static Equations map,
        /// and Price and IsUpdateableData are static as well, so every handler in every
        /// CompanyRatiosContentControl shares one price and one highlight flag.
        /// </summary>
        private class RatioContentHandler
        {
            // Note: price should be set as static, as last selected price for first one matters,
            // after that only if we found data 
            public static double Price { private get; set; } = double.NaN;
            /// <summary>
            /// Set to true by HandleQuoteMessage when a new price arrives and back to false by
            /// OnFinishFadeCell; CustomIGrid1_CellDynamicFormatting uses it to paint the
            /// price-based ratio cells in the highlight colors while it is true.
            /// </summary>
            public static bool IsUpdateableData { get; set; }
            /// <summary>
            /// Maps a field ID to the raw value text it had in the Value_Col column. Create fills
            /// it during LoadData and ClearEquations empties it at the start of each load. A ratio
            /// can only be computed when its per-share input field was also loaded into Value_Col,
            /// because that is the only place Create is called from.
            /// </summary>
            static Dictionary<string, string> Equations = new Dictionary<string, string>();
            /// <summary>
            /// Private so that handlers come only from Create, which also records the field's raw
            /// value.
            /// </summary>
            private RatioContentHandler(string fieldId)
            {
                FieldId = fieldId;
            }

            string FieldId;
            /// <summary>
            /// Records the raw value under the field ID and returns a handler for that ID. The
            /// first value stored for an ID wins: a later call with the same ID leaves the stored
            /// text unchanged but still returns a new handler.
            /// </summary>
            public static RatioContentHandler Create(string fieldId, string value)
            {
                if (!Equations.ContainsKey(fieldId))
                {
                    Equations.Add(fieldId, value);
                }
                return new RatioContentHandler(fieldId);
            }

            /// <summary>
            /// Called at the start of LoadData so values from the previous company or report set
            /// cannot feed the new ratios.
            /// </summary>
            public static void ClearEquations()
            {
                Equations.Clear();
            }

            /// <summary>
            /// These are the six ratios whose text depends on the live Price, so only their cells
            /// take the highlight colors after a quote update.
            /// </summary>
            public bool IsUpdateable()
            {
                if (FieldId == FinancialDataService.PriceToEarningsID ||
                    FieldId == FinancialDataService.PriceToSalesID ||
                    FieldId == FinancialDataService.PriceToBookValueID ||
                    FieldId == FinancialDataService.PriceToTangibleBookValueID ||
                    FieldId == FinancialDataService.PriceToCashFlowID ||
                    FieldId == FinancialDataService.PriceToFreeCashFlowID)
                {
                    return true;
                }
                return false;
            }

            public override string ToString()
            {
                string result = "";
                // Each price-based case divides the shared Price by a per-share value from
                // Equations. For example, with Price 20 and EPS stored as "2.5", the
                // price-to-earnings cell shows 20 / 2.5 = 8 in GlobalFlags.DecimalFigureFormat.
                // The result stays empty if Price is NaN, if the input field was never stored or
                // is empty, or if it parses to 0, which also keeps the division from dividing by
                // zero.
                switch (FieldId)
                {
                    case FinancialDataService.PriceToSalesID:
                        string SalesPerShareString = FinancialDataService.SalesPerShareID;
                        if (Equations.ContainsKey(SalesPerShareString))
                        {
                            string SalesPerShare = Equations[SalesPerShareString];
                            double SalesPerShareNumric = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(SalesPerShare);
                            if (!double.IsNaN(Price) && !string.IsNullOrEmpty(SalesPerShare)
                                && SalesPerShareNumric != 0)
                            {
                                result = Common.ConversionUtils.ToString(Price / SalesPerShareNumric, GlobalFlags.DecimalFigureFormat);
                            }
                        }

                        break;
                    case FinancialDataService.PriceToEarningsID:
                        string EPSString = FinancialDataService.EPSID;
                        if (Equations.ContainsKey(EPSString))
                        {
                            string EPS = Equations[EPSString];
                            double epsDouble = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(EPS);
                            if (!double.IsNaN(Price) && !string.IsNullOrEmpty(EPS)
                                && epsDouble != 0)
                            {
                                result = Common.ConversionUtils.ToString(Price / epsDouble, GlobalFlags.DecimalFigureFormat);
                            }
                        }

                        break;
                    case FinancialDataService.PriceToBookValueID:
                        string BookValuePerShareString = FinancialDataService.BookValuePerShareID;
                        if (Equations.ContainsKey(BookValuePerShareString))
                        {
                            string BookValuePerShare = Equations[BookValuePerShareString];
                            double BookValuePerShareNumeric = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(BookValuePerShare);
                            if (!double.IsNaN(Price) && !string.IsNullOrEmpty(BookValuePerShare)
                                && BookValuePerShareNumeric != 0)
                            {
                                result = Common.ConversionUtils.ToString(Price / BookValuePerShareNumeric, GlobalFlags.DecimalFigureFormat);
                            }
                        }

                        break;
                    case FinancialDataService.PriceToTangibleBookValueID:

                        string TangibleBookValuePerShareString = FinancialDataService.TangibleBookValuePerShareID;
                        if (Equations.ContainsKey(TangibleBookValuePerShareString))
                        {
                            string TangibleBookValuePerShare = Equations[TangibleBookValuePerShareString];
                            double TangibleBookValuePerShareNumeric = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(TangibleBookValuePerShare);
                            if (!double.IsNaN(Price) && !string.IsNullOrEmpty(TangibleBookValuePerShare)
                                && TangibleBookValuePerShareNumeric != 0)
                            {
                                result = Common.ConversionUtils.ToString(Price / TangibleBookValuePerShareNumeric, GlobalFlags.DecimalFigureFormat);
                            }
                        }

                        break;
                    case FinancialDataService.PriceToCashFlowID:

                        string CashFlowPerShareString = FinancialDataService.CashFlowPerShareID;
                        if (Equations.ContainsKey(CashFlowPerShareString))
                        {
                            string CashFlowPerShare = Equations[CashFlowPerShareString];
                            double CashFlowPerShareNumeric = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(CashFlowPerShare);
                            if (!double.IsNaN(Price) && !string.IsNullOrEmpty(CashFlowPerShare)
                                && CashFlowPerShareNumeric != 0)
                            {
                                result = Common.ConversionUtils.ToString(Price / CashFlowPerShareNumeric, GlobalFlags.DecimalFigureFormat);
                            }
                        }

                        break;
                    case FinancialDataService.PriceToFreeCashFlowID:

                        string FreeCashFlowPerShareString = FinancialDataService.FreeCashFlowPerShareID;
                        if (Equations.ContainsKey(FreeCashFlowPerShareString))
                        {
                            string FreeCashFlowPerShare = Equations[FreeCashFlowPerShareString];
                            double FreeCashFlowPerShareNumeric = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(FreeCashFlowPerShare);
                            if (!double.IsNaN(Price) && !string.IsNullOrEmpty(FreeCashFlowPerShare)
                                && FreeCashFlowPerShareNumeric != 0)
                            {
                                result = Common.ConversionUtils.ToString(Price / FreeCashFlowPerShareNumeric, GlobalFlags.DecimalFigureFormat);
                            }
                        }

                        break;
                    // Every other field shows its own stored value, formatted the same way
                    // LoadData formats the other report columns; a field with no entry shows an
                    // empty string.
                    default:
                        {
                            if (Equations.ContainsKey(FieldId))
                            {
                                result = FinancialDataService.Instance.GetFinancailFieldFormattedValue(Equations[FieldId], false);
                            }
                            break;
                        }
                }
                return result;
            }
        }

        private string mTargetSymbol;
        /// <summary>
        /// Symbol of the company being shown, handed to the context menu through GetCompanySymbol.
        /// </summary>
        public string CompaySymbol
        {
            get { return mTargetSymbol; }
            set { mTargetSymbol = value; }
        }

        CustomLoadingPanel pnl_Loading;
        SplitContainer SplContainer_Main;
        CompanyFinancialReportBarChartControl StatisticsChart;
        CustomGrid GridStatisticsData;
        ContextMenuSymbolControl gridConextMenu;
        /// <summary>
        /// Arrow images for the group toggle button; which one is drawn depends on the caption's
        /// ToggleButtonPressedState.
        /// </summary>
        Image downArrowImage;
        Image rightArrowImage;
        /// <summary>
        /// Captions use the bold font for collapsed groups and, in IGrid1_CustomDrawCellGetWidth,
        /// for a pressed toggle button, so the width is measured with the same font that is drawn.
        /// </summary>
        Font fieldDefaultFont;
        Font fieldBoldFont;
        Color fieldColor;
        CustomLabel lblNote;
        /// <summary>
        /// IDs of fields that were plotted before the last reload. The set lives across LoadData
        /// calls so that HandleSelectedFields can plot the same fields again for the new data.
        /// </summary>
        HashSet<string> fieldsToObserve;
        private IContainer components;
        #endregion

        #region CompanyRatiosContentControl
        /// <summary>
        /// IntiDesigner has to run before BuildContextMenu, because the context menu is attached to
        /// GridStatisticsData, which IntiDesigner creates.
        /// </summary>
        public CompanyRatiosContentControl()
        {
            InitializeComponent();
            IntiDesigner();
            downArrowImage = ObtaRia.Main.CurrentTheme.ArrowDown;
            // In Arabic layout the sideways arrow points left, to match the right-to-left
            // mirroring of the caption cells.
            rightArrowImage = GlobalFlags.IsArabic ?
                                ObtaRia.Main.CurrentTheme.ArrowLeft :
                                ObtaRia.Main.CurrentTheme.ArrowRight;

            fieldDefaultFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            fieldBoldFont = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;

            fieldColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;

            fieldsToObserve = new HashSet<string>();

            BuildContextMenu();
            // Every size change puts the splitter back at 200, replacing the 310 that IntiDesigner
            // sets at first.
            SizeChanged += CompanyRatiosContentControl_SizeChanged;

        }

        /// <summary>
        /// Builds the child controls in code. The BeginInit and SuspendLayout calls at the top pair
        /// with the EndInit and ResumeLayout calls at the end, so the grid and the layout are
        /// settled once after all properties are set.
        /// </summary>
        private void IntiDesigner()
        {
            pnl_Loading = new CustomLoadingPanel();
            SplContainer_Main = new SplitContainer();
            StatisticsChart = new CompanyFinancialReportBarChartControl(System.Windows.Forms.DataVisualization.Charting.Docking.Top, ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            GridStatisticsData = new CustomGrid();
            lblNote = new CustomLabel();
            ((System.ComponentModel.ISupportInitialize)(GridStatisticsData)).BeginInit();
            SplContainer_Main.Panel1.SuspendLayout();
            SplContainer_Main.Panel2.SuspendLayout();
            SuspendLayout();

            #region Main control ...
            pnl_Loading.Dock = DockStyle.Fill;

            SplContainer_Main.Dock = DockStyle.Fill;
            SplContainer_Main.Location = new Point(0, 0);
            // Horizontal orientation stacks the chart in Panel1 above the grid in Panel2, and the
            // splitter cannot be dragged.
            SplContainer_Main.Orientation = Orientation.Horizontal;
            SplContainer_Main.Panel1.BackColor = Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            SplContainer_Main.Panel2.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            SplContainer_Main.IsSplitterFixed = true;
            #endregion

            #region Chart ...

            StatisticsChart.BackColor = Color.Transparent;
            StatisticsChart.Dock = DockStyle.Fill;

            #endregion

            #region CustomIGrid1 configuration ...

            GridStatisticsData.Dock = DockStyle.Fill;
            (GridStatisticsData).BorderStyle = iGBorderStyle.None;
            GridStatisticsData.Grid_Selection_ForeColor = Color.Empty;
            (GridStatisticsData).HotTracking = false;
            (GridStatisticsData).LayoutObject.Flags = iGLayoutFlags.AllowCustomDrawCellForeground |
                                                      iGLayoutFlags.AllowDynamicFormatting |
                                                      iGLayoutFlags.AllowHScroll |
                                                      iGLayoutFlags.AllowVScroll;
            (GridStatisticsData).PageCapacity = 300;
            (GridStatisticsData).SelCellsForeColor = Color.Empty;
            (GridStatisticsData).SelCellsForeColorNoFocus = Color.Empty;

            (GridStatisticsData).SelectionMode = iGSelectionMode.None;
            (GridStatisticsData).SingleClickEdit = true;
            (GridStatisticsData).DefaultRow.Height = 30;
            (GridStatisticsData).RowHeader.Visible = false;

            // Grid Settings...
            GridStatisticsData.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            // Gridline and selection colors come from the application-wide grid settings;
            // FollowGlobalSettings is then turned off for this grid.
            GridStatisticsData.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            GridStatisticsData.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            GridStatisticsData.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            //Selection Custom Settings...
            GridStatisticsData.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            GridStatisticsData.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            GridStatisticsData.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            GridStatisticsData.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
           
            // Group rows take the horizontal gridline color, so group headers match the grid
            // lines.
            GridStatisticsData.GroupRowColor = GridStatisticsData.HorizontalGridlinesColor;

            GridStatisticsData.NonResizableFont = true;
            GridStatisticsData.FollowGlobalSettings = false;

            GridStatisticsData.Header.BackColor = Color.Transparent;
            GridStatisticsData.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;

            // Field captions are painted by hand. The paint step also records the toggle button
            // rectangle that the mouse handlers hit-test against.
            GridStatisticsData.CustomDrawCellForeground += GridStatisticsData_CustomDrawCellForeground;
            GridStatisticsData.CustomDrawCellGetWidth += IGrid1_CustomDrawCellGetWidth;

            GridStatisticsData.CellMouseMove += CustomIGrid1_CellMouseMove;
            GridStatisticsData.CellMouseLeave += CustomIGrid1_CellMouseLeave;
            GridStatisticsData.CellMouseDown += CustomIGrid1_CellMouseDown;
            GridStatisticsData.CellMouseUp += CustomIGrid1_CellMouseUp;

            GridStatisticsData.Resize += CustomIGrid1_Resize;

            // Supplies export text for each cell when the grid's contents are exported from the
            // context menu.
            GridStatisticsData.ExportedCellInfoRequested += GridRatiosData_ExportedCellInfoRequested;
            #endregion

            #region CustomLabel1 ...
            // Hidden until HandleNoteVisibility shows it; it is docked below the split container.
            lblNote.Visible = false;
            lblNote.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            lblNote.LabelForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
            lblNote.TextAlign = ContentAlignment.MiddleLeft;
            lblNote.Text = TcTextTranslation.ArabizingFormText("QuarterlyFigures", 111);
            lblNote.NonResizableFont = true;
            lblNote.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            lblNote.Padding = new Padding(5);
            lblNote.Dock = DockStyle.Bottom;
            lblNote.Height = 30;
            #endregion

            // Splitter container ...
            SplContainer_Main.SplitterDistance = 310;
            SplContainer_Main.Panel1.Controls.Add(StatisticsChart);
            SplContainer_Main.Panel2.Controls.Add(GridStatisticsData);

            // The loading panel is added first, so it sits at the front of the z-order, over the
            // split container that shares the filled area with it; the note is docked along the
            // bottom.
            Controls.Add(pnl_Loading);
            Controls.Add(SplContainer_Main);
            Controls.Add(lblNote);

            ((System.ComponentModel.ISupportInitialize)(GridStatisticsData)).EndInit();
            SplContainer_Main.Panel1.ResumeLayout(false);
            SplContainer_Main.Panel2.ResumeLayout(false);
            SplContainer_Main.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region CompanyRatiosContentControl_SizeChanged
        /// <summary>
        /// Fixes the chart height at 200 whenever the control is resized.
        /// </summary>
        void CompanyRatiosContentControl_SizeChanged(object sender, EventArgs e)
        {
            SplContainer_Main.SplitterDistance = 200;
        }
        #endregion
       
        #region CustomIGrid1_CellMouseMove
        /// <summary>
        /// Starts the hover highlight only when the pointer is inside the ToggleButtonRect saved at
        /// the last paint. The highlight is cleared in CustomIGrid1_CellMouseLeave.
        /// </summary>
        void CustomIGrid1_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            var curCell = GridStatisticsData.Cells[e.RowIndex, e.ColIndex];
            if (curCell == null)
            {
                return;
            }
            if (IsFieldCaptionCell(curCell))
            {
                var btnRect = ((FinancialFieldCaptionDrawableCellInfo)curCell.Value).ToggleButtonRect;
                if (btnRect.Contains(e.MousePos))
                {
                    HandleCellButtonMovingState(curCell, true);
                }
            }
        }
        #endregion

        #region CustomIGrid1_CellMouseLeave
        /// <summary>
        /// Group rows keep their button state on the row text cell, and other rows keep it on the
        /// caption cell value, so the state object is picked by row type before the hover flag is
        /// cleared.
        /// </summary>
        void CustomIGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var curCell = GridStatisticsData.Cells[e.RowIndex, e.ColIndex];
            if (IsFieldCaptionCell(curCell) && curCell.Value != null)
            {
                if (curCell.Value is FinancialFieldCaptionDrawableCellInfo ||
                   curCell.Row.RowTextCell.Value is FinancialFieldCaptionDrawableCellInfo)
                {
                    var subFieldsBtnInfo = curCell.Row.Type == iGRowType.AutoGroupRow ? (FinancialFieldCaptionDrawableCellInfo)curCell.Row.RowTextCell.Value :
                                                                                        (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    if (subFieldsBtnInfo.IsMouseHoverOnToggleButton)
                    {
                        HandleCellButtonMovingState(curCell, false);
                    }
                }
            }
        }
        #endregion

        #region CustomIGrid1_CellMouseDown
        /// <summary>
        /// HandleGridRowMouseDownState sets DoDefault to false when the click lands on a toggle
        /// button, so the grid does no default processing for that click.
        /// </summary>
        void CustomIGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            HandleGridRowMouseDownState(e.RowIndex, e.MousePos, out e.DoDefault);
        }
        #endregion

        #region IGrid1_CustomDrawCellGetWidth
        /// <summary>
        /// Sizes the caption column to its text plus 45 pixels of room for the indent and the
        /// button. For example, a description measuring 100.2 pixels gives ceiling(145.2) = 146.
        /// </summary>
        void IGrid1_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            var curCell = GridStatisticsData.Cells[e.RowIndex, e.ColIndex];
            if (curCell.ColKey == ApplicationConst.Field_Col)
            {
                var reportFieldInfo = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                var capBtnInfo = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                var cellDescription = GlobalFlags.IsArabic ? reportFieldInfo.ArabicDescription : reportFieldInfo.EnglishDescription;
                var cellDefaultWidth = e.G.MeasureString(cellDescription, capBtnInfo.IsToggleButtonPressed ? fieldBoldFont : fieldDefaultFont).Width + 45;
                e.Width = (int)Math.Ceiling(cellDefaultWidth);
            }
        }
        #endregion

        #region CustomIGrid1_CustomDrawCellForeground
        /// <summary>
        /// Paints the chart color bar first and then the caption text and button over it. Any
        /// exception is logged and not rethrown, so one failing cell does not break the paint pass.
        /// </summary>
        void GridStatisticsData_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                DrawGridRowChartBarColor(e.Graphics, e.RowIndex);
                DrawReportFieldCaptionWithButtons(e.Graphics, GridStatisticsData.Cells[e.RowIndex, e.ColIndex]);

            }
            catch (Exception exp)
            {
                ServerLogger.ServerLogger.Instance.LogError(exp);
            }
        }
        #endregion

        #region CustomIGrid1_CellDynamicFormatting
        /// <summary>
        /// Alternates row colors by position on screen rather than by index, so hidden or removed
        /// rows do not break the striping. For example, a row with Y = 60, no scroll and height 30
        /// gets 60 / 30 - 1 = 1, which is odd and takes BackColor2.
        /// </summary>
        void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            int visRowIndex = GetVisibleRowIndex(e.RowIndex);
            e.BackColor = visRowIndex % 2 != 0 ? Main.CurrentTheme.Grid_DefaultColumnBackColor2 : Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            e.ForeColor = Main.CurrentTheme.Grid_DefaultColumnFontColor;
            // Render specific colors ...
            var activeCell = GridStatisticsData.Cells[e.RowIndex, e.ColIndex];
            // While a quote highlight is running, the cells of the six price-based ratios switch
            // to the highlight-up colors.
            if (activeCell != null && ((activeCell.Value is RatioContentHandler) &&
                ((RatioContentHandler)activeCell.Value).IsUpdateable() &&
                RatioContentHandler.IsUpdateableData))
            {
                e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            }
        }
        #endregion

        #region CustomIGrid1_Resize
        void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }
        #endregion

        #region CustomIGrid1_CellMouseUp
        /// <summary>
        /// Group rows are never plotted. For other rows, a click that pressed the toggle button on
        /// mouse down is ignored by HandleRowSelectionChangeState, so toggling a group does not
        /// also toggle its plotting.
        /// </summary>
        void CustomIGrid1_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            var curRow = GridStatisticsData.Rows[e.RowIndex];
            if (curRow.Type == iGRowType.AutoGroupRow) { return; }
            HandleRowSelectionChangeState(curRow);
        }
        #endregion

        /// <summary>
        /// Checks if the current cell is a caption(title) cell
        /// This is relative and is different from having parent relation
        /// Because the main parents are empty captions
        /// But normal captions are fields
        /// </summary>
        #region IsFieldCaptionCell ...
        bool IsFieldCaptionCell(iGCell curCell)
        {
            // I mean by logic if it is the first column and it not title cell row,
            // then this cell is around and not intented for paint, it is just for padding
            // So this cell will be either a white cell with no value, or a cell of value
            return curCell.ColKey == ApplicationConst.Field_Col
                   // if this is the row title, will be full row title so, better to use, row type
                   || curCell.Row.Type == iGRowType.AutoGroupRow;
        }
        #endregion

        #region HandleFieldsExpandedState
        /// <summary>
        /// Opens every group: each caption is set to Expand and the descendants of each field are
        /// made visible. Because every cell of a group row counts as a caption cell, a group row is
        /// processed once per cell, which gives the same result each time.
        /// </summary>
        void HandleFieldsExpandedState()
        {
            foreach (iGCell curCell in GridStatisticsData.Cells)
            {
                if (IsFieldCaptionCell(curCell))
                {
                    var curField = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                    var capBtnInfo = curCell.Row.Type == iGRowType.AutoGroupRow ? (FinancialFieldCaptionDrawableCellInfo)curCell.Row.RowTextCell.Value :
                                                                                  (FinancialFieldCaptionDrawableCellInfo)curCell.Value;

                    // Group rows read their state from the row text cell, the same object that
                    // HandleGridRowMouseDownState toggles.
                    capBtnInfo.ToggleButtonPressedState = FinancialReportCellToggleButtonState.Expand;
                    HandleRowsVisibility(curField.ID, FinancialReportCellToggleButtonState.Expand);

                }
            }
            GridStatisticsData.Invalidate();
        }
        #endregion

        #region HandleCellButtonMovingState
        /// <summary>
        /// Changes the hover flag only for fields that have sub-fields and whose cell holds a
        /// value, but it always invalidates the grid.
        /// </summary>
        void HandleCellButtonMovingState(iGCell curCell, bool movingState)
        {
            if (IsFieldCaptionCell(curCell) )
            {
                var currentItem = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                if(currentItem.HasSubFields && curCell.Value!=null) {
                    if (curCell.Row.Type == iGRowType.AutoGroupRow)
                    {
                        ((FinancialFieldCaptionDrawableCellInfo)curCell.Row.RowTextCell.Value).IsMouseHoverOnToggleButton =
                movingState;
                    }
                    else
                    {
                        ((FinancialFieldCaptionDrawableCellInfo)curCell.Value).IsMouseHoverOnToggleButton = movingState;
                    }
                }
            }
            GridStatisticsData.Invalidate();
        }
        #endregion

        #region HandleGridRowMouseDownState
        /// <summary>
        /// Always works on the row's caption cell, whichever column was clicked. On a field with
        /// sub-fields, a click inside the stored button rectangle presses the button, flips Expand
        /// and Collapse, shows or hides the descendants, and refits the columns; any other click
        /// clears the pressed flag. The pressed flag is what CustomIGrid1_CellMouseUp checks before
        /// toggling the row's plotting.
        /// </summary>
        void HandleGridRowMouseDownState(int rowIndex, Point mousePosition, out bool doDefualt)
        {
            doDefualt = true;
            var fieldCell = GridStatisticsData.Cells[rowIndex, ApplicationConst.Field_Col];
            var fieldContent = ((CompanyFinancialFieldInfoResponse)fieldCell.Row.Tag);
            var btnInfo = fieldCell.Row.Type == iGRowType.AutoGroupRow ? (FinancialFieldCaptionDrawableCellInfo)fieldCell.Row.RowTextCell.Value :
                                                                         (FinancialFieldCaptionDrawableCellInfo)fieldCell.Value;
            if (fieldContent.HasSubFields)
            {
                var btnRect = btnInfo.ToggleButtonRect;
                if (btnRect.Contains(mousePosition))
                {
                    doDefualt = false;
                    var field = (CompanyFinancialFieldInfoResponse)fieldCell.Row.Tag;
                    if (field != null && fieldCell.Value != null)
                    {
                        btnInfo.IsToggleButtonPressed = true;
                        btnInfo.ToggleButtonPressedState = btnInfo.ToggleButtonPressedState == FinancialReportCellToggleButtonState.Expand ?
                                                           FinancialReportCellToggleButtonState.Collapse : FinancialReportCellToggleButtonState.Expand;
                        HandleRowsVisibility(field.ID, btnInfo.ToggleButtonPressedState);
                        // Columns are auto-fitted again because the caption font and the visible
                        // rows change. The fitted widths become the new minimums before DoResize
                        // shares out the spare width.
                        GridStatisticsData.Cols.AutoWidth();
                        UpdateColumnsMinimumWidth();
                        DoResize();
                    }

                }
                else if (fieldCell.Value != null && (fieldCell.Value is FinancialFieldCaptionDrawableCellInfo ||
                    fieldCell.Row.RowTextCell.Value is FinancialFieldCaptionDrawableCellInfo))
                {
                    btnInfo.IsToggleButtonPressed = false;
                }
            }
            else
            {
                if (fieldCell.Value != null)
                {
                    if (fieldCell.Value is FinancialFieldCaptionDrawableCellInfo ||
                       fieldCell.Row.RowTextCell.Value is FinancialFieldCaptionDrawableCellInfo)
                    {
                        btnInfo.IsToggleButtonPressed = false;
                    }
                }
            }

        }
        #endregion

        #region HandleRowsVisibility
        /// <summary>
        /// Walks the whole row list and recurses on each child it finds, so every descendant
        /// follows the group's state. Expanding shows all levels below, whatever state the nested
        /// groups had, and collapsing hides them all. The Parent links must form a tree, since a
        /// cycle would recurse without end.
        /// </summary>
        void HandleRowsVisibility(string ownerIdentifier, FinancialReportCellToggleButtonState toggleButtonPressState)
        {
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                var rowInfo = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                if (!string.IsNullOrEmpty(rowInfo.Parent) && rowInfo.Parent.Equals(ownerIdentifier))
                {
                    var visibility = (toggleButtonPressState == FinancialReportCellToggleButtonState.Expand);
                    curRow.Visible = visibility;

                    HandleRowsVisibility(rowInfo.ID, toggleButtonPressState);
                }
            }
        }
        #endregion

        #region GetVisibleRowIndex
        /// <summary>
        /// Converts the row's Y offset plus the scroll position into a row slot by dividing by the
        /// fixed row height; it assumes every row uses DefaultRow.Height.
        /// </summary>
        int GetVisibleRowIndex(int rowIndex)
        {
            return (GridStatisticsData.VScrollBar.Value + GridStatisticsData.Rows[rowIndex].Y) / GridStatisticsData.DefaultRow.Height - 1;
        }

        #endregion

        #region DrawGridRowChartBarColor
        /// <summary>
        /// Draws a 5-pixel bar along the caption cell's leading edge in the color the row is
        /// plotted with, mirrored to the other edge in Arabic layout. An unplotted row has
        /// RowChartBarColor set to Color.Empty, whose alpha is 0, so its fill leaves nothing
        /// visible.
        /// </summary>
        void DrawGridRowChartBarColor(Graphics g, int rowIndex)
        {
            var curCell = GridStatisticsData.Cells[rowIndex, ApplicationConst.Field_Col];
            if (curCell == null) { return; }
            if (curCell.Row.Type != iGRowType.AutoGroupRow)
            {
                var curRowFieldInfo = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;

                // This is the first cell, actually it is lined with title and the title has a host row...
                Rectangle cellRowRectangle = new Rectangle(curCell.Bounds.X, curCell.Bounds.Y, 5, curCell.Bounds.Height);
                cellRowRectangle = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, cellRowRectangle, curCell.Bounds);

                if (curRowFieldInfo != null)
                {
                    FinancialFieldCaptionDrawableCellInfo curCaptionCellInfo = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    if (curCaptionCellInfo.IsParentSelected)
                    {
                        using (SolidBrush b = new SolidBrush(curCaptionCellInfo.RowChartBarColor))
                        {
                            g.FillRectangle(b, cellRowRectangle);
                        }
                    }
                    else if (!curCaptionCellInfo.IsToggleButtonPressed)
                    {
                        using (SolidBrush b = new SolidBrush(curCaptionCellInfo.RowChartBarColor))
                        {
                            g.FillRectangle(b, cellRowRectangle);
                        }
                    }
                }
            }
        }
        #endregion

        #region DrawReportFieldCaption
        /// <summary>
        /// Indents the caption by level, then draws the description 15 pixels further in, and draws
        /// the toggle arrow in that gap for fields with sub-fields. For example, a level-1 top
        /// field in a cell at X 0 and width 200 gets leftFieldX 10 and a text box starting at 25
        /// that is 200 - 10 - 5 = 185 wide. The smoothing mode is switched to anti-alias for the
        /// button and restored in the finally block.
        /// </summary>
        void DrawReportFieldCaptionWithButtons(Graphics g, iGCell curCell)
        {
            var oldMode = g.SmoothingMode;
            try
            {
                var fieldInfo = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                if (IsFieldCaptionCell(curCell))
                {
                    const int PADDING = 15;          
                    string cellDscription = GlobalFlags.IsArabic ? fieldInfo.ArabicDescription : fieldInfo.EnglishDescription;
                    FinancialFieldCaptionDrawableCellInfo btnInfo = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    float leftFieldX = (curCell.Bounds.X + GetCellLeftPaddaing(fieldInfo));
                    StringFormat captionStringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.NoWrap_NoClip_LineLimit,
                                                                                                StringAlignment.Near,
                                                                                                StringAlignment.Center,
                                                                                                GlobalFlags.IsArabic ?
                                                                                                (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) :
                                                                                                StringFormatFlags.NoWrap);
                    // Collapsed groups are captioned in bold.
                    Font fontSytle = btnInfo.ToggleButtonPressedState == FinancialReportCellToggleButtonState.Collapse && fieldInfo.HasSubFields ?
                                                                         fieldBoldFont : fieldDefaultFont;
                    var textSize = g.MeasureString(cellDscription, fontSytle);
                    float rightFieldX = GlobalFlags.IsArabic ? (curCell.Bounds.Width - GetCellLeftPaddaing(fieldInfo) - 5) : (curCell.Bounds.Width - leftFieldX - 5);
                    var cellBoundsRectangle = new RectangleF(leftFieldX + PADDING, curCell.Bounds.Top, rightFieldX, curCell.Bounds.Height);
                    cellBoundsRectangle = Common.DrawingUtils.rtl(GlobalFlags.IsArabic, cellBoundsRectangle, curCell.Bounds);

                    using (SolidBrush textBrush = new SolidBrush(fieldColor))
                    {
                        Common.TextUtils.DrawString(g, cellDscription, fontSytle, textBrush, cellBoundsRectangle, captionStringFormat);
                    }
                    if (fieldInfo.HasSubFields)
                    {
                        #region Draw Up/ down button ...
                        // The button sits in the padding before the text, or just past the
                        // mirrored text box in Arabic layout. For an arrow 9 pixels wide, 25 - 9 /
                        // 2 - 8 = 13 in integer division.
                        float btnX;
                        if (GlobalFlags.IsArabic)
                            btnX = cellBoundsRectangle.Right + 3;
                        else
                            btnX = cellBoundsRectangle.Left - downArrowImage.Width / 2 - 8;

                        RectangleF rect = new RectangleF(new PointF(btnX, curCell.Bounds.Top + curCell.Bounds.Height / 2 - downArrowImage.Height / 2), downArrowImage.Size);
                        // The hit rectangle is a fixed 17 by 20 area centered on the row. It is
                        // stored on the caption so the mouse handlers can hit-test it, which means
                        // a button cannot be hovered or clicked until it has been painted at least
                        // once.
                        RectangleF mouseRect = new RectangleF(rect.X - 4, curCell.Bounds.Top + curCell.Bounds.Height / 2 - 10, 17, 20);
                        btnInfo.ToggleButtonRect = mouseRect;
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        if (btnInfo.IsMouseHoverOnToggleButton)
                        {
                            using (GraphicsPath roundRectPath = Common.DrawingUtils.RoundedRectangle(Rectangle.Round(mouseRect), 2, 0))
                            {
                                using (SolidBrush x = new SolidBrush(Main.CurrentTheme.Community_SortBy_Image_HoverColor))
                                {
                                    g.FillPath(x, roundRectPath);
                                }
                            }
                        }
                        // The Expand state draws the sideways arrow and the Collapse state draws
                        // the down arrow.
                        g.DrawImageUnscaledAndClipped((btnInfo.ToggleButtonPressedState == FinancialReportCellToggleButtonState.Expand ? rightArrowImage : downArrowImage), Rectangle.Round(rect));
                        #endregion
                    }
                }
            }
            finally
            {
                g.SmoothingMode = oldMode;
            }
        }
        #endregion

        #region GetCellLeftPaddaing
        /// <summary>
        /// this is for drawing the left padding, depends on hierarchy level 
        /// and on rendering the curValue of Cell ...
        /// </summary>
        float GetCellLeftPaddaing(CompanyFinancialFieldInfoResponse fieldInfo)
        {
            // If this is the case it will really not have a parent ...
            // Meaning that this back field may hold a sign and not a value
            // so well ... it returns the normal value ...
            if (string.IsNullOrEmpty(fieldInfo.Parent))
            {
                // Without a parent, only the field's own level indent applies.
                return GetFieldDefaultPaddingByLevel(fieldInfo.Level);
            }
            // Get Parent decending level, and add to it current level padding, it will be double padd...
            foreach (iGCell otherCell in GridStatisticsData.Cells)
            {
                // Finds the parent row by scanning the caption cells and adds the parent's level
                // indent to the field's own. For example, a parent at level 1 and a child at level
                // 2 give 10 + 20 = 30 pixels.
                if (otherCell.ColKey == ApplicationConst.Field_Col)
                {
                    CompanyFinancialFieldInfoResponse otherField = (CompanyFinancialFieldInfoResponse)otherCell.Row.Tag;
                    if (otherField.ID == fieldInfo.Parent)
                    {
                        return GetFieldDefaultPaddingByLevel(otherField.Level) + GetFieldDefaultPaddingByLevel(fieldInfo.Level);
                    }
                }
            }
            // if we reach there is there is a problem, but just return the normal field for not breaking the UI....
            return GetFieldDefaultPaddingByLevel(fieldInfo.Level);
        }
        #endregion

        #region HandleRowSelectionChangeState
        /// <summary>
        /// Toggles whether the row is plotted, unless its toggle button is pressed. Plotting
        /// assigns a fresh random bar color and unplotting resets it to Color.Empty. The chart is
        /// then rebuilt from all plotted rows.
        /// </summary>
        void HandleRowSelectionChangeState(iGRow curRow)
        {
            if (curRow != null && curRow.Cells[ApplicationConst.Field_Col].Value is FinancialFieldCaptionDrawableCellInfo)
            {
                FinancialFieldCaptionDrawableCellInfo capInfo = (FinancialFieldCaptionDrawableCellInfo)curRow.Cells[ApplicationConst.Field_Col].Value;
                var OldValue = capInfo.IsParentSelected;
                if (!capInfo.IsToggleButtonPressed)
                {
                    capInfo.IsParentSelected = !capInfo.IsParentSelected;
                    capInfo.RowChartBarColor = OldValue ? Color.Empty : FinancialDataService.Instance.GetRandomColor();

                    HandleChartSeriesData();
                }
                GridStatisticsData.Invalidate();

            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the chart from scratch, with one line series per plotted row, keyed by field ID
        /// and drawn in the row's bar color. The Y-axis label format comes from the unit annotation
        /// for 1. Rows for which IsFieldHasData is false still get an empty series, so the legend
        /// still lists them.
        /// </summary>
        void HandleChartSeriesData()
        {
            if (IsDisposed) return;

            StatisticsChart.Clear();
            string unitAnnotation = FinancialDataService.Instance.GetFieldUnitAnnotation(1);
            string clometatedFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(unitAnnotation);
            StatisticsChart.YAsisLabelFormat = clometatedFormat;

            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                var curRowFieldInfo = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                FinancialFieldCaptionDrawableCellInfo captionContentInfo = (FinancialFieldCaptionDrawableCellInfo)curRow.Cells[ApplicationConst.Field_Col].Value;
                if (captionContentInfo.IsParentSelected)
                {
                    var CurFieldCaption = GlobalFlags.IsArabic ? curRowFieldInfo.ArabicDescription : curRowFieldInfo.EnglishDescription;
                    var barChartSeries = StatisticsChart.AddSeries(
                                                     curRowFieldInfo.ID,
                                                     CurFieldCaption,
                                                     captionContentInfo.RowChartBarColor,
                                                     X_AxisValueType.Number,
                                                     SeriesChartType.Line,
                                                     AxisType.Primary);

                    barChartSeries.BorderColor = Color.Transparent;
                    barChartSeries.BorderWidth = 4;
                    if (IsFieldHasData(curRow))
                    {
                        // Points are added from the last column to the first, so the rightmost
                        // report column becomes the first X value. Each point is labeled with its
                        // column caption, and its value is parsed from the cell's text.
                        for (int i = curRow.Cells.Count - 1; i >= 0; --i)
                        {
                            var curCell = curRow.Cells[i];

                            if (curCell.ColKey == ApplicationConst.Field_Col) { continue; }
                            var columnCaption = Common.ConversionUtils.ToString(curCell.Col.Text);

                            double dataValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(curCell.Value));
                            StatisticsChart.AddPoint(curRowFieldInfo.ID, columnCaption, dataValue);
                        }
                    }
                }
            }
        }
        #region GetFieldDefaultPaddingByLevel ...
       
        /// <summary>
        /// Each hierarchy level indents by 10 pixels, so level 3 gives 30.
        /// </summary>
        float GetFieldDefaultPaddingByLevel(int fieldLevel)
        {
            return fieldLevel * 10;
        }

        #endregion

        #region LoadData
        /// <summary>
        /// Assumes that passed columns data has already been arranged 
        /// Assumes that passed rows, has already been filled,
        ///     its values and parents, and is already sorted according to level ...
        /// </summary>
        public void LoadData(CompanyFinancialFieldInfoResponse[] companyFields, List<CompanyFinancialReportDataReponse> ratiosData)
        {
            // The body is wrapped in try/finally with no catch. The header height and the column
            // fitting in the finally block run even when loading throws, and the exception still
            // reaches the caller.
            if (IsDisposed) return;

            try
            {
                // This must run before the rows are cleared. It reads which rows the user had
                // plotted so the same fields are selected again after the reload; a field the
                // user deselected is removed from the set.
                CollectFieldsWhichNeedToBeObserved();

                // The columns and rows, the chart and the ratio inputs from the previous load are
                // all dropped before the new data is built.
                GridStatisticsData.Cols.Clear();
                GridStatisticsData.Rows.Clear();
                StatisticsChart.Clear();
                RatioContentHandler.ClearEquations();
                // Only ratio fields are shown. From here on, grid row i and ratioFields[i] refer
                // to the same field, because FillCompanyRatiosFields creates exactly one row per
                // entry in this order.
                var ratioFields = companyFields.Where(curField => curField.Category == FinancialStatementReportType.Ratios).ToList();
                FillCompanyRatiosFields(ratioFields);
                InitCompanyRatiosColumns(ratiosData);

                for (int i = 0; i < GridStatisticsData.Rows.Count; ++i)
                {
                    var row = GridStatisticsData.Rows[i];
                    var rowField = ratioFields[i];
                    row.Tag = rowField;
                    // if this is a child parent, then fill it with initial later
                    if (!string.IsNullOrEmpty(rowField.Parent))
                    {
                        foreach (iGCell cell in row.Cells)
                        {
                           
                            string curColKey = cell.Col.Key;
                            if (curColKey == ApplicationConst.Field_Col)
                            {
                                continue;
                            }

                            // Report columns were added after the caption column, and in the same
                            // order as ratiosData, so column index minus 1 selects the matching
                            // report. A field missing from that report is treated as an empty
                            // value.
                            var curReport = ratiosData[cell.Col.Index - 1];
                            var curFieldData = new FieldDataInfo();

                            string curFiledID = rowField.ID;
                            string curFiledValue = curReport.Fields.ContainsKey(curFiledID) ? curReport.Fields[curFiledID].Value : "";

                            // The parsed number and the formatted text are kept together in
                            // AuxValue for the report columns.
                            curFieldData.NonGrowthValue = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(curFiledValue);
                            curFieldData.FormattedNonGrowthValue =
                                FinancialDataService.Instance.GetFinancailFieldFormattedValue(curFiledValue, false);

                            // The column whose key equals Value_Col gets a RatioContentHandler.
                            // That cell's text is computed live, and its raw value becomes an
                            // input for the price-based ratios.
                            if (curColKey == ApplicationConst.Value_Col)
                            {
                                GridStatisticsData.Rows[i].Cells[curColKey].Value = RatioContentHandler.Create(rowField.ID, curFiledValue);
                            }
                            else
                            {
                                var curFiledFormattedValue = FinancialDataService.Instance.GetFinancailFieldFormattedValue(curFiledValue, false);
                                GridStatisticsData.Rows[i].Cells[curColKey].Value = curFiledFormattedValue;
                                GridStatisticsData.Rows[i].Cells[curColKey].AuxValue = curFieldData;
                            }
                           
                        }
                    }
                    // if this is parent, then make it auto group
                    else
                    {
                        // A top-level field becomes a group header whose text cell is
                        // custom-drawn. It gets its own caption state object, separate from the
                        // one in its caption column cell.
                        GridStatisticsData.Rows[i].Type = iGRowType.AutoGroupRow;
                        GridStatisticsData.Rows[i].RowTextCell.Style = new iGCellStyle();
                        GridStatisticsData.Rows[i].RowTextCell.Style.TextAlign = iGContentAlignment.MiddleLeft;
                        GridStatisticsData.Rows[i].RowTextCell.Style.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                        GridStatisticsData.Rows[i].RowTextCell.Value = new FinancialFieldCaptionDrawableCellInfo();
                    }
                }
                // The steps below depend on their order. Groups are expanded first, the plotted
                // set is restored while every row is still present, rows without data are removed
                // next, and groups whose children were all removed go last.
                HandleFieldsExpandedState();

                HandleSelectedFields();
                ExcludeFieldsWithEmptyData();
                // A single pass, checked against the rows that ExcludeFieldsWithEmptyData left.
                ExcludeNonNeededRootFields();
            }
            finally
            {
                // Adjusts the header height as well as the auto width
                // of each column and row ...
                GridStatisticsData.Header.Rows[0].Height = 25;
                // The auto-fitted widths become the minimum widths, and DoResize then shares any
                // extra grid width among the columns.
                GridStatisticsData.Cols.AutoWidth();
                UpdateColumnsMinimumWidth();
                DoResize();
            }
        }
        #endregion

        #region FillCompanyRatiosFields
        /// <summary>
        /// Adds the caption column first, so it gets column index 0, which the report-column lookup
        /// in LoadData depends on, and freezes it so it stays in view while the grid scrolls
        /// sideways. Every row, group rows included, gets a caption state object in this column,
        /// which later code reads from each row.
        /// </summary>
        void FillCompanyRatiosFields(List<CompanyFinancialFieldInfoResponse> fields)
        {
            // First need to set a default padding...
            var fieldCol = GridStatisticsData.AddDefaultColumn(ApplicationConst.Field_Col, "", 200, false);
            fieldCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            fieldCol.AllowMoving = false;
            GridStatisticsData.FrozenArea.ColCount = fieldCol.Order + 1;
            // Set row count
            GridStatisticsData.Rows.Count = fields.Count;
            // Fill rows...
            for (int i = 0; i < GridStatisticsData.Rows.Count; ++i)
            {
                GridStatisticsData.Rows[i].Tag = fields[i];
                // we want the buttons to be there, 
                // no need to implement paint event, just draw as it is a text
                GridStatisticsData.Rows[i].Cells[ApplicationConst.Field_Col].Value = new FinancialFieldCaptionDrawableCellInfo();
            }
        }
        #endregion

        #region InitCompanyRatiosColumns
        /// <summary>
        /// Adds one fixed-position column per report, keyed by the report ID. A caption of
        /// "Quarter" is replaced with translated text that says whether the results are
        /// preliminary.
        /// </summary>
        void InitCompanyRatiosColumns(List<CompanyFinancialReportDataReponse> ratiosColumns)
        {
            foreach (CompanyFinancialReportDataReponse curCol in ratiosColumns)
            {
                string capText = curCol.Caption;
                if (capText == "Quarter")
                {
                    capText = !curCol.IsResultsPreliminary ? TcTextTranslation.ArabizingFormText("QuarterlyFigures", 103) :
                                                                    TcTextTranslation.ArabizingFormText("PreliminaryResults", 113);
                }
                var addedCol = GridStatisticsData.AddDefaultColumn(curCol.ID, capText, 150);
                addedCol.AllowMoving = false;
            }
        }
        #endregion

        #region ExcludeFieldsWithEmptyData
        /// <summary>
        /// Rows are gathered first and removed afterwards, because changing the row collection
        /// inside the foreach would break the enumeration. Removal goes from the last gathered row
        /// backwards, each looked up by its current Index. Group rows are never removed here.
        /// </summary>
        void ExcludeFieldsWithEmptyData()
        {
            List<iGRow> rowsToBeRemoved = new List<iGRow>();
            // this must be compatible with statistics at the time ...
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                if (curRow.Type != iGRowType.AutoGroupRow && !IsFieldHasData(curRow))
                {
                    rowsToBeRemoved.Add(curRow);
                }
            }

            for (int i = rowsToBeRemoved.Count - 1; i >= 0; --i)
            {
                GridStatisticsData.Rows.RemoveAt(rowsToBeRemoved[i].Index);
            }
        }
        #endregion

        #region IsFieldHasData
        /// <summary>
        /// A row has data if any report cell's text is non-empty, is not "-", and parses to a
        /// non-zero number. For example, a row holding only "0" and "-" has none and is removed by
        /// ExcludeFieldsWithEmptyData. Dividend per share and payout ratio are always kept.
        /// </summary>
        bool IsFieldHasData(iGRow curRow)
        {
            string curFieldId = ((CompanyFinancialFieldInfoResponse)curRow.Tag).ID;
            // Exception for dividends ...
            if (curFieldId == FinancialDataService.DividendPerShareID ||
                curFieldId == FinancialDataService.PayoutRatioID)
            {
                return true;
            }
            foreach (iGCell curCell in curRow.Cells)
            {
                if (curCell.ColKey == ApplicationConst.Field_Col) { continue; }
                string curCellValue = Common.ConversionUtils.ToString(curCell.Value);
                if (!string.IsNullOrEmpty(curCellValue) && curCellValue != "-" && ConversionUtils.ToDouble_WithHandlingSpecificValues(curCellValue) != 0)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region ExcludeNonNeededRootFields
        /// <summary>
        /// Removes fields that are flagged HasSubFields but no longer have any child row, using the
        /// same gather-then-remove pattern as ExcludeFieldsWithEmptyData.
        /// </summary>
        void ExcludeNonNeededRootFields()
        {
            List<iGRow> rowsToBeRemoved = new List<iGRow>();
            // this must be compatible with statistics at the time ...
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                CompanyFinancialFieldInfoResponse curField = ((CompanyFinancialFieldInfoResponse)curRow.Tag);
                if (curField.HasSubFields && !IsFieldHasSubFields(curField.ID))
                {
                    rowsToBeRemoved.Add(curRow);
                }
            }

            for (int i = rowsToBeRemoved.Count - 1; i >= 0; --i)
            {
                GridStatisticsData.Rows.RemoveAt(rowsToBeRemoved[i].Index);
            }
        }
        #endregion

        #region IsFieldHasSubFields
        /// <summary>
        /// Returns true if any row in the grid names this ID as its Parent.
        /// </summary>
        bool IsFieldHasSubFields(string id)
        {
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                CompanyFinancialFieldInfoResponse curField = ((CompanyFinancialFieldInfoResponse)curRow.Tag);
                if (!string.IsNullOrEmpty(curField.Parent) && curField.Parent.Equals(id))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region UpdateColumnsMinimumWidth
        /// <summary>
        /// Keeps the current column widths as their minimum widths
        /// </summary>
        void UpdateColumnsMinimumWidth()
        {
            // Called right after Cols.AutoWidth, so the auto-fitted width becomes the floor that
            // DoResize builds on.
            foreach (iGCol curCol in GridStatisticsData.Cols)
            {
                curCol.MinWidth = curCol.Width;
            }
        }
        #endregion

        #region GetGridMinimumWidth
        /// <summary>
        /// Sum of the minimum widths of all columns, used by DoResize to work out the spare width.
        /// </summary>
        int GetGridMinimumWidth()
        {
            int sum = 0;
            foreach (iGCol curCol in GridStatisticsData.Cols)
            {
                sum += curCol.MinWidth;
            }
            return sum;
        }
        #endregion

        #region DoResize
        /// <summary>
        /// Shares the grid width left after the minimum widths equally among the columns, leaving
        /// out the vertical scrollbar when it is shown. For example, a width of 1000 with a
        /// 17-pixel scrollbar, minimums adding up to 800 and 3 columns gives (983 - 800) / 3 = 61
        /// extra pixels per column. The integer division leaves up to Cols.Count - 1 pixels unused.
        /// </summary>
        void DoResize()
        {
            // With no columns, the division below would be by zero.
            if (GridStatisticsData.Cols.Count == 0) { return; }
            int panelWidth = GridStatisticsData.Width;
            if (GridStatisticsData.VScrollBar.Visible)
            {
                panelWidth -= GridStatisticsData.VScrollBar.Width;
            }
            int colWidth = (panelWidth - GetGridMinimumWidth()) / GridStatisticsData.Cols.Count;

            foreach (iGCol curCol in GridStatisticsData.Cols)
            {
                curCol.Width = curCol.MinWidth + colWidth;
            }
        }
        #endregion

        #region GridRatiosData_ExportedCellInfoRequested
        /// <summary>
        /// Exports each cell's text value. For the caption column, the export uses the field
        /// description in the current language instead of the caption state object.
        /// </summary>
        void GridRatiosData_ExportedCellInfoRequested(iGExportCellDataEventArgs e)
        {
            iGCell curCell = GridStatisticsData.Cells[e.RowIndex, e.ColIndex];
            if (curCell == null)
            {
                return;
            }
            // Export Cell Value...
            e.ExportedCellInfo.Value = Common.ConversionUtils.ToString(curCell.Value);

            // Export Field Description..
            if (curCell.ColKey == ApplicationConst.Field_Col && curCell.Row.Tag != null)
            {
                CompanyFinancialFieldInfoResponse curFieldInfo = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                if (curFieldInfo != null)
                {
                    e.ExportedCellInfo.Value = GlobalFlags.IsArabic ? curFieldInfo.ArabicDescription : curFieldInfo.EnglishDescription;
                }
            }
        }
        #endregion

        #region HandleSelectedFields
        /// <summary>
        /// Plots again the fields that were plotted before the reload. IsParentSelected is set to
        /// false first, so the toggle in HandleRowSelectionChangeState turns it on and gives the
        /// row a new color; the chart is rebuilt once for each matching row. If none of the
        /// remembered fields is present, the default fields are plotted instead.
        /// </summary>
        void HandleSelectedFields()
        {
            bool fieldsFound = false;
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                var curFieldInfo = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                var curFieldID = curFieldInfo.ID;

                if (fieldsToObserve.Contains(curFieldID))
                {
                    ((FinancialFieldCaptionDrawableCellInfo)curRow.Cells[ApplicationConst.Field_Col].Value).IsParentSelected = false;
                    HandleRowSelectionChangeState(curRow);
                    fieldsFound = true;
                }
            }
            if (!fieldsFound)
            {
                HandleDefualtSelectedFields();
            }
        }
        #endregion

        #region HandleDefualtSelectedFields
        /// <summary>
        /// Plots price to earnings and dividends yield by default, but only when they are child
        /// rows, meaning rows with a Parent.
        /// </summary>
        void HandleDefualtSelectedFields()
        {
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                var curFieldInfo = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                var curFieldID = curFieldInfo.ID;
                if (!string.IsNullOrEmpty(curFieldInfo.Parent))
                {
                    if (curFieldID == FinancialDataService.PriceToEarningsID ||
                       curFieldID == FinancialDataService.DividendsYieldID)
                    {
                        curRow.Selected = true;
                        HandleRowSelectionChangeState(curRow);
                    }
                }
            }
        }
        #endregion

        #region interface implementation
        public void ShowLoading()
        {
            pnl_Loading.ShowLoadingImage();
        }
        public void HideLoading()
        {
            pnl_Loading.HideLoadingImage();
        }

        /// <summary>
        /// Acts only on quote updates that carry a last traded price with a value. The new price is
        /// stored for every ratio handler, the highlight flag is raised, and a fade is started,
        /// keyed by the grid's hash code, that calls OnFinishFadeCell when it ends.
        /// </summary>
        public void HandleQuoteMessage(QuoteMessage update)
        {
            if (update.ChangedData.ContainsKey(ApplicationConst.LastTradedPriceFid) && update.ChangedData[ApplicationConst.LastTradedPriceFid].OriginalValue != null)
            {
                RatioContentHandler.Price = update.ChangedData[ApplicationConst.LastTradedPriceFid].DoubleValue;
                RatioContentHandler.IsUpdateableData = true;
                HighlightService.GetInstance.Highlight(GridStatisticsData.GetHashCode().ToString(), "QuoteBlinkFadedArrowUpColor", "QuoteBlinkArrowUpColor", OnFinishFadeCell);
                GridStatisticsData.Invalidate();
            }
        }

        /// <summary>
        /// Ends the highlight that HandleQuoteMessage started; the grid is repainted so the ratio
        /// cells go back to the striped colors.
        /// </summary>
        public void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            RatioContentHandler.IsUpdateableData = false;
            GridStatisticsData.Invalidate();
        }

        /// <summary>
        /// With the price back to NaN, the price-based ratio cells show empty text until the next
        /// quote arrives.
        /// </summary>
        public void ResetCompanyPrice()
        {
            RatioContentHandler.Price = double.NaN;
        }

        public void HandleNoteVisibility(bool visibilityState)
        {
            if (IsDisposed) return;
            lblNote.Visible = visibilityState;
        }

        /// <summary>
        /// Hiding the chart collapses the top panel, so the grid gets the whole height. The
        /// splitter is set back to 200 so the chart has its usual height when it is shown again.
        /// </summary>
        public void BarCharVisibilityChanged(bool visibilityState)
        {
            SplContainer_Main.Panel1Collapsed = !visibilityState;
            SplContainer_Main.SplitterDistance = 200;
        }
        #endregion

        #region CollectFieldsWhichNeedToBeObserved
        /// <summary>
        /// Reads the rows still in the grid from the previous load. Plotted field IDs are added to
        /// fieldsToObserve and unplotted ones are removed, while IDs with no row in the grid stay
        /// in the set. On the first load the grid is empty and the set is left unchanged.
        /// </summary>
        void CollectFieldsWhichNeedToBeObserved()
        {
            foreach (iGRow curRow in GridStatisticsData.Rows)
            {
                if (((FinancialFieldCaptionDrawableCellInfo)curRow.Cells[ApplicationConst.Field_Col].Value).IsParentSelected)
                {
                    CompanyFinancialFieldInfoResponse fieldCaption = ((CompanyFinancialFieldInfoResponse)curRow.Tag);
                    fieldsToObserve.Add(fieldCaption.ID);
                }
                else
                {
                    fieldsToObserve.Remove(((CompanyFinancialFieldInfoResponse)curRow.Tag).ID);
                }
            }
        }
        #endregion

        #region BuildContextMenu ...
        /// <summary>
        /// The context menu gets this control as its IContextMenuInfo source and offers the
        /// open-in-screen and export items for the grid.
        /// </summary>
        void BuildContextMenu()
        {
            gridConextMenu = new ContextMenuSymbolControl(175, this);

            GridStatisticsData.ContextMenuStrip = gridConextMenu;

            gridConextMenu.AddItem_OpenInScreenItem();
            gridConextMenu.AddItem_ExportTo(false, true);
        }
        #endregion

        #region IContextMenuInfo implemenetation...
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }
        public string GetCompanySymbol()
        {
            return CompaySymbol;
        }

        /// <summary>
        /// No price and no watchlist are given to the context menu; the symbol and the grid are the
        /// only details it gets from this control.
        /// </summary>
        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return GridStatisticsData;
        }

        /// <summary>
        /// Left empty: this control has no watchlist to select.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {

        }

        /// <summary>
        /// Returns a new empty list, so the context menu sees no selected symbols.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            return new List<string>();
        }
        #endregion

        /// <summary>
        /// Only the components container is disposed here; the child controls are disposed through
        /// base.Dispose along with the rest of the Controls collection.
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
        /// Creates the components container used by Dispose and sets font-based scaling; the child
        /// controls themselves are built in IntiDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    } 
}
