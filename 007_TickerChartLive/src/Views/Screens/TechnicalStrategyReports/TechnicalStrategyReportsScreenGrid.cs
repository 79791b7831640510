/*
 * Drives the grid of a technical strategy report screen: it builds the columns, adds and removes
 * one keyed row per symbol, and answers the grid's formatting, content, drawing, sorting and mouse
 * events. The owning screen passes itself to the constructor, and its grid, report type and
 * properties are read throughout. InitGrid must run before rows are added, and GridSorter must be
 * assigned before AddNewRow uses it. Each row's chart button lives in GridButtons under the key
 * "symbol # column key"; it is added and removed with its row, drawn on paint and looked up on
 * click. Fields hold the mouse state shared between handlers: the hovered cell, a pending sort
 * reset and a double click to skip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using System.Runtime.CompilerServices;


using TickerChartLive.Services.Grid;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;

using TickerChartLive.Services.Markets;
using TickerChartLive.Properties;


using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.DynamicReport;
using TickerChartLive.Services.MarketWatch;
using TickerChartLive.Services.TechnicalStrategyReports;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.ToolTips.Annotations;
using TickerChartLive.Views.ToolTips.MarketWatch;
using TickerChartLive_Properties;
using TickerChartLive.Services.AvailableColumns;
using Microsoft.VisualBasic;
using TickerChartLive;

namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
	public partial class TechnicalStrategyReportsScreenGrid
	{

		#region "Fields"
		/// <summary>
		/// Realtime sorter that is told of every cell value this class writes, so it can reposition
		/// the row. It is public and assigned from outside, and AddNewRow and CellDynamicContents
		/// call it without a null check.
		/// </summary>
		public RealtimeSorter GridSorter;
		/// <summary>
		/// Owning screen. It supplies CustomIGrid1, the report and MA types, the properties
		/// (watchlist, interval, autofill) and auto-linking.
		/// </summary>
		TechnicalStrategyReportsScreen m_technicalStrategyReports;
		/// <summary>
		/// Holds the same two theme images as the grid's ImageList, in the same order.
		/// CellDynamicContents picks images by counting back from the end of this list, and
		/// CellDrawnImage hands the chosen image back to the grid.
		/// </summary>
		List<Image> m_gridImages;
		/// <summary>
		/// Cell last under the mouse. It is set on cell mouse move and cleared on cell mouse leave,
		/// and CellDynamicContents uses it to show the hover variant of the unsupported-company
		/// image.
		/// </summary>
		iGCell m_curMouseCell;
		Common.AsyncWorker.clsRequestInfo m_dataregeustinfo;
		/// <summary>
		/// Set when a header is clicked while its column is already the primary sort in descending
		/// order. The next BeforeContentsSorted then clears the sort and restores watchlist order.
		/// </summary>
		bool m_hasUsedMouseSorting = false;
		/// <summary>
		/// Set by a row-divider double click so that the next MouseDoubleClick is ignored once
		/// instead of opening a chart.
		/// </summary>
		bool m_exitedRowDividerDoubleClick = false;
		
		/// <summary>
		/// Chart buttons for the chart-button column, keyed by row key + " # " + column key, with
		/// one per row added through AddNewRow.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, FenvoVo.CustomGridControl.CustomGridButton> GridButtons;
		
		#endregion
		/// <summary>
		/// Only stores the screen and creates the empty button map; no grid work happens until
		/// InitGrid.
		/// </summary>
		public TechnicalStrategyReportsScreenGrid(TechnicalStrategyReportsScreen technicalStrategyReports)
		{
			this.GridButtons = new System.Collections.Generic.Dictionary<string, FenvoVo.CustomGridControl.CustomGridButton>();
			this.m_technicalStrategyReports = technicalStrategyReports;
		}

		/// <summary>
		/// Rebuilds every column from scratch and clears all rows too, so symbols must be added
		/// again afterwards. Columns are added in this order: Last_LST, Comapny, InstDescription,
		/// the report columns for the current report and MA type, the two change columns, and the
		/// chart-button column. Gridline and selection colours come from the application
		/// properties.
		/// </summary>
		public void InitGrid()
		{
			this.m_technicalStrategyReports.CustomIGrid1.Rows.Clear();
			this.m_technicalStrategyReports.CustomIGrid1.Cols.Clear();
			this.m_technicalStrategyReports.CustomIGrid1.RowHeader.Visible = false;
			var gridColumns = new List<string>();
			gridColumns.Add(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST);
			gridColumns.Add(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Comapny);
			gridColumns.Add(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.InstDescription);
			// The strategy service decides which report columns appear and in what order for this
			// report type and MA type.
			gridColumns.AddRange(TechnicalStrategyReportsService.Instance.GetReportColumns(this.m_technicalStrategyReports.TechnicalReport_ReportType, this.m_technicalStrategyReports.TechnicalReport_MAType));
			gridColumns.Add(TickerChartLive_Properties.clsCommon.CONST_MarketWatchChangeColKey);
			gridColumns.Add(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Change);
			gridColumns.Add(TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey);
			foreach (var colKey in gridColumns)
			{
				// The two change columns and the chart-button column get fixed translated captions
				// and width 80. Only the chart-button column, the last one, is custom drawn.
				if (colKey.Equals(TickerChartLive_Properties.clsCommon.CONST_MarketWatchChangeColKey))
				{
					AddGridColumn(this.m_technicalStrategyReports.CustomIGrid1, colKey, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TickerChartLive.Services.TextTranslation.LanguageKeys.MarketsColumns.clmSettings.GetText(this),7), 80,true,IGCellSelectionMode.Cell);
				}
				else if (colKey.Equals(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Change))
				{
					AddGridColumn(this.m_technicalStrategyReports.CustomIGrid1, colKey, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TickerChartLive.Services.TextTranslation.LanguageKeys.MarketsColumns.clmCompanyKey.GetText(this),18), 80, true, IGCellSelectionMode.Cell);
				}
				else if (colKey.Equals(TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey))
				{
					AddGridColumn(this.m_technicalStrategyReports.CustomIGrid1, colKey, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TickerChartLive.Services.TextTranslation.LanguageKeys.MarketsColumns.clmLastKey.GetText(this),21), 80, true, IGCellSelectionMode.Cell,true);
				}
				else if (colKey.Equals(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Comapny) || colKey.Equals(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST))
				{
					AvailableColumnInfo changeInfo = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(colKey, false);
					if (colKey.Equals(TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST))
					{
						FenvoVo.CustomControls.CustomGridControl.CustomGrid argselfObj = this.m_technicalStrategyReports.CustomIGrid1;
						string argkey = colKey;
						string argcaption = changeInfo.Caption;
						int argwidth = changeInfo.Width;
						bool argisNumeric = changeInfo.NeedNumbersFont;
						System.Collections.Generic.List<FenvoVo.CustomControls.CustomGridControl.ColumIconDetails> argiconsDetails = new System.Collections.Generic.List<FenvoVo.CustomControls.CustomGridControl.ColumIconDetails>();
						argiconsDetails.Add(new FenvoVo.CustomControls.CustomGridControl.ColumIconDetails(FenvoVo.CustomControls.CustomGridControl.GridIconType.NationalIcon,1));
						argselfObj.AddColumnWithIcons(argkey,argcaption,argwidth,argisNumeric,argiconsDetails,true).CellStyle.CellSelectionMode = EvteRio.Windows.iGridLib.IGCellSelectionMode.Cell;
					}
					else
					{
						FenvoVo.CustomControls.CustomGridControl.CustomGrid argselfObj1 = this.m_technicalStrategyReports.CustomIGrid1;
						string argkey1 = colKey;
						string argcaption1 = changeInfo.Caption;
						int argwidth1 = changeInfo.Width;
						bool argisNumeric1 = changeInfo.NeedNumbersFont;
						System.Collections.Generic.List<FenvoVo.CustomControls.CustomGridControl.ColumIconDetails> argiconsDetails1 = new System.Collections.Generic.List<FenvoVo.CustomControls.CustomGridControl.ColumIconDetails>();
						argiconsDetails1.Add(new FenvoVo.CustomControls.CustomGridControl.ColumIconDetails(FenvoVo.CustomControls.CustomGridControl.GridIconType.NationalIcon,2));
						argselfObj1.AddColumnWithIcons(argkey1,argcaption1,argwidth1,argisNumeric1,argiconsDetails1,true);
					}
				}
				else
				{
					// Report columns come from the strategy service, and a key it does not know is
					// skipped silently. Only "Cross Signals" uses Cell selection; the others use
					// the heavy focus rectangle.
					var columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(colKey);
					if (columnInfo != null)
					{
						AddGridColumn(this.m_technicalStrategyReports.CustomIGrid1,columnInfo.Key, columnInfo.Caption,100,true,(colKey == "Cross Signals") ? IGCellSelectionMode.Cell : IGCellSelectionMode.SolidHeavyFocusRect);					
					}	
				}
				
			}
			this.m_technicalStrategyReports.CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
			this.m_technicalStrategyReports.CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
			this.m_technicalStrategyReports.CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
			this.m_technicalStrategyReports.CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
			this.m_technicalStrategyReports.CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			this.m_technicalStrategyReports.CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			this.m_technicalStrategyReports.CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			this.m_technicalStrategyReports.CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
			// Freezes Last_LST and Comapny, the first two columns added above, so they stay
			// visible during horizontal scrolling.
			this.m_technicalStrategyReports.CustomIGrid1.FrozenArea.ColCount = 2;
			PrepareGridImages();
		}

		/// <summary>
		/// Creates a fresh ImageList on each call and fills it and m_gridImages with the same two
		/// images in the same order, so an index means the same image in both.
		/// </summary>
		private void PrepareGridImages()
		{
			this.m_technicalStrategyReports.CustomIGrid1.ImageList = new ImageList();
			this.m_technicalStrategyReports.CustomIGrid1.ImageList.Images.Clear();
			this.m_technicalStrategyReports.CustomIGrid1.ImageList.ImageSize = new System.Drawing.Size(12,12);
			this.m_technicalStrategyReports.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.MarketWatch_UnSupportedCompany);
			this.m_technicalStrategyReports.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.MarketWatch_UnSupportedCompany_MouseHover);
			this.m_gridImages = new List<Image>();
			this.m_gridImages.Add(ObtaRia.Main.CurrentTheme.MarketWatch_UnSupportedCompany);
			this.m_gridImages.Add(ObtaRia.Main.CurrentTheme.MarketWatch_UnSupportedCompany_MouseHover);
			
		}

		/// <summary>
		/// Adds a text column whose cells cannot be selected and which sorts through CustomSort.
		/// Numeric columns are centred and others are left aligned. Custom-drawn columns paint
		/// their foreground in NormalGridOnCustomDrawCellForeground, get a 65 pixel minimum width
		/// and are excluded from sorting.
		/// </summary>
		private void AddGridColumn(FenvoVo.CustomControls.CustomGridControl.CustomGrid grid, string key, string caption, int colWidth, bool isNumeric, EvteRio.Windows.iGridLib.IGCellSelectionMode cellSelectionMode = EvteRio.Windows.iGridLib.IGCellSelectionMode.Cell, bool customDrawing = false)
		{
			var col = grid.AddDefaultColumn(key, caption, colWidth, isNumeric);
			col.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
			col.SortType = EvteRio.Windows.iGridLib.iGSortType.Custom;
			col.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
			col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
			col.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
			col.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
			col.CellStyle.CellSelectionMode = cellSelectionMode;
			if (isNumeric) {
				col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
				col.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
			}
			if (customDrawing) {
				col.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
				col.MinWidth = 65;
				col.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
			}
			
		}

		/// <summary>
		/// Converts a row index into its position among visible rows by subtracting each hidden row
		/// from 0 through curRowIndex, the row itself included. For example, rows 0 to 4 with row 1
		/// hidden turn index 3 into 2. The result is clamped to 0 when every row up to a hidden
		/// index is hidden.
		/// </summary>
		private int VisibleRowIndex(int curRowIndex)
		{
			var visibleRowIndex = curRowIndex;
			for (var i = 0; i <= curRowIndex; i++) {
				if (!this.m_technicalStrategyReports.CustomIGrid1.Rows[i].Visible) {
					visibleRowIndex--;
				}
			}
			if (visibleRowIndex < 0) {
				visibleRowIndex = 0;
			}
			return visibleRowIndex;
		}

		/// <summary>
		/// Gathers row keys first and deletes afterwards, so no row is removed while the Rows
		/// collection is being enumerated. Rows with a null or empty key stay in the grid.
		/// </summary>
		public void ClearAllCompanies()
		{
			var symbols = new System.Collections.Generic.List<string>();
			foreach (iGRow item in this.m_technicalStrategyReports.CustomIGrid1.Rows) {
				if ((item.Key != null)) {
					var symbol = item.Key;
					if (!string.IsNullOrEmpty(symbol)) {
						symbols.Add(symbol);
					}
				}
			}
			
			if ((symbols.Count > 0))
				{
					DeleteSymbol(symbols.ToArray());
				}
			
		}
		
		/// <summary>
		/// Removes each symbol's row and its chart button. Null entries are skipped and an empty
		/// array does nothing. Each non-null symbol is looked up by row key, so it has to name a
		/// row in the grid.
		/// </summary>
		public void DeleteSymbol(string[] symbols)
		{
			if (symbols.Length < 1) {
				return;
			}
			
			foreach (string symbol in symbols) {
				if (symbol != null) {
					this.m_technicalStrategyReports.CustomIGrid1.Rows.RemoveAt(this.m_technicalStrategyReports.CustomIGrid1.Rows[symbol].Index);
					this.GridButtons.Remove(symbol + " # " + TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey);
				}
			}
		}

		/// <summary>
		/// Upper-cases the text, resolves it to a known company and uses that company's own Symbol
		/// as the row key, so differently cased input maps to one row. Unknown symbols and symbols
		/// already present are ignored, which keeps row keys unique.
		/// </summary>
		public void AddCompany(string symbol)
		{
			if (string.IsNullOrEmpty(symbol))
				return;

			var info = MarketsInfoService.Instance.GetCompanyInfo(symbol.ToUpper());
			 if(info == null)
					return;

				symbol = info.Symbol;

			if (string.IsNullOrEmpty(symbol)) {
				return;
			}

			if (this.m_technicalStrategyReports.CustomIGrid1.Rows.KeyExists(symbol))
				return;

			AddNewRow(symbol);
		}

		/// <summary>
		/// Adds one keyed row and registers its chart button, then fills the Comapny and Last_LST
		/// cells with values that carry a national icon. Each write is followed by
		/// GridSorter.CellValueChanged so the realtime sorter can place the row. Report cells are
		/// left empty here.
		/// </summary>
		private void AddNewRow(string symbol)
		{
			var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if ((companyInfo == null))
				return;

			var row = this.m_technicalStrategyReports.CustomIGrid1.Rows.Add();
			row.Key = symbol;

			var cell = row.Cells[TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey];

			var btn = new FenvoVo.CustomGridControl.CustomGridButton(row.Key);
			// The key is built from the cell's row and column keys, the same form that
			// DeleteSymbol, the draw handler and the mouse handlers rebuild. Dictionary.Add throws
			// if a button is already registered under this key.
			GridButtons.Add(cell.RowKey + " # " + cell.ColKey,btn);
			btn.DrawBorder = true;
			
			this.m_technicalStrategyReports.CustomIGrid1.Rows[symbol].Cells[TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Comapny].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name,FenvoVo.CustomControls.CustomGridControl.GridIconType.NationalIcon);
			GridSorter.CellValueChanged(this.m_technicalStrategyReports.CustomIGrid1.Rows[symbol].Cells[TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Comapny], null);
			this.m_technicalStrategyReports.CustomIGrid1.Rows[symbol].Cells[TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, FenvoVo.CustomControls.CustomGridControl.GridIconType.NationalIcon);
			GridSorter.CellValueChanged(this.m_technicalStrategyReports.CustomIGrid1.Rows[symbol].Cells[TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST], null);
			
		}

		/// <summary>
		/// Sets colours each time a cell is painted. Every cell first gets the alternating default
		/// back colour by visible position and the default font colour, and the Settings row keeps
		/// only that except in the two change columns. Non-report columns then take their theme
		/// group's back colour. Report cells take back and fore colours from the dynamic formatting
		/// of their FormatResult.
		/// </summary>
		public void CustomIGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
		{
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			// A cell whose AuxValue is the string "##NA##" keeps the colours the grid already has.
			if ((cell.AuxValue != null) && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == "##NA##") {
				return;
			}
			//the visible row index is used because when sorting data there is a problem with duplicating
			//colors of the first rows because sorting is using (item.Move) method which doesn't consider
			//the hidden rows, therefore it calculates the wrong positions and duplicate the colors of the
			//first two rows (from index 0 to 8)
			var visibleRowIndex = VisibleRowIndex(e.RowIndex);
			// Odd visible positions use DefaultColumnColor2 and even ones DefaultColumnColor1; for
			// example, visible position 3 gets Color2.
			e.BackColor = ((visibleRowIndex % 2) != 0) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
			e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
			
			#region highlight last
			if (((cell.RowKey == clsCommon.CONST_Settings) && (cell.ColKey != clsCommon.CONST_MarketWatchChangeColKey) && (cell.ColKey != clsCommon.ConstsColumnKeys.Change))) {
				return;
			}
			// In every row, Settings included, the first change column uses the price-up colour
			// and the Change column the price-down colour.
			if (cell.ColKey == clsCommon.CONST_MarketWatchChangeColKey)
			{
				e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
			}
			if ((cell.ColKey == clsCommon.ConstsColumnKeys.Change))
			{
				e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;			
			}
			#endregion
			#region
			// Columns unknown to the available-columns service, or whose theme colour is none of
			// the four handled cases, keep the defaults set above. Only the back colour is taken
			// from the theme, still alternating by visible position.
			if (!TechnicalStrategyReportsService.Instance.IsReportColumn(cell.ColKey))
			{
				clsMarketWatchColumnColor theme = null;
				var columnInfo = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);
				if (columnInfo == null)
					return;
				var colorInfo = columnInfo.ThemeColor;
				switch (colorInfo)
				{
					case ColumnColor.DefaultColor:
						theme = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
						break;
					case ColumnColor.UpColor:
						theme = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
						break;
					case ColumnColor.DownColor:
						theme = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
						break;
					case ColumnColor.PriceColor:
						theme = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
						break;
				}
				if (theme == null)
					return;
				e.BackColor = ((visibleRowIndex % 2) != 0) ? theme.Odd_BackColor : theme.Even_BackColor;
				return;
			}
			else
			{
				var columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(cell.ColKey);
				if (columnInfo == null)
					return;
				var curAuxValue2 = cell.AuxValue2;
				if (curAuxValue2 == null || (curAuxValue2.GetType() != typeof(FormatResult)))
					return;
				var formatResult = (FormatResult)curAuxValue2;
				// Favorite reports evaluate formatting with the calculated criteria.
				// CellDynamicContents uses the same flag, so text and colours come from the same
				// rule.
				var useCalculatedCriteria = this.m_technicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalStrategyReportType == TickerChartLive_Properties.TechnicalReportType.Favorite;
				var dynamicCellInfo = columnInfo.DynamicReportInfo.GetDynamicCellInfo(formatResult, useCalculatedCriteria);
				if (dynamicCellInfo == null)
					return;
				// Colours are applied only when the formatting is applied as back colour or as
				// text; image formatting leaves the default colours.
				if ((dynamicCellInfo.ApplyWay != FormattingTypeEnum.Back) && dynamicCellInfo.ApplyWay != FormattingTypeEnum.Text)
					return;
				var backColor = columnInfo.DynamicReportInfo.GetCellBackColor(dynamicCellInfo, useCalculatedCriteria,cell.Value);
				// Colours are compared by ARGB value rather than with Color equality, which also
				// compares names. A colour equal in value to the colour-picker default counts as
				// not set, and the default colour stays.
				int ColorAsIntegerBackColor = backColor.ToArgb();
				int ColorAsIntegerWhiteSmoke = ObtaRia.Main.CurrentTheme.ColorPicker_default_BackColor.ToArgb();
				if ((ColorAsIntegerBackColor != ColorAsIntegerWhiteSmoke))
					e.BackColor = backColor;
				var foreColor = dynamicCellInfo.ForeColorValue;
				int ColorAsIntegerForeColor = foreColor.ToArgb();
				ColorAsIntegerWhiteSmoke = ObtaRia.Main.CurrentTheme.ColorPicker_default_ForeColor.ToArgb();
				if ((ColorAsIntegerForeColor != ColorAsIntegerWhiteSmoke))
					e.ForeColor = dynamicCellInfo.ForeColorValue;
			}
			#endregion
		}


		/// <summary>
		/// Supplies the image for the ImageIndex chosen in CellDynamicContents, reading it from
		/// m_gridImages.
		/// </summary>
		public void IGrid1_CellDrawnImage(object sender, EvteRio.Windows.iGridLib.iGCellDrawnImageEventArgs e)
		{
			e.DrawnImage = this.m_gridImages[e.ImageIndex];
		}

		/// <summary>
		/// Produces a cell's text or image at paint time. The Settings-row description gets a
		/// translated label, and empty change cells get a translated placeholder. Report cells of
		/// companies without real-time access show the unsupported image. Otherwise the cell's
		/// FormatResult decides between formatted text, an image, or the raw AuxValue text.
		/// </summary>
		public void CustomIGrid1_CellDynamicContents(object sender, EvteRio.Windows.iGridLib.iGCellDynamicContentsEventArgs e)
		{
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (cell.RowKey == clsCommon.CONST_Settings && cell.ColKey == TickerChartLive_Properties.clsCommon.ConstsColumnKeys.InstDescription)
			{
				e.Text = TickerChartLive.Services.TextTranslation.LanguageKeys.MarketsColumns.clmDescriptionKey.GetText(this);
				return;
			}
			// Writing the placeholder into Value makes the cell non-null, so this runs once per
			// cell, and the sorter is told so the row is placed by the new value.
			if ((cell.ColKey == TickerChartLive_Properties.clsCommon.CONST_MarketWatchChangeColKey && cell.Value == null) || (cell.ColKey == TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Change && cell.Value == null)) {
				cell.Value = TickerChartLive.Services.TextTranslation.LanguageKeys.General.NAA.GetText(this);
				this.GridSorter.CellValueChanged(cell, null);
			}
			var columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(cell.ColKey);
			if (columnInfo == null)
				return;
			var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(cell.RowKey);
			if ((companyInfo == null))
				return;
			// Real-time access needs both a company that is not quotes-only and a market with
			// real-time data; if either fails, the image is shown.
			var hasRTPermission = !MarketsInfoService.Instance.IsCompanySupportQuotesOnly(cell.RowKey) && companyInfo.Market.HasRealTimeData;

			if (hasRTPermission == false)
			{
				// With the two prepared images, index Count-1 is the hover variant and Count-2 the
				// plain one, so only the cell under the mouse looks highlighted.
				if ((this.m_curMouseCell != null) && (this.m_curMouseCell.RowIndex == cell.RowIndex) && (this.m_curMouseCell.ColIndex == cell.ColIndex))
				{
					e.ImageIndex = this.m_gridImages.Count - 1;
				}
				else
				{
					e.ImageIndex = this.m_gridImages.Count - 2;
				}
				return;
			}
			var curAuxValue2 = cell.AuxValue2;
			if (curAuxValue2 == null || (curAuxValue2.GetType() != typeof(FormatResult)))
			{
				// Report cells without a FormatResult are blanked, except on the Settings row,
				// where the grid's own text stays.
				if ((cell.RowKey != clsCommon.CONST_Settings))
				{
					e.Text = "";
				}
				return;
			}
			var formatResult = (FormatResult)curAuxValue2;
			var useCalculatedCriteria = this.m_technicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalStrategyReportType == TickerChartLive_Properties.TechnicalReportType.Favorite;
			var dynamicCellInfo = columnInfo.DynamicReportInfo.GetDynamicCellInfo(formatResult, useCalculatedCriteria);
			if (dynamicCellInfo == null)
				return;
			switch (dynamicCellInfo.ApplyWay)
			{
				case FormattingTypeEnum.Text:
					e.Text = dynamicCellInfo.TextValue;
					return;
				case FormattingTypeEnum.Image:
					e.Text = "";
					e.ImageIndex = dynamicCellInfo.ImageIndex + 3;
					return;
			}
			// Formatting applied any other way, such as back colour, shows the cell's AuxValue as
			// text.
			e.Text = ConversionUtils.ToString(cell.AuxValue);
		}

		/// <summary>
		/// A user-chosen width, whether set by double clicking a divider here or by dragging in
		/// ColWidthChanging, switches off automatic column filling in the screen's properties.
		/// </summary>
		public void CustomIGrid1_ColDividerDoubleClick(object sender, EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventArgs e)
		{
			m_technicalStrategyReports.TechnicalStrategyReportsProperties.ColumnsAutoFill = false;
		}

		public void CustomIGrid1_ColWidthChanging(object sender, EvteRio.Windows.iGridLib.iGColWidthEventArgs e)
		{
			m_technicalStrategyReports.TechnicalStrategyReportsProperties.ColumnsAutoFill = false;
		}

		/// <summary>
		/// Arrow keys are handled on release, when the current row has already moved, so ChangedRow
		/// reads the newly active symbol.
		/// </summary>
		public void CustomIGrid1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Down) | (e.KeyCode == Keys.Up))
					ChangedRow();
			}

		// The screens linked to the report by colour follow the symbol of the row now selected.
		private void ChangedRow()
		{
			m_technicalStrategyReports.PerformAutoLink(m_technicalStrategyReports.GetActiveSymbol());
		}

		/// <summary>
		/// A left press on any cell re-links the linked screens; presses where FromPoint finds no
		/// cell are ignored.
		/// </summary>
		public void CustomIGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			iGCell c = this.m_technicalStrategyReports.CustomIGrid1.Cells.FromPoint(e.X, e.Y);
			if ((c == null))
				return;
			if (e.Button == MouseButtons.Left)
				ChangedRow();
				
		}

		/// <summary>
		/// Compares two cell values for the grid's custom sort, by column type. The two change
		/// columns compare as numbers after "%" is removed. Report columns are given
		/// ColumnValueType.UnsetValue, and other columns use their value type from the
		/// available-columns service. A column with no known type leaves e.Result untouched.
		/// </summary>
		public void CustomIGrid1_CustomSort(object sender, EvteRio.Windows.iGridLib.iGCustomSortEventArgs e)
		{
			var curColKey = this.m_technicalStrategyReports.CustomIGrid1.Cols[e.ColIndex].Key;
			var so = this.m_technicalStrategyReports.CustomIGrid1.SortObject;
			if ((curColKey == TickerChartLive_Properties.clsCommon.CONST_MarketWatchChangeColKey || curColKey == TickerChartLive_Properties.clsCommon.CONST_MarketWatchChange2ColKey))
			{
				var valueText1 = ConversionUtils.ToString(e.Value1);
				var valueText2 = ConversionUtils.ToString(e.Value2);
				valueText1 = valueText1.Replace("%", "");
				valueText2 = valueText2.Replace("%", "");
				double value1 = 0, value2 = 0;
				// Text that is not numeric becomes double.MaxValue when ascending and
				// double.MinValue when descending. For example, an ascending comparison of "2.5%"
				// with a non-numeric text compares 2.5 with MaxValue and yields -1.
				if (so[so.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending) {
					value1 = ConversionUtils.IsNumeric(valueText1) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText1) : double.MaxValue;
					value2 = ConversionUtils.IsNumeric(valueText2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText2) : double.MaxValue;
				} else {
					value1 = ConversionUtils.IsNumeric(valueText1) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText1) : double.MinValue;
					value2 = ConversionUtils.IsNumeric(valueText2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText2) : double.MinValue;
				}
				e.Result = value1.CompareTo(value2);
				return;
			}
			// The ?. makes a column unknown to the available-columns service produce null, which
			// ends the comparison below.
			var columnInfo = TechnicalStrategyReportsService.Instance.IsReportColumn(curColKey) ? new ColumnValueType?(ColumnValueType.UnsetValue) : AvailableColumnsService.Instance.GetColumnInfo(curColKey, true)?.ValueType;
			if (columnInfo == null)
				return;
			// Each case handles one value type of the available columns, selected by its integer
			// value.
			if ((columnInfo.HasValue)) {
				switch ((int)columnInfo.GetValueOrDefault()) {
					// Spaces are removed before parsing, so "1 250" becomes "1250". Non-numeric
					// text takes the same direction-dependent extreme as in the change columns.
					case 1:
						var numberText1 = ConversionUtils.ToString(e.Value1);
						var numberText2 = ConversionUtils.ToString(e.Value2);
						numberText1 = numberText1.Replace(" ", "");
						numberText2 = numberText2.Replace(" ", "");
						double number1 = 0, number2 = 0;
						if (so[so.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending) {
							number1 = (ConversionUtils.IsNumeric(numberText1)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText1) : double.MaxValue;
							number2 = (ConversionUtils.IsNumeric(numberText2)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText2) : double.MaxValue;
						} else {
							number1 = (ConversionUtils.IsNumeric(numberText1)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText1) : double.MinValue;
							number2 = (ConversionUtils.IsNumeric(numberText2)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText2) : double.MinValue;
						}
						e.Result = number1.CompareTo(number2);
						break;
					// Text values compare ordinally, and two blank or null values are equal. A
					// blank value counts as greater than a non-blank one when ascending and as
					// smaller when descending.
					case 2:
						if (so[so.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending) {
							if ((e.Value1 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value1))))
							{
								if ((e.Value2 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value2))))
								{
									e.Result = 0;
									return;
								}
							}
							if ((e.Value1 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value1))))
							{
								e.Result = 1;
								return;
							}
							if ((e.Value2 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value2))))
							{
								e.Result = -1;
								return;
							}
							e.Result = string.CompareOrdinal(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2));
						} else {
							if ((e.Value1 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value1))))
							{
								if ((e.Value2 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value2))))
								{
									e.Result = 0;
									return;
								}
							}
							if ((e.Value1 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value1))))
							{
								e.Result = -1;
								return;
							}
							if ((e.Value2 == null) || string.IsNullOrEmpty(Strings.Trim(ConversionUtils.ToString(e.Value2))))
							{
								e.Result = 1;
								return;
							}
							e.Result = string.CompareOrdinal(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2));
						}
						break;
					// Dates that fail to parse become DateTime.MaxValue when ascending and
					// DateTime.MinValue when descending, matching the numeric cases.
					case 3:
						if (so[so.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending) {
							var dt1 = DateTime.MaxValue;
							var dt2 = DateTime.MaxValue;
							DateTime dtOut = default(DateTime);
							if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dtOut)) {
								dt1 = dtOut;
							}
							DateTime dtOut1 = default(DateTime);
							if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dtOut1)) {
								dt2 = dtOut1;
							}
							e.Result = dt1.CompareTo(dt2);
						} else {
							var dt1 = DateTime.MinValue;
							var dt2 = DateTime.MinValue;
							DateTime dtOut = default(DateTime);
							if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dtOut)) {
								dt1 = dtOut;
							}
							DateTime dtOut1 = default(DateTime);
							if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dtOut1)) {
								dt2 = dtOut1;
							}
							e.Result = dt1.CompareTo(dt2);
						}
						break;
					// Works like the numeric case, but the not-available texts are replaced first:
					// arNotAvailable text becomes NA text, and NAA text becomes the change column
					// key. The match ignores case through ToLower.
					case 4:
						var fstr1 = ConversionUtils.ToString(e.Value1);
						var fstr2 = ConversionUtils.ToString(e.Value2);
						if ((fstr1.ToLower() == TickerChartLive.Services.TextTranslation.LanguageKeys.General.arNotAvailable.GetText(this).ToLower())) {
							fstr1 = TickerChartLive.Services.TextTranslation.LanguageKeys.General.NA.GetText(this);
						}
						if ((fstr1.ToLower() == TickerChartLive.Services.TextTranslation.LanguageKeys.General.NAA.GetText(this).ToLower())) {
							fstr1 = clsCommon.CONST_MarketWatchChangeColKey;
						}
						if ((fstr2.ToLower() == TickerChartLive.Services.TextTranslation.LanguageKeys.General.arNotAvailable.GetText(this).ToLower())) {
							fstr2 = TickerChartLive.Services.TextTranslation.LanguageKeys.General.NA.GetText(this);
						}
						if ((fstr2.ToLower() == TickerChartLive.Services.TextTranslation.LanguageKeys.General.NAA.GetText(this).ToLower())) {
							fstr2 = clsCommon.CONST_MarketWatchChangeColKey;
						}
						double fnum1 = 0;
						double fnum2 = 0;
						if (so[so.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending) {
							fnum1 = (ConversionUtils.IsNumeric(fstr1)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(fstr1) : double.MaxValue;
							fnum2 = ConversionUtils.IsNumeric(fstr2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(fstr2) : double.MaxValue;
						} else {
							fnum1 = (ConversionUtils.IsNumeric(fstr1)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(fstr1) : double.MinValue;
							fnum2 = (ConversionUtils.IsNumeric(fstr2)) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(fstr2) : double.MinValue;
						}
						e.Result = fnum1.CompareTo(fnum2);
						break;
				}
			}
		}

		/// <summary>
		/// Detects a click on the header of the column that is the primary sort and currently
		/// descending. The flag makes the sort that follows restore watchlist order instead.
		/// </summary>
		public void CustomIGrid1_ColHdrClick(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e)
		{
			if (this.m_technicalStrategyReports.CustomIGrid1.SortObject.Count > 0) {
				if (this.m_technicalStrategyReports.CustomIGrid1.SortObject[0].ColIndex == e.ColIndex && this.m_technicalStrategyReports.CustomIGrid1.SortObject[0].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Descending) {
					this.m_hasUsedMouseSorting = true;
				}
			}
		}
		
		/// <summary>
		/// Runs before the grid sorts. When the flag is set, it clears the sort state and moves
		/// rows back to watchlist order, and resets the flag so this happens once per qualifying
		/// click.
		/// </summary>
		public void CustomIGrid1_BeforeContentsSorted(object sender, System.EventArgs e)
		{
			if ((this.m_hasUsedMouseSorting)) {
					m_hasUsedMouseSorting = false;
					this.m_technicalStrategyReports.CustomIGrid1.SortObject.Clear();
					ResetSorting();
				}
		}
		
		/// <summary>
		/// Scrolls to the first row after each sort so the top of the reordered list is in view.
		/// </summary>
		public void CustomIGrid1_AfterContentsSorted(object sender, System.EventArgs e)
		{
			if (this.m_technicalStrategyReports.CustomIGrid1.Rows.Count > 0) {
				this.m_technicalStrategyReports.CustomIGrid1.Rows[0].EnsureVisible();
			}
		}

		/// <summary>
		/// Moves each symbol that has a row to its index in the screen's watchlist; for example,
		/// watchlist [A, B, C] moves A to 0, B to 1 and C to 2. Symbols with no row are skipped,
		/// and an empty watchlist leaves the order as it is.
		/// </summary>
		private void ResetSorting()
		{
			var symbols = WatchlistsService.Instance.GetWatchlist(m_technicalStrategyReports.TechnicalStrategyReportsProperties.WatchlistID).ToSymbols();
			if (symbols.Count < 1)
				return;
			for (int i = 0; i < symbols.Count; i++) {
				if (this.m_technicalStrategyReports.CustomIGrid1.Rows.KeyExists(symbols[i]))
				{
					this.m_technicalStrategyReports.CustomIGrid1.Rows[symbols[i]].Move(i);
				}
			}
		}
		/// <summary>
		/// Sets the header rows and all data rows to 21 pixels and marks the double click as
		/// consumed for CustomIGrid1_MouseDoubleClick.
		/// </summary>
		public void CustomIGrid1_RowDividerDoubleClick(object sender, EvteRio.Windows.iGridLib.iGRowDividerDoubleClickEventArgs e)
		{
			this.m_exitedRowDividerDoubleClick = true;
			foreach (iGHdrRow hdrRow in this.m_technicalStrategyReports.CustomIGrid1.Header.Rows) {
				hdrRow.Height = 21;
			}
			foreach (iGRow row in this.m_technicalStrategyReports.CustomIGrid1.Rows) {
				row.Height = 21;
			}
		}

		/// <summary>
		/// Opens a floating chart for the double-clicked row's symbol. Nothing happens for a double
		/// click consumed by a row divider, or one on a header row, on the chart-button column or
		/// on the Settings row. Full and Favorite reports pass every column key with the report as
		/// source; other report types pass only the clicked column and this screen as parent.
		/// </summary>
		public void CustomIGrid1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			if(this.m_exitedRowDividerDoubleClick)
			{
				this.m_exitedRowDividerDoubleClick = false;
				return;
			}
			
			var hdrRowInfo = this.m_technicalStrategyReports.CustomIGrid1.Header.Rows.FromY(e.Y);
			if (hdrRowInfo != null)
				return;
				
			var clickedCell = this.m_technicalStrategyReports.CustomIGrid1.Cells.FromPoint(e.X, e.Y);
			if ((clickedCell == null) || (clickedCell.ColKey == TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey) || (clickedCell.RowKey == TickerChartLive_Properties.clsCommon.CONST_Settings))
				return;
			// The action is logged before the chart opens, for every report type.
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenChart, "", "");
			if ((this.m_technicalStrategyReports.TechnicalReport_ReportType == TickerChartLive_Properties.TechnicalReportType.Full || this.m_technicalStrategyReports.TechnicalReport_ReportType == TickerChartLive_Properties.TechnicalReportType.Favorite)) {
				var colList = new List<string>();
				for (int i = 0; i <= this.m_technicalStrategyReports.CustomIGrid1.Cols.Count - 1; i++) {
					colList.Add(this.m_technicalStrategyReports.CustomIGrid1.Cols[i].Key);
				}

				var fullParams = new ChartScreenParamsWithIndicators(clickedCell.RowKey)
				{
					DockState = TickerChartDocking.Docking.DockState.Float,
					Source = IndicatorsSource.TechnicalStrategyReport,
					Columns = colList,
					Interval = this.m_technicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalReportInterval
				};
				TickerChartLive.Services.Screens.DockableScreensService.Instance.OpenDockableWindow(fullParams);
			} else {
				// CurColIndex is the column last under the mouse (CustomGrid sets it on mouse move),
				// that is the double-clicked one.
				var colKey2 = this.m_technicalStrategyReports.CustomIGrid1.Cols[this.m_technicalStrategyReports.CustomIGrid1.CurColIndex].Key;
				var params2 = new ChartScreenParamsWithIndicators(clickedCell.RowKey)
				{
					DockState = TickerChartDocking.Docking.DockState.Float,
					Source = IndicatorsSource.SpecificColumn,
					Columns = new List<string> { colKey2 },
					Interval = this.m_technicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalReportInterval,
					ParentForm = this.m_technicalStrategyReports
				};
				TickerChartLive.Services.Screens.DockableScreensService.Instance.OpenDockableWindow(params2);
			}
		}

		/// <summary>
		/// Paints the chart button of a chart-button cell. Its rectangle is set to the cell bounds
		/// on every paint, so it follows scrolling and resizing, and its caption is translated each
		/// time.
		/// </summary>
		public void NormalGridOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
		{
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if ((cell.ColKey != TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey))
				return;
				
			if ((!this.GridButtons.ContainsKey(cell.RowKey + " # " + cell.ColKey)))
				return;
				
			var gridButton = this.GridButtons[cell.RowKey + " # " + cell.ColKey];
			gridButton.ClientRectangle = e.Bounds;
			gridButton.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TickerChartLive.Services.TextTranslation.LanguageKeys.General.SymbolChart.GetText(this),22);
			gridButton.DrawMe(e.Graphics);
		}

		/// <summary>
		/// A mouse press on a chart-button cell opens the company strategy report for that row with
		/// this screen's interval. Rows with no registered button are ignored.
		/// </summary>
		public void NormalGridOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
		{
			var clickedCell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if ((clickedCell.ColKey != TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey))
				return;
			if ((string.IsNullOrEmpty(clickedCell.RowKey)))
				return;
			if ((!GridButtons.ContainsKey(clickedCell.RowKey + " # " + clickedCell.ColKey)))
				return;
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenReport, "", "");
			
			var screenParams = new CompanyStrategyReportsScreenParams(clickedCell.RowKey);
			screenParams.TechnicalReportInterval = m_technicalStrategyReports.TechnicalReportInterval;
			TickerChartLive.Services.Screens.DockableScreensService.Instance.OpenDockableWindow(screenParams);
		}

		/// <summary>
		/// Clears the hovered cell. On the chart-button column it drops hover from every button; on
		/// a report cell it hides the access tooltip that CellMouseMove may have shown. It then
		/// repaints so images and buttons lose their hover look.
		/// </summary>
		public void NormalGridOnCellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			m_curMouseCell = null;
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (cell.ColKey == TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey) {
				foreach (var gridButton in GridButtons.Values) {
					gridButton.IsMouseHover = false;
				}
			} else {
				//the following code handles the problem when hiding the tooltip due to OnCellMouseLeave event occurs at one cell while the OnCustomDrawCellForeground occurs at all grid cells at once
				var columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(cell.ColKey);
				if (columnInfo == null)
					return;
				var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(cell.RowKey);
				if ((companyInfo == null))
					return;
				// The tooltip hidden matches the one CellMouseMove shows: the unauthorized one
				// when the market lacks real-time data, otherwise the quotes-only one.
				if ((!companyInfo.Market.HasRealTimeData)) {
					ToolTipService.Instance.Hide(ToolTipType.HintAnnotationsModalityForm_Unauthorized_MarketWatch);
				} else if (MarketsInfoService.Instance.IsCompanySupportQuotesOnly(companyInfo.Symbol)) {
					ToolTipService.Instance.Hide(ToolTipType.CompanySupportQuotesOnlyTooltip);
				}

			}
			this.m_technicalStrategyReports.CustomIGrid1.Invalidate();
		}

		/// <summary>
		/// Only the chart-button column reacts. Each button receives the hovered row key through
		/// SetMouseHover, and then the grid repaints.
		/// </summary>
		public void NormalGridOnCellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if ((cell.ColKey != TickerChartLive_Properties.clsCommon.CONST_MarketWatchCompanyColKey))
				return;

			foreach (var gridButton in GridButtons.Values) {
				gridButton.SetMouseHover(cell.RowKey);
			}

			this.m_technicalStrategyReports.CustomIGrid1.Invalidate();
		}

		/// <summary>
		/// Records the hovered cell for CellDynamicContents. On report cells of companies without
		/// real-time data, or with quotes only, it shows the matching tooltip over the cell's
		/// screen rectangle. Cells with full access return before the repaint.
		/// </summary>
		public void CustomIGrid1_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
		{
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			this.m_curMouseCell = cell;
			var columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(cell.ColKey);
			if (columnInfo == null)
				return;
			var symbol = cell.RowKey;
			var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(cell.RowKey);
			if ((companyInfo == null))
				return;
			
			var marketAuthForUser = companyInfo.Market.HasRealTimeData;
			var isCompanySupportQuotesOnly = MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol);
			
			 if((marketAuthForUser && (!isCompanySupportQuotesOnly)))
				return;
			
			// Missing real-time data is checked first, so a quotes-only company in such a market
			// shows the unauthorized tooltip.
			if((!marketAuthForUser))
			{				
				if ((e.Bounds.Contains(e.MousePos)))
					{
					ToolTipService.Instance.Show(UnauthorizedFeatureForDelayedMarketAnnotationToolTip.Instance(Common.FeatureType.MarketWatch, companyInfo.Symbol),m_technicalStrategyReports.CustomIGrid1, m_technicalStrategyReports.CustomIGrid1.RectangleToScreen(e.Bounds));			
					}
			}

			else if(isCompanySupportQuotesOnly)
			{				
				if ((e.Bounds.Contains(e.MousePos)))
					{
					ToolTipService.Instance.Show(CompanySupportQuotesOnlyToolTip.Instance,this.m_technicalStrategyReports.CustomIGrid1,this.m_technicalStrategyReports.CustomIGrid1.RectangleToScreen(e.Bounds));
					}
			}
			m_technicalStrategyReports.CustomIGrid1.Invalidate();
		}

		/// <summary>
		/// Draws a report cell as a two-part bar from AuxValue2, read as "up|down" integers. The up
		/// part uses the up colour with a width proportional to up / (up + down), and the rest uses
		/// the down colour. Non-report columns, the Settings description cell and cells without
		/// AuxValue2 keep the normal background.
		/// </summary>
		public void CustomDrawCellBackground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
		{
			var cell = this.m_technicalStrategyReports.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (cell.RowKey == TickerChartLive_Properties.clsCommon.CONST_Settings && cell.ColKey == TickerChartLive_Properties.clsCommon.ConstsColumnKeys.InstDescription)
				return;
			if (!TechnicalStrategyReportsService.Instance.IsReportColumn(cell.ColKey))
				return;
			if (cell.AuxValue2 == null)
				return;

			// Paint Cell
			var r = e.Bounds;
			var cellHeight = r.Height;
			// Without horizontal gridlines the bar is one pixel shorter, leaving a one pixel gap
			// between rows.
			if ((m_technicalStrategyReports.CustomIGrid1.ShowHorizontalGridlines == false))
				cellHeight = cellHeight - 1;
			var valuesArr = ConversionUtils.ToString(cell.AuxValue2).Split('|');
			var up_vol = ConversionUtils.ToInt(valuesArr[0]); // up volume
			var down_vol = ConversionUtils.ToInt(valuesArr[1]); // down volume
			var totalVol = up_vol + down_vol; // total volume
			var rX = e.Bounds.X;
			var rY = e.Bounds.Y;
			// With a zero total there is no ratio to draw, so the whole cell is filled with the
			// down colour.
			if ((totalVol == 0)) {
				//there is no volume at all, then paint a red filled rectangle as a default bar with no focus to show
				using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor))
				{
					e.Graphics.FillRectangle(brush, rX, rY, e.Bounds.Width,cellHeight);
				}
				return;
			}

			var rLeft = 0;
			var rRight = 0;
			// For example, up 30, down 70 and width 101 give 30 %, partWidth = ceil(100 × 30 /
			// 100) = 30 and modifiedCellWidth = 101 − 30 = 71. When partWidth is 0, the down part
			// is one pixel narrower than the cell.
			var percentage = (up_vol / (double)totalVol) * 100;
			var partWidth = (int)Math.Ceiling((e.Bounds.Width - 1) * percentage / 100);
			var modifiedCellWidth = e.Bounds.Width - ((partWidth <= 0) ? 1 : partWidth);
			// Left to right, the up part starts at the left edge and the down part right after it.
			// In Arabic the up part starts at modifiedCellWidth and the down part at the left
			// edge, which mirrors the bar.
			if ((Common.GlobalFlags.IsArabic == false)) {
				rLeft = 0;
				rRight = partWidth;
			} else {
				rLeft = modifiedCellWidth;
				rRight = 0;
			}

			//paint up volume percentage part
			using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor))
			{
				e.Graphics.FillRectangle(brush, rX + rLeft, rY, partWidth, cellHeight);
			}
			//paint down volume percentage part
			using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor))
			{
				e.Graphics.FillRectangle(brush, rX + rRight, rY, modifiedCellWidth, cellHeight);
			}
		}

	}
}
