/*
 * Shows the closed positions of one TradeStation account in a read-only grid and reloads them on
 * demand. When the form loads, or Refresh is clicked, the loading panel appears and
 * RefreshAccounts runs on a thread-pool thread through an asynchronous delegate. Its response is
 * posted back to the UI thread through the main form's BeginInvoke, where an error is shown if
 * needed and the loading panel is hidden. Rows are filled only when AccountsRefreshed is invoked
 * on this screen. The dialog registers with the service when it is constructed and unregisters
 * when it is closing.
 */
namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
	using FenvoVo.AutoHideToolbar;
	using FenvoVo.CustomControls;
	using FenvoVo.CustomControls.ChartDrawingProperty;
	using FenvoVo.CustomControls.CustomButton;
	using FenvoVo.CustomControls.CustomGridControl;
	using Common;
	using Common.Market;
	using TickerChartLive.Services.ApplicationProperties;
	using TickerChartLive.Services.ApplicationsSharedMethods;
	using TickerChartLive.Services.AvailableColumns;
	using TickerChartLive.Services.Grid;
	using TickerChartLive.Services.Markets;
	using TickerChartLive.Services.Trading.TradeStation;
	using TickerChartLive.Views.Controls.CustomGridContainer;
	using TickerChartLive_Properties;
	using EvteRio.Windows.iGridLib;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using EvteRio.Windows.iGridLib.Collections;

	public class TradeStationAccountTransactionsDialog : CustomForm, ITradeStationBuyAndSellScreen
	{
		private CustomAutoHideToolbar customAutoHideToolbar001;
		private CustomGridContainerControl customGridContainerControl;

		/// <summary>
		/// Reads through the container on every access, so it throws until InitDesigner has created
		/// customGridContainerControl; InitGrid and the formatting handler therefore depend on that
		/// call having run first.
		/// </summary>
		private CustomGrid gridAccountTransactions
		{
			get { return customGridContainerControl.MainGrid; }
		}

		private CustomPanel panelInfo;
		private CustomLoadingPanel panelLoading;
		private CustomButton btnClose;

		/// <summary>
		/// Account key passed to the service both for the title's display name and for the closed
		/// positions loaded into the grid.
		/// </summary>
		private string _accountName;
		private FlatAutoHideToolbarItem flatAutoHideToolbarItemRefreshTransactions;

		private IContainer components;

		#region Delegates

		/// <summary>
		/// Matches RefreshTradeStationTransactions so it can be started asynchronously with
		/// BeginInvoke.
		/// </summary>
		private delegate void CallHub_Delegate(Refresh_Delegate callBack);

		/// <summary>
		/// Matches Refresh_CallBack, the method marshalled back to the UI thread with the service
		/// response.
		/// </summary>
		private delegate void Refresh_Delegate(TradeStationResponse response);

		#endregion

		#region Init

		public TradeStationAccountTransactionsDialog(string accountName)
		{
			_accountName = accountName;
			TradeStationService.Instance.RegisterBuyAndSellScreen(this);

			// InitializeComponent must come first: it sets the 647x400 client size that
			// InitDesigner uses to size the loading panel, the grid and the button position.
			InitializeComponent();
			InitDesigner();

			ShowMaxButton = false;
			ShowMinButton = false;
			IsResizable = false;

			// Text and mirroring need the controls created by InitDesigner, so these calls cannot
			// move above it.
			SetControlsText();
			SetControlsDirection();

			InitFlatToolbar();
			InitGrid();

			Load += TradeStationAccountTransactions_Load;
			Closing += TradeStationAccountTransactions_Closing;
		}

		private void InitializeComponent()
		{
			components = new Container();
			ClientSize = new Size(647, 400);
			Text = "TradeStationAccountTransactionsDialog";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitDesigner()
		{
			// All controls are built by hand here. BeginInit/EndInit and
			// SuspendLayout/ResumeLayout(false) keep the grid and the layout from updating until
			// everything has been added, and false skips an immediate layout pass.
			BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;

			customAutoHideToolbar001 = new CustomAutoHideToolbar();
			customGridContainerControl = new CustomGridContainerControl();
			btnClose = new CustomButton();
			panelLoading = new CustomLoadingPanel();

			((System.ComponentModel.ISupportInitialize)(gridAccountTransactions)).BeginInit();
			SuspendLayout();
			// 
			// customAutoHideToolbar001
			// 
			customAutoHideToolbar001.Dock = DockStyle.Top;
			customAutoHideToolbar001.Location = new System.Drawing.Point(0, 0);
			customAutoHideToolbar001.Name = "customAutoHideToolbar001";
			customAutoHideToolbar001.Padding = new Padding(5);
			customAutoHideToolbar001.Size = new Size(647, 30);
			customAutoHideToolbar001.TabIndex = 24;
			customAutoHideToolbar001.TabStop = true;
			// 
			// panelLoading
			// 
			panelLoading.Location = new System.Drawing.Point(5, 63);
			// Derived from the form size, for example 647 - 10 = 637 wide and 400 - 68 = 332 high,
			// placed below the toolbar.
			panelLoading.Size = new Size(Width - 10, Height - 68);
			panelLoading.BorderStyle = BorderStyle.FixedSingle;
			// 
			// gridAccountTransactions
			// 
			customGridContainerControl.Dock = DockStyle.Fill;
			gridAccountTransactions.BorderStyle = iGBorderStyle.Sunken;
			gridAccountTransactions.BorderColor = gridAccountTransactions.HorizontalGridlinesColor;
			gridAccountTransactions.Header.Height = 25;
			gridAccountTransactions.RowResizeMode = iGRowResizeMode.None;
			gridAccountTransactions.HorizontalGridlinesColor = SystemColors.ControlDark;
			gridAccountTransactions.HotTracking = false;
			gridAccountTransactions.LayoutObject.Flags =
				iGLayoutFlags.HorizontalStacking | iGLayoutFlags.VerticalStacking |
				iGLayoutFlags.LineWidth_0;
			gridAccountTransactions.Location = new System.Drawing.Point(5, 63);
			gridAccountTransactions.Name = "gridAccountTransactions";
			gridAccountTransactions.PageCapacity = 300;
			gridAccountTransactions.Size = new Size(Width - 10, Height - 115);
			gridAccountTransactions.TabIndex = 23;
			gridAccountTransactions.SelCellsForeColor = Color.Empty;
			gridAccountTransactions.SelCellsForeColorNoFocus = Color.Empty;
			gridAccountTransactions.SelectionMode = iGSelectionMode.MultiExtended;
			gridAccountTransactions.SingleClickEdit = true;
			gridAccountTransactions.VerticalGridlinesColor = SystemColors.ControlDark;
			// 
			// gridAccountTransactions DynamicCellFormatting event
			// 
			gridAccountTransactions.CellDynamicFormatting += CustomGridAccountTransactionsOnCellDynamicFormatting;
			// 
			// btnDone
			// 
			btnClose.Size = new Size(75, 22);
			// Centres the button horizontally with integer division: with the form at X 0 and 647
			// wide, 0 + 323 - 37 gives 286.
			btnClose.Location = new System.Drawing.Point(Location.X + Width / 2 - btnClose.Width / 2, 365);
			btnClose.Name = "btnDone";
			btnClose.TabIndex = 6;
			btnClose.NonResizableFont = true;
			btnClose.Click += BtnCloseClicked;
			// 
			// TradeStationAccountTransactionsDialog
			// 
			Controls.Add(customGridContainerControl);
			Controls.Add(customAutoHideToolbar001);
			Controls.Add(panelLoading);
			Controls.Add(btnClose);

			((System.ComponentModel.ISupportInitialize)(gridAccountTransactions)).EndInit();
			ResumeLayout(false);
		}

		private void SetControlsDirection()
		{
			// Only the Arabic interface is mirrored; otherwise the controls keep their default
			// left-to-right layout.
			if (!GlobalFlags.IsArabic)
				return;

			RightToLeft = System.Windows.Forms.RightToLeft.Yes;

			ControlMirroringUtils.MirrorControls(new Control[] { customAutoHideToolbar001, gridAccountTransactions, panelLoading, btnClose }, false, false);
		}

		private void SetControlsText()
		{
			// The translated title is a format string whose placeholder receives the account's
			// display name from the service.
			TitleText = string.Format(TcTextTranslation.ArabizingFormText("TradeStationAccountTransactions", 0),
				TradeStationService.Instance.Accounts.GetName(_accountName));
			btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 9);
		}

		private void InitGrid()
		{
			gridAccountTransactions.RowHeader.Visible = false;

			// Columns come from the column catalogue for this owner. Name and Symbol get a symbol
			// icon, and every other column is created plain.
			AvailableColumnInfo[] columnsInfoList =
				TradeStationAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.TradeStationAccountTransactions, AvailableColumnCategory.None);
			for (int i = 0; i < columnsInfoList.Length; i++)
			{
				AvailableColumnInfo columnInfo = columnsInfoList[i];

				iGCol grdCol_Transaction;
				switch (columnInfo.Name)
				{
					// The Name and Symbol columns carry a symbol icon, with different numbers
					// passed to ColumIconDetails; every other column is a plain default column.
					case "Name": // Name
						grdCol_Transaction = gridAccountTransactions.AddColumnWithIcons(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont,
							new List<ColumIconDetails>()
							{
								new ColumIconDetails(GridIconType.SymbolIcon, 1)
							}, true, false);
						break;

					case "Symbol":
						grdCol_Transaction = gridAccountTransactions.AddColumnWithIcons(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont,
							new List<ColumIconDetails>()
							{
								new ColumIconDetails(GridIconType.SymbolIcon, 2)
							}, true, false);
						break;

					default:
						grdCol_Transaction = gridAccountTransactions.AddDefaultColumn(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont,
							true, false);
						break;
				}
				// Sorting, grouping and moving are turned off so each column keeps its position;
				// DoResize_CustomGridAccountTransactions sets widths by index 0 to 3.
				grdCol_Transaction.SortType = iGSortType.None;
				grdCol_Transaction.AllowGrouping = false;
				grdCol_Transaction.AllowMoving = false;
			}

			// These application grid settings run after InitDesigner and replace the gridline
			// colours set there.
			gridAccountTransactions.ShowVerticalGridlines =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
			gridAccountTransactions.VerticalGridlinesColor =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
			gridAccountTransactions.ShowHorizontalGridlines =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
			gridAccountTransactions.HorizontalGridlinesColor =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

			gridAccountTransactions.UseSelectionCustomSettings =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			gridAccountTransactions.Grid_Selection_BackColor =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			gridAccountTransactions.Grid_Selection_ForeColor =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			gridAccountTransactions.Grid_Selection_BorderColor =
				ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
			gridAccountTransactions.HighlightSelCells = true;
		}

		private void CustomGridAccountTransactionsOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			// The colours are read from the application properties on every formatting call, so a
			// change to the grid colours shows on the next repaint.
			clsMarketWatchColumnColor columnColor =
				new clsMarketWatchColumnColor(
					ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
					ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
					ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
					ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

			// Rows where RowIndex % 2 is not 1 get the Odd back colour and Even fore colour. Row 0
			// gives 0, so it uses Odd_BackColor; row 1 uses Even_BackColor.
			e.BackColor = e.RowIndex % 2 != 1 ? columnColor.Odd_BackColor : columnColor.Even_BackColor;
			e.ForeColor = e.RowIndex % 2 != 1 ? columnColor.Even_ForeColor : columnColor.Odd_ForeColor;

			CustomGrid grdSender = ((CustomGrid)sender);
			iGCell cell = grdSender.Cells[e.RowIndex, e.ColIndex];
			// Profit is coloured by the raw number kept in AuxValue, not by its formatted text.
			// Zero counts as up, so 0.0 gets PriceUpColor and -0.5 gets PriceDownColor.
			if (cell.ColKey == "Profit" && cell.AuxValue != null)
			{
				if ((double)cell.AuxValue >= 0)
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
				else
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
			}
		}
		#endregion

		#region Tool bar

		private void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
				customAutoHideToolbar001.RightToLeft = RightToLeft.Yes;

			// The toolbar holds a single Refresh item, and clicking it starts the same request
			// that runs when the form loads.
			flatAutoHideToolbarItemRefreshTransactions = new FlatAutoHideToolbarItem
			{
				ItemText = TcTextTranslation.ArabizingFormText("Refresh", 2),
				TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
				ItemFont = ObtaRia.Main.CurrentTheme.NormalFont,
				ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh
			};
			flatAutoHideToolbarItemRefreshTransactions.Click += RefreshClicked;

			if (GlobalFlags.IsArabic)
				flatAutoHideToolbarItemRefreshTransactions.RightToLeft = RightToLeft.Yes;

			customAutoHideToolbar001.Controls.Add(flatAutoHideToolbarItemRefreshTransactions);
		}
		#endregion

		#region Form related operations

		//
		// Events
		//
		private void TradeStationAccountTransactions_Load(object sender, EventArgs eventArgs)
		{
			RequestAccountTransactionsInfo();
		}

		private void TradeStationAccountTransactions_Closing(object sender, CancelEventArgs cancelEventArgs)
		{
			// Unregistering here undoes the registration made in the constructor, so the closed
			// form no longer stays registered with the service.
			TradeStationService.Instance.UnRegisterBuyAndSellScreen(this);
		}

		#endregion

		#region Load method

		private void RefreshClicked(object sender, EventArgs eventArgs)
		{
			RequestAccountTransactionsInfo();
		}

		private void RequestAccountTransactionsInfo()
		{
			// The loading image stays up until Refresh_CallBack hides it in its finally block.
			panelLoading.ShowLoadingImage();

			CallHub_Delegate theDelegate = RefreshTradeStationTransactions;
			// Runs RefreshTradeStationTransactions on a thread-pool thread so the service call
			// does not block the UI. The callback travels as the argument, and the AsyncCallback
			// and state are both null.
			theDelegate.BeginInvoke(Refresh_CallBack, null, null);
		}

		private void RefreshTradeStationTransactions(Refresh_Delegate callBack)
		{
			// Runs off the UI thread. The result is posted through the main form's BeginInvoke
			// because the callback touches controls, which must happen on the UI thread.
			TradeStationResponse response = TradeStationService.Instance.RefreshAccounts(true);
			TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
		}

		private void Refresh_CallBack(TradeStationResponse response)
		{
			try
			{
				// Only failures are reported here; this callback does not fill the grid.
				if (!response.IsSuccess)
					TradeStationService.Instance.ShowErrorMessage(this, response);
			}
			finally
			{
				// The finally block hides the loading image even if showing the error throws.
				panelLoading.HideLoadingImage();
			}
		}

		private void FillAccountTransactionsInfo()
		{
			// The grid is rebuilt from scratch on every call, so repeated refreshes do not
			// duplicate rows.
			gridAccountTransactions.Rows.Clear();

			TradeStationClosedPositionInfo[] positions =
				TradeStationService.Instance.Accounts.GetAccountClosedPositions(_accountName);
			foreach (TradeStationClosedPositionInfo closedPosition in positions)
			{
				// A position whose symbol has no company info is skipped entirely and gets no row.
				CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(closedPosition.Symbol);
				if (companyInfo != null)
				{
					// Inserting at index 0 puts each new row on top, so positions appear in
					// reverse of the array order: A, B, C are shown as C, B, A.
					iGRow row = gridAccountTransactions.Rows.Insert(0);
					row.Cells["Profit"].Value = FormattingValuesUtilsForLive.Instance.FormatField("MarketWatch_Last", ConversionUtils.ToString(closedPosition.Profit), companyInfo.Symbol);
					// The unformatted profit is kept in AuxValue for the sign test in the cell
					// formatting handler.
					row.Cells["Profit"].AuxValue = closedPosition.Profit;
					row.Cells["Currency"].Value = closedPosition.Currency;

					row.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.SymbolIcon);
					row.Cells["Name"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.SymbolIcon);

					// Runs after each insert because adding a row can make the vertical scrollbar
					// appear, which changes the widths.
					DoResize_CustomGridAccountTransactions();
				}
			}
		}

		/// <summary>
		/// Assumes the grid has at least four columns. With the scrollbar visible, column 1 is 17
		/// pixels narrower, giving 617 instead of 634 in total, to leave room for the bar.
		/// </summary>
		private void DoResize_CustomGridAccountTransactions()
		{
			// If there's ScrollBar
			if (gridAccountTransactions.VScrollBar.Visible)
			{
				gridAccountTransactions.Cols[0].Width = 100;
				gridAccountTransactions.Cols[1].Width = 217;
				gridAccountTransactions.Cols[2].Width = 150;
				gridAccountTransactions.Cols[3].Width = 150;
			}
			else
			{
				gridAccountTransactions.Cols[0].Width = 100;
				gridAccountTransactions.Cols[1].Width = 234;
				gridAccountTransactions.Cols[2].Width = 150;
				gridAccountTransactions.Cols[3].Width = 150;
			}
		}

		private void BtnCloseClicked(object sender, EventArgs eventArgs)
		{
			Close();
		}
		#endregion

		#region ITradeStationBuyAndSellScreen Members
		public void AccountsRefreshed()
		{
			// Reloads the rows from the service's stored closed positions for this account.
			FillAccountTransactionsInfo();
		}

		/// <summary>
		/// The remaining interface members have empty bodies, so these notifications, including a
		/// close request through CloseScreen, change nothing in this dialog.
		/// </summary>
		public void AvailableExchangesChanged()
		{

		}

		public void CloseScreen()
		{

		}

		public void ConfirmationOrderStateChanged()
		{

		}

		public void PropertiesChanged(TradeStationBuySellProperties updatedProperties)
		{

		}
		#endregion
	}
}
