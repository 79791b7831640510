/*
 * Shows one grid row per company of a chosen watchlist, with the indicator columns of one
 * financial-ratio group, and keeps the values live from quote updates. SetWatchList filters the
 * watchlist, rebuilds the columns for the current FinancialIndicatorsGroupedCategory through
 * GetColumns and InitGridColumns, and adds rows with AddCompany. It then tells QuotesTopicService
 * that its topics changed, so that service reads QuoteSymbols and QuoteRealTimeColumns and feeds
 * PushQuoteUpdates, which writes values, flashes changed cells and passes them to the sorter. Grid
 * events add layered cell colors, a drawn button per row that opens the company's financial data
 * screen, auto-linking of the current row, and width sharing in DoResize. The category must be set
 * before SetWatchList, because the columns and the sort order are read from it there.
 */
using Common;
using Common.Market;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive_Properties;
using format = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
	public partial class MarketFinancialDataAllFinancialIndicatorsControl : UserControl, TickerChartLive.Services.Quotes.IQuotesSubscriber, TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo
	{
		/// <summary>
		/// Choosing a group also chooses the sort direction, but the grid is not rebuilt here: the
		/// new columns and sort appear only at the next SetWatchList call.
		/// </summary>
		public FinancialIndicatorsGroupedCategory FinancialIndicatorsGroupedCategory
		{
			get
			{
				return this.xGroupedCategory;
			}
			set
			{
				this.xGroupedCategory = value;
				FinancialIndicatorsGroupedCategory financialIndicatorsGroupedCategory = this.xGroupedCategory;
				// ValuationRatios and ProfitabilityRatios sort ascending with zero and lower
				// values set aside; every other group, including values outside the enum, sorts
				// descending.
				if (financialIndicatorsGroupedCategory == FinancialIndicatorsGroupedCategory.ValuationRatios || financialIndicatorsGroupedCategory == FinancialIndicatorsGroupedCategory.ProfitabilityRatios)
				{
					this.xSortingType = FinancialReportSortingType.AscendingIgnoringZeroAndLessValues;
					return;
				}
				this.xSortingType = FinancialReportSortingType.Descending;
			}
		}

		/// <summary>
		/// Builds a GUID string on the first read and returns the same string on every later read
		/// of this instance.
		/// </summary>
		private string InstanceID
		{
			get
			{
				if (string.IsNullOrEmpty(this.xInstanceID))
				{
					this.xInstanceID = ConversionUtils.ToString(Guid.NewGuid());
				}
				return this.xInstanceID;
			}
		}

		/// <summary>
		/// Selects the row whose key equals the given symbol and scrolls it into view; a symbol
		/// with no row leaves the selection unchanged.
		/// </summary>
		public string SelectedCompany
		{
			set
			{
				if (this.xGridFinancialIndicators.Rows.KeyExists(value))
				{
					// The current cell is deselected first so the focused cell does not stay
					// selected alongside the requested row.
					this.xGridFinancialIndicators.PerformAction(iGActions.DeselectCurrentCell);
					this.xGridFinancialIndicators.Rows[value].Selected = true;
					this.xGridFinancialIndicators.Rows[value].EnsureVisible();
				}
			}
		}

		/// <summary>
		/// The order matters: the category setter fixes xSortingType before any columns exist,
		/// InitDesign creates the grid, and only after that can the context menu and the sorter be
		/// attached to it. The subscription made here is removed again in the Disposed handler.
		/// </summary>
		public MarketFinancialDataAllFinancialIndicatorsControl()
		{
			this.FinancialIndicatorsGroupedCategory = FinancialIndicatorsGroupedCategory.ValuationRatios;
			this.InitializeComponent();
			this.InitDesign();
			this.BuildSymbolContextMenu();
			this.nsortExecutive = new FinancialReportAllIndicatorsGridSorter(this.xGridFinancialIndicators);
			QuotesTopicService.Instance.RegisterSubscriber(this);
			this.Disposed += this.FinancialReportAllFinancialIndicatorsControl_Disposed;
		}

		/// <summary>
		/// Creates the grid and the offline warning in code and wires every grid event this control
		/// handles; the BeginInit/EndInit and SuspendLayout/ResumeLayout pairs batch the property
		/// changes into one layout pass.
		/// </summary>
		private void InitDesign()
		{
			this.xGridFinancialIndicators = new CustomGrid();
			this.xWarningMassage = new WarningMessageControl(WarningMessageType.ErrorDetailsMessages);
			((ISupportInitialize)this.xGridFinancialIndicators).BeginInit();
			base.SuspendLayout();
			// The second argument of ArabizingFormText is passed as it stands, here and for the
			// "Click Here" text.
			this.xWarningMassage.Message = TcTextTranslation.ArabizingFormText("This feature is only available in Ticker Chart Web.", 52);
			this.xWarningMassage.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			this.xWarningMassage.Dock = DockStyle.Fill;
			this.xGridFinancialIndicators.Dock = DockStyle.Fill;
			this.xGridFinancialIndicators.BorderStyle = iGBorderStyle.Single3D;
			this.xGridFinancialIndicators.Grid_Selection_ForeColor = Color.Empty;
			this.xGridFinancialIndicators.Header.Height = 25;
			this.xGridFinancialIndicators.HotTracking = false;
			this.xGridFinancialIndicators.LayoutObject.Flags = (iGLayoutFlags)114;
			this.xGridFinancialIndicators.Location = new Point(0, 30);
			this.xGridFinancialIndicators.PageCapacity = 300;
			this.xGridFinancialIndicators.SelCellsForeColor = Color.Empty;
			this.xGridFinancialIndicators.SelCellsForeColorNoFocus = Color.Empty;
			this.xGridFinancialIndicators.SelectionMode = iGSelectionMode.MultiExtended;
			this.xGridFinancialIndicators.ShowHorizontalGridlines = true;
			this.xGridFinancialIndicators.ShowVerticalGridlines = true;
			this.xGridFinancialIndicators.SingleClickEdit = true;
			this.xGridFinancialIndicators.Size = new Size(544, 433);
			this.xGridFinancialIndicators.VerticalGridlinesColor = SystemColors.ControlDark;
			// The gridline and selection values set above are replaced here by the user's grid
			// color settings from the application properties, so those settings decide the final
			// look.
			this.xGridFinancialIndicators.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
			this.xGridFinancialIndicators.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
			this.xGridFinancialIndicators.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
			this.xGridFinancialIndicators.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
			this.xGridFinancialIndicators.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			this.xGridFinancialIndicators.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			this.xGridFinancialIndicators.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			this.xGridFinancialIndicators.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
			this.xGridFinancialIndicators.RowHeader.Visible = false;
			this.xGridFinancialIndicators.CellDynamicFormatting += this.GridFinancialIndicators_CellDynamicFormatting;
			this.xGridFinancialIndicators.CellDynamicContents += this.IGrid_CellDynamicContents;
			this.xGridFinancialIndicators.CellMouseLeave += this.IGrid1_CellMouseLeave;
			this.xGridFinancialIndicators.CustomDrawCellForeground += this.IGrid1_CustomDrawCellForeground;
			this.xGridFinancialIndicators.CellMouseDown += this.GridFinancialIndicators_CellMouseDown;
			this.xGridFinancialIndicators.CellMouseMove += this.GridFinancialIndicators_CellMouseMove;
			this.xGridFinancialIndicators.CellMouseLeave += this.GridFinancialIndicators_CellMouseLeave;
			this.xGridFinancialIndicators.KeyUp += this.GridFinancialIndicators_KeyUp;
			this.xGridFinancialIndicators.MouseDown += this.GridFinancialIndicators_MouseDown;
			this.xGridFinancialIndicators.SizeChanged += this.GridFinancialIndicators_SizeChanged;
			// The warning is added before the grid, so it sits in front in the z-order; both fill
			// the control, and toggling the warning's Visible shows either it or the grid.
			base.Controls.Add(this.xWarningMassage);
			base.Controls.Add(this.xGridFinancialIndicators);
			((ISupportInitialize)this.xGridFinancialIndicators).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Returns the key of the first selected row; with no selection it returns the first row
		/// key that MarketsInfoService does not report as an index, and null when the grid is empty
		/// or every row is an index.
		/// </summary>
		public string GetActiveSymbol()
		{
			if (this.xGridFinancialIndicators.Rows.Count > 0)
			{
				if (this.xGridFinancialIndicators.SelectedRows.Count > 0)
				{
					return this.xGridFinancialIndicators.SelectedRows[0].Key;
				}
				using (IEnumerator<iGRow> enumerator = this.xGridFinancialIndicators.Rows.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string key = enumerator.Current.Key;
						if (!MarketsInfoService.Instance.IsIndex(key))
						{
							return key;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Reloads the grid for a watchlist. When offline, only the warning is shown and the
		/// existing rows stay. When online, rows and row buttons are cleared first, so a null ID or
		/// an empty filtered list leaves an empty grid.
		/// </summary>
		public void SetWatchList(string watchlistID)
		{
			try
			{
				if (!ApplicationStateService.Instance.IsConnectedToInternet)
				{
					this.xWarningMassage.Visible = true;
				}
				else
				{
					this.xWarningMassage.Visible = false;
					this.xRowsDynamicButtons.Clear();
					this.xGridFinancialIndicators.Rows.Clear();
					// With a null ID the rows are cleared, but the columns and nsymbolsHash are
					// left as they were.
					if (watchlistID != null)
					{
						// Indexes, the listed market and the listed sector are removed before the
						// symbols are taken; the filtered list also becomes the symbol set that
						// QuoteSymbols reports.
						List<string> list = WatchlistsService.Instance.GetWatchlist(watchlistID).IgnoreIndexes().IgnoreMarkets(new string[]
						{
							"IWATCH"
						}).IgnoredSectors(new string[]
						{
							"IWATCH400"
						})
							.ToSymbols();
						this.nsymbolsHash = new HashSet<string>(list);
						// Columns are rebuilt only when at least one symbol is left, so an empty
						// list keeps the previous columns with no rows under them.
						if (list.Count >= 1)
						{
							// nCols ends up as the two header keys followed by the group's
							// indicator keys; QuoteRealTimeColumns and InitGridColumns both read
							// it, and the sort uses its last entry.
							this.nCols = new List<string>(this.nHeaderColumns);
							this.nCols.AddRange(this.GetColumns(this.FinancialIndicatorsGroupedCategory));
							this.InitGridColumns();
							using (List<string>.Enumerator enumerator = list.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									string symbol = enumerator.Current;
									this.AddCompany(symbol);
								}
							}
							// Called after all rows are added, so the service re-reads
							// QuoteSymbols and QuoteRealTimeColumns for the new set.
							QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
						}
					}
				}
			}
			finally
			{
				// The finally block runs on both the offline and online paths, and also when an
				// exception escapes, so the header height and column widths are restored every
				// time.
				this.xGridFinancialIndicators.Header.Rows[0].Height = 25;
				this.DoResize();
			}
		}

		/// <summary>
		/// Maps a group to the column keys of its indicators: three keys per group, four for
		/// DividendData, and an empty list for any other value. The keys must be known to
		/// AvailableColumnsService because InitGridColumns looks each one up.
		/// </summary>
		private List<string> GetColumns(FinancialIndicatorsGroupedCategory category)
		{
			switch (category)
			{
			case FinancialIndicatorsGroupedCategory.ValuationRatios:
				return new List<string>
				{
					"PeriodInterim_Cmn_PEBT_PP",
					"PeriodInterim_Cmn_SALES_NONE_PP",
					"PeriodInterim_Cmn_PBV_BVS"
				};
			case FinancialIndicatorsGroupedCategory.LiquidityRatios:
				return new List<string>
				{
					"PeriodInterim_Cmn_CCRT_CRAT",
					"PeriodInterim_Cmn_QKRT_CRAT",
					"PeriodInterim_Cmn_CASH_CRAT"
				};
			case FinancialIndicatorsGroupedCategory.ProfitabilityRatios:
				return new List<string>
				{
					"AnnOper_MAR_PTM",
					"AnnTot_ASS_TUR",
					"AnnTot_ASS_FFA"
				};
			case FinancialIndicatorsGroupedCategory.TurnoverRatios:
				return new List<string>
				{
					"AnnOper_DR_INVT",
					"AnnOper_VAT_INVT",
					"AnnTot_ASS_ACRP_SK_RTT"
				};
			case FinancialIndicatorsGroupedCategory.FinancialHealthRatios:
				return new List<string>
				{
					"AnnTot_ASS_ROA",
					"AnnEq_EY_REV",
					"AnnTot_ASS_CA_TRAT"
				};
			case FinancialIndicatorsGroupedCategory.EfficiencyRatios:
				return new List<string>
				{
					"PeriodInterim_Cmn_ASS_REVN",
					"PeriodInterim_Cmn_CA_REVN",
					"PeriodInterim_Cmn_FA_REVN"
				};
			case FinancialIndicatorsGroupedCategory.DividendData:
				return new List<string>
				{
					"PeriodInterim_Cmn_DPR_TTM",
					"PeriodInterim_Cmn_DYT_TTM",
					"PeriodInterim_Cmn_NET_MARGIN_DIL_PTM",
					"PeriodInterim_Cmn_DPS_POAT_POAT"
				};
			case FinancialIndicatorsGroupedCategory.PerShareData:
				return new List<string>
				{
					"PeriodInterim_Cmn_BASIC_PTM",
					"PeriodInterim_Cmn_DIL_PTM",
					"PeriodInterim_Cmn_BV_SALES"
				};
			case FinancialIndicatorsGroupedCategory.GrowthRate:
				return new List<string>
				{
					"AnnOper_DPS_D_COM_POAT",
					"AnnOper_RETAINED_RATE",
					"AnnOper_EPS_GROWTH_PERCENT"
				};
			default:
				return new List<string>();
			}
		}

		/// <summary>
		/// Rebuilds all columns from nCols and adds the button column last, so Cols.Count is
		/// nCols.Count + 1. For ValuationRatios that is 2 + 3 + 1 = 6 columns. The sort is then
		/// reset to a single item on the last nCols key.
		/// </summary>
		private void InitGridColumns()
		{
			this.xGridFinancialIndicators.Cols.Clear();
			this.nsortExecutive.SortGrid.SortObject.Clear();
			this.nsortExecutive.SortGrid.SortObject.Clear();
			using (List<string>.Enumerator enumerator = this.nCols.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string columnKey = enumerator.Current;
					// The column caption, width and font choice come from AvailableColumnsService;
					// the fixed widths set below override the width it returns for the two header
					// columns.
					AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(columnKey, true);
					iGCol igCol;
					if (columnKey == "SymbolAndAbbr")
					{
						igCol = this.xGridFinancialIndicators.AddColumnWithIcons(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails>
						{
							new ColumIconDetails(GridIconType.Market, 1)
						}, false, false);
						igCol.Width = 80;
					}
					else if (columnKey == "CompanyName")
					{
						igCol = this.xGridFinancialIndicators.AddColumnWithIcons(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails>
						{
							new ColumIconDetails(GridIconType.Sector, 1)
						}, false, false);
						igCol.Width = 250;
						igCol.MinWidth = 100;
					}
					else
					{
						igCol = this.xGridFinancialIndicators.AddDefaultColumn(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
						igCol.MinWidth = 100;
					}
					// None of the columns can be moved or resized by the user, so only DoResize
					// changes the indicator widths.
					igCol.AllowMoving = false;
					igCol.AllowSizing = false;
				}
			}
			// This column holds no data: its foreground is drawn by
			// IGrid1_CustomDrawCellForeground, and it is excluded from sorting.
			iGCol igCol2 = this.xGridFinancialIndicators.AddDefaultColumn("dynamic_details", "", 40, false, true, false);
			igCol2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			igCol2.AllowMoving = false;
			igCol2.MinWidth = 160;
			igCol2.SortType = iGSortType.None;
			// After the Clear above, the item just added is the only one, so index 0 is it. For
			// ValuationRatios the grid sorts on its last key; a group with no indicators would
			// sort on CompanyName.
			this.nsortExecutive.SortGrid.SortObject.Add(this.nCols[this.nCols.Count - 1]);
			iGSortItem igSortItem = this.nsortExecutive.SortGrid.SortObject[0];
			iGSortOrder sortOrder;
			if (this.xSortingType == FinancialReportSortingType.Descending)
			{
				sortOrder = iGSortOrder.Descending;
			}
			else
			{
				sortOrder = iGSortOrder.Ascending;
			}
			igSortItem.SortOrder = sortOrder;
			this.nsortExecutive.FinancialReportSortingType = this.xSortingType;
		}

		/// <summary>
		/// Adds one row keyed by the company's own Symbol as returned by MarketsInfoService, which
		/// may differ from the input. Empty input, unknown symbols and keys already in the grid are
		/// skipped, and exceptions are logged rather than thrown.
		/// </summary>
		private void AddCompany(string symbol)
		{
			try
			{
				if (!string.IsNullOrEmpty(symbol))
				{
					CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol.ToUpper());
					if (companyInfo != null)
					{
						symbol = companyInfo.Symbol;
						// The duplicate check keeps row keys unique, which the Rows[symbol]
						// lookups and the button dictionary rely on.
						if (!string.IsNullOrEmpty(symbol) && !this.xGridFinancialIndicators.Rows.KeyExists(symbol))
						{
							iGRow igrow = this.xGridFinancialIndicators.Rows.Add();
							igrow.Key = symbol;
							// Only the two header cells are filled here; indicator cells stay
							// empty until PushQuoteUpdates writes them.
							this.xGridFinancialIndicators.Rows[symbol].Cells["SymbolAndAbbr"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.Market);
							this.xGridFinancialIndicators.Rows[symbol].Cells["CompanyName"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.Sector);
							iGCell igcell = igrow.Cells["dynamic_details"];
							CustomGridButton customGridButton = new CustomGridButton(igrow.Key);
							customGridButton.DrawBorder = true;
							// The button is stored under "rowKey_dynamic_details", for example
							// "ABC_dynamic_details", the same form that the draw and click
							// handlers build for their lookups.
							this.xRowsDynamicButtons.Add(igcell.RowKey + "_" + igcell.ColKey, customGridButton);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// When highlighting is enabled in the grid colors, paints the cell with the up or down
		/// highlight colors and hands it to HighlightService to fade. The grid's hash code serves
		/// as the grid ID, and OnFinishFadeCell is the callback that ends the highlight.
		/// </summary>
		private void UpdatePriceHighlightColor(iGCell curCell, string rowKey, string colKey, bool isUpTrade)
		{
			try
			{
				if (ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
				{
					Color highlightUp_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
					Color highlightUp_FontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
					if (!isUpTrade)
					{
						highlightUp_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
						highlightUp_FontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
					}
					this.OnFadeCell(curCell, rowKey, colKey, highlightUp_BackColor, highlightUp_FontColor);
					HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.xGridFinancialIndicators.GetHashCode()), rowKey, colKey, new HighlightService.FinishFadeCellDelegate(this.OnFinishFadeCell));
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Sets the highlight colors directly on the cell and marks the row and column pair so that
		/// CellDynamicFormatting leaves those colors in place.
		/// </summary>
		private void OnFadeCell(iGCell curCell, string rowKey, string colKey, Color backColor, Color foreColor)
		{
			curCell.BackColor = backColor;
			curCell.ForeColor = foreColor;
			// The key is the row key followed directly by the column key, with no separator;
			// IsHighlighted and OnFinishFadeCell build it the same way.
			string key = rowKey + colKey;
			if (this.nisHighlightedColumn.ContainsKey(key))
			{
				this.nisHighlightedColumn[key] = true;
				return;
			}
			this.nisHighlightedColumn.Add(key, true);
		}

		/// <summary>
		/// Clears the mark for each finished cell and repaints the whole grid, so
		/// CellDynamicFormatting again applies the normal colors to those cells.
		/// </summary>
		private void OnFinishFadeCell(List<HighlightInfo> highlights)
		{
			using (List<HighlightInfo>.Enumerator enumerator = highlights.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					HighlightInfo highlightInfo = enumerator.Current;
					string key = highlightInfo.RowKey + highlightInfo.ColKey;
					if (this.nisHighlightedColumn.ContainsKey(key))
					{
						this.nisHighlightedColumn[key] = false;
					}
				}
			}
			this.xGridFinancialIndicators.Invalidate();
		}

		/// <summary>
		/// A pair that was never highlighted is treated as not highlighted.
		/// </summary>
		private bool IsHighlighted(string rowKey, string colKey)
		{
			string key = rowKey + colKey;
			return this.nisHighlightedColumn.ContainsKey(key) && this.nisHighlightedColumn[key];
		}

		private void DoResize()
		{
			// Before the first watchlist is loaded there are no columns, and a group with no
			// indicators (GetColumns' default) has only the three fixed ones: the later division
			// by (Count - 3) would then use a negative or zero divisor.
			if (this.xGridFinancialIndicators.Cols.Count <= 3)
			{
				return;
			}
			// The width left for columns excludes the vertical scrollbar when it is shown.
			int availableWidth = this.xGridFinancialIndicators.Width;
			if (this.xGridFinancialIndicators.VScrollBar.Visible)
			{
				availableWidth -= this.xGridFinancialIndicators.VScrollBar.Width;
			}
			int fixedColumnsWidth = 0;
			using (IEnumerator<iGCol> enumerator = this.xGridFinancialIndicators.Cols.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					iGCol igCol = enumerator.Current;
					if (igCol.Key == "SymbolAndAbbr" || igCol.Key == "CompanyName" || igCol.Key == "dynamic_details")
					{
						fixedColumnsWidth += igCol.Width;
					}
				}
			}
			// The space left after the three fixed columns and the indicator minimums is shared
			// evenly. For example, with a width of 1000, fixed columns of 80 + 250 + 160 = 490 and
			// three minimums of 100: (1000 - 490 - 300) / 3 = 70, so each indicator column becomes
			// 170.
			int extraWidth = (availableWidth - fixedColumnsWidth - this.GetGridMinimumWidth()) / (this.xGridFinancialIndicators.Cols.Count - 3);
			// When the space is zero or negative, the indicator widths are left as they are
			// instead of shrinking below their minimums.
			if (extraWidth > 0)
			{
				using (IEnumerator<iGCol> enumerator = this.xGridFinancialIndicators.Cols.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						iGCol igCol2 = enumerator.Current;
						if (!(igCol2.Key == "CompanyName") && !(igCol2.Key == "SymbolAndAbbr") && !(igCol2.Key == "dynamic_details"))
						{
							igCol2.Width = igCol2.MinWidth + extraWidth;
						}
					}
				}
			}
			// Integer division drops the remainder; with a width of 1001, the example above leaves
			// 211 % 3 = 1 pixel. In C# a negative dividend gives a remainder of zero or less,
			// which skips this step.
			int extraWidthRemainder = (availableWidth - fixedColumnsWidth - this.GetGridMinimumWidth()) % (this.xGridFinancialIndicators.Cols.Count - 3);
			if (extraWidthRemainder > 0)
			{
				// Cols.Count - 2 is the last indicator column, because the button column is always
				// added last.
				iGCol igCol3 = this.xGridFinancialIndicators.Cols[this.xGridFinancialIndicators.Cols.Count - 2];
				igCol3.Width += extraWidthRemainder;
			}
		}

		/// <summary>
		/// Sums the MinWidth of every column except the two header columns and the button column,
		/// which DoResize counts separately.
		/// </summary>
		private int GetGridMinimumWidth()
		{
			int minimumWidth = 0;
			using (IEnumerator<iGCol> enumerator = this.xGridFinancialIndicators.Cols.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					iGCol igCol = enumerator.Current;
					if (!(igCol.Key == "SymbolAndAbbr") && !(igCol.Key == "CompanyName") && !(igCol.Key == "dynamic_details"))
					{
						minimumWidth += igCol.MinWidth;
					}
				}
			}
			return minimumWidth;
		}

		private void GridFinancialIndicators_SizeChanged(object sender, EventArgs e)
		{
			this.DoResize();
		}

		/// <summary>
		/// Arrow-key row changes push the new current company to the linked screens.
		/// </summary>
		private void GridFinancialIndicators_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
			{
				this.ChangedRow();
			}
		}

		/// <summary>
		/// Only left clicks that land on a cell count; clicks on empty grid area or the header are
		/// ignored here.
		/// </summary>
		private void GridFinancialIndicators_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.xGridFinancialIndicators.Cells.FromPoint(e.X, e.Y) == null)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				this.ChangedRow();
			}
		}

		/// <summary>
		/// Leaving a button cell clears the hover state of every button and repaints only that
		/// cell.
		/// </summary>
		private void GridFinancialIndicators_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			iGCell igcell = this.xGridFinancialIndicators.Cells[e.RowIndex, e.ColIndex];
			if (igcell == null)
			{
				return;
			}
			if (igcell.ColKey == "dynamic_details")
			{
				foreach (CustomGridButton customGridButton in this.xRowsDynamicButtons.Values)
				{
					customGridButton.IsMouseHover = false;
				}
				this.xGridFinancialIndicators.Invalidate(igcell.Bounds);
			}
		}

		/// <summary>
		/// Passes the hovered row key to every button and repaints only the hovered cell.
		/// </summary>
		private void GridFinancialIndicators_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
		{
			iGCell igcell = this.xGridFinancialIndicators.Cells[e.RowIndex, e.ColIndex];
			if (igcell == null)
			{
				return;
			}
			if (igcell.ColKey == "dynamic_details")
			{
				foreach (CustomGridButton customGridButton in this.xRowsDynamicButtons.Values)
				{
					customGridButton.SetMouseHover(igcell.RowKey);
				}
				this.xGridFinancialIndicators.Invalidate(igcell.Bounds);
			}
		}

		/// <summary>
		/// A click on a row's button opens the financial data screen for that company, and
		/// DoDefault is cleared so the grid does not also handle the click.
		/// </summary>
		private void GridFinancialIndicators_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
		{
			iGCell igcell = this.xGridFinancialIndicators.Cells[e.RowIndex, e.ColIndex];
			if (igcell == null)
			{
				return;
			}
			if (igcell.ColKey == "dynamic_details")
			{
				string rowKey = igcell.RowKey;
				if (!string.IsNullOrEmpty(rowKey) && this.xRowsDynamicButtons.ContainsKey(igcell.RowKey + "_" + igcell.ColKey))
				{
					DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(rowKey));
					e.DoDefault = false;
				}
			}
		}

		/// <summary>
		/// Colors are applied in layers, each overriding the previous one: alternating default
		/// colors by row parity, the column's theme colors, the index-row colors, then any
		/// conditional format. Highlighted cells are skipped entirely so their fade colors stay
		/// visible, and errors are logged.
		/// </summary>
		private void GridFinancialIndicators_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			try
			{
				iGCell igcell = this.xGridFinancialIndicators.Cells[e.RowIndex, e.ColIndex];
				if (!this.IsHighlighted(igcell.RowKey, igcell.ColKey))
				{
					e.BackColor = ((igcell.RowIndex % 2 == 0) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2);
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
					// The button column keeps only the alternating default colors.
					if (!(igcell.ColKey == "dynamic_details"))
					{
						clsMarketWatchColumnColor clsMarketWatchColumnColor = null;
						AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(igcell.ColKey, true);
						if (columnInfo == null)
						{
							// A column unknown to AvailableColumnsService, or a theme color
							// outside the four cases below, keeps the default colors set above.
							return;
						}
						switch (columnInfo.ThemeColor)
						{
						case ColumnColor.DefaultColor:
							clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
							break;
						case ColumnColor.UpColor:
							clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
							break;
						case ColumnColor.DownColor:
							clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
							break;
						case ColumnColor.PriceColor:
							clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
							break;
						}
						if (clsMarketWatchColumnColor == null)
						{
							return;
						}
						e.BackColor = ((e.RowIndex % 2 == 0) ? clsMarketWatchColumnColor.Even_BackColor : clsMarketWatchColumnColor.Odd_BackColor);
						e.ForeColor = ((e.RowIndex % 2 == 0) ? clsMarketWatchColumnColor.Even_ForeColor : clsMarketWatchColumnColor.Odd_ForeColor);
						if (MarketsInfoService.Instance.IsIndex(igcell.RowKey))
						{
							e.BackColor = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
							e.ForeColor = ObtaRia.Main.CurrentTheme.Grid_Index_ForeColor;
						}
						ConditionalFormattingInfo conditionalFormatForColumn = this.nconditionalFormattingExecutive.GetConditionalFormatForColumn(igcell.ColKey);
						if (conditionalFormatForColumn != null)
						{
							FormatInfo formatInfo = ConditionalFormattingService.ProcessingCondition(ConversionUtils.ToString(igcell.Value), conditionalFormatForColumn);
							if (formatInfo != null && (formatInfo.ApplyWay == FormattingTypeEnum.BackAndForeColors || formatInfo.ApplyWay == FormattingTypeEnum.Text))
							{
								// A conditional back color equal to the theme's color-picker
								// default is not applied, so the column's own back color stays,
								// while the fore color is applied in every case.
								if (formatInfo.BackColorValue.ToArgb() != ObtaRia.Main.CurrentTheme.ColorPicker_default_BackColor.ToArgb())
								{
									e.BackColor = formatInfo.BackColorValue;
								}
								e.ForeColor = formatInfo.ForeColorValue;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Lets a conditional format replace what a cell shows: Text replaces the displayed text,
		/// and Image clears the text and shows an image whose index is the format's index offset by
		/// 3. Any other ApplyWay leaves the contents unchanged.
		/// </summary>
		private void IGrid_CellDynamicContents(object sender, iGCellDynamicContentsEventArgs e)
		{
			try
			{
				iGCell igcell = this.xGridFinancialIndicators.Cells[e.RowIndex, e.ColIndex];
				ConditionalFormattingInfo conditionalFormatForColumn = this.nconditionalFormattingExecutive.GetConditionalFormatForColumn(igcell.ColKey);
				if (conditionalFormatForColumn != null)
				{
					FormatInfo formatInfo = ConditionalFormattingService.ProcessingCondition(ConversionUtils.ToString(igcell.Value), conditionalFormatForColumn);
					if (formatInfo != null)
					{
						switch (formatInfo.ApplyWay)
						{
						case FormattingTypeEnum.Text:
							e.Text = formatInfo.TextValue;
							break;
						case FormattingTypeEnum.Image:
							e.Text = "";
							e.ImageIndex = formatInfo.ImageIndex + 3;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Hides the symbol tooltip only when xMouseInCell is set, then clears the flag.
		/// </summary>
		private void IGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			try
			{
				if (this.xMouseInCell)
				{
					this.xMouseInCell = false;
					ToolTipService.Instance.Hide(ToolTipType.Symbol_Tooltip);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Draws each row's button into the button cell's bounds with the translated "Click Here"
		/// text. Cells without a stored button, such as rows added outside AddCompany, draw
		/// nothing.
		/// </summary>
		private void IGrid1_CustomDrawCellForeground(object snder, iGCustomDrawCellEventArgs e)
		{
			try
			{
				iGCell igcell = this.xGridFinancialIndicators.Cells[e.RowIndex, e.ColIndex];
				if (igcell.RowKey != null)
				{
					if (igcell.ColKey == "dynamic_details" && this.xRowsDynamicButtons.ContainsKey(igcell.RowKey + "_" + igcell.ColKey))
					{
						CustomGridButton customGridButton = this.xRowsDynamicButtons[igcell.RowKey + "_" + igcell.ColKey];
						customGridButton.ClientRectangle = e.Bounds;
						customGridButton.Text = this.xClickHereMessage;
						customGridButton.DrawMe(e.Graphics);
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Removes the subscription taken in the constructor, so the quote service no longer pushes
		/// updates to a disposed control.
		/// </summary>
		private void FinancialReportAllFinancialIndicatorsControl_Disposed(object sender, EventArgs e)
		{
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}

		/// <summary>
		/// Returns a copy, so the caller cannot change this control's symbol set.
		/// </summary>
		public HashSet<string> QuoteSymbols()
		{
			if (this.nsymbolsHash == null)
			{
				return new HashSet<string>();
			}
			return new HashSet<string>(this.nsymbolsHash);
		}

		/// <summary>
		/// The requested columns are every key in nCols plus "SE".
		/// </summary>
		public HashSet<string> QuoteRealTimeColumns()
		{
			return new HashSet<string>(this.nCols)
			{
				"SE"
			};
		}

		public string QuoteFilterID()
		{
			return "financial_report_all_financial_indecators";
		}

		/// <summary>
		/// Writes pushed quote fields into matching cells. Updates that arrive after disposal or
		/// before the window handle exists are dropped, and only symbols in nsymbolsHash and
		/// columns present in the grid with a non-null original value are used.
		/// </summary>
		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			if (this.IsDisposed || !this.IsHandleCreated)
			{
				return;
			}
			foreach (QuoteMessage quoteMessage in updates)
			{
				if (quoteMessage.CompanyInfo != null)
				{
					string symbol = quoteMessage.CompanyInfo.Symbol;
					if (this.nsymbolsHash.Contains(symbol))
					{
						bool marketClosed = false;
						FieldInfo fieldInfo;
						// When the update marks the market as CLOSED, values are still written and
						// re-sorted, but the cell is not flashed.
						if (quoteMessage.ChangedData.TryGetValue("CLOSED", out fieldInfo))
						{
							marketClosed = fieldInfo.BooleanValue;
						}
						foreach (string columnKey in quoteMessage.ChangedData.Keys)
						{
							if (this.xGridFinancialIndicators.Cols.KeyExists(columnKey) && quoteMessage.ChangedData[columnKey].OriginalValue != null)
							{
								iGCell igcell = this.xGridFinancialIndicators.Cells[symbol, columnKey];
								string prevCellValue = ConversionUtils.ToString(igcell.Value);
								// The previous value is parsed from the cell's text, because cells
								// store formatted strings rather than numbers.
								double previousValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(prevCellValue);
								// Non-double fields count as 0, so a text change over a previous
								// value of 5 is flashed as a down move.
								double newValue = (quoteMessage.ChangedData[columnKey].Type == FieldType.Double) ? quoteMessage.ChangedData[columnKey].DoubleValue : 0.0;
								string formattedValue = quoteMessage.ChangedData[columnKey].FormattedValue;
								if (columnKey == "PeriodInterimConsolidated_Cmn_TOT_REVN" && !string.IsNullOrEmpty(formattedValue) && formattedValue != "NA" && quoteMessage.ChangedData[columnKey].Type == FieldType.Double)
								{
									// This revenue column is shown in millions: 2,500,000,000
									// becomes 2500, and the text is re-formatted from that number.
									double revenueInMillions = quoteMessage.ChangedData[columnKey].DoubleValue / 1000000.0;
									newValue = revenueInMillions;
									formattedValue = format.Instance.FormatField(columnKey, ConversionUtils.ToString(revenueInMillions), symbol);
								}
								igcell.Value = formattedValue;
								// Only a change in the shown text counts, so a repeat of the same
								// formatted value neither flashes nor re-sorts.
								if (!object.Equals(igcell.Value, prevCellValue))
								{
									if (!marketClosed)
									{
										bool isUpTrade = newValue > previousValue;
										this.UpdatePriceHighlightColor(igcell, symbol, columnKey, isUpTrade);
									}
									// The sorter gets the old text so it can reposition the row
									// whose value changed.
									this.nsortExecutive.CellValueChanged(igcell, prevCellValue);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The menu is attached to the grid and passed this control so its items can read the
		/// clicked company, the selection and the watchlists through the menu info methods.
		/// </summary>
		private void BuildSymbolContextMenu()
		{
			this.xNormalContextMenu = new ContextMenuSymbolControl(175, this);
			this.xNormalContextMenu.Opening += this.ContextMenuSymbol_Opening;
			this.xGridFinancialIndicators.ContextMenuStrip = this.xNormalContextMenu;
			this.xNormalContextMenu.AddItem_CompanyNameItem();
			this.xNormalContextMenu.AddItem_OpenInScreenItem();
			this.xNormalContextMenu.AddItem_ExportTo(false, false);
			this.xNormalContextMenu.AddItem_AddCompanyToWatchlist(true, this);
		}

		/// <summary>
		/// The menu is cancelled over the header and on an empty grid. In multi-selection the
		/// single-company items are hidden, and the watchlist list is reloaded on every opening so
		/// it stays current.
		/// </summary>
		private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
		{
			iGHdrRowCollection rows = this.xGridFinancialIndicators.Header.Rows;
			Point mouseLocation = this.xGridFinancialIndicators.MouseLocation;
			if (rows.FromY(mouseLocation.Y) != null)
			{
				e.Cancel = true;
				return;
			}
			if (this.xGridFinancialIndicators.Rows.Count == 0)
			{
				e.Cancel = true;
				return;
			}
			bool multiSelection = this.GetGrid().IsGridInMultiSelectionMode();
			this.xNormalContextMenu.ContextMenuSymbol_CompanyNameItem.Visible = !multiSelection;
			this.xNormalContextMenu.ContextMenuSymbol_OpenScreen.Visible = !multiSelection;
			this.xNormalContextMenu.ContextMenuSymbol_OpenScreen_Separator.Visible = !multiSelection;
			this.xNormalContextMenu.LoadAvailableWatchlists();
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			return AutoLinkColor.No;
		}

		/// <summary>
		/// The current row changed: its company goes to the screens linked to the screen that
		/// holds this control.
		/// </summary>
		private void ChangedRow()
		{
		    TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent screen = FindForm() as TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent;
		    string symbol = GetCompanySymbol();
		    if (screen != null && symbol != null)
		        screen.PerformAutoLink(symbol);
		}

		/// <summary>
		/// Returns the current row's key, or null when the grid is empty, when several cells are
		/// selected, or when the current row has no key.
		/// </summary>
		public string GetCompanySymbol()
		{
			if (this.xGridFinancialIndicators.Rows.Count < 1)
			{
				return null;
			}
			if (this.GetGrid().IsGridInMultiSelectionMode() || this.xGridFinancialIndicators.Rows[this.xGridFinancialIndicators.CurRowIndex].Key == null)
			{
				return null;
			}
			return this.xGridFinancialIndicators.Rows[this.xGridFinancialIndicators.CurRowIndex].Key;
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
			return this.xGridFinancialIndicators;
		}

		/// <summary>
		/// Goes through SetWatchList, so the offline warning and the column rebuild apply here too.
		/// </summary>
		public void SelectWatchlist(string watchlistID)
		{
			this.SetWatchList(watchlistID);
		}

		/// <summary>
		/// Without multi-selection, returns a single entry holding whatever GetCompanySymbol
		/// returns. With multi-selection, collects the keys of visible rows from both the selected
		/// cells and the selected rows, skipping empty keys.
		/// </summary>
		public List<string> GetSelectedSymbols()
		{
			List<string> list = new List<string>();
			if (this.xGridFinancialIndicators == null)
			{
				return list;
			}
			if (!this.GetGrid().IsGridInMultiSelectionMode())
			{
				list.Add(this.GetCompanySymbol());
				return list;
			}
			if (this.xGridFinancialIndicators.SelectedCells != null)
			{
				foreach (iGCell igcell in this.xGridFinancialIndicators.SelectedCells)
				{
					if (igcell.Row.Visible)
					{
						string rowKey = igcell.RowKey;
						if (!string.IsNullOrEmpty(rowKey))
						{
							list.Add(rowKey);
						}
					}
				}
			}
			if (this.xGridFinancialIndicators.SelectedRows != null)
			{
				foreach (iGRow igrow in this.xGridFinancialIndicators.SelectedRows)
				{
					if (igrow.Visible)
					{
						string key = igrow.Key;
						if (!string.IsNullOrEmpty(key))
						{
							list.Add(key);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// components is the container created in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The two fixed columns that start every column set, ahead of the group's indicator keys.
		/// </summary>
		private readonly List<string> nHeaderColumns = new List<string>
		{
			"SymbolAndAbbr",
			"CompanyName"
		};

		private List<string> nCols = new List<string>();

		/// <summary>
		/// Set by the FinancialIndicatorsGroupedCategory setter and applied to the sorter by
		/// InitGridColumns.
		/// </summary>
		private FinancialReportSortingType xSortingType = FinancialReportSortingType.Descending;

		private FinancialIndicatorsGroupedCategory xGroupedCategory;

		private string xInstanceID = string.Empty;

		/// <summary>
		/// Supplies the conditional format for each column key, read by both the formatting and
		/// contents handlers.
		/// </summary>
		private FinancialReportAllIndicatorsDynamicReport nconditionalFormattingExecutive = new FinancialReportAllIndicatorsDynamicReport();

		/// <summary>
		/// Created in the constructor once the grid exists; every grid rebuild resets its sort
		/// items.
		/// </summary>
		private FinancialReportAllIndicatorsGridSorter nsortExecutive;

		private string xClickHereMessage = TcTextTranslation.ArabizingFormText("Click Here", 10);

		/// <summary>
		/// One button per row, keyed "rowKey_dynamic_details"; cleared on each online SetWatchList
		/// call and filled by AddCompany.
		/// </summary>
		private Dictionary<string, CustomGridButton> xRowsDynamicButtons = new Dictionary<string, CustomGridButton>();

		private CustomGrid xGridFinancialIndicators;

		private WarningMessageControl xWarningMassage;

		private Common.AsyncWorker.clsRequestInfo xDetailsMessageAsyncWorkerRequestInfo;

		/// <summary>
		/// The watchlist symbols after filtering; it limits both the quote subscription and which
		/// updates PushQuoteUpdates applies.
		/// </summary>
		private HashSet<string> nsymbolsHash = new HashSet<string>();

		/// <summary>
		/// Maps the row key joined with the column key to whether that cell is currently flashed.
		/// </summary>
		private Dictionary<string, bool> nisHighlightedColumn = new Dictionary<string, bool>();

		private bool xMouseInCell;

		private ContextMenuSymbolControl xNormalContextMenu;
	}
}
