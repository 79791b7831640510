/*
 * Shows a docked, single-instance summary of one paper-trading account: a five-row label/value
 * grid next to a pie chart that splits the account's total value between cash capital and the
 * current value of its holdings. The static Instance method creates the screen on demand. The
 * constructor builds the controls, loads the saved default properties and registers with
 * PaperTradingService and QuotesTopicService, and the Load event fills the grid and chart. The
 * Refresh button reloads accounts on a worker thread and hands the result back to the UI thread,
 * while pushed quote updates change position prices, refill the figures and start a highlight fade
 * on the value cells. m_Properties is the state shared by every method: it holds the account ID
 * and the chart-hidden flag, and it is written back as the defaults when the form closes.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
	/// <summary>
	/// Acts as a broker dock screen, a buy-and-sell screen notified by PaperTradingService, and a
	/// quotes subscriber fed by QuotesTopicService.
	/// </summary>
	public class PaperTradingAccountBalanceScreen : BrokerDockContent, IScreen, IPaperTradingBuyAndSellScreen, IQuotesSubscriber
	{
		public override ScreenType Type {
			get { return ScreenType.PaperTradingAccountBalance; }
		}

		public override Size DefaultSize {
			get { return new Size(700, 330); }
		}

		public override string GetWatchlistID()
		{
			return null;
		}

		public override Trader TraderType {
			get { return Trader.Default; }
		}

		public override bool IsSingleInstance {
			get { return true; }
		}

		protected override bool IsScreenSpecificFeaturesAreAuthorized {
			get {
        // The screen's features are authorized only when the account balance feature is licensed
        // and the open-screen limit for this screen type has not been reached.
        if ( !Common.AuthorizationService.Instance.IsAuthorized( Common.FeatureType.TradingAccountBalanceScreen ) )
					return false;

				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
					return false;

				return true;
			}
		}

		protected override string GetPersistString()
		{
			// Joins the type name, a fixed separator value and the window GUID so the docking
			// layout can recreate this window.
			return this.GetType() + Convert.ToString(57 + (char) 2) + WindowGUID;
		}

		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			WindowTitleInfo retData = new WindowTitleInfo();
			retData.Title = new WindowTitleTextItem(this.CustomTitle);
			// A custom title takes priority, and the translated default title is used only when
			// the custom one is null or empty.
			if (string.IsNullOrEmpty(retData.Title.Text))
				retData.Title = new WindowTitleTextItem(GetWindowTitle());
			return retData;
		}

		private string GetWindowTitle() { return TcTextTranslation.ArabizingFormText("حساب ورقي", 14); }

		public clsProperties Properties {
			get { return GetProperties(); }
			set { SetProperties((clsPaperTradingAccountBalanceProperties) value); }
		}

		private TickerChartLive_Properties.clsPaperTradingAccountBalanceProperties m_Properties;
		public static PaperTradingAccountBalanceScreen _Instance;

		private FenvoVo.AutoHideToolbar.CustomAutoHideToolbar toolbar;
		internal FenvoVo.CustomControls.CustomGridControl.CustomGrid IGrid1;
		internal FenvoVo.CustomControls.CustomLoadingPanel CustomLoadingPanel1;
		internal TickerChartLive.Views.Controls.Trading.PaperTrading.PieChartControl PieChartControl1;
		internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel Panel2;
		private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem AutoHideToolBtnRefresh;
		public FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator _AutoHideToolBarRefresh_Seperator;

		private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem AutoHideToolBtnHideChart;
		public FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator _AutoHideToolBarHideChart_Seperator;

		private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem AutoHideToolBtnAccountSettings;
		public FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator _AutoHideToolBarAccountSettings_Seperator;

		private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem AutoHideToolBtnTransactions;
		private Font _BoldFont;
		private object syncObject;
		private System.ComponentModel.IContainer components;

		private PaperTradingAccountBalanceScreen()
		{
			// The lock object must exist before quote updates can arrive, because
			// HandleQuoteMessage locks on it.
			syncObject = new object();
			InitializeComponent();
			PaperTradingService.Instance.RegisterBuyAndSellScreen(this);
			// InitDesigner creates the grid, the pie chart and the panels, so every later step
			// that touches IGrid1 or PieChartControl1 must run after it.
			InitDesigner();

			// Starts from the saved default properties, which FormClosing writes back, so the
			// account and chart-hidden state carry over between sessions.
			m_Properties = (TickerChartLive_Properties.clsPaperTradingAccountBalanceProperties) TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsPaperTradingAccountBalanceProperties));

			SetControlsDirection();

			InitFlatToolbar();
			this.Toolbar = toolbar;

			InitGrid();
			this.AutoLinkButtonVisible = false;

			// Registers for quotes only after m_Properties is set, because QuoteSymbols
			// dereferences m_Properties to find the account's positions.
			QuotesTopicService.Instance.RegisterSubscriber(this);

			this.Load += new EventHandler(PaperTradingAccountBalanceScreen_Load);
			this.FormClosing += new FormClosingEventHandler(PaperTradingAccountBalanceScreen_FormClosing);
		}

		private void PaperTradingAccountBalanceScreen_FormClosing(object sender, FormClosingEventArgs e)
		{
			// GetProperties copies the current window state into m_Properties before it is stored
			// as the defaults for the next screen of this type.
			clsProperties properties = GetProperties();
			TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
			m_Properties.SetNeedSerializeDefaultProperties(true);

			// Unregisters from both services so that neither one calls into the screen after it
			// closes.
			PaperTradingService.Instance.UnRegisterBuyAndSellScreen(this);

			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}

		public static void Instance(TickerChartDocking.Docking.DockState dockSituation)
		{
			// Keeps one live screen: a new one is built and docked only when none exists or the
			// previous one was disposed, and otherwise the existing window is just focused.
			if ((_Instance == null) || _Instance.IsDisposed) {
				PaperTradingAccountBalanceScreen temp1 = new PaperTradingAccountBalanceScreen();
				temp1.AutoLink = TickerChartDocking.Docking.AutoLinkColor.AutoLinkColor_Black;
				TCDockContent.OpenDockableWindow(temp1, dockSituation);
				_Instance = temp1;
			}
			_Instance.FocusSingleInstanceWindow();
		}

		public static PaperTradingAccountBalanceScreen InternalInstance()
		{
			// Returns the shared screen, creating it without docking it, for callers that need the
			// object rather than a visible window.
			if ((_Instance == null) || _Instance.IsDisposed) {
				_Instance = new PaperTradingAccountBalanceScreen();
			}
			return _Instance;
		}

		public void InitDesigner()
		{
			this.BackColor = Main.CurrentTheme.Grid_BackColor;
			toolbar = new CustomAutoHideToolbar();
			IGrid1 = new CustomGrid();
			((System.ComponentModel.ISupportInitialize)IGrid1).BeginInit();
			// Layout stays suspended while the child controls are configured and added, and it
			// resumes without forcing an immediate relayout.
			this.SuspendLayout();

			//----------------------------toolbar----------------------------
			toolbar.Dock = DockStyle.Top;
			toolbar.Location = new Point(0, 0);
			toolbar.Name = "toolbar";
			toolbar.Padding = new Padding(5);
			toolbar.Size = new Size(794, 30);
			toolbar.TabIndex = 16;
			toolbar.TabStop = true;

			//----------------------------IGrid1----------------------------
			IGrid1.Location = new Point(10, 0);
			IGrid1.Name = Convert.ToString(Convert.ToInt64(6) << 4 ^ 87615);
			IGrid1.Size = new Size(400, 265);
			IGrid1.TabIndex = 1;
			// Both scrollbars stay hidden because the grid has exactly five rows and its width is
			// set by UpdateControlsLocation and IGrid1_Resize.
			IGrid1.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
			IGrid1.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
			// The grid stretches horizontally with the window, while the pie chart is anchored to
			// the right edge (to the left edge after mirroring).
			IGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			IGrid1.Header.Height = 25;
			IGrid1.Resize += IGrid1_Resize;
			IGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
			IGrid1.CustomDrawCellBackground += IGrid1CustomDrawCellBackground;
			//----------------------------PieChartControl1----------------------------
			PieChartControl1 = new PieChartControl();
			PieChartControl1.Location = new Point(460, 40);
			PieChartControl1.Size = new Size(270, 190);
			PieChartControl1.Name = Convert.ToString(Convert.ToInt64(103) << 4 ^ 103243);
			PieChartControl1.TabIndex = 2;
			PieChartControl1.Text = "PieChartControl1";
			PieChartControl1.BackColor = Main.CurrentTheme.Grid_BackColor;
			PieChartControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			//----------------------------Panel2----------------------------
			Panel2 = new CustomPanel();
			Panel2.Dock = DockStyle.Fill;
			Panel2.Name = Convert.ToString(8520338 ^ 8554987);
			Panel2.TabIndex = 22;
			Panel2.Controls.Add(PieChartControl1);
			Panel2.Controls.Add(IGrid1);

			//----------------------------CustomLoadingPanel1----------------------------
			CustomLoadingPanel1 = new CustomLoadingPanel();
			CustomLoadingPanel1.Location = new Point(0, 0);
			CustomLoadingPanel1.Dock = DockStyle.Fill;

			//----------------------------DockContent1----------------------------
			this.Controls.Add(Panel2);
			// Adding order matters for docking: the toolbar is added last, so it takes the top
			// strip, and the Fill panels share the space that remains.
			this.Controls.Add(CustomLoadingPanel1);
			this.Controls.Add(toolbar);

			((System.ComponentModel.ISupportInitialize)IGrid1).EndInit();
			this.ResumeLayout(false);
		}

		private void SetControlsDirection()
		{
			// The direction and mirroring changes apply only to the Arabic interface; otherwise
			// the layout built in InitDesigner stays as it is.
			if (!GlobalFlags.IsArabic)
				return;

			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			ControlMirroringUtils.MirrorControls(new Control[] { IGrid1, PieChartControl1 }, false, false);
			// After mirroring, the chart sits on the left side, so it is anchored left to stay
			// there when the window is resized.
			PieChartControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
		}

		private void InitFlatToolbar()
		{
			// Buttons are added in the order settings, transactions, hide chart, refresh, with a
			// separator between each pair; the toolbar's RightToLeft setting decides which side
			// they start from.
			if (GlobalFlags.IsArabic)
				this.toolbar.RightToLeft = RightToLeft.Yes;

			//Btn AccountSettings --------------------------------------
			AutoHideToolBtnAccountSettings = new FlatAutoHideToolbarItem();
			AutoHideToolBtnAccountSettings.ItemText = TcTextTranslation.ArabizingFormText("الإعدادات", 7);

			AutoHideToolBtnAccountSettings.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBtnAccountSettings.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBtnAccountSettings.ItemImage = Main.CurrentTheme.Application_Settings_Image_GeneralSettings;
			AutoHideToolBtnAccountSettings.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			AutoHideToolBtnAccountSettings.Click += accountSettingsClicked;
			toolbar.Controls.Add(AutoHideToolBtnAccountSettings);

			_AutoHideToolBarHideChart_Seperator = new FlatAutoHideToolbarSeprator();
			this.toolbar.Controls.Add(_AutoHideToolBarHideChart_Seperator);


			//Btn Transactions --------------------------------------
			AutoHideToolBtnTransactions = new FlatAutoHideToolbarItem();
			AutoHideToolBtnTransactions.ItemText = TcTextTranslation.ArabizingFormText("حركة الحساب", 1);
			AutoHideToolBtnTransactions.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBtnTransactions.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBtnTransactions.ItemImage = Main.CurrentTheme.PaperTrading_MyPortfolio_AccountBalance;
			AutoHideToolBtnTransactions.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			AutoHideToolBtnTransactions.Click += accountTransactionsClicked;
			toolbar.Controls.Add(AutoHideToolBtnTransactions);

			_AutoHideToolBarRefresh_Seperator = new FlatAutoHideToolbarSeprator();
			this.toolbar.Controls.Add(_AutoHideToolBarRefresh_Seperator);

			//Btn HideChart --------------------------------------
			AutoHideToolBtnHideChart = new FlatAutoHideToolbarItem();
			AutoHideToolBtnHideChart.ItemText = TcTextTranslation.ArabizingFormText("إخفاء الرسم", 15);
			AutoHideToolBtnHideChart.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBtnHideChart.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBtnHideChart.ItemImage = Main.CurrentTheme.DetailedQuote_HideChart;
			AutoHideToolBtnHideChart.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			AutoHideToolBtnHideChart.Click += hideChartClicked;
			toolbar.Controls.Add(AutoHideToolBtnHideChart);

			_AutoHideToolBarAccountSettings_Seperator = new FlatAutoHideToolbarSeprator();
			this.toolbar.Controls.Add(_AutoHideToolBarAccountSettings_Seperator);

			//Btn Refresh--------------------------------------
			AutoHideToolBtnRefresh = new FlatAutoHideToolbarItem();
			AutoHideToolBtnRefresh.ItemText = TcTextTranslation.ArabizingFormText("تحديث", 2);

			AutoHideToolBtnRefresh.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBtnRefresh.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBtnRefresh.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
			AutoHideToolBtnRefresh.Click += refreshClicked;
			AutoHideToolBtnRefresh.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			toolbar.Controls.Add(AutoHideToolBtnRefresh);
		}

		private void refreshClicked(object sender, EventArgs e)
		{
			RefreshAccountsAndPositionsOnNewThread();
		}

		private void hideChartClicked(object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.PaperTradingAccountBalanceCloseChart);
			// Toggles the persisted flag, then keeps the button's checked state, the chart's
			// visibility and the grid width in step with it.
			m_Properties.IsChartHidden = !m_Properties.IsChartHidden;
			AutoHideToolBtnHideChart.Checked = m_Properties.IsChartHidden;
			PieChartControl1.Visible = !m_Properties.IsChartHidden;
			UpdateControlsLocation();
		}

		private void accountSettingsClicked(object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.PaperTradingAccountBalanceOpenSettingsDialog);
			PaperTradingService.Instance.OpenSettings(this);
		}

		private void accountTransactionsClicked(object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.PaperTradingAccountBalanceOpenTransactionsDialog);
			// Opens the transactions dialog modally for the account this screen currently shows.
			PaperTradingAccountTransactionsDialog dialog = new PaperTradingAccountTransactionsDialog(m_Properties.AccountID);
			dialog.ShowDialog();
		}

		private void UpdateControlsLocation()
		{
			try {
				// The scroll position is reset to zero before the sizes are measured and again
				// afterwards, so the grid is placed at y = 0 from the top of the content.
				Panel2.VerticalScroll.Value = 0;
				int VScrollSize = 0;
				if (Panel2.VerticalScroll.Visible)
					VScrollSize = Panel2.VerticalScroll.Width;

				// With the chart hidden, the grid takes the full width less the scrollbar and a
				// 20-pixel margin; for example, a 700-pixel window with no scrollbar gives a
				// 680-pixel grid.
				if (m_Properties.IsChartHidden) {
					IGrid1.Width = this.Width - VScrollSize - 20;

					if (GlobalFlags.IsArabic)
          {
            IGrid1.Location = new Point(this.Width - IGrid1.Width - VScrollSize - 10, 0);
          }
				} else {
					// With the chart shown and Width 700, no scrollbar and a 270-pixel chart, the
					// grid is 700 - 270 - 30 = 400 pixels wide.
					IGrid1.Width = this.Width - PieChartControl1.Width - VScrollSize - 30;

					if (GlobalFlags.IsArabic) {
						// With the same numbers in Arabic, the grid starts at x = 700 - 400 - 10 =
						// 290 and the chart at 700 - 400 - 270 - 20 = 10, so the grid is on the
						// right and the chart on the left.
						IGrid1.Location = new Point(this.Width - IGrid1.Width - VScrollSize - 10, 0);
						//I have to re-arrange the grid control and the pie chart control, since otherwise the grid's contents are not mirrored
						PieChartControl1.Location = new Point(this.Width - IGrid1.Width - PieChartControl1.Width - 20 - VScrollSize, PieChartControl1.Top);
					} else {
						// Left-to-right layout keeps the grid at its designer position and puts
						// the chart 10 pixels from the right edge: 700 - 270 - 10 = 420.
						PieChartControl1.Location = new Point(this.Width - PieChartControl1.Width - 10, PieChartControl1.Top);

          }
				}
				Panel2.VerticalScroll.Value = 0;
				Refresh();
			} catch (Exception exc) {
				// Layout errors are logged and swallowed, so a failed resize leaves the previous
				// layout in place.
				ServerLogger.Instance.LogError(exc);
			}
		}

		private clsPaperTradingAccountBalanceProperties GetProperties()
		{
			// Returns the same m_Properties object after refreshing its window fields; callers get
			// the live state object, not a separate snapshot.
			m_Properties.WindowGUID = this.WindowGUID;
			m_Properties.Title = this.CustomTitle;
			GetTabProperties(m_Properties);
			m_Properties.AutoLink = this.AutoLink;
			return m_Properties;
		}

		private void SetProperties(clsPaperTradingAccountBalanceProperties lProperties)
		{
			// The cast in the Properties setter throws InvalidCastException for any other
			// properties type before this runs; the account ID then comes from the new object on
			// the next fill.
			m_Properties = lProperties;
			this.CustomTitle = m_Properties.Title;
			SetTabProperties(m_Properties);
			// Applies the stored chart-hidden flag to the button and the chart, then lays the
			// controls out again for the new state.
			AutoHideToolBtnHideChart.Checked = m_Properties.IsChartHidden;
			PieChartControl1.Visible = !m_Properties.IsChartHidden;
			this.AutoLink = m_Properties.AutoLink;
			UpdateControlsLocation();
		}

		private void InitGrid()
		{
			// The grid works as a fixed label/value list, so headers, row headers, gridlines and
			// selection are all switched off.
			IGrid1.Header.Visible = false;
			IGrid1.RowHeader.Visible = false;
			IGrid1.BorderStyle = iGBorderStyle.None;
			IGrid1.FollowGlobalSettings = false;
			//ColKey
			iGCol col = IGrid1.AddDefaultColumn("ColKey", "", 200, false, false, false);
			col.CellStyle.Type = iGCellType.AutoType;
			col.SortType = iGSortType.None;
			col.CellStyle.ReadOnly = iGBool.False;
			col.CellStyle.Selectable = iGBool.False;
			col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			col.CellStyle.TextTrimming = iGStringTrimming.None;
			//ColValue
			col = IGrid1.AddDefaultColumn("ColValue", "", 200, true, false, false);
			col.CellStyle.Type = iGCellType.AutoType;
			col.SortType = iGSortType.None;
			col.CellStyle.ReadOnly = iGBool.False;
			col.CellStyle.Selectable = iGBool.False;
			col.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
			col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			col.CellStyle.TextTrimming = iGStringTrimming.None;

			//----General
			IGrid1.GridLines.Vertical.Width = 0;
			IGrid1.GridLines.Horizontal.Width = 0;
			IGrid1.GridLines.HorizontalLastRow.Width = 0;
			IGrid1.GridLines.VerticalLastCol.Width = 0;

			IGrid1.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
			IGrid1.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
			IGrid1.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
			IGrid1.ScrollBarSettings.UseXPStyles = false;

			IGrid1.SelectionMode = iGSelectionMode.None;
			IGrid1.FocusRect = false;

			// Exactly five rows exist; their keys are used by the highlight code, and
			// FillAccountBalanceInfo writes to them by index 0 to 4.
			IGrid1.Rows.Count = 5;

			// This caption is provisional; FillAccountBalanceInfo replaces it with the account
			// currency's name once an account is found.
			IGrid1.Rows[0].Cells["ColKey"].Value = string.Format(TcTextTranslation.ArabizingFormText("{0} Rates", 0), "USD");
			IGrid1.Rows[0].Cells["ColValue"].Value = "";
			// The first and last rows are 60 pixels tall against 40 for the others, which sets the
			// caption and the grand total apart.
			IGrid1.Rows[0].Height = 60;
			IGrid1.Rows[0].Key = "RATES";

			//Account Balance:
			IGrid1.Rows[1].Cells["ColKey"].Value = TcTextTranslation.ArabizingFormText("الرصيد المتاح", 2);
			IGrid1.Rows[1].Cells["ColValue"].Value = "";
			IGrid1.Rows[1].Height = 40;
			IGrid1.Rows[1].Key = "ACCOUNT_BALANCE";

			//Purchasing Power
			IGrid1.Rows[2].Cells["ColKey"].Value = TcTextTranslation.ArabizingFormText("رأس المال", 1);
			IGrid1.Rows[2].Cells["ColValue"].Value = "";
			IGrid1.Rows[2].Height = 40;
			IGrid1.Rows[2].Key = "PURCHASING_POWER";

			//Total Current Value
			IGrid1.Rows[3].Cells["ColKey"].Value = TcTextTranslation.ArabizingFormText("مجمل قيمة الأوراق المالية", 10);
			IGrid1.Rows[3].Cells["ColValue"].Value = "";
			IGrid1.Rows[3].Height = 40;
			IGrid1.Rows[3].Key = "TOTAL_CURRENT_VALUE";

			//Total Account Value
			IGrid1.Rows[4].Cells["ColKey"].Value = TcTextTranslation.ArabizingFormText("مجمل قيمة الحساب", 11);
			IGrid1.Rows[4].Cells["ColValue"].Value = "";
			IGrid1.Rows[4].Height = 60;
			IGrid1.Rows[4].Key = "TOTAL_ACCOUNT_VALUE";



		}

		private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			var col = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
			// A cell marked "Fade" by onFadeCell skips all dynamic formatting, so the per-cell
			// colours set for the highlight stay visible until onFinishFadeCell clears the mark.
			if ((col.AuxValue != null) && (col.AuxValue is string) && ConversionUtils.ToString(col.AuxValue) == "Fade")
				return;

			clsMarketWatchColumnColor color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
			// Colours alternate by row: rows 0, 2 and 4 take the Odd_ background with the Even_
			// foreground, and rows 1 and 3 take the opposite pair.
			e.BackColor = ((e.RowIndex % 2) != 1 ? color.Odd_BackColor : color.Even_BackColor);
			e.ForeColor = ((e.RowIndex % 2) != 1 ? color.Even_ForeColor : color.Odd_ForeColor);

			//Highlight color
			if ((!string.IsNullOrEmpty(ConversionUtils.ToString(col.AuxValue2))) && ConversionUtils.ToString(col.AuxValue2) == "Fade") {
				e.Font = this._BoldFont;
				e.ForeColor = Main.CurrentTheme.PaperTrading_OrderDetails_Rejected_ForeColor;
			}

			//Positive / Negative values colors
			if (col.ColKey == "ColValue") {
				if ((e.RowIndex == 7) | (e.RowIndex == 8)) {
					if (col.Value == null)
						return;
					double _double = ConversionUtils.ToDouble(ConversionUtils.ToString(col.Value));
					if (_double > 0) {
						e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
					} else if (_double < 0) {
						e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
					}
				}
			}
		}

		private void IGrid1CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
		{
			// Each row gets a dashed bottom border (3 pixels on, 3 off), while rows 0 and 3 get a
			// solid 2-pixel line that divides the list into groups.
			using (Pen dashedPen = new Pen(Main.CurrentTheme.Headline_ForeColor)) {
				dashedPen.DashPattern = new float[] { 3, 3, 3, 3 };
				Pen solidPen = dashedPen;
        if ((e.RowIndex == 0 || e.RowIndex == 3))
        {
          solidPen = new Pen(Main.CurrentTheme.Headline_ForeColor, 2);
        }
        using (Pen pen = solidPen)
        {
          // The last row gets no border; this return still sits inside both using blocks, so the
          // pens are disposed.
          if (e.RowIndex == 4)
            return; // no Line at the bottom
          // The line is drawn one pixel above the cell's bottom edge so that it stays inside the
          // cell bounds being painted.
          e.Graphics.DrawLine(pen, new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1), new Point(e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1));
        }
      }
		}

		private void IGrid1_Resize(object sender, EventArgs eventArgs)
		{
			// Resize can fire before InitGrid adds the columns, so the method does nothing until
			// they exist.
			if (IGrid1.Cols.Count < 1)
				return;

			int Width = IGrid1.Width;

			if ((m_Properties != null) && (IGrid1.Cols.Count == 2)) {
				int x = 0;
				//ColKey
				IGrid1.Cols["ColKey"].Width = (int)(Width * 0.7);
				x += IGrid1.Cols["ColKey"].Width;
				//ColValue
				IGrid1.Cols["ColValue"].Width = (int)(Width * 0.3);
			}
		}

		private void PaperTradingAccountBalanceScreen_Load(object sender, EventArgs eventArgs)
		{
			// The chart must be initialized before the first fill, because FillPieChart clears and
			// adds series on it.
			PieChartControl1.InitChart(LegendStyle.Row, Docking.Bottom);

			FillAccountBalanceInfoAndSubscribeTopics();
			UpdateControlsLocation();
		}

		#region RefreshAccountsAndPositionsOnNewThread

		public delegate void DelegateCallBack(PaperTradingResponse response);
		private delegate void RefreshPaperTradingAccountsAndPositionsDelegate(DelegateCallBack callBack);

		private void RefreshAccountsAndPositionsOnNewThread()
		{
			try {
				// The loading overlay stays up until Refresh_CallBack hides it; if starting the
				// worker fails, the catch block hides it at once.
				this.CustomLoadingPanel1.ShowLoadingImage();
				RefreshPaperTradingAccountsAndPositionsDelegate worker = new RefreshPaperTradingAccountsAndPositionsDelegate(RefreshPaperTradingAccountsAndPositions);
				// Asynchronous delegate invocation runs the refresh on a thread-pool thread, so
				// the UI thread is not blocked while the service reloads accounts.
				worker.BeginInvoke(new DelegateCallBack(Refresh_CallBack), null, null);
			} catch (Exception exc) {
				ServerLogger.Instance.LogError(exc);
				CustomLoadingPanel1.HideLoadingImage();
			}
    }

		private void RefreshPaperTradingAccountsAndPositions(DelegateCallBack callBack)
		{
			// Runs on the worker thread, so it must not touch controls; the response is marshalled
			// to the UI thread through the main form's BeginInvoke.
			PaperTradingResponse response = PaperTradingService.Instance.RefreshAccounts(true);
			TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { response });
		}

		private void Refresh_CallBack(PaperTradingResponse response)
		{
			try {
				// A failed refresh shows the service's error message, but the grid is still
				// refilled from whatever account data the service holds.
				if (response.IsSuccess == false) {
					PaperTradingService.Instance.ShowErrorMessage(this, response);
				}

				FillAccountBalanceInfoAndSubscribeTopics();
			} finally {
				// The finally block hides the overlay even if showing the error or refilling the
				// grid throws.
				CustomLoadingPanel1.HideLoadingImage();
			}
		}
		#endregion

    #region FillAccountBalanceInfo
    /// <summary>
    /// Fill Account Info according to the selected Account
    /// </summary>
    private void FillAccountBalanceInfoAndSubscribeTopics()
		{
			// The figures are filled first so the account ID is validated before the quote
			// subscription is refreshed from that account's positions.
			FillAccountBalanceInfo();
			UpdateSubscribedTopics();
		}


		private void FillAccountBalanceInfo()
		{
			// The stored ID is replaced by whatever the service validates; with no usable account,
			// the grid keeps its previous values.
			m_Properties.AccountID = PaperTradingService.Instance.InValidateAccountID(m_Properties.AccountID);
			if (string.IsNullOrEmpty(m_Properties.AccountID))
				return;

			cls_PaperTradingAccountInfo account = PaperTradingService.Instance.Accounts.GetAccountInfo(m_Properties.AccountID);
			if (account == null)
				return;

			cls_PaperTradingAccountTotals totals = PaperTradingService.Instance.Accounts.GetPaperTradingAccountTotals(m_Properties.AccountID);
			// Enum.Parse throws if the account's currency string is not a PaperTradingCurrencyType
			// name; the currency's market index then decides how values are formatted.
			cls_CurrencyInfo currencyInfo = PaperTradingService.Instance.GetCurrentCurrency((PaperTradingCurrencyType) Enum.Parse(typeof(PaperTradingCurrencyType), account.Currency));
			string currencyMarket = currencyInfo.MarketAbrv;
			string marketIndex = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(currencyMarket);

			//Rates
			IGrid1.Rows[0].Cells["ColKey"].Value = string.Format(TcTextTranslation.ArabizingFormText("أسعار {0}", 0), currencyInfo.Name);

			//Account Balance
			IGrid1.Rows[1].Cells["ColValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndex, account.Capital, "");

			//Purchasing Power
			IGrid1.Rows[2].Cells["ColValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndex, account.PurchasePower, "");

			//Total Current Value
			IGrid1.Rows[3].Cells["ColValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndex, totals.TotalCurrentValue, "");

			//Total Account Value
			IGrid1.Rows[4].Cells["ColValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketIndex, totals.TotalCurrentValue + account.Capital, "");

			//Pie chart
			double allSum = account.Capital + totals.TotalCurrentValue;
			// Each slice is a share of capital plus holdings; for example, capital 6000 and
			// holdings 4000 give 0.6 cash and 0.4 holdings.
			double percentCashBalance = account.Capital / allSum;
			double percentCurrentValue = totals.TotalCurrentValue / allSum;
			FillPieChart(percentCashBalance, percentCurrentValue);
		}

		private void FillPieChart(double cashBalance, double currentValue)
		{
			// The chart is rebuilt from scratch on every fill, so repeated quote updates never
			// pile up extra series or points.
			PieChartControl1.Series.Clear();
			PieChartControl1.AddSeries("Data_Serie", "", Color.Transparent);
			PieChartControl1.AddPoint("Data_Serie", TcTextTranslation.ArabizingFormText("مجمل قيمة الأوراق المالية", 10), currentValue).Color = Main.CurrentTheme.Market_PreOpen_AlertColor;
			PieChartControl1.AddPoint("Data_Serie", TcTextTranslation.ArabizingFormText("الرصيد المتاح", 2), cashBalance).Color = Main.CurrentTheme.PaperTrading_MyOrders_Options_BackColor;
		}
		#endregion

		#region Topics subscription
		private void UpdateSubscribedTopics()
		{
			// Asks the quotes service to re-read QuoteSymbols, so positions opened or closed since
			// the last fill are tracked.
			QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
		}

		private void HandleQuoteMessage(QuoteMessage update)
		{
			// The lock serializes quote handling, since it reads and writes position prices and
			// refills the shared grid.
			lock (syncObject) {
				string symbol = update.CompanyInfo.Symbol;
				cls_PaperTradingPositionInfo posInfo = PaperTradingService.Instance.Accounts.GetPositionInfoBySymbol(m_Properties.AccountID, symbol);
				// Updates for symbols the account holds no position in are ignored.
				if (posInfo == null)
					return;

				// "UpdatedFlag" is the only real-time column requested in QuoteRealTimeColumns,
				// and the new price is read from "LastPrice" in the same message.
				if (update.ChangedData.ContainsKey("UpdatedFlag")) {
					//Update Last
					double lastPrice = update.ChangedData["LastPrice"].DoubleValue;
					// The position's current price is updated in place on the object the service
					// returned, and the totals are then recomputed through FillAccountBalanceInfo.
					posInfo.CurrentPrice = lastPrice;
					
					//Update UI
					this.FillAccountBalanceInfo();
					// Only the two rows that depend on market prices are highlighted; they are
					// found by their row keys.
					this.UpdateColumnHighlightColor(IGrid1.Rows[3].Key, "ColValue");//Total Current Value
					this.UpdateColumnHighlightColor(IGrid1.Rows[4].Key, "ColValue");//Total Account Value
				}
			}
		}
		#endregion

		public cls_PaperTradingAccountTotals GetPaperTradingTotals(string accountID)
		{
			// Sums the current value of every position in the account; it returns null when the
			// service has no position list, and with an empty list nothing is added.
			List<cls_PaperTradingPositionInfo> sortedPositions = PaperTradingService.Instance.Accounts.GetSortedPositions(accountID);
			if (sortedPositions == null)
				return null;

			cls_PaperTradingAccountTotals accountTotals = new cls_PaperTradingAccountTotals();
			foreach (cls_PaperTradingPositionInfo posInfo in sortedPositions) {
				accountTotals.TotalCurrentValue += posInfo.CurrentValue;
			}

			return accountTotals;
		}

		private void UpdateColumnHighlightColor( string rowKey, string colKey )
		{
			try
			{
				// Highlighting is skipped when the column key does not exist, so an unknown key
				// cannot fail further down.
				if (!IGrid1.Cols.KeyExists(colKey))
					return;
				Color fgColor = Color.Empty;
				Color bgColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
				this.onFadeCell(rowKey, colKey, fgColor, bgColor);
				// The grid's hash code identifies this grid to HighlightService, which calls
				// onFinishFadeCell with the finished cells when the fade ends.
				HighlightService.GetInstance.Highlight(Convert.ToString(IGrid1.GetHashCode()), rowKey, colKey, new HighlightService.FinishFadeCellDelegate(this.onFinishFadeCell));
			}
			catch (Exception exc){
				ServerLogger.Instance.LogError(exc);
			}
    }

		private void onFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
		{
			try
			{
				iGCell cell = IGrid1.Cells[rowKey, colKey];
        // The "Fade" mark makes IGrid1_CellDynamicFormatting leave this cell's colours alone while
        // the highlight lasts.
        cell.AuxValue = "Fade";
        cell.BackColor = backColor;
        cell.ForeColor = foreColor;
      }
			catch (Exception exc){
        ServerLogger.Instance.LogError(exc);
      }
		}

		private void onFinishFadeCell(List<HighlightInfo> highlights)
		{
			try
			{
				// Replacing the mark with any other value lets dynamic formatting colour the cell
				// again; cells whose row or column key no longer exists are skipped.
				foreach (HighlightInfo highlight in highlights){
					if (IGrid1.Rows.KeyExists(highlight.RowKey) && IGrid1.Cols.KeyExists(highlight.ColKey))
						IGrid1.Cells[highlight.RowKey, highlight.ColKey].AuxValue = "__NONE__";
				}
			}
			catch (Exception exc) {
        ServerLogger.Instance.LogError(exc);
      }
		}


		public void PrintScreen()
		{

		}

		public void PrintPreviewScreen()
		{

		}

		public void UpdateAutoLinkScreen(string symbol)
		{

		}
		public void Reset()
		{

		}
		public void OnMarketOpenReset(string marketAbrv)
		{

		}
		public void NotesUpdated(string symbol)
		{

		}

		public string GetActiveSymbol()
		{
			return null;
		}

		#region PaperTrading

		public void RefreshPurchasePowerAndPortfolio(string accountID)
		{
			// The service notifies buy-and-sell screens here after trades, and the whole summary
			// and subscription are rebuilt whatever account ID is passed.
			FillAccountBalanceInfoAndSubscribeTopics();
		}

		public void CloseScreen()
		{

		}

		public void RefreshPositions(string accountID)
		{
		}

		public void RefreshOrders(string accountID)
		{
		}

		public void RefreshTransactions(string accountID)
		{
		}
		#endregion

		#region IQuotesSubscriber Members
		public HashSet<string> QuoteSymbols()
		{
			HashSet<string> symbols = new HashSet<string>();
			// An empty set is returned when no account is selected or the service has no
			// positions, so nothing is subscribed.
			if (!string.IsNullOrEmpty(m_Properties.AccountID)) {
				List<cls_PaperTradingPositionInfo> sortedPositions = PaperTradingService.Instance.Accounts.GetSortedPositions(m_Properties.AccountID);
				if (sortedPositions != null) {
					foreach (cls_PaperTradingPositionInfo posInfo in sortedPositions) {
						// Symbols are subscribed by their full form, while HandleQuoteMessage
						// matches incoming quotes by CompanyInfo.Symbol; the HashSet merges
						// positions with the same symbol.
						symbols.Add(posInfo.FullSymbol);
					}
				}
			}
			return symbols;
		}

		public HashSet<string> QuoteRealTimeColumns()
		{
			HashSet<string> realTimeFields = new HashSet<string>();
			// One change-flag field is requested, and HandleQuoteMessage acts only when it is
			// present.
			realTimeFields.Add("UpdatedFlag");
			return realTimeFields;
		}

		public string QuoteFilterID()
		{
			return "PAPER_TRADER_ACCOUNT_BALANCE";
		}

		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			// Updates arriving after the window is disposed, or before its handle exists, are
			// dropped because the handler changes controls.
			if (this.IsDisposed || !this.IsHandleCreated)
				return;
			foreach (QuoteMessage update in updates) {
				// Updates without company information are skipped, because HandleQuoteMessage
				// reads the symbol from CompanyInfo.
				if (update.CompanyInfo != null)
					this.HandleQuoteMessage(update);
			}
		}

		#endregion

		#region Designer stuff
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; the base class then disposes the form and
      // the controls it contains.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// This sets the form's base sizing and its container; the visible controls are built
    /// afterwards in InitDesigner.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "DockContent1";
      this.Size = new System.Drawing.Size(740, 360);
    }
    #endregion
	}
}
