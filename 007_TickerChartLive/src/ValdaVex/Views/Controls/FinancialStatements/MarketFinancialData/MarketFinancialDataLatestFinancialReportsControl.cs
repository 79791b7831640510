/*
 * Shows, for each company of a watchlist, which financial reports are available for a chosen year:
 * one grid row per company, five report columns, and a button per row that opens the company's
 * financial data screen. LoadData fetches availability on a background delegate and marshals back
 * to the main form, where FillData rebuilds the rows, the per-row buttons and the report cells.
 * The paint and mouse handlers share the companiesButtons map and the image bounds each report
 * cell stores while it is painted, so hover and tooltip hit-tests depend on an earlier paint. A
 * header click can restore the watchlist order, and the control answers IContextMenuInfo queries
 * for its context menu.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Linq;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartDocking.Docking;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.ToolTips;
using Common.AsyncWorker;
using Common;
using Common.Market;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.FinancialStatements;
using Common.ServerLogger;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.ToolTips.FinancialStatements.MarketFinancialData;
namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData {
	public partial class MarketFinancialDataLatestFinancialReportsControl : UserControl , IContextMenuInfo {
		/// <summary>
		/// Backing value for dragColKey; stays empty until that property is first read.
		/// </summary>
		private string DragColInfo;
		/// <summary>
		/// Read only by the report tooltip on click; LoadData takes its own year argument and does
		/// not update this.
		/// </summary>
		private int _selectedYear;
		/// <summary>
		/// Caption drawn on every row button, fetched once by translation index 10 in the
		/// constructor.
		/// </summary>
		private string expandButtonText;
		private CustomLoadingPanel _loadingPanel;
		private CustomGrid _gridData;
		private WarningMessageControl warnningMessage;
		/// <summary>
		/// Watchlist last passed to FillData; ResetSorting rereads this watchlist to rebuild the
		/// original row order.
		/// </summary>
		private string currentworklistId;
		/// <summary>
		/// Per-row buttons keyed by the row key, "#=#", then the button column key; painting,
		/// clicks and hover all look buttons up with this exact key format.
		/// </summary>
		private Dictionary<string, CustomGridButton> companiesButtons;
		private clsRequestInfo requestInfo;
		/// <summary>
		/// Set by a header click and consumed by the next BeforeContentsSorted, which then restores
		/// the watchlist order instead of sorting.
		/// </summary>
		private bool MouseDoubleClicked;
		private ContextMenuSymbolControl _contextMenuSymbol;
		private System.ComponentModel.IContainer components;
		public int SelectedYear {
			get {
				return _selectedYear;
			}
			set {
				_selectedYear = value;
			}
		}
		/// <summary>
		/// Symbols not present as row keys are ignored; otherwise the selection is cleared so that
		/// only this row ends up selected, and the row is scrolled into view.
		/// </summary>
		public string SelectedCompany {
			set {
				string symb = value;
				if (_gridData.Rows.KeyExists(symb)) {
					_gridData.PerformAction(iGActions.SelectNone);
					_gridData.Rows[symb].Selected = true;
					_gridData.Rows[symb].EnsureVisible();
				}
			}
		}
		/// <summary>
		/// Order matters: InitDesinger creates _gridData, which both InitNeededColumns and
		/// BuildContextMenu use, so neither can run before it.
		/// </summary>
		public MarketFinancialDataLatestFinancialReportsControl() {
			DragColInfo = string.Empty;
			companiesButtons = new Dictionary<string, CustomGridButton>();
			expandButtonText = TcTextTranslation.ArabizingFormText("", 10);
			InitializeComponent();
			InitDesinger();
			InitNeededColumns();
			BuildContextMenu();
		}
		/// <summary>
		/// Generated once as a new GUID string on first read and then reused for the life of the
		/// control.
		/// </summary>
		private string dragColKey {
			get {
				if (string.IsNullOrEmpty(DragColInfo)) {
					DragColInfo = ConversionUtils.ToString(Guid.NewGuid());
				}
				return DragColInfo;
			}
		}
		/// <summary>
		/// Adds two fixed columns (symbol with a drill-through icon, name with an information
		/// icon), five report columns and the button column. None can be moved or resized; the
		/// report columns take their header text by translation index 2 to 6 and are custom-drawn.
		/// </summary>
		private void InitNeededColumns() {
			var col = _gridData.AddColumnWithIcons("colSymbol", TcTextTranslation.ArabizingFormText("", 0), 80, true, new List<ColumIconDetails>() {
				new ColumIconDetails(GridIconType.DrillingThrough, 1)
			}, true, false);
			// Symbol, name and button columns are the three fixed-width columns that DoResize and
			// GetGridMinimumWidth leave out of their width arithmetic.
			col.AllowMoving = false;
			col.AllowSizing = false;
			var col2 = _gridData.AddColumnWithIcons("colName", TcTextTranslation.ArabizingFormText("", 1), 250, false, new List<ColumIconDetails>() {
				new ColumIconDetails(GridIconType.Information, 1)
			}, true, false);
			col2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
			col2.AllowMoving = false;
			col2.AllowSizing = false;
			var col3 = _gridData.AddDefaultColumn("XSCAxOTk0MzI5NjkwXDFcQ29sRm9yUTE=", TcTextTranslation.ArabizingFormText("", 2), 50, false, true, false);
			col3.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			col3.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
			col3.AllowMoving = false;
			col3.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			col3.MinWidth = 100;
			col3.AllowSizing = false;
			var col4 = _gridData.AddDefaultColumn("XSCAxOTkzNDIxOTA0XDFcQ29sRm9yUTI=", TcTextTranslation.ArabizingFormText("", 3), 50, false, true, false);
			col4.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			col4.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
			col4.AllowMoving = false;
			col4.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			col4.MinWidth = 100;
			col4.AllowSizing = false;
			var col5 = _gridData.AddDefaultColumn("XSCAxOTkxNDU0OTk2XDFcQ29sRm9yUTM=", TcTextTranslation.ArabizingFormText("", 4), 50, false, true, false);
			col5.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			col5.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
			col5.AllowMoving = false;
			col5.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			col5.MinWidth = 100;
			col5.AllowSizing = false;
			var col6 = _gridData.AddDefaultColumn("XSCAxOTg5MzM3ODg0XDFcQ29sRm9yUTQ=", TcTextTranslation.ArabizingFormText("", 5), 50, false, true, false);
			col6.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			col6.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
			col6.AllowMoving = false;
			col6.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			col6.MinWidth = 100;
			col6.AllowSizing = false;
			var col7 = _gridData.AddDefaultColumn("XSCAxOTk4MTM5MDU0XDFcQ29sRm9yQU5ORQ==", TcTextTranslation.ArabizingFormText("", 6), 50, false, true, false);
			col7.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			col7.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
			col7.AllowMoving = false;
			col7.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			col7.MinWidth = 100;
			col7.AllowSizing = false;
			// The button column has no header text and no sorting; its cells are painted as
			// buttons in GridData_CustomDrawCellForeground.
			var col8 = _gridData.AddDefaultColumn("RXhwYW5kQnV0dG9uQ29s", "", 125, false, true, false);
			col8.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			col8.AllowMoving = false;
			col8.MinWidth = 160;
			col8.SortType = iGSortType.None;
			col8.AllowSizing = false;
		}
		/// <summary>
		/// Shares the space not taken by the fixed columns and the report columns' minimum widths
		/// equally among the report columns. Example: width 1002, fixed columns 455, minimums 5 ×
		/// 100 = 500: (1002 − 455 − 500) / 5 = 9, so each report column becomes 109, and the
		/// remainder 2 goes to the second-to-last column.
		/// </summary>
		private void DoResize() {
			if (_gridData.Cols.Count == 0) {
				return;
			}
			int _width = _gridData.Width;
			// A visible vertical scrollbar takes space inside the grid width, so it is subtracted
			// first.
			if (_gridData.VScrollBar.Visible) {
				_width = _width - _gridData.VScrollBar.Width;
			}
			int _neededWidth = 0;
			foreach (iGCol col in _gridData.Cols) {
				if ( col.Key == "colSymbol" || col.Key == "colName" || col.Key == "RXhwYW5kQnV0dG9uQ29s" ) {
					_neededWidth = _neededWidth + col.Width;
				}
			}
			// Cols.Count − 3 is the number of report columns, because three columns are excluded
			// from the sharing.
			int _newColWidth = (_width - _neededWidth - this.GetGridMinimumWidth()) / (_gridData.Cols.Count - 3);
			// When the grid is narrower than the fixed columns plus the minimums, the quotient is
			// zero or negative and the current widths are kept.
			if (_newColWidth > 0) {
				foreach (iGCol col in _gridData.Cols) {
					if ( col.Key != "colSymbol" && col.Key != "colName" && col.Key != "RXhwYW5kQnV0dG9uQ29s" ) {
						col.Width = col.MinWidth + _newColWidth;
					}
				}
			}
			// A negative leftover from a narrow grid gives a negative remainder, which the check
			// below skips.
			var _newStartValue = (_width - _neededWidth - this.GetGridMinimumWidth()) % (_gridData.Cols.Count - 3);
			if (_newStartValue > 0) {
				var _col = _gridData.Cols[_gridData.Cols.Count - 2];
				_col.Width = _col.Width + _newStartValue;
			}
		}
		/// <summary>
		/// When there is no internet connection, the "no records" warning is shown and nothing is
		/// requested.
		/// </summary>
		public void LoadData(string watchlistID, int selectedYear) {
			if (!ApplicationStateService.Instance.IsConnectedToInternet) {
				this.warnningMessage.Visible = true;
				return;
			}
			this._loadingPanel.ShowLoadingImage();
			// The market list is computed on the calling thread before the background delegate
			// starts.
			List<string> availableMarket = this.GetAvailableMarketInCurrentWatchlist(watchlistID);
			MethodInvoker del = delegate { 
				var res = FinancialDataService.Instance.GetMarketAvailableFinancialReportsOnCurrentThread(availableMarket, selectedYear);
				// The result is handed back through the main form's BeginInvoke, so the loading
				// panel, the warning and the grid are only touched on the UI thread.
				TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate {
					this._loadingPanel.HideLoadingImage();
					// An empty result shows the warning and leaves the previous rows in the grid.
					if (res.Count == 0) {
						this.warnningMessage.Visible = true;
					} else {
						this.warnningMessage.Visible = false;
						this.FillData(watchlistID, res);
					}
				}));
			};
			del.BeginInvoke(null, null);
		}
		/// <summary>
		/// Rebuilds the grid from the watchlist, using the same index, market and sector filters as
		/// GetAvailableMarketInCurrentWatchlist, so rows match the markets that were requested.
		/// </summary>
		private void FillData(string watchlistID, Dictionary<string, MarketFinancialReportsInfo> companyAvailableFinancialReprtsPerMarket) {
			// The callback can arrive after the control has been closed; in that case the grid is
			// not touched.
			if (this.IsDisposed) {
				return;
			}
			try {
				// Buttons and rows are cleared together so that no button is left for a row that
				// is gone.
				companiesButtons.Clear();
				_gridData.Rows.Clear();
				currentworklistId = watchlistID;
				List<CompanyRowInfo> _companies = WatchlistsService.Instance.GetWatchlist(watchlistID).IgnoreIndexes().IgnoreMarkets("MK").IgnoredSectors("SC9QXzExM185");
				if (_companies != null && _companies.Count > 0) {
					// Setting Rows.Count creates all rows at once; each row is then filled by
					// index from the matching company.
					_gridData.Rows.Count = _companies.Count;
					for (int i = 0; i < _gridData.Rows.Count; i++) {
						CompanyRowInfo _curCompany = _companies[i];
						iGRow _curRow = _gridData.Rows[i];
						// The row key is the full symbol, which every handler, the buttons and the
						// context menu use to identify the company.
						_curRow.Key = _curCompany.Symbol;
						_curRow.Cells["colSymbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(_curCompany, _curCompany.SymbolWithoutAbrv, GridIconType.DrillingThrough);
						_curRow.Cells["colName"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(_curCompany, _curCompany.Name, GridIconType.Information);
						iGCell curCompanyExpandCell = _curRow.Cells["RXhwYW5kQnV0dG9uQ29s"];
						CustomGridButton button = new CustomGridButton(_curRow.Key);
						button.DrawBorder = true;
						// Adding a duplicate key to a Dictionary throws, so two rows with the same
						// symbol would stop the loop; the finally block still resizes the grid.
						this.companiesButtons.Add(curCompanyExpandCell.RowKey + "#=#" + curCompanyExpandCell.ColKey, button);
						this.HandleRowFinancialReportData(_curRow, companyAvailableFinancialReprtsPerMarket);
					}
				}
			} finally {
				// Runs even if filling failed, so the header height and column widths are always
				// reapplied.
				this._gridData.Header.Rows[0].Height = 25;
				this.DoResize();
			}
		}
		private List<string> GetAvailableMarketInCurrentWatchlist(string watchlistID) {
			return WatchlistsService.Instance.GetWatchlist(watchlistID).IgnoreIndexes().IgnoreMarkets("MK").IgnoredSectors("SC9QXzExM185").ToMarketAbbreviations();
		}
		/// <summary>
		/// For each report column, the company's market abbreviation selects the market's report
		/// info, and the column key selects the period within it. A cell gets a report cell when
		/// any of the income statement, balance sheet or cash flow reports exists; otherwise it
		/// gets the string "N/A".
		/// </summary>
		private void HandleRowFinancialReportData(iGRow curRow, Dictionary<string, MarketFinancialReportsInfo> companyAvailableFinancialReprtsPerMarket) {
			foreach (iGCell cell in curRow.Cells) {
				if (cell.ColKey != "colSymbol" && cell.ColKey != "colName" && cell.ColKey != "RXhwYW5kQnV0dG9uQ29s") {
					CompanyRowInfo _currentCompany = MarketsInfoService.Instance.GetCompanyInfo(curRow.Key);
					if (_currentCompany != null && companyAvailableFinancialReprtsPerMarket.ContainsKey(_currentCompany.Market.Abrv)) {
						CompanyFinancialReportsInfoReponse _currentCompanyFinancialInfo = companyAvailableFinancialReprtsPerMarket[_currentCompany.Market.Abrv].GetCompanyFinancailReports(_currentCompany.CompanyID, cell.ColKey);
						// With no info, or with the market missing from the result, the cell keeps
						// its value; the paint handler still draws "N/A" for it, since it is not a
						// report cell.
						if (_currentCompanyFinancialInfo != null) {
							if (_currentCompanyFinancialInfo.HasIncomeStatementReport || _currentCompanyFinancialInfo.HasBalanceSheet || _currentCompanyFinancialInfo.HasCashFlowReport) {
								cell.Value = new ComapnyFinancialReportsCell(_currentCompanyFinancialInfo);
							} else {
								cell.Value = "N/A";
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Sum of the report columns' MinWidth values; each is set to 100 in InitNeededColumns, so
		/// five columns give 500.
		/// </summary>
		private int GetGridMinimumWidth() {
			int _num = 0;
			foreach (iGCol col in _gridData.Cols) {
				if (col.Key != "colSymbol" && col.Key != "colName" && col.Key != "RXhwYW5kQnV0dG9uQ29s") {
					_num = _num + col.MinWidth;
				}
			}
			return _num;
		}
		private void GridData_SizeChanged(object sender, EventArgs e) {
			this.DoResize();
		}
		/// <summary>
		/// Draws the button column and the report columns. Symbol and name cells keep the default
		/// drawing, and every other value, including null, is painted as centred "N/A" text.
		/// </summary>
		private void GridData_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e) {
			try {
				iGCell curCell = _gridData.Cells[e.RowIndex, e.ColIndex];
				if (curCell == null) {
					return;
				}
				if (curCell.ColKey.Equals("colSymbol") || curCell.ColKey.Equals("colName")) {
					return;
				}
				if (curCell.ColKey.Equals("RXhwYW5kQnV0dG9uQ29s")) {
					string _buttonKey = curCell.RowKey + "#=#" + curCell.ColKey;
					if (this.companiesButtons.ContainsKey(_buttonKey)) {
						CustomGridButton button = this.companiesButtons[_buttonKey];
						// A button's rectangle is reset on every paint, so buttons follow column
						// resizing and scrolling.
						button.ClientRectangle = e.Bounds;
						button.Text = expandButtonText;
						button.DrawMe(e.Graphics);
					}
				} else if (curCell.Value is ComapnyFinancialReportsCell) {
					ComapnyFinancialReportsCell finInfo = (ComapnyFinancialReportsCell)curCell.Value;
					if (finInfo.HasReport) {
						Image reportImage = finInfo.ReportImage;
						// Centres the image in the cell: bounds X 200, width 110 and a 16-pixel
						// image give X = 200 + 55 − 8 = 247.
						Rectangle newBounds = new Rectangle(e.Bounds.X + e.Bounds.Width / 2 - reportImage.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - reportImage.Height / 2, reportImage.Width, reportImage.Height);
						// DrawingUtils.rtl receives the Arabic flag, the image rectangle and the
						// cell bounds, and its result is what gets drawn.
						newBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, newBounds, e.Bounds);
						// Stored so that the mouse handlers test against the image as last
						// painted; a cell that has not been painted yet has no useful bounds.
						finInfo.Bounds = newBounds;
						e.Graphics.DrawImage(reportImage, newBounds);
					}
				} else {
					StringFormat _format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Wrap, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);
					SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor);
					try {
						e.Graphics.DrawString("N/A", ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont, brush, e.Bounds, _format);
					} finally {
						if (brush != null)
							brush.Dispose();
					}
				}
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
		private void GridData_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e) {
			iGCell _curCell = _gridData.Cells[e.RowIndex, e.ColIndex];
			if (_curCell == null)
				return;
			// Odd rows get the second theme back color and even rows the first; index rows then
			// override both colors.
			e.BackColor = e.RowIndex % 2 != 0 ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
			if (MarketsInfoService.Instance.IsIndex(_curCell.RowKey)) {
				e.BackColor = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
				e.ForeColor = ObtaRia.Main.CurrentTheme.Grid_Index_ForeColor;
			}
		}
		/// <summary>
		/// Any click first hides the report tooltip. Button clicks open the company's financial
		/// data screen, and clicks on a report image show the tooltip for that cell's period.
		/// </summary>
		private void GridData_CellMouseDown(object sender, iGCellMouseDownEventArgs e) {
			iGCell curCell = _gridData.Cells[e.RowIndex, e.ColIndex];
			if (curCell == null)
				return;
			ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.CompanyFinancialReportsToolTip);
			if (curCell.ColKey == "colSymbol" || curCell.ColKey == "colName") {
				return;
			}
			if (curCell.ColKey == "RXhwYW5kQnV0dG9uQ29s") {
				string _symb = curCell.RowKey;
				if (!string.IsNullOrEmpty(_symb) && companiesButtons.ContainsKey(curCell.RowKey + "#=#" + curCell.ColKey)) {
					DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(_symb));
					// DoDefault = false keeps the grid's own handling, such as selecting, from
					// running for this click.
					e.DoDefault = false;
					return;
				}
			}
			if (curCell.Value == null)
				return;
			if (curCell.Value is ComapnyFinancialReportsCell) {
				ComapnyFinancialReportsCell finInfo = (ComapnyFinancialReportsCell)curCell.Value;
				// Only a click inside the image rectangle saved during painting opens the tooltip;
				// any click on a report cell still suppresses default handling.
				if (finInfo.Bounds.Contains(e.MousePos)) {
					CompanyFinancialReportToolTip.Instance(finInfo.FinancialReportsInfo).CompanySymbol = curCell.RowKey;
					CompanyFinancialReportToolTip.Instance(finInfo.FinancialReportsInfo).ReportRange = this.GetNeededRange(curCell);
					CompanyFinancialReportToolTip.Instance(finInfo.FinancialReportsInfo).Year = this.SelectedYear;
					CompanyFinancialReportToolTip.Instance(finInfo.FinancialReportsInfo).Quarter = this.GetNeededQuarter(curCell);
					// RectangleToScreen turns the grid-relative image bounds into screen
					// coordinates for placing the tooltip.
					ToolTipService.Instance.Show(CompanyFinancialReportToolTip.Instance(finInfo.FinancialReportsInfo), _gridData, _gridData.RectangleToScreen(finInfo.Bounds));
				}
				e.DoDefault = false;
			}
		}
		/// <summary>
		/// The annual column, the last report column, maps to WholeYear; every other report column
		/// is treated as quarterly.
		/// </summary>
		private TickerChartLive_Properties.CompanyFinancialStatementRange GetNeededRange(iGCell curCell) {
			if (curCell.ColKey == "XSCAxOTk4MTM5MDU0XDFcQ29sRm9yQU5ORQ==") {
				return TickerChartLive_Properties.CompanyFinancialStatementRange.WholeYear;
			}
			return TickerChartLive_Properties.CompanyFinancialStatementRange.Quarterly;
		}
		/// <summary>
		/// Only columns whose key starts with the first report column key get a quarter: the key
		/// with 'Q' trimmed from both ends is passed to ConversionUtils.ToInt. Every other column
		/// returns 0.
		/// </summary>
		private int GetNeededQuarter(iGCell curCell) {
			if (curCell.ColKey.StartsWith("XSCAxOTk0MzI5NjkwXDFcQ29sRm9yUTE=")) {
				return ConversionUtils.ToInt(curCell.ColKey.Trim(new char[] { 'Q' }));
			}
			return 0;
		}
		private void GridData_CellMouseMove(object sender, iGCellMouseMoveEventArgs e) {
			iGCell _curCell = _gridData.Cells[e.RowIndex, e.ColIndex];
			if (_curCell == null)
				return;
			if (_curCell.ColKey == "RXhwYW5kQnV0dG9uQ29s") {
				// Every button is told the hovered row key, presumably so that only the matching
				// button shows a hover state; the hovered cell is then repainted.
				foreach (CustomGridButton button in this.companiesButtons.Values) {
					button.SetMouseHover(_curCell.RowKey);
				}
				_gridData.Invalidate(_curCell.Bounds);
			}
			if (_curCell.Value is ComapnyFinancialReportsCell) {
				ComapnyFinancialReportsCell _cell = (ComapnyFinancialReportsCell)_curCell.Value;
				// Hover counts only inside the painted image, and the cursor becomes a hand there
				// and the default cursor elsewhere in the cell.
				_cell.IsMouseHover = _cell.Bounds.Contains(e.MousePos);
				if (_cell.IsMouseHover) {
					if (!(this.Cursor == Cursors.Hand)) {
						this.Cursor = Cursors.Hand;
					}
				} else if (!(this.Cursor == Cursors.Default)) {
					this.Cursor = Cursors.Default;
				}
				_gridData.Invalidate(_curCell.Bounds);
			}
		}
		/// <summary>
		/// Leaving a cell hides the tooltip, clears the hover flags of all buttons or of the report
		/// cell, and restores the cursor.
		/// </summary>
		private void GridData_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e) {
			iGCell _curCell = _gridData.Cells[e.RowIndex, e.ColIndex];
			ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.CompanyFinancialReportsToolTip);
			if (_curCell.ColKey == "RXhwYW5kQnV0dG9uQ29s") {
				foreach (CustomGridButton button in this.companiesButtons.Values) {
					button.IsMouseHover = false;
				}
			}
			if (_curCell.Value is ComapnyFinancialReportsCell) {
				((ComapnyFinancialReportsCell)_curCell.Value).IsMouseHover = false;
				if (!(this.Cursor == Cursors.Default)) {
					this.Cursor = Cursors.Default;
				}
			}
			if (_curCell != null) {
				_gridData.Invalidate(_curCell.Bounds);
			}
		}
		/// <summary>
		/// Only arrow keys up and down change the row, so linked screens are updated only after
		/// keyboard row moves.
		/// </summary>
		private void GridData_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Down ||  e.KeyCode == Keys.Up ) {
				this.ChangedRow();
			}
		}
		// The screens linked to the owning screen by colour follow the symbol of the row now
		// selected.
		private void ChangedRow() {
			TcAppSharedMethods.UpdateAutoLinkedScreen(new object[] { FindForm(), GetActiveSymbol() });
		}
		/// <summary>
		/// Clicks outside any cell, such as on empty grid space, do not update linked screens; only
		/// the left button does.
		/// </summary>
		private void GridData_MouseDown(object sender, MouseEventArgs e) {
			if (_gridData.Cells.FromPoint(e.X, e.Y) == null) {
				return;
			}
			if (e.Button == MouseButtons.Left ) {
				this.ChangedRow();
			}
		}
		/// <summary>
		/// Flags a click on the column that is first in the sort order and currently descending, so
		/// that the sort it triggers is replaced by a return to watchlist order.
		/// </summary>
		private void GridData_ColHdrClick(object sender, iGColHdrClickEventArgs e) {
			CustomGrid grid = (CustomGrid)sender;
			if (grid.SortObject.Count > 0 &&  grid.SortObject[0].ColIndex == e.ColIndex  && grid.SortObject[0].SortOrder == iGSortOrder.Descending ) {
				this.MouseDoubleClicked = true;
			}
		}
		/// <summary>
		/// When the flag is set, it is cleared, the grid's sort criteria are emptied and the rows
		/// are moved back into watchlist order.
		/// </summary>
		private void GridData_BeforeContentsSorted(object sender, System.EventArgs e) {
			CustomGrid grid = (CustomGrid)sender;
			if (this.MouseDoubleClicked ) {
				this.MouseDoubleClicked =  !this.MouseDoubleClicked;
				grid.SortObject.Clear();
				this.ResetSorting();
			}
		}
		/// <summary>
		/// After any sort, the grid scrolls so the first row is visible.
		/// </summary>
		private void GridData_AfterContentsSorted(object sender, System.EventArgs e) {
			CustomGrid grid = (CustomGrid)sender;
			if (grid.Rows.Count < 1 ) {
				return;
			}
			grid.Rows[0].EnsureVisible();
		}
		/// <summary>
		/// Moves each company's row to its index in the filtered watchlist; symbols with no row are
		/// skipped, and an empty watchlist leaves the order unchanged.
		/// </summary>
		private void ResetSorting() {
			List<CompanyRowInfo> _companies = WatchlistsService.Instance.GetWatchlist(this.currentworklistId).IgnoreIndexes().IgnoreMarkets("MK").IgnoredSectors("SC9QXzExM185");
			if (_companies == null || _companies.Count == 0) {
				return;
			}
			for (int i = 0; i < _companies.Count; i++) {
				string _symb = _companies[i].Symbol;
				if (_gridData.Rows.KeyExists(_symb)) {
					_gridData.Rows[_symb].Move(i);
				}
			}
		}
		/// <summary>
		/// The menu offers the company name, an open-in-screen item and add-to-watchlist, and the
		/// control itself is passed as the IContextMenuInfo it queries.
		/// </summary>
		private void BuildContextMenu() {
			_contextMenuSymbol = new ContextMenuSymbolControl(175, this);
			_contextMenuSymbol.Opening += ContextMenuSymbol_Opening;
			_gridData.ContextMenuStrip = _contextMenuSymbol;
			_contextMenuSymbol.AddItem_CompanyNameItem();
			_contextMenuSymbol.AddItem_OpenInScreenItem();
			_contextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
		}
		/// <summary>
		/// The menu is cancelled over the header, on an empty grid or with no selected cells. In
		/// multi-selection mode, the company name item, the open-screen item and its separator are
		/// hidden, since they refer to a single company.
		/// </summary>
		private void ContextMenuSymbol_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			iGHdrRowCollection headerRows = _gridData.Header.Rows;
			bool DomainMulti;
			
			if (headerRows.FromY(_gridData.MouseLocation.Y) != null) {
				e.Cancel = true;
				return;
			}
			
			if (_gridData.Rows.Count == 0) {
				e.Cancel = true;
				return;
			}
			
			if (_gridData.SelectedCells.Count == 0) {
				e.Cancel = true;
				return;
			}
			
			e.Cancel = false;
			_contextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
			
			DomainMulti = GetGrid().IsGridInMultiSelectionMode();
			
			_contextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible =  !DomainMulti ;
			_contextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible =  !DomainMulti ;
			_contextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible =  !DomainMulti ;
			
			// The watchlist list is reloaded on each opening, so it reflects watchlists created
			// since the last time the menu opened.
			_contextMenuSymbol.LoadAvailableWatchlists();
		}
		/// <summary>
		/// Prefers the first selected row; with nothing selected it falls back to the first row
		/// that is not an index, and returns null when there are no rows.
		/// </summary>
		public string GetActiveSymbol() {
			if (_gridData.Rows.Count > 0) {
				if (_gridData.SelectedRows.Count > 0) {
					return _gridData.SelectedRows[0].Key;
				}
				foreach (iGRow row in _gridData.Rows) {
					string rowKey = row.Key;
					if ( !MarketsInfoService.Instance.IsIndex(rowKey) ) {
						return rowKey;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// These IContextMenuInfo members give no auto-link color, price or watchlist id, and
		/// SelectWatchlist does nothing for this control.
		/// </summary>
		public AutoLinkColor GetAutoLinkColor() {
			return AutoLinkColor.None;
		}
		/// <summary>
		/// Uses the current row rather than the selection; it returns null with no rows, in
		/// multi-selection mode, or when the row has no key.
		/// </summary>
		public string GetCompanySymbol() {
			if (_gridData.Rows.Count < 1) {
				return null;
			}
			if (GetGrid().IsGridInMultiSelectionMode() || _gridData.Rows[_gridData.CurRowIndex].Key == null) {
				return null;
			}
			return _gridData.Rows[_gridData.CurRowIndex].Key;
		}
		public string GetCompanyPrice() {
			return null;
		}
		public string GetWatchListID() {
			return null;
		}
		public CustomGrid GetGrid() {
			return _gridData;
		}
		public void SelectWatchlist(string watchlistID) {
		}
		/// <summary>
		/// In single-selection mode the list holds GetCompanySymbol's result, which can be null. In
		/// multi-selection mode it collects keys of visible rows, first from the selected cells and
		/// then from the selected rows.
		/// </summary>
		public List<string> GetSelectedSymbols() {
			List<string> _symbols = new List<string>();
			if (_gridData == null) {
				return _symbols;
			}
			if (!GetGrid().IsGridInMultiSelectionMode()) {
				_symbols.Add(GetCompanySymbol());
				return _symbols;
			}
			if (_gridData.SelectedCells != null) {
				foreach (iGCell cell in _gridData.SelectedCells) {
					if (cell.Row.Visible) {
						string _symbol = cell.RowKey;
						if (!string.IsNullOrEmpty(_symbol)) {
							_symbols.Add(_symbol);
						}
					}
				}
			}
			if (_gridData.SelectedRows != null) {
				foreach (iGRow row in _gridData.SelectedRows) {
					if (row.Visible) {
						string _symbol = row.Key;
						if (!string.IsNullOrEmpty(_symbol)) {
							_symbols.Add(_symbol);
						}
					}
				}
			}
			return _symbols;
		}
		/// <summary>
		/// Disposes the component container; base.Dispose then disposes the child controls added in
		/// InitDesinger.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the reports grid, the loading panel shown over it while a request runs, and the
		/// message shown when no report is found, and wires the grid's handlers.
		/// </summary>
		private void InitDesinger()
		{
			_gridData = new CustomGrid();
			_loadingPanel = new CustomLoadingPanel();
			warnningMessage = new WarningMessageControl(WarningMessageType.NoRecordsFoundForSelectedCriteria);
			// Layout is suspended while the child controls are configured and added, and resumed
			// without forcing an immediate layout.
			SuspendLayout();
			//
			// _gridData
			//
			_gridData.Dock = DockStyle.Fill;
			_gridData.Name = "_gridData";
			_gridData.SizeChanged += GridData_SizeChanged;
			_gridData.CustomDrawCellForeground += GridData_CustomDrawCellForeground;
			_gridData.CellDynamicFormatting += GridData_CellDynamicFormatting;
			_gridData.CellMouseDown += GridData_CellMouseDown;
			_gridData.CellMouseMove += GridData_CellMouseMove;
			_gridData.CellMouseLeave += GridData_CellMouseLeave;
			_gridData.KeyUp += GridData_KeyUp;
			_gridData.MouseDown += GridData_MouseDown;
			_gridData.ColHdrClick += GridData_ColHdrClick;
			_gridData.BeforeContentsSorted += GridData_BeforeContentsSorted;
			_gridData.AfterContentsSorted += GridData_AfterContentsSorted;
			//
			// _loadingPanel
			//
			_loadingPanel.Dock = DockStyle.Fill;
			_loadingPanel.Name = "_loadingPanel";
			_loadingPanel.Visible = false;
			//
			// warnningMessage
			//
			warnningMessage.Dock = DockStyle.Top;
			warnningMessage.Name = "warnningMessage";
			warnningMessage.Size = new Size(500, 30);
			warnningMessage.Visible = false;
			//
			// MarketFinancialDataLatestFinancialReportsControl
			//
			Controls.Add(_gridData);
			Controls.Add(warnningMessage);
			Controls.Add(_loadingPanel);
			ResumeLayout(false);
		}
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
