/*
 * A WinForms user control that shows one company's financial indicators in a two-column grid, with
 * captions on the left and live values on the right, plus a heading label and a "more" link. The
 * constructor builds the child controls, localizes their text, mirrors positions for Arabic,
 * creates one row per default indicator and attaches the symbol context menu. HandleQuoteMessage
 * writes incoming formatted values into the value cells registered in a field-name dictionary,
 * rescales market capitalisation to millions and flashes changed cells through the highlight
 * service. A string marker in each cell's AuxValue keeps the alternating row colouring from
 * overwriting a flashing cell until OnFinishFadeCell clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;
using ObtaRia;
using TickerChartDocking.Docking;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;
using Common;
using FenvoVo.CustomControls;
using EvteRio.Windows.iGridLib.Collections;
using System.Drawing;
using FieldsConfigurationService = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// Implements IContextMenuInfo so the symbol context menu can ask this control for its symbol
    /// and grid; most of those members return fixed values.
    /// </summary>
    public class CompanyOveriewFinancialIndicatorsControl : UserControl, IContextMenuInfo
    {
        #region events

        /// <summary>
        /// Subscribers receive the statement type to open; the link handler always passes
        /// CompanyFinancialAndMarketDataFinance.
        /// </summary>
        public delegate void SeeMoreEventHandler(CompanyFinancialStatementType type);
        public event SeeMoreEventHandler SeeMoreClicked;

        #endregion

        #region fields

        /// <summary>
        /// Only handed out through GetCompanySymbol; HandleQuoteMessage formats values with the
        /// symbol carried by each message, not this one.
        /// </summary>
        private string _companySymbol;

        /// <summary>
        /// mapper between quotation field and iGCell
        /// </summary>
        private Dictionary<string, iGCell> _financialFieldsCells = new Dictionary<string, iGCell>();

        /// <summary>
        /// Heading above the grid; the grid's top edge is taken from this label's Bottom.
        /// </summary>
        private CustomLabel _lblFinancialStrength;
        private CustomGrid gridReportsFields;
        private CustomLinkLabel _lnkMore;
        /// <summary>
        /// Created in BuildContextMenu and used as the grid's ContextMenuStrip.
        /// </summary>
        private ContextMenuSymbolControl contextMenuSymbols;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region properties

        /// <summary>
        /// Plain storage with no side effects; setting it does not refresh or clear the grid.
        /// </summary>
        public string CompanySymbol
        {
            get
            {
                return _companySymbol;
            }
            set
            {
                _companySymbol = value;
            }
        }

        #endregion

        #region construction

        /// <summary>
        /// The order matters: InitDesigner creates the controls that SetControlsText, UpdateLayout
        /// and InitFinancialIndicators touch, and SizeChanged is hooked last so its handler only
        /// runs once every child control exists.
        /// </summary>
        public CompanyOveriewFinancialIndicatorsControl()
        {
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();
            InitFinancialIndicators();
            BuildContextMenu();
            SizeChanged += CompanOveriewFinancialIndicatorsControl_SizeChanged;
        }

        /// <summary>
        /// initialize the grid and its columns
        /// </summary>
        private void InitDesigner()
        {
            // The child controls are created here in code rather than in InitializeComponent,
            // which only sets up the component container.
            _lblFinancialStrength = new FenvoVo.CustomControls.CustomLabel();
            gridReportsFields = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            _lnkMore = new FenvoVo.CustomControls.CustomLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridReportsFields)).BeginInit();
            // 
            // _lblFinancialStrength
            // 
            _lblFinancialStrength.BackColor = System.Drawing.Color.Transparent;
            _lblFinancialStrength.LabelForeColor = Main.CurrentTheme.OverviewSemiEnabledForeColor;
            _lblFinancialStrength.Location = new System.Drawing.Point(2, 10);
            _lblFinancialStrength.Size = new System.Drawing.Size(120, 21);
            _lblFinancialStrength.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            _lblFinancialStrength.NonResizableFont = true;
            // 
            // gridReportsFields
            // 
            this.gridReportsFields.ForeColor = Main.CurrentTheme.OverviewSemiActiveForeColor;
            // Uses the label's Bottom, so the label's location and size must be set before this
            // line.
            this.gridReportsFields.Location = new System.Drawing.Point(2, _lblFinancialStrength.Bottom);
            this.gridReportsFields.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat2;
            this.gridReportsFields.Grid_Selection_ForeColor = Color.Empty;
            this.gridReportsFields.HotTracking = false;
            this.gridReportsFields.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.FilterColButtonImage | EvteRio.Windows.iGridLib.iGLayoutFlags.ColHdrWordWrap | 
                EvteRio.Windows.iGridLib.iGLayoutFlags.ColHdrAutoHeight | EvteRio.Windows.iGridLib.iGLayoutFlags.ColHdrTextRotateRedirect;
            // Page capacity for the grid's row storage; the row count itself comes from the
            // indicator list.
            this.gridReportsFields.PageCapacity = 300;
            this.gridReportsFields.SelCellsForeColor = Color.Empty;
            this.gridReportsFields.SelCellsForeColorNoFocus = Color.Empty;
            this.gridReportsFields.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.gridReportsFields.ShowHorizontalGridlines = true;
            this.gridReportsFields.SingleClickEdit = true;
            this.gridReportsFields.RowHeader.Visible = false;
            this.gridReportsFields.FollowGlobalSettings = false;
            this.gridReportsFields.ShowVerticalGridlines = false;
            this.gridReportsFields.ShowVLastColLine = false;
            this.gridReportsFields.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.gridReportsFields.ShowHorizontalGridlines = false;
            this.gridReportsFields.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridReportsFields.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridReportsFields.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridReportsFields.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridReportsFields.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            this.gridReportsFields.Header.BackColor = System.Drawing.Color.Transparent;
            this.gridReportsFields.Header.Visible = false;
            // Width here is the control's size at construction time;
            // CompanOveriewFinancialIndicatorsControl_SizeChanged later sets the grid to Width -
            // 5.
            this.gridReportsFields.Size = new System.Drawing.Size(this.Width - 10, 231);
            // With both scroll bars hidden, only the rows that fit in the fixed 231-pixel height
            // are displayed.
            this.gridReportsFields.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridReportsFields.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridReportsFields.NonResizableFont = true;
            // The dynamic formatting handler supplies the alternating row back colours on every
            // paint.
            this.gridReportsFields.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(CustomIGrid1_CellDynamicFormatting);
            this.gridReportsFields.Resize += new System.EventHandler(GridReportsFields_Resize);
            // 
            // _lnkMore
            // 
            _lnkMore.BackColor = System.Drawing.Color.Transparent;
            _lnkMore.LinkBehavior = LinkBehavior.NeverUnderline;
            _lnkMore.AutoSize = true;
            // Placed 5 pixels under the grid, so the grid's location and size must already be
            // final.
            _lnkMore.Location = new System.Drawing.Point(2, this.gridReportsFields.Bottom + 5);
            _lnkMore.TabStop = true;
            _lnkMore.NonResizableFont = true;
            _lnkMore.LinkClicked += new LinkLabelLinkClickedEventHandler(LnkMore_LinkClicked);
            // 
            // CompanyOveriewFinancialIndicatorsControl
            // 
            this.Controls.Add(_lblFinancialStrength);
            this.Controls.Add(this.gridReportsFields);
            this.Controls.Add(_lnkMore);
            ((System.ComponentModel.ISupportInitialize)(this.gridReportsFields)).EndInit();
            // Passing false resumes layout without forcing an immediate layout pass.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// set the text to the grid cells
        /// </summary>
        private void SetControlsText()
        {
            // Both strings come from the translation service by key, so the displayed language
            // follows the application's setting.
            _lblFinancialStrength.Text = TcTextTranslation.ArabizingFormText("COMPANY_OVERVIEW_STR_006", 102);
            _lnkMore.Text = TcTextTranslation.ArabizingFormText("COMPANY_OVERVIEW_STR_024", 128);
        }

        /// <summary>
        /// update the layout for arabic language
        /// </summary>
        private void UpdateLayout()
        {
            // Mirrors every child horizontally: new X = Width - child width - old X. With Width
            // 300, a 120-wide label at X 2 moves to 178; applying it again at the same width gives
            // 2 back, which is why the SizeChanged handler resets Left to 2 before calling this.
            if (GlobalFlags.IsArabic)
            {
                foreach (Control control in Controls)
                {
                    control.Location = new System.Drawing.Point(this.Width - control.Width - control.Location.X, control.Location.Y);
                }
            }
        }

        /// <summary>
        /// initialize the grid columns products
        /// </summary>
        public void InitFinancialIndicators()
        {
            // The rows shown are exactly this default list, in its order.
            List<string> financialIndicators = FinancialColumnService.CompanyFinancialOverviewDefaultFinancialIndicators;

            // Clearing rows and columns lets the method rebuild the grid when called again.
            gridReportsFields.Rows.Clear();
            gridReportsFields.Cols.Clear();
          
            // Key "MLSCOLUMN" holds the captions; the width of 50 is only initial, since DoResize
            // recomputes it.
            iGCol leftColumn = gridReportsFields.AddDefaultColumn("MLSCOLUMN", "", 50, false, false, false);
            leftColumn.AllowMoving = false;
            leftColumn.AllowSizing = false;
            leftColumn.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

            // Key "SECOUND COLUMN" holds the values; HandleQuoteMessage, OnFadeCell and the
            // highlight callbacks all address it by this key.
            iGCol rightColumn = gridReportsFields.AddDefaultColumn("SECOUND COLUMN", "", 50, true, false, false);
            rightColumn.AllowMoving = false;
            rightColumn.AllowSizing = false;
            rightColumn.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
            rightColumn.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;

            // Freezes every column up to and including the caption column; with the caption column
            // first (Order 0) that is one column.
            gridReportsFields.FrozenArea.ColCount = leftColumn.Order + 1;
            // Setting Count creates one row per indicator, so row i matches financialIndicators[i]
            // in the loop below.
            gridReportsFields.Rows.Count = financialIndicators.Count;
            for (int i = 0; i < gridReportsFields.Rows.Count; i++)
            {
                iGRow row = gridReportsFields.Rows[i];
                string item = financialIndicators[i];
                // The row key is the quote field name, which later becomes the RowKey passed to
                // OnFadeCell and to the highlight service.
                row.Key = item;
                FinancialColumnInfo info = FinancialColumnService.Instance.GetFinancialColumn(item);
                row.Tag = info;

                string text = info.Caption;
                // For these three fields the caption gets one extra parenthesis character, ")"
                // when the UI is Arabic and "(" otherwise.
                if (item == QuotesFieldsNames.ChangePercent || item == QuotesFieldsNames.ProfitPercent || item == QuotesFieldsNames.MarketCapitalisationUsd)
                {
                    text += GlobalFlags.IsArabic ? ")" : "(";
                }
                row.Cells["MLSCOLUMN"].Value = text;

                //now register cells that need updates
                if (!_financialFieldsCells.ContainsKey(item))
                {
                    // The guard keeps Add from throwing when a field name repeats; a repeated name
                    // stays bound to the cell of its first row.
                    _financialFieldsCells.Add(item, row.Cells["SECOUND COLUMN"]);// last columns is the value
                }
            }
        }

        /// <summary>
        /// handle quote fields changed
        /// </summary>
        /// <param name="update"></param>
        public void HandleQuoteMessage(QuoteMessage update)
        {
            // Set as soon as any registered field is seen, so the finally block resizes columns
            // once per message, not once per field.
            bool resized = false;
            bool isFirstQuote = false;

            FieldInfo field;
            // On a message flagged as the first quote, values are written but never highlighted.
            if (update.ChangedData.TryGetValue(QuotesUpdateResponseFieldsNames.IsFist, out field))
            {
                isFirstQuote = field.BooleanValue;
            }

            // The finally block runs DoResize even if an exception escapes partway through the
            // fields.
            try
            {
                string symbol = update.CompanyInfo.Symbol;

                foreach (string fieldName in update.ChangedData.Keys)
                {
                    string newFieldName = fieldName;

                    // Field names are looked up as they arrive, so a field is found only under
                    // the same name that InitFinancialIndicators registered.
                    if (_financialFieldsCells.ContainsKey(newFieldName))// we need to update cell
                    {
                        if (!resized)
                        {
                            resized = true;
                        }

                        iGCell cell2bUpdated = _financialFieldsCells[newFieldName];
                        // A field with an empty original value is skipped entirely, so the cell
                        // keeps its previous text.
                        if (!string.IsNullOrEmpty(update.ChangedData[fieldName].OriginalValue))
                        {
                            string txt = update.ChangedData[fieldName].FormattedValue;
                            // we devide the marketcap by a million
                            if (fieldName == QuotesFieldsNames.MarketCapitalisationUsd && !string.IsNullOrEmpty(txt) && txt != "-" && update.ChangedData[fieldName].Type == FieldType.Double)
                            {
                                double valueInMillions = update.ChangedData[fieldName].DoubleValue / 1000000;
                                txt = FieldsConfigurationService.Instance.FormatField(fieldName, ConversionUtils.ToString(valueInMillions), symbol);
                            }

                            // The previous value is read back from the cell's displayed text, so a
                            // market cap already shown in millions is compared against the
                            // incoming DoubleValue scaled to millions as well.
                            double originalValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(cell2bUpdated.Value));
                            // Non-double fields compare as 0, so a non-numeric field only flashes
                            // when its previously displayed text parses to something other than 0.
                            double newValue = update.ChangedData[fieldName].Type == FieldType.Double ? update.ChangedData[fieldName].DoubleValue : 0;
                            if (fieldName == QuotesFieldsNames.MarketCapitalisationUsd)
                            {
                                // Scales the comparison value the same way as the displayed text,
                                // so a cell showing 2500 compared against 2,500,000,000 yields
                                // 2500 versus 2500 and no flash.
                                newValue = newValue / 1000000;
                            }

                            // originalValue was read before this write, so the comparison below is
                            // against the value previously shown.
                            cell2bUpdated.Value = txt;
                            // Direction follows the numbers: a cell showing 12.5 receiving 13
                            // flashes with the up colours, receiving 12 with the down colours.
                            if (!isFirstQuote && originalValue != newValue)
                            {
                                bool isUp = newValue > originalValue;
                                UpdatePriceHighlightColor(cell2bUpdated, isUp);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (resized)
                {
                    DoResize();
                }
            }
        }

        /// <summary>
        /// update the cell highlight color
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="isUp"></param>
        private void UpdatePriceHighlightColor(iGCell cell, bool isUp)
        {
            // With highlighting turned off in the application properties, cells are never
            // recoloured or marked.
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
            {
                return;
            }

            // The up colours are the default; both are replaced by the down pair when isUp is
            // false.
            Color upColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color upFontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            if (!isUp)
            {
                upColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                upFontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            // The colour is applied immediately; the highlight service is then told about the cell
            // and given OnFinishFadeCell as its callback.
            OnFadeCell(cell.RowKey, cell.ColKey, upColor, upFontColor);
            // The grid's hash code, as a string, is the identifier passed to the highlight service
            // together with the row and column keys.
            HighlightService.GetInstance.Highlight(ConversionUtils.ToString(gridReportsFields.GetHashCode()), cell.RowKey, cell.ColKey, OnFinishFadeCell);
        }

        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell cell = gridReportsFields.Cells[rowKey, colKey];
            // This marker makes CustomIGrid1_CellDynamicFormatting leave the cell's back colour
            // alone while it flashes.
            cell.AuxValue = "NoDynamicChange";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Called by the highlight service with the cells whose highlight has ended; clearing the
        /// marker lets the alternating back colour apply again on the next paint.
        /// </summary>
        public void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlight in highlights)
            {
                // A highlight whose row or column key no longer exists in the grid is skipped.
                if (gridReportsFields.Rows.KeyExists(highlight.RowKey) && gridReportsFields.Cols.KeyExists(highlight.ColKey))
                {
                    gridReportsFields.Cells[highlight.RowKey, highlight.ColKey].AuxValue = "";
                }
            }
        }

        /// <summary>
        /// resize grid columns
        /// </summary>
        private void DoResize()
        {
            // With no columns there is nothing to size; the divisor below is never zero, because
            // it is always Count + 1.
            if (gridReportsFields.Cols.Count == 0)
                return;

            // Splits the width into Count + 1 equal parts and gives the caption column two of
            // them: a 300-pixel grid with 2 columns gives 100, so the caption gets 200 and the
            // value 100.
            int width = gridReportsFields.Width / (gridReportsFields.Cols.Count + 1);
            foreach (iGCol column in gridReportsFields.Cols)
            {
                column.Width = column.Key == "MLSCOLUMN" ? 2 * width : width;
            }
        }

        /// <summary>
        /// reset the statistics
        /// </summary>
        public void ResetFinancialIndicatorsValues()
        {
            // Clears only the value column, by index 1, which relies on the value column being
            // added second; captions and any flash markers are left as they are.
            for (int i = 0; i < gridReportsFields.Rows.Count; i++)
            {
                gridReportsFields.Rows[i].Cells[1].Value = "";
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Stretches the label and grid to the new width, puts every child back at Left 2, then
        /// mirrors them again for Arabic; widening the grid raises its Resize event, which
        /// redistributes the column widths.
        /// </summary>
        private void CompanOveriewFinancialIndicatorsControl_SizeChanged(object sender, EventArgs e)
        {
            this.gridReportsFields.Width = this.Width - 5;
            this._lblFinancialStrength.Width = this.Width - 5;

            this._lblFinancialStrength.Left = 2;
            this.gridReportsFields.Left = 2;
            this._lnkMore.Left = 2;

            UpdateLayout();
        }

        /// <summary>
        /// Does nothing when no one has subscribed.
        /// </summary>
        private void LnkMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SeeMoreClicked != null)
            {
                SeeMoreClicked(CompanyFinancialStatementType.CompanyFinancialAndMarketDataFinance);
            }
        }

        /// <summary>
        /// sets the cell backcolor to make the gird one row colored
        /// </summary>
        private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // Flashing cells, marked with "NoDynamicChange", keep the back colour set by
            // OnFadeCell.
            iGCell cell = gridReportsFields.Cells[e.RowIndex, e.ColIndex];
            if (cell.AuxValue != null && (cell.AuxValue is string) && ConversionUtils.ToString(cell.AuxValue) == "NoDynamicChange")
            {
                return;
            }

            // Even rows use the first theme colour and odd rows the second: row 0 gets BackColor1
            // and row 1 gets BackColor2.
            e.BackColor = e.RowIndex % 2 != 0 ? Main.CurrentTheme.Grid_DefaultColumnBackColor2 : Main.CurrentTheme.Grid_DefaultColumnBackColor1; 
        }

        /// <summary>
        /// Keeps the two-to-one column proportion whenever the grid's size changes.
        /// </summary>
        private void GridReportsFields_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        #endregion

        #region context menu

        /// <summary>
        /// The menu receives this control as its IContextMenuInfo; it offers an open-in-screen item
        /// and an export item.
        /// </summary>
        private void BuildContextMenu()
        {
            contextMenuSymbols = new ContextMenuSymbolControl(175, this);
            gridReportsFields.ContextMenuStrip = contextMenuSymbols;
            contextMenuSymbols.AddItem_OpenInScreenItem();
            contextMenuSymbols.AddItem_ExportTo(false, true);
        }
        
        /// <summary>
        /// The fixed values below report no link colour, price or watchlist for this control.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        public string GetCompanySymbol()
        {
            return this.CompanySymbol;
        }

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
            return gridReportsFields;
        }

        /// <summary>
        /// Intentionally empty: this control has no watchlist to select.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {

        }

        /// <summary>
        /// Throws NotSupportedException on every call, so any menu item that asks for the selected
        /// symbols fails here.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region designer

        /// <summary>
        /// Only the components container is disposed explicitly; the child controls in Controls are
        /// disposed by the base Control.Dispose.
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
        /// Runs before InitDesigner; it only creates the container and sets font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
