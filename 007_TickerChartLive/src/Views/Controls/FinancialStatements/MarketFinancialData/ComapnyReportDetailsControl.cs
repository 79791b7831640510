/*
 * Shows one company financial report summary as a caption drawn over a label with an arrow, above
 * a grid whose first column lists the report type's fields and whose other columns hold values per
 * period. The constructor builds the child controls, mirrors them for Arabic, applies the
 * application grid colours, fills one row per static field and then sizes everything. LoadData
 * replaces the period columns and fills each cell by matching the column key to a response's
 * Caption and the row key to a field ID. Every height recalculation raises HeightChanged so the
 * host can lay itself out again. Clicking the caption or arrow opens a dockable statement screen
 * for the same symbol, type and range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using ObtaRia;
using TickerChartLive_Properties;
using Common;

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
    public partial class ComapnyReportDetailsControl : UserControl
    {
        /// <summary>
        /// Key of the first column: LoadData keeps this column and skips its cells when binding,
        /// and DoResize gives it whatever width the period columns leave.
        /// </summary>
        private const string CONST_FIELD_CAPTION_COLUMN_KEY = "FieldCaption";
        /// <summary>
        /// Response caption that marks a period entry; it becomes a column with a translated header
        /// only for VisualOverview reports whose range is not OneYear, otherwise no column is added
        /// for it.
        /// </summary>
        private const string CONST_MONTH_CAPTION_COLUMN_KEY = "Month";
        /// <summary>
        /// English texts handed to the translation helper for the header of the Month column,
        /// chosen by the response's IsPreliminary flag.
        /// </summary>
        private const string ENGLISH_GRID_CAPTION_PRELIMINARY_SUFFIX = "Preliminary";
        private const string ENGLISH_GRID_CAPTION_YEAR_SUFFIX = "Year";

        /// <summary>
        /// Height changed event. Invoked during report loading when height changed during data load as fields creation takes place after the control was initially rendered.
        /// </summary>
        public event HeightChangedEventHandler HeightChanged;
        /// <summary>
        /// Carries no arguments; subscribers read the control's Height after it fires.
        /// </summary>
        public delegate void HeightChangedEventHandler();

        private int _ReportYear;

        /// <summary>
        /// The desired report year.
        /// </summary>
        public int ReportYear
        {
            get { return _ReportYear; }
            set { _ReportYear = value; }
        }

        private int _ReportQuarter;

        /// <summary>
        /// The desired report quarter.
        /// </summary>
        public int ReportQuarter
        {
            get { return _ReportQuarter; }
            set { _ReportQuarter = value; }
        }

        private CompanyFinancialStatementRange _ReportRange;
        /// <summary>
        /// The report time range
        /// </summary>
        public CompanyFinancialStatementRange ReportRange
        {
            get { return _ReportRange; }
            set
            {
                // The header stays visible only when the range is not OneYear and the type is
                // VisualOverview, the same case in which LoadData adds a Month column.
                _ReportRange = value;

                // Show / Hide fields caption column
                Grid.Header.Visible = (_ReportRange != CompanyFinancialStatementRange.OneYear) && _ReportType == FinancialStatementReportType.VisualOverview;

                // The header row counts toward the grid height, so a range change resizes the
                // control and raises HeightChanged even when the height stays the same.
                UpadateControlsBounds();
            }
        }

        private string _CompanySymbol;
        /// <summary>
        /// The desired company's symbol
        /// </summary>
        public string CompanySymbol
        {
            get { return _CompanySymbol; }
            set { _CompanySymbol = value; }
        }

        /// <summary>
        /// Set only in the constructor; it picks the static field list, the header visibility,
        /// whether a Month column is added and the screen type opened on click.
        /// </summary>
        private FinancialStatementReportType _ReportType;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ComapnyReportDetailsControl(FinancialStatementReportType reportType) : base()
        {
            this._ReportType = reportType;
            // The translated report type name is the caption text that LblReportType_Paint draws.
            this._ReportTypeStr = FinancialDataService.Instance.TranslateCompanyFinancialStatementReportType(_ReportType);
            // Arabic uses the left arrow because the caption reads right to left.
            this._ArrowIdle = (GlobalFlags.IsArabic) ? Main.CurrentTheme.IdleLeftArrow : Main.CurrentTheme.IdleRightArrow;
            this._ArrowHover = (GlobalFlags.IsArabic) ? Main.CurrentTheme.HoverLeftArrow : Main.CurrentTheme.HoverRightArrow;
            this._LabelFont = Main.CurrentTheme.LargeFont.NonResizableFont;
            this._LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            this._LabelHoverForeColor = Main.CurrentTheme.LinkLabelForeColorFocus;

            // The order matters: InitDesigner creates the controls that UpdateLayout mirrors,
            // InitGridProperties adds the caption column that SetReportFields fills, and
            // SetReportFields ends by sizing the control.
            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            InitGridProperties();
            SetReportFields();

            // Subscribed last, so the height set during construction does not run the resize
            // handler.
            this.SizeChanged += ComapnyReportDetailsControl_SizeChanged;
        }

        // Controls
        private CustomLabel _LblReportType;
        /// <summary>
        /// Sized to the idle arrow image; the arrow that is actually highlighted is drawn onto the
        /// label in LblReportType_Paint.
        /// </summary>
        private PictureBox _PictureBoxReportType;
        private CustomGrid Grid;

        // Rendering related
        private Image _ArrowIdle;
        private Image _ArrowHover;
        private Font _LabelFont;
        private Color _LabelForeColor;
        private Color _LabelHoverForeColor;
        private string _ReportTypeStr;
        /// <summary>
        /// Union of the caption and arrow bounds from the last paint, in label coordinates; it
        /// stays empty until the first paint, so mouse moves and clicks hit nothing before then.
        /// </summary>
        private Rectangle _CellRect;
        /// <summary>
        /// Hover state that picks the hover colour and arrow in the paint handler and the hand
        /// cursor.
        /// </summary>
        private bool _IsMouseOver;

        /// <summary>
        /// Initializes child controls
        /// </summary>
        private void InitDesigner()
        {
            _LblReportType = new CustomLabel();
            _PictureBoxReportType = new PictureBox();
            Grid = new CustomGrid();
            // Layout is suspended while the three children are configured and added, and resumed
            // without forcing a layout pass.
            this.SuspendLayout();

            // -------------------------------
            //  Grid for ReportType

            // 
            // LblReportType
            // 
            this._LblReportType.BackColor = Color.Transparent;
            this._LblReportType.LabelForeColor = Main.CurrentTheme.LabelForeColor;
            this._LblReportType.Location = new Point(0, 0);
            this._LblReportType.TextAlign = ContentAlignment.MiddleLeft;
            this._LblReportType.NonResizableFont = true;
            this._LblReportType.LabelForeColor = Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            // The caption comes from custom drawing of _ReportTypeStr rather than the label's
            // Text, and the mouse handlers hit-test against what was drawn.
            this._LblReportType.Paint += new PaintEventHandler(LblReportType_Paint);
            this._LblReportType.MouseMove += new MouseEventHandler(LblReportType_MouseMove);
            this._LblReportType.MouseLeave += new EventHandler(LblReportType_MouseLeave);
            this._LblReportType.MouseDown += new MouseEventHandler(LblReportType_MouseDown);

            // 
            // PictureBoxReportType
            // 
            this._PictureBoxReportType.BackColor = Color.Transparent;
            this._PictureBoxReportType.Image = (GlobalFlags.IsArabic) ? Main.CurrentTheme.IdleLeftArrow : Main.CurrentTheme.IdleRightArrow;
            // The vertical offset is half the arrow image height below the label's top.
            this._PictureBoxReportType.Location = new Point(_PictureBoxReportType.Right, _LblReportType.Top + _PictureBoxReportType.Image.Size.Height / 2);
            this._PictureBoxReportType.Size = this._PictureBoxReportType.Image.Size;

            // 
            // Grid
            // 
            this.Grid.BackColor = Color.Transparent;
            // Starts directly under the label; UpadateControlsBounds later sets Top to the label's
            // bottom plus 5.
            this.Grid.Location = new Point(this._LblReportType.Left, this._LblReportType.Bottom);
            this.Grid.BorderStyle = iGBorderStyle.StaticFlat;
            this.Grid.Grid_Selection_ForeColor = Color.Empty;
            this.Grid.HotTracking = false;
            // Layout tracking is turned off because the height and column widths are set
            // explicitly by UpadateControlsBounds and DoResize.
            this.Grid.LayoutObject.Flags = iGLayoutFlags.NoTrackHeight | iGLayoutFlags.NoColumnsAutoSize | iGLayoutFlags.NoTrackCursorVisibility;
            this.Grid.PageCapacity = 300;
            this.Grid.SelCellsForeColor = Color.Empty;
            this.Grid.SelCellsForeColorNoFocus = Color.Empty;
            this.Grid.SelectionMode = iGSelectionMode.MultiExtended;
            this.Grid.ShowHorizontalGridlines = true;
            this.Grid.ShowVerticalGridlines = true;
            this.Grid.SingleClickEdit = true;
            this.Grid.RowHeader.Visible = false;
            this.Grid.BorderStyle = iGBorderStyle.Flat;
            this.Grid.BorderWidth = 1;
            this.Grid.BorderColor = Main.CurrentTheme.Grid_ShareHolder_BorderColor;
            // Placeholder size: SizeChanged later sets the width to the full control width, and
            // UpadateControlsBounds replaces the height.
            this.Grid.Size = new Size(this.Width - 22, 50);
            this.Grid.NonResizableFont = true;
            // The grid is made tall enough for every row, so it never needs a vertical scrollbar.
            this.Grid.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            // Provides the alternating row background.
            this.Grid.CellDynamicFormatting += GridReportDetails_CellDynamicFormatting;
            // Any grid size change recomputes the column widths.
            this.Grid.SizeChanged += GridReportDetails_SizeChanged;

            // -------------------------------
            //  Add controls
            this.Controls.Add(_LblReportType);
            this.Controls.Add(_PictureBoxReportType);
            this.Controls.Add(Grid);
            this.ResumeLayout(false);
        }

        private void UpdateLayout()
        {
            // Only Arabic mirrors; in English the children keep their positions.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            foreach (Control child in this.Controls)
            {
                child.RightToLeft = RightToLeft.Yes;
                // Mirrors the X position: with a control width of 400, a child 100 wide at Left 10
                // moves to 400 - 100 - 10 = 290.
                child.Location = new Point(this.Width - child.Width - child.Left, child.Top);
            }
        }

        /// <summary>
        /// Initializes the header flags for the Selection-UI use
        /// </summary>
        private void InitGridProperties()
        {
            // Runs after InitDesigner, so these application-wide gridline and selection settings
            // override the ones set there.
            Grid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            Grid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            Grid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            Grid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            Grid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            Grid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            Grid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            Grid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            Grid.Header.BackColor = Color.Transparent;
            Grid.ShowVLastColLine = false;
            Grid.ShowHLastRowLine = false;
            // Initial visibility; the ReportRange setter narrows it further once a range is
            // assigned.
            Grid.Header.Visible = _ReportType == FinancialStatementReportType.VisualOverview;

            // Fields column
            iGCol fCol = Grid.AddDefaultColumn(CONST_FIELD_CAPTION_COLUMN_KEY, "", 100, false, false, false);
            fCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            fCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            // Kept in place so it stays the first column, which LoadData keeps and DoResize
            // widens.
            fCol.AllowMoving = false;
        }

        /// <summary>
        /// Sets the report's fields
        /// </summary>
        private void SetReportFields()
        {
            // The finally block sizes the control even when fetching the field list throws; the
            // exception still leaves the constructor.
            try
            {
                // All available static visual fields for this report type
                List<FinancialReportStaticFieldInfo> visualFields = FinancialDataService.Instance.GetCompanyFinnacialReportStaticFinancialFields(_ReportType);

                // Set the caption count - it is a static known ammount therefore use it instead of using AddRow
                Grid.Rows.Count = visualFields.Count;

                // Row i takes field i, and its key becomes the field ID that LoadData looks up in
                // each response's Fields; an empty list leaves no rows, so the grid is only as
                // tall as its header part.
                for (int row = 0; row <= Grid.Rows.Count - 1; row++)
                {
                    iGRow aRow = Grid.Rows[row];
                    FinancialReportStaticFieldInfo aField = visualFields[row];
                    // The caption text follows the interface language.
                    aRow.Cells[CONST_FIELD_CAPTION_COLUMN_KEY].Value = (GlobalFlags.IsArabic) ? aField.ArabicDescription : aField.EnglishDescription;
                    aRow.Key = aField.ID;
                }
            }
            finally
            {
                UpadateControlsBounds();
            }
        }

        /// <summary>
        /// Recalculates the controls bounds and their visibility
        /// </summary>
        private void UpadateControlsBounds()
        {
            // 1] Set rows panel height
            Grid.Height = Grid.Rows.Count
                                   * Grid.DefaultRow.Height
                                   + ((Grid.Header.Visible == false) ? 2 : Grid.DefaultRow.Height + ((GlobalFlags.IsArabic) ? 2 : 0));

            // 3] Position controls            
            _LblReportType.Top = 5;
            // The grid height set above is the row count times the row height, plus 2 px when the
            // header is hidden or one more row height (2 px more in Arabic) when shown; for
            // example, 10 rows of 20 px give 202 without a header and 220 with one in English.
            Grid.Top = _LblReportType.Bottom + 5;

            // 4] Set control's height to wrap all others.
            this.Height = Grid.Bottom;

            // During construction no handler can be attached yet, so only later recalculations,
            // such as a ReportRange change, reach subscribers.
            if (HeightChanged != null)
            {
                HeightChanged.Invoke();
            }
        }

        /// <summary>
        /// Binds the report's data to render per field value per period
        /// </summary>
        /// <param name="reportData">Report's data rows</param>
        public void LoadData(List<CompanyFinancialOveriewVisualReportResponse> reportData)
        {
            // Data can arrive after the control was closed; binding then would touch disposed
            // controls.
            if (this.IsDisposed)
            {
                return;
            }

            // The finally block refreshes the column widths even if binding throws partway.
            try
            {
                // Clear existing columns
                if (Grid.Cols.Count > 1)
                {
                    // Removes every period column and keeps only the field caption column at index
                    // 0.
                    Grid.Cols.RemoveRange(1, Grid.Cols.Count - 1);
                }

                // Add period columns 
                foreach (CompanyFinancialOveriewVisualReportResponse field in reportData)
                {
                    switch (field.Caption)
                    {
                        case CONST_MONTH_CAPTION_COLUMN_KEY:
                            // Outside this case a Month entry adds no column, so the binding loop
                            // never asks for it.
                            if (_ReportType == FinancialStatementReportType.VisualOverview && ReportRange != CompanyFinancialStatementRange.OneYear)
                            {
                                Grid.AddDefaultColumn(field.Caption,
                                                      (field.IsPreliminary ? TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(ENGLISH_GRID_CAPTION_PRELIMINARY_SUFFIX, 113) : TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(ENGLISH_GRID_CAPTION_YEAR_SUFFIX, 103)),
                                                      180, true, true, false).AllowMoving = false;
                            }
                            break;
                        default:
                            // Other entries get a column whose key and header are both the
                            // response caption, which is how the binding loop finds the response
                            // again.
                            Grid.AddDefaultColumn(field.Caption,
                                                  field.Caption,
                                                  180, true, true, false).AllowMoving = false;
                            break;
                    }
                }

                // Bind the columns and the rows
                iGRow aRow;
                iGCell aCell;
                // Walks every cell of every row, so each period column is filled for every field.
                foreach (iGRow tempLoopVar_aRow in Grid.Rows)
                {
                    aRow = tempLoopVar_aRow;
                    foreach (iGCell tempLoopVar_aCell in aRow.Cells)
                    {
                        aCell = tempLoopVar_aCell;

                        // Skip the field name cell - bound at creation.
                        if (aCell.ColKey == CONST_FIELD_CAPTION_COLUMN_KEY)
                        {
                            continue;
                        }

                        // Get the value
                        string fieldKey = aCell.RowKey;
                        // Takes the first response whose Caption equals the column key; each
                        // period column was created from such a response, so a match exists.
                        CompanyFinancialOveriewVisualReportResponse data = reportData.Where(curColumn => curColumn.Caption == aCell.ColKey).ToList()[0];
                        // A field the period lacks becomes an empty string before formatting.
                        string value = (data.Fields.ContainsKey(fieldKey)) ? data.Fields[fieldKey] : string.Empty;
                        aCell.Value = FinancialDataService.Instance.GetFinancailFieldFormattedValue(value, false);
                    }
                }

            }

            finally
            {

                // Due to the change of columns number all cols need to be re-sized.
                DoResize();

            }

        }

        private void DoResize()
        {
            // Nothing to size when the grid has no columns.
            if (Grid.Cols.Count == 0)
            {
                return;
            }
            // Subtracts 2 px for the 1 px border on each side, and the scrollbar width if one is
            // showing.
            int cellWidth = Grid.Width - 2;
            if (Grid.VScrollBar.Visible)
            {
                cellWidth -= Grid.VScrollBar.Width;
            }

            // department the space between the field cell and others.
            for (int i = 0; i <= Grid.Cols.Count - 1; i++)
            {
                if (i == 0)
                {
                    // The fields column takes the remainder: a 600 px grid with 4 columns gives
                    // 598 - 3 * 130 = 208 px for the captions and 130 px for each period.
                    Grid.Cols[i].Width = cellWidth - 130 * (Grid.Cols.Count - 1);
                }
                else
                {
                    Grid.Cols[i].Width = 130;
                }
            }
        }



        #region Handlers
        private void ComapnyReportDetailsControl_SizeChanged(object sender, EventArgs e)
        {
            // Label and grid are stretched to the full width, and the grid's size change triggers
            // DoResize.
            _LblReportType.Left = 0;
            Grid.Left = 0;
            _LblReportType.Width = this.Width;
            Grid.Width = this.Width;

            // The mirroring is applied again after the new width is known.
            UpdateLayout();
        }

        private void LblReportType_Paint(object sender, PaintEventArgs e)
        {

            try
            {
                // Draw label
                StringFormat textFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Text, StringAlignment.Near, StringAlignment.Center, (GlobalFlags.IsArabic) ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
                SizeF textSize = e.Graphics.MeasureString(_ReportTypeStr, _LabelFont);
                // The width is the measured caption width rounded up, and the height is the
                // label's full height, so the text centres vertically.
                Rectangle captionDrawRect = new Rectangle(_LblReportType.ClientRectangle.Left, _LblReportType.ClientRectangle.Top, (int)Math.Ceiling(textSize.Width), _LblReportType.ClientRectangle.Height);
                captionDrawRect = DrawingUtils.rtl(GlobalFlags.IsArabic, captionDrawRect, _LblReportType.ClientRectangle);
                using (SolidBrush sb = new SolidBrush(_IsMouseOver ? _LabelHoverForeColor : _LabelForeColor))
                {
                    Common.TextUtils.DrawString(e.Graphics, _ReportTypeStr, _LabelFont, sb, captionDrawRect, textFormat, false);
                }

                // Draw arrow
                Rectangle pictureBoxBounds = new Rectangle(captionDrawRect.Right - 4, captionDrawRect.Top + captionDrawRect.Height / 2 - _ArrowIdle.Height / 2 + 1, _ArrowIdle.Width, _ArrowIdle.Height);
                pictureBoxBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, pictureBoxBounds, captionDrawRect);
                e.Graphics.DrawImageUnscaledAndClipped(_IsMouseOver ? _ArrowHover : _ArrowIdle, pictureBoxBounds);
                // Stored for the mouse handlers, so only the drawn caption and arrow react rather
                // than the whole label.
                _CellRect = Rectangle.Union(captionDrawRect, pictureBoxBounds);
            }
            catch (Exception exceptionObj)
            {
                // Drawing errors are logged and not rethrown from the paint handler.
                Common.ServerLogger.ServerLogger.Instance.LogError(exceptionObj);
            }

        }

        private void LblReportType_MouseLeave(object sender, EventArgs e)
        {
            // Acts only on a hover-to-idle transition, so leaving when not hovered does no work.
            if (_IsMouseOver)
            {
                _IsMouseOver = false;
                if (this.Cursor != Cursors.Default)
                {
                    this.Cursor = Cursors.Default;
                }
                this.Invalidate();
            }
        }

        private void LblReportType_MouseMove(object sender, MouseEventArgs e)
        {
            // e.Location is in label coordinates, which matches _CellRect because it was built
            // from the label's client rectangle.
            if (_CellRect.Contains(e.Location))
            {
                _IsMouseOver = true;
                if (this.Cursor != Cursors.Hand)
                {
                    this.Cursor = Cursors.Hand;
                }
            }
            else
            {
                _IsMouseOver = false;
                if (this.Cursor != Cursors.Default)
                {
                    this.Cursor = Cursors.Default;
                }
            }

            // Invalidates on every move, whether or not the hover state changed.
            this.Invalidate();
        }

        private void LblReportType_MouseDown(object sender, MouseEventArgs e)
        {

            // Clicks outside the drawn caption and arrow do nothing.
            if (_CellRect.Contains(e.Location))
            {
                // AnnualReport is used when the report type is none of the three mapped below.
                CompanyFinancialStatementType screenReportType = CompanyFinancialStatementType.AnnualReport;

                // Premetive parameters constuction does not support swithcing between the same enums
                switch (this._ReportType)
                {
                    case FinancialStatementReportType.VisualOverview:
                        screenReportType = CompanyFinancialStatementType.VisualOverview;
                        break;
                    case FinancialStatementReportType.FinancialRatios:
                        screenReportType = CompanyFinancialStatementType.Ratios;
                        break;
                    case FinancialStatementReportType.DividendsReport:
                        screenReportType = CompanyFinancialStatementType.Dividends;
                        break;
                }

                // Open the equivalent full blown statement screen.
                CompanyFinancialDataScreenParams aFdsParams = new CompanyFinancialDataScreenParams(CompanySymbol);
                aFdsParams.CompanyFinancialStatementType = screenReportType;
                aFdsParams.CompanyFinancialStatementRange = ReportRange;
                DockableScreensService.Instance.OpenDockableWindow(aFdsParams);
            }
        }

        private void GridReportDetails_SizeChanged(object sender, EventArgs e)
        {
            DoResize();
        }

        private void GridReportDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // Row 0 takes the first colour and row 1 the second, alternating down the grid.
            e.BackColor = (e.RowIndex % 2 != 0) ? Main.CurrentTheme.Grid_DefaultColumnBackColor2 : Main.CurrentTheme.Grid_DefaultColumnBackColor1;
        }

        /// <summary>
        /// OnDispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container if it exists, then the base control with its
            // children.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required by the Windows Form Designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// OnInitializeComponent
        /// </summary>
        /// <remarks>
        /// NOTE: The following procedure is required by the Windows Form Designer
        /// It can be modified using the Windows Form Designer.  
        /// Do not modify it using the code editor.
        /// </remarks>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }

}
