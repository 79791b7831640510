/*
 * Shows financial indicators for one company as caption and value pairs in a grid, with a link
 * label below that opens a fuller financial data screen. The constructor builds and lays out both
 * controls. SetColumns fills the caption cells and remembers, by financial column key, the value
 * cell beside each caption. SnapShotRecieved writes incoming field values into those remembered
 * cells, so it only has an effect after SetColumns has run. GetHeight predicts the height a host
 * needs for the same row count, including the 34 pixels that the SizeChanged handler reserves for
 * the link area.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using ObtaRia;
using Common;
using FormattingUtilityAl = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.InstantDetailedQuote {
	public class InstantDetailedQuoteFinancialIndicatorsControl : UserControl {
		CustomGrid igrdFinancialIndicators;
		CustomLinkLabel _linkMoreFinancialData;
		private string companySymbol;
		private IContainer components;

		/// <summary>
		/// SetColumns reads columnsNeededWidth by indexes 0 to Count-1, so the dictionary needs
		/// consecutive keys starting at 0, or the lookup throws KeyNotFoundException.
		/// </summary>
		public InstantDetailedQuoteFinancialIndicatorsControl(Dictionary<int, int> columnsNeededWidth) {
			_columnKeyVsCells = new Dictionary<string, iGCell>();
			_columnKeyVsCaption = new Dictionary<string, string>();

			_columnsNeededWidth = columnsNeededWidth;

			BackColor = Color.Yellow;

			InitializeComponent();

			InitDesigner();

			// Runs once here for the initial placement, then again after every resize through the
			// SizeChanged handler.
			UpdateLayout();

			SizeChanged += InstantDetailedQuoteFinancialIndicatorsControl_SizeChanged;
		}

		public string CompanySymbol {
			get { return companySymbol; }
			// The setter rebuilds the link text with the company's name; InitDesigner builds that
			// text before any symbol is set.
			set {
				companySymbol = value;
				_linkMoreFinancialData.Text = string.Format(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Key Indicators of <b>{0}</b>", eTranslationType.GeneralReport), MarketsInfoService.Instance.GetCompanyName(CompanySymbol));
			}
		}

		private void InitDesigner()
		{
			igrdFinancialIndicators						= new CustomGrid();
			_linkMoreFinancialData						= new CustomLinkLabel();

			((ISupportInitialize)(igrdFinancialIndicators)).BeginInit();
			SuspendLayout();

			igrdFinancialIndicators.RowHeader.Visible	= false;
			igrdFinancialIndicators.Header.Visible		= false;
			igrdFinancialIndicators.HotTracking			= false;
			igrdFinancialIndicators.LayoutObject.Flags	= iGLayoutFlags.RowCursor | iGLayoutFlags.ColCursor | iGLayoutFlags.SelCells;

			igrdFinancialIndicators.Location			= new Point(0, 0);
			igrdFinancialIndicators.Name				= "igrdFinancialIndicators";

			igrdFinancialIndicators.PageCapacity				= 300;
			igrdFinancialIndicators.ShowHorizontalGridlines		= true;
			igrdFinancialIndicators.ShowVerticalGridlines		= true;
			igrdFinancialIndicators.SingleClickEdit				= true;
			igrdFinancialIndicators.TreeCol						= null;
			igrdFinancialIndicators.SelectionMode				= iGSelectionMode.Row;
			igrdFinancialIndicators.BorderStyle					= iGBorderStyle.Flat;

			igrdFinancialIndicators.Grid_Selection_ForeColor	= Color.Empty;
			igrdFinancialIndicators.SelCellsForeColor			= Color.Empty;
			igrdFinancialIndicators.SelCellsForeColorNoFocus	= Color.Empty;

			igrdFinancialIndicators.BorderWidth					= 1;
			igrdFinancialIndicators.BorderStyle					= iGBorderStyle.Flat;
			igrdFinancialIndicators.BorderColor					= ObtaRia.Main.CurrentTheme.Grid_BorderColor;

			igrdFinancialIndicators.BackColor					= ObtaRia.Main.CurrentTheme.Grid_BackColor;
			igrdFinancialIndicators.ForeColor					= ObtaRia.Main.CurrentTheme.Grid_ForeColor;

			igrdFinancialIndicators.HorizontalGridlinesColor
				= igrdFinancialIndicators.VerticalGridlinesColor
				= ObtaRia.Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;

			igrdFinancialIndicators.ShowHLastRowLine			= true;
			igrdFinancialIndicators.GroupRowColor				= igrdFinancialIndicators.HorizontalGridlinesColor;
			igrdFinancialIndicators.GridLines.ExtendMode		= iGGridLinesMode.Extend;

			igrdFinancialIndicators.GridLines.VerticalLastCol.Width = 0;

			igrdFinancialIndicators.FollowGlobalSettings		= false;

			// This later assignment replaces the Row mode set above, so the grid uses Free
			// selection.
			igrdFinancialIndicators.SelectionMode				= iGSelectionMode.Free;
			igrdFinancialIndicators.NonResizableFont			= true;

			igrdFinancialIndicators.CellDynamicFormatting		+= IGrid1_CellDynamicFormatting;

			_linkMoreFinancialData.BackColor					= Color.Transparent;
			// This position is provisional; the SizeChanged handler sets the final size and places
			// the link 5 pixels below the grid.
			_linkMoreFinancialData.Location						= new Point(0, igrdFinancialIndicators.Bottom + 5);
			_linkMoreFinancialData.Size							= new Size(igrdFinancialIndicators.Width, 26);
			_linkMoreFinancialData.Text							= string.Format(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Key Indicators of <b>{0}</b>", eTranslationType.GeneralReport), MarketsInfoService.Instance.GetCompanyName(CompanySymbol));
			_linkMoreFinancialData.NonResizableFont				= true;
			_linkMoreFinancialData.Click						+= LinkMoreFinancialData_Click;

			Controls.Add(igrdFinancialIndicators);
			Controls.Add(_linkMoreFinancialData);

			((ISupportInitialize)(igrdFinancialIndicators)).EndInit();
			ResumeLayout(false);
		}

		void UpdateLayout()
		{
			// Resetting both Lefts to 0 first makes the mirroring below start from the same base
			// on every call, so repeated resizes don't flip positions back and forth.
			igrdFinancialIndicators.Left= 0;
			_linkMoreFinancialData.Left = 0;

			if (!GlobalFlags.IsArabic)
				return;

			RightToLeft = RightToLeft.Yes;
			igrdFinancialIndicators.RightToLeft = RightToLeft.Yes;

			// Mirrors each child horizontally: new left = Width - child width - left. For example,
			// a 100-wide child at left 0 in a 400-wide control moves to left 300.
			foreach (Control c in Controls)
				c.Location = new Point(Width - c.Width - c.Left, c.Top);
		}

		readonly Dictionary<string, iGCell>	_columnKeyVsCells;
		readonly Dictionary<string, string>	_columnKeyVsCaption;
		readonly Dictionary<int, int>		_columnsNeededWidth; // <Column Index, NeededWidth>

		public void SetColumns() {
			_columnKeyVsCells.Clear();
			_columnKeyVsCaption.Clear();

			igrdFinancialIndicators.Rows.Clear();
			igrdFinancialIndicators.Cols.Clear();

			var financialColumnsKeys = FinancialColumnService.Instance.GetPredifinedFinancialColumns();

			// Columns = 2 * Number of Columns because of adding caption columns
			int numColumns	= ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.NumberOfColumns * 2;
			// With 3 configured columns there are 6 grid columns and 3 pairs per row, so 10 keys
			// give ceil(10/3) = 4 rows.
			int numRows		= (int)Math.Ceiling(financialColumnsKeys.Count / (double)(numColumns / 2));


			// One grid column is created per width entry, named Property1 to PropertyN in index
			// order, so the grid column count follows this dictionary.
			for (int i = 0; i < _columnsNeededWidth.Values.Count; i++)
				igrdFinancialIndicators.AddDefaultColumn("Property" + (i + 1), "Property" + (i + 1), _columnsNeededWidth[i], true, false, false).CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

			for (var j = 0; j < numRows; j++)
				igrdFinancialIndicators.Rows.Add();

			int rowIndex	= 0;
			int columnIndex = 1;

			// A key without a financial column is skipped without advancing the position. The next
			// caption takes its slot, and the last rows may stay partly empty because numRows
			// counted every key.
			for (int i = 0; i < financialColumnsKeys.Count; i++)
			{
				var columnKey		= financialColumnsKeys[i];
				var financialColumn = FinancialColumnService.Instance.GetFinancialColumn(columnKey);

				if (financialColumn == null)
					continue;

				igrdFinancialIndicators.Rows[rowIndex].Cells["Property" + columnIndex].Value = financialColumn.Caption;

				// If a key repeats, only its first value cell is kept, so updates go to that cell
				// alone.
				if (!_columnKeyVsCells.ContainsKey(columnKey))
					_columnKeyVsCells.Add(columnKey, igrdFinancialIndicators.Rows[rowIndex].Cells["Property" + (columnIndex + 1)]);

				// Stores the key of the caption under a name such as "0_Property3", meaning row 0,
				// caption column Property3.
				if (!_columnKeyVsCaption.ContainsKey(rowIndex.ToString() + "_Property" + columnIndex))
					_columnKeyVsCaption.Add(rowIndex.ToString() + "_Property" + columnIndex, columnKey);

				columnIndex = columnIndex + 2;

				// Captions go in Property1, 3, 5 and values in the column after each. With 6
				// columns, index 7 passes the limit and wraps to Property1 on the next row.
				if (columnIndex >= numColumns)
				{
					rowIndex++;
					columnIndex = 1;
				}
			}
		}

		/// <summary>
		/// This method is static so a host can size the control before creating it. It returns 0
		/// when the indicators are hidden.
		/// </summary>
		public static int GetHeight() {
			if (!ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.ShowFinancialIndicators)
				return 0;

			// Measure the Height of the row
			int rowHeight;

			var fontBoldHeight = TextRenderer.MeasureText("Test", Main.CurrentTheme.NormalNumberFont.Font);
			rowHeight = (int) Math.Ceiling(fontBoldHeight.Height*1.05);
			// The row height is at least 21 pixels, or 105% of the tallest measured text. For
			// example, a caption 18 pixels tall gives ceil(18.9) = 19, so 21 is used.
			rowHeight = Math.Max(21, rowHeight);

			var financialColumnsKeys = FinancialColumnService.Instance.GetPredifinedFinancialColumns();

			for (var i = 0; i < financialColumnsKeys.Count; i++)
			{
				var columnKey = financialColumnsKeys[i];
				var financialColumn = FinancialColumnService.Instance.GetFinancialColumn(columnKey);

				if (financialColumn == null)
					continue;

				var columnSize = TextRenderer.MeasureText(financialColumn.Caption, Main.CurrentTheme.NormalFont.Font);

				var calHeight = (int)Math.Ceiling(columnSize.Height * 1.05);
				rowHeight = Math.Max(rowHeight, calHeight);
			}

			// Columns = 2 * Number of Columns because of adding caption columns
			int numColumns	= ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.NumberOfColumns*2;
			int numRows		= (int)Math.Ceiling(financialColumnsKeys.Count / (double)(numColumns / 2));

			// The 34 added here matches the height that the SizeChanged handler keeps below the
			// grid for the link.
			return numRows*rowHeight + 34;
		}

		public void SnapShotRecieved(ConcurrentDictionary<string, FieldInfo> update) {
			var keys = update.Keys;

			foreach (var field in keys) {
				var fieldKey = field.ToLower();

				// A field matches only when its lowercased name equals a stored financial column
				// key exactly.
				if (!_columnKeyVsCells.ContainsKey(fieldKey))
					continue;

				var cell = _columnKeyVsCells[fieldKey];

				// An empty original value is ignored, so the cell keeps its previous value instead
				// of being cleared.
				if (string.IsNullOrEmpty(update[field].OriginalValue))
					continue;

				var newValue = update[field].FormattedValue;

				if (field == "Lst.EarningsDate.c2")
				{
					if (!string.IsNullOrEmpty(newValue) && newValue != "-" && update[field].Type == FieldType.Double)
					{
						// For this field a double value is divided by 1,000,000 and formatted
						// again for the company; for example, 2,500,000 becomes 2.5 before
						// formatting.
						var value = update[field].DoubleValue / 1000000;

						newValue = FormattingUtilityAl.Instance.FormatField(field, ConversionUtils.ToString(value), CompanySymbol);
					}
				}

				cell.Value = newValue;
			}
		}

		private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			// Even column indexes hold captions and get the normal font. Odd indexes hold values
			// and get the number font. Rows alternate between the two theme background colors.
			e.Font = e.ColIndex % 2 == 0
				? Main.CurrentTheme.NormalFont.Font
				: Main.CurrentTheme.NormalNumberFont.Font;
			e.BackColor = e.RowIndex % 2 != 0
				? Main.CurrentTheme.Grid_DefaultColumnBackColor2
				: Main.CurrentTheme.Grid_DefaultColumnBackColor1;
		}

		private void LinkMoreFinancialData_Click(object sender, EventArgs e) {
			DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(CompanySymbol));
		}

		private void InstantDetailedQuoteFinancialIndicatorsControl_SizeChanged(object sender, EventArgs e) {
			// For example, a height of 200 gives a 166-pixel grid and a 21-pixel link at top 171,
			// which leaves room up to 192.
			igrdFinancialIndicators.Size = new Size(Width, Height - 34);
			_linkMoreFinancialData.Size = new Size(Width, 21);
			_linkMoreFinancialData.Top = igrdFinancialIndicators.Bottom + 5;

			UpdateLayout();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This runs after the constructor's yellow color is set, so the control ends up with a
		/// transparent background.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
		}
	}
}
